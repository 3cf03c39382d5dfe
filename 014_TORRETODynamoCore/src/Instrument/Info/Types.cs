/*
 * Defines the instrument-information types as F#-style unions built on one generic base class. The
 * base class gives each case a tag, optional fields, structural equality, hashing, ordering and a
 * ToString whose case name comes from reflection over the nested Tags constants. Cases without
 * data are static instances created once. Cases with data are nested sealed subclasses built
 * through NewX factories, and their Fields arrays feed every comparison in the base.
 * InstrumentCapabilities keeps 22 positional flags in an array and compares them element by
 * element. CommandActionsArgs bundles the actor references and maps that an IInstrumentConfig
 * implementation uses to build one instrument kind's actions, monitors, constants and data map.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Akkling.ActorRefs;
using DaemonType = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType;
using CommandDescription = TORRETO.DynamoCore.Daemon.DaemonTypes.CommandDescription;
using ControlMsg = TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg;
using DataMsg = TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg;
using CommandRef = Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Streaming.Types.DataStreamerCommand>;
using SubscribeRef = Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>;

namespace TORRETO.DynamoCore.Instrument.Info
{
    /// <summary>
    /// The instrument-information types (F# module Types), missing from the sources and written
    /// from their callers in 014, 013, 015, 016 and 017: the instrument kinds, what a definition
    /// offers (IInstrumentConfig), the results and errors of reading one, and the messages the
    /// info actor publishes. Unions keep F#'s shape: Tag, Tags, IsX, NewX, structural equality.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class Types
    {
        /// <summary>Base of the small unions below: structural equality over Tag and Fields.</summary>
        [Serializable]
        public abstract class UnionBase<T> : IEquatable<T>, IStructuralEquatable, IComparable<T>, IComparable where T : UnionBase<T>
        {
            /// <summary>
            /// The internal constructor keeps every union case inside this assembly. Tag is fixed
            /// at construction and never changes.
            /// </summary>
            internal UnionBase(int tag) { Tag = tag; }
            public int Tag { get; }
            /// <summary>
            /// The base returns an empty array, so dataless cases compare by Tag alone. Each data
            /// case overrides this, and the overrides below build a new array on every access.
            /// </summary>
            internal virtual object[] Fields => Array.Empty<object>();
            /// <summary>
            /// Tags are compared first, then the field arrays through F# generic equality, which
            /// compares arrays element by element. Two separately built MissingDaemon values
            /// holding equal DaemonType items are therefore equal even though they are different
            /// objects.
            /// </summary>
            public bool Equals(T obj) => obj != null && Tag == obj.Tag && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(Fields, obj.Fields);
            /// <summary>
            /// The pattern requires the same union type T, so a value of another union type is
            /// never equal here, even when its tag number matches.
            /// </summary>
            public override bool Equals(object obj) => obj is T t && Equals(t);
            /// <summary>
            /// The comparer argument is ignored, and the typed Equals above is used in every case.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp) => Equals(obj);
            /// <summary>
            /// Both parts are structural, so values that are equal under Equals produce the same
            /// hash. Tags are small, so Tag * 31 stays far from int overflow.
            /// </summary>
            public override int GetHashCode() => Tag * 31 + LanguagePrimitives.HashCompare.GenericHashIntrinsic(Fields);
            public int GetHashCode(IEqualityComparer comp) => GetHashCode();
            /// <summary>
            /// A null argument sorts first, because this method returns 1 for it. Different tags
            /// are ordered by their numbers: for example, Connecting (0) sorts before
            /// ConnectionTimeout (2). When tags are equal, the field arrays are compared element by
            /// element.
            /// </summary>
            public int CompareTo(T obj) => obj == null ? 1 : Tag != obj.Tag ? Tag.CompareTo(obj.Tag) : LanguagePrimitives.HashCompare.GenericComparisonIntrinsic(Fields, obj.Fields);
            /// <summary>
            /// The cast throws InvalidCastException for any other type. A null argument casts to
            /// null and returns 1.
            /// </summary>
            public int CompareTo(object obj) => CompareTo((T)obj);
            /// <summary>The case name (from the union's Tags constants) and its fields, e.g. "ZetaStar" or "Mals UltraDawn".</summary>
            public override string ToString() => CaseName() + (Fields.Length == 0 ? "" : " " + string.Join(", ", Fields));

            /// <summary>
            /// The walk starts at the runtime type and moves up through base types until object.
            /// The first nested Tags class that holds a literal int equal to Tag supplies the name.
            /// For an InstrumentType.Mals case, the walk reaches InstrumentType's Tags, where Mals
            /// equals 3, so the name is "Mals".
            /// </summary>
            private string CaseName()
            {
                for (Type t = GetType(); t != null && t != typeof(object); t = t.BaseType)
                {
                    Type tags = t.GetNestedType("Tags");
                    // Types without a Tags class are skipped, so a case subclass falls through to
                    // its union's Tags.
                    if (tags == null) continue;
                    foreach (var f in tags.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
                        if (f.IsLiteral && f.GetRawConstantValue() is int v && v == Tag) return f.Name;
                }
                // Single-case types such as StreamType have no Tags class and fall back to the
                // class name. A StreamType therefore prints as "StreamType" followed by its daemon
                // and flag.
                return GetType().Name;
            }
        }

        [Serializable]
        public sealed class MalsType : UnionBase<MalsType>
        {
            /// <summary>
            /// These numbers become each instance's Tag, so they set both the sort order and the
            /// name that ToString prints.
            /// </summary>
            public static class Tags { public const int Dawn = 0; public const int Heleos = 1; public const int UltraDawn = 2; }
            /// <summary>
            /// The private constructor limits MalsType to these three instances, so reference
            /// equality and structural equality agree.
            /// </summary>
            private MalsType(int tag) : base(tag) { }
            public static MalsType Dawn { get; } = new MalsType(Tags.Dawn);
            public static MalsType Heleos { get; } = new MalsType(Tags.Heleos);
            public static MalsType UltraDawn { get; } = new MalsType(Tags.UltraDawn);
            public bool IsDawn => Tag == Tags.Dawn;
            public bool IsHeleos => Tag == Tags.Heleos;
            public bool IsUltraDawn => Tag == Tags.UltraDawn;
        }

        /// <summary>Tags 0, 1, 2 and 5 are the ones 017 maps to the touch client.</summary>
        [Serializable]
        public class InstrumentType : UnionBase<InstrumentType>
        {
            public static class Tags
            {
                /// <summary>
                /// Mals (3) has no static instance. It exists only through NewMals, because it
                /// carries a MalsType.
                /// </summary>
                public const int Nanostar = 0; public const int Nanostar2 = 1; public const int ZetaStar = 2; public const int Mals = 3;
                public const int Hplc = 4; public const int WPR3 = 5; public const int HplcDawn = 6; public const int Ec3 = 7; public const int ZetaStarWPC = 8;
            }
            /// <summary>
            /// The constructor is internal rather than private so that the nested Mals class can
            /// derive from it.
            /// </summary>
            internal InstrumentType(int tag) : base(tag) { }
            public static InstrumentType Nanostar { get; } = new InstrumentType(Tags.Nanostar);
            public static InstrumentType Nanostar2 { get; } = new InstrumentType(Tags.Nanostar2);
            public static InstrumentType ZetaStar { get; } = new InstrumentType(Tags.ZetaStar);
            public static InstrumentType Hplc { get; } = new InstrumentType(Tags.Hplc);
            public static InstrumentType WPR3 { get; } = new InstrumentType(Tags.WPR3);
            public static InstrumentType HplcDawn { get; } = new InstrumentType(Tags.HplcDawn);
            public static InstrumentType Ec3 { get; } = new InstrumentType(Tags.Ec3);
            public static InstrumentType ZetaStarWPC { get; } = new InstrumentType(Tags.ZetaStarWPC);
            /// <summary>
            /// Each call returns a new object. NewMals(Dawn) twice gives two equal values, and both
            /// sort before NewMals(Heleos) because the item tags compare 0 before 1.
            /// </summary>
            public static InstrumentType NewMals(MalsType item) => new Mals(item);
            public bool IsNanostar => Tag == Tags.Nanostar;
            public bool IsNanostar2 => Tag == Tags.Nanostar2;
            public bool IsZetaStar => Tag == Tags.ZetaStar;
            /// <summary>
            /// IsMals is true for every Mals item. Code that needs the variant must read Item.
            /// </summary>
            public bool IsMals => Tag == Tags.Mals;
            public bool IsHplc => Tag == Tags.Hplc;
            public bool IsWPR3 => Tag == Tags.WPR3;
            public bool IsHplcDawn => Tag == Tags.HplcDawn;

            [Serializable]
            public sealed class Mals : InstrumentType
            {
                internal Mals(MalsType item) : base(Tags.Mals) { Item = item; }
                public MalsType Item { get; }
                /// <summary>
                /// Including Item makes equality, ordering and ToString depend on the MalsType.
                /// This gives the "Mals UltraDawn" form.
                /// </summary>
                internal override object[] Fields => new object[] { Item };
            }
        }

        /// <summary>
        /// What an instrument offers, 22 flags passed by position (see the *Def Capabilities).
        /// Only dlsAngle, opticalSwitch, els and fan are read by name (016, 017); their positions
        /// are inferred from which definitions set them (ZetaStar alone has ELS and the fan).
        /// </summary>
        [Serializable]
        public sealed class InstrumentCapabilities : IEquatable<InstrumentCapabilities>, IStructuralEquatable
        {
            /// <summary>
            /// The array is zero-based, so the Nth constructor argument is at flags[N - 1].
            /// </summary>
            internal readonly bool[] flags;
            public InstrumentCapabilities(bool f1, bool f2, bool f3, bool f4, bool f5, bool f6, bool f7, bool f8, bool f9, bool f10, bool f11,
                bool f12, bool f13, bool f14, bool f15, bool f16, bool f17, bool f18, bool f19, bool f20, bool f21, bool f22)
            {
                // The array copies the arguments in order, so the position of a flag in each *Def
                // call fixes its meaning.
                flags = new[] { f1, f2, f3, f4, f5, f6, f7, f8, f9, f10, f11, f12, f13, f14, f15, f16, f17, f18, f19, f20, f21, f22 };
            }
            /// <summary>
            /// In constructor terms, opticalSwitch is f10, dlsAngle is f13, els is f9 and fan is
            /// f20. No other flag has a named accessor.
            /// </summary>
            public bool opticalSwitch => flags[9];
            public bool dlsAngle => flags[12];
            public bool els => flags[8];
            public bool fan => flags[19];
            /// <summary>
            /// The structural comparer checks all 22 entries in order. Two separately built
            /// capability sets with the same flags are equal and hash the same.
            /// </summary>
            public bool Equals(InstrumentCapabilities obj) => obj != null && ((IStructuralEquatable)flags).Equals(obj.flags, StructuralComparisons.StructuralEqualityComparer);
            public override bool Equals(object obj) => obj is InstrumentCapabilities c && Equals(c);
            public bool Equals(object obj, IEqualityComparer comp) => Equals(obj);
            public override int GetHashCode() => ((IStructuralEquatable)flags).GetHashCode(StructuralComparisons.StructuralEqualityComparer);
            public int GetHashCode(IEqualityComparer comp) => GetHashCode();
        }

        /// <summary>A daemon whose data stream the instrument uses; the flag is carried as given.</summary>
        [Serializable]
        public sealed class StreamType : UnionBase<StreamType>
        {
            /// <summary>
            /// The single case always uses tag 0. The same daemon with a different monitorTimeout
            /// is a different value, so it compares and hashes differently.
            /// </summary>
            public StreamType(DaemonType daemon, bool monitorTimeout) : base(0) { this.daemon = daemon; this.monitorTimeout = monitorTimeout; }
            public DaemonType daemon { get; }
            public bool monitorTimeout { get; }
            internal override object[] Fields => new object[] { daemon, monitorTimeout };
        }

        /// <summary>Result of reading an instrument's constants from its daemons.</summary>
        [Serializable]
        public class InstrumentConstantsResult : UnionBase<InstrumentConstantsResult>
        {
            /// <summary>
            /// Only GotConstants carries the read constants. The other three tags describe why
            /// reading failed.
            /// </summary>
            public static class Tags { public const int GotConstants = 0; public const int MissingDaemon = 1; public const int MissingWavelength = 2; public const int HplcConnectInitFail = 3; }
            internal InstrumentConstantsResult(int tag) : base(tag) { }
            public static InstrumentConstantsResult NewGotConstants(InstrumentConstants.InstrumentInfo item) => new GotConstants(item);
            public static InstrumentConstantsResult NewMissingDaemon(DaemonType item) => new MissingDaemon(item);
            /// <summary>
            /// The two dataless failures are shared instances, while GotConstants and MissingDaemon
            /// are built new through their factories.
            /// </summary>
            public static InstrumentConstantsResult MissingWavelength { get; } = new InstrumentConstantsResult(Tags.MissingWavelength);
            public static InstrumentConstantsResult HplcConnectInitFail { get; } = new InstrumentConstantsResult(Tags.HplcConnectInitFail);
            public bool IsGotConstants => Tag == Tags.GotConstants;
            public bool IsMissingDaemon => Tag == Tags.MissingDaemon;
            public bool IsMissingWavelength => Tag == Tags.MissingWavelength;
            public bool IsHplcConnectInitFail => Tag == Tags.HplcConnectInitFail;

            [Serializable]
            public sealed class GotConstants : InstrumentConstantsResult
            {
                internal GotConstants(InstrumentConstants.InstrumentInfo item) : base(Tags.GotConstants) { Item = item; }
                public InstrumentConstants.InstrumentInfo Item { get; }
                /// <summary>
                /// Equality and ordering of a GotConstants value depend on the InstrumentInfo it
                /// holds.
                /// </summary>
                internal override object[] Fields => new object[] { Item };
            }

            [Serializable]
            public sealed class MissingDaemon : InstrumentConstantsResult
            {
                internal MissingDaemon(DaemonType item) : base(Tags.MissingDaemon) { Item = item; }
                public DaemonType Item { get; }
                /// <summary>
                /// Two MissingDaemon results are equal only when their daemon types are equal.
                /// </summary>
                internal override object[] Fields => new object[] { Item };
            }
        }

        [Serializable]
        public sealed class SliceMappingType : UnionBase<SliceMappingType>
        {
            public static class Tags { public const int ElsMapping = 0; }
            private SliceMappingType(int tag) : base(tag) { }
            public static SliceMappingType ElsMapping { get; } = new SliceMappingType(Tags.ElsMapping);
            public bool IsElsMapping => Tag == Tags.ElsMapping;
        }

        /// <summary>Why an instrument definition could not build its actions or monitors.</summary>
        [Serializable]
        public class ConfigError : UnionBase<ConfigError>
        {
            /// <summary>
            /// Two of the three cases name a daemon, and the third names a slice mapping. All three
            /// carry one item, so each has a factory rather than a shared instance.
            /// </summary>
            public static class Tags { public const int MissingDaemonControl = 0; public const int MissingDaemonStream = 1; public const int MissingSliceMapping = 2; }
            internal ConfigError(int tag) : base(tag) { }
            public static ConfigError NewMissingDaemonControl(DaemonType item) => new MissingDaemonControl(item);
            public static ConfigError NewMissingDaemonStream(DaemonType item) => new MissingDaemonStream(item);
            public static ConfigError NewMissingSliceMapping(SliceMappingType item) => new MissingSliceMapping(item);
            public bool IsMissingDaemonControl => Tag == Tags.MissingDaemonControl;
            public bool IsMissingDaemonStream => Tag == Tags.MissingDaemonStream;
            public bool IsMissingSliceMapping => Tag == Tags.MissingSliceMapping;

            [Serializable]
            public sealed class MissingDaemonControl : ConfigError
            {
                internal MissingDaemonControl(DaemonType item) : base(Tags.MissingDaemonControl) { Item = item; }
                public DaemonType Item { get; }
                internal override object[] Fields => new object[] { Item };
            }

            [Serializable]
            public sealed class MissingDaemonStream : ConfigError
            {
                internal MissingDaemonStream(DaemonType item) : base(Tags.MissingDaemonStream) { Item = item; }
                public DaemonType Item { get; }
                internal override object[] Fields => new object[] { Item };
            }

            [Serializable]
            public sealed class MissingSliceMapping : ConfigError
            {
                internal MissingSliceMapping(SliceMappingType item) : base(Tags.MissingSliceMapping) { Item = item; }
                public SliceMappingType Item { get; }
                internal override object[] Fields => new object[] { Item };
            }
        }

        /// <summary>
        /// The instrument's connection as the client is told of it (017 Dispatcher: Connected,
        /// ConnectionTimeout = failed to connect, anything else = still connecting).
        /// </summary>
        [Serializable]
        public sealed class ConnectionState : UnionBase<ConnectionState>
        {
            /// <summary>
            /// The tag order Connecting, Connected, ConnectionTimeout is also the order CompareTo
            /// gives.
            /// </summary>
            public static class Tags { public const int Connecting = 0; public const int Connected = 1; public const int ConnectionTimeout = 2; }
            private ConnectionState(int tag) : base(tag) { }
            public static ConnectionState Connecting { get; } = new ConnectionState(Tags.Connecting);
            public static ConnectionState Connected { get; } = new ConnectionState(Tags.Connected);
            public static ConnectionState ConnectionTimeout { get; } = new ConnectionState(Tags.ConnectionTimeout);
            public bool IsConnecting => Tag == Tags.Connecting;
            public bool IsConnected => Tag == Tags.Connected;
            public bool IsConnectionTimeout => Tag == Tags.ConnectionTimeout;
        }

        /// <summary>An alarm bit of a daemon's data stream that went on or off.</summary>
        [Serializable]
        public sealed class RawAlarmUpdate : UnionBase<RawAlarmUpdate>
        {
            /// <summary>
            /// The field order sets the comparison order: daemon first, then alarmId, then active.
            /// The same alarm going on and going off are therefore two distinct values.
            /// </summary>
            public RawAlarmUpdate(DaemonType daemon, int alarmId, bool active) : base(0) { this.daemon = daemon; this.alarmId = alarmId; this.active = active; }
            public DaemonType daemon { get; }
            public int alarmId { get; }
            public bool active { get; }
            internal override object[] Fields => new object[] { daemon, alarmId, active };
        }

        /// <summary>What the info actor publishes once the instrument is known, with its command actions.</summary>
        [Serializable]
        public sealed class InstrumentInfo : UnionBase<InstrumentInfo>
        {
            /// <summary>
            /// The constructor stores each argument as given, with no null check.
            /// </summary>
            public InstrumentInfo(InstrumentType instrumentType, InstrumentConstants.InstrumentInfo constants, InstrumentCapabilities capabilities, FSharpMap<DaemonType, CommandDescription[]> commands, Control.InstrumentActions.Actions actions) : base(0)
            {
                this.instrumentType = instrumentType; this.constants = constants; this.capabilities = capabilities; this.commands = commands; this.actions = actions;
            }
            public InstrumentType instrumentType { get; }
            public InstrumentConstants.InstrumentInfo constants { get; }
            public InstrumentCapabilities capabilities { get; }
            public FSharpMap<DaemonType, CommandDescription[]> commands { get; }
            /// <summary>The instrument's command actions (sendInfo gives them with the info); not part of equality.</summary>
            public Control.InstrumentActions.Actions actions { get; }
            /// <summary>
            /// Because actions is left out of Fields, CompareTo, GetHashCode and ToString also
            /// ignore it. Two infos that differ only in their actions are equal and hash the same.
            /// </summary>
            internal override object[] Fields => new object[] { instrumentType, constants, capabilities, commands };
        }

        /// <summary>What an instrument definition gets to build its command actions (InstrumentInfoActor.CommandActions).</summary>
        [Serializable]
        internal sealed class CommandActionsArgs
        {
            /// <summary>
            /// The nine values are stored as passed. In Nanostar2Def.assignNeonActions, ckb and ckd
            /// go to the daemon defaults, cke goes to every implementation, and ckf goes only to
            /// the attenuation actions.
            /// </summary>
            internal CommandActionsArgs(Akka.Actor.IActorRefFactory cka, FSharpMap<DaemonType, IActorRef<ControlMsg>> ckb, FSharpMap<DaemonType, SubscribeRef> ckc,
                FSharpList<CommandRef> ckd, IActorRef<Control.InstrumentControl.Internal.InstrumentControlMsg> cke, IActorRef<Control.InstrumentActions.CommandSent> ckf,
                string ckg, string ckh, Data.DataMapping.Internal.SliceMapping cki)
            {
                this.cka = cka; this.ckb = ckb; this.ckc = ckc; this.ckd = ckd; this.cke = cke; this.ckf = ckf; this.ckg = ckg; this.ckh = ckh; this.cki = cki;
            }
            internal Akka.Actor.IActorRefFactory cka { get; }
            internal FSharpMap<DaemonType, IActorRef<ControlMsg>> ckb { get; }
            internal FSharpMap<DaemonType, SubscribeRef> ckc { get; }
            internal FSharpList<CommandRef> ckd { get; }
            internal IActorRef<Control.InstrumentControl.Internal.InstrumentControlMsg> cke { get; }
            internal IActorRef<Control.InstrumentActions.CommandSent> ckf { get; }
            internal string ckg { get; }
            internal string ckh { get; }
            internal Data.DataMapping.Internal.SliceMapping cki { get; }
        }

        /// <summary>An instrument definition (the *Def modules' *Config classes).</summary>
        internal interface IInstrumentConfig
        {
            InstrumentType InstrumentType { get; }
            InstrumentCapabilities Capabilities { get; }
            /// <summary>
            /// MainDaemon is the one daemon the definition names as main. It is separate from the
            /// stream lists below.
            /// </summary>
            DaemonType MainDaemon { get; }
            StreamType[] StreamsNeeded { get; }
            StreamType[] StreamsOptional { get; }
            Control.InstrumentControl.Internal.LockoutType LockoutType { get; }
            State.State.IState StartState { get; }
            /// <summary>
            /// The constants are read through the daemons' control actors. A failure is reported as
            /// one of the InstrumentConstantsResult failure cases rather than thrown.
            /// </summary>
            Daemon.DaemonActions.Types.Action<InstrumentConstantsResult> GetConstants(FSharpMap<DaemonType, IActorRef<ControlMsg>> daemons);
            /// <summary>
            /// On failure, the result carries a ConfigError naming the missing daemon control,
            /// stream or slice mapping.
            /// </summary>
            FSharpResult<Control.InstrumentActions.Actions, ConfigError> CommandActions(CommandActionsArgs args);
            /// <summary>
            /// In Nanostar2Def, the success value holds one wrapped monitor set per daemon: Neon,
            /// Dls, OS and WAR, in that order.
            /// </summary>
            FSharpResult<FSharpList<State.StateActor.MonitorsWrapper>, ConfigError> StateMonitors(FSharpMap<DaemonType, IActorRef<ControlMsg>> daemons, FSharpMap<DaemonType, SubscribeRef> streams);
            Data.DataMapping.SliceMappingInfo DataMap(FSharpMap<DaemonType, IActorRef<ControlMsg>> daemons);
        }
    }
}
