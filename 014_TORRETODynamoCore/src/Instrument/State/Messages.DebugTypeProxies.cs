// Written new for the build: the debugger views named by the DebuggerTypeProxy attributes of the
// Change cases in Messages.ChangeCasesFlowRateToWellPosition.cs and Messages.PlateCasesAndFirstDebugTypeProxies.cs (tags 43 to 66) were not among the sources
// (Messages.DebugTypeProxiesPowerButtonToFlowRate.cs holds the first half of FlowRate's). Same shape as the views in Messages.PlateCasesAndFirstDebugTypeProxies.cs.
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Daemon;

namespace TORRETO.DynamoCore.Instrument.State
{
    public static partial class Messages
    {
        public partial class Change
        {
            [SpecialName]
            internal partial class FlowRateDebugTypeProxy
            {
                /// <summary>
                /// The view only keeps the case it is built for. Nothing is read from the case
                /// until the debugger reads Item.
                /// </summary>
                [DebuggerNonUserCode] public FlowRateDebugTypeProxy(FlowRate obj) => this._obj = obj;
                /// <summary>
                /// Tag 43, field 0: FlowRate's only field, shown under the name Item. It is read
                /// each time the debugger asks, so it always reflects the wrapped case.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 43, 0)] public double Item => this._obj.item;
            }

            /// <summary>
            /// The debugger shows the public members of this view instead of the HighPressureLimit
            /// case itself. Every view below works the same way, each bound to its case by a
            /// DebuggerTypeProxy attribute on that case.
            /// </summary>
            [SpecialName]
            internal class HighPressureLimitDebugTypeProxy
            {
                /// <summary>
                /// This is hidden from the debugger, so only the case's field appears and not the
                /// wrapped case a second time.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal HighPressureLimit _obj;
                /// <summary>
                /// DebuggerNonUserCode makes the debugger step over this constructor while it
                /// builds the view.
                /// </summary>
                [DebuggerNonUserCode] public HighPressureLimitDebugTypeProxy(HighPressureLimit obj) => this._obj = obj;
                /// <summary>
                /// The second argument is the case's tag and the third is the field's position
                /// within that case. These must follow the case order of Change, so adding or
                /// moving a case means renumbering the views.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 44, 0)] public double Item => this._obj.item;
            }

            [SpecialName]
            internal class LowPressureLimitDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal LowPressureLimit _obj;
                [DebuggerNonUserCode] public LowPressureLimitDebugTypeProxy(LowPressureLimit obj) => this._obj = obj;
                [CompilationMapping(SourceConstructFlags.Field, 45, 0)] public double Item => this._obj.item;
            }

            [SpecialName]
            internal class DlsAngleSwitchDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal DlsAngleSwitch _obj;
                [DebuggerNonUserCode] public DlsAngleSwitchDebugTypeProxy(DlsAngleSwitch obj) => this._obj = obj;
                [CompilationMapping(SourceConstructFlags.Field, 46, 0)] public DaemonTypes.DlsAngle Item => this._obj.item;
            }

