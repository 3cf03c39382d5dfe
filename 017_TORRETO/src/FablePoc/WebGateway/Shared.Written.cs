// Written for the build, from the callers in this part: the records, unions, F# anonymous records
// and debugger views that the Shared files (and the ClientManagement files) name but that are
// written nowhere. Only the members the callers use, with the structural equality, ordering and
// hashing that F# generates for such types.
using System;
using System.Collections;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.FablePoc.WebGateway;

namespace TORRETO.FablePoc.WebGateway
{
    /// <summary>
    /// Structural equality, ordering and hashing over the values a type lists in Fields (a
    /// System.Tuple, compared item by item with the F# generic comparers), and F# "%+A" printing.
    /// </summary>
    [Serializable]
    public abstract class StructuralType<T> : IEquatable<T>, IStructuralEquatable, IComparable<T>, IComparable, IStructuralComparable where T : StructuralType<T>
    {
        /// <summary>
        /// Fields must return a value implementing both IStructuralEquatable and
        /// IStructuralComparable, such as a System.Tuple; otherwise the casts below throw
        /// InvalidCastException. Items are compared in tuple order, so the first item decides
        /// ordering and later items only break ties. A new tuple is built on every read.
        /// </summary>
        internal abstract object Fields { get; }

        /// <summary>
        /// obj must be a T, so null or any other type gives false before Fields is read. The
        /// comparer is applied to each tuple item, so its NaN and array rules decide field
        /// equality.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) => obj is T other && ((IStructuralEquatable)Fields).Equals(other.Fields, comp);

        /// <summary>
        /// The ER comparer treats NaN as equal to NaN. A value holding NaN therefore equals itself
        /// here, while Equals(obj, LanguagePrimitives.GenericEqualityComparer) returns false for
        /// the same pair.
        /// </summary>
        public bool Equals(T obj) => Equals(obj, LanguagePrimitives.GenericEqualityERComparer);

        /// <summary>
        /// This uses the same ER semantics as the typed overload, so dictionaries and sets that
        /// call Equals(object) still find values whose fields hold NaN.
        /// </summary>
        public sealed override bool Equals(object obj) => Equals(obj, LanguagePrimitives.GenericEqualityERComparer);

        /// <summary>
        /// The hash is built item by item from the same tuple that Equals compares. Fields must
        /// stay the single source for both, so that equal values hash alike.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) => ((IStructuralEquatable)Fields).GetHashCode(comp);

        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// A null obj makes any value sort after it (1). A non-null obj of another type throws
        /// InvalidCastException from the cast to T.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) => obj == null ? 1 : ((IStructuralComparable)Fields).CompareTo(((T)obj).Fields, comp);

        /// <summary>
        /// This routes through the comparer overload with F#'s generic comparer, so string fields
        /// compare ordinally.
        /// </summary>
        public int CompareTo(T obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

        /// <summary>
        /// The same null and cast rules apply as in the comparer overload.
        /// </summary>
        public int CompareTo(object obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

        /// <summary>
        /// The cast to T holds for every type here, since each derives from StructuralType of
        /// itself. The "%+A" format object is built on every call.
        /// </summary>
        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<T, string>, Unit, string, string, T>("%+A")).Invoke((T)this);
    }

