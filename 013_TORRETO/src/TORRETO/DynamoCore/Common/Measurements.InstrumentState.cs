/*
 * Defines immutable measurement records marked as F# record types: a snapshot of instrument
 * settings and a single light-scattering reading, plus value equality for a per-daemon
 * configuration entry. InstrumentState holds twelve read-only fields, set once by its constructor
 * and exposed through properties numbered 0 to 11. Its equality, ordering and hashing methods each
 * walk those same twelve fields. Each non-double field is handed to its own type's Equals,
 * CompareTo or GetHashCode, while doubles and the configuration array go through the F#
 * LanguagePrimitives helpers. The single-argument object overloads type-test or cast their
 * argument and then forward to the typed overloads, which hold the actual field rules.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using AutoAttenuationOverride = TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride;
using DlsAngle = TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle;
using CuvetteId = TORRETO.DynamoCore.Instrument.State.CuvetteId.yz;


namespace TORRETO.DynamoCore.Common
{
    public static partial class Measurements
    {
        public sealed partial class DaemonConfig : IEquatable<DaemonConfig>, IStructuralEquatable, IComparable<DaemonConfig>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Two entries are equal when both the daemon index and the config string match. The
            /// static string.Equals used here is the ordinal, null-safe overload, so two null
            /// configs match and a null config never matches a non-null one.
            /// </summary>
            public bool Equals(DaemonConfig obj)
            {
                if (this != null)
                {
                    // A null argument never equals an existing instance.
                    if (obj != null)

                        return this._daemonIndex == obj._daemonIndex && string.Equals(this._config, obj._config);
                    else
                        return false;
                }
                else
                {
                    // Reached only when the receiver itself is null; then equality holds only
                    // against another null.
                    return !(obj != null);
                }
            }

            public sealed override bool Equals(object obj)
            {
                DaemonConfig daemonConfig;

                // The as-cast yields null both for a null argument and for an object of any other
                // type, so both cases take the false path below instead of throwing.
                DaemonConfig daemonConfig1 = obj as DaemonConfig;

                if (daemonConfig1 != null)

                    daemonConfig = daemonConfig1;

                else

                    daemonConfig = null;

                DaemonConfig daemonConfig2 = daemonConfig;

                if (daemonConfig2 != null)

                {
                    // The field rules live in the typed overload, which keeps object equality and
                    // typed equality in agreement.
                    return this.Equals(daemonConfig2);
                }

                return false;
            }
        }


        /// <summary>
        /// Immutable snapshot of instrument settings and readings. Every equality, ordering and
        /// hash method below reads the fields in one fixed order, and the Field numbers on the
        /// properties give each field's position.
        /// </summary>
        [Serializable]

        [CompilationMapping(SourceConstructFlags.RecordType)]

        public sealed class InstrumentState : IEquatable<InstrumentState>, IStructuralEquatable, IComparable<InstrumentState>, IComparable, IStructuralComparable

        {
            /// <summary>
            /// The Index-suffixed fields are hidden from the debugger, so inspecting an instance
            /// shows only the public properties; the comparison and hash methods read these fields
            /// directly.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]

            internal readonly double TemperatureSetPointIndex;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]

            internal readonly double TemperatureRampRateIndex;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]

            internal readonly double CurrentTemperatureIndex;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]

            internal readonly double LaserPowerIndex;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]

            internal readonly double DlsAcqPeriodIndex;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]

            internal readonly double AttenuationLevelIndex;

            /// <summary>
            /// The cuvette identifier's equality, ordering and hash come from its own type's
            /// methods. The structural overloads pass the caller's comparer along to it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]

            internal readonly CuvetteId CuvetteIdIndex;

            /// <summary>
            /// Readonly fixes only the array reference. The constructor stores the caller's array
            /// as given, so later writes to its elements change this record's contents, and with
            /// them the results of Equals, CompareTo and GetHashCode.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]

            internal readonly DaemonConfig[] DaemonConfigsIndex;

            /// <summary>
            /// Like the cuvette identifier, this field and the two after it delegate equality,
            /// ordering and hashing to their own types.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]

            internal readonly AutoAttenuationOverride AaOverrideIndex;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]

            internal readonly DlsAngle DlsAngleIndex;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]

            internal readonly TemperatureLock TemperatureLockIndex;

            /// <summary>
            /// The only boolean field; it is compared last in every equality and ordering method
            /// and hashed first in GetHashCode.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]

            internal readonly bool DisableLaserIndex;

            /// <summary>
            /// Field numbers 0 to 11 give each property's position in the record. They match the
            /// constructor's parameter order and the order in which CompareTo examines the fields.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public double temperatureSetPoint => this.TemperatureSetPointIndex;

            [CompilationMapping(SourceConstructFlags.Field, 1)]

            public double temperatureRampRate => this.TemperatureRampRateIndex;

            [CompilationMapping(SourceConstructFlags.Field, 2)]

            public double currentTemperature => this.CurrentTemperatureIndex;

            [CompilationMapping(SourceConstructFlags.Field, 3)]

            public double laserPower => this.LaserPowerIndex;

            [CompilationMapping(SourceConstructFlags.Field, 4)]

            public double dlsAcqPeriod => this.DlsAcqPeriodIndex;

            [CompilationMapping(SourceConstructFlags.Field, 5)]

            public double attenuationLevel => this.AttenuationLevelIndex;

            [CompilationMapping(SourceConstructFlags.Field, 6)]

            public CuvetteId cuvetteId => this.CuvetteIdIndex;

            /// <summary>
            /// Returns the stored array itself, so a caller can change this record's configuration
            /// elements through this property.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 7)]

            public DaemonConfig[] daemonConfigs => this.DaemonConfigsIndex;

            [CompilationMapping(SourceConstructFlags.Field, 8)]

            public AutoAttenuationOverride aaOverride => this.AaOverrideIndex;

            [CompilationMapping(SourceConstructFlags.Field, 9)]

            public DlsAngle dlsAngle => this.DlsAngleIndex;

            [CompilationMapping(SourceConstructFlags.Field, 10)]

            public TemperatureLock temperatureLock => this.TemperatureLockIndex;

            [CompilationMapping(SourceConstructFlags.Field, 11)]

            public bool disableLaser => this.DisableLaserIndex;

            /// <summary>
            /// Assigns each argument to its field with no checks, so NaN, negative doubles and a
            /// null array are all accepted as given.
            /// </summary>
            public InstrumentState(double temperatureSetPoint, double temperatureRampRate, double currentTemperature, double laserPower, double dlsAcqPeriod, double attenuationLevel, CuvetteId cuvetteId, DaemonConfig[] daemonConfigs, AutoAttenuationOverride aaOverride, DlsAngle dlsAngle, TemperatureLock temperatureLock, bool disableLaser)
            {
                this.TemperatureSetPointIndex = temperatureSetPoint;
                this.TemperatureRampRateIndex = temperatureRampRate;
                this.CurrentTemperatureIndex = currentTemperature;
                this.LaserPowerIndex = laserPower;
                this.DlsAcqPeriodIndex = dlsAcqPeriod;
                this.AttenuationLevelIndex = attenuationLevel;
                this.CuvetteIdIndex = cuvetteId;
                this.DaemonConfigsIndex = daemonConfigs;
                this.AaOverrideIndex = aaOverride;
                this.DlsAngleIndex = dlsAngle;
                this.TemperatureLockIndex = temperatureLock;
                this.DisableLaserIndex = disableLaser;
            }

            /// <summary>
            /// Formats the whole record with the F# %A structured printer using the + flag, and
            /// returns the text rather than printing it.
            /// </summary>
            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<InstrumentState, string>, Unit, string, string>("%+A")).Invoke(this);

            /// <summary>
            /// Orders instances lexicographically over the twelve fields in declared order. The
            /// first field with a nonzero comparison decides the result, and later fields are not
            /// read. For example, with setpoints 25.0 and 30.0 the first comparison is negative and
            /// is returned at once, whatever the other fields hold. Only when all eleven earlier
            /// fields tie does the laser flag decide.
            /// </summary>
            public int CompareTo(InstrumentState obj)

            {
                if (this != null)
                {
                    // A null argument sorts before any instance, so a non-null receiver returns 1.
                    if (obj != null)
                    {
                        // Doubles are compared through the F# generic comparer rather than the <
                        // and > operators.
                        int num1 = LanguagePrimitives.GenericComparer.Compare(TemperatureSetPointIndex, obj.TemperatureSetPointIndex);

                        // The negative and positive branches both return the value unchanged, so
                        // any nonzero result passes straight through and only zero moves on to the
                        // next field.
                        if (num1 < 0)

                            return num1;

                        if (num1 > 0)

                            return num1;

                        int num2 = LanguagePrimitives.GenericComparer.Compare(TemperatureRampRateIndex, obj.TemperatureRampRateIndex);

                        if (num2 < 0)

                            return num2;

                        if (num2 > 0)

                            return num2;

                        int num3 = LanguagePrimitives.GenericComparer.Compare(CurrentTemperatureIndex, obj.CurrentTemperatureIndex);

                        if (num3 < 0)

                            return num3;

                        if (num3 > 0)

                            return num3;

                        int num4 = LanguagePrimitives.GenericComparer.Compare(LaserPowerIndex, obj.LaserPowerIndex);

                        if (num4 < 0)

                            return num4;

                        if (num4 > 0)

                            return num4;

                        int num5 = LanguagePrimitives.GenericComparer.Compare(DlsAcqPeriodIndex, obj.DlsAcqPeriodIndex);

                        if (num5 < 0)

                            return num5;

                        if (num5 > 0)

                            return num5;

                        int num6 = LanguagePrimitives.GenericComparer.Compare(AttenuationLevelIndex, obj.AttenuationLevelIndex);

                        if (num6 < 0)

                            return num6;

                        if (num6 > 0)

                            return num6;

                        // Non-double fields use their own CompareTo, so their ordering rules come
                        // from those types.
                        int num7 = CuvetteIdIndex.CompareTo(obj.CuvetteIdIndex);

                        if (num7 < 0)

                            return num7;

                        if (num7 > 0)

                            return num7;

                        // The configuration arrays are compared by the F# generic comparer, which
                        // looks at the elements rather than at the array references.
                        int num8 = LanguagePrimitives.GenericComparer.Compare(DaemonConfigsIndex, obj.DaemonConfigsIndex);

                        if (num8 < 0)

                            return num8;

                        if (num8 > 0)

                            return num8;

                        int num9 = AaOverrideIndex.CompareTo(obj.AaOverrideIndex);

                        if (num9 < 0)

                            return num9;

                        if (num9 > 0)

                            return num9;

                        int num10 = DlsAngleIndex.CompareTo(obj.DlsAngleIndex);

                        if (num10 < 0)

                            return num10;

                        if (num10 > 0)

                            return num10;

                        int num11 = TemperatureLockIndex.CompareTo(obj.TemperatureLockIndex);

                        if (num11 < 0)

                            return num11;

                        if (num11 > 0)

                            return num11;

                        // The final tie-breaker treats each flag as 0 or 1 and subtracts, giving
                        // -1, 0 or 1. A record with the laser disabled therefore sorts after an
                        // otherwise identical record with it enabled.
                        return ((DisableLaserIndex ? 1 : 0) - (obj.DisableLaserIndex ? 1 : 0));

                    }
                    else
                        return 1;
                }
                else
                {
                    // Reached only with a null receiver: null sorts before a non-null argument and
                    // ties with null.
                    if (obj != null)
                        return -1;

                    return 0;
                }
            }

            /// <summary>
            /// The argument is cast, not type-tested. A null argument becomes a null
            /// InstrumentState and yields 1, while an object of another type throws
            /// InvalidCastException.
            /// </summary>
            public int CompareTo(object obj) => this.CompareTo((InstrumentState)obj);

            /// <summary>
            /// Uses the same field order and tie-breaking as the typed CompareTo, but hands the
            /// caller's comparer to every field comparison. That lets a structural comparison over
            /// an enclosing container choose the rules for nested values.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)

            {
                // The cast happens once, before any field is read. As in the one-argument object
                // overload, an argument of another type throws here.
                InstrumentState instrumentState1 = (InstrumentState)obj;
                if (this != null)
                {
                    if ((InstrumentState)obj != null)
                    {
                        // The supplied comparer receives each pair of doubles, so the ordering of
                        // these fields follows that comparer's rules.
                        int num1 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, this.TemperatureSetPointIndex, instrumentState1.TemperatureSetPointIndex);

                        if (num1 < 0)

                            return num1;

                        if (num1 > 0)

                            return num1;

                        int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, this.TemperatureRampRateIndex, instrumentState1.TemperatureRampRateIndex);

                        if (num2 < 0)

                            return num2;

                        if (num2 > 0)

                            return num2;

                        int num3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, this.CurrentTemperatureIndex, instrumentState1.CurrentTemperatureIndex);

                        if (num3 < 0)

                            return num3;

                        if (num3 > 0)

                            return num3;

                        int num4 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, this.LaserPowerIndex, instrumentState1.LaserPowerIndex);

                        if (num4 < 0)

                            return num4;

                        if (num4 > 0)

                            return num4;

                        int num5 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, this.DlsAcqPeriodIndex, instrumentState1.DlsAcqPeriodIndex);

                        if (num5 < 0)

                            return num5;

                        if (num5 > 0)

                            return num5;

                        int num6 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, this.AttenuationLevelIndex, instrumentState1.AttenuationLevelIndex);

                        if (num6 < 0)

                            return num6;

                        if (num6 > 0)

                            return num6;

                        // Nested values receive the comparer through their own structural
                        // CompareTo overloads.
                        int num7 = this.CuvetteIdIndex.CompareTo((object)instrumentState1.CuvetteIdIndex, comp);

                        if (num7 < 0)

                            return num7;

                        if (num7 > 0)

                            return num7;

                        // The arrays are compared element by element with the supplied comparer.
                        int num8 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DaemonConfig[]>(comp, this.DaemonConfigsIndex, instrumentState1.DaemonConfigsIndex);

                        if (num8 < 0)

                            return num8;

                        if (num8 > 0)

                            return num8;

                        int num9 = this.AaOverrideIndex.CompareTo((object)instrumentState1.AaOverrideIndex, comp);

                        if (num9 < 0)

                            return num9;

                        if (num9 > 0)

                            return num9;

                        int num10 = this.DlsAngleIndex.CompareTo((object)instrumentState1.DlsAngleIndex, comp);

                        if (num10 < 0)

                            return num10;

                        if (num10 > 0)

                            return num10;

                        int num11 = this.TemperatureLockIndex.CompareTo((object)instrumentState1.TemperatureLockIndex, comp);

                        if (num11 < 0)

                            return num11;

                        if (num11 > 0)

                            return num11;

                        // Same laser-flag tie-breaker as in the typed CompareTo.
                        return ((this.DisableLaserIndex ? 1 : 0) - (instrumentState1.DisableLaserIndex ? 1 : 0));
                    }
                    else
                        return 1;
                }
                else
                {
                    // Null receiver: a non-null argument sorts after it, and two nulls tie.
                    if ((InstrumentState)obj != null)
                        return -1;

                    return 0;
                }
            }

            /// <summary>
            /// Combines all twelve field hashes into one value, folding from the last field back to
            /// the first. Each step shifts the running value left by 6 and right by 2, adds both
            /// shifted values to the field's hash, then adds a fixed constant. The supplied
            /// comparer hashes the doubles and the array and is passed to each nested type's own
            /// hash method.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;

                    // The running value starts at 0, so the first step depends only on the laser
                    // flag. With the laser disabled it gives the constant plus 1; with it enabled,
                    // the constant plus 0.
                    int num1 = -1640531527 + ((DisableLaserIndex ? 1 : 0) + ((num << 6) + (num >> 2)));

                    int num2 = -1640531527 + (TemperatureLockIndex.GetHashCode(comp) + ((num1 << 6) + (num1 >> 2)));

                    int num3 = -1640531527 + (DlsAngleIndex.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));

                    int num4 = -1640531527 + (AaOverrideIndex.GetHashCode(comp) + ((num3 << 6) + (num3 >> 2)));

                    // The array is hashed by its contents through the F# helper, in line with the
                    // element-wise array equality used by the Equals overloads.
                    int num5 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DaemonConfig[]>(comp, this.DaemonConfigsIndex) + ((num4 << 6) + (num4 >> 2)));

                    int num6 = -1640531527 + (this.CuvetteIdIndex.GetHashCode(comp) + ((num5 << 6) + (num5 >> 2)));

                    int num7 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.AttenuationLevelIndex) + ((num6 << 6) + (num6 >> 2)));

                    int num8 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.DlsAcqPeriodIndex) + ((num7 << 6) + (num7 >> 2)));

                    int num9 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.LaserPowerIndex) + ((num8 << 6) + (num8 >> 2)));

                    int num10 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.CurrentTemperatureIndex) + ((num9 << 6) + (num9 >> 2)));

                    int num11 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.TemperatureRampRateIndex) + ((num10 << 6) + (num10 >> 2)));

                    // The setpoint, which comes first in declared order, is folded in last. A
                    // change in any field alters an intermediate value that every later step
                    // carries forward into the result.
                    return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.TemperatureSetPointIndex) + ((num11 << 6) + (num11 >> 2)));
                }
                else
                {
                    return 0;
                }
            }

            /// <summary>
            /// Hashes with the F# generic equality comparer, so the plain hash applies the same
            /// per-field rules as a structural hash made with that comparer.
            /// </summary>
            public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// Checks the twelve fields in declared order and returns false at the first mismatch.
            /// The doubles are compared with ==, so if both records hold NaN in the same field they
            /// are unequal here. The comparer is used only for the nested types and the array. A
            /// null argument or one of another type gives false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    InstrumentState instrumentState1 = obj as InstrumentState;
                    if (instrumentState1 != null)
                    {
                        if (this.TemperatureSetPointIndex == instrumentState1.TemperatureSetPointIndex)
                        {
                            if (this.TemperatureRampRateIndex == instrumentState1.TemperatureRampRateIndex)
                            {
                                if (this.CurrentTemperatureIndex == instrumentState1.CurrentTemperatureIndex)
                                {
                                    if (this.LaserPowerIndex == instrumentState1.LaserPowerIndex)
                                    {
                                        if (this.DlsAcqPeriodIndex == instrumentState1.DlsAcqPeriodIndex)
                                        {
                                            if (this.AttenuationLevelIndex == instrumentState1.AttenuationLevelIndex)
                                            {
                                                // Nested values receive the comparer through their
                                                // own structural Equals overloads.
                                                CuvetteId cuvetteId = this.CuvetteIdIndex;
                                                CuvetteId cuvetteId1 = instrumentState1.CuvetteIdIndex;
                                                if (cuvetteId.Equals((object)cuvetteId1, comp))
                                                {
                                                    // Array equality uses the supplied comparer on the
                                                    // elements, not the references.
                                                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DaemonConfig[]>(comp, this.DaemonConfigsIndex, instrumentState1.DaemonConfigsIndex))
                                                    {
                                                        AutoAttenuationOverride aaOverrideIndex = this.AaOverrideIndex;
                                                        AutoAttenuationOverride aaOverrideIndex1 = instrumentState1.AaOverrideIndex;
                                                        if (aaOverrideIndex.Equals((object)aaOverrideIndex1, comp))
                                                        {
                                                            DlsAngle dlsAngleIndex = this.DlsAngleIndex;
                                                            DlsAngle dlsAngleIndex1 = instrumentState1.DlsAngleIndex;
                                                            if (dlsAngleIndex.Equals((object)dlsAngleIndex1, comp))
                                                            {
                                                                TemperatureLock temperatureLockIndex = this.TemperatureLockIndex;
                                                                TemperatureLock temperatureLockIndex1 = instrumentState1.TemperatureLockIndex;
                                                                if (temperatureLockIndex.Equals((object)temperatureLockIndex1, comp))

                                                                    return this.DisableLaserIndex == instrumentState1.DisableLaserIndex;
                                                                else
                                                                    return false;
                                                            }
                                                            else
                                                                return false;
                                                        }
                                                        else
                                                            return false;
                                                    }
                                                    else
                                                        return false;
                                                }
                                                else
                                                    return false;
                                            }
                                            else
                                                return false;
                                        }
                                        else
                                            return false;
                                    }
                                    else
                                        return false;
                                }
                                else
                                    return false;
                            }
                            else
                                return false;
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                {
                    // Null receiver: equal only to a null argument.
                    return !(obj != null);
                }
            }

            /// <summary>
            /// Checks the same twelve fields in the same order as the structural overload and stops
            /// at the first mismatch. Unlike that overload, it treats two NaN doubles in the same
            /// field as equal.
            /// </summary>
            public bool Equals(InstrumentState obj)
            {
                if (this != null)
                {
                    if (obj != null)

                    {
                        double Num = TemperatureSetPointIndex;

                        double num = obj.TemperatureSetPointIndex;

                        bool num1;

                        // NaN-aware test: equal values pass. Otherwise, if the receiver's value is
                        // NaN, the only double not equal to itself, the field matches only when
                        // the argument's value is also NaN. For example, NaN against NaN gives
                        // true, NaN against 1.0 gives false, and 1.0 against 2.0 gives false.
                        if (Num == num)

                            num1 = true;

                        else if (Num != Num)

                            num1 = !(num == num);

                        else

                            num1 = false;

                        if (num1)
                        {
                            // The same two locals are reused for the ramp rate and each later
                            // double field, and each field gets the same NaN-aware test.
                            Num = TemperatureRampRateIndex;

                            num = obj.TemperatureRampRateIndex;

                            bool flag;

                            if (Num == num)

                                flag = true;

                            else if (Num != Num)

                                flag = !(num == num);

                            else

                                flag = false;

                            if (flag)
                            {
                                Num = CurrentTemperatureIndex;

                                num = obj.CurrentTemperatureIndex;

                                bool flag1;

                                if (Num == num)

                                    flag1 = true;

                                else if (Num != Num)

                                    flag1 = !(num == num);

                                else

                                    flag1 = false;

                                if (flag1)
                                {
                                    Num = LaserPowerIndex;

                                    num = obj.LaserPowerIndex;

                                    bool num2;

                                    if (Num == num)

                                        num2 = true;

                                    else if (Num != Num)

                                        num2 = !(num == num);

                                    else

                                        num2 = false;

                                    if (num2)
                                    {
                                        Num = DlsAcqPeriodIndex;

                                        num = obj.DlsAcqPeriodIndex;

                                        bool num3;

                                        if (Num == num)

                                            num3 = true;

                                        else if (Num != Num)

                                            num3 = !(num == num);

                                        else

                                            num3 = false;

                                        if (num3)
                                        {
                                            Num = AttenuationLevelIndex;

                                            num = obj.AttenuationLevelIndex;

                                            bool num4;

                                            if (Num == num)

                                                num4 = true;

                                            else if (Num != Num)

                                                num4 = !(num == num);

                                            else

                                                num4 = false;

                                            if (num4)
                                            {
                                                // Nested values use their own typed Equals, with no
                                                // comparer.
                                                if (CuvetteIdIndex.Equals(obj.CuvetteIdIndex))
                                                {
                                                    // The arrays are compared element by element with
                                                    // the F# ER equality helper, under which NaN equals
                                                    // NaN. This matches the NaN handling of the doubles
                                                    // above.
                                                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(DaemonConfigsIndex, obj.DaemonConfigsIndex))
                                                    {
                                                        if (AaOverrideIndex.Equals(obj.AaOverrideIndex))
                                                        {
                                                            if (DlsAngleIndex.Equals(obj.DlsAngleIndex))
                                                            {
                                                                // The laser flag is checked only after all eleven
                                                                // other fields match.
                                                                if (TemperatureLockIndex.Equals(obj.TemperatureLockIndex))

                                                                    return DisableLaserIndex == obj.DisableLaserIndex;
                                                                else
                                                                    return false;
                                                            }
                                                            else
                                                                return false;
                                                        }
                                                        else
                                                            return false;
                                                    }
                                                    else
                                                        return false;
                                                }
                                                else
                                                    return false;
                                            }
                                            else
                                                return false;
                                        }
                                        else
                                            return false;
                                    }
                                    else
                                        return false;
                                }
                                else
                                    return false;
                            }
                            else
                                return false;
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                {
                    // Null receiver: equal only to a null argument.
                    return !(obj != null);
                }
            }

            /// <summary>
            /// The as-cast turns null or any other type into null, which returns false. Any
            /// InstrumentState goes to the typed Equals, so NaN fields compare equal through this
            /// path too, unlike the structural overload with a comparer.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                InstrumentState instrumentState;

                InstrumentState instrumentState1 = obj as InstrumentState;

                if (instrumentState1 != null)

                    instrumentState = instrumentState1;

                else

                    instrumentState = null;

                InstrumentState instrumentState2 = instrumentState;

                if (instrumentState2 != null)

                {
                    return this.Equals(instrumentState2);
                }

                return false;
            }
        }


        [Serializable]

        [CompilationMapping(SourceConstructFlags.RecordType)]

        public sealed partial class DlsReading : IEquatable<DlsReading>, IStructuralEquatable, IComparable<DlsReading>, IComparable, IStructuralComparable

        {
            /// <summary>
            /// The seven values of one reading are stored as doubles in constructor order. As in
            /// InstrumentState, the Index fields are hidden from the debugger and read through the
            /// properties.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]

            internal readonly double TimeIndex;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]

            internal readonly double TemperatureIndex;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]

            internal readonly double DlsIntensityIndex;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]

            internal readonly double N2PressureIndex;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]

            internal readonly double SlsIntensityIndex;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]

            internal readonly double ForwardMonitorIndex;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]

            internal readonly double LaserMonitorIndex;

            /// <summary>
            /// Field numbers 0 to 6 fix each property's position in the record, matching the
            /// constructor's parameter order.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]

            public double time => this.TimeIndex;

            [CompilationMapping(SourceConstructFlags.Field, 1)]

            public double temperature => this.TemperatureIndex;

            [CompilationMapping(SourceConstructFlags.Field, 2)]

            public double dlsIntensity => this.DlsIntensityIndex;

            [CompilationMapping(SourceConstructFlags.Field, 3)]

            public double n2Pressure => this.N2PressureIndex;

            [CompilationMapping(SourceConstructFlags.Field, 4)]

            public double slsIntensity => this.SlsIntensityIndex;

            [CompilationMapping(SourceConstructFlags.Field, 5)]

            public double forwardMonitor => this.ForwardMonitorIndex;

            [CompilationMapping(SourceConstructFlags.Field, 6)]

            public double laserMonitor => this.LaserMonitorIndex;

            /// <summary>
            /// Stores each value as given, with no range or NaN checks.
            /// </summary>
            public DlsReading(double time, double temperature, double dlsIntensity, double n2Pressure, double slsIntensity, double forwardMonitor, double laserMonitor)
            {
                this.TimeIndex = time;
                this.TemperatureIndex = temperature;
                this.DlsIntensityIndex = dlsIntensity;
                this.N2PressureIndex = n2Pressure;
                this.SlsIntensityIndex = slsIntensity;
                this.ForwardMonitorIndex = forwardMonitor;
                this.LaserMonitorIndex = laserMonitor;
            }

            /// <summary>
            /// Formats the reading with the F# %A structured printer and the + flag, the same way
            /// InstrumentState does.
            /// </summary>
            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DlsReading, string>, Unit, string, string>("%+A")).Invoke(this);
        }

    }
}
