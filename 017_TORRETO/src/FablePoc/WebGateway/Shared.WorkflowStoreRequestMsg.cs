/*
 * Represents the requests a workflow store can receive as an F# style union of 22 cases, numbered
 * by the integer Tag from 0 to 21. Cases that carry no data are held as single shared instances in
 * static fields, and static properties hand them out, so every use of such a case refers to the
 * same object. Cases with data are built by the New... factory methods, each returning a new
 * nested case object that holds the given arguments. Code that receives a request tests its case
 * with the Is... properties, which compare Tag only, and ToString renders the value with the F#
 * structured printer.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway {
  public static partial class Shared{
    public partial class WorkflowStoreRequestMsg : IEquatable<WorkflowStoreRequestMsg>, IStructuralEquatable, IComparable<WorkflowStoreRequestMsg>, IComparable, IStructuralComparable {
      /// <summary>
      /// Shared instance for the DiscardCollection case, built once with tag 1. Every data-free
      /// case has one such field, and its tag must equal both the number on its property's
      /// CompilationMapping attribute and the value its Is... property checks, or the case would be
      /// misidentified.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly WorkflowStoreRequestMsg _unique_DiscardCollection = new WorkflowStoreRequestMsg(1);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly WorkflowStoreRequestMsg _unique_ImportDynamicsCuvettes = new WorkflowStoreRequestMsg(4);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly WorkflowStoreRequestMsg _unique_PerformLeakCheck = new WorkflowStoreRequestMsg(6);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly WorkflowStoreRequestMsg _unique_PerformConductivity = new WorkflowStoreRequestMsg(7);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly WorkflowStoreRequestMsg _unique_CancelLeakCheck = new WorkflowStoreRequestMsg(9);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly WorkflowStoreRequestMsg _unique_CancelCuvetteCalibration = new WorkflowStoreRequestMsg(10);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly WorkflowStoreRequestMsg _unique_CancelConductivity = new WorkflowStoreRequestMsg(11);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly WorkflowStoreRequestMsg _unique_CancelPlateQuickMeasurement = new WorkflowStoreRequestMsg(12);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly WorkflowStoreRequestMsg _unique_ImportPlateTemplate = new WorkflowStoreRequestMsg(18);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly WorkflowStoreRequestMsg _unique_BuildMeasurementsLabel = new WorkflowStoreRequestMsg(19);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly WorkflowStoreRequestMsg _unique_ResendCuvettes = new WorkflowStoreRequestMsg(20);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly WorkflowStoreRequestMsg _unique_ResendSolvents = new WorkflowStoreRequestMsg(21);
            
      /// <summary>
      /// Case 0 carries the user parameters together with the workflow. A new object is created on
      /// each call, so two StartCollection requests are never the same reference.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      public static WorkflowStoreRequestMsg NewStartCollection(UserParameters _userParameters, Workflow _workflow)
      {
        return new WorkflowStoreRequestMsg.StartCollection(_userParameters, _workflow);
      }

      /// <summary>
      /// Reads only Tag, so it holds for any instance whose tag is 0, whatever its runtime type.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsStartCollection => this.Tag == 0;

      /// <summary>
      /// Returns the cached field rather than a new object, so repeated reads give the same
      /// reference, for example DiscardCollection == DiscardCollection is true.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static WorkflowStoreRequestMsg DiscardCollection {
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        get => WorkflowStoreRequestMsg._unique_DiscardCollection;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsDiscardCollection => this.Tag == 1;

      /// <summary>
      /// Case 2 wraps one NewSolvent value, passed through without checks here.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      public static WorkflowStoreRequestMsg NewSaveSolvent(NewSolvent item) {
        return new WorkflowStoreRequestMsg.SaveSolvent(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsSaveSolvent => this.Tag == 2;

      /// <summary>
      /// Case 3 carries only a solvent id. The int is stored as given, so zero or negative ids are
      /// not rejected at this point.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
      public static WorkflowStoreRequestMsg NewRemoveSolvent(int _solventId) {
        return new WorkflowStoreRequestMsg.RemoveSolvent(_solventId);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsRemoveSolvent => this.Tag == 3;

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static WorkflowStoreRequestMsg ImportDynamicsCuvettes {
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        get => WorkflowStoreRequestMsg._unique_ImportDynamicsCuvettes;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsImportDynamicsCuvettes => this.Tag == 4;

      /// <summary>
      /// Case 5 carries the cuvette calibration parameters. Case 10, CancelCuvetteCalibration, is
      /// the data-free counterpart that refers to this operation.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
      public static WorkflowStoreRequestMsg NewCalibrateCuvette(
        CuvetteCalParameters _cuvPs)
      {
        return new WorkflowStoreRequestMsg.CalibrateCuvette(_cuvPs);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsCalibrateCuvette => this.Tag == 5;

      /// <summary>
      /// Case 6 has no data, so the request itself is the whole message. Case 9, CancelLeakCheck,
      /// is the matching cancel request.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static WorkflowStoreRequestMsg PerformLeakCheck {
        [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
        get => WorkflowStoreRequestMsg._unique_PerformLeakCheck;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsPerformLeakCheck => this.Tag == 6;

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static WorkflowStoreRequestMsg PerformConductivity {
        [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
        get => WorkflowStoreRequestMsg._unique_PerformConductivity;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsPerformConductivity => this.Tag == 7;

      /// <summary>
      /// Case 8 is the only measurement start that carries data. Its cancel request, case 12, is
      /// data-free.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
      public static WorkflowStoreRequestMsg NewPerformPlateQuickMeasurement(PlateQuickMeasUserParameters item) {
        return new WorkflowStoreRequestMsg.PerformPlateQuickMeasurement(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsPerformPlateQuickMeasurement => this.Tag == 8;

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static WorkflowStoreRequestMsg CancelLeakCheck {
        [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
        get => WorkflowStoreRequestMsg._unique_CancelLeakCheck;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsCancelLeakCheck => this.Tag == 9;

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static WorkflowStoreRequestMsg CancelCuvetteCalibration {
        [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
        get => WorkflowStoreRequestMsg._unique_CancelCuvetteCalibration;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsCancelCuvetteCalibration => this.Tag == 10;

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static WorkflowStoreRequestMsg CancelConductivity {
        [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
        get => WorkflowStoreRequestMsg._unique_CancelConductivity;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsCancelConductivity => this.Tag == 11;

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static WorkflowStoreRequestMsg CancelPlateQuickMeasurement {
        [CompilationMapping(SourceConstructFlags.UnionCase, 12)]
        get => WorkflowStoreRequestMsg._unique_CancelPlateQuickMeasurement;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsCancelPlateQuickMeasurement => this.Tag == 12;

      /// <summary>
      /// The factory name doubles the prefix because every factory is named New plus the case name,
      /// and this case is itself called NewCuvette. It carries one agt value built from a
      /// CuvetteVolume, a string and an optional string.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 13)]
      public static WorkflowStoreRequestMsg NewNewCuvette(agt<CuvetteVolume, string, FSharpOption<string>> item) {
        return new WorkflowStoreRequestMsg.NewCuvette(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsNewCuvette => this.Tag == 13;

      /// <summary>
      /// Case 14 carries a whole Cuvette, unlike RemoveCuvette (case 15), which needs only the id.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 14)]
      public static WorkflowStoreRequestMsg NewUpdateCuvette(Cuvette _cuvette) {
        return new WorkflowStoreRequestMsg.UpdateCuvette(_cuvette);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsUpdateCuvette => this.Tag == 14;

      [CompilationMapping(SourceConstructFlags.UnionCase, 15)]
      public static WorkflowStoreRequestMsg NewRemoveCuvette(int _cuvetteId) {
        return new WorkflowStoreRequestMsg.RemoveCuvette(_cuvetteId);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsRemoveCuvette => this.Tag == 15;

      /// <summary>
      /// Case 16 carries a full ColorStore value rather than a change to one.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 16)]
      public static WorkflowStoreRequestMsg NewUpdateColorStore(
        ColorStore item)
      {
        return new WorkflowStoreRequestMsg.UpdateColorStore(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsUpdateColorStore => this.Tag == 16;

      /// <summary>
      /// Case 17 takes the same two arguments as StartCollection, tag 0. Only the tag separates
      /// them, so code that reacts to a request must check the Is... property or Tag, not the shape
      /// of the data.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 17)]
      public static WorkflowStoreRequestMsg NewUpdateUserParameters(
        UserParameters _userParameters,
        Workflow _workflow)
      {
        return new WorkflowStoreRequestMsg.UpdateUserParameters(_userParameters, _workflow);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsUpdateUserParameters => this.Tag == 17;

      /// <summary>
      /// Case 18 has no data, so the request names no source for the template.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static WorkflowStoreRequestMsg ImportPlateTemplate {
        [CompilationMapping(SourceConstructFlags.UnionCase, 18)]
        get => WorkflowStoreRequestMsg._unique_ImportPlateTemplate;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsImportPlateTemplate => this.Tag == 18;

      /// <summary>
      /// Cases 19 to 21 are further data-free requests that share cached instances, like the ones
      /// above.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static WorkflowStoreRequestMsg BuildMeasurementsLabel {
        [CompilationMapping(SourceConstructFlags.UnionCase, 19)]
        get => WorkflowStoreRequestMsg._unique_BuildMeasurementsLabel;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsBuildMeasurementsLabel => this.Tag == 19;

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static WorkflowStoreRequestMsg ResendCuvettes {
        [CompilationMapping(SourceConstructFlags.UnionCase, 20)]
        get => WorkflowStoreRequestMsg._unique_ResendCuvettes;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsResendCuvettes => this.Tag == 20;

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static WorkflowStoreRequestMsg ResendSolvents {
        [CompilationMapping(SourceConstructFlags.UnionCase, 21)]
        get => WorkflowStoreRequestMsg._unique_ResendSolvents;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsResendSolvents => this.Tag == 21;


      /// <summary>
      /// Stores only the case number. The static fields above pass their tags through here. Giving
      /// a tag already used by another case would make the Is... properties and any tag-based
      /// dispatch treat the object as that other case.
      /// </summary>
      [DebuggerNonUserCode]
      internal WorkflowStoreRequestMsg(int tag) {
        this._tag = tag;
      }

      /// <summary>
      /// The case number from 0 to 21. Every Is... property and any switch over requests depends on
      /// it.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag => this._tag;

      /// <summary>
      /// Text shown for the value in the debugger. It uses the format string "%+0.8A", which
      /// differs from the one ToString uses.
      /// </summary>
      [DebuggerNonUserCode]
      [SpecialName]
      internal object __DebugDisplay() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkflowStoreRequestMsg, string>>(new PrintfFormat<FSharpFunc<WorkflowStoreRequestMsg, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      /// <summary>
      /// Builds a printer from the "%+A" format and applies it to this instance, so the text
      /// follows the case and the data it holds. A new format object is created on each call.
      /// </summary>
      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkflowStoreRequestMsg, string>>(new PrintfFormat<FSharpFunc<WorkflowStoreRequestMsg, string>, Unit, string, string, WorkflowStoreRequestMsg>("%+A")).Invoke(this);
      }
    }

  }
}
