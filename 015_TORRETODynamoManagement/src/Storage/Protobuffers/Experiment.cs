/*
 * Converts experiment records between the protocol-buffer ExperimentInfo message and two immutable
 * record types, and gives those records value equality and hashing, plus ordering for the
 * rehydration record. Reading starts at extractExperimentInfo, which resolves the cuvette-or-plate
 * user parameters and then calls makeRehydrationInfo to gather instrument, metadata and timestamp
 * fields into an ExperimentInfoRehydrationInfo. Writing takes a MakeExperimentInfoProps, and
 * makeExperimentInfo fills a new ExperimentInfo using the same timestamp pattern and the same
 * user-parameter oneof that the reading side inspects. The static helpers in each module hold the
 * field-by-field comparison, equality and hash bodies, and the record members delegate to them. A
 * field added to a record must therefore be added to those helpers too.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using InstrumentConstants = TORRETO.DynamoCore.Instrument.InstrumentConstants;
using InstrumentType = TORRETO.DynamoCore.Instrument.Info.Types.InstrumentType;
using MeasurementUserParameters = TORRETO.DynamoCore.Common.UserParameters.MeasurementUserParameters;
using CuvetteUserParameters = TORRETO.DynamoCore.Common.UserParameters.CuvetteUserParameters;
using PlateUserParameters = TORRETO.DynamoCore.Common.UserParameters.PlateUserParameters;
using ExperimentInfo = TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo;
using ExperimentMetaInfo = TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentMetaInfo;

namespace TORRETO.Dynamo.Management.Storage.Protobuffers
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class Experiment
    {
        [CompilationMapping(SourceConstructFlags.Module)]
        public static partial class P2D
        {
            /// <summary>
            /// Second half of the default ordering, reached from CompareFromInstrumentName once
            /// instrument name, type, network name and serial number tie. It compares
            /// firmwareVersion, userParameters, operator, comments and timestamp in that order and
            /// returns the first nonzero result, so earlier keys dominate. For example, if the
            /// firmware comparison gives -1, the method returns -1 even when the comments differ.
            /// unitVar carries no value, and callers pass null.
            /// </summary>
            internal static int CompareFromFirmwareVersion(ExperimentInfoRehydrationInfo _this, ExperimentInfoRehydrationInfo obj, Unit unitVar)
            {
                int result;
                // F#'s generic comparer is what the nested firmware and user-parameter values
                // receive here, rather than a comparer supplied by a caller.
                IComparer genericComparer = (IComparer)LanguagePrimitives.GenericComparer;
                InstrumentConstants.FirmwareVersions firmwareVersion = _this.firmwareVersion;
                InstrumentConstants.FirmwareVersions firmwareVersion2 = obj.firmwareVersion;
                result = firmwareVersion.CompareTo(firmwareVersion2, genericComparer);
                if (result < 0)
                {
                    return result;
                }
                if (result > 0)
                {
                    return result;
                }
                genericComparer = (IComparer)LanguagePrimitives.GenericComparer;
                int num;
                MeasurementUserParameters userParameters = _this.userParameters;
                MeasurementUserParameters userParameters2 = obj.userParameters;
                num = userParameters.CompareTo(userParameters2, genericComparer);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                // Ordinal comparison orders by UTF-16 code unit and ignores culture. A null string
                // sorts before any non-null string, and two nulls compare equal.
                int num2 = string.CompareOrdinal(_this.@operator, obj.@operator);
                if (num2 < 0)
                {
                    return num2;
                }
                if (num2 > 0)
                {
                    return num2;
                }
                int num3 = string.CompareOrdinal(_this.comments, obj.comments);
                if (num3 < 0)
                {
                    return num3;
                }
                if (num3 > 0)
                {
                    return num3;
                }
                // The timestamp is the last key and is an F# option, so generic comparison handles
                // None, which sorts before any Some value.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DateTime>>((IComparer)LanguagePrimitives.GenericComparer, _this.timestamp, obj.timestamp);
            }

            /// <summary>
            /// Instrument-level keys of the default ordering: instrumentName, instrumentType,
            /// networkName and serialNumber, each returning early on the first difference, after
            /// which the remaining fields go through CompareFromFirmwareVersion. Every string key
            /// is ordinal, so "a" sorts after "B" because code unit 97 is greater than 66.
            /// </summary>
            internal static int CompareFromInstrumentName(ExperimentInfoRehydrationInfo _this, ExperimentInfoRehydrationInfo obj, Unit unitVar)
            {
                int result;
                IComparer genericComparer = (IComparer)LanguagePrimitives.GenericComparer;
                result = string.CompareOrdinal(_this.instrumentName, obj.instrumentName);
                if (result < 0)
                {
                    return result;
                }
                if (result > 0)
                {
                    return result;
                }
                int num;
                InstrumentType instrumentType = _this.instrumentType;
                InstrumentType instrumentType2 = obj.instrumentType;
                // InstrumentType is ordered by its own CompareTo, with no comparer argument.
                num = instrumentType.CompareTo(instrumentType2);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                int num2 = string.CompareOrdinal(_this.networkName, obj.networkName);
                if (num2 < 0)
                {
                    return num2;
                }
                if (num2 > 0)
                {
                    return num2;
                }
                int num3 = string.CompareOrdinal(_this.serialNumber, obj.serialNumber);
                if (num3 < 0)
                {
                    return num3;
                }
                if (num3 > 0)
                {
                    return num3;
                }
                // All four instrument keys tie, so the ordering continues with the
                // firmware-version keys.
                return CompareFromFirmwareVersion(_this, obj, null);
            }

            /// <summary>
            /// Same key order and early-return rule as CompareFromFirmwareVersion, but the caller's
            /// comparer is threaded to firmwareVersion, userParameters and timestamp in place of
            /// F#'s generic comparer. String keys still use ordinal comparison whatever comp is.
            /// This is the tail of the comparer-based ordering that the IStructuralComparable
            /// CompareTo uses.
            /// </summary>
            internal static int CompareFromFirmwareVersionWith(IComparer comp, ExperimentInfoRehydrationInfo _this, ExperimentInfoRehydrationInfo objTemp, Unit unitVar)
            {
                int result;
                InstrumentConstants.FirmwareVersions firmwareVersion = _this.firmwareVersion;
                InstrumentConstants.FirmwareVersions firmwareVersion2 = objTemp.firmwareVersion;
                result = firmwareVersion.CompareTo(firmwareVersion2, comp);
                if (result < 0)
                {
                    return result;
                }
                if (result > 0)
                {
                    return result;
                }
                int num;
                MeasurementUserParameters userParameters = _this.userParameters;
                MeasurementUserParameters userParameters2 = objTemp.userParameters;
                num = userParameters.CompareTo(userParameters2, comp);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                int num2 = string.CompareOrdinal(_this.@operator, objTemp.@operator);
                if (num2 < 0)
                {
                    return num2;
                }
                if (num2 > 0)
                {
                    return num2;
                }
                int num3 = string.CompareOrdinal(_this.comments, objTemp.comments);
                if (num3 < 0)
                {
                    return num3;
                }
                if (num3 > 0)
                {
                    return num3;
                }
                // The caller's comparer decides the timestamp, including how None and Some are
                // ordered.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DateTime>>(comp, _this.timestamp, objTemp.timestamp);
            }

            /// <summary>
            /// Comparer-based counterpart of CompareFromInstrumentName. n is a result the caller
            /// has already computed: any positive n is returned at once, so a decision made by an
            /// earlier key is kept. Otherwise the instrument keys decide. For example, n = 1
            /// returns 1 without reading any field, while n = 0 goes on to compare instrumentName
            /// ordinally.
            /// </summary>
            internal static int CompareFromInstrumentNameWith(IComparer comp, ExperimentInfoRehydrationInfo _this, ExperimentInfoRehydrationInfo objTemp, int n, Unit unitVar)
            {
                if (n > 0)
                {
                    return n;
                }
                int num = string.CompareOrdinal(_this.instrumentName, objTemp.instrumentName);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                int n2;
                InstrumentType instrumentType = _this.instrumentType;
                InstrumentType instrumentType2 = objTemp.instrumentType;
                n2 = instrumentType.CompareTo(instrumentType2);
                if (n2 < 0)
                {
                    return n2;
                }
                if (n2 > 0)
                {
                    return n2;
                }
                int num2 = string.CompareOrdinal(_this.networkName, objTemp.networkName);
                if (num2 < 0)
                {
                    return num2;
                }
                if (num2 > 0)
                {
                    return num2;
                }
                int num3 = string.CompareOrdinal(_this.serialNumber, objTemp.serialNumber);
                if (num3 < 0)
                {
                    return num3;
                }
                if (num3 > 0)
                {
                    return num3;
                }
                // Instrument keys tie, so comp is passed on for the firmware, user-parameter and
                // timestamp keys.
                return CompareFromFirmwareVersionWith(comp, _this, objTemp, null);
            }

            /// <summary>
            /// Structural hash of all fifteen record fields, used by both GetHashCode overloads.
            /// Fields are mixed in reverse declaration order, timestamp first and version last.
            /// Each step sets num to C + (h + ((num &lt;&lt; 6) + (num &gt;&gt; 2))), where C is
            /// the fixed constant shown and h is the field's hash. Because every step shifts the
            /// previous total, order matters: moving a value to a different field usually changes
            /// the result.
            /// </summary>
            internal static int HashFields(IEqualityComparer comp, ExperimentInfoRehydrationInfo _this, Unit unitVar)
            {
                int num = 0;
                // First step, with num = 0: both shifts give 0, so num becomes C plus the
                // timestamp's hash from the F# generic hasher.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _this.timestamp) + ((num << 6) + (num >> 2)));
                int num2 = -1640531527;
                string comments = _this.comments;
                int num3;
                // A null string contributes 0 instead of throwing. string.GetHashCode ignores
                // comp, so the comparer only affects the non-string fields.
                if (comments != null)
                {
                    num3 = comments.GetHashCode();
                }
                else
                {
                    num3 = 0;
                }
                // Worked step: if num were 5 before this line, (5 << 6) = 320 and (5 >> 2) = 1, so
                // the new num is C + comments-hash + 321.
                num = num2 + (num3 + ((num << 6) + (num >> 2)));
                int num5 = -1640531527;
                comments = _this.@operator;
                int num6;
                if (comments != null)
                {
                    num6 = comments.GetHashCode();
                }
                else
                {
                    num6 = 0;
                }
                num = num5 + (num6 + ((num << 6) + (num >> 2)));
                // userParameters and firmwareVersion are hashed through their own GetHashCode
                // overloads that take comp, so the caller's comparer reaches their contents.
                num = -1640531527 + (_this.userParameters.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (_this.firmwareVersion.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                int num7 = -1640531527;
                comments = _this.serialNumber;
                int num8;
                if (comments != null)
                {
                    num8 = comments.GetHashCode();
                }
                else
                {
                    num8 = 0;
                }
                num = num7 + (num8 + ((num << 6) + (num >> 2)));
                int num9 = -1640531527;
                comments = _this.networkName;
                int num10;
                if (comments != null)
                {
                    num10 = comments.GetHashCode();
                }
                else
                {
                    num10 = 0;
                }
                num = num9 + (num10 + ((num << 6) + (num >> 2)));
                num = -1640531527 + (_this.instrumentType.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                int num11 = -1640531527;
                comments = _this.instrumentName;
                int num12;
                if (comments != null)
                {
                    num12 = comments.GetHashCode();
                }
                else
                {
                    num12 = 0;
                }
                num = num11 + (num12 + ((num << 6) + (num >> 2)));
                num = -1640531527 + (_this.slsConstants.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _this.elsConstants) + ((num << 6) + (num >> 2)));
                // dlsDelayTimes is an array. The F# generic hasher works over its elements, not
                // its reference, which matches the element-wise equality used for this field.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _this.dlsDelayTimes) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (_this.dlsAngles.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _this.wavelength) + ((num << 6) + (num >> 2)));
                // version is an int and is added directly as its own hash.
                num = -1640531527 + (_this.version + ((num << 6) + (num >> 2)));
                return num;
            }

            /// <summary>
            /// Second half of EqualsWith. It checks instrumentType, networkName, serialNumber,
            /// firmwareVersion, userParameters, operator, comments and timestamp, stopping at the
            /// first mismatch. Nested values get the caller's comparer. Strings use ordinal
            /// string.Equals, where two nulls are equal and null never equals a non-null string.
            /// </summary>
            internal static bool EqualsFromInstrumentTypeWith(ExperimentInfoRehydrationInfo _this, ExperimentInfoRehydrationInfo that, IEqualityComparer comp, Unit unitVar)
            {
                InstrumentType instrumentType = _this.instrumentType;
                InstrumentType instrumentType2 = that.instrumentType;
                if (instrumentType.Equals(instrumentType2, comp))
                {
                    if (string.Equals(_this.networkName, that.networkName))
                    {
                        if (string.Equals(_this.serialNumber, that.serialNumber))
                        {
                            InstrumentConstants.FirmwareVersions firmwareVersion = _this.firmwareVersion;
                            InstrumentConstants.FirmwareVersions firmwareVersion2 = that.firmwareVersion;
                            if (firmwareVersion.Equals(firmwareVersion2, comp))
                            {
                                MeasurementUserParameters userParameters = _this.userParameters;
                                MeasurementUserParameters userParameters2 = that.userParameters;
                                if (userParameters.Equals(userParameters2, comp))
                                {
                                    if (string.Equals(_this.@operator, that.@operator))
                                    {
                                        if (string.Equals(_this.comments, that.comments))
                                        {
                                            // Timestamp equality uses the caller's comparer: None
                                            // matches only None, and Some values match when comp
                                            // considers the DateTimes equal.
                                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _this.timestamp, that.timestamp);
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
                return false;
            }

            /// <summary>
            /// IStructuralEquatable equality. Anything that is not an
            /// ExperimentInfoRehydrationInfo, null included, is unequal. This method checks version
            /// through instrumentName, and EqualsFromInstrumentTypeWith checks the rest. Together
            /// they cover the same fifteen fields that HashFields mixes, so the hash and this
            /// equality look at the same data.
            /// </summary>
            internal static bool EqualsWith(ExperimentInfoRehydrationInfo _this, object obj, IEqualityComparer comp, Unit unitVar)
            {
                if (obj is ExperimentInfoRehydrationInfo)
                {
                    ExperimentInfoRehydrationInfo experimentInfoRehydrationInfo = (ExperimentInfoRehydrationInfo)obj;
                    if (_this.version == experimentInfoRehydrationInfo.version)
                    {
                        // Plain double == is used, so a NaN wavelength is unequal to every value,
                        // another NaN included.
                        if (_this.wavelength == experimentInfoRehydrationInfo.wavelength)
                        {
                            InstrumentConstants.DlsAngles dlsAngles = _this.dlsAngles;
                            InstrumentConstants.DlsAngles dlsAngles2 = experimentInfoRehydrationInfo.dlsAngles;
                            if (dlsAngles.Equals(dlsAngles2, comp))
                            {
                                // The delay-time arrays are compared through comp, element by
                                // element, so two distinct arrays with equal contents can match.
                                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _this.dlsDelayTimes, experimentInfoRehydrationInfo.dlsDelayTimes))
                                {
                                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _this.elsConstants, experimentInfoRehydrationInfo.elsConstants))
                                    {
                                        InstrumentConstants.SlsConstants slsConstants = _this.slsConstants;
                                        InstrumentConstants.SlsConstants slsConstants2 = experimentInfoRehydrationInfo.slsConstants;
                                        if (slsConstants.Equals(slsConstants2, comp))
                                        {
                                            if (string.Equals(_this.instrumentName, experimentInfoRehydrationInfo.instrumentName))
                                            {
                                                return EqualsFromInstrumentTypeWith(_this, experimentInfoRehydrationInfo, comp, null);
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
                    return false;
                }
                return false;
            }

            /// <summary>
            /// Tail of the typed Equals. It checks slsConstants through timestamp in declaration
            /// order, using each type's default equality and no comparer. Timestamp uses F#'s ER
            /// equality: None equals None, and two Some values are equal when their DateTimes are
            /// equal, which compares ticks and ignores Kind.
            /// </summary>
            internal static bool EqualsFromSlsConstants(ExperimentInfoRehydrationInfo _this, ExperimentInfoRehydrationInfo obj, Unit unitVar)
            {
                if (_this.slsConstants.Equals(obj.slsConstants))
                {
                    if (string.Equals(_this.instrumentName, obj.instrumentName))
                    {
                        if (_this.instrumentType.Equals(obj.instrumentType))
                        {
                            if (string.Equals(_this.networkName, obj.networkName))
                            {
                                if (string.Equals(_this.serialNumber, obj.serialNumber))
                                {
                                    if (_this.firmwareVersion.Equals(obj.firmwareVersion))
                                    {
                                        if (_this.userParameters.Equals(obj.userParameters))
                                        {
                                            if (string.Equals(_this.@operator, obj.@operator))
                                            {
                                                if (string.Equals(_this.comments, obj.comments))
                                                {
                                                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_this.timestamp, obj.timestamp);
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
                        return false;
                    }
                    return false;
                }
                return false;
            }

            /// <summary>
            /// Builds the rehydration record from an ExperimentInfo whose user parameters the
            /// caller has already extracted. Instrument sub-fields go through the Instrument.P2D
            /// extractors, missing metadata becomes empty strings, and the timestamp is parsed.
            /// expInfo.Instrument is read on most lines with no null check, so the message is
            /// expected to carry an instrument.
            /// </summary>
            internal static ExperimentInfoRehydrationInfo makeRehydrationInfo(ExperimentInfo expInfo, InstrumentConstants.SlsConstants slsConstants, MeasurementUserParameters userParameters)
            {
                int version = expInfo.Version;
                double wavelength = global::TORRETO.FsUtilities.MeasurementUnits.addUnits(expInfo.Instrument.Wavelength);
                InstrumentConstants.DlsAngles dlsAngles = Instrument.P2D.extractDlsAngles(expInfo.Instrument);
                double[] dlsDelayTimes = Instrument.P2D.extractDlsDelayTimes(expInfo.Instrument);
                FSharpOption<InstrumentConstants.ElsConstants> elsConstants;
                // A missing ElsConstants submessage reads as null and is stored as None; a present
                // one is stored as Some of the extracted constants.
                if (expInfo.Instrument.ElsConstants != null)
                {
                    elsConstants = new FSharpOption<InstrumentConstants.ElsConstants>(Instrument.P2D.extractElsConstants(expInfo.Instrument.ElsConstants));
                }
                else
                {
                    elsConstants = null;
                }

                // The instrument's Model string is the value the record stores as instrumentName.
                string model = expInfo.Instrument.Model;
                InstrumentType instrumentType = Instrument.P2D.extractInstrumentType(expInfo.Instrument.InstrumentType);
                string networkName = expInfo.Instrument.NetworkName;
                string serialNumber = expInfo.Instrument.SerialNumber;
                InstrumentConstants.FirmwareVersions firmwareVersion = Instrument.P2D.extractFirmwareVersions(expInfo.Instrument.FirmwareVersions);
                // Without ExperimentMetaInfo, both operator and comments become empty strings, not
                // null. With it, the message's values are taken as they are.
                string @operator = expInfo.ExperimentMetaInfo == null ? "" : expInfo.ExperimentMetaInfo.Operator;
                string comments = expInfo.ExperimentMetaInfo == null ? "" : expInfo.ExperimentMetaInfo.Comments;
                FSharpOption<DateTime> timestamp;
                // The timestamp must be empty or match yyyyMMddTHHmmss exactly: four-digit year,
                // then two digits each for month, day, 24-hour hour, minute and second, with a
                // literal T and no separators. ParseExact throws FormatException for any other
                // shape, so a malformed timestamp makes this call throw rather than return an
                // error result. The parsed DateTime has Kind Unspecified.
                if (!string.IsNullOrEmpty(expInfo.Timestamp))
                {
                    timestamp = new FSharpOption<DateTime>(DateTime.ParseExact(expInfo.Timestamp, "yyyyMMddTHHmmss", global::System.Globalization.CultureInfo.InvariantCulture));
                }
                else
                {
                    timestamp = null;
                }

                // Constructor arguments are positional and follow the field order 0 to 14; model
                // fills the instrumentName slot.
                return new ExperimentInfoRehydrationInfo(version, wavelength, dlsAngles, dlsDelayTimes, elsConstants, slsConstants, model, instrumentType, networkName, serialNumber, firmwareVersion, userParameters, @operator, comments, timestamp);
            }

            /// <summary>
            /// Entry point for reading a stored experiment. It returns Ok with the rehydration
            /// record, or Error with a message when neither cuvette nor plate parameters are set.
            /// SLS constants are extracted first because the cuvette path needs them, and the same
            /// value is then stored in the record.
            /// </summary>
            public static FSharpResult<ExperimentInfoRehydrationInfo, string> extractExperimentInfo(ExperimentInfo expInfo)
            {
                InstrumentConstants.SlsConstants slsConstants = Instrument.P2D.extractSlsConstants(expInfo.Instrument);
                FSharpResult<MeasurementUserParameters, string> userParametersResult;
                // UserParametersCase reports which member of the protobuf oneof is set. An unset
                // oneof, or any case other than the two listed, falls to default.
                switch (expInfo.UserParametersCase)
                {
                    case ExperimentInfo.UserParametersOneofCase.CuvetteUserParameters:
                        {
                            userParametersResult = FSharpResult<MeasurementUserParameters, string>.NewOk(MeasurementUserParameters.NewCuvettePs(TORRETO.Dynamo.Management.Storage.Protobuffers.UserParameters.P2D.extractUserCuvetteParameters(expInfo.CuvetteUserParameters, slsConstants)));
                            break;
                        }
                    case ExperimentInfo.UserParametersOneofCase.PlateUserParameters:
                        {
                            userParametersResult = FSharpResult<MeasurementUserParameters, string>.NewOk(MeasurementUserParameters.NewPlatePs(TORRETO.Dynamo.Management.Storage.Protobuffers.UserParameters.P2D.extractPlateUserParameters(expInfo.PlateUserParameters)));
                            break;
                        }
                    default:
                        {
                            userParametersResult = FSharpResult<MeasurementUserParameters, string>.NewError("Unable to extract user parameters from experiment info");
                            break;
                        }
                }

                FSharpResult<MeasurementUserParameters, string> fSharpResult = userParametersResult;
                // Tag 0 is FSharpResult's Ok case. An Error is re-wrapped with the same message
                // under the record's result type, because the two result types differ.
                if (!(fSharpResult.Tag == 0))
                {
                    return FSharpResult<ExperimentInfoRehydrationInfo, string>.NewError(fSharpResult.ErrorValue);
                }
                MeasurementUserParameters resultValue = fSharpResult.ResultValue;
                return FSharpResult<ExperimentInfoRehydrationInfo, string>.NewOk(makeRehydrationInfo(expInfo, slsConstants, resultValue));
            }

            /// <summary>
            /// Immutable record holding everything read back from an ExperimentInfo. Its fields are
            /// set once by the constructor and exposed through read-only properties, whose
            /// CompilationMapping indices 0 to 14 give the declaration order. It provides value
            /// equality, structural hashing and a total ordering that starts with version and
            /// wavelength.
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.RecordType)]
            public sealed class ExperimentInfoRehydrationInfo : IEquatable<ExperimentInfoRehydrationInfo>, IStructuralEquatable, IComparable<ExperimentInfoRehydrationInfo>, IComparable, IStructuralComparable
            {
                /// <summary>
                /// Copied from ExperimentInfo.Version. It is checked first by CompareTo and by both
                /// equality paths in this class.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal int _version;

                /// <summary>
                /// Stored as a double. The typed Equals treats two NaNs as equal, and the
                /// comparisons fall back to generic comparison when NaN is involved.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double _wavelength;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal InstrumentConstants.DlsAngles _dlsAngles;

                /// <summary>
                /// The constructor stores the array reference it is given. Equality and hashing
                /// look at the elements.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double[] _dlsDelayTimes;

                /// <summary>
                /// None when the source message had no ElsConstants submessage.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal FSharpOption<InstrumentConstants.ElsConstants> _elsConstants;

                /// <summary>
                /// Same value that extractExperimentInfo handed to the cuvette parameter extractor.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal InstrumentConstants.SlsConstants _slsConstants;

                /// <summary>
                /// Filled from the instrument's Model by makeRehydrationInfo.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal string _instrumentName;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal InstrumentType _instrumentType;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal string _networkName;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal string _serialNumber;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal InstrumentConstants.FirmwareVersions _firmwareVersion;

                /// <summary>
                /// A CuvettePs or PlatePs value when built through extractExperimentInfo.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal MeasurementUserParameters _userParameters;

                /// <summary>
                /// An empty string, not null, when read from a message without metadata.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal string _operator;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal string _comments;

                /// <summary>
                /// None when the message timestamp was null or empty.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal FSharpOption<DateTime> _timestamp;

                [CompilationMapping(SourceConstructFlags.Field, 0)]
                public int version => _version;

                [CompilationMapping(SourceConstructFlags.Field, 1)]
                public double wavelength => _wavelength;

                [CompilationMapping(SourceConstructFlags.Field, 2)]
                public InstrumentConstants.DlsAngles dlsAngles => _dlsAngles;

                [CompilationMapping(SourceConstructFlags.Field, 3)]
                public double[] dlsDelayTimes => _dlsDelayTimes;

                [CompilationMapping(SourceConstructFlags.Field, 4)]
                public FSharpOption<InstrumentConstants.ElsConstants> elsConstants => _elsConstants;

                [CompilationMapping(SourceConstructFlags.Field, 5)]
                public InstrumentConstants.SlsConstants slsConstants => _slsConstants;

                [CompilationMapping(SourceConstructFlags.Field, 6)]
                public string instrumentName => _instrumentName;

                [CompilationMapping(SourceConstructFlags.Field, 7)]
                public InstrumentType instrumentType => _instrumentType;

                [CompilationMapping(SourceConstructFlags.Field, 8)]
                public string networkName => _networkName;

                [CompilationMapping(SourceConstructFlags.Field, 9)]
                public string serialNumber => _serialNumber;

                [CompilationMapping(SourceConstructFlags.Field, 10)]
                public InstrumentConstants.FirmwareVersions firmwareVersion => _firmwareVersion;

                [CompilationMapping(SourceConstructFlags.Field, 11)]
                public MeasurementUserParameters userParameters => _userParameters;

                [CompilationMapping(SourceConstructFlags.Field, 12)]
                public string @operator => _operator;

                [CompilationMapping(SourceConstructFlags.Field, 13)]
                public string comments => _comments;

                [CompilationMapping(SourceConstructFlags.Field, 14)]
                public FSharpOption<DateTime> timestamp => _timestamp;

                /// <summary>
                /// Stores each argument as is, with no validation. Null strings and a null array
                /// are accepted.
                /// </summary>
                public ExperimentInfoRehydrationInfo(int version, double wavelength, InstrumentConstants.DlsAngles dlsAngles, double[] dlsDelayTimes, FSharpOption<InstrumentConstants.ElsConstants> elsConstants, InstrumentConstants.SlsConstants slsConstants, string instrumentName, InstrumentType instrumentType, string networkName, string serialNumber, InstrumentConstants.FirmwareVersions firmwareVersion, MeasurementUserParameters userParameters, string @operator, string comments, FSharpOption<DateTime> timestamp)
                {
                    _version = version;
                    _wavelength = wavelength;
                    _dlsAngles = dlsAngles;
                    _dlsDelayTimes = dlsDelayTimes;
                    _elsConstants = elsConstants;
                    _slsConstants = slsConstants;
                    _instrumentName = instrumentName;
                    _instrumentType = instrumentType;
                    _networkName = networkName;
                    _serialNumber = serialNumber;
                    _firmwareVersion = firmwareVersion;
                    _userParameters = userParameters;
                    _operator = @operator;
                    _comments = comments;
                    _timestamp = timestamp;
                }

                /// <summary>
                /// F#'s %+A structured formatting prints the record together with its field names.
                /// </summary>
                public override string ToString()
                {
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ExperimentInfoRehydrationInfo, string>>(new PrintfFormat<FSharpFunc<ExperimentInfoRehydrationInfo, string>, Unit, string, string, ExperimentInfoRehydrationInfo>("%+A")).Invoke(this);
                }

                /// <summary>
                /// Default ordering: version, then wavelength, then the remaining keys through
                /// CompareFromDlsAngles, each returning at the first difference. A null obj sorts
                /// before this record, so the result is 1. Example: versions 2 and 3 give 0 - 1 =
                /// -1, so this record sorts first whatever its other fields hold.
                /// </summary>
                public int CompareTo(ExperimentInfoRehydrationInfo obj)
                {
                    if (this != null)
                    {
                        if (obj != null)
                        {
                            int result;
                            IComparer genericComparer = (IComparer)LanguagePrimitives.GenericComparer;
                            int num = _version;
                            int num2 = obj._version;
                            // Three-way compare without subtraction: (greater ? 1 : 0) - (less ? 1
                            // : 0) yields exactly -1, 0 or 1, and cannot overflow the way num -
                            // num2 could for extreme ints.
                            result = ((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0);
                            if (result < 0)
                            {
                                return result;
                            }
                            if (result > 0)
                            {
                                return result;
                            }
                            genericComparer = (IComparer)LanguagePrimitives.GenericComparer;
                            double num3 = _wavelength;
                            double num4 = obj._wavelength;
                            int num5;
                            // The first three tests cover every ordered pair of numbers. The last
                            // branch is reached only when at least one wavelength is NaN, and F#'s
                            // generic comparison then decides.
                            if (num3 < num4)
                            {
                                num5 = -1;
                            }
                            else if (num3 > num4)
                            {
                                num5 = 1;
                            }
                            else if (num3 == num4)
                            {
                                num5 = 0;
                            }
                            else
                            {
                                num5 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, num3, num4);
                            }

                            num = num5;
                            if (num < 0)
                            {
                                return num;
                            }
                            if (num > 0)
                            {
                                return num;
                            }
                            // Version and wavelength tie, so the ordering continues in
                            // CompareFromDlsAngles.
                            return Experiment.P2D.CompareFromDlsAngles(this, obj, null);
                        }
                        return 1;
                    }
                    if (obj != null)
                    {
                        return -1;
                    }
                    return 0;
                }

                /// <summary>
                /// Non-generic IComparable. obj is cast, so a value of another type throws
                /// InvalidCastException, and null behaves as in the typed overload.
                /// </summary>
                public int CompareTo(object obj)
                {
                    return CompareTo((ExperimentInfoRehydrationInfo)obj);
                }

                /// <summary>
                /// IStructuralComparable ordering with the same leading keys as the typed
                /// CompareTo. Here the caller's comparer settles NaN wavelengths and is passed down
                /// to later keys. The cast runs before the null check; a null obj casts to null and
                /// yields 1, while another type throws InvalidCastException.
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    ExperimentInfoRehydrationInfo experimentInfoRehydrationInfo = (ExperimentInfoRehydrationInfo)obj;
                    if (this != null)
                    {
                        if (obj != null)
                        {
                            int num2;
                            int num3 = _version;
                            int num4 = experimentInfoRehydrationInfo._version;
                            num2 = ((num3 > num4) ? 1 : 0) - ((num3 < num4) ? 1 : 0);
                            if (num2 < 0)
                            {
                                return num2;
                            }
                            if (num2 > 0)
                            {
                                return num2;
                            }
                            double num5 = _wavelength;
                            double num6 = experimentInfoRehydrationInfo._wavelength;
                            int num7;
                            if (num5 < num6)
                            {
                                num7 = -1;
                            }
                            else if (num5 > num6)
                            {
                                num7 = 1;
                            }
                            else if (num5 == num6)
                            {
                                num7 = 0;
                            }
                            else
                            {
                                num7 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num5, num6);
                            }

                            num2 = num7;
                            // Only a negative wavelength result returns here. Zero or a positive
                            // result is passed on as n to CompareFromDlsAnglesWith.
                            if (num2 < 0)
                            {
                                return num2;
                            }
                            return Experiment.P2D.CompareFromDlsAnglesWith(comp, this, experimentInfoRehydrationInfo, num2, null);
                        }
                        return 1;
                    }
                    if (obj != null)
                    {
                        return -1;
                    }
                    return 0;
                }

                /// <summary>
                /// Delegates to HashFields with the given comparer.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    if (this != null)
                    {
                        return Experiment.P2D.HashFields(comp, this, null);
                    }
                    return 0;
                }

                /// <summary>
                /// Default hash: HashFields with F#'s generic equality comparer, so the result
                /// reflects field contents rather than reference identity.
                /// </summary>
                public sealed override int GetHashCode()
                {
                    return GetHashCode((IEqualityComparer)LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// Delegates to EqualsWith, which rejects anything that is not this record type.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    if (this != null)
                    {
                        return Experiment.P2D.EqualsWith(this, obj, comp, null);
                    }
                    return obj == null;
                }

                /// <summary>
                /// Typed equality over all fields, without a comparer. This method checks version,
                /// wavelength, dlsAngles, dlsDelayTimes and elsConstants, and
                /// EqualsFromSlsConstants checks the rest. A null obj is never equal.
                /// </summary>
                public bool Equals(ExperimentInfoRehydrationInfo obj)
                {
                    if (this != null)
                    {
                        if (obj != null)
                        {
                            if (_version == obj._version)
                            {
                                double num = _wavelength;
                                double num2 = obj._wavelength;
                                bool result;
                                // Wavelengths are equal when == holds or when both are NaN.
                                // Example: NaN against NaN fails ==, then num != num is true, so
                                // result becomes num2 != num2, which is true. NaN against 1.0
                                // gives false.
                                if (num == num2)
                                {
                                    result = true;
                                }
                                else if (num != num)
                                {
                                    result = num2 != num2;
                                }
                                else
                                {
                                    result = false;
                                }

                                if (result)
                                {
                                    if (_dlsAngles.Equals(obj._dlsAngles))
                                    {
                                        // F#'s ER equality compares the delay arrays element by
                                        // element, so two distinct arrays with the same contents
                                        // are equal.
                                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_dlsDelayTimes, obj._dlsDelayTimes))
                                        {
                                            // elsConstants is an option: None equals only None,
                                            // and two Some values are compared by their contents.
                                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_elsConstants, obj._elsConstants))
                                            {
                                                return Experiment.P2D.EqualsFromSlsConstants(this, obj, null);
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
                /// A null or a value of any other type gives false; a record of this type goes to
                /// the typed Equals.
                /// </summary>
                public sealed override bool Equals(object obj)
                {
                    ExperimentInfoRehydrationInfo experimentInfoRehydrationInfo = obj as ExperimentInfoRehydrationInfo;
                    if (experimentInfoRehydrationInfo != null)
                    {
                        return Equals(experimentInfoRehydrationInfo);
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Writing side: MakeExperimentInfoProps bundles the inputs, and makeExperimentInfo turns
        /// them into a new protocol-buffer ExperimentInfo.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Module)]
        public static class D2P
        {
            /// <summary>
            /// Hash of all seven props fields. It uses the same mixing step as HashFields, applied
            /// in reverse declaration order: version first, userParameters last. A null operator or
            /// null comments contributes 0.
            /// </summary>
            internal static int HashProps(IEqualityComparer comp, MakeExperimentInfoProps _this, Unit unitVar)
            {
                int num = 0;
                // First step, with num = 0: both shifts give 0, so num becomes C + version.
                num = -1640531527 + (_this.version + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _this.timestamp) + ((num << 6) + (num >> 2)));
                int num2 = -1640531527;
                string comments = _this.comments;
                int num3;
                if (comments != null)
                {
                    num3 = comments.GetHashCode();
                }
                else
                {
                    num3 = 0;
                }
                num = num2 + (num3 + ((num << 6) + (num >> 2)));
                int num5 = -1640531527;
                comments = _this.@operator;
                int num6;
                if (comments != null)
                {
                    num6 = comments.GetHashCode();
                }
                else
                {
                    num6 = 0;
                }
                num = num5 + (num6 + ((num << 6) + (num >> 2)));
                num = -1640531527 + (_this.instrumentType.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                // instrument is a protobuf message object, hashed by the F# generic hasher with
                // comp.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _this.instrument) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (_this.userParameters.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }

            /// <summary>
            /// Comparer-aware equality. It returns false for null or any object that is not a props
            /// record. Otherwise it checks all seven fields in declaration order, and &amp;&amp;
            /// stops at the first mismatch. Strings compare ordinally, with two nulls equal.
            /// </summary>
            internal static bool EqualsPropsWith(MakeExperimentInfoProps _this, object obj, IEqualityComparer comp, Unit unitVar)
            {
                return (obj as MakeExperimentInfoProps) is MakeExperimentInfoProps makeExperimentInfoProps && _this.userParameters.Equals(makeExperimentInfoProps.userParameters, comp) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _this.instrument, makeExperimentInfoProps.instrument) && _this.instrumentType.Equals(makeExperimentInfoProps.instrumentType, comp) && string.Equals(_this.@operator, makeExperimentInfoProps.@operator) && string.Equals(_this.comments, makeExperimentInfoProps.comments) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _this.timestamp, makeExperimentInfoProps.timestamp) && _this.version == makeExperimentInfoProps.version;
            }

            /// <summary>
            /// Creates a fresh ExperimentInfo from props. Version, instrument and metadata come
            /// from props, while DynamoVersion comes from the DynamoCore version constant. The
            /// timestamp is written only when present, in the same yyyyMMddTHHmmss
            /// invariant-culture form that makeRehydrationInfo parses. A round trip therefore keeps
            /// the time to the second and drops any fractional seconds.
            /// </summary>
            public static ExperimentInfo makeExperimentInfo(MakeExperimentInfoProps props)
            {
                ExperimentInfo experimentInfo = new ExperimentInfo();
                experimentInfo.Version = props.version;
                experimentInfo.DynamoVersion = TORRETO.DynamoCore.Common.Version.DynamoVersion;
                // The props' Instrument message object is assigned as given, not rebuilt.
                experimentInfo.Instrument = props.instrument;
                ExperimentInfo experimentInfo2 = (ExperimentInfo)experimentInfo;
                // ExperimentMetaInfo is always attached, so reading this message back takes
                // operator and comments from it rather than from the empty-string defaults.
                experimentInfo2.ExperimentMetaInfo = (ExperimentMetaInfo)new ExperimentMetaInfo
                {
                    Operator = props.@operator,
                    Comments = props.comments
                };

                FSharpOption<DateTime> timestamp = props.timestamp;
                // With None, Timestamp is left unset; the reading side treats an empty value as
                // None.
                if (timestamp != null)
                {
                    DateTime value = timestamp.Value;
                    experimentInfo.Timestamp = value.ToString("yyyyMMddTHHmmss", global::System.Globalization.CultureInfo.InvariantCulture);
                }

                MeasurementUserParameters userParameters = props.userParameters;
                // Only PlatePs is tested for. Any other value must be CuvettePs, or the cast below
                // throws InvalidCastException. Both writers also receive instrumentType. Setting
                // one member of the user-parameters oneof is what UserParametersCase reports when
                // extractExperimentInfo reads the message.
                if (!(userParameters is MeasurementUserParameters.PlatePs))
                {
                    MeasurementUserParameters.CuvettePs cuvettePs = (MeasurementUserParameters.CuvettePs)userParameters;
                    experimentInfo.CuvetteUserParameters = TORRETO.Dynamo.Management.Storage.Protobuffers.UserParameters.D2P.makeCuvetteUserParameter(cuvettePs.Item, props.instrumentType);
                }
                else
                {
                    MeasurementUserParameters.PlatePs platePs = (MeasurementUserParameters.PlatePs)userParameters;
                    experimentInfo.PlateUserParameters = TORRETO.Dynamo.Management.Storage.Protobuffers.UserParameters.D2P.makePlateUserParameter(platePs.Item, props.instrumentType);
                }

                return experimentInfo;
            }

            /// <summary>
            /// Immutable input record for makeExperimentInfo. It has value equality and hashing but
            /// no ordering, and its fields are set once by the constructor.
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.RecordType)]
            public sealed class MakeExperimentInfoProps : IEquatable<MakeExperimentInfoProps>, IStructuralEquatable
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal MeasurementUserParameters _userParameters;

                /// <summary>
                /// An already-built protobuf Instrument message, assigned to the output's
                /// Instrument property by makeExperimentInfo.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal global::TORRETO.Dynamo.ProtocolBuffers.Instrument.Instrument _instrument;

                /// <summary>
                /// Passed to the cuvette or plate writer; makeExperimentInfo does not store it in
                /// the message directly.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal InstrumentType _instrumentType;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal string _operator;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal string _comments;

                /// <summary>
                /// None leaves the message timestamp unset.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal FSharpOption<DateTime> _timestamp;

                /// <summary>
                /// Written to ExperimentInfo.Version.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal int _version;

                [CompilationMapping(SourceConstructFlags.Field, 0)]
                public MeasurementUserParameters userParameters => _userParameters;

                [CompilationMapping(SourceConstructFlags.Field, 1)]
                public global::TORRETO.Dynamo.ProtocolBuffers.Instrument.Instrument instrument => _instrument;

                [CompilationMapping(SourceConstructFlags.Field, 2)]
                public InstrumentType instrumentType => _instrumentType;

                [CompilationMapping(SourceConstructFlags.Field, 3)]
                public string @operator => _operator;

                [CompilationMapping(SourceConstructFlags.Field, 4)]
                public string comments => _comments;

                [CompilationMapping(SourceConstructFlags.Field, 5)]
                public FSharpOption<DateTime> timestamp => _timestamp;

                [CompilationMapping(SourceConstructFlags.Field, 6)]
                public int version => _version;

                /// <summary>
                /// Stores each argument as is, with no validation.
                /// </summary>
                public MakeExperimentInfoProps(MeasurementUserParameters userParameters, global::TORRETO.Dynamo.ProtocolBuffers.Instrument.Instrument instrument, InstrumentType instrumentType, string @operator, string comments, FSharpOption<DateTime> timestamp, int version)
                {
                    _userParameters = userParameters;
                    _instrument = instrument;
                    _instrumentType = instrumentType;
                    _operator = @operator;
                    _comments = comments;
                    _timestamp = timestamp;
                    _version = version;
                }

                /// <summary>
                /// F#'s %+A structured formatting prints the record together with its field names.
                /// </summary>
                public override string ToString()
                {
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MakeExperimentInfoProps, string>>(new PrintfFormat<FSharpFunc<MakeExperimentInfoProps, string>, Unit, string, string, MakeExperimentInfoProps>("%+A")).Invoke(this);
                }

                /// <summary>
                /// Delegates to HashProps with the given comparer.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    if (this != null)
                    {
                        return Experiment.D2P.HashProps(comp, this, null);
                    }
                    return 0;
                }

                /// <summary>
                /// Default hash: HashProps with F#'s generic equality comparer.
                /// </summary>
                public sealed override int GetHashCode()
                {
                    return GetHashCode((IEqualityComparer)LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// Delegates to EqualsPropsWith, which rejects anything that is not a props record.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    if (this != null)
                    {
                        return Experiment.D2P.EqualsPropsWith(this, obj, comp, null);
                    }
                    return obj == null;
                }

                /// <summary>
                /// Typed equality in declaration order, without a comparer. instrument and
                /// timestamp use F#'s ER equality, and strings compare ordinally. A null obj is
                /// unequal.
                /// </summary>
                public bool Equals(MakeExperimentInfoProps obj)
                {
                    if (this != null)
                    {
                        if (obj != null)
                        {
                            if (_userParameters.Equals(obj._userParameters))
                            {
                                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_instrument, obj._instrument))
                                {
                                    if (_instrumentType.Equals(obj._instrumentType))
                                    {
                                        if (string.Equals(_operator, obj._operator))
                                        {
                                            if (string.Equals(_comments, obj._comments))
                                            {
                                                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_timestamp, obj._timestamp))
                                                {
                                                    return _version == obj._version;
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
                        return false;
                    }
                    return obj == null;
                }

                /// <summary>
                /// A null or a value of any other type gives false; a props record goes to the
                /// typed Equals.
                /// </summary>
                public sealed override bool Equals(object obj)
                {
                    MakeExperimentInfoProps makeExperimentInfoProps = obj as MakeExperimentInfoProps;
                    if (makeExperimentInfoProps != null)
                    {
                        return Equals(makeExperimentInfoProps);
                    }
                    return false;
                }
            }
        }
    }
}