            [SpecialName]
            internal class ElectrodeDistanceDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal ElectrodeDistance _obj;
                [DebuggerNonUserCode] public ElectrodeDistanceDebugTypeProxy(ElectrodeDistance obj) => this._obj = obj;
                [CompilationMapping(SourceConstructFlags.Field, 47, 0)] public double Item => this._obj.item;
            }

            [SpecialName]
            internal class ElectrodeAreaDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal ElectrodeArea _obj;
                [DebuggerNonUserCode] public ElectrodeAreaDebugTypeProxy(ElectrodeArea obj) => this._obj = obj;
                [CompilationMapping(SourceConstructFlags.Field, 48, 0)] public double Item => this._obj.item;
            }

            [SpecialName]
            internal class ElsPhaseFactorDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal ElsPhaseFactor _obj;
                [DebuggerNonUserCode] public ElsPhaseFactorDebugTypeProxy(ElsPhaseFactor obj) => this._obj = obj;
                [CompilationMapping(SourceConstructFlags.Field, 49, 0)] public double Item => this._obj.item;
            }

            [SpecialName]
            internal class PressurizationStateDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal PressurizationState _obj;
                [DebuggerNonUserCode] public PressurizationStateDebugTypeProxy(PressurizationState obj) => this._obj = obj;
                [CompilationMapping(SourceConstructFlags.Field, 50, 0)] public DaemonTypes.PressureState Item => this._obj.item;
            }

            [SpecialName]
            internal class PressurizationHardwarePresentDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal PressurizationHardwarePresent _obj;
                [DebuggerNonUserCode] public PressurizationHardwarePresentDebugTypeProxy(PressurizationHardwarePresent obj) => this._obj = obj;
                [CompilationMapping(SourceConstructFlags.Field, 51, 0)] public bool Item => this._obj.item;
            }

            [SpecialName]
            internal class PressurizationDurationDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal PressurizationDuration _obj;
                [DebuggerNonUserCode] public PressurizationDurationDebugTypeProxy(PressurizationDuration obj) => this._obj = obj;
                [CompilationMapping(SourceConstructFlags.Field, 52, 0)] public double Item => this._obj.item;
            }

            [SpecialName]
            internal class EquilibrationDurationDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal EquilibrationDuration _obj;
                [DebuggerNonUserCode] public EquilibrationDurationDebugTypeProxy(EquilibrationDuration obj) => this._obj = obj;
                [CompilationMapping(SourceConstructFlags.Field, 53, 0)] public double Item => this._obj.item;
            }

            [SpecialName]
            internal class LeakCheckDurationDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal LeakCheckDuration _obj;
                [DebuggerNonUserCode] public LeakCheckDurationDebugTypeProxy(LeakCheckDuration obj) => this._obj = obj;
                [CompilationMapping(SourceConstructFlags.Field, 54, 0)] public double Item => this._obj.item;
            }

            [SpecialName]
            internal class PressureDropThresholdDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal PressureDropThreshold _obj;
                [DebuggerNonUserCode] public PressureDropThresholdDebugTypeProxy(PressureDropThreshold obj) => this._obj = obj;
                [CompilationMapping(SourceConstructFlags.Field, 55, 0)] public double Item => this._obj.item;
            }

            [SpecialName]
            internal class HiResBiasDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal HiResBias _obj;
                [DebuggerNonUserCode] public HiResBiasDebugTypeProxy(HiResBias obj) => this._obj = obj;
                [CompilationMapping(SourceConstructFlags.Field, 56, 0)] public double Item => this._obj.item;
            }

            [SpecialName]
            internal class PressureLockedDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal PressureLocked _obj;
                [DebuggerNonUserCode] public PressureLockedDebugTypeProxy(PressureLocked obj) => this._obj = obj;
                /// <summary>
                /// This one is shown as "locked" rather than Item, after the field's own label. The
                /// value is read from the case's backing field _locked.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 57, 0)] public bool locked => this._obj._locked;
            }

            [SpecialName]
            internal class AutoInjectionCountDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal AutoInjectionCount _obj;
                [DebuggerNonUserCode] public AutoInjectionCountDebugTypeProxy(AutoInjectionCount obj) => this._obj = obj;
                [CompilationMapping(SourceConstructFlags.Field, 58, 0)] public int Item => this._obj.item;
            }

            [SpecialName]
            internal class ElsDetectorSaturatedDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal ElsDetectorSaturated _obj;
                [DebuggerNonUserCode] public ElsDetectorSaturatedDebugTypeProxy(ElsDetectorSaturated obj) => this._obj = obj;
                [CompilationMapping(SourceConstructFlags.Field, 59, 0)] public bool Item => this._obj.item;
            }

            [SpecialName]
            internal class FwCommunicationErrorDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FwCommunicationError _obj;
                [DebuggerNonUserCode] public FwCommunicationErrorDebugTypeProxy(FwCommunicationError obj) => this._obj = obj;
                /// <summary>
                /// This is an F# option. None is represented as null, so a missing message shows as
                /// null; Some shows the text inside its wrapper.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 60, 0)] public FSharpOption<string> Item => this._obj.item;
            }

            [SpecialName]
            internal class HplcConnectRunningStateDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal HplcConnectRunningState _obj;
                [DebuggerNonUserCode] public HplcConnectRunningStateDebugTypeProxy(HplcConnectRunningState obj) => this._obj = obj;
                [CompilationMapping(SourceConstructFlags.Field, 61, 0)] public HplcConnectRunningStatus Item => this._obj.item;
            }

            [SpecialName]
            internal class WellPositionDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal WellPosition _obj;
                [DebuggerNonUserCode] public WellPositionDebugTypeProxy(WellPosition obj) => this._obj = obj;
                /// <summary>
                /// The case WellPosition and its field's type share a name. The field's type is the
                /// one in PlateTypes.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 62, 0)] public PlateTypes.WellPosition Item => this._obj.item;
            }

            [SpecialName]
            internal class WellCountDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal WellCount _obj;
                [DebuggerNonUserCode] public WellCountDebugTypeProxy(WellCount obj) => this._obj = obj;
                [CompilationMapping(SourceConstructFlags.Field, 63, 0)] public PlateTypes.WellCount Item => this._obj.item;
            }

            [SpecialName]
            internal class StageMovingDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal StageMoving _obj;
                [DebuggerNonUserCode] public StageMovingDebugTypeProxy(StageMoving obj) => this._obj = obj;
                [CompilationMapping(SourceConstructFlags.Field, 64, 0)] public bool Item => this._obj.item;
            }

            [SpecialName]
            internal class CameraPositionDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal CameraPosition _obj;
                [DebuggerNonUserCode] public CameraPositionDebugTypeProxy(CameraPosition obj) => this._obj = obj;
                /// <summary>
                /// CameraPosition holds the same field type as WellPosition. Its tag is its own
                /// place in Change, not the next number after WellCount.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 66, 0)] public PlateTypes.WellPosition Item => this._obj.item;
            }

        }
    }
}
