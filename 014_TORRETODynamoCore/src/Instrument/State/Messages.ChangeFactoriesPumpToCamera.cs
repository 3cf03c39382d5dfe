/*
 * Builds and inspects cases of the nested Change message type, a tagged union in which each case
 * is a separate class carrying one payload value and is identified by an integer Tag. Each New*
 * factory wraps its argument in the matching case class, and its CompilationMapping attribute
 * records that case's number. The paired Is* property answers by comparing Tag with the same
 * number. Callers create a Change through a factory and later branch on Tag or the Is* checks, so
 * the number in each attribute and in its Is* test must stay equal. Text output goes through F#
 * printf formatting of the whole value.
 */
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Instrument.State
{
    public static partial class Messages
    {
        public partial class Change
        {
            /// <summary>
            /// Case numbers in this part run from 38 to 66 without gaps, each used by exactly one
            /// Is* property. A value whose Tag is 43, for example, answers true only to IsFlowRate
            /// among them.
            /// </summary>
            public bool IsComet => Tag == 38;

            /// <summary>
            /// The attribute number is what links this factory to its case. Changing it without
            /// changing the matching Is* test makes that test report false for values built here.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 39)]
            public static Change NewPumpConnected(bool _connected) => new PumpConnected(_connected);

            public bool IsPumpConnected => Tag == 39;

            [CompilationMapping(SourceConstructFlags.UnionCase, 40)]
            public static Change NewPumpInitialized(bool _initialized) => new PumpInitialized(_initialized);

            public bool IsPumpInitialized => Tag == 40;

            [CompilationMapping(SourceConstructFlags.UnionCase, 41)]
            public static Change NewPumpPower(TORRETO.DynamoCore.Daemon.DaemonTypes.PumpPowerState item) => new PumpPower(item);

            public bool IsPumpPower => Tag == 41;

            [CompilationMapping(SourceConstructFlags.UnionCase, 42)]
            public static Change NewFlowRatios(double[] item) => new FlowRatios(item);

            public bool IsFlowRatios => Tag == 42;

            [CompilationMapping(SourceConstructFlags.UnionCase, 43)]
            public static Change NewFlowRate(double item) => new FlowRate(item);

            public bool IsFlowRate => Tag == 43;

            [CompilationMapping(SourceConstructFlags.UnionCase, 44)]
            public static Change NewHighPressureLimit(double item) => new HighPressureLimit(item);

            public bool IsHighPressureLimit => Tag == 44;

            [CompilationMapping(SourceConstructFlags.UnionCase, 45)]
            public static Change NewLowPressureLimit(double item) => new LowPressureLimit(item);

            public bool IsLowPressureLimit => Tag == 45;

            [CompilationMapping(SourceConstructFlags.UnionCase, 46)]
            public static Change NewDlsAngleSwitch(TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle item) => new DlsAngleSwitch(item);

            public bool IsDlsAngleSwitch => Tag == 46;

            [CompilationMapping(SourceConstructFlags.UnionCase, 47)]
            public static Change NewElectrodeDistance(double item) => new ElectrodeDistance(item);

            public bool IsElectrodeDistance => Tag == 47;

            [CompilationMapping(SourceConstructFlags.UnionCase, 48)]
            public static Change NewElectrodeArea(double item) => new ElectrodeArea(item);

            public bool IsElectrodeArea => Tag == 48;

            [CompilationMapping(SourceConstructFlags.UnionCase, 49)]
            public static Change NewElsPhaseFactor(double item) => new ElsPhaseFactor(item);

            public bool IsElsPhaseFactor => Tag == 49;

            [CompilationMapping(SourceConstructFlags.UnionCase, 50)]
            public static Change NewPressurizationState(TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState item) => new PressurizationState(item);

            public bool IsPressurizationState => Tag == 50;

            [CompilationMapping(SourceConstructFlags.UnionCase, 51)]
            public static Change NewPressurizationHardwarePresent(bool item) => new PressurizationHardwarePresent(item);

            public bool IsPressurizationHardwarePresent => Tag == 51;

            [CompilationMapping(SourceConstructFlags.UnionCase, 52)]
            public static Change NewPressurizationDuration(double item) => new PressurizationDuration(item);

            public bool IsPressurizationDuration => Tag == 52;

            [CompilationMapping(SourceConstructFlags.UnionCase, 53)]
            public static Change NewEquilibrationDuration(double item) => new EquilibrationDuration(item);

            public bool IsEquilibrationDuration => Tag == 53;

            [CompilationMapping(SourceConstructFlags.UnionCase, 54)]
            public static Change NewLeakCheckDuration(double item) => new LeakCheckDuration(item);

            public bool IsLeakCheckDuration => Tag == 54;

            [CompilationMapping(SourceConstructFlags.UnionCase, 55)]
            public static Change NewPressureDropThreshold(double item) => new PressureDropThreshold(item);

            public bool IsPressureDropThreshold => Tag == 55;

            [CompilationMapping(SourceConstructFlags.UnionCase, 56)]
            public static Change NewHiResBias(double item) => new HiResBias(item);

            public bool IsHiResBias => Tag == 56;

            [CompilationMapping(SourceConstructFlags.UnionCase, 57)]
            public static Change NewPressureLocked(bool _locked) => new PressureLocked(_locked);

            public bool IsPressureLocked => Tag == 57;

            [CompilationMapping(SourceConstructFlags.UnionCase, 58)]
            public static Change NewAutoInjectionCount(int item) => new AutoInjectionCount(item);

            public bool IsAutoInjectionCount => Tag == 58;

            [CompilationMapping(SourceConstructFlags.UnionCase, 59)]
            public static Change NewElsDetectorSaturated(bool item) => new ElsDetectorSaturated(item);

            public bool IsElsDetectorSaturated => Tag == 59;

            /// <summary>
            /// The payload is an F# option. At runtime FSharpOption represents None as null, so a
            /// caller may pass null to mean that no message text is available.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 60)]
            public static Change NewFwCommunicationError(FSharpOption<string> item) => new FwCommunicationError(item);

            public bool IsFwCommunicationError => Tag == 60;

            [CompilationMapping(SourceConstructFlags.UnionCase, 61)]
            public static Change NewHplcConnectRunningState(HplcConnectRunningStatus item) => new HplcConnectRunningState(item);

            public bool IsHplcConnectRunningState => Tag == 61;

            /// <summary>
            /// WellPosition (62) and CameraPosition (66) both carry a PlateTypes.WellPosition. Only
            /// Tag distinguishes the two, so code reading that payload must check which case it
            /// holds.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 62)]
            public static Change NewWellPosition(PlateTypes.WellPosition item) => new WellPosition(item);

            public bool IsWellPosition => Tag == 62;

            [CompilationMapping(SourceConstructFlags.UnionCase, 63)]
            public static Change NewWellCount(PlateTypes.WellCount item) => new WellCount(item);

            public bool IsWellCount => Tag == 63;

            [CompilationMapping(SourceConstructFlags.UnionCase, 64)]
            public static Change NewStageMoving(bool item) => new StageMoving(item);

            public bool IsStageMoving => Tag == 64;

            /// <summary>
            /// IgnoreChange carries no payload, so this getter returns the stored
            /// _unique_IgnoreChange instance rather than constructing a new object on each read.
            /// </summary>
            public static Change IgnoreChange { [CompilationMapping(SourceConstructFlags.UnionCase, 65)] get => _unique_IgnoreChange; }

            public bool IsIgnoreChange => Tag == 65;

            /// <summary>
            /// The payload type matches the WellPosition case. Only the Tag of 66 separates a
            /// camera position from a well position.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 66)]
            public static Change NewCameraPosition(PlateTypes.WellPosition item) => new CameraPosition(item);

            public bool IsCameraPosition => Tag == 66;

            /// <summary>
            /// Every Is* property reads only this value. It returns the stored _tag field, so
            /// testing a case costs a single integer comparison.
            /// </summary>
            public int Tag => _tag;

            internal object __DebugDisplay()
            {
                // The "+" flag makes %A include non-public members of the value. This format
                // differs from the one in ToString only in its 0.8 width and precision settings.
                var format = new PrintfFormat<FSharpFunc<Change, string>, Unit, string, string, string>("%+0.8A");
                // PrintFormatToString turns the format into a function from Change to string, and
                // Invoke applies that function to this instance.
                return ExtraTopLevelOperators.PrintFormatToString(format).Invoke(this);
            }

            public override string ToString()
            {
                // "%+A" prints the case name followed by its payload, including non-public
                // members, in F#'s default structured layout.
                var format = new PrintfFormat<FSharpFunc<Change, string>, Unit, string, string, Change>("%+A");
                return ExtraTopLevelOperators.PrintFormatToString(format).Invoke(this);
            }
        }
    }
}
