/*
 * Converts legacy protobuf experiment records into domain SLS parameters, optional ELS rehydration
 * data and a workflow choice. extractLegacyWorkflow drives the path: it reads the first experiment
 * and the instrument, derives the instrument type and SLS constants, calls
 * extractLegacySlsParameters and extractLegacyEls, then picks a Workflow from the SLS kind
 * returned and from whether ELS data exists. RehydrationElsInfo is an immutable record that pairs
 * ELS parameters with ELS constants and gives structural equality, ordering and hashing over those
 * two fields.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;
using static TORRETO.DynamoCore.Common.UserParameters;
using TORRETO.DynamoCore.Instrument;
using Info = TORRETO.DynamoCore.Instrument.Info;
using TORRETO.FsUtilities;
using Proto = TORRETO.Dynamo.ProtocolBuffers;

namespace TORRETO.Dynamo.Management.Storage.Protobuffers
{
    public static partial class LegacyParameters
    {
        public static class P2D
        {
            /// <summary>
            /// Maps the legacy SLS message to one of three SlsParameters cases. Molar mass is
            /// checked first, so a message that has both molar-mass and particle-concentration data
            /// yields MolarMass. A message with neither yields NoSls.
            /// </summary>
            public static SlsParameters extractLegacySlsParameters(Proto.Parameters.LegacySLSParameters slsParameters, InstrumentConstants.SlsConstants slsConstants, Info.Types.InstrumentType instrumentType)
            {
                if (slsParameters.HasParameters)
                {
                    // Each of A2, C and Dndc is wrapped with units by MeasurementUnits.addUnits
                    // before the record is built.
                    return SlsParameters.NewMolarMass(
                        new MolarMassParameters(
                            slsConstants,
                            slsParameters.RgModel,
                            MeasurementUnits.addUnits(slsParameters.A2),
                            MeasurementUnits.addUnits(slsParameters.C),
                            MeasurementUnits.addUnits(slsParameters.Dndc)));
                }

                if (slsParameters.HasParticleConcParameters)
                {
                    // Names other than the two listed are returned unchanged. The two listed names
                    // become "Other" only when MaterialPropertiesVersion is 0. For example,
                    // "Protein" with version 0 gives "Other", and with version 1 it stays
                    // "Protein".
                    string getMaterialName(string material)
                    {
                        switch (material)
                        {
                            case "Protein":
                            case "Extracellular Vesicle":
                                return slsParameters.MaterialPropertiesVersion == 0 ? "Other" : material;
                            default:
                                return material;
                        }
                    }

                    // For ZetaStar instruments the stored material name is used as is and the
                    // version rule above is skipped.
                    string materialName =
                        instrumentType.Equals(Info.Types.InstrumentType.ZetaStar)
                            ? slsParameters.MaterialName
                            : getMaterialName(slsParameters.MaterialName);

                    return SlsParameters.NewParticleConcentration(
                        new ParticleConcParamaters(
                            slsConstants,
                            materialName,
                            slsParameters.SampleRealRi,
                            slsParameters.SampleImaginaryRi));
                }

                return SlsParameters.NoSls;
            }

            /// <summary>
            /// Returns Some only when the instrument has ELS constants and the first experiment has
            /// ELS settings. Otherwise it returns None. Indexing Experiments[0] requires the list
            /// to hold at least one experiment.
            /// </summary>
            public static FSharpOption<RehydrationElsInfo> extractLegacyEls(Proto.Experiment.LegacyExperimentList experimentList)
            {
                var instrument = experimentList.Instrument;
                var experiment = experimentList.Experiments[0];

                if (instrument.ElsConstants != null && experiment.Els != null)
                {
                    // The ELS parameters come from the experiment and the constants come from the
                    // instrument. Both are converted by the shared P2D helpers.
                    return FSharpOption<RehydrationElsInfo>.Some(
                        new RehydrationElsInfo(
                            Parameters.P2D.extractElsParameters(experiment.Els),
                            Instrument.P2D.extractElsConstants(instrument.ElsConstants)));
                }

                return FSharpOption<RehydrationElsInfo>.None;
            }

            /// <summary>
            /// Like extractLegacyEls, this reads only the first experiment, so the list must not be
            /// empty.
            /// </summary>
            public static Workflow extractLegacyWorkflow(Proto.Experiment.LegacyExperimentList experimentList)
            {
                var experiment = experimentList.Experiments[0];
                var instrumentType = Instrument.P2D.extractInstrumentType(experimentList.Instrument.InstrumentType);
                var slsConstants = Instrument.P2D.extractSlsConstants(experimentList.Instrument);

                var slsParameters = extractLegacySlsParameters(experiment.SlsParamaters, slsConstants, instrumentType);
                var elsInfo = extractLegacyEls(experimentList);

                // F# represents an empty option as null, so the null checks on elsInfo test Some
                // against None. With no SLS, the workflow is Els when ELS data exists and Size
                // when it does not.
                if (slsParameters.IsNoSls)
                {
                    return elsInfo != null ? Workflow.Els : Workflow.Size;
                }

                if (slsParameters.IsParticleConcentration)
                {
                    // Particle concentration combines with ELS when ELS data exists.
                    return elsInfo != null ? Workflow.ElsAndParticleConcentration : Workflow.ParticleConcentration;
                }

                // Molar mass returns MolarMass whether or not ELS data was found.
                if (slsParameters.IsMolarMass)
                {
                    return Workflow.MolarMass;
                }

                return Workflow.PlateSls;
            }

            /// <summary>
            /// Immutable pair of ELS parameters and ELS constants. It is set once in the
            /// constructor and exposed through read-only properties.
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.RecordType)]
            public sealed class RehydrationElsInfo :
                IEquatable<RehydrationElsInfo>,
                IStructuralEquatable,
                IComparable<RehydrationElsInfo>,
                IComparable,
                IStructuralComparable
            {
                internal ElsParameters parametersValue;
                internal InstrumentConstants.ElsConstants constantsValue;

                [CompilationMapping(SourceConstructFlags.Field, 0)]
                public ElsParameters parameters
                {
                    get { return parametersValue; }
                }

                [CompilationMapping(SourceConstructFlags.Field, 1)]
                public InstrumentConstants.ElsConstants constants
                {
                    get { return constantsValue; }
                }

                public RehydrationElsInfo(ElsParameters parameters, InstrumentConstants.ElsConstants constants)
                {
                    parametersValue = parameters;
                    constantsValue = constants;
                }

                public override string ToString()
                {
                    // Formats the record with the F# "%+A" printer, so the output lists both
                    // fields by name.
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RehydrationElsInfo, string>>(
                        new PrintfFormat<FSharpFunc<RehydrationElsInfo, string>, Unit, string, string, RehydrationElsInfo>("%+A"))
                        .Invoke(this);
                }

                /// <summary>
                /// A null argument sorts before this instance. Otherwise the parameters are
                /// compared first and the constants decide only when the parameters are equal.
                /// </summary>
                public int CompareTo(RehydrationElsInfo obj)
                {
                    if (obj == null)
                    {
                        return 1;
                    }

                    int result = parametersValue.CompareTo(obj.parametersValue, LanguagePrimitives.GenericComparer);
                    if (result != 0)
                    {
                        return result;
                    }

                    return constantsValue.CompareTo(obj.constantsValue, LanguagePrimitives.GenericComparer);
                }

                public int CompareTo(object obj)
                {
                    // The explicit cast throws InvalidCastException when the argument is not a
                    // RehydrationElsInfo.
                    return CompareTo((RehydrationElsInfo)obj);
                }

                /// <summary>
                /// Same ordering as the typed overload, but the caller's comparer is passed down to
                /// both fields. A null argument still returns 1.
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    var other = (RehydrationElsInfo)obj;
                    if (other == null)
                    {
                        return 1;
                    }

                    int result = parametersValue.CompareTo(other.parametersValue, comp);
                    if (result != 0)
                    {
                        return result;
                    }

                    return constantsValue.CompareTo(other.constantsValue, comp);
                }

                /// <summary>
                /// Starts from zero and folds in the constants' hash, then the parameters' hash.
                /// Each step mixes the running value with shifts left by 6 and right by 2 before
                /// adding the next field hash and the fixed offset.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    int hash = 0;
                    hash = -1640531527 + (constantsValue.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (parametersValue.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }

                public override int GetHashCode()
                {
                    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// Uses as instead of a cast, so an argument of another type returns false rather
                /// than throwing. Both fields must match under the supplied comparer.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    var other = obj as RehydrationElsInfo;
                    if (other == null)
                    {
                        return false;
                    }

                    return parametersValue.Equals(other.parametersValue, comp)
                        && constantsValue.Equals(other.constantsValue, comp);
                }

                public bool Equals(RehydrationElsInfo obj)
                {
                    if (obj == null)
                    {
                        return false;
                    }

                    return parametersValue.Equals(obj.parametersValue)
                        && constantsValue.Equals(obj.constantsValue);
                }

                /// <summary>
                /// Forwards to the typed Equals when the argument is a RehydrationElsInfo. Null or
                /// any other type gives false.
                /// </summary>
                public override bool Equals(object obj)
                {
                    var other = obj as RehydrationElsInfo;
                    if (other != null)
                    {
                        return Equals(other);
                    }

                    return false;
                }
            }
        }
    }
}
