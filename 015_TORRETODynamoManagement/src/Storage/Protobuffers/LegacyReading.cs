/*
 * Converts legacy DLS acquisitions and ELS data between protocol-buffer messages and the core
 * measurement types. P2D turns a LegacyDlsAcquisition into a DlsAcquisition by looking up the
 * acquisition's instrument-state id in a list of instrument-state messages, while D2P goes the
 * other way using a map from instrument state to id. That map must yield the same ids that the
 * state messages carry, or a later P2D lookup falls back to the default state. Timestamps travel
 * as "yyyyMMddTHHmmss" strings under the invariant culture both ways, so a round trip keeps whole
 * seconds only. Conversion of single readings and instrument states is handed to Reading and
 * Instrument. RehydrationLegacyElsData is an immutable six-field record with structural equality,
 * hashing and ordering.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Google.Protobuf.Collections;
using TORRETO.Dynamo.ProtocolBuffers.Instrument;
using TORRETO.Dynamo.ProtocolBuffers.Readings;
using TORRETO.FsUtilities;
using static TORRETO.DynamoCore.Common.Measurements;
using ProtoInstrumentState = TORRETO.Dynamo.ProtocolBuffers.Instrument.InstrumentState;
using ProtoDlsReading = TORRETO.Dynamo.ProtocolBuffers.Readings.DlsReading;
using ProtoElectrodeInfo = TORRETO.Dynamo.ProtocolBuffers.Readings.ElectrodeInfo;
using ElsReading = TORRETO.Dynamo.ProtocolBuffers.Readings.ElsReading;
using ElsFrequencies = TORRETO.Dynamo.ProtocolBuffers.Readings.ElsFrequencies;
using InstrumentState = TORRETO.DynamoCore.Common.Measurements.InstrumentState;
using DlsReading = TORRETO.DynamoCore.Common.Measurements.DlsReading;
using ElectrodeInfo = TORRETO.DynamoCore.Common.Measurements.ElectrodeInfo;
using DlsAcquisition = TORRETO.DynamoCore.Common.Measurements.DlsAcquisition;
using ElsEFieldMode = TORRETO.DynamoCore.Common.Measurements.ElsEFieldMode;

namespace TORRETO.Dynamo.Management.Storage.Protobuffers {
    public static partial class LegacyReading {
        public static partial class P2D {
            /// <summary>
            /// Builds the core acquisition in four steps: parse the timestamp, resolve the
            /// instrument state by id, map every DLS reading through Reading.P2D.extractReading,
            /// and copy the ACF values into an array.
            /// </summary>
            public static DlsAcquisition extractLegacyAcquisition(
                LegacyDlsAcquisition acq, FSharpList<ProtoInstrumentState> instStates)
            {
                // The string must be exactly eight date digits, a literal 'T' and six time digits.
                // Any other shape throws, so one malformed timestamp fails the whole conversion
                // rather than being skipped.
                var timestamp = DateTime.ParseExact(
                    acq.Timestamp,
                    "yyyyMMddTHHmmss",
                    System.Globalization.CultureInfo.InvariantCulture);

                // Get the instrument state associated with this measurement.
                var instStateOpt = ListModule.TryFind(FuncConvert.FromFunc<ProtoInstrumentState, bool>(instState =>
                    instState.Id == acq.InstrumentStateId), instStates);
                InstrumentState instState;
                // An F# option holding no value is null at run time, so null here means no state
                // in the list carries this id. If several states share the id, TryFind returns the
                // first one in list order.
                if (instStateOpt != null) {
                    var instStateX = instStateOpt;
                    // Only the matched message is converted, so the other states in the list are
                    // never parsed for this acquisition.
                    instState = Instrument.P2D.extractInstrumentState(instStateX.Value);
                } else {
                    // A missing state does not fail the load; the acquisition still comes back,
                    // but with the shared default state.
                    instState = defaultInstrumentState;
                }

                // Get the DLS readings.
                RepeatedField<ProtoDlsReading> dlsReadings = acq.DlsReadings;
                // Map keeps the order of the repeated field, and an empty field yields an empty F#
                // list.
                var dlsReadingList = ListModule.Map(
                    FuncConvert.FromFunc<ProtoDlsReading, DlsReading>(Reading.P2D.extractReading),
                    SeqModule.ToList(dlsReadings));

                // ArrayModule.OfSeq below builds an array from these values in their stored order.
                RepeatedField<double> acf = acq.Acf;

                // Argument order matters for the constructor: timestamp, state, readings, ACF,
                // then the auto-attenuation failure flag taken straight from the message.
                return new DlsAcquisition(
                    timestamp,
                    instState,
                    dlsReadingList,
                    ArrayModule.OfSeq(acf),
                    acq.AutoAttenFailed);
            }

            /// <summary>
            /// Immutable record: the e-field mode, mobility data and radius data are optional,
            /// while conductivity, electrode info and the saturation flag are always present.
            /// Equality, hashing and ordering all work field by field over these six values.
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.RecordType)]
            public sealed class RehydrationLegacyElsData : IEquatable<RehydrationLegacyElsData>, IStructuralEquatable, IComparable<RehydrationLegacyElsData>, IComparable, IStructuralComparable
            {
                /// <summary>
                /// Backing fields are assigned only in the constructor. They are internal so the
                /// comparison helpers in P2D can read both operands directly.
                /// </summary>
                internal FSharpOption<Reading.P2D.RehydrationElsEFieldMode> _eFieldMode;
                internal double _conductivity;
                internal ElectrodeInfo _electrodeInfo;
                internal FSharpOption<Reading.P2D.RehydrationElsReadingsData> _mobilityData;
                internal FSharpOption<Reading.P2D.RehydrationElsReadingsData> _radiusData;
                internal bool _elsDetectorIsSaturated;
                /// <summary>
                /// The index on each mapping attribute gives the field's position in the record,
                /// which fixes the order used when the record is printed.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0)]
                public FSharpOption<Reading.P2D.RehydrationElsEFieldMode> eFieldMode => this._eFieldMode;
                [CompilationMapping(SourceConstructFlags.Field, 1)]
                public double conductivity => this._conductivity;
                [CompilationMapping(SourceConstructFlags.Field, 2)]
                public ElectrodeInfo electrodeInfo => this._electrodeInfo;
                [CompilationMapping(SourceConstructFlags.Field, 3)]
                public FSharpOption<Reading.P2D.RehydrationElsReadingsData> mobilityData => this._mobilityData;
                [CompilationMapping(SourceConstructFlags.Field, 4)]
                public FSharpOption<Reading.P2D.RehydrationElsReadingsData> radiusData => this._radiusData;
                [CompilationMapping(SourceConstructFlags.Field, 5)]
                public bool elsDetectorIsSaturated => this._elsDetectorIsSaturated;
                public RehydrationLegacyElsData(FSharpOption<Reading.P2D.RehydrationElsEFieldMode> eFieldMode, double conductivity, ElectrodeInfo electrodeInfo, FSharpOption<Reading.P2D.RehydrationElsReadingsData> mobilityData, FSharpOption<Reading.P2D.RehydrationElsReadingsData> radiusData, bool elsDetectorIsSaturated)
                {
                    this._eFieldMode = eFieldMode;
                    this._conductivity = conductivity;
                    this._electrodeInfo = electrodeInfo;
                    this._mobilityData = mobilityData;
                    this._radiusData = radiusData;
                    this._elsDetectorIsSaturated = elsDetectorIsSaturated;
                }

                public override string ToString()
                {
                    // "%+A" prints the record with its field names alongside their values.
                    return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RehydrationLegacyElsData,string>,Unit,string,string,RehydrationLegacyElsData>("%+A")).Invoke(this);
                }

                /// <summary>
                /// Orders records by eFieldMode first, using the generic comparer. Only when that
                /// gives zero does compareRemaining decide on the other fields. A non-null record
                /// sorts after a null argument, returning 1.
                /// </summary>
                public int CompareTo(RehydrationLegacyElsData obj)
                {
                    if (this != null)
                    {
                        if (obj != null)
                        {
                            var num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, this._eFieldMode, obj._eFieldMode);
                            bool flag;
                            // flag is true for any nonzero result, so a difference in the first
                            // field settles the order without looking at the rest.
                            if (num < 0)
                            {
                                flag = true;
                            }
                            else
                            {
                                if (num > 0)
                                {
                                    flag = true;
                                }
                                else
                                {
                                    flag = false;
                                }
                            }
                            if (flag)
                            {
                                return num;
                            }
                            return LegacyReading.P2D.compareRemaining(this, obj, null);
                        }
                        return 1;
                    }
                    if (obj == null)
                    {
                        return 0;
                    }
                    return -1;
                }

                /// <summary>
                /// Casting to the record type throws InvalidCastException for any other type; a
                /// null argument passes the cast and compares as described above.
                /// </summary>
                public int CompareTo(object obj)
                {
                    return this.CompareTo((RehydrationLegacyElsData)obj);
                }

                /// <summary>
                /// Same ordering as the typed overload, but the caller's comparer is used for
                /// eFieldMode and passed on to compareRemainingWith, so the whole comparison
                /// follows that comparer.
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    var obj2 = (RehydrationLegacyElsData)obj;
                    if (this != null)
                    {
                        if ((RehydrationLegacyElsData)obj != null)
                        {
                            var num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this._eFieldMode, obj2._eFieldMode);
                            bool flag;
                            if (num < 0)
                            {
                                flag = true;
                            }
                            else
                            {
                                if (num > 0)
                                {
                                    flag = true;
                                }
                                else
                                {
                                    flag = false;
                                }
                            }
                            if (flag)
                            {
                                return num;
                            }
                            return LegacyReading.P2D.compareRemainingWith(comp, this, obj2, null);
                        }
                        return 1;
                    }
                    if ((RehydrationLegacyElsData)obj == null)
                    {
                        return 0;
                    }
                    return -1;
                }

                /// <summary>
                /// Folds the field hashes in reverse declaration order, starting from the
                /// saturation flag. Each step computes constant + fieldHash + (num &lt;&lt; 6) +
                /// (num &gt;&gt; 2). For example, the first step starts from num = 0, so a
                /// saturated record gives -1640531527 + 1 = -1640531526 before the radius data is
                /// mixed in.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    if (this != null)
                    {
                        var num = 0;
                        num = 
                            -1640531527 + 
                            ((this._elsDetectorIsSaturated ? 1 : 0) + ((num << 6) + (num >> 2)));
                        num = 
                            -1640531527 + (
                            LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this._radiusData) + ((num << 6) + (num >> 2)));
                        num = 
                            -1640531527 + (
                            LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this._mobilityData) + ((num << 6) + (num >> 2)));
                        // Electrode info supplies its own structural hash, and the same comparer
                        // is passed through to it.
                        num = 
                            -1640531527 + (
                            this._electrodeInfo.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        num = 
                            -1640531527 + (
                            LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this._conductivity) + ((num << 6) + (num >> 2)));
                        num =
                            -1640531527 + (
                            LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this._eFieldMode) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                    return 0;
                }

                /// <summary>
                /// Uses the generic equality comparer, so the default hash agrees with
                /// comparer-based Equals for ordinary field values.
                /// </summary>
                public override int GetHashCode()
                {
                    return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// Checks fields in declaration order and returns false at the first mismatch.
                /// Conductivity is compared with plain ==, so under this overload two records whose
                /// conductivity is NaN are unequal.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    if (this != null)
                    {
                        var rehydrationLegacyElsData = obj as RehydrationLegacyElsData;
                        if (rehydrationLegacyElsData != null)
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this._eFieldMode, rehydrationLegacyElsData._eFieldMode))
                            {
                                if (this._conductivity == rehydrationLegacyElsData._conductivity)
                                {
                                    var o = this._electrodeInfo;
                                    var y = rehydrationLegacyElsData._electrodeInfo;
                                    if (o.Equals(y, comp))
                                    {
                                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this._mobilityData, rehydrationLegacyElsData._mobilityData))
                                        {
                                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this._radiusData, rehydrationLegacyElsData._radiusData))
                                            {
                                                return this._elsDetectorIsSaturated == rehydrationLegacyElsData._elsDetectorIsSaturated;
                                            }
                                            return false;
                                        }
                                        return false;
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return obj == null;
                }

                /// <summary>
                /// Typed equality with the same field order, but conductivity uses the NaN-aware
                /// check below, and the option fields use the ER intrinsic rather than a passed-in
                /// comparer.
                /// </summary>
                public bool Equals(RehydrationLegacyElsData obj)
                {
                    if (this != null)
                    {
                        if (obj != null)
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this._eFieldMode, obj._eFieldMode))
                            {
                                var num = this._conductivity;
                                var num2 = obj._conductivity;
                                bool flag;
                                // A NaN conductivity counts as equal to another NaN. For example,
                                // with NaN and NaN, == is false, IsNaN(num) is true and flag
                                // becomes IsNaN(num2), which is true. With 1.0 and NaN, flag is
                                // false.
                                if (num == num2)
                                {
                                    flag = true;
                                }
                                else
                                {
                                    if (double.IsNaN(num))
                                    {
                                        flag = double.IsNaN(num2);
                                    }
                                    else
                                    {
                                        flag = false;
                                    }
                                }
                                if (flag)
                                {
                                    if (this._electrodeInfo.Equals(obj._electrodeInfo))
                                    {
                                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this._mobilityData, obj._mobilityData))
                                        {
                                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this._radiusData, obj._radiusData))
                                            {
                                                return this._elsDetectorIsSaturated == obj._elsDetectorIsSaturated;
                                            }
                                            return false;
                                        }
                                        return false;
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return obj == null;
                }

                /// <summary>
                /// Delegates to the typed Equals, so NaN conductivities compare equal here. Null or
                /// any other type gives false.
                /// </summary>
                public override bool Equals(object obj)
                {
                    var rehydrationLegacyElsData = obj as RehydrationLegacyElsData;
                    if (rehydrationLegacyElsData != null)
                    {
                        return this.Equals(rehydrationLegacyElsData);
                    }
                    return false;
                }
            }
        }

        public static class D2P {
            /// <summary>
            /// The map indexer throws KeyNotFoundException when the acquisition's state is not a
            /// key. Every instrument state must therefore be registered in instStateMap before its
            /// acquisitions are converted.
            /// </summary>
            public static LegacyDlsAcquisition makeLegacyAcquisition(
                FSharpMap<InstrumentState,int> instStateMap,
                DlsAcquisition acq)
            {
                // Uses the same format and culture that P2D parses, so sub-second parts of the
                // timestamp are dropped.
                var readings = new LegacyDlsAcquisition {
                    Timestamp = acq.timestamp.ToString("yyyyMMddTHHmmss", System.Globalization.CultureInfo.InvariantCulture),
                    InstrumentStateId = instStateMap[acq.instState]
                };

                // Appends every ACF value in order to the message's repeated field.
                readings.Acf.Add(acq.acf);

                // Each reading goes through Reading.D2P.makeReading, and the list order is kept in
                // the repeated field.
                readings.DlsReadings.Add(
                    ListModule.Map(FuncConvert.FromFunc<DlsReading, ProtoDlsReading>(Reading.D2P.makeReading), acq.dlsReadings));

                return readings;
            }

            /// <summary>
            /// Builds the legacy ELS message from measurement results, stripping units so that only
            /// raw doubles are stored. The e-field amplitude and the mobility block are written
            /// only when present, while conductivity and electrode info are always written.
            /// </summary>
            public static LegacyElsData makeLegacyEls(ElsDataAndResults elsDNR)
            {
                var elsData = new LegacyElsData();

                // ?.Value is null when no e-field mode is set. In that case, and for any mode
                // other than the two cases below, neither the voltage nor the current field is
                // assigned.
                switch (elsDNR.eFieldMode?.Value)
                {
                    case ElsEFieldMode.ConstantVoltage e:
                        elsData.ConstantVoltageV = MeasurementUnits.stripUnits(e.voltageAmplitude); break;
                    case ElsEFieldMode.ConstantCurrent e:
                        elsData.ConstantCurrentMAmps = MeasurementUnits.stripUnits(e.currentAmplitude); break;
                }

                // Conductivity is always written. Its unit is dropped, so the reader must know
                // which unit was used.
                elsData.Conductivity = MeasurementUnits.stripUnits(elsDNR.conductivity);

                // The property pattern matches only when the option holds a value, binding the
                // mobility data. Without it, neither the frequencies nor the readings are written.
                if (elsDNR.mobilityData is { Value: var mobilityData })
                {
                    // The frequency axis is stored as a start value, an increment and a count. The
                    // count is cast to uint, so a negative number would not survive as written.
                    elsData.MobilityFrequencies = new ElsFrequencies {
                        Start = MeasurementUnits.stripUnits(mobilityData.frequencies.start),
                        Increment = MeasurementUnits.stripUnits(mobilityData.frequencies.increment),
                        Length = (uint) mobilityData.frequencies.number
                    };

                    // AddRange enumerates the local iterator at once, so every reading is
                    // converted here, in order.
                    elsData.Readings.AddRange(MakeElsReadings());

                    // A lazy iterator that converts each core ELS reading with
                    // Reading.D2P.makeElsReading as AddRange pulls it.
                    IEnumerable<ElsReading> MakeElsReadings()
                    {
                        IEnumerator<TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading> enumerator = ((IEnumerable<TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading>) mobilityData.readings)
                           .GetEnumerator();

                        while (enumerator.MoveNext())
                              yield return Reading.D2P.makeElsReading(enumerator.Current);

                        // The enumerator is disposed once the loop has run past the last reading.
                        Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose(enumerator);
                    }
                }

                // Distance and area lose their units; phaseFactor carries none and is copied as it
                // is.
                elsData.ElectrodeInfo = new ProtoElectrodeInfo {
                    DistanceCm = MeasurementUnits.stripUnits(elsDNR.electrodeInfo.distance),
                    AreaCm2 = MeasurementUnits.stripUnits(elsDNR.electrodeInfo.area),
                    PhaseFactor = elsDNR.electrodeInfo.phaseFactor
                };
                
                return elsData;
            }
        }
    }
}
