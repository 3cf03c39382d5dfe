/*
 * Defines three state records. InternalStatePR holds well count and positions, a daemon
 * configuration, temperature control values, nitrogen pressure values, a cold-room flag, network
 * settings and a motor door state. InternalStateDls holds an integration time and a configuration,
 * and InternalStateOs wraps one configuration. Callers read and change values through explicit
 * state-element interfaces, and every Update member builds a new instance with one value swapped
 * instead of editing the receiver. Equality, ordering and hashing compare field by field using F#
 * LanguagePrimitives comparers, and the IStructural* overloads accept a caller-supplied comparer
 * instead. InternalStatePR and InternalStateDls also expose a Default starting state.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using static TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements;
using Microsoft.FSharp.Core;
using static TORRETO.DynamoCore.Instrument.PlateTypes;
using TORRETO.DynamoCore.Daemon;
using TORRETO.DynamoCore.Instrument.Info;

namespace TORRETO.DynamoCore.Instrument.Info
{
    internal static partial class WPRDef
    {
        internal sealed partial class InternalStatePR : IEquatable<InternalStatePR>, IStructuralEquatable, IComparable<InternalStatePR>, IComparable, IStructuralComparable, IMotorDoorStateElement<InternalStatePR>, INetworkConfigElement<InternalStatePR>, ITemperatureStateElements<InternalStatePR>, IStageStateElements<InternalStatePR>, IConfigurationElement<InternalStatePR>
        {
            /// <summary>
            /// Record field index 4. Reads sampleTempValue, which the constructor fills from its
            /// temperatureTarget argument and which Target and UpdateTarget also read and replace.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 4)]
            internal double temperatureTarget
            {
                [DebuggerNonUserCode]
                get { return sampleTempValue; }
            }

            /// <summary>
            /// Record field index 5. Reads baseTempValue, filled from the temperatureRampRate
            /// constructor argument and shared with RampRate and UpdateRampRate.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 5)]
            internal double temperatureRampRate
            {
                [DebuggerNonUserCode]
                get { return baseTempValue; }
            }

            /// <summary>
            /// Record field index 6. Reads tempCtrlInfoValue, the same value TempInfo returns and
            /// UpdateTempInfo replaces.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 6)]
            internal DaemonTypes.TempCtrlInfo tempInfo
            {
                [DebuggerNonUserCode]
                get { return tempCtrlInfoValue; }
            }

            /// <summary>
            /// Record field index 7. Reads tempCtrlTimeValue, where the constructor stores its
            /// n2Pressure argument. N2Pressure and UpdateN2Pressure work on the same field.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 7)]
            internal double n2Pressure
            {
                [DebuggerNonUserCode]
                get { return tempCtrlTimeValue; }
            }

            /// <summary>
            /// Record field index 8. Reads humidityValue, where the constructor stores
            /// n2PressureLimit. N2PressureLimit and UpdateN2PressureLimit use it too.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 8)]
            internal double n2PressureLimit
            {
                [DebuggerNonUserCode]
                get { return humidityValue; }
            }

            /// <summary>
            /// Record field index 9. Reads airPressureValue, where the constructor stores coldRoom.
            /// ColdRoom and UpdateColdRoom use it too.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 9)]
            internal bool coldRoom
            {
                [DebuggerNonUserCode]
                get { return airPressureValue; }
            }

            /// <summary>
            /// Record field index 10. Reads networkConfigValue, the value the network-config state
            /// element exposes and replaces.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 10)]
            internal DaemonTypes.NetworkConfig network
            {
                [DebuggerNonUserCode]
                get { return networkConfigValue; }
            }

            /// <summary>
            /// Record field index 11. Reads motorDoorStateValue, the value the motor-door state
            /// element exposes and replaces.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 11)]
            internal MotorDoorState motorDoorState
            {
                [DebuggerNonUserCode]
                get { return motorDoorStateValue; }
            }

            /// <summary>
            /// DynamicDependency keeps every field and property of the type when trimming keeps
            /// this constructor. Arguments are stored by position. Every Update member calls this
            /// constructor with all twelve values, so the argument order must match exactly.
            /// Several arguments are double, so a swapped pair compiles and silently stores the
            /// wrong values.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(InternalStatePR))]
            internal InternalStatePR(WellCount wellCount, WellPosition wellPosition, DaemonTypes.DaemonConfig configuration, WellPosition cameraPosition, double temperatureTarget, double temperatureRampRate, DaemonTypes.TempCtrlInfo tempInfo, double n2Pressure, double n2PressureLimit, bool coldRoom, DaemonTypes.NetworkConfig network, MotorDoorState motorDoorState)
            {
                wellCountValue = wellCount;
                wellPositionValue = wellPosition;
                configurationValue = configuration;
                cameraPositionValue = cameraPosition;
                sampleTempValue = temperatureTarget;
                baseTempValue = temperatureRampRate;
                tempCtrlInfoValue = tempInfo;
                tempCtrlTimeValue = n2Pressure;
                humidityValue = n2PressureLimit;
                airPressureValue = coldRoom;
                networkConfigValue = network;
                motorDoorStateValue = motorDoorState;
            }

            /// <summary>
            /// Formats the instance through F#'s structured "%+A" printing, producing a readable
            /// dump of the record's contents.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<InternalStatePR, string>, Unit, string, string, InternalStatePR>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders instances lexicographically. Well count decides first, then well position,
            /// and only a full tie on both goes further. Both keys use F#'s GenericComparer rather
            /// than a caller-supplied one.
            /// </summary>
            public int CompareTo(InternalStatePR obj)
            {
                // The null branches give a total order where null sorts first. A null against null
                // returns 0, a null against an instance returns -1, and an instance against null
                // returns 1.
                if (this != null)
                {
                    if (obj != null)
                    {
                        int a;
                        IComparer b = LanguagePrimitives.GenericComparer;
                        WellCount c = wellCountValue;
                        WellCount d = obj.wellCountValue;
                        // A negative or positive result returns at once, so well position is never
                        // examined unless the well counts compare equal.
                        a = c.CompareTo(d, b);
                        if (a < 0)
                        {
                            return a;
                        }
                        else if (a > 0)
                        {
                            return a;
                        }
                        else
                        {
                            b = LanguagePrimitives.GenericComparer;
                            int e;
                            WellPosition f = wellPositionValue;
                            WellPosition i = obj.wellPositionValue;
                            e = f.CompareTo(i, b);
                            if (e < 0)
                            {
                                return e;
                            }
                            else if (e > 0)
                            {
                                return e;
                            }
                            else
                            {
                                // Both well keys tied, so both instances are passed on to bjt and
                                // its result is returned unchanged.
                                return bjt(this, obj, null);
                            }
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if (obj != null)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            /// <summary>
            /// The cast throws InvalidCastException for an object of another type. A null argument
            /// casts to null, and CompareTo then returns 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((InternalStatePR)obj);
            }

            /// <summary>
            /// Does the same lexicographic walk as CompareTo(InternalStatePR), but passes the
            /// caller's comparer to both key comparisons. A non-InternalStatePR argument makes the
            /// cast throw.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                InternalStatePR a = (InternalStatePR)obj;
                if (this != null)
                {
                    if (a != null)
                    {
                        int b;
                        WellCount c = wellCountValue;
                        WellCount d = a.wellCountValue;
                        b = c.CompareTo(d, comp);
                        if (b < 0)
                        {
                            return b;
                        }
                        else if (b > 0)
                        {
                            return b;
                        }
                        else
                        {
                            int e;
                            WellPosition f = wellPositionValue;
                            WellPosition i = a.wellPositionValue;
                            e = f.CompareTo(i, comp);
                            if (e < 0)
                            {
                                return e;
                            }
                            else if (e > 0)
                            {
                                return e;
                            }
                            else
                            {
                                // Forwards the caller's comparer, together with both instances, to
                                // bjw for the tie case.
                                return bjw(comp, this, a, null);
                            }
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if (a != null)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            /// <summary>
            /// Hashing is handed to bjx with the caller's comparer. The null branch returns 0 so a
            /// null receiver hashes consistently with its equality rule.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    return bjx(comp, this, null);
                }
                else
                {
                    return 0;
                }
            }

            /// <summary>
            /// Uses F#'s GenericEqualityComparer, so this hash lines up with the comparer-based
            /// Equals when callers pass that same comparer.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Checks well count, well position, configuration and camera position in that order
            /// with the supplied comparer, returning false at the first mismatch. Only when all
            /// four match are both instances and the comparer handed to bjy.
            /// </summary>
            internal bool Equals(InternalStatePR obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        WellCount a = wellCountValue;
                        WellCount b = obj.wellCountValue;
                        if (a.Equals(b, comp))
                        {
                            WellPosition c = wellPositionValue;
                            WellPosition d = obj.wellPositionValue;
                            if (c.Equals(d, comp))
                            {
                                DaemonTypes.DaemonConfig e = configurationValue;
                                DaemonTypes.DaemonConfig f = obj.configurationValue;
                                if (e.Equals(f, comp))
                                {
                                    // Reuses the WellPosition locals from the well-position check
                                    // to compare the two camera positions.
                                    c = cameraPositionValue;
                                    d = obj.cameraPositionValue;
                                    if (c.Equals(d, comp))
                                    {
                                        return bjy(this, obj, comp, null);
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
                    // With a null receiver the result is true only when obj is also null.
                    return !(obj != null);
                }
            }

            /// <summary>
            /// Uses "as", so null or an object of another type yields false instead of throwing. A
            /// match continues to the typed comparer overload.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                InternalStatePR b = this;
                InternalStatePR a = obj as InternalStatePR;
                if (a != null)
                {
                    return b.Equals(a, comp);
                }
                else
                {
                    return false;
                }
            }

            /// <summary>
            /// The getter builds a new instance on every read, so callers never share one Default
            /// object.
            /// </summary>
            internal static InternalStatePR Default
            {
                get
                {
                    WellCount a = WellCount.W96;
                    // The well position and the camera position get two separate Position(0, 0)
                    // instances. The camera position uses the second one through g.
                    WellPosition b = WellPosition.NewAtPosition(new Position(0, 0));
                    WellPosition d = WellPosition.NewAtPosition(new Position(0, 0));
                    DaemonTypes.DaemonConfig f = new DaemonTypes.DaemonConfig("", Array.Empty<DaemonTypes.ParameterValue>());
                    WellPosition g = d;
                    // The TempCtrlInfo values are passed through as given, with the last argument
                    // set to 0.5 and the rest zero.
                    DaemonTypes.TempCtrlInfo h = new DaemonTypes.TempCtrlInfo(0.0, 0.0, 0.0, 0.0, 0.5);
                    DaemonTypes.NetworkConfig i = new DaemonTypes.NetworkConfig("", "", false, 23);
                    // The target, ramp rate and nitrogen pressure start at 0.0 and cold room is
                    // off. The pressure limit of 50.0 equals DefaultN2PressureLimit, and the door
                    // starts closed.
                    return new InternalStatePR(a, b, f, g, 0.0, 0.0, h, 0.0, 50.0, false, i, MotorDoorState.DoorClosed);
                }
            }

            /// <summary>
            /// The configuration state element reads configurationValue.
            /// </summary>
            DaemonTypes.DaemonConfig IStateElement<ConfigurationStateElementTag, InternalStatePR, DaemonTypes.DaemonConfig>.Value => configurationValue;

            /// <summary>
            /// Copies every field into a new instance with only the configuration replaced. All
            /// twelve Update members follow this pattern, each swapping exactly one constructor
            /// argument, so callers must keep the returned instance to see the change.
            /// </summary>
            InternalStatePR IStateElement<ConfigurationStateElementTag, InternalStatePR, DaemonTypes.DaemonConfig>.Update(DaemonTypes.DaemonConfig value)
            {
                return new InternalStatePR(wellCountValue, wellPositionValue, value, cameraPositionValue, sampleTempValue, baseTempValue, tempCtrlInfoValue, tempCtrlTimeValue, humidityValue, airPressureValue, networkConfigValue, motorDoorStateValue);
            }

            /// <summary>
            /// The stage interface reads the well count, well position and camera position straight
            /// from their backing fields.
            /// </summary>
            WellCount IStageStateElements<InternalStatePR>.WellCount => wellCountValue;

            /// <summary>
            /// Returns a new state with only the well count changed. Positions are carried over
            /// untouched, and no check relates them to the new count.
            /// </summary>
            InternalStatePR IStageStateElements<InternalStatePR>.UpdateWellCount(WellCount value)
            {
                return new InternalStatePR(value, wellPositionValue, configurationValue, cameraPositionValue, sampleTempValue, baseTempValue, tempCtrlInfoValue, tempCtrlTimeValue, humidityValue, airPressureValue, networkConfigValue, motorDoorStateValue);
            }

            WellPosition IStageStateElements<InternalStatePR>.WellPosition => wellPositionValue;

            InternalStatePR IStageStateElements<InternalStatePR>.UpdateWellPosition(WellPosition value)
            {
                return new InternalStatePR(wellCountValue, value, configurationValue, cameraPositionValue, sampleTempValue, baseTempValue, tempCtrlInfoValue, tempCtrlTimeValue, humidityValue, airPressureValue, networkConfigValue, motorDoorStateValue);
            }

            WellPosition IStageStateElements<InternalStatePR>.CameraPosition => cameraPositionValue;

            InternalStatePR IStageStateElements<InternalStatePR>.UpdateCameraPosition(WellPosition value)
            {
                return new InternalStatePR(wellCountValue, wellPositionValue, configurationValue, value, sampleTempValue, baseTempValue, tempCtrlInfoValue, tempCtrlTimeValue, humidityValue, airPressureValue, networkConfigValue, motorDoorStateValue);
            }

            /// <summary>
            /// Returns a fixed 20.0 whatever the instance holds, so no Update member can change it.
            /// </summary>
            double ITemperatureStateElements<InternalStatePR>.MinTemperatureWithoutN2 => 20.0;

            DaemonTypes.TempCtrlInfo ITemperatureStateElements<InternalStatePR>.TempInfo => tempCtrlInfoValue;

            InternalStatePR ITemperatureStateElements<InternalStatePR>.UpdateTempInfo(DaemonTypes.TempCtrlInfo value)
            {
                return new InternalStatePR(wellCountValue, wellPositionValue, configurationValue, cameraPositionValue, sampleTempValue, baseTempValue, value, tempCtrlTimeValue, humidityValue, airPressureValue, networkConfigValue, motorDoorStateValue);
            }

            /// <summary>
            /// Target and UpdateTarget work on sampleTempValue, the same field the
            /// temperatureTarget property reads.
            /// </summary>
            double ITemperatureStateElements<InternalStatePR>.Target => sampleTempValue;

            InternalStatePR ITemperatureStateElements<InternalStatePR>.UpdateTarget(double target)
            {
                return new InternalStatePR(wellCountValue, wellPositionValue, configurationValue, cameraPositionValue, target, baseTempValue, tempCtrlInfoValue, tempCtrlTimeValue, humidityValue, airPressureValue, networkConfigValue, motorDoorStateValue);
            }

            double ITemperatureStateElements<InternalStatePR>.RampRate => baseTempValue;

            InternalStatePR ITemperatureStateElements<InternalStatePR>.UpdateRampRate(double rampRate)
            {
                return new InternalStatePR(wellCountValue, wellPositionValue, configurationValue, cameraPositionValue, sampleTempValue, rampRate, tempCtrlInfoValue, tempCtrlTimeValue, humidityValue, airPressureValue, networkConfigValue, motorDoorStateValue);
            }

            /// <summary>
            /// N2Pressure reads tempCtrlTimeValue, where the constructor stores its n2Pressure
            /// argument.
            /// </summary>
            double ITemperatureStateElements<InternalStatePR>.N2Pressure => tempCtrlTimeValue;

            InternalStatePR ITemperatureStateElements<InternalStatePR>.UpdateN2Pressure(double value)
            {
                return new InternalStatePR(wellCountValue, wellPositionValue, configurationValue, cameraPositionValue, sampleTempValue, baseTempValue, tempCtrlInfoValue, value, humidityValue, airPressureValue, networkConfigValue, motorDoorStateValue);
            }

            /// <summary>
            /// A fixed 50.0, the same value Default puts in the limit field. UpdateN2PressureLimit
            /// changes only the stored limit, never this constant.
            /// </summary>
            double ITemperatureStateElements<InternalStatePR>.DefaultN2PressureLimit => 50.0;

            double ITemperatureStateElements<InternalStatePR>.N2PressureLimit => humidityValue;

            InternalStatePR ITemperatureStateElements<InternalStatePR>.UpdateN2PressureLimit(double value)
            {
                return new InternalStatePR(wellCountValue, wellPositionValue, configurationValue, cameraPositionValue, sampleTempValue, baseTempValue, tempCtrlInfoValue, tempCtrlTimeValue, value, airPressureValue, networkConfigValue, motorDoorStateValue);
            }

            /// <summary>
            /// ColdRoom reads airPressureValue, where the constructor stores its coldRoom argument.
            /// </summary>
            bool ITemperatureStateElements<InternalStatePR>.ColdRoom => airPressureValue;

            InternalStatePR ITemperatureStateElements<InternalStatePR>.UpdateColdRoom(bool value)
            {
                return new InternalStatePR(wellCountValue, wellPositionValue, configurationValue, cameraPositionValue, sampleTempValue, baseTempValue, tempCtrlInfoValue, tempCtrlTimeValue, humidityValue, value, networkConfigValue, motorDoorStateValue);
            }

            DaemonTypes.NetworkConfig IStateElement<NetworkConfigStateElementTag, InternalStatePR, DaemonTypes.NetworkConfig>.Value => networkConfigValue;

            InternalStatePR IStateElement<NetworkConfigStateElementTag, InternalStatePR, DaemonTypes.NetworkConfig>.Update(DaemonTypes.NetworkConfig value)
            {
                return new InternalStatePR(wellCountValue, wellPositionValue, configurationValue, cameraPositionValue, sampleTempValue, baseTempValue, tempCtrlInfoValue, tempCtrlTimeValue, humidityValue, airPressureValue, value, motorDoorStateValue);
            }

            /// <summary>
            /// The motor-door element reads motorDoorStateValue, and its Update swaps only that
            /// value.
            /// </summary>
            MotorDoorState IStateElement<MotorDoorStateElementTag, InternalStatePR, MotorDoorState>.Value => motorDoorStateValue;

            InternalStatePR IStateElement<MotorDoorStateElementTag, InternalStatePR, MotorDoorState>.Update(MotorDoorState value)
            {
                return new InternalStatePR(wellCountValue, wellPositionValue, configurationValue, cameraPositionValue, sampleTempValue, baseTempValue, tempCtrlInfoValue, tempCtrlTimeValue, humidityValue, airPressureValue, networkConfigValue, value);
            }

            /// <summary>
            /// Uses each field's own Equals for well count, well position, configuration and camera
            /// position, then compares the target temperature with the NaN rule below. Any
            /// remaining work goes to bjz.
            /// </summary>
            public bool Equals(InternalStatePR obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (wellCountValue.Equals(obj.wellCountValue))
                        {
                            if (wellPositionValue.Equals(obj.wellPositionValue))
                            {
                                if (configurationValue.Equals(obj.configurationValue))
                                {
                                    if (cameraPositionValue.Equals(obj.cameraPositionValue))
                                    {
                                        double a = sampleTempValue;
                                        double b = obj.sampleTempValue;
                                        bool c;
                                        // Two NaN targets count as equal here. For a = NaN, a != a
                                        // is true, so c becomes true only if b is NaN as well.
                                        // Example: a = NaN and b = 1.0 gives false, and a = b =
                                        // 37.0 takes the first branch and gives true.
                                        if (a == b)
                                        {
                                            c = true;
                                        }
                                        else if (a != a)
                                        {
                                            c = !(b == b);
                                        }
                                        else
                                        {
                                            c = false;
                                        }
                                        if (c)
                                        {
                                            // Every earlier check passed, so both instances are
                                            // passed on to bjz and its result decides equality.
                                            return bjz(this, obj, null);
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
                    return !(obj != null);
                }
            }

            /// <summary>
            /// Uses "as", so null or another type gives false instead of throwing. An
            /// InternalStatePR continues to the typed overload.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                InternalStatePR a = obj as InternalStatePR;
                if (a != null)
                {
                    return Equals(a);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Marked as an F# record type with non-public representation, and as Serializable.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        [Serializable]
        internal sealed class InternalStateDls : IEquatable<InternalStateDls>, IStructuralEquatable, IComparable<InternalStateDls>, IComparable, IStructuralComparable, IConfigurationElement<InternalStateDls>, IDlsIntegrationTimeElement<InternalStateDls>
        {
            /// <summary>
            /// Readonly, so an instance never changes after construction. A new integration time
            /// comes only from the state-element Update, which returns a new instance.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly double _integrationTime;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly DaemonTypes.DaemonConfig _configuration;

            /// <summary>
            /// Record field index 0, reading _integrationTime.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal double integrationTime
            {
                [DebuggerNonUserCode]
                get { return _integrationTime; }
            }

            /// <summary>
            /// Record field index 1, reading _configuration.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal DaemonTypes.DaemonConfig configuration
            {
                [DebuggerNonUserCode]
                get { return _configuration; }
            }

            /// <summary>
            /// DynamicDependency keeps all fields and properties of the type alive under trimming
            /// when this constructor is kept.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(InternalStateDls))]
            internal InternalStateDls(double integrationTime, DaemonTypes.DaemonConfig configuration)
            {
                _integrationTime = integrationTime;
                _configuration = configuration;
            }

            /// <summary>
            /// Formats the record with F#'s "%+A" structured printing.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<InternalStateDls, string>, Unit, string, string, InternalStateDls>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by integration time first and by configuration only on a tie. Both steps use
            /// F#'s GenericComparer. Nulls sort first, as in InternalStatePR.
            /// </summary>
            public int CompareTo(InternalStateDls obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int a;
                        IComparer b = LanguagePrimitives.GenericComparer;
                        double c = _integrationTime;
                        double d = obj._integrationTime;
                        int i;
                        // The ordinary cases are settled inline. For example, 1.5 against 2.0
                        // gives -1 and 2.0 against 2.0 gives 0.
                        if (c < d)
                        {
                            i = -1;
                        }
                        else if (c > d)
                        {
                            i = 1;
                        }
                        else if (c == d)
                        {
                            i = 0;
                        }
                        else
                        {
                            // Reached only when neither <, > nor == holds, which for doubles means
                            // at least one side is NaN. That case is handed to the F# generic
                            // comparison with GenericComparer.
                            i = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(b, c, d);
                        }
                        a = i;
                        if (a < 0)
                        {
                            return a;
                        }
                        else if (a > 0)
                        {
                            return a;
                        }
                        else
                        {
                            b = LanguagePrimitives.GenericComparer;
                            DaemonTypes.DaemonConfig e = _configuration;
                            DaemonTypes.DaemonConfig f = obj._configuration;
                            // Integration times tied, so the configurations' structural CompareTo
                            // decides the result.
                            return e.CompareTo(f, b);
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if (obj != null)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            public int CompareTo(object obj)
            {
                // The cast throws for an object of another type. A null argument reaches
                // CompareTo(null) and returns 1.
                return CompareTo((InternalStateDls)obj);
            }

            /// <summary>
            /// Same walk as the typed CompareTo, but the caller's comparer resolves the NaN case
            /// and the configuration tie.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                InternalStateDls a = (InternalStateDls)obj;
                if (this != null)
                {
                    if (a != null)
                    {
                        int b;
                        double c = _integrationTime;
                        double d = a._integrationTime;
                        int i;
                        if (c < d)
                        {
                            i = -1;
                        }
                        else if (c > d)
                        {
                            i = 1;
                        }
                        else if (c == d)
                        {
                            i = 0;
                        }
                        else
                        {
                            // The NaN case uses the caller's comparer here rather than
                            // GenericComparer.
                            i = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, c, d);
                        }
                        b = i;
                        if (b < 0)
                        {
                            return b;
                        }
                        else if (b > 0)
                        {
                            return b;
                        }
                        else
                        {
                            DaemonTypes.DaemonConfig e = _configuration;
                            DaemonTypes.DaemonConfig f = a._configuration;
                            return e.CompareTo(f, comp);
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if (a != null)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            /// <summary>
            /// Folds both fields into one hash, starting from zero, with the configuration first
            /// and the integration time second. Each step adds a constant, the field hash and
            /// shifted copies of the running value, so the order of the two steps changes the
            /// result.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int a = 0;
                    // With a = 0 the shift terms are zero, so this step gives the constant plus
                    // the configuration hash.
                    a = -1640531527 + (_configuration.GetHashCode(comp) + ((a << 6) + (a >> 2)));
                    // Mixes the integration-time hash, taken through the same comparer, with (a <<
                    // 6) + (a >> 2) of the value from the previous step.
                    a = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _integrationTime) + ((a << 6) + (a >> 2)));
                    return a;
                }
                else
                {
                    return 0;
                }
            }

            /// <summary>
            /// Uses F#'s GenericEqualityComparer, so it matches GetHashCode(comp) called with that
            /// same comparer.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Compares the integration times with plain ==, so a NaN time never equals anything
            /// here. The typed Equals treats two NaNs as equal. The comparer is applied only to the
            /// configuration check.
            /// </summary>
            internal bool Equals(InternalStateDls obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (_integrationTime == obj._integrationTime)
                        {
                            DaemonTypes.DaemonConfig a = _configuration;
                            DaemonTypes.DaemonConfig b = obj._configuration;
                            return a.Equals(b, comp);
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
                    // A null receiver equals only a null argument.
                    return !(obj != null);
                }
            }

            /// <summary>
            /// Returns false for null or another type instead of throwing.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                InternalStateDls a = obj as InternalStateDls;
                if (a != null)
                {
                    return Equals(a, comp);
                }
                else
                {
                    return false;
                }
            }

            /// <summary>
            /// Builds a new state on every read, with a zero integration time and a configuration
            /// that has an empty name string and an empty parameter array.
            /// </summary>
            internal static InternalStateDls Default
            {
                get
                {
                    return new InternalStateDls(0.0, new DaemonTypes.DaemonConfig("", Array.Empty<DaemonTypes.ParameterValue>()));
                }
            }

            /// <summary>
            /// The integration-time state element reads _integrationTime.
            /// </summary>
            double IStateElement<DlsIntegrationTimeStateElementTag, InternalStateDls, double>.Value => _integrationTime;

            /// <summary>
            /// Returns a new instance with only the integration time replaced and the configuration
            /// kept. The receiver stays as it was.
            /// </summary>
            InternalStateDls IStateElement<DlsIntegrationTimeStateElementTag, InternalStateDls, double>.Update(double value)
            {
                return new InternalStateDls(value, _configuration);
            }

            DaemonTypes.DaemonConfig IStateElement<ConfigurationStateElementTag, InternalStateDls, DaemonTypes.DaemonConfig>.Value => _configuration;

            /// <summary>
            /// Returns a new instance with only the configuration replaced and the integration time
            /// kept.
            /// </summary>
            InternalStateDls IStateElement<ConfigurationStateElementTag, InternalStateDls, DaemonTypes.DaemonConfig>.Update(DaemonTypes.DaemonConfig value)
            {
                return new InternalStateDls(_integrationTime, value);
            }

            /// <summary>
            /// Compares the integration times with the NaN rule below, then decides by the
            /// configurations' own Equals.
            /// </summary>
            public bool Equals(InternalStateDls obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        double a = _integrationTime;
                        double b = obj._integrationTime;
                        bool c;
                        // Both-NaN counts as equal. For a = NaN, a != a is true, so the result
                        // hinges on b also being NaN. Example: NaN against NaN is true, NaN
                        // against 0.5 is false.
                        if (a == b)
                        {
                            c = true;
                        }
                        else if (a != a)
                        {
                            c = !(b == b);
                        }
                        else
                        {
                            c = false;
                        }
                        if (c)
                        {
                            return _configuration.Equals(obj._configuration);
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
                    return !(obj != null);
                }
            }

            /// <summary>
            /// Returns false for null or another type, and otherwise continues to the typed Equals.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                InternalStateDls a = obj as InternalStateDls;
                if (a != null)
                {
                    return Equals(a);
                }
                else
                {
                    return false;
                }
            }
        }

        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        [Serializable]
        internal sealed partial class InternalStateOs : IEquatable<InternalStateOs>, IStructuralEquatable, IComparable<InternalStateOs>, IComparable, IStructuralComparable, IConfigurationElement<InternalStateOs>
        {
            /// <summary>
            /// Readonly backing field for the configuration property and the only field this class
            /// declares. It is set once by the constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly DaemonTypes.DaemonConfig bmr;

            /// <summary>
            /// Record field index 0. Returns the configuration stored in bmr.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal DaemonTypes.DaemonConfig configuration
            {
                [DebuggerNonUserCode]
                get { return bmr; }
            }

            /// <summary>
            /// DynamicDependency keeps all fields and properties under trimming. The constructor
            /// only stores the configuration.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(InternalStateOs))]
            internal InternalStateOs(DaemonTypes.DaemonConfig configuration)
            {
                bmr = configuration;
            }

            /// <summary>
            /// Formats the record with F#'s "%+A" structured printing.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<InternalStateOs, string>, Unit, string, string, InternalStateOs>("%+A")).Invoke(this);
            }
        }
    }
}