    public static partial class Shared
    {
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class ZetaPotentialModel : StructuralType<ZetaPotentialModel>
        {
            /// <summary>
            /// These constants must equal the tag each instance is built with and its UnionCase
            /// index. Code that switches on Tag relies on all three agreeing.
            /// </summary>
            public static class Tags { public const int Smoluchowski = 0; public const int Huckel = 1; public const int Henry = 2; }
            internal readonly int _tag;
            internal ZetaPotentialModel(int _tag) { this._tag = _tag; }
            /// <summary>
            /// The tuple holds only the tag, so the models order as Smoluchowski &lt; Huckel &lt;
            /// Henry. Two objects with the same tag are equal.
            /// </summary>
            internal override object Fields => Tuple.Create(_tag);
            public int Tag => _tag;
            /// <summary>
            /// Each case is one instance, created once when the type is initialised.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)] public static ZetaPotentialModel Smoluchowski { get; } = new ZetaPotentialModel(0);
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)] public static ZetaPotentialModel Huckel { get; } = new ZetaPotentialModel(1);
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)] public static ZetaPotentialModel Henry { get; } = new ZetaPotentialModel(2);
            public bool IsSmoluchowski => Tag == 0;
            public bool IsHuckel => Tag == 1;
            public bool IsHenry => Tag == 2;
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class DielectricConstantModel : StructuralType<DielectricConstantModel>
        {
            public static class Tags { public const int Fixed = 0; public const int Aqueous = 1; }
            internal readonly int _tag;
            internal DielectricConstantModel(int _tag) { this._tag = _tag; }
            /// <summary>
            /// Ordering by tag puts Fixed (0) before Aqueous (1).
            /// </summary>
            internal override object Fields => Tuple.Create(_tag);
            public int Tag => _tag;
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)] public static DielectricConstantModel Fixed { get; } = new DielectricConstantModel(0);
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)] public static DielectricConstantModel Aqueous { get; } = new DielectricConstantModel(1);
            public bool IsFixed => Tag == 0;
            public bool IsAqueous => Tag == 1;
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class WellSealant : StructuralType<WellSealant>
        {
            public static class Tags
            {
                public const int NoSealant = 0;
                public const int SealingTape = 1;
                public const int Oil = 2;
            }

            internal readonly int _tag;
            internal WellSealant(int _tag) { this._tag = _tag; }
            /// <summary>
            /// Only the tag is compared, so the sort order is NoSealant &lt; SealingTape &lt; Oil.
            /// </summary>
            internal override object Fields => Tuple.Create(_tag);
            public int Tag => _tag;
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)] public static WellSealant NoSealant { get; } = new WellSealant(0);
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)] public static WellSealant SealingTape { get; } = new WellSealant(1);
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)] public static WellSealant Oil { get; } = new WellSealant(2);
            public bool IsNoSealant => Tag == 0;
            public bool IsSealingTape => Tag == 1;
            public bool IsOil => Tag == 2;
        }

        /// <summary>The cases of the export actor's results that the client is told about.</summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class NetworkExportStatus : StructuralType<NetworkExportStatus>
        {
            /// <summary>
            /// These numbers agree with DirectoryError only up to InvalidCredentials (3). At 4,
            /// this type has Success where DirectoryError has NotOnNetwork, so convert between the
            /// two by case, not by tag number.
            /// </summary>
            public static class Tags { public const int DirectoryNotFound = 0; public const int FileNotFound = 1; public const int UnauthorizedAccess = 2; public const int InvalidCredentials = 3; public const int Success = 4; public const int Valid = 5; public const int Unknown = 6; }
            internal readonly int _tag;
            internal NetworkExportStatus(int _tag) { this._tag = _tag; }
            /// <summary>
            /// Only the tag is compared, so two values are equal exactly when they are the same
            /// case.
            /// </summary>
            internal override object Fields => Tuple.Create(_tag);
            public int Tag => _tag;
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)] public static NetworkExportStatus DirectoryNotFound { get; } = new NetworkExportStatus(0);
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)] public static NetworkExportStatus FileNotFound { get; } = new NetworkExportStatus(1);
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)] public static NetworkExportStatus UnauthorizedAccess { get; } = new NetworkExportStatus(2);
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)] public static NetworkExportStatus InvalidCredentials { get; } = new NetworkExportStatus(3);
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)] public static NetworkExportStatus Success { get; } = new NetworkExportStatus(4);
            [CompilationMapping(SourceConstructFlags.UnionCase, 5)] public static NetworkExportStatus Valid { get; } = new NetworkExportStatus(5);
            [CompilationMapping(SourceConstructFlags.UnionCase, 6)] public static NetworkExportStatus Unknown { get; } = new NetworkExportStatus(6);
            public bool IsDirectoryNotFound => Tag == 0;
            public bool IsFileNotFound => Tag == 1;
            public bool IsUnauthorizedAccess => Tag == 2;
            public bool IsInvalidCredentials => Tag == 3;
            public bool IsSuccess => Tag == 4;
            public bool IsValid => Tag == 5;
            public bool IsUnknown => Tag == 6;
        }

        /// <summary>Alarm severity, with the daemon's severity cases.</summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class Severity : StructuralType<Severity>
        {
            /// <summary>
            /// Ordering follows these numbers, so sorting severities or taking a maximum ranks
            /// Critical highest and Unset lowest.
            /// </summary>
            public static class Tags { public const int Unset = 0; public const int Informational = 1; public const int Minor = 2; public const int Major = 3; public const int Critical = 4; }
            internal readonly int _tag;
            internal Severity(int _tag) { this._tag = _tag; }
            /// <summary>
            /// Only the tag is compared. For example, Major compared to Minor is positive.
            /// </summary>
            internal override object Fields => Tuple.Create(_tag);
            public int Tag => _tag;
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)] public static Severity Unset { get; } = new Severity(0);
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)] public static Severity Informational { get; } = new Severity(1);
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)] public static Severity Minor { get; } = new Severity(2);
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)] public static Severity Major { get; } = new Severity(3);
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)] public static Severity Critical { get; } = new Severity(4);
            public bool IsUnset => Tag == 0;
            public bool IsInformational => Tag == 1;
            public bool IsMinor => Tag == 2;
            public bool IsMajor => Tag == 3;
            public bool IsCritical => Tag == 4;
        }

        /// <summary>An alarm shown to the client: its name (btn), severity and text.</summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class Alarm : StructuralType<Alarm>
        {
            /// <summary>
            /// Values are stored as given; null strings and a null severity are not rejected.
            /// </summary>
            public Alarm(string btn, Severity bto, string btp) { this.btn = btn; this.bto = bto; this.btp = btp; }
            [CompilationMapping(SourceConstructFlags.Field, 0)] public string btn { get; }
            [CompilationMapping(SourceConstructFlags.Field, 1)] public Severity bto { get; }
            [CompilationMapping(SourceConstructFlags.Field, 2)] public string btp { get; }
            /// <summary>
            /// This tuple order sets the ordering: alarms compare by btn first, then bto, then btp.
            /// Equality needs all three to match.
            /// </summary>
            internal override object Fields => Tuple.Create(btn, bto, btp);
        }

        /// <summary>A removable drive offered for export (as the polling actor's USBDevice).</summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class Drive : StructuralType<Drive>
        {
            public Drive(long availableSpace, string name, string volumeLabel) { this.availableSpace = availableSpace; this.name = name; this.volumeLabel = volumeLabel; }
            [CompilationMapping(SourceConstructFlags.Field, 0)] public long availableSpace { get; }
            [CompilationMapping(SourceConstructFlags.Field, 1)] public string name { get; }
            [CompilationMapping(SourceConstructFlags.Field, 2)] public string volumeLabel { get; }
            /// <summary>
            /// Drives sort by availableSpace first, smallest first, then by name, then by
            /// volumeLabel. Two drives that differ only in label are unequal.
            /// </summary>
            internal override object Fields => Tuple.Create(availableSpace, name, volumeLabel);
        }

        /// <summary>The data quality of a measurement: overall severity and the violations.</summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class DataQuality : StructuralType<DataQuality>
        {
            /// <summary>
            /// The array is stored by reference, not copied, so changing its elements later changes
            /// what this value compares as.
            /// </summary>
            public DataQuality(DataQualitySeverity severity, DataQualityViolation[] violations) { this.severity = severity; this.violations = violations; }
            [CompilationMapping(SourceConstructFlags.Field, 0)] public DataQualitySeverity severity { get; }
            [CompilationMapping(SourceConstructFlags.Field, 1)] public DataQualityViolation[] violations { get; }
            /// <summary>
            /// Under the F# comparers the array is compared element by element. Two DataQuality
            /// values built from different arrays with equal elements are therefore equal.
            /// </summary>
            internal override object Fields => Tuple.Create(severity, violations);
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class ConductivityWarning : StructuralType<ConductivityWarning>
        {
            internal readonly CuvetteId item;
            internal ConductivityWarning(CuvetteId item) { this.item = item; }
            internal override object Fields => Tuple.Create(item);
            /// <summary>
            /// There is only one case, so Tag is always 0 and equality and ordering rest on the
            /// CuvetteId alone.
            /// </summary>
            public int Tag => 0;
            /// <summary>
            /// Every call allocates a new object, so two warnings for the same cuvette are equal
            /// but not the same reference.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)] public static ConductivityWarning NewConductivityTooLowForCuvetteWarning(CuvetteId item) => new ConductivityWarning(item);
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)] public CuvetteId Item => item;
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class ClientStoreResponseMsg : StructuralType<ClientStoreResponseMsg>
        {
            internal readonly string item;
            internal ClientStoreResponseMsg(string item) { this.item = item; }
            internal override object Fields => Tuple.Create(item);
            /// <summary>
            /// There is a single case, so the string payload alone decides equality and ordering,
            /// compared ordinally by F#'s comparer.
            /// </summary>
            public int Tag => 0;
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)] public static ClientStoreResponseMsg NewDynamoVersion(string item) => new ClientStoreResponseMsg(item);
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)] public string Item => item;
        }

        /// <summary>Named only by ServerRequest and handled nowhere: the plainest union.</summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class AlarmStoreRequestMsg : StructuralType<AlarmStoreRequestMsg>
        {
            public static class Tags { public const int GetAlarms = 0; }
            /// <summary>
            /// Fields is the constant tuple (0), so every AlarmStoreRequestMsg equals every other
            /// and all hash alike.
            /// </summary>
            internal override object Fields => Tuple.Create(0);
            public int Tag => 0;
            /// <summary>
            /// There is one shared instance, and IsGetAlarms is true for any value of this type.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)] public static AlarmStoreRequestMsg GetAlarms { get; } = new AlarmStoreRequestMsg();
            public bool IsGetAlarms => true;
        }

        // Members of the partial unions and records that their pieces use but that are written nowhere.
        public partial class WellPosition
        {
            /// <summary>
            /// These numbers must match the tags the WellPosition cases are built with, since code
            /// matching on Tag reads them from here.
            /// </summary>
            public static class Tags
            {
                public const int LoadEject = 0;
                public const int OutOfBound = 1;
                public const int WellPositionError = 2;
                public const int AtPosition = 3;
            }
        }

        public sealed partial class WellCount
        {
            /// <summary>
            /// By tag, the order is W96 &lt; W384 &lt; W1536.
            /// </summary>
            public static class Tags
            {
                public const int W96 = 0;
                public const int W384 = 1;
                public const int W1536 = 2;
            }
        }

        [CompilationMapping(SourceConstructFlags.SumType)]
        public partial class TemperatureRamp
        {
            public static class Tags
            {
                public const int FixedTemp = 0;
                public const int ContinuousTempRamp = 1;
                public const int DiscreteTempIncrement = 2;
            }
            /// <summary>
            /// Tag is the only state: equality, ordering and hashing below all use it.
            /// </summary>
            internal readonly int _tag;
            internal TemperatureRamp(int _tag) { this._tag = _tag; }
            public int Tag => _tag;
            internal static readonly TemperatureRamp _unique_FixedTemp = new TemperatureRamp(0);
            internal static readonly TemperatureRamp _unique_ContinuousTempRamp = new TemperatureRamp(1);
            internal static readonly TemperatureRamp _unique_DiscreteTempIncrement = new TemperatureRamp(2);
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)] public static TemperatureRamp FixedTemp => _unique_FixedTemp;
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)] public static TemperatureRamp ContinuousTempRamp => _unique_ContinuousTempRamp;
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)] public static TemperatureRamp DiscreteTempIncrement => _unique_DiscreteTempIncrement;
            public bool IsFixedTemp => Tag == 0;
            public bool IsContinuousTempRamp => Tag == 1;
            public bool IsDiscreteTempIncrement => Tag == 2;
            /// <summary>
            /// A null obj sorts before this value. Otherwise the result is the tag difference; for
            /// example, DiscreteTempIncrement (2) against FixedTemp (0) gives 2.
            /// </summary>
            public int CompareTo(TemperatureRamp obj) => obj == null ? 1 : _tag - obj._tag;
            public int CompareTo(object obj) => CompareTo((TemperatureRamp)obj);
            /// <summary>
            /// The comparer is ignored, and a non-TemperatureRamp obj throws InvalidCastException
            /// from the cast.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) => CompareTo((TemperatureRamp)obj);
            /// <summary>
            /// The hash is the tag, which matches Equals comparing tags only.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) => _tag;
            /// <summary>
            /// Null or another type gives false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp) => obj is TemperatureRamp other && _tag == other._tag;
        }

        public partial class Workflow
        {
            public static class Tags
            {
                public const int Size = 0;
                public const int MolarMass = 1;
                public const int ParticleConcentration = 2;
                public const int Els = 3;
                public const int ElsAndParticleConcentration = 4;
                public const int PlateSls = 5;
            }
            /// <summary>
            /// All six workflows, including Size (0) and MolarMass (1), are told apart only through
            /// this property. The Is checks use the same numbers as Tags.
            /// </summary>
            public int Tag => _tag;
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)] public static Workflow ParticleConcentration => _unique_ParticleConcentration;
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)] public static Workflow Els => _unique_Els;
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)] public static Workflow ElsAndParticleConcentration => _unique_ElsAndParticleConcentration;
            [CompilationMapping(SourceConstructFlags.UnionCase, 5)] public static Workflow PlateSls => _unique_PlateSls;
            public bool IsParticleConcentration => Tag == 2;
            public bool IsEls => Tag == 3;
            public bool IsElsAndParticleConcentration => Tag == 4;
            public bool IsPlateSls => Tag == 5;
            /// <summary>
            /// Orders by tag, so Size (0) comes first and PlateSls (5) last. A null obj sorts
            /// before any workflow.
            /// </summary>
            public int CompareTo(Workflow obj) => obj == null ? 1 : _tag - obj._tag;
            public int CompareTo(object obj) => CompareTo((Workflow)obj);
            /// <summary>
            /// The comparer is ignored, and the cast throws for other types.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) => CompareTo((Workflow)obj);
            /// <summary>
            /// The hash is the tag, which matches Equals comparing tags only.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) => _tag;
            public bool Equals(object obj, IEqualityComparer comp) => obj is Workflow other && _tag == other._tag;
        }

        [CompilationMapping(SourceConstructFlags.SumType)]
        public partial class WavelengthClass
        {
            /// <summary>
            /// NanostarDefault takes tag 0, so it sorts before every other wavelength class and
            /// gets 660 from NominalWavelength.
            /// </summary>
            public static class Tags { public const int NanostarDefault = 0; public const int Nanostar2Default = 1; public const int ZetastarDefault = 2; public const int DawnDefault = 3; public const int WPRDefault = 4; }
            /// <summary>
            /// This is the single field read by every member of WavelengthClass; it is set once in
            /// the constructor.
            /// </summary>
            internal readonly int _tag;
            internal WavelengthClass(int _tag) { this._tag = _tag; }
            /// <summary>
            /// There are five shared instances, one for each tag from 0 to 4. Since the cases have
            /// no payload, no other values are needed.
            /// </summary>
            internal static readonly WavelengthClass _unique_NanostarDefault = new WavelengthClass(0);
            internal static readonly WavelengthClass _unique_Nanostar2Default = new WavelengthClass(1);
            internal static readonly WavelengthClass _unique_ZetastarDefault = new WavelengthClass(2);
            internal static readonly WavelengthClass _unique_DawnDefault = new WavelengthClass(3);
            internal static readonly WavelengthClass _unique_WPRDefault = new WavelengthClass(4);
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)] public static WavelengthClass NanostarDefault => _unique_NanostarDefault;
            public bool IsNanostarDefault => Tag == 0;
        }

        [CompilationMapping(SourceConstructFlags.SumType)]
        public partial class Daemon
        {
            /// <summary>
            /// There are nine cases, tagged 0 to 8. Daemon values key the configuration map in
            /// InstrumentState, so that map is ordered by Daemon's comparison.
            /// </summary>
            public static class Tags { public const int NanostarControl = 0; public const int NanostarEos = 1; public const int Dls = 2; public const int Nanostar2Neon = 3; public const int ZetaStarNeon = 4; public const int OS = 5; public const int WAR = 6; public const int Atlas = 7; public const int WPRControl = 8; }
            internal readonly int _tag;
            internal Daemon(int _tag) { this._tag = _tag; }
            /// <summary>
            /// One shared instance per tag, built in tag order.
            /// </summary>
            internal static readonly Daemon _unique_NanostarControl = new Daemon(0);
            internal static readonly Daemon _unique_NanostarEos = new Daemon(1);
            internal static readonly Daemon _unique_Dls = new Daemon(2);
            internal static readonly Daemon _unique_Nanostar2Neon = new Daemon(3);
            internal static readonly Daemon _unique_ZetaStarNeon = new Daemon(4);
            internal static readonly Daemon _unique_OS = new Daemon(5);
            internal static readonly Daemon _unique_WAR = new Daemon(6);
            internal static readonly Daemon _unique_Atlas = new Daemon(7);
            internal static readonly Daemon _unique_WPRControl = new Daemon(8);
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)] public static Daemon NanostarControl => _unique_NanostarControl;
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)] public static Daemon NanostarEos => _unique_NanostarEos;
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)] public static Daemon Dls => _unique_Dls;
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)] public static Daemon Nanostar2Neon => _unique_Nanostar2Neon;
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)] public static Daemon ZetaStarNeon => _unique_ZetaStarNeon;
            public bool IsNanostarControl => Tag == 0;
            public bool IsNanostarEos => Tag == 1;
            public bool IsDls => Tag == 2;
            public bool IsNanostar2Neon => Tag == 3;
        }

        [CompilationMapping(SourceConstructFlags.SumType)]
        public partial class Page
        {
            /// <summary>
            /// The numbers jump from 9 to 15, so tags are not positions: PlateSummary is 15, not
            /// 10. Use these constants instead of counting cases.
            /// </summary>
            public static class Tags { public const int Cuvette = 0; public const int Sample = 1; public const int Solvent = 2; public const int Temperature = 3; public const int Measurements = 4; public const int Summary = 5; public const int PlateWells = 6; public const int PlateReplicates = 7; public const int PlateDlsProperties = 8; public const int PlateTemperature = 9; public const int PlateSummary = 15; public const int Progress = 16; public const int Results = 17; public const int AdvancedSettings = 18; public const int Error = 19; }
            internal readonly int _tag;
            internal Page(int _tag) { this._tag = _tag; }
            internal static readonly Page _unique_Cuvette = new Page(0);
            internal static readonly Page _unique_Sample = new Page(1);
            internal static readonly Page _unique_Solvent = new Page(2);
            internal static readonly Page _unique_Temperature = new Page(3);
            internal static readonly Page _unique_Measurements = new Page(4);
            internal static readonly Page _unique_Summary = new Page(5);
            internal static readonly Page _unique_PlateWells = new Page(6);
            internal static readonly Page _unique_PlateReplicates = new Page(7);
            internal static readonly Page _unique_PlateDlsProperties = new Page(8);
            internal static readonly Page _unique_PlateTemperature = new Page(9);
            /// <summary>
            /// Built with 15 to match Tags.PlateSummary.
            /// </summary>
            internal static readonly Page _unique_PlateSummary = new Page(15);
            internal static readonly Page _unique_Progress = new Page(16);
            internal static readonly Page _unique_Results = new Page(17);
            internal static readonly Page _unique_AdvancedSettings = new Page(18);
            internal static readonly Page _unique_Error = new Page(19);
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)] public static Page Cuvette => _unique_Cuvette;
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)] public static Page Sample => _unique_Sample;
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)] public static Page Solvent => _unique_Solvent;
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)] public static Page Temperature => _unique_Temperature;
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)] public static Page Measurements => _unique_Measurements;
            [CompilationMapping(SourceConstructFlags.UnionCase, 5)] public static Page Summary => _unique_Summary;
            [CompilationMapping(SourceConstructFlags.UnionCase, 6)] public static Page PlateWells => _unique_PlateWells;
            [CompilationMapping(SourceConstructFlags.UnionCase, 7)] public static Page PlateReplicates => _unique_PlateReplicates;
            [CompilationMapping(SourceConstructFlags.UnionCase, 8)] public static Page PlateDlsProperties => _unique_PlateDlsProperties;
            [CompilationMapping(SourceConstructFlags.UnionCase, 9)] public static Page PlateTemperature => _unique_PlateTemperature;
            public bool IsCuvette => Tag == 0;
            public bool IsSample => Tag == 1;
            public bool IsSolvent => Tag == 2;
            public bool IsTemperature => Tag == 3;
            public bool IsMeasurements => Tag == 4;
            public bool IsSummary => Tag == 5;
            public bool IsPlateWells => Tag == 6;
            public bool IsPlateReplicates => Tag == 7;
            public bool IsPlateDlsProperties => Tag == 8;
            public bool IsPlateTemperature => Tag == 9;
        }

        [CompilationMapping(SourceConstructFlags.SumType)]
        public partial class Application
        {
            public static class Tags { public const int Dynamo = 0; public const int Dynamics = 1; public const int Astra = 2; public const int Firmware = 3; public const int OtherApplication = 4; public const int UnknownApplication = 5; }
            internal readonly int _tag;
            internal Application(int _tag) { this._tag = _tag; }
            internal static readonly Application _unique_Dynamo = new Application(0);
            internal static readonly Application _unique_Dynamics = new Application(1);
            internal static readonly Application _unique_Astra = new Application(2);
            internal static readonly Application _unique_Firmware = new Application(3);
            /// <summary>
            /// Built with 5 to match Tags.UnknownApplication.
            /// </summary>
            internal static readonly Application _unique_UnknownApplication = new Application(5);
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)] public static Application Dynamo => _unique_Dynamo;
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)] public static Application Dynamics => _unique_Dynamics;
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)] public static Application Astra => _unique_Astra;
            public bool IsDynamo => Tag == 0;
            public bool IsDynamics => Tag == 1;
            public bool IsAstra => Tag == 2;
        }

        [CompilationMapping(SourceConstructFlags.SumType)]
        public partial class DirectoryError
        {
            /// <summary>
            /// The first four names and numbers are the same as in NetworkExportStatus, but 4 to 6
            /// differ. Never carry a tag number from one type into the other.
            /// </summary>
            public static class Tags { public const int DirectoryNotFound = 0; public const int FileNotFound = 1; public const int UnauthorizedAccess = 2; public const int InvalidCredentials = 3; public const int NotOnNetwork = 4; public const int NetworkPathNotFound = 5; public const int UnknownError = 6; }
            internal readonly int _tag;
            internal DirectoryError(int _tag) { this._tag = _tag; }
            internal static readonly DirectoryError _unique_DirectoryNotFound = new DirectoryError(0);
            internal static readonly DirectoryError _unique_FileNotFound = new DirectoryError(1);
            internal static readonly DirectoryError _unique_UnauthorizedAccess = new DirectoryError(2);
            internal static readonly DirectoryError _unique_InvalidCredentials = new DirectoryError(3);
            internal static readonly DirectoryError _unique_NotOnNetwork = new DirectoryError(4);
            internal static readonly DirectoryError _unique_NetworkPathNotFound = new DirectoryError(5);
            internal static readonly DirectoryError _unique_UnknownError = new DirectoryError(6);
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)] public static DirectoryError DirectoryNotFound => _unique_DirectoryNotFound;
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)] public static DirectoryError FileNotFound => _unique_FileNotFound;
            public bool IsDirectoryNotFound => Tag == 0;
            public bool IsFileNotFound => Tag == 1;
        }

        [CompilationMapping(SourceConstructFlags.SumType)]
        public partial class ConductivityState
        {
            /// <summary>
            /// Tags 0 to 2 are payload-free shared instances. Tags 3 to 5 carry data and are built
            /// through the New methods.
            /// </summary>
            public static class Tags { public const int NotCollecting = 0; public const int SettingInstrumentParameters = 1; public const int CollectingConductivity = 2; public const int ConductivityError = 3; public const int ConductivityFinished = 4; public const int ConductivityFinishedWithWarning = 5; }
            internal readonly int _tag;
            internal ConductivityState(int _tag) { this._tag = _tag; }
            internal static readonly ConductivityState _unique_NotCollecting = new ConductivityState(0);
            internal static readonly ConductivityState _unique_SettingInstrumentParameters = new ConductivityState(1);
            internal static readonly ConductivityState _unique_CollectingConductivity = new ConductivityState(2);
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)] public static ConductivityState NotCollecting => _unique_NotCollecting;
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)] public static ConductivityState SettingInstrumentParameters => _unique_SettingInstrumentParameters;
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)] public static ConductivityState CollectingConductivity => _unique_CollectingConductivity;
            public bool IsNotCollecting => Tag == 0;
            public bool IsSettingInstrumentParameters => Tag == 1;
            public bool IsCollectingConductivity => Tag == 2;
        }

        [CompilationMapping(SourceConstructFlags.SumType)]
        public partial class PlateMeasurementError : IEquatable<PlateMeasurementError>, IStructuralEquatable, IComparable<PlateMeasurementError>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// There are ten cases. Tags 0 to 5 and 9 are shared instances, and 6 to 8 carry a
            /// payload.
            /// </summary>
            public static class Tags { public const int StateSetError = 0; public const int DoorOpen = 1; public const int LockoutFailed = 2; public const int AutoAttenuationFailedError = 3; public const int StateChangedError = 4; public const int StageMovedDuringCollection = 5; public const int MoveToWellFailed = 6; public const int LowN2Temperature = 7; public const int WorkflowError = 8; public const int FailedToSaveExperimentFile = 9; }
            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PlateMeasurementError, string>, Unit, string, string, PlateMeasurementError>("%+A")).Invoke(this);
            /// <summary>
            /// A null obj reaches the comparer overload and sorts before this value.
            /// </summary>
            public int CompareTo(PlateMeasurementError obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);
            public int CompareTo(object obj) => CompareTo((PlateMeasurementError)obj);
            /// <summary>
            /// Different tags compare by difference. Equal tags fall through to
            /// compareDeclaredFields, which for the shared instances compares the fields declared
            /// on PlateMeasurementError itself, and for payload cases compares the case's own
            /// fields in order. A non-PlateMeasurementError obj throws InvalidCastException.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) => obj == null ? 1 : _tag != ((PlateMeasurementError)obj)._tag ? _tag - ((PlateMeasurementError)obj)._tag : compareDeclaredFields(comp, this, obj);
            /// <summary>
            /// The tag must match before any field is read, and equalDeclaredFields then also
            /// requires the same runtime type.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp) => obj is PlateMeasurementError other && _tag == other._tag && equalDeclaredFields(comp, this, other);
            /// <summary>
            /// For DoorOpen (tag 1), the mix term is (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64 + 0 = 64.
            /// Equal values share a tag and fields, so their hashes agree.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) => -1640531527 + hashDeclaredFields(comp, this) + ((_tag << 6) + (_tag >> 2));
            public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            internal readonly int _tag;
            internal PlateMeasurementError(int _tag) { this._tag = _tag; }
            public int Tag => _tag;
            internal static readonly PlateMeasurementError _unique_StateSetError = new PlateMeasurementError(0);
            internal static readonly PlateMeasurementError _unique_DoorOpen = new PlateMeasurementError(1);
            internal static readonly PlateMeasurementError _unique_LockoutFailed = new PlateMeasurementError(2);
            internal static readonly PlateMeasurementError _unique_AutoAttenuationFailedError = new PlateMeasurementError(3);
            internal static readonly PlateMeasurementError _unique_StateChangedError = new PlateMeasurementError(4);
            internal static readonly PlateMeasurementError _unique_StageMovedDuringCollection = new PlateMeasurementError(5);
            /// <summary>
            /// Built with 9. The payload cases between 5 and 9 come from NewMoveToWellFailed,
            /// NewLowN2Temperature and NewWorkflowError.
            /// </summary>
            internal static readonly PlateMeasurementError _unique_FailedToSaveExperimentFile = new PlateMeasurementError(9);
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)] public static PlateMeasurementError StateSetError => _unique_StateSetError;
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)] public static PlateMeasurementError DoorOpen => _unique_DoorOpen;
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)] public static PlateMeasurementError LockoutFailed => _unique_LockoutFailed;
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)] public static PlateMeasurementError AutoAttenuationFailedError => _unique_AutoAttenuationFailedError;
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)] public static PlateMeasurementError StateChangedError => _unique_StateChangedError;
            [CompilationMapping(SourceConstructFlags.UnionCase, 5)] public static PlateMeasurementError StageMovedDuringCollection => _unique_StageMovedDuringCollection;
            [CompilationMapping(SourceConstructFlags.UnionCase, 9)] public static PlateMeasurementError FailedToSaveExperimentFile => _unique_FailedToSaveExperimentFile;
            public bool IsStateSetError => Tag == 0;
            public bool IsDoorOpen => Tag == 1;
            public bool IsLockoutFailed => Tag == 2;
            public bool IsAutoAttenuationFailedError => Tag == 3;
            public bool IsStateChangedError => Tag == 4;
            public bool IsStageMovedDuringCollection => Tag == 5;
            public bool IsFailedToSaveExperimentFile => Tag == 9;
        }

        public partial class ConductivityError
        {
            /// <summary>
            /// Tags 0 to 5 are payload-free cases, and 6 is WorkflowFailed.
            /// </summary>
            public int Tag => _tag;
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)] public static ConductivityError Cancelled => _unique_Cancelled;
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)] public static ConductivityError StateSetError => _unique_StateSetError;
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)] public static ConductivityError StateChangedError => _unique_StateChangedError;
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)] public static ConductivityError NoInstrument => _unique_NoInstrument;
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)] public static ConductivityError DoorOpen => _unique_DoorOpen;
            [CompilationMapping(SourceConstructFlags.UnionCase, 5)] public static ConductivityError LockoutFailed => _unique_LockoutFailed;
            public bool IsCancelled => Tag == 0;
            public bool IsStateSetError => Tag == 1;
            public bool IsStateChangedError => Tag == 2;
            public bool IsNoInstrument => Tag == 3;
            public bool IsDoorOpen => Tag == 4;
            public bool IsLockoutFailed => Tag == 5;
        }

        [CompilationMapping(SourceConstructFlags.SumType)]
        public partial class InstrumentStoreResponseMsg
        {
            /// <summary>
            /// Each New method allocates a fresh case object. The case class must carry the tag its
            /// Is check expects, 0 here, or matching on Tag and the Is property disagree.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)] public static InstrumentStoreResponseMsg NewCollectingId(int item) => new CollectingId(item);
            public bool IsCollectingId => Tag == 0;
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)] public static InstrumentStoreResponseMsg NewConnectingState(Shared.ConnectingState item) => new ConnectingState(item);
            public bool IsConnectingState => Tag == 1;
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)] public static InstrumentStoreResponseMsg NewConnectedUsers(FSharpList<ConnectedUser> item) => new ConnectedUsers(item);
            public bool IsConnectedUsers => Tag == 2;
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)] public static InstrumentStoreResponseMsg NewControlClient(FSharpOption<ConnectedUser> item) => new ControlClient(item);
            public bool IsControlClient => Tag == 3;
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)] public static InstrumentStoreResponseMsg NewHardwareInfo(Shared.HardwareInfo item) => new HardwareInfo(item);
            public bool IsHardwareInfo => Tag == 4;
            [CompilationMapping(SourceConstructFlags.UnionCase, 5)] public static InstrumentStoreResponseMsg NewInstrumentState(Shared.InstrumentState item) => new InstrumentState(item);
            public bool IsInstrumentState => Tag == 5;
            [CompilationMapping(SourceConstructFlags.UnionCase, 6)] public static InstrumentStoreResponseMsg NewAlarmState(FSharpList<Alarm> item) => new AlarmState(item);
            public bool IsAlarmState => Tag == 6;
            [CompilationMapping(SourceConstructFlags.UnionCase, 7)] public static InstrumentStoreResponseMsg NewSoftwareAlarmState(FSharpList<Alarm> item) => new SoftwareAlarmState(item);
            public bool IsSoftwareAlarmState => Tag == 7;
            [CompilationMapping(SourceConstructFlags.UnionCase, 8)] public static InstrumentStoreResponseMsg NewMeasurementState(CuvetteMeasurementState item) => new MeasurementState(item);
            public bool IsMeasurementState => Tag == 8;
            [CompilationMapping(SourceConstructFlags.UnionCase, 9)] public static InstrumentStoreResponseMsg NewPlateMeasurementState(Shared.PlateMeasurementState item) => new PlateMeasurementState(item);
            public bool IsPlateMeasurementState => Tag == 9;
            [CompilationMapping(SourceConstructFlags.UnionCase, 10)] public static InstrumentStoreResponseMsg NewInstrumentList(FSharpList<string> item) => new InstrumentList(item);
            public bool IsInstrumentList => Tag == 10;
            [CompilationMapping(SourceConstructFlags.UnionCase, 11)] public static InstrumentStoreResponseMsg NewDlsReading(Shared.DlsReading item) => new DlsReading(item);
            public bool IsDlsReading => Tag == 11;
            [CompilationMapping(SourceConstructFlags.UnionCase, 12)] public static InstrumentStoreResponseMsg NewElsReading(Shared.ElsReading item) => new ElsReading(item);
            public bool IsElsReading => Tag == 12;
            [CompilationMapping(SourceConstructFlags.UnionCase, 13)] public static InstrumentStoreResponseMsg NewPressurizationReading(Shared.PressurizationReading item) => new PressurizationReading(item);
            public bool IsPressurizationReading => Tag == 13;
            /// <summary>
            /// This case has two fields: the IP address first, then the validation response.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 14)] public static InstrumentStoreResponseMsg NewIPAddressValidationResponse(string _ipAddress, IPAddressValidationResponseMsg item2) => new IPAddressValidationResponse(_ipAddress, item2);
            public bool IsIPAddressValidationResponse => Tag == 14;
            [CompilationMapping(SourceConstructFlags.UnionCase, 15)] public static InstrumentStoreResponseMsg NewCameraReading(Shared.CameraReading item) => new CameraReading(item);
            public bool IsCameraReading => Tag == 15;
            /// <summary>
            /// Set once per instance through the constructor and read only through Tag.
            /// </summary>
            internal readonly int _tag;
            internal InstrumentStoreResponseMsg(int _tag) { this._tag = _tag; }
            public int Tag => _tag;
        }

        public partial class ExportStoreRequestMsg
        {
            /// <summary>
            /// The numbers run from ExportToDrive (0) to SizeAsDiameter (11) without gaps. Each
            /// nested case class passes its number to the base constructor.
            /// </summary>
            public static class Tags
            {
                public const int ExportToDrive = 0;
                public const int DownloadExperiments = 1;
                public const int SetNetworkExportEnabled = 2;
                public const int SetUSBSaveEnabled = 3;
                public const int SetNetworkExportLocation = 4;
                public const int SetUSBAutoDeleteEnabled = 5;
                public const int SetQRAutoDeleteEnabled = 6;
                public const int SetQRDownloadEnabled = 7;
                public const int SetNetworkExportAutoDeleteEnabled = 8;
                public const int ValidateNetworkExportLocation = 9;
                public const int EnableMobile = 10;
                public const int SizeAsDiameter = 11;
            }
        }



        public partial class CuvetteMeasurementState
        {
            /// <summary>
            /// The base tag (2) and the first number in each Field mapping must match, and both
            /// must equal Tags for the case.
            /// </summary>
            [Serializable]
            public class WaitingForTempLock : CuvetteMeasurementState
            {
                internal readonly double item;
                internal WaitingForTempLock(double item) : base(2) { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 2, 0)] public double Item => item;
            }
            [Serializable]
            public class WaitingForEquilibration : CuvetteMeasurementState
            {
                internal readonly double item;
                internal WaitingForEquilibration(double item) : base(3) { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 3, 0)] public double Item => item;
            }
            [Serializable]
            public class WaitingForSecondTempLock : CuvetteMeasurementState
            {
                internal readonly double item;
                internal WaitingForSecondTempLock(double item) : base(4) { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 4, 0)] public double Item => item;
            }
            [Serializable]
            public class WaitingForSecondEquilibration : CuvetteMeasurementState
            {
                internal readonly double item;
                internal WaitingForSecondEquilibration(double item) : base(5) { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 5, 0)] public double Item => item;
            }
            [Serializable]
            public class WaitingForPressure : CuvetteMeasurementState
            {
                internal readonly double item;
                internal WaitingForPressure(double item) : base(6) { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 6, 0)] public double Item => item;
            }
            /// <summary>
            /// Stores the measurement number and the total progress, with no checks.
            /// </summary>
            [Serializable]
            public class Collecting : CuvetteMeasurementState
            {
                internal readonly int _measNum;
                internal readonly double _totalProgress;
                internal Collecting(int _measNum, double _totalProgress) : base(7) { this._measNum = _measNum; this._totalProgress = _totalProgress; }
                [CompilationMapping(SourceConstructFlags.Field, 7, 0)] public int measNum => _measNum;
                [CompilationMapping(SourceConstructFlags.Field, 7, 1)] public double totalProgress => _totalProgress;
            }
            /// <summary>
            /// This has the same field layout as Collecting but tag 9, so the two are never equal
            /// to each other.
            /// </summary>
            [Serializable]
            public class CollectingEls : CuvetteMeasurementState
            {
                internal readonly int _measNum;
                internal readonly double _totalProgress;
                internal CollectingEls(int _measNum, double _totalProgress) : base(9) { this._measNum = _measNum; this._totalProgress = _totalProgress; }
                [CompilationMapping(SourceConstructFlags.Field, 9, 0)] public int measNum => _measNum;
                [CompilationMapping(SourceConstructFlags.Field, 9, 1)] public double totalProgress => _totalProgress;
            }
            [Serializable]
            public class MeasurementError : CuvetteMeasurementState
            {
                internal readonly Shared.MeasurementError item;
                internal MeasurementError(Shared.MeasurementError item) : base(10) { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 10, 0)] public Shared.MeasurementError Item => item;
            }
            /// <summary>
            /// ER equality applies here: a WaitingForTempLock holding NaN equals another holding
            /// NaN, but not under Equals(obj, LanguagePrimitives.GenericEqualityComparer).
            /// </summary>
            public bool Equals(CuvetteMeasurementState obj) => obj != null && _tag == obj._tag && equalDeclaredFieldsER(this, obj);
            public sealed override bool Equals(object obj) => obj is CuvetteMeasurementState other && Equals(other);
            /// <summary>
            /// Tags are checked first, and equalDeclaredFields then requires the same runtime type
            /// before comparing fields with comp.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp) => obj is CuvetteMeasurementState other && _tag == other._tag && equalDeclaredFields(comp, this, other);
            /// <summary>
            /// The hash is the seed, plus the hash of the declared fields, plus (tag &lt;&lt; 6) +
            /// (tag &gt;&gt; 2). For WaitingForPressure (tag 6) that last term is 384 + 1 = 385.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) => -1640531527 + hashDeclaredFields(comp, this) + ((_tag << 6) + (_tag >> 2));
            public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public partial class PlateMeasurementState
        {
            /// <summary>
            /// Tags 3 to 9 and 11 have the nested case classes below, and each passes its number to
            /// the base constructor.
            /// </summary>
            [Serializable]
            public class WaitingForTempLock : PlateMeasurementState
            {
                internal readonly double item;
                internal WaitingForTempLock(double item) : base(3) { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 3, 0)] public double Item => item;
            }
            [Serializable]
            public class MovingToWell : PlateMeasurementState
            {
                internal readonly PlateCollectionInfo item;
                internal MovingToWell(PlateCollectionInfo item) : base(4) { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 4, 0)] public PlateCollectionInfo Item => item;
            }
            [Serializable]
            public class SettingLaserAndAttenuation : PlateMeasurementState
            {
                internal readonly PlateCollectionInfo item;
                internal SettingLaserAndAttenuation(PlateCollectionInfo item) : base(5) { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 5, 0)] public PlateCollectionInfo Item => item;
            }
            [Serializable]
            public class BetweenMeasurementsDelayProgress : PlateMeasurementState
            {
                /// <summary>
                /// Two fields, item1 then item2, which comparison and equality read in that order.
                /// </summary>
                internal readonly PlateCollectionInfo item1;
                internal readonly double item2;
                internal BetweenMeasurementsDelayProgress(PlateCollectionInfo item1, double item2) : base(6) { this.item1 = item1; this.item2 = item2; }
                [CompilationMapping(SourceConstructFlags.Field, 6, 0)] public PlateCollectionInfo Item1 => item1;
                [CompilationMapping(SourceConstructFlags.Field, 6, 1)] public double Item2 => item2;
            }
            [Serializable]
            public class BetweenScansDelayProgress : PlateMeasurementState
            {
                internal readonly int _scanNum;
                internal readonly double item2;
                /// <summary>
                /// Unlike its neighbours, this case stores a scan number instead of a
                /// PlateCollectionInfo.
                /// </summary>
                internal BetweenScansDelayProgress(int _scanNum, double item2) : base(7) { this._scanNum = _scanNum; this.item2 = item2; }
                [CompilationMapping(SourceConstructFlags.Field, 7, 0)] public int scanNum => _scanNum;
                [CompilationMapping(SourceConstructFlags.Field, 7, 1)] public double Item2 => item2;
            }
            [Serializable]
            public class Collecting : PlateMeasurementState
            {
                internal readonly PlateCollectionInfo item1;
                internal readonly double _totalProgress;
                internal Collecting(PlateCollectionInfo item1, double _totalProgress) : base(8) { this.item1 = item1; this._totalProgress = _totalProgress; }
                [CompilationMapping(SourceConstructFlags.Field, 8, 0)] public PlateCollectionInfo Item1 => item1;
                [CompilationMapping(SourceConstructFlags.Field, 8, 1)] public double totalProgress => _totalProgress;
            }
            [Serializable]
            public class AcquiringImage : PlateMeasurementState
            {
                internal readonly PlateCollectionInfo item;
                internal AcquiringImage(PlateCollectionInfo item) : base(9) { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 9, 0)] public PlateCollectionInfo Item => item;
            }
            [Serializable]
            public class MeasurementError : PlateMeasurementState
            {
                internal readonly PlateMeasurementError item;
                internal MeasurementError(PlateMeasurementError item) : base(11) { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 11, 0)] public PlateMeasurementError Item => item;
            }
        }

        public partial class PlateMeasurementError
        {
            /// <summary>
            /// Each call allocates a new case object. Tags 6 to 8 sit between the shared instances
            /// 5 and 9.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 6)] public static PlateMeasurementError NewMoveToWellFailed(WellCount item1, Position item2) => new MoveToWellFailed(item1, item2);
            [CompilationMapping(SourceConstructFlags.UnionCase, 7)] public static PlateMeasurementError NewLowN2Temperature(double item) => new LowN2Temperature(item);
            [CompilationMapping(SourceConstructFlags.UnionCase, 8)] public static PlateMeasurementError NewWorkflowError(string item) => new WorkflowError(item);
            public bool IsMoveToWellFailed => Tag == 6;
            public bool IsLowN2Temperature => Tag == 7;
            public bool IsWorkflowError => Tag == 8;
        }

        public partial class ConductivityState
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)] public static ConductivityState NewConductivityError(Shared.ConductivityError item) => new ConductivityError(item);
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)] public static ConductivityState NewConductivityFinished(double item) => new ConductivityFinished(item);
            /// <summary>
            /// Stores the conductivity first, then the warning, both as given.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 5)] public static ConductivityState NewConductivityFinishedWithWarning(double _conductivity, ConductivityWarning _warning) => new ConductivityFinishedWithWarning(_conductivity, _warning);
            public bool IsConductivityError => Tag == 3;
            public bool IsConductivityFinished => Tag == 4;
            public bool IsConductivityFinishedWithWarning => Tag == 5;
        }

        public partial class ConductivityError
        {
            [Serializable]
            public class WorkflowFailed : ConductivityError
            {
                internal readonly string item;
                /// <summary>
                /// WorkflowFailed takes tag 6, after the six payload-free cases 0 to 5.
                /// </summary>
                internal WorkflowFailed(string item) : base(6) { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 6, 0)] public string Item => item;
            }
            [CompilationMapping(SourceConstructFlags.UnionCase, 6)] public static ConductivityError NewWorkflowFailed(string item) => new WorkflowFailed(item);
            public bool IsWorkflowFailed => Tag == 6;
            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ConductivityError, string>, Unit, string, string, ConductivityError>("%+A")).Invoke(this);
            public int CompareTo(ConductivityError obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);
            public int CompareTo(object obj) => CompareTo((ConductivityError)obj);
            /// <summary>
            /// The rule is tag first, then fields: WorkflowFailed (6) sorts after every
            /// payload-free case, and two WorkflowFailed values compare by their strings.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) => obj == null ? 1 : _tag != ((ConductivityError)obj)._tag ? _tag - ((ConductivityError)obj)._tag : compareDeclaredFields(comp, this, obj);
            /// <summary>
            /// ER equality, with a null obj giving false.
            /// </summary>
            public bool Equals(ConductivityError obj) => obj != null && _tag == obj._tag && equalDeclaredFieldsER(this, obj);
            public sealed override bool Equals(object obj) => obj is ConductivityError other && Equals(other);
            public bool Equals(object obj, IEqualityComparer comp) => obj is ConductivityError other && _tag == other._tag && equalDeclaredFields(comp, this, other);
            /// <summary>
            /// Payload-free cases hash the fields declared on the base type, plus the tag mix.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) => -1640531527 + hashDeclaredFields(comp, this) + ((_tag << 6) + (_tag >> 2));
            public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public partial class ExportStoreRequestMsg
        {
            [Serializable]
            public class ExportToDrive : ExportStoreRequestMsg
            {
                internal readonly string _experimentName;
                internal readonly int _experimentId;
                internal readonly string _driveName;
                internal readonly bool _replace;
                /// <summary>
                /// Four fields, stored unchecked: the experiment name, the id, the drive and the
                /// replace flag.
                /// </summary>
                internal ExportToDrive(string _experimentName, int _experimentId, string _driveName, bool _replace) : base(0) { this._experimentName = _experimentName; this._experimentId = _experimentId; this._driveName = _driveName; this._replace = _replace; }
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)] public string experimentName => _experimentName;
                [CompilationMapping(SourceConstructFlags.Field, 0, 1)] public int experimentId => _experimentId;
                [CompilationMapping(SourceConstructFlags.Field, 0, 2)] public string driveName => _driveName;
                [CompilationMapping(SourceConstructFlags.Field, 0, 3)] public bool replace => _replace;
            }
            [Serializable]
            public class SetNetworkExportEnabled : ExportStoreRequestMsg
            {
                internal readonly bool item;
                internal SetNetworkExportEnabled(bool item) : base(2) { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 2, 0)] public bool Item => item;
            }
            [Serializable]
            public class SetUSBSaveEnabled : ExportStoreRequestMsg
            {
                internal readonly bool item;
                internal SetUSBSaveEnabled(bool item) : base(3) { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 3, 0)] public bool Item => item;
            }
            [Serializable]
            public class SetNetworkExportLocation : ExportStoreRequestMsg
            {
                internal readonly string _location;
                /// <summary>
                /// A null FSharpOption here is None, meaning no credentials were given.
                /// </summary>
                internal readonly FSharpOption<UsernameAndPassword> _usernameAndPassword;
                internal SetNetworkExportLocation(string _location, FSharpOption<UsernameAndPassword> _usernameAndPassword) : base(4) { this._location = _location; this._usernameAndPassword = _usernameAndPassword; }
                [CompilationMapping(SourceConstructFlags.Field, 4, 0)] public string location => _location;
                [CompilationMapping(SourceConstructFlags.Field, 4, 1)] public FSharpOption<UsernameAndPassword> usernameAndPassword => _usernameAndPassword;
            }
            [Serializable]
            public class SetUSBAutoDeleteEnabled : ExportStoreRequestMsg
            {
                internal readonly bool item;
                internal SetUSBAutoDeleteEnabled(bool item) : base(5) { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 5, 0)] public bool Item => item;
            }
            [Serializable]
            public class SetQRAutoDeleteEnabled : ExportStoreRequestMsg
            {
                internal readonly bool item;
                internal SetQRAutoDeleteEnabled(bool item) : base(6) { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 6, 0)] public bool Item => item;
            }
            [Serializable]
            public class SetQRDownloadEnabled : ExportStoreRequestMsg
            {
                internal readonly bool item;
                internal SetQRDownloadEnabled(bool item) : base(7) { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 7, 0)] public bool Item => item;
            }
            [Serializable]
            public class SetNetworkExportAutoDeleteEnabled : ExportStoreRequestMsg
            {
                internal readonly bool item;
                internal SetNetworkExportAutoDeleteEnabled(bool item) : base(8) { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 8, 0)] public bool Item => item;
            }
            [Serializable]
            public class ValidateNetworkExportLocation : ExportStoreRequestMsg
            {
                internal readonly string _location;
                internal readonly FSharpOption<UsernameAndPassword> _usernameAndPassword;
                internal ValidateNetworkExportLocation(string _location, FSharpOption<UsernameAndPassword> _usernameAndPassword) : base(9) { this._location = _location; this._usernameAndPassword = _usernameAndPassword; }
                [CompilationMapping(SourceConstructFlags.Field, 9, 0)] public string location => _location;
                [CompilationMapping(SourceConstructFlags.Field, 9, 1)] public FSharpOption<UsernameAndPassword> usernameAndPassword => _usernameAndPassword;
            }
            [Serializable]
            public class EnableMobile : ExportStoreRequestMsg
            {
                internal readonly bool _enable;
                internal EnableMobile(bool _enable) : base(10) { this._enable = _enable; }
                [CompilationMapping(SourceConstructFlags.Field, 10, 0)] public bool enable => _enable;
            }
            [Serializable]
            public class SizeAsDiameter : ExportStoreRequestMsg
            {
                internal readonly bool item;
                internal SizeAsDiameter(bool item) : base(11) { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 11, 0)] public bool Item => item;
            }
        }

        public partial class ServerRequest
        {
            [Serializable]
            public class ExperimentStoreRequest : ServerRequest
            {
                internal readonly ExperimentStoreRequestMsg item;
                /// <summary>
                /// The ServerRequest cases here take tags 5 to 12, and each tag matches the first
                /// number of its Field mapping.
                /// </summary>
                internal ExperimentStoreRequest(ExperimentStoreRequestMsg item) : base(5) { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 5, 0)] public ExperimentStoreRequestMsg Item => item;
            }
            [Serializable]
            public class ExportStoreRequest : ServerRequest
            {
                internal readonly ExportStoreRequestMsg item;
                internal ExportStoreRequest(ExportStoreRequestMsg item) : base(6) { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 6, 0)] public ExportStoreRequestMsg Item => item;
            }
            [Serializable]
            public class InstrumentStoreRequest : ServerRequest
            {
                internal readonly InstrumentStoreRequestMsg item;
                internal InstrumentStoreRequest(InstrumentStoreRequestMsg item) : base(7) { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 7, 0)] public InstrumentStoreRequestMsg Item => item;
            }
            [Serializable]
            public class PresetStoreRequest : ServerRequest
            {
                internal readonly PresetStoreRequestMsg item;
                internal PresetStoreRequest(PresetStoreRequestMsg item) : base(8) { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 8, 0)] public PresetStoreRequestMsg Item => item;
            }
            [Serializable]
            public class ResultStoreRequest : ServerRequest
            {
                internal readonly ResultStoreRequestMsg item;
                internal ResultStoreRequest(ResultStoreRequestMsg item) : base(9) { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 9, 0)] public ResultStoreRequestMsg Item => item;
            }
            [Serializable]
            public class TemperatureSettingsRequest : ServerRequest
            {
                internal readonly TemperatureSettingsRequestMsg item;
                internal TemperatureSettingsRequest(TemperatureSettingsRequestMsg item) : base(10) { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 10, 0)] public TemperatureSettingsRequestMsg Item => item;
            }
            [Serializable]
            public class WorkflowStoreRequest : ServerRequest
            {
                internal readonly WorkflowStoreRequestMsg item;
                internal WorkflowStoreRequest(WorkflowStoreRequestMsg item) : base(11) { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 11, 0)] public WorkflowStoreRequestMsg Item => item;
            }
            [Serializable]
            public class TestRequest : ServerRequest
            {
                /// <summary>
                /// The payload is one System.Tuple, not three fields, so it is compared and hashed
                /// as a single tuple.
                /// </summary>
                internal readonly Tuple<string, int, bool> item;
                internal TestRequest(Tuple<string, int, bool> item) : base(12) { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 12, 0)] public Tuple<string, int, bool> Item => item;
            }
        }

        public static partial class PlateTraitTemplate
        {
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract partial class Trait
        {
            /// <summary>
            /// The class is abstract: every value is one of the eleven case subclasses, tagged 0 to
            /// 10.
            /// </summary>
            internal readonly int _tag;
            internal Trait(int _tag) { this._tag = _tag; }
            public int Tag => _tag;
            public bool IsSolventTrait => Tag == 0;
            public bool IsDnDcTrait => Tag == 1;
            public bool IsConcentrationTrait => Tag == 2;
            public bool IsA2Trait => Tag == 3;
            public bool IsParticleShapeTrait => Tag == 4;
            public bool IsMaterialNameTrait => Tag == 5;
            public bool IsRealRiTrait => Tag == 6;
            public bool IsImaginaryRiTrait => Tag == 7;
            public bool IsSampleTrait => Tag == 8;
            public bool IsPcCalculationTrait => Tag == 9;
            public bool IsOtherTrait => Tag == 10;
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)] public static Trait NewSolventTrait(string item) => new SolventTrait(item);
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)] public static Trait NewDnDcTrait(double item) => new DnDcTrait(item);
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)] public static Trait NewConcentrationTrait(double item) => new ConcentrationTrait(item);
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)] public static Trait NewA2Trait(double item) => new A2Trait(item);
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)] public static Trait NewParticleShapeTrait(string item) => new ParticleShapeTrait(item);
            [CompilationMapping(SourceConstructFlags.UnionCase, 5)] public static Trait NewMaterialNameTrait(string item) => new MaterialNameTrait(item);
            [CompilationMapping(SourceConstructFlags.UnionCase, 6)] public static Trait NewRealRiTrait(double item) => new RealRiTrait(item);
            [CompilationMapping(SourceConstructFlags.UnionCase, 7)] public static Trait NewImaginaryRiTrait(double item) => new ImaginaryRiTrait(item);
            [CompilationMapping(SourceConstructFlags.UnionCase, 8)] public static Trait NewSampleTrait(string item) => new SampleTrait(item);
            [CompilationMapping(SourceConstructFlags.UnionCase, 9)] public static Trait NewPcCalculationTrait(bool item) => new PcCalculationTrait(item);
            /// <summary>
            /// OtherTrait stores a name and a value, both strings.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 10)] public static Trait NewOtherTrait(string _name, string _value) => new OtherTrait(_name, _value);
            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Trait, string>, Unit, string, string, Trait>("%+A")).Invoke(this);
            public int CompareTo(Trait obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);
            public int CompareTo(object obj) => CompareTo((Trait)obj);
            /// <summary>
            /// Different tags compare by difference; for example, SolventTrait (0) against
            /// OtherTrait (10) gives -10. Equal tags compare the case's fields.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) => obj == null ? 1 : _tag != ((Trait)obj)._tag ? _tag - ((Trait)obj)._tag : compareDeclaredFields(comp, this, obj);
            /// <summary>
            /// ER equality on the declared fields, so a DnDcTrait holding NaN equals another
            /// holding NaN.
            /// </summary>
            public bool Equals(Trait obj) => obj != null && _tag == obj._tag && equalDeclaredFieldsER(this, obj);
            public bool Equals(object obj, IEqualityComparer comp) => obj is Trait other && _tag == other._tag && equalDeclaredFields(comp, this, other);
            /// <summary>
            /// The hash combines each case's fields with the tag mix. For OtherTrait (tag 10) the
            /// mix term is 640 + 2 = 642.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) => -1640531527 + hashDeclaredFields(comp, this) + ((_tag << 6) + (_tag >> 2));
            public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        }


        // Field-by-field structure of records and union cases, for the comparison, equality and
        // hashing helpers below that the record and union files call but that are written
        // nowhere. A helper is reached only once the fields before it compared equal, so
        // comparing every field gives the result of comparing the remaining ones.
        internal static object[] declaredFieldValues(object x) =>
            x.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                .OrderBy(f => f.MetadataToken).Select(f => f.GetValue(x)).ToArray();
        /// <summary>
        /// A null y makes x sort after it, while x must not be null because its runtime type is
        /// read. The arrays hold only fields declared on each value's own runtime type, ordered by
        /// metadata token, so reordering field declarations changes the comparison order. Fields
        /// inherited from a base class, such as a union's _tag, are not included for a case
        /// subclass.
        /// </summary>
        internal static int compareDeclaredFields(IComparer comp, object x, object y) => y == null ? 1 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, declaredFieldValues(x), declaredFieldValues(y));
        /// <summary>
        /// The same runtime type is required, so a base-class instance never equals a subclass
        /// instance even when the field values match.
        /// </summary>
        internal static bool equalDeclaredFields(IEqualityComparer comp, object x, object y) => y != null && x.GetType() == y.GetType() && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, declaredFieldValues(x), declaredFieldValues(y));
        /// <summary>
        /// This is the ER variant: NaN fields count as equal to NaN.
        /// </summary>
        internal static bool equalDeclaredFieldsER(object x, object y) => y != null && x.GetType() == y.GetType() && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(declaredFieldValues(x), declaredFieldValues(y));
        /// <summary>
        /// Every call reflects over the fields and boxes their values, so each hash allocates.
        /// </summary>
        internal static int hashDeclaredFields(IEqualityComparer comp, object x) => LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, declaredFieldValues(x));
        /// <summary>
        /// This works on any type with a public int Tag property. GetProperty returns null when
        /// there is none, and the next call then throws NullReferenceException.
        /// </summary>
        internal static int compareUnionCases(IComparer comp, object x, object y)
        {
            if (y == null) return 1;
            // Tags are read by reflection on each call. For example, ParticleMaterial.Gold (1)
            // against Lipid (3) gives -2 without reading any fields.
            int tx = (int)x.GetType().GetProperty("Tag").GetValue(x), ty = (int)y.GetType().GetProperty("Tag").GetValue(y);
            return tx != ty ? tx - ty : compareDeclaredFields(comp, x, y);
        }

        /// <summary>
        /// These wrappers compare all declared fields with the generic or the given comparer, and
        /// ignore the trailing unit argument.
        /// </summary>
        internal static int bjs(CumulantsResults @this, CumulantsResults obj, Unit unitVar) => compareDeclaredFields(LanguagePrimitives.GenericComparer, @this, obj);
        internal static int bjt(IComparer comp, CumulantsResults @this, CumulantsResults obj, Unit unitVar) => compareDeclaredFields(comp, @this, obj);
        internal static int bjv(RawResultDataPoint @this, RawResultDataPoint obj, Unit unitVar) => compareDeclaredFields(LanguagePrimitives.GenericComparer, @this, obj);
        internal static int bjx(IComparer comp, RawResultDataPoint @this, object obj, RawResultDataPoint other, Unit unitVar) => compareDeclaredFields(comp, @this, other);
        /// <summary>
        /// ER equality over all declared fields, with a null obj giving false.
        /// </summary>
        internal static bool bjy(RawResultDataPoint @this, RawResultDataPoint obj, Unit unitVar) => equalDeclaredFieldsER(@this, obj);
        internal static int bkb(PeakValue @this, PeakValue obj, Unit unitVar) => compareDeclaredFields(LanguagePrimitives.GenericComparer, @this, obj);
        internal static int bkd(IComparer comp, PeakValue @this, PeakValue obj, int n, Unit unitVar) => n > 0 ? n : compareDeclaredFields(comp, @this, obj);
        internal static int bke(IEqualityComparer comp, PeakValue @this, Unit unitVar) => hashDeclaredFields(comp, @this);
        /// <summary>
        /// This uses F#'s generic non-ER comparer, so a PeakValue holding NaN is not equal to
        /// itself here, unlike with bkg below.
        /// </summary>
        internal static bool bkf(PeakValue @this, object obj, Unit unitVar) => equalDeclaredFields(LanguagePrimitives.GenericEqualityComparer, @this, obj);
        internal static bool bkg(PeakValue @this, PeakValue obj, Unit unitVar) => equalDeclaredFieldsER(@this, obj);
        internal static int bkh(RegularizationResults @this, RegularizationResults obj, Unit unitVar) => compareDeclaredFields(LanguagePrimitives.GenericComparer, @this, obj);
        internal static int bki(IComparer comp, RegularizationResults @this, RegularizationResults obj, Unit unitVar) => compareDeclaredFields(comp, @this, obj);
        internal static int bkl(SLSParameters @this, SLSParameters obj, IComparer unitVar) => compareDeclaredFields(LanguagePrimitives.GenericComparer, @this, obj);
        internal static int bkm(IComparer comp, SLSParameters @this, SLSParameters obj, IComparer unitVar) => compareDeclaredFields(comp, @this, obj);
        internal static int bkp(UserPlateParameters @this, UserPlateParameters obj, Unit unitVar) => compareDeclaredFields(LanguagePrimitives.GenericComparer, @this, obj);
        internal static int bkq(IComparer comp, UserPlateParameters @this, UserPlateParameters obj, int n, Unit unitVar) => n > 0 ? n : compareDeclaredFields(comp, @this, obj);
        internal static bool bkv(ElsResults @this, ElsResults obj, Unit unitVar) => equalDeclaredFieldsER(@this, obj);
        internal static int bkw(ElsAveragedResults @this, ElsAveragedResults obj, Unit unitVar) => compareDeclaredFields(LanguagePrimitives.GenericComparer, @this, obj);
        internal static int bkx(IComparer comp, ElsAveragedResults @this, ElsAveragedResults obj, Unit unitVar) => compareDeclaredFields(comp, @this, obj);
        internal static int blh(SpectralMinMax @this, SpectralMinMax obj, Unit unitVar) => compareDeclaredFields(LanguagePrimitives.GenericComparer, @this, obj);
        internal static int bli(IComparer comp, SpectralMinMax @this, SpectralMinMax obj, Unit unitVar) => compareDeclaredFields(comp, @this, obj);
        internal static int blj(AttenuationDefaults @this, AttenuationDefaults obj, Unit unitVar) => compareDeclaredFields(LanguagePrimitives.GenericComparer, @this, obj);
        internal static int blk(AttenuationDefaults @this, AttenuationDefaults obj, Unit unitVar) => compareDeclaredFields(LanguagePrimitives.GenericComparer, @this, obj);
        internal static int bll(SlsReading @this, SlsReading obj, IComparer unitVar) => compareDeclaredFields(LanguagePrimitives.GenericComparer, @this, obj);
        internal static int blm(IComparer comp, SlsReading @this, SlsReading obj, IComparer unitVar) => compareDeclaredFields(comp, @this, obj);
        internal static int bme(ExportSettings @this, ExportSettings obj, Unit unitVar) => compareDeclaredFields(LanguagePrimitives.GenericComparer, @this, obj);
        internal static int bmg(ExportSettings @this, ExportSettings obj, Unit unitVar) => compareDeclaredFields(LanguagePrimitives.GenericComparer, @this, obj);
        internal static int bmx(LeakCheckResultData @this, LeakCheckResultData obj, Unit unitVar) => compareDeclaredFields(LanguagePrimitives.GenericComparer, @this, obj);
        internal static int bmy(IComparer comp, LeakCheckResultData @this, LeakCheckResultData obj, Unit unitVar) => compareDeclaredFields(comp, @this, obj);
        internal static bool bmz(LeakCheckResultData @this, LeakCheckResultData obj, Unit unitVar) => equalDeclaredFieldsER(@this, obj);
        internal static int bna(LeakCheckData @this, LeakCheckData obj, Unit unitVar) => compareDeclaredFields(LanguagePrimitives.GenericComparer, @this, obj);
        internal static int bnb(IComparer comp, LeakCheckData @this, LeakCheckData obj, Unit unitVar) => compareDeclaredFields(comp, @this, obj);
        internal static int ComparePlateQuickMeasRemainder(PlateQuickMeasUserParameters @this, PlateQuickMeasUserParameters obj, Unit unitVar) => compareDeclaredFields(LanguagePrimitives.GenericComparer, @this, obj);
        internal static int ComparePlateQuickMeasRemainderWith(IComparer comp, PlateQuickMeasUserParameters @this, PlateQuickMeasUserParameters obj, Unit unitVar) => compareDeclaredFields(comp, @this, obj);
        internal static int CompareElsResultsRemainder(ElsResults @this, ElsResults obj, Unit unitVar) => compareDeclaredFields(LanguagePrimitives.GenericComparer, @this, obj);
        internal static int CompareElsResultsRemainderWith(IComparer comp, ElsResults @this, ElsResults obj, Unit unitVar) => compareDeclaredFields(comp, @this, obj);
        internal static int CompareExperimentLoadingProgress(ExperimentLoadingProgress @this, ExperimentLoadingProgress obj, Unit unitVar) => compareUnionCases(LanguagePrimitives.GenericComparer, @this, obj);
        internal static int CompareExperimentLoadingProgressWith(IComparer comp, ExperimentLoadingProgress @this, ExperimentLoadingProgress obj, Unit unitVar) => compareUnionCases(comp, @this, obj);
        /// <summary>
        /// A null obj gives false. The tags must match before the field check, which also requires
        /// the same case class.
        /// </summary>
        internal static bool EqualsExperimentLoadingProgress(ExperimentLoadingProgress @this, ExperimentLoadingProgress obj, Unit unitVar) => obj != null && @this.Tag == obj.Tag && equalDeclaredFieldsER(@this, obj);
        /// <summary>
        /// Called by ParticleMaterial.CompareTo once both sides are non-null. The result is the tag
        /// difference, or the field comparison for two Other values.
        /// </summary>
        internal static int CompareParticleMaterials(ParticleMaterial @this, ParticleMaterial obj, Unit unitVar) => compareUnionCases(LanguagePrimitives.GenericComparer, @this, obj);
        /// <summary>
        /// The same, but the caller's comparer is passed on to the Other fields.
        /// </summary>
        internal static int CompareParticleMaterialsWith(IComparer comp, ParticleMaterial @this, ParticleMaterial obj, Unit unitVar) => compareUnionCases(comp, @this, obj);
        internal static int CompareToJsonType(TurbidityCalibration @this, TurbidityCalibration obj, int n, Unit unitVar) => n > 0 ? n : compareDeclaredFields(LanguagePrimitives.GenericComparer, @this, obj);
        internal static int CompareToJsonType(IComparer comp, TurbidityCalibration @this, TurbidityCalibration obj, int n, Unit unitVar) => n > 0 ? n : compareDeclaredFields(comp, @this, obj);
        internal static bool JsonTypeEquals(TurbidityCalibration @this, TurbidityCalibration obj, Unit unitVar) => equalDeclaredFieldsER(@this, obj);

        public sealed partial class InstrumentState
        {
            /// <summary>The record's constructor (the 44 fields in declaration order), which was missing.</summary>
            public InstrumentState(bool starting, bool startupChecksFailed, bool temperatureLocked, double temperatureSetPoint, double temperatureMinimum, double temperatureMaximum, double temperatureLockRange, Shared.CuvetteId cuvetteId, bool autoAttenuationEnabled, double attenuationLevel, int attenuationLowerTarget, int attenuationLowerThreshold, int attenuationUpperTarget, int attenuationUpperThreshold, bool laserEnabled, double laserPower, double integrationTime, bool powerButtonReleased, bool doorOpen, Shared.MotorDoorState motorDoorState, string ipAddress, string subnetMask, bool dhcpEnabled, int port, bool collectionEnabled, bool usbExportEnabled, bool opticalFiberHasSwitch, bool opticalFiberSwitchIsExternal, bool alarmOutHasSwitch, bool alarmOutIsActiveLow, Shared.VaporSensitivity vaporSensitivity, bool hasSwitchableDlsAngle, Shared.DlsAngle dlsAngle, bool pressurizationHardwarePresent, Shared.PressureState pressurizationState, int autoInjectionCount, string lastIpValidated, Shared.IPAddressValidationResponseMsg lastIpValidationResult, FSharpMap<Shared.Daemon, agx<string, string>[]> configuration, FSharpOption<string> fwCommunicationError, Shared.WellCount wellCount, Shared.WellPosition wellPosition, Shared.WellPosition cameraPosition, bool stageMoving)
            {
                // Each parameter is stored in its field, one for one and in parameter order, with
                // no checks. A null fwCommunicationError is F#'s None, and the configuration map
                // is kept by reference.
                this.buk = starting;
                this.bul = startupChecksFailed;
                this.bum = temperatureLocked;
                this.bun = temperatureSetPoint;
                this.buo = temperatureMinimum;
                this.bup = temperatureMaximum;
                this.buq = temperatureLockRange;
                this.bur = cuvetteId;
                this.bus = autoAttenuationEnabled;
                this.but = attenuationLevel;
                this.buu = attenuationLowerTarget;
                this.buv = attenuationLowerThreshold;
                this.buw = attenuationUpperTarget;
                this.bux = attenuationUpperThreshold;
                this.buy = laserEnabled;
                this.buz = laserPower;
                this.bva = integrationTime;
                this.bvb = powerButtonReleased;
                this.bvc = doorOpen;
                this.bvd = motorDoorState;
                this.bve = ipAddress;
                this.bvf = subnetMask;
                this.bvg = dhcpEnabled;
                this.bvh = port;
                this.bvi = collectionEnabled;
                this.bvj = usbExportEnabled;
                this.bvk = opticalFiberHasSwitch;
                this.bvl = opticalFiberSwitchIsExternal;
                this.bvm = alarmOutHasSwitch;
                this.bvn = alarmOutIsActiveLow;
                this.bvo = vaporSensitivity;
                this.bvp = hasSwitchableDlsAngle;
                this.bvq = dlsAngle;
                this.bvr = pressurizationHardwarePresent;
                this.bvs = pressurizationState;
                this.bvt = autoInjectionCount;
                this.bvu = lastIpValidated;
                this.bvv = lastIpValidationResult;
                this.bvw = configuration;
                this.bvx = fwCommunicationError;
                this.bvy = wellCount;
                this.bvz = wellPosition;
                this.bwa = cameraPosition;
                this.bwb = stageMoving;
            }
            /// <summary>
            /// A null obj sorts before this state; otherwise the comparer overload decides.
            /// </summary>
            public int CompareTo(InstrumentState obj) => obj == null ? 1 : CompareTo(obj, LanguagePrimitives.GenericComparer);
            /// <summary>
            /// The cast throws InvalidCastException for another type, while a null obj passes and
            /// reaches the null check.
            /// </summary>
            public int CompareTo(object obj) => CompareTo((InstrumentState)obj);
        }

        public sealed partial class UserCuvetteParameters
        {
            /// <summary>
            /// Compares every declared field in order, and a null obj gives 1.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) => compareDeclaredFields(comp, this, obj);
            /// <summary>
            /// ER equality, where a null obj or a different runtime type gives false.
            /// </summary>
            public bool Equals(UserCuvetteParameters obj) => equalDeclaredFieldsER(this, obj);
            public sealed override bool Equals(object obj) => obj is UserCuvetteParameters other && Equals(other);
            public bool Equals(object obj, IEqualityComparer comp) => equalDeclaredFields(comp, this, obj);
            /// <summary>
            /// The hash uses the same declared fields as Equals, so equal values hash alike.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) => hashDeclaredFields(comp, this);
            public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public sealed partial class DataQualityViolation
        {
            /// <summary>
            /// ER equality over the declared fields, with null giving false.
            /// </summary>
            public bool Equals(DataQualityViolation obj) => equalDeclaredFieldsER(this, obj);
            public sealed override bool Equals(object obj) => obj is DataQualityViolation other && Equals(other);
            public bool Equals(object obj, IEqualityComparer comp) => equalDeclaredFields(comp, this, obj);
        }

        public sealed partial class ExportStatus
        {
            /// <summary>
            /// Ordering is by tag only, and a null obj sorts before this value.
            /// </summary>
            public int CompareTo(ExportStatus obj) => obj == null ? 1 : _tag - obj._tag;
            public int CompareTo(object obj) => CompareTo((ExportStatus)obj);
            public int CompareTo(object obj, IComparer comp) => CompareTo((ExportStatus)obj);
            public bool Equals(ExportStatus obj) => obj != null && _tag == obj._tag;
            public sealed override bool Equals(object obj) => obj is ExportStatus other && Equals(other);
            public bool Equals(object obj, IEqualityComparer comp) => obj is ExportStatus other && _tag == other._tag;
            /// <summary>
            /// The hash is the tag and ignores the comparer, which matches tag-only equality.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) => _tag;
            public sealed override int GetHashCode() => _tag;
        }

        public sealed partial class TemperatureRamp
        {
            /// <summary>
            /// This gives the same tag hash as GetHashCode(IEqualityComparer), so both paths agree.
            /// </summary>
            public sealed override int GetHashCode() => _tag;
            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TemperatureRamp, string>, Unit, string, string, TemperatureRamp>("%+A")).Invoke(this);
        }

        public sealed partial class Workflow
        {
            /// <summary>
            /// Equality is by tag only, so different Workflow objects with the same tag are equal.
            /// </summary>
            public bool Equals(Workflow obj) => obj != null && _tag == obj._tag;
            public sealed override bool Equals(object obj) => obj is Workflow other && Equals(other);
            public sealed override int GetHashCode() => _tag;
            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Workflow, string>, Unit, string, string, Workflow>("%+A")).Invoke(this);
        }

        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed partial class ServerMsg
        {
            /// <summary>
            /// Stored as given; a null request is not rejected.
            /// </summary>
            internal readonly int _clientId;
            internal readonly ServerRequest _request;
            public ServerMsg(int clientId, ServerRequest request) { _clientId = clientId; _request = request; }
        }

        public partial class ExperimentLoadingProgress
        {
            internal partial class ExpLoadingTranslateScansDebugView
            {
                internal ExpLoadingTranslateScans _obj;
                public ExpLoadingTranslateScansDebugView(ExpLoadingTranslateScans obj) { _obj = obj; }
            }
        }

        // Debugger views of union cases.
        internal class afb { internal AnalyticsStoreResponseMsg.AnalyticsEnabled _obj; public afb(AnalyticsStoreResponseMsg.AnalyticsEnabled obj) { _obj = obj; } public bool Item => _obj.item; }
        /// <summary>
        /// Like afb, this exposes the wrapped case's internal item field as Item, so renaming that
        /// field breaks the view.
        /// </summary>
        internal class afc { internal AnalyticsStoreResponseMsg.Heatmap _obj; public afc(AnalyticsStoreResponseMsg.Heatmap obj) { _obj = obj; } public FSharpList<HeatmapCoordinate> Item => _obj.item; }

        public partial class InstrumentStoreRequestMsg
        {
            /// <summary>
            /// Each proxy reads the case's internal item field, so the case classes must keep that
            /// field name.
            /// </summary>
            internal class ConnectToInstrumentDebugTypeProxy { internal ConnectToInstrument _obj; public ConnectToInstrumentDebugTypeProxy(ConnectToInstrument obj) { _obj = obj; } public string Item => _obj.item; }
            internal class SetAutoAttenuationEnabledDebugTypeProxy { internal SetAutoAttenuationEnabled _obj; public SetAutoAttenuationEnabledDebugTypeProxy(SetAutoAttenuationEnabled obj) { _obj = obj; } public bool Item => _obj.item; }
            internal class SetAttenuationLevelDebugTypeProxy { internal SetAttenuationLevel _obj; public SetAttenuationLevelDebugTypeProxy(SetAttenuationLevel obj) { _obj = obj; } public double Item => _obj.item; }
            internal class SetAttenuationParametersDebugTypeProxy { internal SetAttenuationParameters _obj; public SetAttenuationParametersDebugTypeProxy(SetAttenuationParameters obj) { _obj = obj; } public AttenuationParametersArgs<int, int, int, int> Item => _obj.item; }
            internal class SetLaserEnabledDebugTypeProxy { internal SetLaserEnabled _obj; public SetLaserEnabledDebugTypeProxy(SetLaserEnabled obj) { _obj = obj; } public bool Item => _obj.item; }
            internal class SetLaserPowerDebugTypeProxy { internal SetLaserPower _obj; public SetLaserPowerDebugTypeProxy(SetLaserPower obj) { _obj = obj; } public double Item => _obj.item; }
        }

        public abstract partial class InstrumentStoreResponseMsg
        {
            /// <summary>
            /// These proxies read the response cases' item field in the same way as the request
            /// proxies above.
            /// </summary>
            internal class CollectingIdDebugTypeProxy { internal CollectingId _obj; public CollectingIdDebugTypeProxy(CollectingId obj) { _obj = obj; } public int Item => _obj.item; }
            internal class ConnectingStateDebugTypeProxy { internal ConnectingState _obj; public ConnectingStateDebugTypeProxy(ConnectingState obj) { _obj = obj; } public Shared.ConnectingState Item => _obj.item; }
            internal class ConnectedUsersDebugTypeProxy { internal ConnectedUsers _obj; public ConnectedUsersDebugTypeProxy(ConnectedUsers obj) { _obj = obj; } public FSharpList<ConnectedUser> Item => _obj.item; }
            internal class ControlClientDebugTypeProxy { internal ControlClient _obj; public ControlClientDebugTypeProxy(ControlClient obj) { _obj = obj; } public FSharpOption<ConnectedUser> Item => _obj.item; }
            internal class HardwareInfoDebugTypeProxy { internal HardwareInfo _obj; public HardwareInfoDebugTypeProxy(HardwareInfo obj) { _obj = obj; } public Shared.HardwareInfo Item => _obj.item; }
            internal class InstrumentStateDebugTypeProxy { internal InstrumentState _obj; public InstrumentStateDebugTypeProxy(InstrumentState obj) { _obj = obj; } public Shared.InstrumentState Item => _obj.item; }
            internal class AlarmStateDebugTypeProxy { internal AlarmState _obj; public AlarmStateDebugTypeProxy(AlarmState obj) { _obj = obj; } public FSharpList<Alarm> Item => _obj.item; }
            internal class SoftwareAlarmStateDebugTypeProxy { internal SoftwareAlarmState _obj; public SoftwareAlarmStateDebugTypeProxy(SoftwareAlarmState obj) { _obj = obj; } public FSharpList<Alarm> Item => _obj.item; }
            internal class MeasurementStateDebugTypeProxy { internal MeasurementState _obj; public MeasurementStateDebugTypeProxy(MeasurementState obj) { _obj = obj; } public CuvetteMeasurementState Item => _obj.item; }
            internal class PlateMeasurementStateDebugTypeProxy { internal PlateMeasurementState _obj; public PlateMeasurementStateDebugTypeProxy(PlateMeasurementState obj) { _obj = obj; } public Shared.PlateMeasurementState Item => _obj.item; }
        }

        public abstract partial class WorkflowStoreResponseMsg
        {
            internal class CuvettesDebugTypeProxy { internal Cuvettes _obj; public CuvettesDebugTypeProxy(Cuvettes obj) { _obj = obj; } public FSharpList<Cuvette> Item => _obj.item; }
            internal class SolventsDebugTypeProxy { internal Solvents _obj; public SolventsDebugTypeProxy(Solvents obj) { _obj = obj; } public FSharpList<Solvent> Item => _obj.item; }
            internal class LeakCheckDebugTypeProxy { internal LeakCheck _obj; public LeakCheckDebugTypeProxy(LeakCheck obj) { _obj = obj; } public LeakCheckResultData Item => _obj.item; }
        }

        public partial class ServerRequest
        {
            /// <summary>
            /// These ServerRequest views read each case's item field in the same way.
            /// </summary>
            internal class ChallengeResponseDebugView { internal ChallengeResponse _obj; public ChallengeResponseDebugView(ChallengeResponse obj) { _obj = obj; } public int Item => _obj.item; }
            internal class PongDebugView { internal Pong _obj; public PongDebugView(Pong obj) { _obj = obj; } public int Item => _obj.item; }
            internal class AdvancedSettingsStoreRequestDebugView { internal AdvancedSettingsStoreRequest _obj; public AdvancedSettingsStoreRequestDebugView(AdvancedSettingsStoreRequest obj) { _obj = obj; } public AdvancedSettingsStoreRequestMsg Item => _obj.item; }
            internal class AlarmStoreRequestDebugView { internal AlarmStoreRequest _obj; public AlarmStoreRequestDebugView(AlarmStoreRequest obj) { _obj = obj; } public AlarmStoreRequestMsg Item => _obj.item; }
            internal class AnalyticsStoreRequestDebugView { internal AnalyticsStoreRequest _obj; public AnalyticsStoreRequestDebugView(AnalyticsStoreRequest obj) { _obj = obj; } public AnalyticsStoreRequestMsg Item => _obj.item; }

            /// <summary>The case's payload, as the other cases have it (was missing).</summary>
            public partial class AnalyticsStoreRequest { [CompilationMapping(SourceConstructFlags.Field, 4, 0)] public AnalyticsStoreRequestMsg Item => this.item; }
        }
    }
}

