/*
 * Defines the messages the experiment storage actor exchanges: a two-case preset reply,
 * single-case wrappers for a spectral data set and an experiment id, and the actor's nine-case
 * command message. Each type gets value equality by comparing its payload. The single-case
 * wrappers also get ordering and hashing from that payload, so equal messages hash alike. Cases
 * are told apart by subclass (PresetMsg) or by an integer tag checked against the nested Tags
 * constants. The spectral, id and command messages are built through static New* factories.
 */
using Akkling;
using static Akkling.ActorRefs;
using TORRETO.Dynamo.Management.ReportGeneration;
using TORRETO.DynamoCore.Calculation;
using TORRETO.DynamoCore.Common;
using static TORRETO.DynamoCore.Common.Measurements;
using static TORRETO.DynamoCore.Common.Presets;
using SpectralData = TORRETO.DynamoCore.Common.SpectralData.SpectralDataSet;
using static TORRETO.DynamoCore.Common.UserParameters;
using TORRETO.DynamoCore.Instrument;
using static TORRETO.DynamoCore.Instrument.Info.Types;
using System.Collections;
using System.Collections.Generic;
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
namespace TORRETO.Dynamo.Management.Storage;

public static partial class ExperimentStorageActor
{
    public abstract partial class PresetMsg : IEquatable<PresetMsg>, IStructuralEquatable
    {
        /// <summary>
        /// Rejects non-PresetMsg values, then rejects pairs of different cases, and only then
        /// compares payloads with comp. A legacy preset and a Dynamo preset are therefore never
        /// equal, even if their payloads match.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is not PresetMsg other)
            {
                return false;
            }
            if ((this is DynamoPreset) != (other is DynamoPreset))
            {
                return false;
            }
            // The case check above leaves both values of the same case, so the cast of other is
            // expected to succeed.
            if (this is LegacyPreset legacy)
            {
                return legacy.item.Equals((object)((LegacyPreset)other).item, comp);
            }
            return ((DynamoPreset)this).item.Equals((object)((DynamoPreset)other).item, comp);
        }

        /// <summary>
        /// Follows the same case-then-payload order as the comparer overload, but uses the
        /// payload's own Equals. A null argument gives false.
        /// </summary>
        public bool Equals(PresetMsg obj)
        {
            if (obj == null)
            {
                return false;
            }
            if ((this is DynamoPreset) != (obj is DynamoPreset))
            {
                return false;
            }
            if (this is LegacyPreset legacy)
            {
                return legacy.item.Equals(((LegacyPreset)obj).item);
            }
            return ((DynamoPreset)this).item.Equals(((DynamoPreset)obj).item);
        }

