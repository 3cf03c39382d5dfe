/*
 * Declares the InternalStatePR record inside WPRDef, with assignable backing fields and read-only
 * properties over the first four. Also declares InstState, whose explicit interface properties
 * expose stored network, SP-mode, configuration and stage values. InstState equality checks the
 * laser flag and power directly and passes the rest of the comparison to WPRDef.bjh.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using static TORRETO.DynamoCore.Instrument.PlateTypes;
using static TORRETO.DynamoCore.Instrument.State.State;
using static TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements;

namespace TORRETO.DynamoCore.Instrument.Info;

internal static partial class WPRDef
{
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
    internal sealed partial class InternalStatePR : IEquatable<InternalStatePR>, IComparable<InternalStatePR>, IComparable, IStructuralComparable, IStructuralEquatable, IMotorDoorStateElement<InternalStatePR>, INetworkConfigElement<InternalStatePR>, ITemperatureStateElements<InternalStatePR>, IStageStateElements<InternalStatePR>, IConfigurationElement<InternalStatePR>
    {
        /// <summary>
        /// Each Value field is internal and not readonly, so code in the assembly can assign it
        /// directly. The properties only read these fields.
        /// </summary>
        internal WellCount wellCountValue;
        internal WellPosition wellPositionValue;
        internal DaemonConfig configurationValue;
        internal WellPosition cameraPositionValue;
        internal double sampleTempValue;
        internal double baseTempValue;
        internal TempCtrlInfo tempCtrlInfoValue;
        internal double tempCtrlTimeValue;
        internal double humidityValue;
        internal bool airPressureValue;
        internal NetworkConfig networkConfigValue;
        internal MotorDoorState motorDoorStateValue;
        /// <summary>
        /// Field numbers 0 to 3 give wellCount, wellPosition, configuration and cameraPosition
        /// their record order for F# reflection.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field)]
        internal WellCount wellCount { [DebuggerNonUserCode] get { return wellCountValue; } }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        internal WellPosition wellPosition { [DebuggerNonUserCode] get { return wellPositionValue; } }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        internal DaemonConfig configuration { [DebuggerNonUserCode] get { return configurationValue; } }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        internal WellPosition cameraPosition { [DebuggerNonUserCode] get { return cameraPositionValue; } }
    }

    internal sealed partial class InstState : IEquatable<InstState>, IStructuralEquatable, IComparable<InstState>, IComparable, IStructuralComparable, IStageState, IConfigurationState, ISPModeSettingsState, INetworkState, IControlState, IPowerButtonState, IMotorDoorState, IDoorState, ICorrelatorState, ITemperatureState, IAttenuationState, ILaserState, IState
    {
        /// <summary>
        /// Implemented explicitly, so these members are reachable only through an INetworkState
        /// reference.
        /// </summary>
        bool INetworkState.DHCPEnabled
        {
            get
            {
                return _dhcpEnabled;
            }
        }
        int INetworkState.Port
        {
            get
            {
                return _port;
            }
        }
        /// <summary>
        /// A read-only view; no member of InstState can change the value through this interface.
        /// </summary>
        bool ISPModeSettingsState.CollectionEnabled
        {
            get
            {
                return _collectionEnabled;
            }
        }
        bool ISPModeSettingsState.USBExportEnabled
        {
            get
            {
                return _usbExportEnabled;
            }
        }
        /// <summary>
        /// Returns the whole map keyed by DaemonType, so a caller looks up one daemon's
        /// DaemonConfig itself. FSharpMap is immutable, so the stored map cannot be altered through
        /// it.
        /// </summary>
        FSharpMap<DaemonType, DaemonConfig> IConfigurationState.Configuration
        {
            get
            {
                return _configurations;
            }
        }
        WellCount IStageState.WellCount
        {
            get
            {
                return _wellCount;
            }
        }
        WellPosition IStageState.WellPosition
        {
            get
            {
                return _wellPosition;
            }
        }
        /// <summary>
        /// Exposes whether the stage is moving, separate from the stored well and camera positions.
        /// </summary>
        bool IStageState.StageMoving
        {
            get
            {
                return _stageMoving;
            }
        }
        WellPosition IStageState.CameraPosition
        {
            get
            {
                return _cameraPosition;
            }
        }
        /// <summary>
        /// Checks _laserEnabled, then _laserPower, then WPRDef.bjh, and returns false at the first
        /// mismatch. Two nulls are equal.
        /// </summary>
        public bool Equals(InstState obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (_laserEnabled == obj._laserEnabled)
                    {
                        double value = _laserPower;
                        double value2 = obj._laserPower;
                        // Two NaN powers count as equal, because NaN == NaN is false.
                        bool same = value == value2 || (double.IsNaN(value) && double.IsNaN(value2));
                        if (same)
                        {
                            return WPRDef.bjh(this, obj, null);
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return !(obj != null);
        }
        /// <summary>
        /// The as cast makes null or another type return false rather than throwing.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            InstState obj2 = obj as InstState;
            if (obj2 != null)
            {
                return Equals(obj2);
            }
            return false;
        }
    }
}
