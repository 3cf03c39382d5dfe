/*
 * Models the replies of a workflow store as one closed set of twelve message cases, each carrying
 * a single payload: cuvette or solvent lists, leak-check data, several state snapshots, a color
 * store, a preset, an optional plate template map, or a flag. Callers build values through the
 * New* factories, which wrap the payload in a nested case object holding an integer tag from 0 to
 * 11. The Is* properties, Tag and CompareTo all read that tag to tell the cases apart. Ordering
 * sorts by tag first and then by payload within the same case, while text forms come from F#
 * structured printing. The file also gives the request message type debugger proxies that show the
 * fields of three of its cases under readable names.
 */
namespace TORRETO.FablePoc.WebGateway
{
  using System;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Collections;

  public static partial class Shared
  {
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    [global::System.Serializable]
    [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    public abstract partial class WorkflowStoreResponseMsg : global::System.IEquatable<WorkflowStoreResponseMsg>, global::System.Collections.IStructuralEquatable, global::System.IComparable<WorkflowStoreResponseMsg>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
      /// <summary>
      /// Case discriminator set once by the constructor and never changed; every Is* check, Tag and
      /// the first step of CompareTo depend on it, so each case class must pass the number that
      /// matches its UnionCase index.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly int _tag;

      /// <summary>
      /// Internal, so only code in this assembly can create instances; outside callers go through
      /// the New* factories, which also fix which tag goes with which payload type.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal WorkflowStoreResponseMsg(int _tag)
        {   this._tag = _tag; }

      /// <summary>
      /// Wraps the list in the Cuvettes case, whose tag is 0 and which therefore sorts before every
      /// other case in CompareTo.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
      public static WorkflowStoreResponseMsg NewCuvettes(FSharpList<Cuvette> item)
        {   return new WorkflowStoreResponseMsg.Cuvettes(item); }
      /// <summary>
      /// Is* checks compare Tag with the case's index rather than testing the runtime type, so they
      /// stay correct only while the tag numbering matches the UnionCase attributes.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool IsCuvettes { [global::System.Diagnostics.DebuggerNonUserCodeAttribute] get {   return this.Tag == 0; } }

      /// <summary>
      /// Case 1 carries a list of solvents and sorts right after Cuvettes.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
      public static WorkflowStoreResponseMsg NewSolvents(FSharpList<Solvent> item)
        {   return new WorkflowStoreResponseMsg.Solvents(item); }
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool IsSolvents { [global::System.Diagnostics.DebuggerNonUserCodeAttribute] get {   return this.Tag == 1; } }

      /// <summary>
      /// Case 2 wraps a single leak-check result object rather than a list.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
      public static WorkflowStoreResponseMsg NewLeakCheck(LeakCheckResultData item)
        {   return new WorkflowStoreResponseMsg.LeakCheck(item); }
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool IsLeakCheck { [global::System.Diagnostics.DebuggerNonUserCodeAttribute] get {   return this.Tag == 2; } }

      /// <summary>
      /// Case 3 carries plain strings, so within this case ordering follows string comparison of
      /// the list items.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
      public static WorkflowStoreResponseMsg NewDynamicsCuvettes(FSharpList<string> item)
        {   return new WorkflowStoreResponseMsg.DynamicsCuvettes(item); }
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool IsDynamicsCuvettes { [global::System.Diagnostics.DebuggerNonUserCodeAttribute] get {   return this.Tag == 3; } }

      /// <summary>
      /// Case 4 carries a calibration state; the same-case branch of CompareTo relies on this type
      /// supporting structural comparison.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
      public static WorkflowStoreResponseMsg NewCuvetteCalibrationState(CalibrationState item)
        {   return new WorkflowStoreResponseMsg.CuvetteCalibrationState(item); }
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool IsCuvetteCalibrationState { [global::System.Diagnostics.DebuggerNonUserCodeAttribute] get {   return this.Tag == 4; } }

      /// <summary>
      /// The parameter is qualified as Shared.LeakCheckState because the nested case class has the
      /// same short name, and inside this type the short name would resolve to the case class.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
      public static WorkflowStoreResponseMsg NewLeakCheckState(Shared.LeakCheckState item)
        {   return new WorkflowStoreResponseMsg.LeakCheckState(item); }
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool IsLeakCheckState { [global::System.Diagnostics.DebuggerNonUserCodeAttribute] get {   return this.Tag == 5; } }

      /// <summary>
      /// Same reason for the Shared qualifier as above; case 6 wraps the shared conductivity state
      /// type.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
      public static WorkflowStoreResponseMsg NewConductivityState(Shared.ConductivityState item)
        {   return new WorkflowStoreResponseMsg.ConductivityState(item); }
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool IsConductivityState { [global::System.Diagnostics.DebuggerNonUserCodeAttribute] get {   return this.Tag == 6; } }

      /// <summary>
      /// Case 7 wraps the shared plate quick-measurement state, again qualified because its name
      /// matches its case class.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 7)]
      public static WorkflowStoreResponseMsg NewPlateQuickMeasurementState(Shared.PlateQuickMeasurementState item)
        {   return new WorkflowStoreResponseMsg.PlateQuickMeasurementState(item); }
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool IsPlateQuickMeasurementState { [global::System.Diagnostics.DebuggerNonUserCodeAttribute] get {   return this.Tag == 7; } }

      /// <summary>
      /// Case 8 carries a whole ColorStore.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 8)]
      public static WorkflowStoreResponseMsg NewColorStoreUpdate(ColorStore item)
        {   return new WorkflowStoreResponseMsg.ColorStoreUpdate(item); }
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool IsColorStoreUpdate { [global::System.Diagnostics.DebuggerNonUserCodeAttribute] get {   return this.Tag == 8; } }

      /// <summary>
      /// Case 9 carries the preset last loaded as an experiment.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 9)]
      public static WorkflowStoreResponseMsg NewLastLoadedExperiment(Preset item)
        {   return new WorkflowStoreResponseMsg.LastLoadedExperiment(item); }
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool IsLastLoadedExperiment { [global::System.Diagnostics.DebuggerNonUserCodeAttribute] get {   return this.Tag == 9; } }

      /// <summary>
      /// The payload is an option, so None is allowed here; in F# None is held as null, which is
      /// why CompareTo treats this case differently from the others.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 10)]
      public static WorkflowStoreResponseMsg NewImportingPlateTemplate(FSharpOption<FSharpMap<Position, FSharpMap<PlateTraitTemplate.CsvTraitType, string>>> item)
        {   return new WorkflowStoreResponseMsg.ImportingPlateTemplate(item); }
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool IsImportingPlateTemplate { [global::System.Diagnostics.DebuggerNonUserCodeAttribute] get {   return this.Tag == 10; } }

      /// <summary>
      /// Case 11 is the only one with a value-type payload, a single bool.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 11)]
      public static WorkflowStoreResponseMsg NewN2PurgeAlwaysOnUpdate(bool item)
        {   return new WorkflowStoreResponseMsg.N2PurgeAlwaysOnUpdate(item); }
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool IsN2PurgeAlwaysOnUpdate { [global::System.Diagnostics.DebuggerNonUserCodeAttribute] get {   return this.Tag == 11; } }

      /// <summary>
      /// Public view of the discriminator; it ranges from 0 to 11 and gives the order in which
      /// cases sort.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int Tag { [global::System.Diagnostics.DebuggerNonUserCodeAttribute] get {  return this._tag; } }

      /// <summary>
      /// Supplies the text the DebuggerDisplay attribute asks for, where nq drops the surrounding
      /// quotes; it uses the %A structured format with extra flags, unlike the plain "%+A" of
      /// ToString.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal object __DebugDisplay()
        {   return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.FablePoc.WebGateway.Shared.WorkflowStoreResponseMsg, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.FablePoc.WebGateway.Shared.WorkflowStoreResponseMsg, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this); }
      /// <summary>
      /// Renders the case name and payload through F# "%+A" structured formatting, so the output
      /// follows the payload types' own structure rather than any custom text.
      /// </summary>
      public override string ToString()
        {   return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.FablePoc.WebGateway.Shared.WorkflowStoreResponseMsg, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.FablePoc.WebGateway.Shared.WorkflowStoreResponseMsg, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::TORRETO.FablePoc.WebGateway.Shared.WorkflowStoreResponseMsg>("%+A")).Invoke(this); }
      /// <summary>
      /// Orders two messages: a null on either side sorts first, then the tag difference decides,
      /// and only messages of the same case compare their payloads.
      /// </summary>
      public int CompareTo(global::TORRETO.FablePoc.WebGateway.Shared.WorkflowStoreResponseMsg obj)
        {   if(this == null) return obj == null? 0 : -1;
            else {      if(obj == null) return 1;
                        else { int tagDifference = this._tag - obj._tag;
                                // The tags lie between 0 and 11, so subtracting them cannot
                                // overflow; for example Cuvettes (0) against N2PurgeAlwaysOnUpdate
                                // (11) gives -11, and a negative result puts this message first.
                                if(tagDifference != 0) return tagDifference;
                                else switch(Tag) {  default:
                                                    case 0: {   var source = (WorkflowStoreResponseMsg.Cuvettes)(object)this;
                                                                // Both casts succeed because the tags matched above,
                                                                // and each tag belongs to exactly one case class.
                                                                var target = (WorkflowStoreResponseMsg.Cuvettes)(object)obj;
                                                                // F# generic comparison is used so that nested
                                                                // lists, records and maps are compared structurally,
                                                                // element by element.
                                                                var method = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                                                // The payload's own structural CompareTo is called
                                                                // with the generic comparer; for lists this compares
                                                                // items in order, so a shorter list that is a prefix
                                                                // of a longer one sorts first.
                                                                return source.item.CompareTo((object)target.item, method); }
                                                    // Solvent lists are compared the same way as cuvette
                                                    // lists, item by item.
                                                    case 1: {   var source = (WorkflowStoreResponseMsg.Solvents)(object)this;
                                                                var target = (WorkflowStoreResponseMsg.Solvents)(object)obj;
                                                                var method = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                                                return source.item.CompareTo((object)target.item, method); }
                                                    // Leak-check payloads are compared through their
                                                    // structural comparison with the shared generic
                                                    // comparer.
                                                    case 2: {   var source = (WorkflowStoreResponseMsg.LeakCheck)(object)this;
                                                                var target = (WorkflowStoreResponseMsg.LeakCheck)(object)obj;
                                                                var method = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                                                return source.item.CompareTo((object)target.item, method); }
                                                    // String lists compare element by element using the
                                                    // comparer's string ordering.
                                                    case 3: {   var source = (WorkflowStoreResponseMsg.DynamicsCuvettes)(object)this;
                                                                var target = (WorkflowStoreResponseMsg.DynamicsCuvettes)(object)obj;
                                                                var method = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                                                return source.item.CompareTo((object)target.item, method); }
                                                    // The calibration state compares structurally, which
                                                    // depends on the payload value not being null.
                                                    case 4: {   var source = (WorkflowStoreResponseMsg.CuvetteCalibrationState)(object)this;
                                                                var target = (WorkflowStoreResponseMsg.CuvetteCalibrationState)(object)obj;
                                                                var method = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                                                return source.item.CompareTo((object)target.item, method); }
                                                    // Same pattern for the shared leak-check state
                                                    // payload.
                                                    case 5: {   var source = (WorkflowStoreResponseMsg.LeakCheckState)(object)this;
                                                                var target = (WorkflowStoreResponseMsg.LeakCheckState)(object)obj;
                                                                var method = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                                                return source.item.CompareTo((object)target.item, method); }
                                                    // Same pattern for the conductivity state payload.
                                                    case 6: {   var source = (WorkflowStoreResponseMsg.ConductivityState)(object)this;
                                                                var target = (WorkflowStoreResponseMsg.ConductivityState)(object)obj;
                                                                var method = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                                                return source.item.CompareTo((object)target.item, method); }
                                                    // Same pattern for the plate quick-measurement state
                                                    // payload.
                                                    case 7: {   var source = (WorkflowStoreResponseMsg.PlateQuickMeasurementState)(object)this;
                                                                var target = (WorkflowStoreResponseMsg.PlateQuickMeasurementState)(object)obj;
                                                                var method = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                                                return source.item.CompareTo((object)target.item, method); }
                                                    // Color stores compare structurally through the
                                                    // generic comparer.
                                                    case 8: {   var source = (WorkflowStoreResponseMsg.ColorStoreUpdate)(object)this;
                                                                var target = (WorkflowStoreResponseMsg.ColorStoreUpdate)(object)obj;
                                                                var method = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                                                return source.item.CompareTo((object)target.item, method); }
                                                    // Presets compare structurally through the generic
                                                    // comparer.
                                                    case 9: {   var source = (WorkflowStoreResponseMsg.LastLoadedExperiment)(object)this;
                                                                var target = (WorkflowStoreResponseMsg.LastLoadedExperiment)(object)obj;
                                                                var method = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                                                return source.item.CompareTo((object)target.item, method); }
                                                    // No method is called on the payload here, because a
                                                    // None option is null and calling a method on it
                                                    // would throw.
                                                    case 10: {  var source = (WorkflowStoreResponseMsg.ImportingPlateTemplate)(object)this;
                                                                var target = (WorkflowStoreResponseMsg.ImportingPlateTemplate)(object)obj;
                                                                // The static generic comparison handles a null
                                                                // (None) payload, placing None before any Some, and
                                                                // otherwise compares the nested maps key by key.
                                                                return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<FSharpMap<Position, FSharpMap<PlateTraitTemplate.CsvTraitType, string>>>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, source.item, target.item); }
                                                    // The bool payload cannot be compared through the
                                                    // structural interface, so it is turned into a
                                                    // number instead.
                                                    case 11: {  var source = (WorkflowStoreResponseMsg.N2PurgeAlwaysOnUpdate)(object)this;
                                                                var target = (WorkflowStoreResponseMsg.N2PurgeAlwaysOnUpdate)(object)obj;
                                                                // Mapping true to 1 and false to 0 puts false first;
                                                                // for example true against false gives 1 - 0 = 1,
                                                                // and equal flags give 0.
                                                                return (source.item? 1 : 0) - (target.item? 1 : 0); }}}}}
      /// <summary>
      /// The argument is cast before delegating, so an object of any other type throws
      /// InvalidCastException, while null casts to null and makes a non-null message sort after it.
      /// </summary>
      public int CompareTo(object obj)
        {   return this.CompareTo((WorkflowStoreResponseMsg)obj); }
    }

    public partial class WorkflowStoreRequestMsg : global::System.IEquatable<WorkflowStoreRequestMsg>, global::System.Collections.IStructuralEquatable, global::System.IComparable<WorkflowStoreRequestMsg>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
      /// <summary>
      /// Debugger view of the RemoveCuvette request case, showing its backing field under the name
      /// cuvetteId.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      internal class RemoveCuvetteDebugTypeProxy
      {
        /// <summary>
        /// Hidden so the debugger lists only the readable properties below and not the wrapped case
        /// object itself.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal WorkflowStoreRequestMsg.RemoveCuvette _obj;
        /// <summary>
        /// Only stores the case object; each property reads it on demand, so the view always shows
        /// the current field values.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public RemoveCuvetteDebugTypeProxy(WorkflowStoreRequestMsg.RemoveCuvette obj)
          {   this._obj = obj; }
        /// <summary>
        /// The mapping marks this as field 0 of request case 15, which ties the property to the
        /// matching union field.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 15, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int cuvetteId { [global::System.Diagnostics.DebuggerNonUserCodeAttribute] get {   return this._obj._cuvetteId; } }
      }
      /// <summary>
      /// Debugger view of the UpdateColorStore request case, whose single payload appears as Item.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      internal class UpdateColorStoreDebugTypeProxy
      {
        /// <summary>
        /// Hidden for the same reason as in the other proxies: only the mapped properties should
        /// appear.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal WorkflowStoreRequestMsg.UpdateColorStore _obj;
        /// <summary>
        /// Keeps a reference to the inspected case object for the property below.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public UpdateColorStoreDebugTypeProxy(WorkflowStoreRequestMsg.UpdateColorStore obj)
          {   this._obj = obj; }
        /// <summary>
        /// Field 0 of case 16; the property reads the case's item field straight through.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 16, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public ColorStore Item { [global::System.Diagnostics.DebuggerNonUserCodeAttribute] get {   return this._obj.item; } }
      }
      /// <summary>
      /// Debugger view of the UpdateUserParameters request case, the only one of the three with two
      /// fields.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      internal class UpdateUserParametersDebugTypeProxy
      {
        /// <summary>
        /// Hidden so that the two named properties are the only entries the debugger lists.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal WorkflowStoreRequestMsg.UpdateUserParameters _obj;
        /// <summary>
        /// Holds the case object whose two backing fields the properties below read.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public UpdateUserParametersDebugTypeProxy(WorkflowStoreRequestMsg.UpdateUserParameters obj)
          {   this._obj = obj; }
        /// <summary>
        /// Field 0 of case 17, read from the case's _userParameters backing field.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 17, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public UserParameters userParameters { [global::System.Diagnostics.DebuggerNonUserCodeAttribute] get {   return this._obj._userParameters; } }

        /// <summary>
        /// Field 1 of case 17; the second index keeps this property in order after userParameters.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 17, 1)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Workflow workflow { [global::System.Diagnostics.DebuggerNonUserCodeAttribute] get {   return this._obj._workflow; } }
      }
    }

  }
}
