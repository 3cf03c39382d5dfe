/*
 * Represents error cases as an F# union: one WorkflowErrorType base class whose integer Tag names
 * the case. Cases without data are static properties that return a shared instance. Cases with
 * data come from New... factory methods, which build a nested subclass and pass its case number to
 * the base constructor. Callers test the case through the Is... properties, which only compare
 * Tag, then cast to the nested class to read the payload. Equality and hashing check the tag first
 * and hand the payload work to helpers on WorkflowTypes.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using PlateTypes = TORRETO.DynamoCore.Instrument.PlateTypes;
using CuvetteId = TORRETO.DynamoCore.Instrument.State.CuvetteId.yz;


namespace TORRETO.DynamoCore.Collection{
public static partial class WorkflowTypes{
  internal partial class WorkflowErrorType : IEquatable<WorkflowErrorType>, IStructuralEquatable
  {
    /// <summary>
    /// Data-free case with tag 4. Each read returns the object held in _unique_SlsMissing rather
    /// than allocating a new one.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static WorkflowErrorType SlsMissing {
      [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
      get {
        return _unique_SlsMissing;
      }
    }
    
    /// <summary>
    /// Each Is... test is a single integer comparison against the number in the case's mapping
    /// attribute, here 4.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool IsSlsMissing {
      [DebuggerNonUserCode]
      get {
        return Tag == 4;
      }
    }
    
    /// <summary>
    /// Data-free case with tag 5, served from _unique_DoorOpen.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static WorkflowErrorType DoorOpen {
      [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
      get {
        return _unique_DoorOpen;
      }
    }
    
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool IsDoorOpen {
      [DebuggerNonUserCode]
      get {
        return Tag == 5;
      }
    }
    
    /// <summary>
    /// Data-free case with tag 6, served from _unique_StateChangeError.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static WorkflowErrorType StateChangeError {
      [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
      get {
        return _unique_StateChangeError;
      }
    }
    
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool IsStateChangeError {
      [DebuggerNonUserCode]
      get {
        return Tag == 6;
      }
    }
    
    /// <summary>
    /// Wraps the exception in a CollectionFailed, whose constructor passes 7 to the base. For
    /// example, NewCollectionFailed(ex).IsCollectionFailed is true, while IsCalculationFailed (tag
    /// 9) is false, even though both cases carry an Exception.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
    internal static WorkflowErrorType NewCollectionFailed(Exception item){
        return new WorkflowErrorType.CollectionFailed(item);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool IsCollectionFailed {
      [DebuggerNonUserCode]
      get {
        return Tag == 7;
      }
    }
    
    /// <summary>
    /// Tag 8. The payload is the calculation layer's CalculationError, not the nested class of the
    /// same name declared below, so the type is written fully qualified.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
    internal static WorkflowErrorType NewCalculationError(TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationError item){
        return new WorkflowErrorType.CalculationError(item);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool IsCalculationError {
      [DebuggerNonUserCode]
      get {
        return Tag == 8;
      }
    }
    
    /// <summary>
    /// Tag 9. The exception is stored as given, with no null check.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
    internal static WorkflowErrorType NewCalculationFailed(Exception item){
        return new WorkflowErrorType.CalculationFailed(item);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool IsCalculationFailed {
      [DebuggerNonUserCode]
      get {
        return Tag == 9;
      }
    }
    
    /// <summary>
    /// Data-free case with tag 10, served from _unique_UnexpectedCollectionDataType.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static WorkflowErrorType UnexpectedCollectionDataType {
      [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
      get {
        return _unique_UnexpectedCollectionDataType;
      }
    }
    
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool IsUnexpectedCollectionDataType {
      [DebuggerNonUserCode]
      get {
        return Tag == 10;
      }
    }
    
    /// <summary>
    /// Data-free case with tag 11, served from _unique_AutoAttenuationFailedError.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static WorkflowErrorType AutoAttenuationFailedError {
      [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
      get {
        return _unique_AutoAttenuationFailedError;
      }
    }
    
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool IsAutoAttenuationFailedError {
      [DebuggerNonUserCode]
      get {
        return Tag == 11;
      }
    }
    
    /// <summary>
    /// Data-free case with tag 12, served from _unique_LockoutFailedError.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static WorkflowErrorType LockoutFailedError {
      [CompilationMapping(SourceConstructFlags.UnionCase, 12)]
      get {
        return _unique_LockoutFailedError;
      }
    }
    
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool IsLockoutFailedError {
      [DebuggerNonUserCode]
      get {
        return Tag == 12;
      }
    }
    
    /// <summary>
    /// Tag 13 with two fields in a fixed order: the Exception reason is field 0 and the untyped
    /// message is field 1.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 13)]
    internal static WorkflowErrorType NewRecoveryError(Exception _reason, object _message){
        return new WorkflowErrorType.RecoveryError(_reason, _message);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool IsRecoveryError {
      [DebuggerNonUserCode]
      get {
        return Tag == 13;
      }
    }
    
    /// <summary>
    /// Tag 14, shaped like RecoveryError but with an untyped result object as field 1. The
    /// differing tag keeps the two cases unequal even when their fields match.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 14)]
    internal static WorkflowErrorType NewPersistentRejection(Exception _reason, object _result){
        return new WorkflowErrorType.PersistentRejection(_reason, _result);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool IsPersistentRejection {
      [DebuggerNonUserCode]
      get {
        return Tag == 14;
      }
    }
    
    /// <summary>
    /// Tag 15. Carries an ActionError from the daemon action types.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 15)]
    internal static WorkflowErrorType NewActionError(TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionError item){
        return new WorkflowErrorType.ActionError(item);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool IsActionError {
      [DebuggerNonUserCode]
      get {
        return Tag == 15;
      }
    }
    
    /// <summary>
    /// Tag 16. Carries a single string.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 16)]
    internal static WorkflowErrorType NewStateMissingError(string item){
        return new WorkflowErrorType.StateMissingError(item);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool IsStateMissingError {
      [DebuggerNonUserCode]
      get {
        return Tag == 16;
      }
    }
    
    /// <summary>
    /// Tag 17. Carries a CuvetteId, the alias declared in the usings.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 17)]
    internal static WorkflowErrorType NewConductivityTooLowForCuvette(CuvetteId item){
        return new WorkflowErrorType.ConductivityTooLowForCuvette(item);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool IsConductivityTooLowForCuvette {
      [DebuggerNonUserCode]
      get {
        return Tag == 17;
      }
    }
    
    /// <summary>
    /// Data-free case with tag 18, served from _unique_IncorrectCuvetteTypeForWorkflow.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static WorkflowErrorType IncorrectCuvetteTypeForWorkflow {
      [CompilationMapping(SourceConstructFlags.UnionCase, 18)]
      get {
        return _unique_IncorrectCuvetteTypeForWorkflow;
      }
    }
    
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool IsIncorrectCuvetteTypeForWorkflow {
      [DebuggerNonUserCode]
      get {
        return Tag == 18;
      }
    }
    
    /// <summary>
    /// Data-free case with tag 19, served from _unique_NonPressurizableCuvette.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static WorkflowErrorType NonPressurizableCuvette {
      [CompilationMapping(SourceConstructFlags.UnionCase, 19)]
      get {
        return _unique_NonPressurizableCuvette;
      }
    }
    
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool IsNonPressurizableCuvette {
      [DebuggerNonUserCode]
      get {
        return Tag == 19;
      }
    }
    
    /// <summary>
    /// Tag 20. Carries a plate WellCount and a Position, in that order.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 20)]
    internal static WorkflowErrorType NewMoveToWellFailed(PlateTypes.WellCount item1, PlateTypes.Position item2){
        return new WorkflowErrorType.MoveToWellFailed(item1, item2);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool IsMoveToWellFailed {
      [DebuggerNonUserCode]
      get {
        return Tag == 20;
      }
    }
    
    /// <summary>
    /// Data-free case with tag 21, served from _unique_StageMovedDuringCollection.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static WorkflowErrorType StageMovedDuringCollection {
      [CompilationMapping(SourceConstructFlags.UnionCase, 21)]
      get {
        return _unique_StageMovedDuringCollection;
      }
    }
    
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool IsStageMovedDuringCollection {
      [DebuggerNonUserCode]
      get {
        return Tag == 21;
      }
    }
    
    /// <summary>
    /// Tag 22. Carries one double named _target.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 22)]
    internal static WorkflowErrorType NewLowN2Temperature(double _target){
        return new WorkflowErrorType.LowN2Temperature(_target);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool IsLowN2Temperature {
      [DebuggerNonUserCode]
      get {
        return Tag == 22;
      }
    }
    
    /// <summary>
    /// Case number stored at construction. All Is... properties and both Equals methods read it.
    /// Renumbering a case means changing its mapping attribute, its Is... test and its nested
    /// constructor's base(n) together, or tests and equality will disagree.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int Tag {
      [DebuggerNonUserCode]
      get {
        return _tag;
      }
    }
    
    /// <summary>
    /// Debugger text for the nested case classes, which point their DebuggerDisplay at this method.
    /// It prints through the F# %A structured formatter with its own flags.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal string __DebugDisplay(){
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkflowErrorType, string>>(new PrintfFormat<FSharpFunc<WorkflowErrorType, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }
    
    /// <summary>
    /// Formats the whole value, case name and payload, with the F# %A structured printer rather
    /// than returning just the type name.
    /// </summary>
    public override string ToString(){
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkflowErrorType, string>>(new PrintfFormat<FSharpFunc<WorkflowErrorType, string>, Unit, string, string, WorkflowErrorType>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Hashing with a supplied comparer. A null receiver yields 0; otherwise the value and comparer
    /// go to WorkflowTypes.HashWorkflowError, which computes the hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp){
      if(this==null)
        {return 0;}
      return WorkflowTypes.HashWorkflowError(comp, this, null);
    }

    /// <summary>
    /// Supplies the F# generic equality comparer, so the plain hash matches what the comparer-based
    /// overload gives for the same value.
    /// </summary>
    public sealed override int GetHashCode(){
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    
    /// <summary>
    /// Structural equality with a caller-chosen comparer. A non-WorkflowErrorType argument becomes
    /// null through the as cast and yields false. Values with different tags are rejected before
    /// the payload helper runs.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp){
      if(this==null)
        {return obj==null;}
      WorkflowErrorType workflowErrorType = obj as WorkflowErrorType;
      return (workflowErrorType!=null 
        && _tag==workflowErrorType._tag 
        && WorkflowTypes.EqualsWorkflowErrorWithComparer(this, workflowErrorType, comp, null));
    }

    /// <summary>
    /// Typed equality. For example, CollectionFailed(ex) against CalculationFailed(ex) fails at 7
    /// versus 9 and never reaches EqualsWorkflowError. Two DoorOpen values pass the tag check and
    /// leave the rest to that helper.
    /// </summary>
    public bool Equals(WorkflowErrorType obj) {
      if(this==null)
        {return obj==null;}
      return (obj!=null 
        && _tag==obj._tag 
        && WorkflowTypes.EqualsWorkflowError(this, obj, null));
    }
    
    /// <summary>
    /// Routes through the typed overload. Any object that is not a WorkflowErrorType arrives as
    /// null and so compares unequal.
    /// </summary>
    public sealed override bool Equals(object obj){
      return this.Equals(obj as WorkflowErrorType);
    }

    /// <summary>
    /// Case class for tag 7. It holds one Exception, read through Item, and the debugger shows it
    /// through its own view type.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(CollectionFailedDebugView))]
    internal class CollectionFailed:WorkflowErrorType
    {
      [DebuggerNonUserCode]
      internal CollectionFailed(Exception item): base(7) {
        this.item=item;
      }
      
      [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
      [DebuggerNonUserCode]
      internal Exception Item {
        [DebuggerNonUserCode]
        get {
          return item;
        }
      }
      
      /// <summary>
      /// Readonly backing field, hidden from the debugger so Item is shown only once.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly Exception item;
    }
    
    /// <summary>
    /// Case class for tag 8, wrapping the calculation layer's error value.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(CalculationErrorDebugView))]
    internal class CalculationError:WorkflowErrorType
    {
      [DebuggerNonUserCode]
      internal CalculationError(TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationError item): base(8) {
        this.item=item;
      }
      
      [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
      [DebuggerNonUserCode]
      internal TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationError Item {
        [DebuggerNonUserCode]
        get {
          return item;
        }
      }
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationError item;
    }
    
    /// <summary>
    /// Case class for tag 9. It has the same shape as CollectionFailed, and only its tag tells the
    /// two apart.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(CalculationFailedDebugView))]
    internal class CalculationFailed:WorkflowErrorType
    {
      [DebuggerNonUserCode]
      internal CalculationFailed(Exception item): base(9) {
        this.item=item;
      }
      
      [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
      [DebuggerNonUserCode]
      internal Exception Item {
        [DebuggerNonUserCode]
        get {
          return item;
        }
      }
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly Exception item;
    }
    
    /// <summary>
    /// Case class for tag 13, with two readonly fields exposed through the lowercase reason and
    /// message properties.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(RecoveryErrorDebugView))]
    internal class RecoveryError:WorkflowErrorType
    {
      [DebuggerNonUserCode]
      internal RecoveryError(Exception _reason, object _message): base(13) {
        this._reason=_reason;
        this._message=_message;
      }
      
      [CompilationMapping(SourceConstructFlags.Field, 13, 0)]
      [DebuggerNonUserCode]
      internal Exception reason {
        [DebuggerNonUserCode]
        get {
          return _reason;
        }
      }
      
      [CompilationMapping(SourceConstructFlags.Field, 13, 1)]
      [DebuggerNonUserCode]
      internal object message {
        [DebuggerNonUserCode]
        get {
          return _message;
        }
      }
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly Exception _reason;
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly object _message;
    }
    
    /// <summary>
    /// Case class for tag 14, holding a reason exception and an untyped result.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(PersistentRejectionDebugView))]
    internal class PersistentRejection:WorkflowErrorType
    {
      [DebuggerNonUserCode]
      internal PersistentRejection(Exception _reason, object _result): base(14) {
        this._reason=_reason;
        this._result=_result;
      }
      
      [CompilationMapping(SourceConstructFlags.Field, 14, 0)]
      [DebuggerNonUserCode]
      internal Exception reason {
        [DebuggerNonUserCode]
        get {
          return _reason;
        }
      }
      
      [CompilationMapping(SourceConstructFlags.Field, 14, 1)]
      [DebuggerNonUserCode]
      internal object result {
        [DebuggerNonUserCode]
        get {
          return _result;
        }
      }
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly Exception _reason;
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly object _result;
    }
  }
}
}
