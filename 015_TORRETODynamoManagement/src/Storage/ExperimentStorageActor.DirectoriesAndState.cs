/*
 * Defines record types for the experiment storage actor. ExperimentDirectories holds three
 * directory paths with ordinal value equality and field-by-field ordering.
 * ExperimentStorageInternalMsg is a single-case message whose only value is RehydrationDone.
 * ExperimentStorageState bundles the experiment list, auto-deleted ids, optional actions, an
 * optional rehydration actor reference and a size flag, with equality but no ordering.
 * ExperimentFileMetaInfo carries a path, workflow, instrument type and time, and three of these
 * types render their ToString through PrettyPrint.
 */
using System;
using System.Collections;
using Akkling;
using Experiment = TORRETO.Dynamo.Management.Storage.Experiments.Experiment;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static TORRETO.DynamoCore.Common.UserParameters;
using TORRETO.DynamoCore.Instrument.Control;
using TORRETO.DynamoCore.Instrument.Info;

namespace TORRETO.Dynamo.Management.Storage
{
    using Types = TORRETO.DynamoCore.Instrument.Info.Types;
    /// <summary>
    /// This module contains the actor for storing all experiment files. Rehydration of the experiments
    /// continues until completed.
    /// </summary>
    public static partial class ExperimentStorageActor
    {
        /// <summary>
        /// Builds an F# printf format from the "%+A" pattern and invokes the resulting function on
        /// value, so the text is F#'s structured layout of the object's fields rather than the type
        /// name that object.ToString would give.
        /// </summary>
        private static string PrettyPrint<T>(T value)
        {
            return ExtraTopLevelOperators
                .PrintFormatToString(new PrintfFormat<FSharpFunc<T, string>, Unit, string, string, T>("%+A"))
                .Invoke(value);
        }

        /// <summary>
        /// The directories used for experiments, archived experiments and reports.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class ExperimentDirectories : IEquatable<ExperimentDirectories>, IStructuralEquatable, IComparable<ExperimentDirectories>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Backing fields for the read-only properties below; equality, hashing and ordering
            /// read these directly.
            /// </summary>
            internal string _experiments;
            internal string _archive;
            internal string _reports;

            /// <summary>
            /// The field indexes 0, 1 and 2 fix the record's field order, which is also the order
            /// CompareTo checks them in.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public string experiments => _experiments;

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public string archive => _archive;

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public string reports => _reports;

            public ExperimentDirectories(string experiments, string archive, string reports)
            {
                _experiments = experiments;
                _archive = archive;
                _reports = reports;
            }

            public override string ToString() => PrettyPrint(this);

            /// <summary>
            /// A null argument returns 1, so any instance sorts after null. Otherwise fields are
            /// compared ordinally in order and the first non-zero result wins: ("a","x","r")
            /// against ("a","y","a") gives equal experiments, then a negative archive result, and
            /// reports is never examined.
            /// </summary>
            public int CompareTo(ExperimentDirectories obj)
            {
                if (obj == null)
                {
                    return 1;
                }

                int result = string.CompareOrdinal(_experiments, obj._experiments);
                if (result != 0)
                {
                    return result;
                }

                result = string.CompareOrdinal(_archive, obj._archive);
                if (result != 0)
                {
                    return result;
                }

                return string.CompareOrdinal(_reports, obj._reports);
            }

            /// <summary>
            /// Casts the argument, so ordering against a non-directories object fails at the cast
            /// rather than returning a value.
            /// </summary>
            public int CompareTo(object obj) => CompareTo((ExperimentDirectories)obj);

            /// <summary>
            /// The comparer argument is ignored, so structural comparison is always ordinal on the
            /// three strings.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) => CompareTo((ExperimentDirectories)obj);

            /// <summary>
            /// The comparer is ignored here too, keeping structural hashing identical to
            /// GetHashCode and consistent with Equals.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) => GetHashCode();

            /// <summary>
            /// HashCode.Combine is seeded per process, so these hash values differ between runs and
            /// should not be stored.
            /// </summary>
            public override int GetHashCode() => HashCode.Combine(_experiments, _archive, _reports);

            public bool Equals(object obj, IEqualityComparer comp) => Equals(obj);

            public bool Equals(ExperimentDirectories obj)
            {
                // string.Equals compares ordinally and treats two nulls as equal, so records with
                // the same null fields are equal.
                return obj != null
                    && string.Equals(_experiments, obj._experiments)
                    && string.Equals(_archive, obj._archive)
                    && string.Equals(_reports, obj._reports);
            }

            public override bool Equals(object obj) => obj is ExperimentDirectories other && Equals(other);
        }

        /// <summary>
        /// Messages the actor sends to itself.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class ExperimentStorageInternalMsg : IEquatable<ExperimentStorageInternalMsg>, IStructuralEquatable, IComparable<ExperimentStorageInternalMsg>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// One shared instance backs the RehydrationDone case, so every use of that case is the
            /// same object.
            /// </summary>
            private static readonly ExperimentStorageInternalMsg UniqueRehydrationDone = new ExperimentStorageInternalMsg();

            internal ExperimentStorageInternalMsg()
            {
            }