namespace TORRETO.FablePoc.WebGateway
{
    public static partial class CsvToTraitTemplate
    {
        /// Position of a 1536 well from its 96-well row and column (1-based) and its 4x4 sub-well
        /// row (0-based) and column (1-based).
        internal static Shared.Position makePosition1536(int rowNamePart, int colPart, int rowNamePart2, int colPart2) =>
            new Shared.Position(rowNamePart * 4 + rowNamePart2, (colPart - 1) * 4 + (colPart2 - 1));

        internal static partial class CsvParsing
        {
            /// The converted field of a trait's column, if the header has that column.
            internal static FSharpOption<T> fetchTraitData<T>(FSharpMap<Shared.PlateTraitTemplate.CsvTraitType, int> traitToIndex, string[] fields, FSharpFunc<string, FSharpOption<T>> convFunc, Shared.PlateTraitTemplate.CsvTraitType traitType)
            {
                // TryFind returns null for a trait whose column is not in the header, and then
                // convFunc is never called.
                FSharpOption<int> traitIndex = MapModule.TryFind(traitType, traitToIndex);
                return traitIndex == null ? null : convertField(fields, convFunc, traitIndex.Value);
            }

            /// The trait made from a trait's field, if there is one.
            internal static FSharpOption<Shared.PlateTraitTemplate.Trait> fetchAndConv<T>(FSharpMap<Shared.PlateTraitTemplate.CsvTraitType, int> traitToIndex, string[] fields, FSharpFunc<string, FSharpOption<T>> convFunc, Shared.PlateTraitTemplate.CsvTraitType traitType, FSharpFunc<T, Shared.PlateTraitTemplate.Trait> applyFunc) =>
                OptionModule.Map(applyFunc, fetchTraitData(traitToIndex, fields, convFunc, traitType));

