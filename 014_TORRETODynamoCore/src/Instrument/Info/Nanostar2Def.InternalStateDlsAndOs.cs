/*
 * Defines immutable state records for one instrument family. InternalStateNeon exposes each of its
 * twenty fields through an explicit IStateElement or ITemperatureStateElements member, where a
 * getter reads the field and an Update builds a new instance with only that constructor argument
 * replaced. InternalStateDls pairs an integration time with a DaemonConfig, and InternalStateOs
 * pairs a power-button flag with a DaemonConfig. Each of the two small records orders its values
 * by the first field, falls back to the configuration on a tie, and mixes both fields into its
 * hash. Updates never change the receiver, so callers must keep the returned state.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using static TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements;
using TempCtrlInfo = TORRETO.DynamoCore.Daemon.DaemonTypes.TempCtrlInfo;
using AutoAttenuationConfig = TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationConfig;
using AutoAttenuationOverride = TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride;
using NetworkConfig = TORRETO.DynamoCore.Daemon.DaemonTypes.NetworkConfig;
using DaemonConfig = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig;
using OpticalFiberState = TORRETO.DynamoCore.Daemon.DaemonTypes.OpticalFiberState;
using VaporSensitivity = TORRETO.DynamoCore.Daemon.DaemonTypes.VaporSensitivity;
using ParameterValue = TORRETO.DynamoCore.Daemon.DaemonTypes.ParameterValue;

namespace TORRETO.DynamoCore.Instrument.Info
{
    internal static partial class Nanostar2Def
    {
        internal sealed partial class InternalStateNeon : IEquatable<InternalStateNeon>, IStructuralEquatable, IComparable<InternalStateNeon>, IComparable, IStructuralComparable,
        ITemperatureStateElements<InternalStateNeon>,
        IOpticalFiberElement<InternalStateNeon>, IVaporSensitivityElement<InternalStateNeon>, IUsbExportEnabledElement<InternalStateNeon>,
        ICollectionEnabledElement<InternalStateNeon>, IAutoAttenuationConfigElement<InternalStateNeon>,
        IAutoAttenuationOverrideElement<InternalStateNeon>, IConfigurationElement<InternalStateNeon>,INetworkConfigElement<InternalStateNeon>,
        IAttenuationLevelElement<InternalStateNeon>, ICellIdElement<InternalStateNeon>,
        ILaserConstantCurrentStateElement<InternalStateNeon>, ILaserDitherStateElement<InternalStateNeon>, ILaserPowerStateElement<InternalStateNeon>,
         IAutoAttenuationStateElement<InternalStateNeon>
        {
            #region Properties

            /// <summary>
            /// The cell id is reachable only through an interface-typed reference. Generic code
            /// keyed on CellIdStateElementTag uses that tag to pick this int element, so it cannot
            /// be confused with another element of the same type.
            /// </summary>
            int IStateElement<CellIdStateElementTag, InternalStateNeon, int>.Value
            {
                get
                {
                    return _cellId;
                }
            }

            /// <summary>
            /// Copies all twenty fields into a new instance with the sixth argument replaced, and
            /// leaves the receiver untouched. Several neighbouring arguments share a type (doubles,
            /// bools), so swapping two of them still compiles and silently corrupts the state.
            /// </summary>
            InternalStateNeon IStateElement<CellIdStateElementTag, InternalStateNeon, int>.Update(int value)
            {
                return new InternalStateNeon(_temperatureTarget, _temperatureRampRate, _laserPower, _laserDither, _constantCurrentMode, value, _tempInfo, _n2Pressure, _n2PressureLimit, _coldRoom, _aaState, _attenuationLevel, _autoAttenuationConfig, _network, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _aaOverride);
            }


            /// <summary>
            /// Target, ramp rate, pressure and this attenuation level are all doubles. Only the tag
            /// type tells generic callers which of these values they read.
            /// </summary>
            double IStateElement<AttenuationLevelStateElementTag, InternalStateNeon, double>.Value
            {
                get
                {
                    return _attenuationLevel;
                }
            }

            InternalStateNeon IStateElement<AttenuationLevelStateElementTag, InternalStateNeon, double>.Update(double value)
            {
                // The new attenuation level replaces the twelfth position, which the matching
                // Value getter reads as _attenuationLevel.
                return new InternalStateNeon(_temperatureTarget, _temperatureRampRate, _laserPower, _laserDither, _constantCurrentMode, _cellId, _tempInfo, _n2Pressure, _n2PressureLimit, _coldRoom, _aaState, value, _autoAttenuationConfig, _network, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _aaOverride);
            }


            /// <summary>
            /// The getter returns the stored NetworkConfig reference as is, and it pairs with the
            /// Update below under the same tag.
            /// </summary>
            NetworkConfig IStateElement<NetworkConfigStateElementTag, InternalStateNeon, NetworkConfig>.Value
            {
                get
                {
                    return _network;
                }
            }

            InternalStateNeon IStateElement<NetworkConfigStateElementTag, InternalStateNeon, NetworkConfig>.Update(NetworkConfig value)
            {
                // The new network configuration replaces the fourteenth position (_network).
                return new InternalStateNeon(_temperatureTarget, _temperatureRampRate, _laserPower, _laserDither, _constantCurrentMode, _cellId, _tempInfo, _n2Pressure, _n2PressureLimit, _coldRoom, _aaState, _attenuationLevel, _autoAttenuationConfig, value, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _aaOverride);
            }
            

            /// <summary>
            /// ConfigurationStateElementTag is also implemented by InternalStateDls and
            /// InternalStateOs. Code written against IConfigurationElement can therefore read and
            /// replace the DaemonConfig on any of the three state types.
            /// </summary>
            DaemonConfig IStateElement<ConfigurationStateElementTag, InternalStateNeon, DaemonConfig>.Value
            {
                get
                {
                    return _configuration;
                }
            }

            InternalStateNeon IStateElement<ConfigurationStateElementTag, InternalStateNeon, DaemonConfig>.Update(DaemonConfig value)
            {
                // The new daemon configuration replaces the seventeenth position (_configuration).
                return new InternalStateNeon(_temperatureTarget, _temperatureRampRate, _laserPower, _laserDither, _constantCurrentMode, _cellId, _tempInfo, _n2Pressure, _n2PressureLimit, _coldRoom, _aaState, _attenuationLevel, _autoAttenuationConfig, _network, _collectionEnabled, _usbExportEnabled, value, _opticalFiber, _vaporSensitivity, _aaOverride);
            }


            /// <summary>
            /// The getter returns the stored override that the Update below replaces.
            /// </summary>
            AutoAttenuationOverride IStateElement<AutoAttenuationOverrideStateElementTag, InternalStateNeon, AutoAttenuationOverride>.Value
            {
                get
                {
                    return _aaOverride;
                }
            }

            InternalStateNeon IStateElement<AutoAttenuationOverrideStateElementTag, InternalStateNeon, AutoAttenuationOverride>.Update(AutoAttenuationOverride value)
            {
                // The override goes into the last position (_aaOverride), which the getter above reads
                // back.
                return new InternalStateNeon(_temperatureTarget, _temperatureRampRate, _laserPower, _laserDither, _constantCurrentMode, _cellId, _tempInfo, _n2Pressure, _n2PressureLimit, _coldRoom, _aaState, _attenuationLevel, _autoAttenuationConfig, _network, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, value);
            }


            /// <summary>
            /// The getter returns the stored auto-attenuation configuration. It is separate from
            /// both the override and the attenuation level, which have their own tags.
            /// </summary>
            AutoAttenuationConfig IStateElement<AutoAttenuationConfigStateElementTag, InternalStateNeon, AutoAttenuationConfig>.Value
            {
                get
                {
                    return _autoAttenuationConfig;
                }
            }

            InternalStateNeon IStateElement<AutoAttenuationConfigStateElementTag, InternalStateNeon, AutoAttenuationConfig>.Update(AutoAttenuationConfig value)
            {
                // The new auto-attenuation configuration replaces the thirteenth position (_autoAttenuationConfig).
                return new InternalStateNeon(_temperatureTarget, _temperatureRampRate, _laserPower, _laserDither, _constantCurrentMode, _cellId, _tempInfo, _n2Pressure, _n2PressureLimit, _coldRoom, _aaState, _attenuationLevel, value, _network, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _aaOverride);
            }


            /// <summary>
            /// The collection flag and the USB export flag are both bools, and only their tags
            /// (CollectionEnabled and UsbExport) keep them apart.
            /// </summary>
            bool IStateElement<CollectionEnabledStateElementTag, InternalStateNeon, bool>.Value
            {
                get
                {
                    return _collectionEnabled;
                }
            }

            InternalStateNeon IStateElement<CollectionEnabledStateElementTag, InternalStateNeon, bool>.Update(bool value)
            {
                // The collection flag replaces the fifteenth position (_collectionEnabled).
                return new InternalStateNeon(_temperatureTarget, _temperatureRampRate, _laserPower, _laserDither, _constantCurrentMode, _cellId, _tempInfo, _n2Pressure, _n2PressureLimit, _coldRoom, _aaState, _attenuationLevel, _autoAttenuationConfig, _network, value, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _aaOverride);
            }


            /// <summary>
            /// The getter returns the USB export flag that the Update below replaces.
            /// </summary>
            bool IStateElement<UsbExportStateElementTag, InternalStateNeon, bool>.Value
            {
                get
                {
                    return _usbExportEnabled;
                }
            }

            InternalStateNeon IStateElement<UsbExportStateElementTag, InternalStateNeon, bool>.Update(bool value)
            {
                // The USB export flag replaces the sixteenth position (_usbExportEnabled).
                return new InternalStateNeon(_temperatureTarget, _temperatureRampRate, _laserPower, _laserDither, _constantCurrentMode, _cellId, _tempInfo, _n2Pressure, _n2PressureLimit, _coldRoom, _aaState, _attenuationLevel, _autoAttenuationConfig, _network, _collectionEnabled, value, _configuration, _opticalFiber, _vaporSensitivity, _aaOverride);
            }


            /// <summary>
            /// The getter returns the stored vapor sensitivity.
            /// </summary>
            VaporSensitivity IStateElement<VaporSensitivityStateElementTag, InternalStateNeon, VaporSensitivity>.Value
            {
                get
                {
                    return _vaporSensitivity;
                }
            }

            InternalStateNeon IStateElement<VaporSensitivityStateElementTag, InternalStateNeon, VaporSensitivity>.Update(VaporSensitivity value)
            {
                // The vapor sensitivity replaces the nineteenth position (_vaporSensitivity).
                return new InternalStateNeon(_temperatureTarget, _temperatureRampRate, _laserPower, _laserDither, _constantCurrentMode, _cellId, _tempInfo, _n2Pressure, _n2PressureLimit, _coldRoom, _aaState, _attenuationLevel, _autoAttenuationConfig, _network, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, value, _aaOverride);
            }


            /// <summary>
            /// The getter returns the stored optical fiber state.
            /// </summary>
            OpticalFiberState IStateElement<OpticalFiberStateElementTag, InternalStateNeon, OpticalFiberState>.Value
            {
                get
                {
                    return _opticalFiber;
                }
            }

            InternalStateNeon IStateElement<OpticalFiberStateElementTag, InternalStateNeon, OpticalFiberState>.Update(OpticalFiberState value)
            {
                // The optical fiber state replaces the eighteenth position (_opticalFiber).
                return new InternalStateNeon(_temperatureTarget, _temperatureRampRate, _laserPower, _laserDither, _constantCurrentMode, _cellId, _tempInfo, _n2Pressure, _n2PressureLimit, _coldRoom, _aaState, _attenuationLevel, _autoAttenuationConfig, _network, _collectionEnabled, _usbExportEnabled, _configuration, value, _vaporSensitivity, _aaOverride);
            }

            /// <summary>
            /// The getter returns the constant 20 for every instance rather than a stored field. No
            /// Update method can change it, and editing it affects all Neon states at once.
            /// </summary>
            double ITemperatureStateElements<InternalStateNeon>.MinTemperatureWithoutN2
            {
                get
                {
                    return 20d;
                }
            }


            /// <summary>
            /// The getter returns the stored temperature-control info that UpdateTempInfo replaces.
            /// </summary>
            TempCtrlInfo ITemperatureStateElements<InternalStateNeon>.TempInfo
            {
                get
                {
                    return _tempInfo;
                }
            }

            InternalStateNeon ITemperatureStateElements<InternalStateNeon>.UpdateTempInfo(TempCtrlInfo limits)
            {
                // The new limits replace the seventh position (_tempInfo).
                return new InternalStateNeon(_temperatureTarget, _temperatureRampRate, _laserPower, _laserDither, _constantCurrentMode, _cellId, limits, _n2Pressure, _n2PressureLimit, _coldRoom, _aaState, _attenuationLevel, _autoAttenuationConfig, _network, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _aaOverride);
            }


            /// <summary>
            /// The getter returns the first stored value, which UpdateTarget replaces.
            /// </summary>
            double ITemperatureStateElements<InternalStateNeon>.Target
            {
                get
                {
                    return _temperatureTarget;
                }
            }

            InternalStateNeon ITemperatureStateElements<InternalStateNeon>.UpdateTarget(double target)
            {
                // The new target replaces the first position (_temperatureTarget). The ramp rate below uses the
                // second position.
                return new InternalStateNeon(target, _temperatureRampRate, _laserPower, _laserDither, _constantCurrentMode, _cellId, _tempInfo, _n2Pressure, _n2PressureLimit, _coldRoom, _aaState, _attenuationLevel, _autoAttenuationConfig, _network, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _aaOverride);
            }


            /// <summary>
            /// The getter returns the second stored value, which UpdateRampRate replaces.
            /// </summary>
            double ITemperatureStateElements<InternalStateNeon>.RampRate
            {
                get
                {
                    return _temperatureRampRate;
                }
            }

            /// <summary>
            /// The new rate goes into the second position, and the first still carries
            /// _temperatureTarget. Swapping these two doubles would compile without error.
            /// </summary>
            InternalStateNeon ITemperatureStateElements<InternalStateNeon>.UpdateRampRate(double rampRate)
            {
                return new InternalStateNeon(_temperatureTarget, rampRate, _laserPower, _laserDither, _constantCurrentMode, _cellId, _tempInfo, _n2Pressure, _n2PressureLimit, _coldRoom, _aaState, _attenuationLevel, _autoAttenuationConfig, _network, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _aaOverride);
            }


            /// <summary>
            /// The getter returns the cold-room flag that UpdateColdRoom replaces.
            /// </summary>
            bool ITemperatureStateElements<InternalStateNeon>.ColdRoom
            {
                get
                {
                    return _coldRoom;
                }
            }

            InternalStateNeon ITemperatureStateElements<InternalStateNeon>.UpdateColdRoom(bool value)
            {
                // The cold-room flag replaces the tenth position (_coldRoom).
                return new InternalStateNeon(_temperatureTarget, _temperatureRampRate, _laserPower, _laserDither, _constantCurrentMode, _cellId, _tempInfo, _n2Pressure, _n2PressureLimit, value, _aaState, _attenuationLevel, _autoAttenuationConfig, _network, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _aaOverride);
            }

            /// <summary>
            /// The getter returns the fixed 20 for every instance. It is independent of the stored
            /// _n2PressureLimit, which N2PressureLimit returns and UpdateN2PressureLimit changes.
            /// </summary>
            double ITemperatureStateElements<InternalStateNeon>.DefaultN2PressureLimit
            {
                get
                {
                    return 20d;
                }
            }


            /// <summary>
            /// The getter returns the eighth stored value, the measured pressure.
            /// </summary>
            double ITemperatureStateElements<InternalStateNeon>.N2Pressure
            {
                get
                {
                    return _n2Pressure;
                }
            }

            InternalStateNeon ITemperatureStateElements<InternalStateNeon>.UpdateN2Pressure(double value)
            {
                // The measured pressure replaces the eighth position (_n2Pressure). The limit below uses
                // the ninth position (_n2PressureLimit); the two are adjacent doubles and must not be swapped.
                return new InternalStateNeon(_temperatureTarget, _temperatureRampRate, _laserPower, _laserDither, _constantCurrentMode, _cellId, _tempInfo, value, _n2PressureLimit, _coldRoom, _aaState, _attenuationLevel, _autoAttenuationConfig, _network, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _aaOverride);
            }


            /// <summary>
            /// The getter returns the ninth stored value, which may differ from the constant
            /// DefaultN2PressureLimit.
            /// </summary>
            double ITemperatureStateElements<InternalStateNeon>.N2PressureLimit
            {
                get
                {
                    return _n2PressureLimit;
                }
            }

            /// <summary>
            /// The new limit goes into the ninth position, right after the unchanged _n2Pressure.
            /// </summary>
            InternalStateNeon ITemperatureStateElements<InternalStateNeon>.UpdateN2PressureLimit(double value)
            {
                return new InternalStateNeon(_temperatureTarget, _temperatureRampRate, _laserPower, _laserDither, _constantCurrentMode, _cellId, _tempInfo, _n2Pressure, value, _coldRoom, _aaState, _attenuationLevel, _autoAttenuationConfig, _network, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _aaOverride);
            }
            #endregion

            #region Equality

            /// <summary>
            /// The first branch handles a null receiver and the second a null argument; casting to
            /// object forces a reference check there. Only when both are present does the result
            /// come from bzg with a null third argument.
            /// </summary>
            public bool Equals(InternalStateNeon obj)
            {
                if (this == null)
                {
                    // this is `null`
                    if (obj == null)
                    {
                        // obj is also `null` - so should return `true`
                        return (true);
                    }

                    // otherwise
                    return (false);
                }

                // this is not null
                if ((object)obj == null)
                {
                    // obj is null while this is not - so they can't be equal
                    return (false);
                }

                // neither are null
                return (bzg(this, obj, null));
            }

            /// <summary>
            /// The `as` cast yields null both for a null argument and for an object of another
            /// type, so either case returns false. Any Neon state is passed on to the typed Equals
            /// above.
            /// </summary>
            public sealed override Boolean Equals(Object obj)
            {
                var other = obj as InternalStateNeon;
                if (other != null)
                {
                    return Equals(other);
                }

                return false;
            }

            #endregion
        }

        /// <summary>
        /// This is a two-field record: field 0 is the integration time and field 1 is the daemon
        /// configuration. The CompilationMapping indices fix the order in which F# reflection-based
        /// formatting such as the %+A used in ToString lists the fields.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class InternalStateDls :
            IEquatable<InternalStateDls>, IStructuralEquatable, IComparable<InternalStateDls>, IComparable, IStructuralComparable,
            IConfigurationElement<InternalStateDls>, IDlsIntegrationTimeElement<InternalStateDls>
        {
            /// <summary>
            /// Exposes record field 0, backed by integrationTimeValue.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal double integrationTime
            {
                [DebuggerNonUserCode]
                get
                {
                    return integrationTimeValue;
                }
            }

            /// <summary>
            /// Exposes record field 1, backed by configurationValue.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal DaemonConfig configuration
            {
                [DebuggerNonUserCode]
                get
                {
                    return configurationValue;
                }
            }

            #region class fields
            /// <summary>
            /// The backing fields are hidden from the debugger, so only the two properties above
            /// appear when the object is inspected.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double integrationTimeValue;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DaemonConfig configurationValue;

            #endregion

            /// <summary>
            /// DynamicDependency keeps all fields and properties when trimming, because the %+A
            /// formatting in ToString reads them by reflection. The constructor stores its
            /// arguments without checks, so NaN, negative times and a null configuration are all
            /// accepted.
            /// </summary>
            [DynamicDependency(
                DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields |
                DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties,
                typeof(InternalStateDls)
                )]
            internal InternalStateDls(double integrationTime, DaemonConfig configuration)
            {
                this.integrationTimeValue = integrationTime;
                this.configurationValue = configuration;
            }

            /// <summary>
            /// %+A is F#'s structured formatting. The + flag includes non-public members, so the
            /// output shows both fields even though the representation is non-public.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<InternalStateDls, string>>(
                    new PrintfFormat<FSharpFunc<InternalStateDls, string>, Unit, string, string, InternalStateDls>("%+A")).Invoke(this);
            }


            #region Comparison
            /// <summary>
            /// Orders states by integration time first, then by configuration. For example, 1.5
            /// against 2.0 returns -1 immediately and the configurations are never compared, while
            /// 2.0 against 2.0 gives 0 and the configuration decides. A null argument against a
            /// non-null receiver sorts the receiver after it.
            /// </summary>
            public int CompareTo(InternalStateDls obj)
            {
                if (this == null)
                {
                    if (obj == null)
                    {
                        return (0);
                    }
                    else
                    {
                        return (-1);
                    }
                }
                else
                {
                    if (obj == null)
                    {
                        return (1);
                    }
                    else
                    {
                        int num;
                        IComparer genericComparer = LanguagePrimitives.GenericComparer;
                        double left;
                        double right;
                        // The value is assigned to left and right inside the condition so the
                        // later branches reuse them. When neither <, > nor == holds, at least one
                        // side is NaN.
                        if ((left = this.integrationTimeValue) < (right = obj.integrationTimeValue))
                        {
                            num = -1;
                        }
                        else if (left > right)
                        {
                            num = 1;
                        }
                        else if (left == right)
                        {
                            num = 0;
                        }
                        else
                        {
                            // This path is reached only for NaN: IEEE comparisons all return false
                            // for NaN, so the F# generic comparer decides the result.
                            num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(
                            genericComparer, left, right);
                        }

                        int num2 = num;

                        // Any nonzero result from the integration times is final, so the
                        // configuration only breaks exact ties.
                        if (num2 < 0)
                        {
                            return num2;
                        }

                        if (num2 > 0)
                        {
                            return num2;
                        }

                        // The configuration comparison uses F#'s generic comparer through
                        // DaemonConfig's structural CompareTo.
                        genericComparer = LanguagePrimitives.GenericComparer;

                        return configurationValue.CompareTo(obj.configurationValue, genericComparer);
                    }
                }
            }

            /// <summary>
            /// The cast throws InvalidCastException for an object of another type. A null argument
            /// casts to null, and the typed CompareTo then returns 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((InternalStateDls)obj);
            }

            /// <summary>
            /// The cast runs before any null check, so an object of another type throws here. The
            /// caller's comparer is used both for the NaN fallback and for the configuration.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                InternalStateDls objTyped = (InternalStateDls)obj;

                if (this == null)
                {
                    if (obj == null)
                    {
                        return (0);
                    }
                    else
                    {
                        return (-1);
                    }
                }
                else
                {
                    // A null argument falls through to return 1, which sorts a non-null receiver
                    // after null.
                    if (objTyped != null)
                    {
                        int num;
                        IComparer genericComparer = comp;
                        double left;
                        double right;
                        if ((left = this.integrationTimeValue) < (right = objTyped.integrationTimeValue))
                        {
                            num = -1;
                        }
                        else if (left > right)
                        {
                            num = 1;
                        }
                        else if (left == right)
                        {
                            num = 0;
                        }
                        else
                        {
                            num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(
                            genericComparer, left, right);
                        }

                        int num2 = num;
                        if (num2 < 0)
                        {
                            return num2;
                        }

                        if (num2 > 0)
                        {
                            return num2;
                        }

                        return configurationValue.CompareTo(objTyped.configurationValue, comp);
                    }

                    return 1;
                }
            }
            #endregion

            #region Hashing
            /// <summary>
            /// Folds the fields in reverse order: first the configuration hash is mixed into a zero
            /// seed, then the integration time is mixed into that result. Each step adds
            /// -1640531527 plus the new hash plus the running value shifted left 6 and right 2.
            /// With the default unchecked C# arithmetic the shifts and sums wrap instead of
            /// throwing. Changing the order of the steps changes every hash.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    // Starting from num = 0, the shifted terms vanish, so this step reduces to
                    // -1640531527 plus the configuration hash.
                    num = -1640531527 + (configurationValue.GetHashCode(comp) + (num << 6) + (num >> 2));
                    return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, integrationTimeValue) + (num << 6) + (num >> 2));
                }

                return 0;
            }

            /// <summary>
            /// Delegates to the structural hash with F#'s generic equality comparer, so the
            /// configuration is hashed the same way on every call.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }


            #endregion

            #region Equality

            /// <summary>
            /// The integration times are compared with plain ==, so NaN never equals NaN here, and
            /// 0.0 equals -0.0. The configuration is compared only when the times match, using the
            /// given comparer.
            /// </summary>
            internal bool Equals(InternalStateDls obj, IEqualityComparer comp)
            {
                if (!(this is null))
                {
                    if (!(obj is null))
                    {
                        if (integrationTimeValue == obj.integrationTimeValue)
                        {
                            return configurationValue.Equals(obj.configurationValue, comp);
                        }

                        return false;
                    }

                    return false;
                }
                else
                {
                    return obj is null;
                }
            }

            /// <summary>
            /// This is the IStructuralEquatable entry point. A null argument or an object of
            /// another type fails the pattern match and returns false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (obj is InternalStateDls other)
                {
                    return Equals(other, comp);
                }

                return false;
            }

            /// <summary>
            /// Each read builds a new instance with time 0, an empty name string and an empty
            /// parameter array. Two reads therefore differ by reference but are equal by value.
            /// </summary>
            internal static InternalStateDls Default => new InternalStateDls(
                0,
                new DaemonConfig("", Array.Empty<ParameterValue>())
            );

            /// <summary>
            /// The integration time is read through its tag, which lets generic code reach it
            /// without knowing the concrete record.
            /// </summary>
            double IStateElement<DlsIntegrationTimeStateElementTag, InternalStateDls, double>.Value => integrationTimeValue;

            /// <summary>
            /// Builds a fresh record carrying the new time and the current configuration; the
            /// receiver stays unchanged.
            /// </summary>
            InternalStateDls IStateElement<DlsIntegrationTimeStateElementTag, InternalStateDls, double>.Update(double value)
            {
                return new InternalStateDls(value, this.configurationValue);
            }


            /// <summary>
            /// The configuration is read under the same tag the Neon and Os states use.
            /// </summary>
            DaemonConfig IStateElement<ConfigurationStateElementTag, InternalStateDls, DaemonConfig>.Value => configurationValue;

            /// <summary>
            /// Builds a fresh record with the current integration time and the new configuration.
            /// </summary>
            InternalStateDls IStateElement<ConfigurationStateElementTag, InternalStateDls, DaemonConfig>.Update(DaemonConfig value)
            {
                return new InternalStateDls(this.integrationTimeValue, value);
            }

            /// <summary>
            /// Unlike the comparer overload, two NaN times count as equal here. For example, NaN
            /// against NaN with equal configurations returns true, while 1.0 against NaN returns
            /// false no matter what the configurations hold.
            /// </summary>
            public bool Equals(InternalStateDls obj)
            {
                if (this is null)
                {
                    return obj is null;
                }

                if (obj is null)
                {
                    return false;
                }

                double left = integrationTimeValue;
                double right = obj.integrationTimeValue;

                return (
                    (left == right || (double.IsNaN(left) && double.IsNaN(right))) &&
                    configurationValue.Equals(obj.configurationValue)
                );
            }

            /// <summary>
            /// The `as` cast turns both null and objects of another type into null, and either
            /// returns false. Any InternalStateDls goes on to the typed Equals above.
            /// </summary>
            public sealed override Boolean Equals(Object obj)
            {
                var other = obj as InternalStateDls;
                if (other != null)
                {
                    return Equals(other);
                }

                return false;
            }

            #endregion
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed partial class InternalStateOs :
            IEquatable<InternalStateOs>, IStructuralEquatable, IComparable<InternalStateOs>, IComparable, IStructuralComparable,
            IConfigurationElement<InternalStateOs>
        {
            /// <summary>
            /// Exposes record field 0, backed by cbz, which the constructor sets from its
            /// powerButtonReleased argument.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal bool powerButtonReleased
            {
                [DebuggerNonUserCode]
                get
                {
                    return cbz;
                }
            }

            /// <summary>
            /// Exposes record field 1, backed by cca, which the constructor sets from its
            /// configuration argument.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal DaemonConfig configuration
            {
                [DebuggerNonUserCode]
                get
                {
                    return cca;
                }
            }

            #region class fields
            /// <summary>
            /// The fields are hidden from the debugger and readable through the two properties
            /// above.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool cbz;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DaemonConfig cca;

            #endregion


            /// <summary>
            /// DynamicDependency keeps the fields and properties that the reflection-based %+A
            /// formatting reads. The constructor copies both arguments without checks.
            /// </summary>
            [DynamicDependency(
                DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields |
                DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties,
                typeof(InternalStateOs)
                )]
            internal InternalStateOs(bool powerButtonReleased, DaemonConfig configuration)

            {
                this.cbz = powerButtonReleased;
                this.cca = configuration;
            }

            /// <summary>
            /// Prints the record with F# structured formatting, non-public members included.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<InternalStateOs, string>>(
                    new PrintfFormat<FSharpFunc<InternalStateOs, string>, Unit, string, string, InternalStateOs>("%+A")).Invoke(this);
            }


            #region Comparison
            /// <summary>
            /// A null argument sorts a non-null receiver after it. Otherwise false orders before
            /// true, because each flag maps to 0 or 1 and the two are subtracted: true against
            /// false gives 1 - 0 = 1, false against true gives -1. Only equal flags pass on to the
            /// configuration comparison.
            /// </summary>
            public int CompareTo(InternalStateOs obj)
            {
                if (this == null)
                {
                    if (obj == null)
                    {
                        return (0);
                    }
                    else
                    {
                        return (-1);
                    }
                }
                else
                {
                    if (obj == null)
                    {
                        return (1);
                    }
                    else
                    {
                        int num;
                        IComparer genericComparer = LanguagePrimitives.GenericComparer;
                        bool left = this.cbz;
                        bool right = obj.cbz;
                        num = (left ? 1 : 0) - (right ? 1 : 0);
                        int num2 = num;
                        if (num2 < 0)
                        {
                            return num2;
                        }
                        else
                        {
                            if (num2 > 0)
                            {
                                return num2;
                            }
                            // The configuration decides only when both flags match, and it is
                            // compared with F#'s generic comparer.
                            genericComparer = LanguagePrimitives.GenericComparer;
                            return cca.CompareTo(obj.cca, genericComparer);
                        }
                    }
                }
            }

            /// <summary>
            /// The cast throws InvalidCastException for other types, and a null argument reaches
            /// the typed CompareTo as null.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((InternalStateOs)obj);
            }

            /// <summary>
            /// The cast runs before the null checks, so an object of another type throws. The
            /// caller's comparer is used for the configuration, and the flags need no comparer
            /// because they are compared as 0 and 1.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                InternalStateOs objTyped = (InternalStateOs)obj;

                if (this == null)
                {
                    if (obj == null)
                    {
                        return (0);
                    }
                    else
                    {
                        return (-1);
                    }
                }
                else
                {
                    if (objTyped != null)
                    {
                        int num;
                        bool left = this.cbz;
                        bool right = objTyped.cbz;
                        num = (left ? 1 : 0) - (right ? 1 : 0);
                        int num2 = num;
                        if (num2 < 0)
                        {
                            return num2;
                        }
                        else
                        {
                            if (num2 > 0)
                            {
                                return num2;
                            }
                            return cca.CompareTo(objTyped.cca, comp);
                        }
                    }

                    // A null argument returns 1, which sorts a non-null receiver after null.
                    return 1;
                }
            }
            #endregion

            #region Hashing
            /// <summary>
            /// Mixes the configuration hash into a zero seed first, then adds the flag as 1 or 0
            /// with the same shift-and-add step, so flipping only the flag changes the hash by
            /// exactly 1. The sums wrap under unchecked arithmetic.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    num = -1640531527 + (cca.GetHashCode(comp) + (num << 6) + (num >> 2));
                    return -1640531527 + ((cbz ? 1 : 0) + (num << 6) + (num >> 2));
                }

                return 0;
            }

            /// <summary>
            /// Uses F#'s generic equality comparer for the configuration part of the hash.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }


            #endregion
        }
    }
}