            /// <summary>
            /// RehydrationDone is the only case, which is why Tag is fixed at 0.
            /// </summary>
            internal static ExperimentStorageInternalMsg RehydrationDone
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get { return UniqueRehydrationDone; }
            }

            internal int Tag => 0;

            public override string ToString() => PrettyPrint(this);

            /// <summary>
            /// With a single case, any two non-null instances compare as 0; only null is ordered
            /// before an instance.
            /// </summary>
            public int CompareTo(ExperimentStorageInternalMsg obj) => obj != null ? 0 : 1;

            public int CompareTo(object obj) => CompareTo((ExperimentStorageInternalMsg)obj);

            public int CompareTo(object obj, IComparer comp) => CompareTo((ExperimentStorageInternalMsg)obj);

            /// <summary>
            /// A constant hash matches the equality rule that every instance equals every other.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) => 0;

            public override int GetHashCode() => 0;

            /// <summary>
            /// Returns true for any instance of this type whatever the comparer, since all
            /// instances are interchangeable.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp) => obj is ExperimentStorageInternalMsg;

            public bool Equals(ExperimentStorageInternalMsg obj) => obj != null;

            public override bool Equals(object obj) => obj is ExperimentStorageInternalMsg other && Equals(other);
        }

        /// <summary>
        /// This the state of the actor encapsulated as a record class.
        /// </summary>
        ///
        /// <remarks>
        /// Marked as <c>internal</c>; it has structural equality but no comparison.
        /// </remarks>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class ExperimentStorageState : IEquatable<ExperimentStorageState>, IStructuralEquatable
        {
            /// <summary>
            /// The experiments held by the state and the integer ids recorded as auto-deleted.
            /// </summary>
            internal FSharpList<Experiment> _experimentList;
            internal FSharpList<int> _autoDeletedExps;
            /// <summary>
            /// Both options are empty until set; an empty FSharpOption is represented as null.
            /// </summary>
            internal FSharpOption<InstrumentActions.Actions> _actions;
            internal FSharpOption<ActorRefs.IActorRef<object>> _rehydrationActor;
            /// <summary>
            /// Plain flag copied in by the constructor and included in equality and hashing.
            /// </summary>
            internal bool _sizeAsDiameter;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal FSharpList<Experiment> experimentList => _experimentList;

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal FSharpList<int> autoDeletedExps => _autoDeletedExps;

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            internal FSharpOption<InstrumentActions.Actions> actions => _actions;

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            internal FSharpOption<ActorRefs.IActorRef<object>> rehydrationActor => _rehydrationActor;

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            internal bool sizeAsDiameter => _sizeAsDiameter;

            /// <summary>
            /// Takes every field at once; there are no setters, so a changed state is built as a
            /// new record.
            /// </summary>
            internal ExperimentStorageState(
                FSharpList<Experiment> experimentList,
                FSharpList<int> autoDeletedExps,
                FSharpOption<InstrumentActions.Actions> actions,
                FSharpOption<ActorRefs.IActorRef<object>> rehydrationActor,
                bool sizeAsDiameter)
            {
                _experimentList = experimentList;
                _autoDeletedExps = autoDeletedExps;
                _actions = actions;
                _rehydrationActor = rehydrationActor;
                _sizeAsDiameter = sizeAsDiameter;
            }

            public override string ToString() => PrettyPrint(this);

            public int GetHashCode(IEqualityComparer comp) => GetHashCode();

            public override int GetHashCode()
            {
                // Combines each field's own hash code; an empty option, being null, contributes a
                // fixed value.
                return HashCode.Combine(_experimentList, _autoDeletedExps, _actions, _rehydrationActor, _sizeAsDiameter);
            }

            public bool Equals(object obj, IEqualityComparer comp) => Equals(obj);

            public bool Equals(ExperimentStorageState obj)
            {
                // The static object.Equals returns true when both sides are null, so two empty
                // options match, and otherwise defers to the field's own Equals; the boolean is
                // compared directly.
                return obj != null
                    && Equals(_experimentList, obj._experimentList)
                    && Equals(_autoDeletedExps, obj._autoDeletedExps)
                    && Equals(_actions, obj._actions)
                    && Equals(_rehydrationActor, obj._rehydrationActor)
                    && _sizeAsDiameter == obj._sizeAsDiameter;
            }

            public override bool Equals(object obj) => obj is ExperimentStorageState other && Equals(other);
        }

        /// <summary>
        /// Information about a stored experiment file.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed partial class ExperimentFileMetaInfo : IEquatable<ExperimentFileMetaInfo>, IStructuralEquatable, IComparable<ExperimentFileMetaInfo>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Backing fields for path, workflow and instrumentType; tt has no property in this
            /// part.
            /// </summary>
            internal string tq;
            internal Workflow tr;
            internal Types.InstrumentType ts;
            /// <summary>
            /// The creation time; read through the timestamp property.
            /// </summary>
            internal DateTime tt;

            /// <summary>
            /// Field indexes 0 to 2 give the record order path, workflow, instrument type.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal string path => tq;

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal Workflow workflow => tr;

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            internal Types.InstrumentType instrumentType => ts;
        }
    }
}
