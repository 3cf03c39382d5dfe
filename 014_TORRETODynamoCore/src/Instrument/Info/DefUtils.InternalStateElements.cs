using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Instrument.Info
{
    /// <summary>
    /// The single-value state elements of DefUtils.InternalStateElements, missing from the sources
    /// and written from their callers: each element is an IStateElement told apart by its tag type
    /// (the tags carry no data), with the value type the instrument states implement it with.
    /// </summary>
    internal static partial class DefUtils
    {
        internal static partial class InternalStateElements
        {
            /// <summary>
            /// The tags hold no data. Only the tag type tells two elements apart, so each element
            /// needs its own tag class.
            /// </summary>
            internal sealed class AutoAttenuationStateElementTag { }
            internal sealed class LaserPowerStateElementTag { }
            internal sealed class LaserDitherStateElementTag { }
            internal sealed class LaserConstantCurrentStateElementTag { }
            internal sealed class AttenuationLevelStateElementTag { }
            internal sealed class DlsIntegrationTimeStateElementTag { }
            internal sealed class ConfigurationStateElementTag { }
            internal sealed class AutoAttenuationOverrideStateElementTag { }
            internal sealed class AutoAttenuationConfigStateElementTag { }
            internal sealed class CollectionEnabledStateElementTag { }
            internal sealed class UsbExportStateElementTag { }
            internal sealed class CellIdStateElementTag { }
            internal sealed class MotorDoorStateElementTag { }
            internal sealed class NetworkConfigStateElementTag { }
            internal sealed class OpticalFiberStateElementTag { }
            internal sealed class VaporSensitivityStateElementTag { }
            internal sealed class LeakStateElementTag { }
            internal sealed class IdleModeAllowedStateElementTag { }
            internal sealed class PressureStateElementTag { }
            internal sealed class AtlasIsPresentElementTag { }
            internal sealed class DlsAngleStateElementTag { }
            internal sealed class AutoInjectionCountStateElementTag { }
            internal sealed class AlarmOutSwitchStateElementTag { }

            /// <summary>
            /// Each element binds a tag, the instrument state type and the type of value it
            /// carries.
            /// </summary>
            internal interface IAutoAttenuationStateElement<State> : IStateElement<AutoAttenuationStateElementTag, State, global::TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState> { }
            /// <summary>
            /// Laser power and attenuation level both carry double, and only their tags keep them
            /// distinct. The same holds for the bool elements below.
            /// </summary>
            internal interface ILaserPowerStateElement<State> : IStateElement<LaserPowerStateElementTag, State, double> { }
            internal interface ILaserDitherStateElement<State> : IStateElement<LaserDitherStateElementTag, State, bool> { }
            internal interface ILaserConstantCurrentStateElement<State> : IStateElement<LaserConstantCurrentStateElementTag, State, bool> { }
            internal interface IAttenuationLevelElement<State> : IStateElement<AttenuationLevelStateElementTag, State, double> { }
            internal interface IDlsIntegrationTimeElement<State> : IStateElement<DlsIntegrationTimeStateElementTag, State, double> { }
            internal interface IConfigurationElement<State> : IStateElement<ConfigurationStateElementTag, State, Daemon.DaemonTypes.DaemonConfig> { }
            internal interface IAutoAttenuationOverrideElement<State> : IStateElement<AutoAttenuationOverrideStateElementTag, State, Daemon.DaemonTypes.AutoAttenuationOverride> { }
            internal interface IAutoAttenuationConfigElement<State> : IStateElement<AutoAttenuationConfigStateElementTag, State, Daemon.DaemonTypes.AutoAttenuationConfig> { }
            internal interface ICollectionEnabledElement<State> : IStateElement<CollectionEnabledStateElementTag, State, bool> { }
            internal interface IUsbExportEnabledElement<State> : IStateElement<UsbExportStateElementTag, State, bool> { }
            internal interface ICellIdElement<State> : IStateElement<CellIdStateElementTag, State, int> { }
            internal interface IMotorDoorStateElement<State> : IStateElement<MotorDoorStateElementTag, State, PlateTypes.MotorDoorState> { }
            internal interface INetworkConfigElement<State> : IStateElement<NetworkConfigStateElementTag, State, Daemon.DaemonTypes.NetworkConfig> { }
            internal interface IOpticalFiberElement<State> : IStateElement<OpticalFiberStateElementTag, State, Daemon.DaemonTypes.OpticalFiberState> { }
            internal interface IVaporSensitivityElement<State> : IStateElement<VaporSensitivityStateElementTag, State, Daemon.DaemonTypes.VaporSensitivity> { }
            /// <summary>
            /// The leak element carries an F# option, so a state can hold None (null) here.
            /// </summary>
            internal interface ILeakElement<State> : IStateElement<LeakStateElementTag, State, FSharpOption<global::TORRETO.DynamoCore.Instrument.State.Messages.LeaksDetected>> { }
            internal interface IIdleModeAllowedElement<State> : IStateElement<IdleModeAllowedStateElementTag, State, bool> { }
            internal interface IPressureStateElement<State> : IStateElement<PressureStateElementTag, State, Daemon.DaemonTypes.PressureState> { }
            internal interface IAtlasIsPresentStateElement<State> : IStateElement<AtlasIsPresentElementTag, State, bool> { }
            internal interface IDlsAngleElement<State> : IStateElement<DlsAngleStateElementTag, State, Daemon.DaemonTypes.DlsAngle> { }
            /// <summary>
            /// The auto-injection count carries int, like the cell id. Only the tag separates them.
            /// </summary>
            internal interface IAutoInjectionCountElement<State> : IStateElement<AutoInjectionCountStateElementTag, State, int> { }
            internal interface IAlarmOutSwitchElement<State> : IStateElement<AlarmOutSwitchStateElementTag, State, Daemon.DaemonTypes.AlarmOutSwitchState> { }
        }
    }
}