            /// The traits of one CSV row for the named well, or None when the well name is not valid.
            internal static FSharpOption<Shared.PlateTraitTemplate.WellTraits> makeWellTraits(Shared.WellCount wellCount, FSharpMap<Shared.PlateTraitTemplate.CsvTraitType, int> traitToIndex, string[] fields, string wellName)
            {
                // Trim drops surrounding spaces, so " A1 " and "A1" find the same well, but a null
                // wellName throws NullReferenceException. An unparsable name gives None, and the
                // row's traits are dropped.
                FSharpOption<Shared.Position> well = parseWellFromString(wellCount, wellName.Trim());
                // Supported traits come first in the list, then the other traits, each in the
                // order its parser returns them.
                return well == null ? null : FSharpOption<Shared.PlateTraitTemplate.WellTraits>.Some(new Shared.PlateTraitTemplate.WellTraits(well.Value, ListModule.Append(parseSupportedTraits(traitToIndex, fields), parseOtherTraits(traitToIndex, fields))));
            }
        }
    }
}

// F# anonymous records (compiled into the global namespace), fields in F#'s alphabetical order.

/// <summary>{| cmd; desc |}: a daemon command and its description (HardwareInfo.commands).</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class agu<a, b> : StructuralType<agu<a, b>>
{
    /// <summary>
    /// cmd is compared before desc.
    /// </summary>
    public agu(a cmd, b desc) { this.cmd = cmd; this.desc = desc; }
    [CompilationMapping(SourceConstructFlags.Field, 0)] public a cmd { get; }
    [CompilationMapping(SourceConstructFlags.Field, 1)] public b desc { get; }
    internal override object Fields => Tuple.Create(cmd, desc);
}

