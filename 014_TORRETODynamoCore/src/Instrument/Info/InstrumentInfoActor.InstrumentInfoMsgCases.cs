/*
 * Defines the message cases an instrument-info actor exchanges, shaped as an F# discriminated
 * union whose cases are nested subclasses of InstrumentInfoMsg marked with CompilationMapping
 * attributes. Each payload case stores one readonly value and passes its case number to the base
 * constructor; the Is* properties and Tag read that number back from _tag. Cases without a payload
 * are exposed as static properties that return a shared instance, while payload cases are built
 * through New* factories or internal constructors. Equality compares case numbers first and only
 * then hands both messages to helper methods on InstrumentInfoActor. Debugger proxies and
 * __DebugDisplay control how messages appear while debugging.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Instrument.Info
{
  /// <summary>
  /// Manage instrument info from main daemon.
  /// </summary>
  public static partial class InstrumentInfoActor
  {
    public partial class InstrumentInfoMsg : IEquatable<InstrumentInfoActor.InstrumentInfoMsg>, IStructuralEquatable {
      /// <summary>
      /// Case carrying the instrument information that was obtained; it uses case number 0, and the
      /// debugger shows it through GotInformationProxy instead of its raw fields.
      /// </summary>
      [Serializable, SpecialName, DebuggerTypeProxy(typeof(InstrumentInfoActor.InstrumentInfoMsg.GotInformationProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class GotInformation : InstrumentInfoActor.InstrumentInfoMsg {
        /// <summary>
        /// DynamicDependency keeps the public and non-public fields and properties of
        /// InstrumentInfoMsg from being trimmed whenever this constructor is kept, so
        /// reflection-based printing and debugger views still find them.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.InstrumentInfoMsg))]
        [DebuggerNonUserCode]
        internal GotInformation(Types.InstrumentInfo item) : base(0) {
          this.item = item;
        }
        /// <summary>
        /// Hidden from the debugger so the proxy's Item property is shown in its place instead of
        /// the field appearing twice.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Types.InstrumentInfo item;
        
        /// <summary>
        /// CompilationMapping (Field, 0, 0) marks Item as the first field of case 0, which lets F#
        /// pattern matching and reflection locate the payload.
        /// </summary>
        [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public Types.InstrumentInfo Item {
          [DebuggerNonUserCode]
          get {
            return this.item;
          }
        }
      }
      
      /// <summary>
      /// Case carrying a DaemonType, with case number 2. It holds the same payload type as
      /// MissingDaemon, but because the case numbers differ, the two are never equal even when they
      /// wrap the same daemon type.
      /// </summary>
      [Serializable, SpecialName, DebuggerTypeProxy(typeof(InstrumentInfoActor.InstrumentInfoMsg.UnknownMainDaemonProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class UnknownMainDaemon : InstrumentInfoActor.InstrumentInfoMsg {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.InstrumentInfoMsg))]
        [DebuggerNonUserCode]
        internal UnknownMainDaemon(TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType item) : base(2) {
          this.item = item;
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType item;
        
        [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType Item {
          [DebuggerNonUserCode]
          get {
            return this.item;
          }
        }
      }
      
      /// <summary>
      /// Case carrying the instrument type that has no definition, with case number 3. The debugger
      /// displays it through proxy type t, whose field holds the MissingInstrumentDef being shown.
      /// </summary>
      [Serializable, SpecialName, DebuggerTypeProxy(typeof(InstrumentInfoActor.InstrumentInfoMsg.t)), DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class MissingInstrumentDef : InstrumentInfoActor.InstrumentInfoMsg {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.InstrumentInfoMsg))]
        [DebuggerNonUserCode]
        internal MissingInstrumentDef(Types.InstrumentType item) : base(3) {
          this.item = item;
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Types.InstrumentType item;
        
        [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public Types.InstrumentType Item {
          [DebuggerNonUserCode]
          get {
            return this.item;
          }
        }
      }
      
      /// <summary>
      /// Case carrying the DaemonType that could not be found, with case number 4, checked by
      /// IsMissingDaemon.
      /// </summary>
      [Serializable, SpecialName, DebuggerTypeProxy(typeof(InstrumentInfoActor.InstrumentInfoMsg.u)), DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class MissingDaemon : InstrumentInfoActor.InstrumentInfoMsg {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.InstrumentInfoMsg))]
        [DebuggerNonUserCode]
        internal MissingDaemon(TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType item) : base(4) {
          this.item = item;
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType item;
        
        [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        public TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType Item {
          [DebuggerNonUserCode]
          get {
            return this.item;
          }
        }
      }
      
      /// <summary>
      /// Tests the case by number rather than by type, so it costs one integer comparison and gives
      /// the same answer as a type test on MissingDaemon.
      /// </summary>
      [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsMissingDaemon {
        [DebuggerNonUserCode]
        get {
          return this._tag == 4;
        }
      }
      
      /// <summary>
      /// Case carrying a slice-mapping type, with case number 5.
      /// </summary>
      [Serializable, SpecialName, DebuggerTypeProxy(typeof(InstrumentInfoActor.InstrumentInfoMsg.w)), DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class MissingSliceMapping : InstrumentInfoActor.InstrumentInfoMsg {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.InstrumentInfoMsg))]
        [DebuggerNonUserCode]
        internal MissingSliceMapping(Types.SliceMappingType item) : base(5) {
          this.item = item;
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Types.SliceMappingType item;
        
        [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        public Types.SliceMappingType Item {
          [DebuggerNonUserCode]
          get {
            return this.item;
          }
        }
      }
      
      /// <summary>
      /// Public factory for case 5, returned as the base type. For example,
      /// NewMissingSliceMapping(x) builds a MissingSliceMapping whose base constructor received 5,
      /// so IsMissingSliceMapping is true and Tag returns 5.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
      public static InstrumentInfoActor.InstrumentInfoMsg NewMissingSliceMapping(Types.SliceMappingType item) {
        return new InstrumentInfoActor.InstrumentInfoMsg.MissingSliceMapping(item);
      }
      
      /// <summary>
      /// True only for messages built with case number 5.
      /// </summary>
      [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsMissingSliceMapping {
        [DebuggerNonUserCode]
        get {
          return this._tag == 5;
        }
      }
      
      /// <summary>
      /// Case carrying a free-text description of a slice-mapping failure, with case number 6. The
      /// string is stored as given and is not checked in this file.
      /// </summary>
      [Serializable, SpecialName, DebuggerTypeProxy(typeof(InstrumentInfoActor.InstrumentInfoMsg.z)), DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class DataSliceMappingError : InstrumentInfoActor.InstrumentInfoMsg {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.InstrumentInfoMsg))]
        [DebuggerNonUserCode]
        internal DataSliceMappingError(string item) : base(6) {
          this.item = item;
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
        
        [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        public string Item {
          [DebuggerNonUserCode]
          get {
            return this.item;
          }
        }
      }
      
      /// <summary>
      /// Factory for case 6; equality between two such messages is decided by
      /// InstrumentInfoMsgEquals once their case numbers agree.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
      public static InstrumentInfoActor.InstrumentInfoMsg NewDataSliceMappingError(string item) {
        return new InstrumentInfoActor.InstrumentInfoMsg.DataSliceMappingError(item);
      }
      
      [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsDataSliceMappingError {
        [DebuggerNonUserCode]
        get {
          return this._tag == 6;
        }
      }
      
      /// <summary>
      /// Payload-free case 7. Every read returns the same object stored in
      /// _unique_MissingWavelength, so no allocation happens per message.
      /// </summary>
      [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static InstrumentInfoActor.InstrumentInfoMsg MissingWavelength {
        [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
        get {
          return InstrumentInfoActor.InstrumentInfoMsg._unique_MissingWavelength;
        }
      }
      
      /// <summary>
      /// Compares against 7, the number attached to the MissingWavelength accessor by its UnionCase
      /// mapping.
      /// </summary>
      [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsMissingWavelength {
        [DebuggerNonUserCode]
        get {
          return this._tag == 7;
        }
      }
      
      /// <summary>
      /// Payload-free case 8, served from the shared _unique_ConstantsWorkflowError instance in the
      /// same way as MissingWavelength.
      /// </summary>
      [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static InstrumentInfoActor.InstrumentInfoMsg ConstantsWorkflowError {
        [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
        get {
          return InstrumentInfoActor.InstrumentInfoMsg._unique_ConstantsWorkflowError;
        }
      }
      
      [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsConstantsWorkflowError {
        [DebuggerNonUserCode]
        get {
          return this._tag == 8;
        }
      }
      
      /// <summary>
      /// Case carrying the ActionResult of a DaemonInfo request, with case number 9; equality for
      /// it compares the wrapped ActionResult through the shared helpers.
      /// </summary>
      [Serializable, SpecialName, DebuggerTypeProxy(typeof(InstrumentInfoActor.InstrumentInfoMsg.aa)), DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class InfoWorkflowError : InstrumentInfoActor.InstrumentInfoMsg {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.InstrumentInfoMsg))]
        [DebuggerNonUserCode]
        internal InfoWorkflowError(TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<InstrumentInfoActor.DaemonInfo> item) : base(9) {
          this.item = item;
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<InstrumentInfoActor.DaemonInfo> item;
        
        [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 9, 0)]
        public TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<InstrumentInfoActor.DaemonInfo> Item {
          [DebuggerNonUserCode]
          get {
            return this.item;
          }
        }
      }
      
      /// <summary>
      /// Factory for case 9, which wraps the given ActionResult without inspecting it.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
      public static InstrumentInfoActor.InstrumentInfoMsg NewInfoWorkflowError(TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<InstrumentInfoActor.DaemonInfo> item) {
        return new InstrumentInfoActor.InstrumentInfoMsg.InfoWorkflowError(item);
      }
      
      [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsInfoWorkflowError {
        [DebuggerNonUserCode]
        get {
          return this._tag == 9;
        }
      }
      
      /// <summary>
      /// Payload-free case 10, backed by the shared _unique_FactoryError instance.
      /// </summary>
      [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static InstrumentInfoActor.InstrumentInfoMsg FactoryError {
        [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
        get {
          return InstrumentInfoActor.InstrumentInfoMsg._unique_FactoryError;
        }
      }
      
      [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsFactoryError {
        [DebuggerNonUserCode]
        get {
          return this._tag == 10;
        }
      }
      
      /// <summary>
      /// Payload-free case 11, backed by the shared _unique_ActionsError instance.
      /// </summary>
      [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static InstrumentInfoActor.InstrumentInfoMsg ActionsError {
        [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
        get {
          return InstrumentInfoActor.InstrumentInfoMsg._unique_ActionsError;
        }
      }
      
      [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsActionsError {
        [DebuggerNonUserCode]
        get {
          return this._tag == 11;
        }
      }
      
      /// <summary>
      /// Case carrying a text description of a data-actors failure, with case number 12. It has the
      /// same payload type as DataSliceMappingError, but the two are kept apart by case number.
      /// </summary>
      [Serializable, SpecialName, DebuggerTypeProxy(typeof(InstrumentInfoActor.InstrumentInfoMsg.ab)), DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class DataActorsError : InstrumentInfoActor.InstrumentInfoMsg {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.InstrumentInfoMsg))]
        [DebuggerNonUserCode]
        internal DataActorsError(string item) : base(12) {
          this.item = item;
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
        
        [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 12, 0)]
        public string Item {
          [DebuggerNonUserCode]
          get {
            return this.item;
          }
        }
      }
      
      /// <summary>
      /// Factory for case 12, which stores the string as given.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 12)]
      public static InstrumentInfoActor.InstrumentInfoMsg NewDataActorsError(string item) {
        return new InstrumentInfoActor.InstrumentInfoMsg.DataActorsError(item);
      }
      
      [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsDataActorsError {
        [DebuggerNonUserCode]
        get {
          return this._tag == 12;
        }
      }
      
      /// <summary>
      /// Payload-free case 13, backed by the shared _unique_HplcConnectInitError instance.
      /// </summary>
      [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static InstrumentInfoActor.InstrumentInfoMsg HplcConnectInitError {
        [CompilationMapping(SourceConstructFlags.UnionCase, 13)]
        get {
          return InstrumentInfoActor.InstrumentInfoMsg._unique_HplcConnectInitError;
        }
      }
      
      [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsHplcConnectInitError {
        [DebuggerNonUserCode]
        get {
          return this._tag == 13;
        }
      }
      
      /// <summary>
      /// Exposes the raw case number, so callers can switch on it; for example, a MissingDaemon
      /// message reports 4.
      /// </summary>
      [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag {
        [DebuggerNonUserCode]
        get {
          return this._tag;
        }
      }
      
      [SpecialName, DebuggerNonUserCode]
      internal object __DebugDisplay() {
        // The debugger text comes from F# structured printing with a "%+0.8A" format, applied to
        // this message.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<InstrumentInfoActor.InstrumentInfoMsg, string>>(new PrintfFormat<FSharpFunc<InstrumentInfoActor.InstrumentInfoMsg, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }
      
      public override string ToString() {
        // Formats with F# "%+A" structured printing; the + flag makes the output include the
        // case's non-public members.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<InstrumentInfoActor.InstrumentInfoMsg, string>>(new PrintfFormat<FSharpFunc<InstrumentInfoActor.InstrumentInfoMsg, string>, Unit, string, string, InstrumentInfoActor.InstrumentInfoMsg>("%+A")).Invoke(this);
      }
      
      /// <summary>
      /// Hashing is delegated to GetInstrumentInfoMsgHashCode, with the given comparer applied to
      /// the payload.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        if (this != null) {
          return InstrumentInfoActor.GetInstrumentInfoMsgHashCode(comp, this, null);
        }
        return 0;
      }
      
      /// <summary>
      /// Routes the default hash through the comparer-based overload using F#'s generic equality
      /// comparer, so both hashing paths share one helper.
      /// </summary>
      public sealed override int GetHashCode() {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      
      /// <summary>
      /// Equality with an explicit comparer. Case numbers are compared first: a GotInformation (0)
      /// against a MissingDaemon (4) returns false without calling the helper. Only messages of the
      /// same case reach InstrumentInfoMsgEqualsWithComparer.
      /// </summary>
      public bool Equals(InstrumentInfoActor.InstrumentInfoMsg obj, IEqualityComparer comp) {
        if (this != null) {
          if (obj != null) {
            int tag1 = this._tag;
            int tag2 = obj._tag;
            
            // Payload comparison runs only after this check, so the helper is always given two
            // messages of the same case.
            if (tag1 == tag2) {
              return InstrumentInfoActor.InstrumentInfoMsgEqualsWithComparer(this, obj, comp, null);
            }
            return false;
          }
          return false;
        }
        // Reached only when this is null, in which case the result is true exactly when obj is
        // also null.
        return !(obj != null);
      }
      
      /// <summary>
      /// Any object that is not an InstrumentInfoMsg, including null, compares unequal; otherwise
      /// the typed comparer overload decides.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) {
        InstrumentInfoActor.InstrumentInfoMsg instrumentInfoActorMsg = obj as InstrumentInfoActor.InstrumentInfoMsg;
        if (instrumentInfoActorMsg != null) {
          return this.Equals(instrumentInfoActorMsg, comp);
        }
        return false;
      }
      
      /// <summary>
      /// Same sequence as the comparer overload, but the payload comparison goes to
      /// InstrumentInfoMsgEquals, which takes no comparer.
      /// </summary>
      public bool Equals(InstrumentInfoActor.InstrumentInfoMsg obj) {
        if (this != null) {
          if (obj != null) {
            int tag1 = this._tag;
            int tag2 = obj._tag;
            
            // Equal case numbers are required before payloads are compared. For example, two
            // MissingDaemon messages for the same daemon type are passed on to
            // InstrumentInfoMsgEquals.
            if (tag1 == tag2) {
              return InstrumentInfoActor.InstrumentInfoMsgEquals(this, obj, null);
            }
            return false;
          }
          return false;
        }
        return !(obj != null);
      }
      
      /// <summary>
      /// Object-level equality casts with as, so values of other types give false and matching
      /// messages go to the typed Equals.
      /// </summary>
      public sealed override bool Equals(object obj) {
        InstrumentInfoActor.InstrumentInfoMsg instrumentInfoActorMsg = obj as InstrumentInfoActor.InstrumentInfoMsg;
        if (instrumentInfoActorMsg != null) {
          return this.Equals(instrumentInfoActorMsg);
        }
        return false;
      }
      
      /// <summary>
      /// Debugger view for GotInformation that shows the payload as Item in place of the hidden raw
      /// field.
      /// </summary>
      [SpecialName]
      internal class GotInformationProxy {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal InstrumentInfoActor.InstrumentInfoMsg.GotInformation _obj;
        
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.InstrumentInfoMsg))]
        [DebuggerNonUserCode]
        public GotInformationProxy(InstrumentInfoActor.InstrumentInfoMsg.GotInformation obj) {
          this._obj = obj;
        }
        
        [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public Types.InstrumentInfo Item {
          [DebuggerNonUserCode]
          get {
            return this._obj.item;
          }
        }
        
      }
      
      /// <summary>
      /// Debugger view for UnknownMainDaemon that shows its DaemonType payload as Item.
      /// </summary>
      [SpecialName]
      internal class UnknownMainDaemonProxy {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal InstrumentInfoActor.InstrumentInfoMsg.UnknownMainDaemon _obj;
        
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.InstrumentInfoMsg))]
        [DebuggerNonUserCode]
        public UnknownMainDaemonProxy(InstrumentInfoActor.InstrumentInfoMsg.UnknownMainDaemon obj) {
          this._obj = obj;
        }
        
        [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType Item {
          [DebuggerNonUserCode]
          get {
            return this._obj.item;
          }
        }
        
      }
      
      [SpecialName]
      internal partial class t {
        /// <summary>
        /// Holds the MissingInstrumentDef that this debugger proxy displays; it stays hidden so
        /// that only the proxy's own members are shown.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal InstrumentInfoActor.InstrumentInfoMsg.MissingInstrumentDef _obj;
      }
    }
  }
}
