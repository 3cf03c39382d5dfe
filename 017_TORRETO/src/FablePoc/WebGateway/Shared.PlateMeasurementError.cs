/*
 * Defines two tagged union types for plate measurements: an error type that turns each case into a
 * user-facing message and compares errors case by case, and a state type for the stages of a
 * measurement run. Each value carries an integer tag, and every member here branches on that tag
 * or tests it. Cases with data are nested subclasses whose constructors pass a fixed tag to the
 * base, while data-free state cases share static instances. Debugger proxy classes show the
 * payload through read-only properties, and the state type's text forms come from F#'s structured
 * printf formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using Microsoft.FSharp.Core;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace TORRETO.FablePoc.WebGateway {
  public static partial class Shared {
    public partial class PlateMeasurementError {
      /// <summary>
      /// Picks a fixed message by tag, and only the low-N2 and workflow cases build their text from
      /// payload data. The move-to-well case carries a well count and position, but its message
      /// ignores them.
      /// </summary>
      public string ToErrorString() {
        switch (Tag) {
          case 1:
            return "The instrument door is open. Ensure the door is closed before trying again.";
          case 2:
            return "The instrument is already in use by another user. Please try again later.";
          case 3:
            return "Auto attenuation failed. Please try again.";
          case 4:
            return "The state of the instrument changed during the collection. Ensure the instrument is not in use before trying again.";
          case 5:
            return "Stage moved during collection";
          case 6:
            return "Failed while moving to well.";
          case 7: {
            // The cast cannot fail: only the LowN2Temperature subclass passes tag 7 to the base
            // constructor. "F2" with the invariant culture always gives two decimals and a dot
            // separator, so -3.456 prints as "-3.46" and 4.5 as "4.50" in any locale.
            LowN2Temperature lowN2 = (LowN2Temperature)this;
            return "Unable to set temperature to " + lowN2.item.ToString("F2", CultureInfo.InvariantCulture) + " °C due to low N2 pressure. Data collection has been aborted.";
          }
          case 8: {
            // The payload text is inserted as is, followed by a space and the closing sentence. A
            // null item adds nothing, because C# string concatenation treats null as empty.
            WorkflowError workflowError = (WorkflowError)this;
            return "A workflow error occurred: " + workflowError.item + " Please try again.";
          }
          case 9:
            return "Failed to save experiment file. Please try again.";
          // Tag 0 and any tag outside 1 to 9 fall through to this parameter-setting message.
          default:
            return "DYNAMICS Touch failed to set the appropriate parameters on the instrument. Ensure the instrument is not in use before trying again.";
        }
      }

      /// <summary>
      /// Returns false for null. It then requires equal tags and compares payloads only for the
      /// three cases that carry data.
      /// </summary>
      public bool Equals(PlateMeasurementError obj) {
        if (obj == null) {
          return false;
        }
        // Checking tags first makes the casts below safe, since both values are then the same
        // subclass.
        if (_tag != obj._tag) {
          return false;
        }
        switch (Tag) {
          case 6: {
            MoveToWellFailed self = (MoveToWellFailed)this;
            MoveToWellFailed other = (MoveToWellFailed)obj;
            return self.item1.Equals(other.item1) && self.item2.Equals(other.item2);
          }
          case 7: {
            double self = ((LowN2Temperature)this).item;
            double other = ((LowN2Temperature)obj).item;
            // Plain == is false when both values are NaN, so NaN is matched separately. Two errors
            // that both hold NaN therefore count as equal, while 0.0 and -0.0 are equal through
            // ==.
            return self == other || (double.IsNaN(self) && double.IsNaN(other));
          }
          case 8:
            // The static string.Equals compares ordinally, treats two nulls as equal and a null
            // against a non-null as unequal, without throwing.
            return string.Equals(((WorkflowError)this).item, ((WorkflowError)obj).item);
          // Every other tag has no payload, so matching tags alone make two errors equal.
          default:
            return true;
        }
      }

      /// <summary>
      /// Any object that is not a PlateMeasurementError, null included, is unequal. Otherwise it
      /// defers to the typed overload. Being sealed, it keeps subclasses from changing this rule.
      /// </summary>
      public sealed override bool Equals(object obj) {
        PlateMeasurementError error = obj as PlateMeasurementError;
        if (error != null) {
          return Equals(error);
        }
        return false;
      }

      /// <summary>
      /// Error case with tag 6. It holds the well count and position involved in the failed move,
      /// and its equality compares both of them.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(MoveToWellFailedDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class MoveToWellFailed : PlateMeasurementError {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WellCount item1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Position item2;

        /// <summary>
        /// Internal, so only this assembly can build the case. Passing 6 to the base keeps the tag
        /// in step with the switches in ToErrorString and Equals.
        /// </summary>
        [DebuggerNonUserCode]
        internal MoveToWellFailed(WellCount item1, Position item2) : base(6) {
          this.item1 = item1;
          this.item2 = item2;
        }

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        [DebuggerNonUserCode]
        public WellCount Item1 {
          [DebuggerNonUserCode]
          get { return item1; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 6, 1)]
        [DebuggerNonUserCode]
        public Position Item2 {
          [DebuggerNonUserCode]
          get { return item2; }
        }
      }

      /// <summary>
      /// Error case with tag 7. It holds the requested temperature in degrees Celsius, as the
      /// message in ToErrorString shows.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(LowN2TemperatureDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class LowN2Temperature : PlateMeasurementError {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly double item;

        [DebuggerNonUserCode]
        internal LowN2Temperature(double item) : base(7) {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        [DebuggerNonUserCode]
        public double Item {
          [DebuggerNonUserCode]
          get { return item; }
        }
      }

      /// <summary>
      /// Error case with tag 8. It holds the workflow's error text, which is shown inside the
      /// message and compared ordinally.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(WorkflowErrorDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class WorkflowError : PlateMeasurementError {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;

        [DebuggerNonUserCode]
        internal WorkflowError(string item) : base(8) {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
        [DebuggerNonUserCode]
        public string Item {
          [DebuggerNonUserCode]
          get { return item; }
        }
      }

      /// <summary>
      /// The debugger shows this proxy in place of a MoveToWellFailed value, exposing the hidden
      /// fields as Item1 and Item2. It only reads the wrapped object.
      /// </summary>
      [SpecialName]
      internal class MoveToWellFailedDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal MoveToWellFailed _obj;

        [DebuggerNonUserCode]
        public MoveToWellFailedDebugView(MoveToWellFailed obj) {
          _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        [DebuggerNonUserCode]
        public WellCount Item1 {
          [DebuggerNonUserCode]
          get { return _obj.item1; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 6, 1)]
        [DebuggerNonUserCode]
        public Position Item2 {
          [DebuggerNonUserCode]
          get { return _obj.item2; }
        }
      }

      /// <summary>
      /// Debugger proxy for LowN2Temperature that exposes its temperature as Item.
      /// </summary>
      [SpecialName]
      internal class LowN2TemperatureDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LowN2Temperature _obj;

        [DebuggerNonUserCode]
        public LowN2TemperatureDebugView(LowN2Temperature obj) {
          _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        [DebuggerNonUserCode]
        public double Item {
          [DebuggerNonUserCode]
          get { return _obj.item; }
        }
      }

      /// <summary>
      /// Debugger proxy for WorkflowError that exposes its text as Item.
      /// </summary>
      [SpecialName]
      internal class WorkflowErrorDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal WorkflowError _obj;

        [DebuggerNonUserCode]
        public WorkflowErrorDebugView(WorkflowError obj) {
          _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
        [DebuggerNonUserCode]
        public string Item {
          [DebuggerNonUserCode]
          get { return _obj.item; }
        }
      }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public partial class PlateMeasurementState : IEquatable<PlateMeasurementState>, IStructuralEquatable, IComparable<PlateMeasurementState>, IComparable, IStructuralComparable {
      /// <summary>
      /// Set once at construction and never changed. It holds values from 0 to 11, and each Is
      /// property compares Tag against one of them.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;
      /// <summary>
      /// Cases 0, 1 and 10 carry no data, so each uses a single shared instance created once and
      /// returned by its static property. The payload cases instead allocate a new object on each
      /// factory call.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly PlateMeasurementState _unique_NotCollecting = new PlateMeasurementState(0);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly PlateMeasurementState _unique_SettingInstrumentParameters = new PlateMeasurementState(1);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly PlateMeasurementState _unique_WaitingForExpFileSavingDone = new PlateMeasurementState(10);

      /// <summary>
      /// Internal so that callers go through the static properties and factory methods. Those keep
      /// each tag paired with its matching subclass.
      /// </summary>
      [DebuggerNonUserCode]
      internal PlateMeasurementState(int _tag) {
        this._tag = _tag;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static PlateMeasurementState NotCollecting {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        get { return _unique_NotCollecting; }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsNotCollecting {
        [DebuggerNonUserCode]
        get { return Tag == 0; }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static PlateMeasurementState SettingInstrumentParameters {
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        get { return _unique_SettingInstrumentParameters; }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsSettingInstrumentParameters {
        [DebuggerNonUserCode]
        get { return Tag == 1; }
      }

      /// <summary>
      /// The double is stored unchanged in a StartingTemperatureIncrement case with tag 2. No range
      /// check happens here, and the same holds for the other factory methods.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      public static PlateMeasurementState NewStartingTemperatureIncrement(double item) {
        return new StartingTemperatureIncrement(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsStartingTemperatureIncrement {
        [DebuggerNonUserCode]
        get { return Tag == 2; }
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
      public static PlateMeasurementState NewWaitingForTempLock(double item) {
        return new WaitingForTempLock(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsWaitingForTempLock {
        [DebuggerNonUserCode]
        get { return Tag == 3; }
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
      public static PlateMeasurementState NewMovingToWell(PlateCollectionInfo item) {
        return new MovingToWell(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsMovingToWell {
        [DebuggerNonUserCode]
        get { return Tag == 4; }
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
      public static PlateMeasurementState NewSettingLaserAndAttenuation(PlateCollectionInfo item) {
        return new SettingLaserAndAttenuation(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsSettingLaserAndAttenuation {
        [DebuggerNonUserCode]
        get { return Tag == 5; }
      }

      /// <summary>
      /// Pairs the collection info with a double progress value for the pause between measurements.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
      public static PlateMeasurementState NewBetweenMeasurementsDelayProgress(PlateCollectionInfo item1, double item2) {
        return new BetweenMeasurementsDelayProgress(item1, item2);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsBetweenMeasurementsDelayProgress {
        [DebuggerNonUserCode]
        get { return Tag == 6; }
      }

      /// <summary>
      /// Unlike the other progress cases, this one takes a scan number instead of collection info,
      /// along with a double progress value.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
      public static PlateMeasurementState NewBetweenScansDelayProgress(int _scanNum, double item2) {
        return new BetweenScansDelayProgress(_scanNum, item2);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsBetweenScansDelayProgress {
        [DebuggerNonUserCode]
        get { return Tag == 7; }
      }

      /// <summary>
      /// Carries the collection info and the overall progress as a double. The value is stored
      /// without clamping.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
      public static PlateMeasurementState NewCollecting(PlateCollectionInfo item1, double _totalProgress) {
        return new Collecting(item1, _totalProgress);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsCollecting {
        [DebuggerNonUserCode]
        get { return Tag == 8; }
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
      public static PlateMeasurementState NewAcquiringImage(PlateCollectionInfo item) {
        return new AcquiringImage(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsAcquiringImage {
        [DebuggerNonUserCode]
        get { return Tag == 9; }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static PlateMeasurementState WaitingForExpFileSavingDone {
        [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
        get { return _unique_WaitingForExpFileSavingDone; }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsWaitingForExpFileSavingDone {
        [DebuggerNonUserCode]
        get { return Tag == 10; }
      }

      /// <summary>
      /// Wraps a PlateMeasurementError as tag 11, so a failed run keeps its specific error for
      /// ToErrorString.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
      public static PlateMeasurementState NewMeasurementError(PlateMeasurementError item) {
        return new MeasurementError(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsMeasurementError {
        [DebuggerNonUserCode]
        get { return Tag == 11; }
      }

      /// <summary>
      /// Read-only view of _tag. The Is properties and ToErrorString's switch branch on it.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag {
        [DebuggerNonUserCode]
        get { return _tag; }
      }

      /// <summary>
      /// Feeds the DebuggerDisplay attribute on the type. It formats the value with F#'s %A
      /// structured printer, using the flags in its format string.
      /// </summary>
      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PlateMeasurementState, string>>(
          new PrintfFormat<FSharpFunc<PlateMeasurementState, string>, Unit, string, string, PlateMeasurementState>("%+0.8A")).Invoke(this);
      }

      /// <summary>
      /// Uses F#'s %A structured printer, so the text shows the case and any payload values rather
      /// than just the type name.
      /// </summary>
      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PlateMeasurementState, string>>(
          new PrintfFormat<FSharpFunc<PlateMeasurementState, string>, Unit, string, string, PlateMeasurementState>("%+A")).Invoke(this);
      }
    }
  }
}