/// <summary>{| param; value |}: a daemon configuration parameter (InstrumentState.configuration).</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class agx<a, b> : StructuralType<agx<a, b>>
{
    /// <summary>
    /// param is compared before value.
    /// </summary>
    public agx(a param, b value) { this.param = param; this.value = value; }
    [CompilationMapping(SourceConstructFlags.Field, 0)] public a param { get; }
    [CompilationMapping(SourceConstructFlags.Field, 1)] public b value { get; }
    internal override object Fields => Tuple.Create(param, value);
}

/// <summary>{| cuvetteVolume; name; serialNumber |}: a new cuvette (WorkflowStoreRequestMsg.NewCuvette).</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class agt<a, b, c> : StructuralType<agt<a, b, c>>
{
    /// <summary>
    /// cuvetteVolume is compared first, then name, then serialNumber.
    /// </summary>
    public agt(a cuvetteVolume, b name, c serialNumber) { this.cuvetteVolume = cuvetteVolume; this.name = name; this.serialNumber = serialNumber; }
    [CompilationMapping(SourceConstructFlags.Field, 0)] public a cuvetteVolume { get; }
    [CompilationMapping(SourceConstructFlags.Field, 1)] public b name { get; }
    [CompilationMapping(SourceConstructFlags.Field, 2)] public c serialNumber { get; }
    internal override object Fields => Tuple.Create(cuvetteVolume, name, serialNumber);
}