        /// <summary>
        /// Sealed, so subclasses keep this behaviour. Any object goes through the typed Equals, and
        /// null or a non-PresetMsg gives false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            return obj is PresetMsg other && Equals(other);
        }

        /// <summary>
        /// Case wrapping the storage actor's own LegacyPreset record. The constructor is internal,
        /// so only this assembly creates instances.
        /// </summary>
        [Serializable]
        public class LegacyPreset : PresetMsg
        {
            internal readonly ExperimentStorageActor.LegacyPreset item;

            internal LegacyPreset(ExperimentStorageActor.LegacyPreset item)
            {
                this.item = item;
            }

            /// <summary>
            /// Marks Item as the payload of case index 0. DynamoPreset uses index 1.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public ExperimentStorageActor.LegacyPreset Item => item;
        }
        
        /// <summary>
        /// The nested class shares its name with the core preset type, which is why the field and
        /// constructor spell out the full namespace.
        /// </summary>
        [Serializable]
        public class DynamoPreset : PresetMsg
        {
            internal readonly TORRETO.DynamoCore.Common.Presets.DynamoPreset item;

            internal DynamoPreset(TORRETO.DynamoCore.Common.Presets.DynamoPreset item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public TORRETO.DynamoCore.Common.Presets.DynamoPreset Item => item;
        }
    }

    /// <summary>
    /// Single-case message carrying a spectral data set. Its Tag is always 0.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class SpectralDataMsg : IEquatable<SpectralDataMsg>, IStructuralEquatable, IComparable<SpectralDataMsg>, IComparable, IStructuralComparable
    {
        public static class Tags { public const int GotSpectralData = 0; }
        internal readonly SpectralData item;

        public static SpectralDataMsg NewGotSpectralData(SpectralData item)
        {
            return new SpectralDataMsg(item);
        }

        internal SpectralDataMsg(SpectralData item)
        {
            this.item = item;
        }

        public SpectralData Item => item;

        public int Tag => 0;

        public override string ToString()
        {
            // The "%+A" format prints the message structurally, including its case name and
            // payload.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SpectralDataMsg, string>, Unit, string, string, SpectralDataMsg>("%+A")).Invoke(this);
        }

        /// <summary>
        /// A null argument returns 1, so any instance sorts after null. Otherwise the data sets
        /// decide the order through the generic comparer.
        /// </summary>
        public int CompareTo(SpectralDataMsg obj)
        {
            if (obj == null)
            {
                return 1;
            }
            return item.CompareTo((object)obj.item, LanguagePrimitives.GenericComparer);
        }

        /// <summary>
        /// A direct cast: a non-SpectralDataMsg argument throws InvalidCastException. Null passes
        /// the cast and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((SpectralDataMsg)obj);
        }

        /// <summary>
        /// Same as the typed CompareTo, but hands the caller's comparer to the payload.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var other = (SpectralDataMsg)obj;
            if (other == null)
            {
                return 1;
            }
            return item.CompareTo((object)other.item, comp);
        }

        /// <summary>
        /// Adds a fixed offset to the payload hash under comp, so messages that are equal under
        /// comp hash the same.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            return -1640531527 + item.GetHashCode(comp);
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Passes comp on to the payload, keeping this in step with GetHashCode(comp).
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is not SpectralDataMsg other)
            {
                return false;
            }
            return item.Equals((object)other.item, comp);
        }

        public bool Equals(SpectralDataMsg obj)
        {
            if (obj == null)
            {
                return false;
            }
            return item.Equals(obj.item);
        }

        public sealed override bool Equals(object obj)
        {
            return obj is SpectralDataMsg other && Equals(other);
        }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class ExperimentIdMsg : IEquatable<ExperimentIdMsg>, IStructuralEquatable, IComparable<ExperimentIdMsg>, IComparable, IStructuralComparable
    {
        public static class Tags { public const int ExperimentId = 0; }
        /// <summary>
        /// The experiment id carried by this single-case message.
        /// </summary>
        internal readonly int item;

        public static ExperimentIdMsg NewExperimentId(int item)
        {
            return new ExperimentIdMsg(item);
        }

        internal ExperimentIdMsg(int item)
        {
            this.item = item;
        }

        public int Item => item;

        public int Tag => 0;

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ExperimentIdMsg, string>, Unit, string, string, ExperimentIdMsg>("%+A")).Invoke(this);
        }

        public int CompareTo(ExperimentIdMsg obj)
        {
            if (obj == null)
            {
                return 1;
            }
            // Computes (greater) minus (less), which is always -1, 0 or 1. For 5 against 9 this is
            // 0 - 1 = -1. Plain subtraction could wrap: int.MaxValue - (-1) overflows, but this
            // form still gives 1.
            return (item > obj.item ? 1 : 0) - (item < obj.item ? 1 : 0);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((ExperimentIdMsg)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            var other = (ExperimentIdMsg)obj;
            if (other == null)
            {
                return 1;
            }
            // The comparer is not consulted, because integers are compared directly.
            return (item > other.item ? 1 : 0) - (item < other.item ? 1 : 0);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // Adds a fixed offset to the id and ignores comp, so equal ids always give equal
            // hashes.
            return -1640531527 + item;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is not ExperimentIdMsg other)
            {
                return false;
            }
            // Plain integer equality; comp is unused.
            return item == other.item;
        }

        public bool Equals(ExperimentIdMsg obj)
        {
            if (obj == null)
            {
                return false;
            }
            return item == obj.item;
        }

        public sealed override bool Equals(object obj)
        {
            return obj is ExperimentIdMsg other && Equals(other);
        }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public partial class ExperimentStorageActorMsg : IEquatable<ExperimentStorageActorMsg>, IStructuralEquatable
    {
        /// <summary>
        /// These numbers must match the Is* checks below; for example, IsUpdateExperiment tests Tag
        /// == 1.
        /// </summary>
        public static class Tags { public const int AddExperimentFile = 0; public const int UpdateExperiment = 1; public const int GenerateExperimentFile = 2; public const int LoadLegacyExperiment = 3; public const int DeleteExperiments = 4; public const int QueueForAutoDelete = 5; public const int FinishAutoDelete = 6; public const int UpdateNameOperatorComments = 7; public const int CancelExperimentProcessing = 8; }
        internal readonly int _tag;
        /// <summary>
        /// CancelExperimentProcessing has no payload, so one shared instance with tag 8 serves
        /// every use.
        /// </summary>
        internal static readonly ExperimentStorageActorMsg _unique_CancelExperimentProcessing = new(8);

        /// <summary>
        /// Stores the tag as given. Nothing here checks that it lies in 0..8.
        /// </summary>
        internal ExperimentStorageActorMsg(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// The generic arguments fix the payload types: timestamp, reply reference for the new id,
        /// instrument type, a string and the workflow.
        /// </summary>
        public static ExperimentStorageActorMsg NewAddExperimentFile(AddExperimentFileArgs<DateTime, IActorRef<ExperimentIdMsg>, InstrumentType, string, Workflow> item)
        {
            return new AddExperimentFile(item);
        }

        /// <summary>
        /// Tests the integer tag rather than the runtime type.
        /// </summary>
        public bool IsAddExperimentFile => Tag == 0;
        
        public static ExperimentStorageActorMsg NewUpdateExperiment(Experiments.Experiment _experiment)
        {
            return new UpdateExperiment(_experiment);
        }

        public bool IsUpdateExperiment => Tag == 1;

        /// <summary>
        /// The payload holds the reply reference for the id, the instrument info, the F# list of
        /// measurements, a report-done reference and the cuvette user parameters.
        /// </summary>
        public static ExperimentStorageActorMsg NewGenerateExperimentFile(GenerateExperimentFileArgs<IActorRef<ExperimentIdMsg>, InstrumentInfo, FSharpList<Measurement>, string, IActorRef<ReportGenerationActor.ReportDoneMsg>, CuvetteUserParameters> item)
        {
            return new GenerateExperimentFile(item);
        }

        public bool IsGenerateExperimentFile => Tag == 2;

        /// <summary>
        /// The payload includes an int, a PresetMsg reply reference, an optional
        /// rehydration-progress reference, and references for the load result and report
        /// completion.
        /// </summary>
        public static ExperimentStorageActorMsg NewLoadLegacyExperiment(LoadLegacyExperimentArgs<int, IActorRef<PresetMsg>, FSharpOption<IActorRef<ResultsRehydrationActor.ResultsRehydrationProgress>>, IActorRef<ExperimentLoadResult>, IActorRef<ReportGenerationActor.ReportDoneMsg>> item)
        {
            return new LoadLegacyExperiment(item);
        }
    }
}
