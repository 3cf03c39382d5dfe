/*
 * Gives the instrument state record its read-only views and equality, and defines
 * InternalStateNeon, an immutable record with ordering, hashing, equality, a default value and
 * one-field updates. InstState exposes each stored field through explicit implementations of the
 * State interfaces, so callers reach a value only through the matching interface. InstState.Equals
 * compares the startup and laser fields itself and passes the remaining comparison to byo.
 * InternalStateNeon takes all twenty values in its constructor and never changes them afterwards.
 * Each IStateElement Update builds a new record with one value replaced. CompareTo, Equals and
 * GetHashCode test the leading fields here and hand the rest to bzd, byu, bza or bzb.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using static TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Instrument.State;
using static TORRETO.DynamoCore.Instrument.Info.Nanostar2Def;
using static Microsoft.FSharp.Collections.ListModule;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using static TORRETO.DynamoCore.Instrument.State.State;

namespace TORRETO.DynamoCore.Instrument.Info
{
    internal static partial class Nanostar2Def
    { 
    internal sealed partial class InstState : global::System.IEquatable<global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InstState>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InstState>, global::System.IComparable, global::System.Collections.IStructuralComparable, global::TORRETO.DynamoCore.Instrument.State.State.IVaporState, global::TORRETO.DynamoCore.Instrument.State.State.IOpticalFiberState, global::TORRETO.DynamoCore.Instrument.State.State.IConfigurationState, global::TORRETO.DynamoCore.Instrument.State.State.ISPModeSettingsState, global::TORRETO.DynamoCore.Instrument.State.State.INetworkState, global::TORRETO.DynamoCore.Instrument.State.State.IPowerButtonState, global::TORRETO.DynamoCore.Instrument.State.State.IControlState, global::TORRETO.DynamoCore.Instrument.State.State.ICuvetteState, global::TORRETO.DynamoCore.Instrument.State.State.IDoorState, global::TORRETO.DynamoCore.Instrument.State.State.ICorrelatorState, global::TORRETO.DynamoCore.Instrument.State.State.ITemperatureState, global::TORRETO.DynamoCore.Instrument.State.State.IAttenuationState, global::TORRETO.DynamoCore.Instrument.State.State.ILaserState, global::TORRETO.DynamoCore.Instrument.State.State.IStartupState, global::TORRETO.DynamoCore.Instrument.State.State.IState
    {
        /// <summary>
        /// Explicit implementation, so UpperTarget is visible only when InstState is used as
        /// IAttenuationState. It returns the stored field with no conversion or range check.
        /// </summary>
        int TORRETO.DynamoCore.Instrument.State.State.IAttenuationState.UpperTarget
        {
            get
            {
                return this._attenuationUpperTarget;
            }
        }
        /// <summary>
        /// Returns the stored attenuation threshold exactly as held. No clamping or comparison
        /// against UpperTarget happens here.
        /// </summary>
        int TORRETO.DynamoCore.Instrument.State.State.IAttenuationState.UpperThreshold
        {
            get
            {
                return this._attenuationUpperThreshold;
            }
        }
        /// <summary>
        /// Returns the stored AutoAttenuationOverride value. Any decision about whether the
        /// override applies is made by whoever reads it, not by this getter.
        /// </summary>
        AutoAttenuationOverride TORRETO.DynamoCore.Instrument.State.State.IAttenuationState.AAOverride
        {
            get
            {
                return this._aaOverride;
            }
        }
        /// <summary>
        /// Temperature members are explicit ITemperatureState implementations. Each returns its
        /// field unchanged, so no unit conversion or limit check happens on read.
        /// </summary>
        double TORRETO.DynamoCore.Instrument.State.State.ITemperatureState.Target
        {
            get
            {
                return this._temperatureTarget;
            }
        }
        /// <summary>
        /// Returns the stored ramp rate. The getter does not relate it to Target or to the minimum
        /// and maximum.
        /// </summary>
        double TORRETO.DynamoCore.Instrument.State.State.ITemperatureState.RampRate
        {
            get
            {
                return this._temperatureRampRate;
            }
        }
        /// <summary>
        /// Returns the stored lock flag as a plain bool. The getter does not compute it from the
        /// target, the range or any measured value.
        /// </summary>
        bool TORRETO.DynamoCore.Instrument.State.State.ITemperatureState.Locked
        {
            get
            {
                return this._temperatureLocked;
            }
        }
        /// <summary>
        /// Returns the stored lower temperature bound. The getter does not check that it is below
        /// Maximum.
        /// </summary>
        double TORRETO.DynamoCore.Instrument.State.State.ITemperatureState.Minimum
        {
            get
            {
                return this._minimumTemperature;
            }
        }
        /// <summary>
        /// Returns the stored upper temperature bound. Nothing here keeps Target inside Minimum and
        /// Maximum.
        /// </summary>
        double TORRETO.DynamoCore.Instrument.State.State.ITemperatureState.Maximum
        {
            get
            {
                return this._maximumTemperature;
            }
        }
        /// <summary>
        /// Returns the stored lock range unchanged. It is not combined with Target in this getter.
        /// </summary>
        double TORRETO.DynamoCore.Instrument.State.State.ITemperatureState.LockRange
        {
            get
            {
                return this._temperatureLockRange;
            }
        }
        /// <summary>
        /// Returns the stored correlator integration time as a double, through ICorrelatorState
        /// only.
        /// </summary>
        double TORRETO.DynamoCore.Instrument.State.State.ICorrelatorState.IntegrationTime
        {
            get
            {
                return this._correlatorIntegrationTime;
            }
        }
        /// <summary>
        /// Returns the stored door flag. The value is whatever the state was built with, not a live
        /// reading.
        /// </summary>
        bool TORRETO.DynamoCore.Instrument.State.State.IDoorState.Closed
        {
            get
            {
                return this._doorClosed;
            }
        }
        /// <summary>
        /// Returns the stored cuvette identifier through ICuvetteState, with no conversion.
        /// </summary>
        global::TORRETO.DynamoCore.Instrument.State.CuvetteId.yz TORRETO.DynamoCore.Instrument.State.State.ICuvetteState.CuvetteId
        {
            get
            {
                return this._cuvetteId;
            }
        }
        /// <summary>
        /// Hands out the stored array reference itself, not a copy. Writing into the returned array
        /// changes what this state reports to every later caller.
        /// </summary>
        global::TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient[] TORRETO.DynamoCore.Instrument.State.State.IControlState.ControlClients
        {
            get
            {
                return this._controlClients;
            }
        }
        /// <summary>
        /// Returns the stored power button flag through IPowerButtonState.
        /// </summary>
        bool TORRETO.DynamoCore.Instrument.State.State.IPowerButtonState.PowerButtonReleased
        {
            get
            {
                return this._powerButtonReleased;
            }
        }
        /// <summary>
        /// Network members return their stored values through INetworkState. The address and mask
        /// strings are passed back exactly as stored, with no parsing or format check.
        /// </summary>
        string TORRETO.DynamoCore.Instrument.State.State.INetworkState.IPAddress
        {
            get
            {
                return this._ipAddress;
            }
        }
        /// <summary>
        /// Returns the stored subnet mask string unchanged. It is not validated against IPAddress.
        /// </summary>
        string TORRETO.DynamoCore.Instrument.State.State.INetworkState.SubnetMask
        {
            get
            {
                return this._subnetMask;
            }
        }
        /// <summary>
        /// Returns the stored DHCP flag. The getter does not clear or ignore the address fields
        /// when it is true.
        /// </summary>
        bool TORRETO.DynamoCore.Instrument.State.State.INetworkState.DHCPEnabled
        {
            get
            {
                return this._dhcpEnabled;
            }
        }
        /// <summary>
        /// Returns the stored port number as an int, with no range check.
        /// </summary>
        int TORRETO.DynamoCore.Instrument.State.State.INetworkState.Port
        {
            get
            {
                return this._port;
            }
        }
        /// <summary>
        /// ISPModeSettingsState members return their stored flags unchanged.
        /// </summary>
        bool TORRETO.DynamoCore.Instrument.State.State.ISPModeSettingsState.CollectionEnabled
        {
            get
            {
                return this._collectionEnabled;
            }
        }
        /// <summary>
        /// Returns the stored USB export flag independently of CollectionEnabled.
        /// </summary>
        bool TORRETO.DynamoCore.Instrument.State.State.ISPModeSettingsState.USBExportEnabled
        {
            get
            {
                return this._usbExportEnabled;
            }
        }
        /// <summary>
        /// Returns the stored FSharpMap keyed by DaemonType. FSharpMap is immutable, so callers
        /// cannot change this state through the returned map.
        /// </summary>
        FSharpMap<DaemonType, DaemonConfig> TORRETO.DynamoCore.Instrument.State.State.IConfigurationState.Configuration
        {
            get
            {
                return this._configuration;
            }
        }
        /// <summary>
        /// Returns the stored optical fiber state through IOpticalFiberState.State.
        /// </summary>
        OpticalFiberState TORRETO.DynamoCore.Instrument.State.State.IOpticalFiberState.State
        {
            get
            {
                return this._opticalFiber;
            }
        }
        /// <summary>
        /// Vapor members return the stored sensitivity and detection flag. Detected is not derived
        /// from Sensitivity here.
        /// </summary>
        VaporSensitivity TORRETO.DynamoCore.Instrument.State.State.IVaporState.Sensitivity
        {
            get
            {
                return this._vaporSensitivity;
            }
        }
        bool TORRETO.DynamoCore.Instrument.State.State.IVaporState.Detected
        {
            get
            {
                return this._vaporDetected;
            }
        }
        /// <summary>
        /// Typed equality. It tests the startup flags, the laser enabled flag and the laser power
        /// in turn, and returns false at the first mismatch. Only when all of these match does it
        /// call byo, and byo's result is returned as the answer.
        /// </summary>
        public bool Equals(global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InstState obj)
        {
            // A null receiver is handled so that the method is symmetric with a null argument:
            // null equals null, and null never equals a non-null record.
            if (this is not null)
            {
                if (obj is not null)
                {
                    // The bool fields are compared before any other work. A mismatch here returns
                    // false without reaching the laser power test or byo.
                    if (this._startingUp == obj._startingUp)
                    {
                        if (this._startupFailed == obj._startupFailed)
                        {
                            if (this._laserEnabled == obj._laserEnabled)
                            {
                                // Laser power is compared so that NaN matches NaN, unlike the
                                // plain == operator. For example, 1.5 and 1.5 match, 1.5 and NaN
                                // do not match, and NaN and NaN match.
                                double a = this._laserPower;
                                double b = obj._laserPower;
                                bool c;
                                // Ordinary equal values, including 0.0 and -0.0, take this branch
                                // and count as equal.
                                if (a == b)
                                {
                                    c = true;
                                }
                                else
                                {
                                    // The test a != a is true only when a is NaN. In that case the
                                    // values count as equal only if b is also NaN.
                                    if (a != a)
                                    {
                                        c = b != b;
                                    }
                                    else
                                    {
                                        // Both values are numbers and they differ, so laser power
                                        // does not match.
                                        c = false;
                                    }
                                }
                                // Laser power matched. The result of byo for these two records
                                // becomes the final answer.
                                if (c)
                                {
                                    return global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.byo(this, obj, null);
                                }
                                // Laser power differed, so byo is never called.
                                return false;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // With a null receiver, equality holds only for a null argument.
                return obj is null;
            }
        }
        /// <summary>
        /// Untyped equality, sealed so subclasses cannot replace it. It routes InstState arguments
        /// to the typed Equals.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            // The as cast gives null both for a null argument and for an object of any other type.
            // Both cases return false below.
            global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InstState a = obj as global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InstState;
            if (a is not null)
            {
                return this.Equals(a);
            }
            else
            {
                return false;
            }
        }
    }

    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType | global::Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
    internal sealed partial class InternalStateNeon : global::System.IEquatable<global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon>, global::System.IComparable, global::System.Collections.IStructuralComparable, global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.ITemperatureStateElements<global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon>, global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.IOpticalFiberElement<global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon>, global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.IVaporSensitivityElement<global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon>, global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.IUsbExportEnabledElement<global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon>, global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.ICollectionEnabledElement<global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon>, global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.IAutoAttenuationConfigElement<global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon>, global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.IAutoAttenuationOverrideElement<global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon>, global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.IConfigurationElement<global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon>, global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.INetworkConfigElement<global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon>, global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.IAttenuationLevelElement<global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon>, global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.ICellIdElement<global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon>, global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.ILaserConstantCurrentStateElement<global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon>, global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.ILaserDitherStateElement<global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon>, global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.ILaserPowerStateElement<global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon>, global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.IAutoAttenuationStateElement<global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon>
    {
        // Backing fields are readonly, so a record never changes after construction.
        // DebuggerBrowsable Never hides them in the debugger, which shows the properties instead.
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly double _temperatureTarget;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly double _temperatureRampRate;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly double _laserPower;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly bool _laserDither;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly bool _constantCurrentMode;
        // Cell id is stored as an int. Unlike InstState, this record holds no cuvette identifier
        // type.
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int _cellId;
        // Temperature controller info is stored whole. The Default record builds it from five
        // numeric arguments.
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.DynamoCore.Daemon.DaemonTypes.TempCtrlInfo _tempInfo;
        // Pressure and its limit are held as separate doubles. Nothing in this type checks one
        // against the other.
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly double _n2Pressure;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly double _n2PressureLimit;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly bool _coldRoom;
        // Auto attenuation state is read and replaced through the AutoAttenuationStateElementTag
        // element below.
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState _aaState;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly double _attenuationLevel;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationConfig _autoAttenuationConfig;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.DynamoCore.Daemon.DaemonTypes.NetworkConfig _network;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly bool _collectionEnabled;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly bool _usbExportEnabled;
        // Holds a single DaemonConfig, not the map keyed by DaemonType that InstState exposes.
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig _configuration;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.DynamoCore.Daemon.DaemonTypes.OpticalFiberState _opticalFiber;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.DynamoCore.Daemon.DaemonTypes.VaporSensitivity _vaporSensitivity;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride _aaOverride;
        // The CompilationMapping index gives each property its position in the record. Indexes 0
        // to 19 follow the constructor's parameter order, and FSharpCore reflection and printing
        // rely on that order.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        internal double temperatureTarget
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._temperatureTarget;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        internal double temperatureRampRate
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._temperatureRampRate;
            }
        }
        // Index 2 matches the laserPower constructor parameter. LaserPowerStateElementTag reads
        // this same field.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        internal double laserPower
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._laserPower;
            }
        }
        // Index 3. This property and constantCurrentMode at index 4 are both bool, so swapping
        // them in a constructor call would compile without error.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
        internal bool laserDither
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._laserDither;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
        internal bool constantCurrentMode
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._constantCurrentMode;
            }
        }
        // Index 5. The cell id getter returns the int as stored.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
        internal int cellId
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._cellId;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
        internal global::TORRETO.DynamoCore.Daemon.DaemonTypes.TempCtrlInfo tempInfo
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._tempInfo;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
        internal double n2Pressure
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._n2Pressure;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 8)]
        internal double n2PressureLimit
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._n2PressureLimit;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 9)]
        internal bool coldRoom
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._coldRoom;
            }
        }
        // Index 10. This is the same field that the AutoAttenuationStateElementTag element reads
        // and replaces.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 10)]
        internal global::TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState aaState
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._aaState;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 11)]
        internal double attenuationLevel
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._attenuationLevel;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 12)]
        internal global::TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationConfig autoAttenuationConfig
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._autoAttenuationConfig;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 13)]
        internal global::TORRETO.DynamoCore.Daemon.DaemonTypes.NetworkConfig network
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._network;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 14)]
        internal bool collectionEnabled
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._collectionEnabled;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 15)]
        internal bool usbExportEnabled
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._usbExportEnabled;
            }
        }
        // Index 16. It returns the single DaemonConfig passed to the constructor.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 16)]
        internal global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig configuration
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._configuration;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 17)]
        internal global::TORRETO.DynamoCore.Daemon.DaemonTypes.OpticalFiberState opticalFiber
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._opticalFiber;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 18)]
        internal global::TORRETO.DynamoCore.Daemon.DaemonTypes.VaporSensitivity vaporSensitivity
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._vaporSensitivity;
            }
        }
        // Index 19, the last field. It matches the final constructor parameter.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 19)]
        internal global::TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride aaOverride
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._aaOverride;
            }
        }
        // DynamicDependency tells the .NET trimmer to keep every public and non-public field and
        // property of this type whenever the constructor is kept. Reflection-based printing and
        // comparison need those members.
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon))]
        internal InternalStateNeon(double temperatureTarget, double temperatureRampRate, double laserPower, bool laserDither, bool constantCurrentMode, int cellId, global::TORRETO.DynamoCore.Daemon.DaemonTypes.TempCtrlInfo tempInfo, double n2Pressure, double n2PressureLimit, bool coldRoom, global::TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState aaState, double attenuationLevel, global::TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationConfig autoAttenuationConfig, global::TORRETO.DynamoCore.Daemon.DaemonTypes.NetworkConfig network, bool collectionEnabled, bool usbExportEnabled, global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig configuration, global::TORRETO.DynamoCore.Daemon.DaemonTypes.OpticalFiberState opticalFiber, global::TORRETO.DynamoCore.Daemon.DaemonTypes.VaporSensitivity vaporSensitivity, global::TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride aaOverride)
        {
            // Each parameter is copied to the field of the same name. Argument order must match
            // the parameter list exactly, because several neighbouring parameters share a type.
            this._temperatureTarget = temperatureTarget;
            this._temperatureRampRate = temperatureRampRate;
            this._laserPower = laserPower;
            this._laserDither = laserDither;
            this._constantCurrentMode = constantCurrentMode;
            this._cellId = cellId;
            this._tempInfo = tempInfo;
            this._n2Pressure = n2Pressure;
            this._n2PressureLimit = n2PressureLimit;
            this._coldRoom = coldRoom;
            this._aaState = aaState;
            this._attenuationLevel = attenuationLevel;
            this._autoAttenuationConfig = autoAttenuationConfig;
            this._network = network;
            this._collectionEnabled = collectionEnabled;
            this._usbExportEnabled = usbExportEnabled;
            this._configuration = configuration;
            this._opticalFiber = opticalFiber;
            this._vaporSensitivity = vaporSensitivity;
            this._aaOverride = aaOverride;
        }
        // Builds the text with FSharpCore's structured %+A format applied to this record, so the
        // output lists the record's fields by name.
        public override string ToString()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon, string>, global::Microsoft.FSharp.Core.Unit, string, string>("%+A")).Invoke(this);
        }
        // Orders records by temperatureTarget first. A negative result at that step is returned at
        // once. Otherwise the two records and the interim result go to byu, and byu's value is
        // returned.
        public int CompareTo(global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon obj)
        {
            // Null ordering rules: null equals null, and null sorts before any record.
            if (this is not null)
            {
                if (obj is not null)
                {
                    int a;
                    // FSharpCore's GenericComparer is used only when the first comparison hits
                    // NaN.
                    global::System.Collections.IComparer b = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                    double c = this._temperatureTarget;
                    double d = obj._temperatureTarget;
                    int e;
                    // The <, > and == tests cover every pair of ordinary numbers. For example,
                    // 20.0 against 25.0 gives -1, and 25.0 against 20.0 gives 1.
                    if (c < d)
                    {
                        e = -1;
                    }
                    else
                    {
                        if (c > d)
                        {
                            e = 1;
                        }
                        else
                        {
                            if (c == d)
                            {
                                e = 0;
                            }
                            else
                            {
                                // All three tests are false only when either value is NaN. That
                                // case goes to FSharpCore's generic comparison with the default
                                // comparer.
                                e = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(b, c, d);
                            }
                        }
                    }
                    a = e;
                    // If this record's temperature target is lower, the order is settled and no
                    // further fields are examined.
                    if (a < 0)
                    {
                        return a;
                    }
                    else
                    {
                        // For a zero or positive interim result, byu decides the returned value.
                        // It also receives the interim value.
                        return global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.byu(this, obj, a, null);
                    }
                }
                else
                {
                    // A non-null record sorts after a null argument.
                    return 1;
                }
            }
            else
            {
                if (obj is not null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }
        // Untyped comparison. A null argument casts to null and gives 1, but any other type makes
        // the cast throw InvalidCastException.
        public int CompareTo(object obj)
        {
            return this.CompareTo((global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon)obj);
        }
        // Same ordering steps as the typed CompareTo, except the supplied comparer replaces
        // GenericComparer for NaN and is passed on to bza.
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            // Hard cast: a non-InternalStateNeon argument throws InvalidCastException before any
            // comparison, and a null argument casts to null.
            global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon a = (global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon)obj;
            if (this is not null)
            {
                // Null argument check, repeated on the cast value so it matches the typed path. A
                // null argument gives 1 below.
                if ((global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon)obj is not null)
                {
                    int b;
                    double c = this._temperatureTarget;
                    double d = a._temperatureTarget;
                    int e;
                    if (c < d)
                    {
                        e = -1;
                    }
                    else
                    {
                        if (c > d)
                        {
                            e = 1;
                        }
                        else
                        {
                            if (c == d)
                            {
                                e = 0;
                            }
                            else
                            {
                                // The supplied comparer, not GenericComparer, settles the NaN case
                                // here.
                                e = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, c, d);
                            }
                        }
                    }
                    b = e;
                    // A lower temperature target returns the negative result at once. Otherwise
                    // bza produces the value returned.
                    if (b < 0)
                    {
                        return b;
                    }
                    else
                    {
                        // bza receives the caller's comparer, both records and the interim result,
                        // so later fields are compared with that comparer.
                        return global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.bza(comp, this, a, b, null);
                    }
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                if ((global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon)obj is not null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }
        // The hash comes from bzb with the supplied comparer. Only a null receiver gives 0.
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            if (this is not null)
            {
                return global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.bzb(comp, this, null);
            }
            else
            {
                return 0;
            }
        }
        // Default hash: FSharpCore's GenericEqualityComparer feeds the comparer overload, so both
        // hashing paths agree for the default comparer.
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }
        // Structural equality. The first five fields are compared directly with ==. On a full
        // match, bzd gets both records and the comparer, and its result is returned.
        internal bool Equals(global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon obj, global::System.Collections.IEqualityComparer comp)
        {
            // Null receiver: true only when the argument is also null.
            if (this is not null)
            {
                if (obj is not null)
                {
                    // Doubles use plain ==, so NaN never equals NaN here, unlike InstState.Equals.
                    // For example, two records whose laserPower is NaN return false. The supplied
                    // comparer is not used for these five fields.
                    if (this._temperatureTarget == obj._temperatureTarget)
                    {
                        if (this._temperatureRampRate == obj._temperatureRampRate)
                        {
                            if (this._laserPower == obj._laserPower)
                            {
                                if (this._laserDither == obj._laserDither)
                                {
                                    if (this._constantCurrentMode == obj._constantCurrentMode)
                                    {
                                        // All five leading fields matched, so bzd decides equality
                                        // from this point.
                                        return global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.bzd(this, obj, comp, null);
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return obj is null;
            }
        }
        // IStructuralEquatable entry point. It routes InternalStateNeon arguments to the internal
        // comparer overload.
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
        {
            // Copying this into a local keeps the call below on the typed overload.
            global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon b = this;
            // The as cast yields null for a null argument or any other type, and both cases return
            // false.
            global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon a = obj as global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon;
            if (a is not null)
            {
                return b.Equals(a, comp);
            }
            else
            {
                return false;
            }
        }
        // Builds a new record on every read, so callers never share or alias one instance. Values
        // come straight from the constructor arguments here. For example, the n2 pressure limit is
        // 20, the port is 9004, collection and USB export are enabled, and auto attenuation starts
        // Disabled with NoOverride.
        internal static global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon Default { get { return new global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon(0, 0, 0, false, false, 0, new global::TORRETO.DynamoCore.Daemon.DaemonTypes.TempCtrlInfo(0, 0, 0, 0, 0.5), 0, 20, false, global::TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState.Disabled, 0, new global::TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationConfig(0, 0, 0, 0), new global::TORRETO.DynamoCore.Daemon.DaemonTypes.NetworkConfig("", "", false, 9004), true, true, new global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig("", System.Array.Empty<global::TORRETO.DynamoCore.Daemon.DaemonTypes.ParameterValue>()), global::TORRETO.DynamoCore.Daemon.DaemonTypes.OpticalFiberState.SwitchedInternal, global::TORRETO.DynamoCore.Daemon.DaemonTypes.VaporSensitivity.Medium, global::TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride.NoOverride); } }
        // IStateElement view for AutoAttenuationStateElementTag. Value returns the aaState field.
        global::TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.IStateElement<global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.AutoAttenuationStateElementTag, global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon, global::TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState>.Value { get { return this._aaState; } }
        // Returns a new record with aaState replaced and every other field copied in constructor
        // order. The original record is left unchanged.
        global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.IStateElement<global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.AutoAttenuationStateElementTag, global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon, global::TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState>.Update(global::TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState value) { return new global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon(this._temperatureTarget, this._temperatureRampRate, this._laserPower, this._laserDither, this._constantCurrentMode, this._cellId, this._tempInfo, this._n2Pressure, this._n2PressureLimit, this._coldRoom, value, this._attenuationLevel, this._autoAttenuationConfig, this._network, this._collectionEnabled, this._usbExportEnabled, this._configuration, this._opticalFiber, this._vaporSensitivity, this._aaOverride); }
        // IStateElement view for LaserPowerStateElementTag. Value returns the laserPower field.
        double global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.IStateElement<global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.LaserPowerStateElementTag, global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon, double>.Value { get { return this._laserPower; } }
        // Replaces laserPower, the third constructor argument, and copies all others. For example,
        // Update(2.0) on Default gives a record whose laserPower is 2.0 and whose other fields
        // equal Default's.
        global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.IStateElement<global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.LaserPowerStateElementTag, global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon, double>.Update(double value) { return new global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon(this._temperatureTarget, this._temperatureRampRate, value, this._laserDither, this._constantCurrentMode, this._cellId, this._tempInfo, this._n2Pressure, this._n2PressureLimit, this._coldRoom, this._aaState, this._attenuationLevel, this._autoAttenuationConfig, this._network, this._collectionEnabled, this._usbExportEnabled, this._configuration, this._opticalFiber, this._vaporSensitivity, this._aaOverride); }
        // IStateElement view for LaserDitherStateElementTag. Value returns the laserDither field.
        bool global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.IStateElement<global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.LaserDitherStateElementTag, global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon, bool>.Value { get { return this._laserDither; } }
        // Puts the new value in the fourth position, laserDither. Because the neighbouring
        // constantCurrentMode is also bool, a mistake in position here would still compile.
        global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.IStateElement<global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.LaserDitherStateElementTag, global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon, bool>.Update(bool value) { return new global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon(this._temperatureTarget, this._temperatureRampRate, this._laserPower, value, this._constantCurrentMode, this._cellId, this._tempInfo, this._n2Pressure, this._n2PressureLimit, this._coldRoom, this._aaState, this._attenuationLevel, this._autoAttenuationConfig, this._network, this._collectionEnabled, this._usbExportEnabled, this._configuration, this._opticalFiber, this._vaporSensitivity, this._aaOverride); }
        // IStateElement view for LaserConstantCurrentStateElementTag. Value returns the
        // constantCurrentMode field.
        bool global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.IStateElement<global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.LaserConstantCurrentStateElementTag, global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon, bool>.Value { get { return this._constantCurrentMode; } }
        // Puts the new value in the fifth position, constantCurrentMode, and copies laserDither
        // and every other field unchanged.
        global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.IStateElement<global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.LaserConstantCurrentStateElementTag, global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon, bool>.Update(bool value) { return new global::TORRETO.DynamoCore.Instrument.Info.Nanostar2Def.InternalStateNeon(this._temperatureTarget, this._temperatureRampRate, this._laserPower, this._laserDither, value, this._cellId, this._tempInfo, this._n2Pressure, this._n2PressureLimit, this._coldRoom, this._aaState, this._attenuationLevel, this._autoAttenuationConfig, this._network, this._collectionEnabled, this._usbExportEnabled, this._configuration, this._opticalFiber, this._vaporSensitivity, this._aaOverride); }
    }

    }

}