/// <summary>{| lowerTarget; lowerThreshold; upperTarget; upperThreshold |} (SetAttenuationParameters).</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class AttenuationParametersArgs<a, b, c, d> : StructuralType<AttenuationParametersArgs<a, b, c, d>>
{
    /// <summary>
    /// The four fields are compared in this order, lowerTarget first and upperThreshold last.
    /// </summary>
    public AttenuationParametersArgs(a lowerTarget, b lowerThreshold, c upperTarget, d upperThreshold) { this.lowerTarget = lowerTarget; this.lowerThreshold = lowerThreshold; this.upperTarget = upperTarget; this.upperThreshold = upperThreshold; }
    [CompilationMapping(SourceConstructFlags.Field, 0)] public a lowerTarget { get; }
    [CompilationMapping(SourceConstructFlags.Field, 1)] public b lowerThreshold { get; }
    [CompilationMapping(SourceConstructFlags.Field, 2)] public c upperTarget { get; }
    [CompilationMapping(SourceConstructFlags.Field, 3)] public d upperThreshold { get; }
    internal override object Fields => Tuple.Create(lowerTarget, lowerThreshold, upperTarget, upperThreshold);
}

/// <summary>{| rampRate; setPoint |} (SetTemperatureTarget): the ramp rate and target temperature.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class TemperatureTargetArgs<a, b> : StructuralType<TemperatureTargetArgs<a, b>>
{
    /// <summary>
    /// rampRate compares before setPoint, so two targets with the same set point but different
    /// rates are unequal and ordered by rate.
    /// </summary>
    public TemperatureTargetArgs(a rampRate, b setPoint) { this.rampRate = rampRate; this.setPoint = setPoint; }
    [CompilationMapping(SourceConstructFlags.Field, 0)] public a rampRate { get; }
    [CompilationMapping(SourceConstructFlags.Field, 1)] public b setPoint { get; }
    internal override object Fields => Tuple.Create(rampRate, setPoint);
}

