/*
 * Builds a report model from a report request and runs the actor that saves and hands off the
 * resulting report. The message and record types carry the request, either a ReportGenerationInfo
 * inside GenerateReport or the GenerateDummyReport singleton, and the status and done notices.
 * Each of those types gets structural equality, ordering and hashing from the small helpers at the
 * top. ActorBehavior starts the actor through handleMessages, which binds the next received
 * message to HandleMessage, and ContinueHandling re-enters handleMessages so the actor keeps
 * receiving. makeReport turns a request into the report model through makeMeasurementResults and
 * the small function objects. SaveReport deletes any older PDF, exports the new bytes and then
 * sends the done notice, skipping the file steps for a dummy report.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.Dynamo.Management.ReportGeneration
{
    using CuvetteIds = global::TORRETO.DynamoCore.Instrument.State.CuvetteId;
    using Cuvettes = global::TORRETO.DynamoCore.Common.Cuvettes;
    using DaemonTypes = global::TORRETO.DynamoCore.Daemon.DaemonTypes;
    using DataQualityTypes = global::TORRETO.DataQuality.Types;
    using ExportActorRef = global::Akkling.ActorRefs.IActorRef<global::TORRETO.Dynamo.Management.Export.ExportActor.ExportActorMsg>;
    using InstrumentConstants = global::TORRETO.DynamoCore.Instrument.InstrumentConstants;
    using InstrumentInfo = global::TORRETO.DynamoCore.Instrument.Info.Types;
    using Measurements = global::TORRETO.DynamoCore.Common.Measurements;
    using MsgActor = global::Akkling.Actors.Actor<global::TORRETO.Dynamo.Management.ReportGeneration.ReportGenerationActor.ReportGenerationActorMsg>;
    using MsgEffect = global::Akkling.Actors.Effect<global::TORRETO.Dynamo.Management.ReportGeneration.ReportGenerationActor.ReportGenerationActorMsg>;
    using ReportTypes = global::TORRETO.Dynamo.ReportGenerator.ReportTypes;
    using SampleContainers = global::TORRETO.DynamoCore.Common.SampleContainer;
    using Solvents = global::TORRETO.DynamoCore.Common.Solvents;
    using UserParameters = global::TORRETO.DynamoCore.Common.UserParameters;

    public static partial class ReportGenerationActor
    {
        /// <summary>
        /// Mixes one value into a running hash: it adds the value, the hash shifted left by 6, the
        /// hash shifted right by 2 and a fixed constant. The unchecked block lets overflow wrap
        /// instead of throwing. Example: combineHash(1, 7) is 7 + 64 + 0 − 1640531527 =
        /// −1640531456. The result depends on the order in which values are folded, so callers must
        /// keep a fixed field sequence.
        /// </summary>
        private static int combineHash(int hash, int value)
        {
            return unchecked(-1640531527 + (value + ((hash << 6) + (hash >> 2))));
        }

        /// <summary>
        /// A null string hashes to 0, so optional text fields never throw while hashing. Any other
        /// string uses its own GetHashCode.
        /// </summary>
        private static int hashString(string value)
        {
            return value == null ? 0 : value.GetHashCode();
        }

        /// <summary>
        /// Hashes a field of any type through F# generic hashing with the supplied comparer, so
        /// nested records, unions, lists and options hash by structure rather than by reference.
        /// </summary>
        private static int hashWith<T>(IEqualityComparer comp, T value)
        {
            return LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<T>(comp, value);
        }

        /// <summary>
        /// Orders two values of any type through F# generic comparison with the given comparer. It
        /// is used for fields that have no direct CompareTo here, such as lists, options, doubles
        /// and nested records.
        /// </summary>
        private static int compareWith<T>(IComparer comp, T x, T y)
        {
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<T>(comp, x, y);
        }

        /// <summary>
        /// Structural equality driven by a caller-supplied comparer; it backs the Equals(object,
        /// IEqualityComparer) overloads below.
        /// </summary>
        private static bool equalsWith<T>(IEqualityComparer comp, T x, T y)
        {
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<T>(comp, x, y);
        }

        /// <summary>
        /// Equivalence-relation equality used by the typed Equals overloads. For doubles it counts
        /// NaN as equal to NaN, unlike the == tests in the comparer-taking overloads.
        /// </summary>
        private static bool equalsER<T>(T x, T y)
        {
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<T>(x, y);
        }

        /// <summary>
        /// Two-case done notice: ReportReady carries an int, and ReportCancel carries no data and
        /// is a single shared instance. Equality, ordering and hashing look at the case tag first
        /// and then at the int.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract class ReportDoneMsg
            : IEquatable<ReportDoneMsg>,
            IStructuralEquatable,
            IComparable<ReportDoneMsg>,
            IComparable,
            IStructuralComparable
        {
            /// <summary>
            /// These values match what the Tag property returns: 0 for ReportReady and 1 for
            /// ReportCancel. Ordering between cases follows these numbers.
            /// </summary>
            public static class Tags { public const int ReportReady = 0; public const int ReportCancel = 1; }
            /// <summary>
            /// The only ReportCancel object. The ReportCancel property always returns it, so every
            /// cancel notice is the same instance, and IsReportCancel can test the runtime type.
            /// </summary>
            internal static readonly ReportDoneMsg _unique_ReportCancel = new _ReportCancel();

            /// <summary>
            /// The constructor is internal so that only the nested case classes derive. Outside
            /// code creates values through NewReportReady and the ReportCancel property.
            /// </summary>
            internal ReportDoneMsg()
            {
            }

            /// <summary>
            /// Each call allocates a new ReportReady. Two of them with the same int are equal by
            /// Equals but are not the same reference.
            /// </summary>
            public static ReportDoneMsg NewReportReady(int item)
            {
                return new ReportReady(item);
            }

            public bool IsReportReady
            {
                get
                {
                    return this is ReportReady;
                }
            }

            public static ReportDoneMsg ReportCancel
            {
                get
                {
                    return _unique_ReportCancel;
                }
            }

            public bool IsReportCancel
            {
                get
                {
                    return this is _ReportCancel;
                }
            }

            public int Tag
            {
                get
                {
                    // Only two cases exist, so any instance that is not the cancel type reports
                    // tag 0.
                    return this is _ReportCancel ? 1 : 0;
                }
            }

            public override string ToString()
            {
                // Formats the value with "%+A", which prints the case name and its field, for
                // example ReportReady 3.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ReportDoneMsg, string>>(new PrintfFormat<FSharpFunc<ReportDoneMsg, string>, Unit, string, string, ReportDoneMsg>("%+A")).Invoke(this);
            }

            public int CompareTo(ReportDoneMsg obj)
            {
                return CompareTo(obj, LanguagePrimitives.GenericComparer);
            }

            /// <summary>
            /// The explicit cast throws InvalidCastException when obj is some other type. A null
            /// obj passes through and compares as smaller than this value.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((ReportDoneMsg)obj);
            }

            /// <summary>
            /// Orders by tag first, so every ReportReady sorts before ReportCancel, and two
            /// ReportReady values then compare by their int. Example: ReportReady 2 against
            /// ReportReady 5 is negative, and ReportReady 9 against ReportCancel gives 0 − 1 = −1.
            /// The comparer argument is never used for the int.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                ReportDoneMsg that = (ReportDoneMsg)obj;
                if (that == null)
                {
                    // A null other always sorts below this value.
                    return 1;
                }

                int thisTag = Tag;
                int thatTag = that.Tag;
                if (thisTag != thatTag)
                {
                    return thisTag - thatTag;
                }

                if (this is ReportReady reportReady)
                {
                    // This cast cannot fail because equal tags already prove that the other value
                    // is also ReportReady.
                    return reportReady.item.CompareTo(((ReportReady)that).item);
                }

                return 0;
            }

            /// <summary>
            /// ReportReady hashes as combineHash(0, item), and the cancel case hashes to its tag,
            /// 1. Example: ReportReady 5 gives 5 − 1640531527 = −1640531522. The comparer argument
            /// is ignored.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this is ReportReady reportReady)
                {
                    return combineHash(0, reportReady.item);
                }

                return Tag;
            }

            /// <summary>
            /// Sealed so the case classes cannot override it and break the agreement between Equals
            /// and GetHashCode.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Ignores comp and falls back to the typed Equals. A non-ReportDoneMsg obj becomes
            /// null there and yields false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                return Equals(obj as ReportDoneMsg);
            }

            /// <summary>
            /// Two values are equal when their tags match and, for ReportReady, their ints match.
            /// Two cancels are always equal.
            /// </summary>
            public bool Equals(ReportDoneMsg obj)
            {
                if (obj == null || Tag != obj.Tag)
                {
                    return false;
                }

                if (this is ReportReady reportReady)
                {
                    return reportReady.item == ((ReportReady)obj).item;
                }

                return true;
            }

            /// <summary>
            /// Goes through the typed Equals only when obj is a ReportDoneMsg, so a value of any
            /// other type gives false rather than an exception.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                ReportDoneMsg that = obj as ReportDoneMsg;
                if (that != null)
                {
                    return Equals(that);
                }

                return false;
            }

            /// <summary>
            /// The case that carries a single int, exposed read-only as Item.
            /// </summary>
            [Serializable]
            public class ReportReady : ReportDoneMsg
            {
                internal readonly int item;

                internal ReportReady(int item)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                public int Item
                {
                    get
                    {
                        return item;
                    }
                }
            }

            /// <summary>
            /// The data-free case. Its constructor is internal, and only the static singleton field
            /// creates an instance.
            /// </summary>
            [Serializable]
            internal class _ReportCancel : ReportDoneMsg
            {
                internal _ReportCancel()
                {
                }
            }
        }

        /// <summary>
        /// Three-case status notice. Generating carries an int and an actor reference that accepts
        /// ReportDoneMsg, Ready carries an int, and Error carries an int and a text. Values order
        /// first by tag and then by the case's fields in declaration order.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract class ReportStatusMsg
            : IEquatable<ReportStatusMsg>,
            IStructuralEquatable,
            IComparable<ReportStatusMsg>,
            IComparable,
            IStructuralComparable
        {
            /// <summary>
            /// Tag numbers follow the case order Generating, Ready, Error, so sorting puts
            /// Generating first and Error last.
            /// </summary>
            public static class Tags { public const int Generating = 0; public const int Ready = 1; public const int Error = 2; }
            internal ReportStatusMsg()
            {
            }

            /// <summary>
            /// Builds a Generating status from an int and an actor reference that accepts
            /// ReportDoneMsg. The reference is stored as given, without a null check.
            /// </summary>
            public static ReportStatusMsg NewGenerating(int item1, Akkling.ActorRefs.IActorRef<ReportDoneMsg> item2)
            {
                return new Generating(item1, item2);
            }

            public bool IsGenerating
            {
                get
                {
                    return this is Generating;
                }
            }

            public static ReportStatusMsg NewReady(int item)
            {
                return new Ready(item);
            }

            public bool IsReady
            {
                get
                {
                    return this is Ready;
                }
            }

            public static ReportStatusMsg NewError(int item1, string item2)
            {
                return new Error(item1, item2);
            }

            public bool IsError
            {
                get
                {
                    return this is Error;
                }
            }

            /// <summary>
            /// Only Error and Ready are tested; any other instance is taken to be Generating and
            /// reports 0.
            /// </summary>
            public int Tag
            {
                get
                {
                    if (this is Error)
                    {
                        return 2;
                    }

                    if (this is Ready)
                    {
                        return 1;
                    }

                    return 0;
                }
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ReportStatusMsg, string>>(new PrintfFormat<FSharpFunc<ReportStatusMsg, string>, Unit, string, string, ReportStatusMsg>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Callers invoke this only after checking that both tags are equal, so each cast to
            /// the other value's case succeeds. Calling it with mixed cases would throw
            /// InvalidCastException.
            /// </summary>
            private int compareSameCase(ReportStatusMsg that, IComparer comp)
            {
                switch (this)
                {
                    case Ready ready:
                        // Two Ready values order by their int alone.
                        return ready.item.CompareTo(((Ready)that).item);
                    case Error error:
                        {
                            Error otherError = (Error)that;
                            int result = error.item1.CompareTo(otherError.item1);
                            // Two Error values order by the int and then by the text with ordinal
                            // comparison, so "B" sorts before "a" and a null text sorts before any
                            // non-null one.
                            return result != 0 ? result : string.CompareOrdinal(error.item2, otherError.item2);
                        }
                    default:
                        {
                            Generating generating = (Generating)this;
                            Generating otherGenerating = (Generating)that;
                            int result = generating.item1.CompareTo(otherGenerating.item1);
                            // Two Generating values order by the int and then by the actor
                            // reference, using the generic comparer that was passed in.
                            return result != 0 ? result : compareWith(comp, generating.item2, otherGenerating.item2);
                        }
                }
            }

            public int CompareTo(ReportStatusMsg obj)
            {
                return CompareTo(obj, LanguagePrimitives.GenericComparer);
            }

            public int CompareTo(object obj)
            {
                return CompareTo((ReportStatusMsg)obj);
            }

            /// <summary>
            /// Example: Ready 4 against Error 1 gives 1 − 2 = −1 from the tags alone, whatever the
            /// ints are.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                ReportStatusMsg that = (ReportStatusMsg)obj;
                if (that == null)
                {
                    return 1;
                }

                int thisTag = Tag;
                int thatTag = that.Tag;
                if (thisTag != thatTag)
                {
                    return thisTag - thatTag;
                }

                return compareSameCase(that, comp);
            }

            /// <summary>
            /// Each case seeds the hash with its tag and folds in its fields from last to first.
            /// Example: Ready 7 gives combineHash(1, 7) = −1640531456. The comparer only reaches
            /// the actor reference of Generating; the Error text uses string hashing, with null
            /// counted as 0.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                switch (this)
                {
                    case Ready ready:
                        return combineHash(1, ready.item);
                    case Error error:
                        return combineHash(combineHash(2, hashString(error.item2)), error.item1);
                    default:
                        {
                            Generating generating = (Generating)this;
                            return combineHash(combineHash(0, hashWith(comp, generating.item2)), generating.item1);
                        }
                }
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Uses the supplied comparer for the Generating actor reference. Ints and strings are
            /// compared directly, so a null text equals only another null text.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                ReportStatusMsg that = obj as ReportStatusMsg;
                if (that == null || Tag != that.Tag)
                {
                    return false;
                }

                switch (this)
                {
                    case Ready ready:
                        return ready.item == ((Ready)that).item;
                    case Error error:
                        {
                            Error otherError = (Error)that;
                            return error.item1 == otherError.item1 && string.Equals(error.item2, otherError.item2);
                        }
                    default:
                        {
                            Generating generating = (Generating)this;
                            Generating otherGenerating = (Generating)that;
                            return generating.item1 == otherGenerating.item1 && equalsWith(comp, generating.item2, otherGenerating.item2);
                        }
                }
            }

            /// <summary>
            /// Applies the same case rules as the comparer overload, except that the Generating
            /// actor reference goes through equivalence-relation equality instead of a supplied
            /// comparer.
            /// </summary>
            public bool Equals(ReportStatusMsg obj)
            {
                if (obj == null || Tag != obj.Tag)
                {
                    return false;
                }

                switch (this)
                {
                    case Ready ready:
                        return ready.item == ((Ready)obj).item;
                    case Error error:
                        {
                            Error otherError = (Error)obj;
                            return error.item1 == otherError.item1 && string.Equals(error.item2, otherError.item2);
                        }
                    default:
                        {
                            Generating generating = (Generating)this;
                            Generating otherGenerating = (Generating)obj;
                            return generating.item1 == otherGenerating.item1 && equalsER(generating.item2, otherGenerating.item2);
                        }
                }
            }

            public sealed override bool Equals(object obj)
            {
                ReportStatusMsg that = obj as ReportStatusMsg;
                if (that != null)
                {
                    return Equals(that);
                }

                return false;
            }

            /// <summary>
            /// Generating: Item1 is the int, and Item2 is the actor reference that accepts
            /// ReportDoneMsg.
            /// </summary>
            [Serializable]
            public class Generating : ReportStatusMsg
            {
                internal readonly int item1;

                internal readonly Akkling.ActorRefs.IActorRef<ReportDoneMsg> item2;

                internal Generating(int item1, Akkling.ActorRefs.IActorRef<ReportDoneMsg> item2)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                public int Item1
                {
                    get
                    {
                        return item1;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
                public Akkling.ActorRefs.IActorRef<ReportDoneMsg> Item2
                {
                    get
                    {
                        return item2;
                    }
                }
            }

            /// <summary>
            /// Ready: holds a single int.
            /// </summary>
            [Serializable]
            public class Ready : ReportStatusMsg
            {
                internal readonly int item;

                internal Ready(int item)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                public int Item
                {
                    get
                    {
                        return item;
                    }
                }
            }

            /// <summary>
            /// Error: Item1 is the int, and Item2 is the error text, which may be null.
            /// </summary>
            [Serializable]
            public class Error : ReportStatusMsg
            {
                internal readonly int item1;

                internal readonly string item2;

                internal Error(int item1, string item2)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                public int Item1
                {
                    get
                    {
                        return item1;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
                public string Item2
                {
                    get
                    {
                        return item2;
                    }
                }
            }
        }

        /// <summary>
        /// Immutable request record with nineteen fields, holding everything makeReport,
        /// makeMeasurementResults and SaveReport read. Equality, hashing and ordering each cover
        /// all nineteen fields, including the optional status actor reference.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class ReportGenerationInfo
            : IEquatable<ReportGenerationInfo>,
            IStructuralEquatable,
            IComparable<ReportGenerationInfo>,
            IComparable,
            IStructuralComparable
        {
            /// <summary>
            /// Stores each argument as given, without checks. Empty or missing values are dealt
            /// with later; for example, an empty measurements list yields zero viscosity and a
            /// multiple-results table with no rows.
            /// </summary>
            public ReportGenerationInfo(string name, string @operator, string comments, FSharpList<Measurements.Measurement> measurements, double wavelength, InstrumentConstants.DlsConstants dlsConstants, SampleContainers.Container sampleContainer, Solvents.Solvent solvent, UserParameters.SlsParameters slsParameters, FSharpOption<UserParameters.ElsParameters> elsParameters, InstrumentInfo.InstrumentType instrumentType, string networkName, string serialNumber, string firmwareVersion, double equilibrationTime, bool pressurized, int experimentId, FSharpOption<Akkling.ActorRefs.IActorRef<ReportStatusMsg>> reportStatusRecv, bool sizeAsDiameter)
            {
                this.name = name;
                this.@operator = @operator;
                this.comments = comments;
                this.measurements = measurements;
                this.wavelength = wavelength;
                this.dlsConstants = dlsConstants;
                this.sampleContainer = sampleContainer;
                this.solvent = solvent;
                this.slsParameters = slsParameters;
                this.elsParameters = elsParameters;
                this.instrumentType = instrumentType;
                this.networkName = networkName;
                this.serialNumber = serialNumber;
                this.firmwareVersion = firmwareVersion;
                this.equilibrationTime = equilibrationTime;
                this.pressurized = pressurized;
                this.experimentId = experimentId;
                this.reportStatusRecv = reportStatusRecv;
                this.sizeAsDiameter = sizeAsDiameter;
            }

            /// <summary>
            /// Used as the PDF file name through reportPath and as the title of the sample section,
            /// so it decides which existing file SaveReport deletes and replaces.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public string name { get; }

            /// <summary>
            /// An exact empty string is left out of the instrument section. Any other value, null
            /// included, is wrapped as present.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public string @operator { get; }

            /// <summary>
            /// Follows the same empty-string rule as the operator field when building the
            /// instrument section.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public string comments { get; }

            /// <summary>
            /// One report result is built per measurement, in list order. The first acquisition of
            /// the first measurement supplies the temperature used for viscosity, and a list of
            /// exactly one measurement turns on the single-result sections.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public FSharpList<Measurements.Measurement> measurements { get; }

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public double wavelength { get; }

            /// <summary>
            /// Its scatteringAngle decides the reported angle: a single value is used directly, and
            /// a map is looked up by the DLS angle of the first acquisition found.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public InstrumentConstants.DlsConstants dlsConstants { get; }

            /// <summary>
            /// Only the cuvette case is supported; a well container makes makeReport throw.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public SampleContainers.Container sampleContainer { get; }

            [CompilationMapping(SourceConstructFlags.Field, 7)]
            public Solvents.Solvent solvent { get; }

            /// <summary>
            /// Its case tag selects the report type. Its optional molar-mass and
            /// particle-concentration parameters decide which sample fields and report sections
            /// appear.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 8)]
            public UserParameters.SlsParameters slsParameters { get; }

            /// <summary>
            /// When present, it turns on the zeta section, the dielectric and zeta-model fields of
            /// the sample, the adaptive flag and the zeta variants of the report type.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 9)]
            public FSharpOption<UserParameters.ElsParameters> elsParameters { get; }

            [CompilationMapping(SourceConstructFlags.Field, 10)]
            public InstrumentInfo.InstrumentType instrumentType { get; }

            [CompilationMapping(SourceConstructFlags.Field, 11)]
            public string networkName { get; }

            [CompilationMapping(SourceConstructFlags.Field, 12)]
            public string serialNumber { get; }

            [CompilationMapping(SourceConstructFlags.Field, 13)]
            public string firmwareVersion { get; }

            /// <summary>
            /// Passed unchanged into the size section.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 14)]
            public double equilibrationTime { get; }

            [CompilationMapping(SourceConstructFlags.Field, 15)]
            public bool pressurized { get; }

            [CompilationMapping(SourceConstructFlags.Field, 16)]
            public int experimentId { get; }

            /// <summary>
            /// Optional actor that accepts ReportStatusMsg values. It takes part in equality,
            /// hashing and ordering just like the data fields.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 17)]
            public FSharpOption<Akkling.ActorRefs.IActorRef<ReportStatusMsg>> reportStatusRecv { get; }

            /// <summary>
            /// Forwarded to the single-result section, both kinds of result table and the report
            /// itself.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 18)]
            public bool sizeAsDiameter { get; }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ReportGenerationInfo, string>>(new PrintfFormat<FSharpFunc<ReportGenerationInfo, string>, Unit, string, string, ReportGenerationInfo>("%+A")).Invoke(this);
            }

            public int CompareTo(ReportGenerationInfo obj)
            {
                return CompareTo(obj, LanguagePrimitives.GenericComparer);
            }

            public int CompareTo(object obj)
            {
                return CompareTo((ReportGenerationInfo)obj);
            }

            /// <summary>
            /// Compares field by field in declaration order and stops at the first difference,
            /// using ordinal comparison for strings. Example: two records with the same name but
            /// operators "A" and "B" compare as negative, and no later field is examined.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                ReportGenerationInfo that = (ReportGenerationInfo)obj;
                if (that == null)
                {
                    return 1;
                }

                int result = string.CompareOrdinal(name, that.name);
                if (result == 0) result = string.CompareOrdinal(@operator, that.@operator);
                if (result == 0) result = string.CompareOrdinal(comments, that.comments);
                if (result == 0) result = compareWith(comp, measurements, that.measurements);
                if (result == 0) result = compareWith(comp, wavelength, that.wavelength);
                if (result == 0) result = compareWith(comp, dlsConstants, that.dlsConstants);
                if (result == 0) result = compareWith(comp, sampleContainer, that.sampleContainer);
                if (result == 0) result = compareWith(comp, solvent, that.solvent);
                if (result == 0) result = compareWith(comp, slsParameters, that.slsParameters);
                if (result == 0) result = compareWith(comp, elsParameters, that.elsParameters);
                // The cast to object selects the non-generic CompareTo of the instrument type.
                if (result == 0) result = instrumentType.CompareTo((object)that.instrumentType);
                if (result == 0) result = string.CompareOrdinal(networkName, that.networkName);
                if (result == 0) result = string.CompareOrdinal(serialNumber, that.serialNumber);
                if (result == 0) result = string.CompareOrdinal(firmwareVersion, that.firmwareVersion);
                if (result == 0) result = compareWith(comp, equilibrationTime, that.equilibrationTime);
                if (result == 0) result = compareWith(comp, pressurized, that.pressurized);
                if (result == 0) result = experimentId.CompareTo(that.experimentId);
                if (result == 0) result = compareWith(comp, reportStatusRecv, that.reportStatusRecv);
                if (result == 0) result = compareWith(comp, sizeAsDiameter, that.sizeAsDiameter);
                return result;
            }

            /// <summary>
            /// Folds the fields from last to first into a running hash that starts at 0, so
            /// reordering the lines changes every hash. Booleans count as 1 or 0, and null strings
            /// count as 0.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                hash = combineHash(hash, sizeAsDiameter ? 1 : 0);
                hash = combineHash(hash, hashWith(comp, reportStatusRecv));
                hash = combineHash(hash, experimentId);
                hash = combineHash(hash, pressurized ? 1 : 0);
                hash = combineHash(hash, hashWith(comp, equilibrationTime));
                hash = combineHash(hash, hashString(firmwareVersion));
                hash = combineHash(hash, hashString(serialNumber));
                hash = combineHash(hash, hashString(networkName));
                hash = combineHash(hash, instrumentType.GetHashCode(comp));
                hash = combineHash(hash, hashWith(comp, elsParameters));
                hash = combineHash(hash, slsParameters.GetHashCode(comp));
                hash = combineHash(hash, solvent.GetHashCode(comp));
                hash = combineHash(hash, sampleContainer.GetHashCode(comp));
                hash = combineHash(hash, dlsConstants.GetHashCode(comp));
                hash = combineHash(hash, hashWith(comp, wavelength));
                hash = combineHash(hash, measurements.GetHashCode(comp));
                hash = combineHash(hash, hashString(comments));
                hash = combineHash(hash, hashString(@operator));
                hash = combineHash(hash, hashString(name));
                return hash;
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Doubles are compared with ==, so a NaN wavelength or equilibration time makes two
            /// otherwise identical records unequal under this overload.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                ReportGenerationInfo that = obj as ReportGenerationInfo;
                if (that == null)
                {
                    return false;
                }

                return string.Equals(name, that.name)
                    && string.Equals(@operator, that.@operator)
                    && string.Equals(comments, that.comments)
                    && equalsWith(comp, measurements, that.measurements)
                    && wavelength == that.wavelength
                    && equalsWith(comp, dlsConstants, that.dlsConstants)
                    && equalsWith(comp, sampleContainer, that.sampleContainer)
                    && equalsWith(comp, solvent, that.solvent)
                    && equalsWith(comp, slsParameters, that.slsParameters)
                    && equalsWith(comp, elsParameters, that.elsParameters)
                    && instrumentType.Equals((object)that.instrumentType, comp)
                    && string.Equals(networkName, that.networkName)
                    && string.Equals(serialNumber, that.serialNumber)
                    && string.Equals(firmwareVersion, that.firmwareVersion)
                    && equilibrationTime == that.equilibrationTime
                    && pressurized == that.pressurized
                    && experimentId == that.experimentId
                    && equalsWith(comp, reportStatusRecv, that.reportStatusRecv)
                    && sizeAsDiameter == that.sizeAsDiameter;
            }

            /// <summary>
            /// Unlike the comparer overload, nested values and doubles go through
            /// equivalence-relation equality, under which NaN equals NaN.
            /// </summary>
            public bool Equals(ReportGenerationInfo obj)
            {
                if (obj == null)
                {
                    return false;
                }

                return string.Equals(name, obj.name)
                    && string.Equals(@operator, obj.@operator)
                    && string.Equals(comments, obj.comments)
                    && equalsER(measurements, obj.measurements)
                    && equalsER(wavelength, obj.wavelength)
                    && equalsER(dlsConstants, obj.dlsConstants)
                    && equalsER(sampleContainer, obj.sampleContainer)
                    && equalsER(solvent, obj.solvent)
                    && equalsER(slsParameters, obj.slsParameters)
                    && equalsER(elsParameters, obj.elsParameters)
                    && equalsER(instrumentType, obj.instrumentType)
                    && string.Equals(networkName, obj.networkName)
                    && string.Equals(serialNumber, obj.serialNumber)
                    && string.Equals(firmwareVersion, obj.firmwareVersion)
                    && equalsER(equilibrationTime, obj.equilibrationTime)
                    && pressurized == obj.pressurized
                    && experimentId == obj.experimentId
                    && equalsER(reportStatusRecv, obj.reportStatusRecv)
                    && sizeAsDiameter == obj.sizeAsDiameter;
            }

            /// <summary>
            /// A value of any type other than ReportGenerationInfo gives false rather than an
            /// exception.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                ReportGenerationInfo that = obj as ReportGenerationInfo;
                if (that != null)
                {
                    return Equals(that);
                }

                return false;
            }
        }

        /// <summary>
        /// Actor input with two cases: GenerateReport carries a full ReportGenerationInfo, and
        /// GenerateDummyReport is a data-free singleton. Equality, ordering and hashing defer to
        /// the carried record.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract class ReportGenerationActorMsg
            : IEquatable<ReportGenerationActorMsg>,
            IStructuralEquatable,
            IComparable<ReportGenerationActorMsg>,
            IComparable,
            IStructuralComparable
        {
            /// <summary>
            /// Tag 0 is GenerateReport and tag 1 is GenerateDummyReport, matching the Tag property.
            /// </summary>
            public static class Tags { public const int GenerateReport = 0; public const int GenerateDummyReport = 1; }
            /// <summary>
            /// The single shared instance that GenerateDummyReport always returns.
            /// </summary>
            internal static readonly ReportGenerationActorMsg _unique_GenerateDummyReport = new _GenerateDummyReport();

            internal ReportGenerationActorMsg()
            {
            }

            public static ReportGenerationActorMsg NewGenerateReport(ReportGenerationInfo item)
            {
                return new GenerateReport(item);
            }

            public bool IsGenerateReport
            {
                get
                {
                    return this is GenerateReport;
                }
            }

            public static ReportGenerationActorMsg GenerateDummyReport
            {
                get
                {
                    return _unique_GenerateDummyReport;
                }
            }

            public bool IsGenerateDummyReport
            {
                get
                {
                    return this is _GenerateDummyReport;
                }
            }

            public int Tag
            {
                get
                {
                    return this is _GenerateDummyReport ? 1 : 0;
                }
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ReportGenerationActorMsg, string>>(new PrintfFormat<FSharpFunc<ReportGenerationActorMsg, string>, Unit, string, string, ReportGenerationActorMsg>("%+A")).Invoke(this);
            }

            public int CompareTo(ReportGenerationActorMsg obj)
            {
                return CompareTo(obj, LanguagePrimitives.GenericComparer);
            }

            public int CompareTo(object obj)
            {
                return CompareTo((ReportGenerationActorMsg)obj);
            }

            /// <summary>
            /// GenerateReport sorts before the dummy case. Two GenerateReport values compare their
            /// records with the supplied comparer, field by field.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                ReportGenerationActorMsg that = (ReportGenerationActorMsg)obj;
                if (that == null)
                {
                    return 1;
                }

                int thisTag = Tag;
                int thatTag = that.Tag;
                if (thisTag != thatTag)
                {
                    return thisTag - thatTag;
                }

                if (this is GenerateReport generateReport)
                {
                    return generateReport.item.CompareTo((object)((GenerateReport)that).item, comp);
                }

                return 0;
            }

            /// <summary>
            /// GenerateReport hashes as combineHash(0, record hash), and the dummy case hashes to
            /// its tag, 1.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this is GenerateReport generateReport)
                {
                    return combineHash(0, generateReport.item.GetHashCode(comp));
                }

                return Tag;
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                ReportGenerationActorMsg that = obj as ReportGenerationActorMsg;
                if (that == null || Tag != that.Tag)
                {
                    return false;
                }

                if (this is GenerateReport generateReport)
                {
                    return generateReport.item.Equals((object)((GenerateReport)that).item, comp);
                }

                return true;
            }

            public bool Equals(ReportGenerationActorMsg obj)
            {
                if (obj == null || Tag != obj.Tag)
                {
                    return false;
                }

                if (this is GenerateReport generateReport)
                {
                    // Uses the record's typed Equals, which applies the equivalence-relation rules
                    // to nested values and doubles.
                    return generateReport.item.Equals(((GenerateReport)obj).item);
                }

                return true;
            }

            public sealed override bool Equals(object obj)
            {
                ReportGenerationActorMsg that = obj as ReportGenerationActorMsg;
                if (that != null)
                {
                    return Equals(that);
                }

                return false;
            }

            /// <summary>
            /// The case that carries the report request, exposed as Item.
            /// </summary>
            [Serializable]
            public class GenerateReport : ReportGenerationActorMsg
            {
                internal readonly ReportGenerationInfo item;

                internal GenerateReport(ReportGenerationInfo item)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                public ReportGenerationInfo Item
                {
                    get
                    {
                        return item;
                    }
                }
            }

            /// <summary>
            /// The data-free case, created only by the static singleton field.
            /// </summary>
            [Serializable]
            internal class _GenerateDummyReport : ReportGenerationActorMsg
            {
                internal _GenerateDummyReport()
                {
                }
            }
        }

        /// <summary>
        /// Actor body handed to Akkling. Given the actor context, it returns the effect that waits
        /// for the first message, and it carries only the report directory and the export actor
        /// reference.
        /// </summary>
        [Serializable]
        internal sealed class ActorBehavior : FSharpFunc<MsgActor, MsgEffect>
        {
            /// <summary>
            /// Directory that reportPath joins with each report name to build the PDF path.
            /// </summary>
            public string reportDir;

            /// <summary>
            /// Export actor that is passed through every continuation down to ExportReport.
            /// </summary>
            public ExportActorRef exportActor;

            internal ActorBehavior(string reportDir, ExportActorRef exportActor)
            {
                this.reportDir = reportDir;
                this.exportActor = exportActor;
            }

            public override MsgEffect Invoke(MsgActor ctx)
            {
                // Every start of the behavior enters the same receive loop in handleMessages.
                return Private.handleMessages(ctx, reportDir, exportActor);
            }
        }

        internal static partial class Private
        {
            /// <summary>
            /// Logger read from a static property. The actor steps in this file log through the
            /// Akka context instead.
            /// </summary>
            internal static NLog.Logger log
            {
                get
                {
                    return g.q.Dynamo.Management.ReportGeneration.ReportGenerationActor.Log;
                }
            }

            /// <summary>
            /// Appends ".pdf" to the name and joins the result under reportDir. Example: reportDir
            /// "out" and name "run1" give "out/run1.pdf", with the platform separator. As with
            /// Path.Combine in general, a rooted name replaces reportDir.
            /// </summary>
            internal static string reportPath(string reportDir, string name)
            {
                return Path.Combine(reportDir, name + ".pdf");
            }

            /// <summary>
            /// Tags follow the order of the CuvetteId cases. Tag 2 and any tag not listed fall back
            /// to MelsaliaQuartz, so a new cuvette case would silently be reported as quartz.
            /// </summary>
            internal static ReportTypes.CuvetteId translateCuvetteId(CuvetteIds.yz cuvette)
            {
                switch (cuvette.Tag)
                {
                    case 0:
                        return ReportTypes.CuvetteId.NoCuvette;
                    case 1:
                        return ReportTypes.CuvetteId.PEEKZetaCell;
                    case 3:
                        return ReportTypes.CuvetteId.MelsaliaDisposable;
                    case 4:
                        return ReportTypes.CuvetteId.MelsaliaDisposableZetaCell;
                    case 5:
                        return ReportTypes.CuvetteId.DipCell;
                    case 6:
                        return ReportTypes.CuvetteId.GenericDlsEls;
                    case 7:
                        return ReportTypes.CuvetteId.GenericDlsOnly;
                    case 2:
                    default:
                        return ReportTypes.CuvetteId.MelsaliaQuartz;
                }
            }

            /// <summary>
            /// A saturated detector short-circuits to a present graph with empty arrays, empty
            /// point lists and both numbers set to 0.0, without reading the results.
            /// </summary>
            internal static FSharpOption<ReportTypes.MobilityGraph> mobilityGraphFromElsRes(Measurements.ElsDataAndResults els)
            {
                if (els.elsDetectorIsSaturated)
                {
                    return FSharpOption<ReportTypes.MobilityGraph>.Some(new ReportTypes.MobilityGraph(Array.Empty<double>(), Array.Empty<double>(), FSharpList<ReportTypes.MobilityDataPoint>.Empty, FSharpList<ReportTypes.MobilityDataPoint>.Empty, 0.0, 0.0));
                }

                // Otherwise an Ok result becomes an optional graph through convertMobilityGraph.
                // For an Error result, defaultValue returns None (null), so the error text is not
                // kept.
                FSharpResult<Measurements.ElsResults, string> elsResults = els.results;
                FSharpResult<FSharpOption<ReportTypes.MobilityGraph>, string> graph;
                if (elsResults.IsOk)
                {
                    graph = FSharpResult<FSharpOption<ReportTypes.MobilityGraph>, string>.NewOk(convertMobilityGraph(elsResults.ResultValue));
                }
                else
                {
                    graph = FSharpResult<FSharpOption<ReportTypes.MobilityGraph>, string>.NewError(elsResults.ErrorValue);
                }

                return FsToolkit.ErrorHandling.Result.defaultValue<FSharpOption<ReportTypes.MobilityGraph>, string>(null, graph);
            }

            /// <summary>
            /// Returns the field strength from eFieldStrength of Ok results and None for an Error
            /// result. Unlike the graph, this does not check for detector saturation.
            /// </summary>
            internal static FSharpOption<double> zetaFieldStrengthFromElsRes(Measurements.ElsDataAndResults els)
            {
                FSharpResult<Measurements.ElsResults, string> elsResults = els.results;
                FSharpResult<FSharpOption<double>, string> fieldStrength;
                if (elsResults.IsOk)
                {
                    fieldStrength = FSharpResult<FSharpOption<double>, string>.NewOk(FSharpOption<double>.Some(elsResults.ResultValue.eFieldStrength));
                }
                else
                {
                    fieldStrength = FSharpResult<FSharpOption<double>, string>.NewError(elsResults.ErrorValue);
                }

                return FsToolkit.ErrorHandling.Result.defaultValue<FSharpOption<double>, string>(null, fieldStrength);
            }

            /// <summary>
            /// Builds one Sample shared by every measurement, then maps each measurement through
            /// MeasurementResultMaker. The resulting list therefore has the same length and order
            /// as info.measurements.
            /// </summary>
            internal static FSharpList<ReportTypes.MeasurementResult> makeMeasurementResults(ReportGenerationInfo info)
            {
                string name = info.solvent.name;
                double refractiveIndex = info.solvent.refractiveIndex;
                double viscosity;
                // Viscosity depends on temperature, which is read from the first acquisition of
                // the first measurement. With no measurements, or a first measurement without
                // acquisitions, viscosity is 0.0 even if later measurements have data.
                if (!info.measurements.IsEmpty && !info.measurements.Head.acqs.IsEmpty)
                {
                    viscosity = info.solvent.viscosity.ForTemperature(info.measurements.Head.acqs.Head.instState.currentTemperature);
                }
                else
                {
                    viscosity = 0.0;
                }

                // Concentration and dn/dc are present together only when molar-mass parameters
                // exist; otherwise both stay None.
                FSharpOption<UserParameters.MolarMassParameters> molarMass = info.slsParameters.MolarMassParams;
                FSharpOption<double> concentration = molarMass == null ? null : FSharpOption<double>.Some(molarMass.Value.C);
                FSharpOption<double> dndc = molarMass == null ? null : FSharpOption<double>.Some(molarMass.Value.dndc);

                FSharpOption<UserParameters.ElsParameters> els = info.elsParameters;
                FSharpOption<double> dielectricConstant = null;
                FSharpOption<string> dielectricModel = null;
                // Dielectric fields are filled only when ELS parameters exist. The aqueous case
                // gives the model "Aqueous" with no constant. The else branch treats the value as
                // the Fixed case, and the cast throws for anything else.
                if (els != null)
                {
                    Solvents.DielectricConstant dielectric = info.solvent.dielectricConstant;
                    if (dielectric.IsAqueousDielectricConstant)
                    {
                        dielectricModel = FSharpOption<string>.Some("Aqueous");
                    }
                    else
                    {
                        dielectricConstant = FSharpOption<double>.Some(((Solvents.DielectricConstant.FixedDielectricConstant)dielectric).value);
                        dielectricModel = FSharpOption<string>.Some("Fixed");
                    }
                }

                FSharpOption<double> ionicStrength = null;
                // Ionic strength is reported only for the Henry zeta model, tested with F# generic
                // equality on the model value.
                if (els != null && els.Value.zetaPotentialModel.Equals((object)UserParameters.ZetaPotentialModel.Henry, LanguagePrimitives.GenericEqualityComparer))
                {
                    ionicStrength = FSharpOption<double>.Some(els.Value.ionicStrength);
                }

                // The material and both parts of the refractive index appear only when
                // particle-concentration parameters exist; otherwise all three are None.
                FSharpOption<UserParameters.ParticleConcParamaters> particleConc = info.slsParameters.ParticleConcentrationParams;
                FSharpOption<string> material = particleConc == null ? null : FSharpOption<string>.Some(particleConc.Value.material);
                FSharpOption<double> sampleRealRi = particleConc == null ? null : FSharpOption<double>.Some(particleConc.Value.sampleRealRi);
                FSharpOption<double> sampleImaginaryRi = particleConc == null ? null : FSharpOption<double>.Some(particleConc.Value.sampleImaginaryRi);

                FSharpOption<string> zetaModel = null;
                if (els != null)
                {
                    // Tag 1 gives "Huckel" and tag 2 gives "Henry"; tag 0 and any other tag give
                    // "Smoluchowski". Without ELS parameters the model stays None.
                    switch (els.Value.zetaPotentialModel.Tag)
                    {
                        case 1:
                            zetaModel = FSharpOption<string>.Some("Huckel");
                            break;
                        case 2:
                            zetaModel = FSharpOption<string>.Some("Henry");
                            break;
                        default:
                            zetaModel = FSharpOption<string>.Some("Smoluchowski");
                            break;
                    }
                }

                FSharpOption<double> rH = null;
                // A fixed rH is reported only when the ELS parameters say not to take rH from the
                // DLS measurement; otherwise it stays None.
                if (els != null && !els.Value.useRhFromDlsMeasurement)
                {
                    rH = FSharpOption<double>.Some(els.Value.rH);
                }

                // The ninth sample field is always passed as None here.
                ReportTypes.Sample sample = new ReportTypes.Sample(name, refractiveIndex, viscosity, concentration, dndc, dielectricConstant, dielectricModel, ionicStrength, null, material, sampleRealRi, sampleImaginaryRi, zetaModel, rH);
                return ListModule.Map<Measurements.Measurement, ReportTypes.MeasurementResult>(new MeasurementResultMaker(info, sample), info.measurements);
            }

            /// <summary>
            /// Flattens every pressure list into one list. An empty result gives Error "No pressure
            /// Data"; otherwise the result is Ok with avgPressure of the values. The unit argument
            /// is the Ok value from the caller's earlier emptiness check. Example: lists [1.0; 2.0]
            /// and [] flatten to [1.0; 2.0] and reach avgPressure, while [] and [] give the error.
            /// </summary>
            internal static FSharpResult<FSharpOption<double>, string> pressureFromPressurizationData(FSharpList<Measurements.PressurizationData> pressurizationData, Unit _arg2)
            {
                FSharpList<double> pressures = ListModule.Collect<Measurements.PressurizationData, double>(PressureValues.Instance, pressurizationData);
                FSharpResult<Unit, string> notEmpty = FsToolkit.ErrorHandling.Result.requireNotEmpty<string, FSharpList<double>, double>("No pressure Data", pressures);
                if (notEmpty.IsError)
                {
                    return FSharpResult<FSharpOption<double>, string>.NewError(notEmpty.ErrorValue);
                }

                return FSharpResult<FSharpOption<double>, string>.NewOk(avgPressure(pressures, null));
            }

            /// <summary>
            /// Assembles the whole report model from one request: the per-measurement results, the
            /// scattering angle, the pressure, the report type and each optional section. Two
            /// request shapes make it throw: a well sample container and an slsParameters tag of 3.
            /// </summary>
            internal static ReportTypes.Report makeReport(ReportGenerationInfo info)
            {
                FSharpList<ReportTypes.MeasurementResult> results = makeMeasurementResults(info);

                double scatteringAngle;
                InstrumentConstants.DlsAngles angles = info.dlsConstants.scatteringAngle;
                // With several angles, it scans the measurements in order for the first
                // acquisition and looks up that acquisition's DLS angle in the map. A missing
                // acquisition and a missing map entry both fall back to 0.0.
                if (angles is InstrumentConstants.DlsAngles.Multiple multiple)
                {
                    FSharpMap<DaemonTypes.DlsAngle, double> angleMap = multiple.Item;
                    FSharpResult<Measurements.DlsAcquisition, string> firstAcq = FsToolkit.ErrorHandling.Result.requireSome<string, Measurements.DlsAcquisition>("no acqs", ListModule.TryPick<Measurements.Measurement, Measurements.DlsAcquisition>(FirstAcquisition.Instance, info.measurements));
                    FSharpResult<double, string> angle;
                    if (firstAcq.IsOk)
                    {
                        angle = FsToolkit.ErrorHandling.Result.requireSome<string, double>("no angle", angleMap.TryFind(firstAcq.ResultValue.instState.dlsAngle));
                    }
                    else
                    {
                        angle = FSharpResult<double, string>.NewError(firstAcq.ErrorValue);
                    }

                    scatteringAngle = FsToolkit.ErrorHandling.Result.defaultValue<double, string>(0.0, angle);
                }
                else
                {
                    // Any shape other than Multiple is cast to Single, and its value is used
                    // directly.
                    scatteringAngle = ((InstrumentConstants.DlsAngles.Single)angles).Item;
                }

                // Only measurements that carry pressurization data take part. If there are none,
                // or none of them holds a pressure value, pressure stays None; defaultValue drops
                // both error texts.
                FSharpList<Measurements.PressurizationData> pressurizationData = ListModule.Choose<Measurements.Measurement, Measurements.PressurizationData>(MeasurementPressurization.Instance, info.measurements);
                FSharpResult<Unit, string> hasPressurization = FsToolkit.ErrorHandling.Result.requireNotEmpty<string, FSharpList<Measurements.PressurizationData>, Measurements.PressurizationData>("No Pressurization Data", pressurizationData);
                FSharpResult<FSharpOption<double>, string> pressureResult;
                if (hasPressurization.IsOk)
                {
                    pressureResult = pressureFromPressurizationData(pressurizationData, hasPressurization.ResultValue);
                }
                else
                {
                    pressureResult = FSharpResult<FSharpOption<double>, string>.NewError(hasPressurization.ErrorValue);
                }

                FSharpOption<double> pressure = FsToolkit.ErrorHandling.Result.defaultValue<FSharpOption<double>, string>(null, pressureResult);

                // True only when ELS parameters exist and turn on adaptive collection.
                bool isAdaptive = info.elsParameters != null && info.elsParameters.Value.adaptiveElsCollectionOn;

                Cuvettes.Cuvette cuvette;
                // A well container throws a plain Exception that names it. Every other container
                // is cast to the cuvette case, whose turbidity is checked further down.
                if (info.sampleContainer is SampleContainers.Container.WellType)
                {
                    throw new Exception($"not implemented yet: {info.sampleContainer}");
                }
                else
                {
                    cuvette = ((SampleContainers.Container.CuvetteType)info.sampleContainer).Item;
                }

                ReportTypes.ReportType reportType;
                bool hasEls = info.elsParameters != null;
                // Picks the report type from the slsParameters tag, using a zeta variant when ELS
                // parameters exist. Example: tag 2 with ELS gives ZetaPc, and without ELS gives
                // SizePc. Tag 3 throws; tag 1 and any other tag give SizeZeta or SizeMw.
                switch (info.slsParameters.Tag)
                {
                    case 0:
                        reportType = hasEls ? ReportTypes.ReportType.SizeZeta : ReportTypes.ReportType.Size;
                        break;
                    case 2:
                        reportType = hasEls ? ReportTypes.ReportType.ZetaPc : ReportTypes.ReportType.SizePc;
                        break;
                    case 3:
                        throw new Exception("MolarMassAndParticleConcentration not supported for report generation");
                    default:
                        reportType = hasEls ? ReportTypes.ReportType.SizeZeta : ReportTypes.ReportType.SizeMw;
                        break;
                }

                ReportTypes.SampleSection sampleSection = new ReportTypes.SampleSection(results, info.name);
                // Only an exact empty string becomes None. A null operator does not equal "" and
                // is wrapped as a present value.
                FSharpOption<string> @operator = string.Equals(info.@operator, "") ? null : FSharpOption<string>.Some(info.@operator);
                FSharpOption<string> comments = string.Equals(info.comments, "") ? null : FSharpOption<string>.Some(info.comments);
                // The instrument name and generation are derived from instrumentType through the
                // storage helpers, and the fifth argument is always None. pressure is None when no
                // pressure data was found.
                ReportTypes.InstrumentSection instrumentSection = new ReportTypes.InstrumentSection(results, Storage.Protobuffers.Instrument.instrumentName(info.instrumentType), info.serialNumber, scatteringAngle, null, info.wavelength, @operator, comments, FSharpOption<int>.Some(Storage.Protobuffers.Instrument.instrumentGeneration(info.instrumentType)), pressure);
                // The size section is always present, with a fixed 100.0 and with the
                // equilibration time and pressurized flag as given.
                FSharpOption<ReportTypes.SizeSection> sizeSection = FSharpOption<ReportTypes.SizeSection>.Some(new ReportTypes.SizeSection(results, 100.0, FSharpOption<double>.Some(info.equilibrationTime), FSharpOption<bool>.Some(info.pressurized)));

                FSharpOption<ReportTypes.MolarMassSection> molarMassSection = info.slsParameters.MolarMassParams != null
                    ? FSharpOption<ReportTypes.MolarMassSection>.Some(new ReportTypes.MolarMassSection(results))
                    : null;

                // results holds one entry per measurement, so results[0] exists whenever there is
                // exactly one measurement. With zero or several measurements, both single-result
                // sections are left out.
                FSharpOption<ReportTypes.SingleResultsSection> singleResultsSection = info.measurements.Length == 1
                    ? FSharpOption<ReportTypes.SingleResultsSection>.Some(new ReportTypes.SingleResultsSection(results[0], info.sizeAsDiameter))
                    : null;

                FSharpOption<ReportTypes.ZetaResultsSection> zetaResultsSection = info.measurements.Length == 1
                    ? FSharpOption<ReportTypes.ZetaResultsSection>.Some(new ReportTypes.ZetaResultsSection(results[0]))
                    : null;

                // The zeta section exists only with ELS parameters; its third argument is always
                // false.
                FSharpOption<ReportTypes.ZetaSection> zetaSection = info.elsParameters != null
                    ? FSharpOption<ReportTypes.ZetaSection>.Some(new ReportTypes.ZetaSection(results, 100.0, false, isAdaptive))
                    : null;

                FSharpOption<ReportTypes.ParticleConcSection> particleConcSection = info.slsParameters.ParticleConcentrationParams != null
                    ? FSharpOption<ReportTypes.ParticleConcSection>.Some(new ReportTypes.ParticleConcSection(results))
                    : null;

                // The turbidity section exists only when the cuvette has turbidity data.
                FSharpOption<ReportTypes.TurbiditySection> turbiditySection = cuvette.turbidity != null
                    ? FSharpOption<ReportTypes.TurbiditySection>.Some(new ReportTypes.TurbiditySection(results))
                    : null;

                ReportTypes.ReportTable reportTable;
                // One result gives a single-result table whose ranges come from that result's
                // regularization when it is present and Ok, and otherwise an empty list. Zero or
                // several results give the multiple-results table.
                if (results.Length == 1)
                {
                    FSharpList<ReportTypes.Range> ranges = FSharpList<ReportTypes.Range>.Empty;
                    FSharpOption<FSharpResult<ReportTypes.Regularization, string>> regularization = results[0].regularization;
                    if (regularization != null && regularization.Value.IsOk)
                    {
                        ranges = regularization.Value.ResultValue.Ranges;
                    }

                    reportTable = ReportTypes.ReportTable.NewSingleResultTableCase(new ReportTypes.SingleResultTable(ranges, info.sizeAsDiameter));
                }
                else
                {
                    reportTable = ReportTypes.ReportTable.NewMultipleResultsTableCase(new ReportTypes.MultipleResultsTable(results, info.sizeAsDiameter));
                }

                // Flags the report when any measurement has a data-quality violation equal to
                // ElsDetectorSaturated. TryFind stops at the first match.
                bool hasFlaggedMeasurement = ListModule.TryFind<Measurements.Measurement>(HasFlaggedViolation.Instance, info.measurements) != null;
                return new ReportTypes.Report(reportType, sampleSection, instrumentSection, sizeSection, molarMassSection, singleResultsSection, zetaResultsSection, zetaSection, particleConcSection, turbiditySection, reportTable, results, hasFlaggedMeasurement, info.sizeAsDiameter);
            }

            /// <summary>
            /// One receive step: it waits for the next message and hands it to HandleMessage
            /// together with the same context, directory and export actor. ContinueHandling calls
            /// back here to receive again, which keeps the actor handling one message after
            /// another.
            /// </summary>
            internal static MsgEffect handleMessages(MsgActor ctx, string reportDir, ExportActorRef exportActor)
            {
                return Akkling.ComputationExpressions.actor.Bind<ReportGenerationActorMsg>(ctx.Receive(), new HandleMessage(ctx, reportDir, exportActor));
            }

            /// <summary>
            /// Stateless projection of a range to its index; the single shared Instance serves
            /// every caller.
            /// </summary>
            [Serializable]
            internal sealed class RangeIndex : FSharpFunc<ReportTypes.Range, int>
            {
                internal static readonly RangeIndex Instance = new RangeIndex();

                internal RangeIndex()
                {
                }

                public override int Invoke(ReportTypes.Range range)
                {
                    return range.index;
                }
            }

            /// <summary>
            /// Stateless projection of a peak to its radius, used through the shared Instance.
            /// </summary>
            [Serializable]
            internal sealed class PeakRadius : FSharpFunc<Measurements.PeakValue, double>
            {
                internal static readonly PeakRadius Instance = new PeakRadius();

                internal PeakRadius()
                {
                }

                public override double Invoke(Measurements.PeakValue peak)
                {
                    return peak.radius;
                }
            }

            /// <summary>
            /// Checks whether the captured peak's radius lies within a (lower, upper) pair, with
            /// the lower bound included and the upper bound excluded. Example: radius 10.0 is
            /// inside (10.0, 20.0), but radius 20.0 is not.
            /// </summary>
            [Serializable]
            internal sealed class PeakInRange : FSharpFunc<Tuple<double, double>, bool>
            {
                public Measurements.PeakValue peak;

                internal PeakInRange(Measurements.PeakValue peak)
                {
                    this.peak = peak;
                }

                public override bool Invoke(Tuple<double, double> bounds)
                {
                    double lower = bounds.Item1;
                    double upper = bounds.Item2;
                    return peak.radius >= lower && peak.radius < upper;
                }
            }

            [Serializable]
            internal sealed class ToMeasurementDataQuality : FSharpFunc<DataQualityTypes.ViolationInfo, ReportTypes.MeasurementDataQuality>
            {
                internal static readonly ToMeasurementDataQuality Instance = new ToMeasurementDataQuality();

                internal ToMeasurementDataQuality()
                {
                }

                /// <summary>
                /// Maps data-quality severity to report severity: Caution and Error carry over,
                /// NotApplicable becomes Good, and any other value becomes Unknown. The violation
                /// name is kept as the label.
                /// </summary>
                public override ReportTypes.MeasurementDataQuality Invoke(DataQualityTypes.ViolationInfo violation)
                {
                    ReportTypes.MeasurementDataSeverity severity;
                    switch (violation.severity)
                    {
                        case DataQualityTypes.Severity.Caution:
                            severity = ReportTypes.MeasurementDataSeverity.Caution;
                            break;
                        case DataQualityTypes.Severity.Error:
                            severity = ReportTypes.MeasurementDataSeverity.Error;
                            break;
                        case DataQualityTypes.Severity.NotApplicable:
                            severity = ReportTypes.MeasurementDataSeverity.Good;
                            break;
                        default:
                            severity = ReportTypes.MeasurementDataSeverity.Unknown;
                            break;
                    }

                    return new ReportTypes.MeasurementDataQuality(severity, violation.name);
                }
            }

            /// <summary>
            /// Closure over the request and the shared Sample; makeMeasurementResults applies it to
            /// each measurement in turn.
            /// </summary>
            [Serializable]
            internal sealed class MeasurementResultMaker : FSharpFunc<Measurements.Measurement, ReportTypes.MeasurementResult>
            {
                public ReportGenerationInfo info;

                public ReportTypes.Sample sample;

                internal MeasurementResultMaker(ReportGenerationInfo info, ReportTypes.Sample sample)
                {
                    this.info = info;
                    this.sample = sample;
                }

                public override ReportTypes.MeasurementResult Invoke(Measurements.Measurement meas)
                {
                    return makeMeasurementResult(info, sample, meas);
                }
            }

            [Serializable]
            internal sealed class FirstAcquisition : FSharpFunc<Measurements.Measurement, FSharpOption<Measurements.DlsAcquisition>>
            {
                internal static readonly FirstAcquisition Instance = new FirstAcquisition();

                internal FirstAcquisition()
                {
                }

                /// <summary>
                /// Returns the first acquisition of a measurement, or None when it has none. Used
                /// with TryPick, this makes the first measurement that has any acquisition supply
                /// the angle.
                /// </summary>
                public override FSharpOption<Measurements.DlsAcquisition> Invoke(Measurements.Measurement m)
                {
                    return ListModule.TryHead<Measurements.DlsAcquisition>(m.acqs);
                }
            }

            [Serializable]
            internal sealed class MeasurementPressurization : FSharpFunc<Measurements.Measurement, FSharpOption<Measurements.PressurizationData>>
            {
                internal static readonly MeasurementPressurization Instance = new MeasurementPressurization();

                internal MeasurementPressurization()
                {
                }

                /// <summary>
                /// Returns the measurement's optional pressurization data; ListModule.Choose keeps
                /// only the present values.
                /// </summary>
                public override FSharpOption<Measurements.PressurizationData> Invoke(Measurements.Measurement meas)
                {
                    return meas.pressurization;
                }
            }

            [Serializable]
            internal sealed class PressureValues : FSharpFunc<Measurements.PressurizationData, FSharpList<double>>
            {
                internal static readonly PressureValues Instance = new PressureValues();

                internal PressureValues()
                {
                }

                /// <summary>
                /// Returns the pressure list of one entry; Collect concatenates these lists across
                /// all entries.
                /// </summary>
                public override FSharpList<double> Invoke(Measurements.PressurizationData p)
                {
                    return p.pressure;
                }
            }

            [Serializable]
            internal sealed class HasFlaggedViolation : FSharpFunc<Measurements.Measurement, bool>
            {
                internal static readonly HasFlaggedViolation Instance = new HasFlaggedViolation();

                internal HasFlaggedViolation()
                {
                }

                /// <summary>
                /// True when any violation result equals ElsDetectorSaturated; a measurement with
                /// no violations is never flagged.
                /// </summary>
                public override bool Invoke(Measurements.Measurement meas)
                {
                    return meas.dataQuality.violations
                        .Select(violation => violation.result)
                        .Any(result => result == DataQualityTypes.Violation.ElsDetectorSaturated);
                }
            }

            [Serializable]
            internal sealed class DeleteReportFile : FSharpFunc<Unit, MsgEffect>
            {
                /// <summary>
                /// Full path of the older report, as built by reportPath.
                /// </summary>
                public string reportFile;

                internal DeleteReportFile(string reportFile)
                {
                    this.reportFile = reportFile;
                }

                /// <summary>
                /// Removes the older report file. An exception raised here propagates to the
                /// TryWith in SaveReport, where LogDeleteError handles it.
                /// </summary>
                public override MsgEffect Invoke(Unit unitVar)
                {
                    File.Delete(reportFile);
                    return Akkling.Actors.ActorEffect<ReportGenerationActorMsg>.Ignore;
                }
            }

            [Serializable]
            internal sealed class LogDeleteError : FSharpFunc<Exception, MsgEffect>
            {
                public MsgActor ctx;

                public string reportFile;

                internal LogDeleteError(MsgActor ctx, string reportFile)
                {
                    this.ctx = ctx;
                    this.reportFile = reportFile;
                }

                /// <summary>
                /// Logs the failed delete at error level with the path and the exception, then
                /// returns Ignore so the SaveReport chain carries on to the export.
                /// </summary>
                public override MsgEffect Invoke(Exception err)
                {
                    Akka.Event.LoggingExtensions.Log(ctx.Log.Value, Akka.Event.LogLevel.ErrorLevel, $"Error Deleting report {reportFile}: {err}");
                    return Akkling.Actors.ActorEffect<ReportGenerationActorMsg>.Ignore;
                }
            }

            [Serializable]
            internal sealed partial class ExportReport : FSharpFunc<Unit, MsgEffect>
            {
                /// <summary>
                /// Export actor that receives the report once SaveReport's delete step has run.
                /// </summary>
                public ExportActorRef exportActor;

                /// <summary>
                /// Shared cell holding the request. SaveReport passes its own cell here and to
                /// NotifyReportDone, so both read the same record.
                /// </summary>
                public FSharpRef<ReportGenerationInfo> info;

                /// <summary>
                /// Report bytes handed over by SaveReport.
                /// </summary>
                public byte[] bytes;

                /// <summary>
                /// Target path built by reportPath from the directory and the report name.
                /// </summary>
                public string reportFile;

                internal ExportReport(ExportActorRef exportActor, FSharpRef<ReportGenerationInfo> info, byte[] bytes, string reportFile)
                {
                    this.exportActor = exportActor;
                    this.info = info;
                    this.bytes = bytes;
                    this.reportFile = reportFile;
                }
            }

            [Serializable]
            internal sealed partial class NotifyReportDone : FSharpFunc<Unit, MsgEffect>
            {
                /// <summary>
                /// Actor context used by the done notice, which runs last in the SaveReport chain
                /// for both dummy and real reports.
                /// </summary>
                public MsgActor ctx;

                public FSharpRef<ReportGenerationInfo> info;

                internal NotifyReportDone(MsgActor ctx, FSharpRef<ReportGenerationInfo> info)
                {
                    this.ctx = ctx;
                    this.info = info;
                }
            }

            /// <summary>
            /// The final step after a report is built. For a real report it clears any older file
            /// at the target path and then runs ExportReport; in every case it ends with
            /// NotifyReportDone.
            /// </summary>
            [Serializable]
            internal sealed class SaveReport : FSharpFunc<Unit, MsgEffect>
            {
                public MsgActor ctx;

                public string reportDir;

                public ExportActorRef exportActor;

                public FSharpRef<ReportGenerationInfo> info;

                /// <summary>
                /// When true, no path is computed, nothing is deleted and ExportReport never runs;
                /// only the done notice follows.
                /// </summary>
                public FSharpRef<bool> isDummy;

                public byte[] bytes;

                internal SaveReport(MsgActor ctx, string reportDir, ExportActorRef exportActor, FSharpRef<ReportGenerationInfo> info, FSharpRef<bool> isDummy, byte[] bytes)
                {
                    this.ctx = ctx;
                    this.reportDir = reportDir;
                    this.exportActor = exportActor;
                    this.info = info;
                    this.isDummy = isDummy;
                    this.bytes = bytes;
                }

                public override MsgEffect Invoke(Unit unitVar)
                {
                    Akkling.ComputationExpressions.ActorBuilder builder = Akkling.ComputationExpressions.actor;
                    MsgEffect saveEffect;
                    if (isDummy.contents)
                    {
                        saveEffect = Akkling.Actors.ActorEffect<ReportGenerationActorMsg>.Ignore;
                    }
                    else
                    {
                        // Example: reportDir "out" and a request named "run1" target
                        // "out/run1.pdf".
                        string reportFile = reportPath(reportDir, info.contents.name);
                        MsgEffect deleteEffect;
                        // The existence check skips the delete for a missing file. A delete that
                        // still fails is logged by LogDeleteError and does not stop the chain.
                        if (File.Exists(reportFile))
                        {
                            Akka.Event.LoggingExtensions.Log(ctx.Log.Value, Akka.Event.LogLevel.DebugLevel, $"Deleting report {reportFile}");
                            deleteEffect = builder.TryWith<ReportGenerationActorMsg>(new DeleteReportFile(reportFile), new LogDeleteError(ctx, reportFile));
                        }
                        else
                        {
                            deleteEffect = Akkling.Actors.ActorEffect<ReportGenerationActorMsg>.Ignore;
                        }

                        // Combine runs the delete effect first and only then builds ExportReport,
                        // so the older file is handled before the export starts.
                        saveEffect = builder.Combine<ReportGenerationActorMsg>(deleteEffect, new ExportReport(exportActor, info, bytes, reportFile));
                    }

                    // NotifyReportDone is appended outside the dummy test, so dummy and real
                    // reports both send the done notice.
                    return builder.Combine<ReportGenerationActorMsg>(saveEffect, new NotifyReportDone(ctx, info));
                }
            }

            [Serializable]
            internal sealed partial class HandleGenerationError : FSharpFunc<Exception, MsgEffect>
            {
                /// <summary>
                /// Actor context and shared request cell kept for handling an exception raised
                /// during generation.
                /// </summary>
                public MsgActor ctx;

                public FSharpRef<ReportGenerationInfo> info;

                internal HandleGenerationError(MsgActor ctx, FSharpRef<ReportGenerationInfo> info)
                {
                    this.ctx = ctx;
                    this.info = info;
                }
            }

            /// <summary>
            /// Continuation that re-enters handleMessages with the same context, directory and
            /// export actor, so the actor waits for the next message after finishing one.
            /// </summary>
            [Serializable]
            internal sealed class ContinueHandling : FSharpFunc<Unit, MsgEffect>
            {
                public MsgActor ctx;

                public string reportDir;

                public ExportActorRef exportActor;

                internal ContinueHandling(MsgActor ctx, string reportDir, ExportActorRef exportActor)
                {
                    this.ctx = ctx;
                    this.reportDir = reportDir;
                    this.exportActor = exportActor;
                }

                public override MsgEffect Invoke(Unit unitVar)
                {
                    return handleMessages(ctx, reportDir, exportActor);
                }
            }

            [Serializable]
            internal sealed partial class HandleMessage : FSharpFunc<ReportGenerationActorMsg, MsgEffect>
            {
                /// <summary>
                /// Holds the context, directory and export actor passed in by handleMessages, so
                /// they are available once the message arrives.
                /// </summary>
                public MsgActor ctx;

                public string reportDir;

                public ExportActorRef exportActor;

                internal HandleMessage(MsgActor ctx, string reportDir, ExportActorRef exportActor)
                {
                    this.ctx = ctx;
                    this.reportDir = reportDir;
                    this.exportActor = exportActor;
                }
            }
        }
    }
}
