/*
 * Holds two record types and one conversion function for legacy protobuf experiments.
 * P2D.LegacyRehydrationInfo gathers the measurements, optical and instrument settings, cuvette,
 * solvent, parameters and free-text metadata of a legacy experiment. It gives them structural
 * equality, hashing and ordering. D2P.makeLegacyExperiment builds a protobuf LegacyExperiment from
 * domain measurements, cuvette user parameters and instrument info. It first derives an
 * instrument-state map from the measurements and shares that map between measurement conversion
 * and instrument-state output. D2P.MakeExperimentListFromCollectionsProps bundles the same inputs
 * plus operator and comments, with equality and hashing but no ordering.
 */
using System;
using System.Collections;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.Dynamo.Management.Storage.Protobuffers
{
    /// <summary>Functions for converting between protocol buffer experiments and domain types.</summary>
    public static partial class LegacyExperiment
    {
        /// <summary>Functions for converting from protocol buffer types to domain types.</summary>
        public static partial class P2D
        {
            /// <summary>
            /// Immutable record of fifteen fields, indexed 0 to 14 by CompilationMapping.
            /// CompareFields walks them in that index order, while GetHashCode folds them in
            /// reverse. Two instances built from equal values are equal, hash alike and compare as
            /// 0, so they can be used interchangeably as keys or in sorted collections.
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.RecordType)]
            public sealed class LegacyRehydrationInfo :
                IEquatable<LegacyRehydrationInfo>,
                IStructuralEquatable,
                IComparable<LegacyRehydrationInfo>,
                IComparable,
                IStructuralComparable
            {
                [CompilationMapping(SourceConstructFlags.Field, 0)]
                public FSharpList<LegacyMeasurement.P2D.RehydrationLegacyMeasurement> measurements { get; }
                [CompilationMapping(SourceConstructFlags.Field, 1)]
                public double wavelength { get; }
                [CompilationMapping(SourceConstructFlags.Field, 2)]
                public TORRETO.DynamoCore.Instrument.InstrumentConstants.DlsConstants dlsConstants { get; }
                [CompilationMapping(SourceConstructFlags.Field, 3)]
                public TORRETO.DynamoCore.Common.Cuvettes.Cuvette cuvette { get; }
                [CompilationMapping(SourceConstructFlags.Field, 4)]
                public TORRETO.DynamoCore.Common.Solvents.Solvent solvent { get; }
                [CompilationMapping(SourceConstructFlags.Field, 5)]
                public TORRETO.DynamoCore.Common.UserParameters.SlsParameters slsParameters { get; }
                /// <summary>
                /// Optional ELS information. FSharpOption's None is a null reference, which the
                /// generic equality, hashing and comparison calls below all accept.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 6)]
                public FSharpOption<LegacyParameters.P2D.RehydrationElsInfo> elsParameters { get; }
                [CompilationMapping(SourceConstructFlags.Field, 7)]
                public TORRETO.DynamoCore.Instrument.Info.Types.InstrumentType instrumentType { get; }
                [CompilationMapping(SourceConstructFlags.Field, 8)]
                public string networkName { get; }
                [CompilationMapping(SourceConstructFlags.Field, 9)]
                public string serialNumber { get; }
                [CompilationMapping(SourceConstructFlags.Field, 10)]
                public string firmwareVersion { get; }
                [CompilationMapping(SourceConstructFlags.Field, 11)]
                public double equilibrationTime { get; }
                [CompilationMapping(SourceConstructFlags.Field, 12)]
                public bool pressurized { get; }
                [CompilationMapping(SourceConstructFlags.Field, 13)]
                public string @operator { get; }
                [CompilationMapping(SourceConstructFlags.Field, 14)]
                public string comments { get; }

                /// <summary>
                /// Stores each argument unchanged with no validation. Null strings are allowed;
                /// every equality, hashing and comparison member below handles them.
                /// </summary>
                public LegacyRehydrationInfo(
                    FSharpList<LegacyMeasurement.P2D.RehydrationLegacyMeasurement> measurements,
                    double wavelength,
                    TORRETO.DynamoCore.Instrument.InstrumentConstants.DlsConstants dlsConstants,
                    TORRETO.DynamoCore.Common.Cuvettes.Cuvette cuvette,
                    TORRETO.DynamoCore.Common.Solvents.Solvent solvent,
                    TORRETO.DynamoCore.Common.UserParameters.SlsParameters slsParameters,
                    FSharpOption<LegacyParameters.P2D.RehydrationElsInfo> elsParameters,
                    TORRETO.DynamoCore.Instrument.Info.Types.InstrumentType instrumentType,
                    string networkName,
                    string serialNumber,
                    string firmwareVersion,
                    double equilibrationTime,
                    bool pressurized,
                    string @operator,
                    string comments)
                {
                    this.measurements = measurements;
                    this.wavelength = wavelength;
                    this.dlsConstants = dlsConstants;
                    this.cuvette = cuvette;
                    this.solvent = solvent;
                    this.slsParameters = slsParameters;
                    this.elsParameters = elsParameters;
                    this.instrumentType = instrumentType;
                    this.networkName = networkName;
                    this.serialNumber = serialNumber;
                    this.firmwareVersion = firmwareVersion;
                    this.equilibrationTime = equilibrationTime;
                    this.pressurized = pressurized;
                    this.@operator = @operator;
                    this.comments = comments;
                }

                /// <summary>
                /// Formats through F# "%+A" printing, which yields a structured dump of every
                /// field, so its output and cost grow with the measurement list.
                /// </summary>
                public override string ToString()
                {
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LegacyRehydrationInfo, string>>(
                        new PrintfFormat<FSharpFunc<LegacyRehydrationInfo, string>, Unit, string, string, LegacyRehydrationInfo>("%+A"))
                        .Invoke(this);
                }

                /// <summary>
                /// Lexicographic comparison in field index order: the first field that differs
                /// decides the result. Measurements therefore dominate, and comments matter only
                /// when every other field ties. Generic fields go through the supplied comparer;
                /// strings use ordinal comparison, where null sorts before any string and two nulls
                /// tie.
                /// </summary>
                private int CompareFields(LegacyRehydrationInfo other, IComparer comp)
                {
                    // Local helper that sends each generic field through F# generic comparison
                    // with the caller's comparer, so lists, options and nested records compare
                    // structurally.
                    int Compare<T>(T x, T y) => LanguagePrimitives.GenericComparisonWithComparer(comp, x, y);

                    int c;
                    if ((c = Compare(measurements, other.measurements)) != 0) return c;
                    if ((c = Compare(wavelength, other.wavelength)) != 0) return c;
                    if ((c = Compare(dlsConstants, other.dlsConstants)) != 0) return c;
                    if ((c = Compare(cuvette, other.cuvette)) != 0) return c;
                    if ((c = Compare(solvent, other.solvent)) != 0) return c;
                    if ((c = Compare(slsParameters, other.slsParameters)) != 0) return c;
                    if ((c = Compare(elsParameters, other.elsParameters)) != 0) return c;
                    if ((c = Compare(instrumentType, other.instrumentType)) != 0) return c;
                    if ((c = string.CompareOrdinal(networkName, other.networkName)) != 0) return c;
                    if ((c = string.CompareOrdinal(serialNumber, other.serialNumber)) != 0) return c;
                    if ((c = string.CompareOrdinal(firmwareVersion, other.firmwareVersion)) != 0) return c;
                    if ((c = Compare(equilibrationTime, other.equilibrationTime)) != 0) return c;
                    // Booleans order false before true. If this instance is pressurized and the
                    // other is not, the result is 1 - 0 = 1; the reverse gives -1.
                    if ((c = (pressurized ? 1 : 0) - (other.pressurized ? 1 : 0)) != 0) return c;
                    if ((c = string.CompareOrdinal(@operator, other.@operator)) != 0) return c;
                    return string.CompareOrdinal(comments, other.comments);
                }

                /// <summary>
                /// A null argument sorts this instance after it by returning 1. Otherwise the
                /// fields are compared with F#'s default generic comparer.
                /// </summary>
                public int CompareTo(LegacyRehydrationInfo obj)
                {
                    if (obj == null)
                    {
                        return 1;
                    }
                    return CompareFields(obj, LanguagePrimitives.GenericComparer);
                }

                /// <summary>
                /// The cast throws InvalidCastException for a non-null object of another type. A
                /// null object casts to null and yields 1 through the typed overload.
                /// </summary>
                public int CompareTo(object obj)
                {
                    return CompareTo((LegacyRehydrationInfo)obj);
                }

                /// <summary>
                /// Structural comparison with an external comparer, used when this record sits
                /// inside another structure being compared. Null and cast behaviour match the
                /// non-generic CompareTo.
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    var other = (LegacyRehydrationInfo)obj;
                    if (other == null)
                    {
                        return 1;
                    }
                    return CompareFields(other, comp);
                }

                /// <summary>
                /// Mixes one field hash into the running value. It shifts acc left by 6 and
                /// arithmetically right by 2, then adds both results, the hash and the fixed
                /// offset, wrapping on overflow. Example: acc 4, hash 0 gives 256 + 1 + 0 -
                /// 1640531527 = -1640531270.
                /// </summary>
                private static int Combine(int acc, int hash)
                {
                    unchecked
                    {
                        return -1640531527 + (hash + ((acc << 6) + (acc >> 2)));
                    }
                }

                /// <summary>
                /// Folds the fields from comments back to measurements. Every field that takes part
                /// in Equals also feeds this hash, which keeps equal records hashing alike. String
                /// fields use their own GetHashCode and ignore comp, and a null string contributes
                /// 0.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    int acc = 0;
                    acc = Combine(acc, comments == null ? 0 : comments.GetHashCode());
                    acc = Combine(acc, @operator == null ? 0 : @operator.GetHashCode());
                    acc = Combine(acc, pressurized ? 1 : 0);
                    acc = Combine(acc, LanguagePrimitives.GenericHashWithComparer(comp, equilibrationTime));
                    acc = Combine(acc, firmwareVersion == null ? 0 : firmwareVersion.GetHashCode());
                    acc = Combine(acc, serialNumber == null ? 0 : serialNumber.GetHashCode());
                    acc = Combine(acc, networkName == null ? 0 : networkName.GetHashCode());
                    acc = Combine(acc, LanguagePrimitives.GenericHashWithComparer(comp, instrumentType));
                    acc = Combine(acc, LanguagePrimitives.GenericHashWithComparer(comp, elsParameters));
                    acc = Combine(acc, LanguagePrimitives.GenericHashWithComparer(comp, slsParameters));
                    acc = Combine(acc, LanguagePrimitives.GenericHashWithComparer(comp, solvent));
                    acc = Combine(acc, LanguagePrimitives.GenericHashWithComparer(comp, cuvette));
                    acc = Combine(acc, LanguagePrimitives.GenericHashWithComparer(comp, dlsConstants));
                    acc = Combine(acc, LanguagePrimitives.GenericHashWithComparer(comp, wavelength));
                    acc = Combine(acc, LanguagePrimitives.GenericHashWithComparer(comp, measurements));
                    return acc;
                }

                /// <summary>
                /// Uses F#'s standard equality comparer so the hash agrees with the typed Equals.
                /// </summary>
                public override int GetHashCode()
                {
                    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// Returns false for null or any other type. The doubles compare with ==, so a NaN
                /// wavelength or equilibrationTime makes otherwise identical records unequal here,
                /// unlike in the typed Equals. Strings compare ordinally, and two nulls count as
                /// equal.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    if (!(obj is LegacyRehydrationInfo other))
                    {
                        return false;
                    }
                    return LanguagePrimitives.GenericEqualityWithComparer(comp, measurements, other.measurements)
                        && wavelength == other.wavelength
                        && LanguagePrimitives.GenericEqualityWithComparer(comp, dlsConstants, other.dlsConstants)
                        && LanguagePrimitives.GenericEqualityWithComparer(comp, cuvette, other.cuvette)
                        && LanguagePrimitives.GenericEqualityWithComparer(comp, solvent, other.solvent)
                        && LanguagePrimitives.GenericEqualityWithComparer(comp, slsParameters, other.slsParameters)
                        && LanguagePrimitives.GenericEqualityWithComparer(comp, elsParameters, other.elsParameters)
                        && LanguagePrimitives.GenericEqualityWithComparer(comp, instrumentType, other.instrumentType)
                        && string.Equals(networkName, other.networkName)
                        && string.Equals(serialNumber, other.serialNumber)
                        && string.Equals(firmwareVersion, other.firmwareVersion)
                        && equilibrationTime == other.equilibrationTime
                        && pressurized == other.pressurized
                        && string.Equals(@operator, other.@operator)
                        && string.Equals(comments, other.comments);
                }

                /// <summary>
                /// Typed equality for IEquatable. GenericEqualityER treats NaN as equal to NaN, so
                /// an instance always equals itself here even with NaN doubles. A null argument
                /// gives false, and the &amp;&amp; chain stops at the first field that differs.
                /// </summary>
                public bool Equals(LegacyRehydrationInfo obj)
                {
                    if (obj == null)
                    {
                        return false;
                    }
                    return LanguagePrimitives.GenericEqualityER(measurements, obj.measurements)
                        && LanguagePrimitives.GenericEqualityER(wavelength, obj.wavelength)
                        && LanguagePrimitives.GenericEqualityER(dlsConstants, obj.dlsConstants)
                        && LanguagePrimitives.GenericEqualityER(cuvette, obj.cuvette)
                        && LanguagePrimitives.GenericEqualityER(solvent, obj.solvent)
                        && LanguagePrimitives.GenericEqualityER(slsParameters, obj.slsParameters)
                        && LanguagePrimitives.GenericEqualityER(elsParameters, obj.elsParameters)
                        && LanguagePrimitives.GenericEqualityER(instrumentType, obj.instrumentType)
                        && string.Equals(networkName, obj.networkName)
                        && string.Equals(serialNumber, obj.serialNumber)
                        && string.Equals(firmwareVersion, obj.firmwareVersion)
                        && LanguagePrimitives.GenericEqualityER(equilibrationTime, obj.equilibrationTime)
                        && pressurized == obj.pressurized
                        && string.Equals(@operator, obj.@operator)
                        && string.Equals(comments, obj.comments);
                }

                /// <summary>
                /// Anything that is not a LegacyRehydrationInfo, including null, is unequal. A
                /// match delegates to the typed Equals, so NaN fields count as equal on this path.
                /// </summary>
                public override bool Equals(object obj)
                {
                    if (obj is LegacyRehydrationInfo other)
                    {
                        return Equals(other);
                    }
                    return false;
                }
            }
        }

        /// <summary>Functions for converting from domain types to protocol buffer types.</summary>
        public static partial class D2P
        {
            /// Convert domain measurements and parameters to a legacy protocol buffers experiment.
            public static TORRETO.Dynamo.ProtocolBuffers.Experiment.LegacyExperiment makeLegacyExperiment(
                FSharpList<TORRETO.DynamoCore.Common.Measurements.Measurement> measurements,
                TORRETO.DynamoCore.Common.UserParameters.CuvetteUserParameters userParameters,
                TORRETO.DynamoCore.Instrument.Info.Types.InstrumentInfo instInfo)
            {
                // Converts the cuvette and solvent from the user parameters first and sets them
                // through the initializer.
                var cuvette = Cuvette.D2P.makeCuvette(userParameters.cuvette);
                var solvent = Solvent.D2P.makeSolvent(userParameters.solvent);
                var expt = new TORRETO.Dynamo.ProtocolBuffers.Experiment.LegacyExperiment
                {
                    Cuvette = cuvette,
                    Solvent = solvent
                };

                // Derives the instrument-state map from the whole measurement list before
                // converting any measurement, because each measurement conversion takes the map.
                // The same map then supplies the experiment's instrument states, so measurements
                // and states come from one source.
                var instStateMap = LegacyInstrument.D2P.makeLegacyInstStateMap(measurements);
                // Produces one legacy measurement per domain measurement, in list order; an empty
                // list leaves Measurements empty.
                expt.Measurements.Add(
                    measurements.Select(meas => LegacyMeasurement.D2P.makeLegacyMeasurement(instStateMap, meas)));
                // Turns each map entry into one instrument state, combining its key and value with
                // the firmware versions from instInfo's constants.
                expt.InstrumentStates.Add(
                    instStateMap.Select(kv => Instrument.D2P.makeInstState(kv.Key, instInfo.constants.firmwareVersions, kv.Value)));
                // Stores the equilibration time as a bare number with its unit of measure
                // stripped; the unit itself is not written to the experiment.
                expt.EquilibrationTime = TORRETO.FsUtilities.MeasurementUnits.stripUnits(userParameters.equilibrationTime);
                expt.SlsParamaters = LegacyParameters.D2P.makeLegacySlsParameters(userParameters.slsParameters);

                // elsParameters is an F# option whose None is null, so when no ELS parameters are
                // given the Els field keeps its default.
                var els = userParameters.elsParameters;
                if (els != null)
                {
                    expt.Els = Parameters.D2P.makeElsParameters(els.Value);
                }

                // Stamps every produced experiment with the DynamoCore version value.
                expt.DynamoVersion = TORRETO.DynamoCore.Common.Version.DynamoVersion;
                return expt;
            }

            /// <summary>
            /// Immutable record bundling measurements, cuvette user parameters, instrument info,
            /// operator and comments. It implements structural equality and hashing but no
            /// IComparable, so it can serve as a hash key but cannot be sorted through IComparable.
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.RecordType)]
            public sealed class MakeExperimentListFromCollectionsProps :
                IEquatable<MakeExperimentListFromCollectionsProps>,
                IStructuralEquatable
            {
                [CompilationMapping(SourceConstructFlags.Field, 0)]
                public FSharpList<TORRETO.DynamoCore.Common.Measurements.Measurement> measurements { get; }
                [CompilationMapping(SourceConstructFlags.Field, 1)]
                public TORRETO.DynamoCore.Common.UserParameters.CuvetteUserParameters userParameters { get; }
                [CompilationMapping(SourceConstructFlags.Field, 2)]
                public TORRETO.DynamoCore.Instrument.Info.Types.InstrumentInfo instInfo { get; }
                [CompilationMapping(SourceConstructFlags.Field, 3)]
                public string @operator { get; }
                [CompilationMapping(SourceConstructFlags.Field, 4)]
                public string comments { get; }

                /// <summary>
                /// Stores the arguments unchanged; null strings are allowed.
                /// </summary>
                public MakeExperimentListFromCollectionsProps(
                    FSharpList<TORRETO.DynamoCore.Common.Measurements.Measurement> measurements,
                    TORRETO.DynamoCore.Common.UserParameters.CuvetteUserParameters userParameters,
                    TORRETO.DynamoCore.Instrument.Info.Types.InstrumentInfo instInfo,
                    string @operator,
                    string comments)
                {
                    this.measurements = measurements;
                    this.userParameters = userParameters;
                    this.instInfo = instInfo;
                    this.@operator = @operator;
                    this.comments = comments;
                }

                /// <summary>
                /// Structured "%+A" dump of all five fields, measurements included.
                /// </summary>
                public override string ToString()
                {
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MakeExperimentListFromCollectionsProps, string>>(
                        new PrintfFormat<FSharpFunc<MakeExperimentListFromCollectionsProps, string>, Unit, string, string, MakeExperimentListFromCollectionsProps>("%+A"))
                        .Invoke(this);
                }

                /// <summary>
                /// Same mixing step as LegacyRehydrationInfo's Combine. Example: acc 0, hash 7
                /// gives 0 + 0 + 7 - 1640531527 = -1640531520.
                /// </summary>
                private static int Combine(int acc, int hash)
                {
                    unchecked
                    {
                        return -1640531527 + (hash + ((acc << 6) + (acc >> 2)));
                    }
                }

                /// <summary>
                /// Folds from comments back to measurements. String hashes ignore comp and null
                /// strings contribute 0, which matches the equality members, where two null strings
                /// are equal.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    int acc = 0;
                    acc = Combine(acc, comments == null ? 0 : comments.GetHashCode());
                    acc = Combine(acc, @operator == null ? 0 : @operator.GetHashCode());
                    acc = Combine(acc, LanguagePrimitives.GenericHashWithComparer(comp, instInfo));
                    acc = Combine(acc, LanguagePrimitives.GenericHashWithComparer(comp, userParameters));
                    acc = Combine(acc, LanguagePrimitives.GenericHashWithComparer(comp, measurements));
                    return acc;
                }

                public override int GetHashCode()
                {
                    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// Returns false for null or another type. Generic fields compare through the
                /// supplied comparer, and strings use ordinal equality.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    if (!(obj is MakeExperimentListFromCollectionsProps other))
                    {
                        return false;
                    }
                    return LanguagePrimitives.GenericEqualityWithComparer(comp, measurements, other.measurements)
                        && LanguagePrimitives.GenericEqualityWithComparer(comp, userParameters, other.userParameters)
                        && LanguagePrimitives.GenericEqualityWithComparer(comp, instInfo, other.instInfo)
                        && string.Equals(@operator, other.@operator)
                        && string.Equals(comments, other.comments);
                }

                /// <summary>
                /// Typed equality with F# equivalence semantics; a null argument gives false, and
                /// checking stops at the first field that differs.
                /// </summary>
                public bool Equals(MakeExperimentListFromCollectionsProps obj)
                {
                    if (obj == null)
                    {
                        return false;
                    }
                    return LanguagePrimitives.GenericEqualityER(measurements, obj.measurements)
                        && LanguagePrimitives.GenericEqualityER(userParameters, obj.userParameters)
                        && LanguagePrimitives.GenericEqualityER(instInfo, obj.instInfo)
                        && string.Equals(@operator, obj.@operator)
                        && string.Equals(comments, obj.comments);
                }

                /// <summary>
                /// Delegates to the typed Equals for a matching type; everything else, null
                /// included, is unequal.
                /// </summary>
                public override bool Equals(object obj)
                {
                    if (obj is MakeExperimentListFromCollectionsProps other)
                    {
                        return Equals(other);
                    }
                    return false;
                }
            }
        }
    }
}