/// <summary>{| ipAddress; subnetMask |} (SetNetworkConfig).</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class NetworkConfigArgs<a, b> : StructuralType<NetworkConfigArgs<a, b>>
{
    /// <summary>
    /// ipAddress is compared before subnetMask.
    /// </summary>
    public NetworkConfigArgs(a ipAddress, b subnetMask) { this.ipAddress = ipAddress; this.subnetMask = subnetMask; }
    [CompilationMapping(SourceConstructFlags.Field, 0)] public a ipAddress { get; }
    [CompilationMapping(SourceConstructFlags.Field, 1)] public b subnetMask { get; }
    internal override object Fields => Tuple.Create(ipAddress, subnetMask);
}

/// <summary>{| position; wellCount |} (MoveCameraToWell).</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class CameraWellArgs<a, b> : StructuralType<CameraWellArgs<a, b>>
{
    /// <summary>
    /// position compares before wellCount.
    /// </summary>
    public CameraWellArgs(a position, b wellCount) { this.position = position; this.wellCount = wellCount; }
    [CompilationMapping(SourceConstructFlags.Field, 0)] public a position { get; }
    [CompilationMapping(SourceConstructFlags.Field, 1)] public b wellCount { get; }
    internal override object Fields => Tuple.Create(position, wellCount);
}

/// <summary>{| position; wellCount |} (MoveLaserToWell).</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class LaserWellArgs<a, b> : StructuralType<LaserWellArgs<a, b>>
{
    /// <summary>
    /// This shares the layout of CameraWellArgs but is a different type: Equals against a
    /// CameraWellArgs gives false, and CompareTo throws InvalidCastException.
    /// </summary>
    public LaserWellArgs(a position, b wellCount) { this.position = position; this.wellCount = wellCount; }
    [CompilationMapping(SourceConstructFlags.Field, 0)] public a position { get; }
    [CompilationMapping(SourceConstructFlags.Field, 1)] public b wellCount { get; }
    internal override object Fields => Tuple.Create(position, wellCount);
}
