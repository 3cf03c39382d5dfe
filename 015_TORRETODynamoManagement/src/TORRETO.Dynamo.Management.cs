/*
 * Defines the messages and payload that carry instrument detection and selection through an Akka
 * actor system. The payload is a record holding one instrument's info and its control actions. It
 * also holds seven actor references, each typed by the messages it accepts. The messages form a
 * three-case union: detection, selection and connection failure. Static helpers on the enclosing
 * module do the field-by-field hashing and equality for the record. The union compares its case
 * tag first and then compares the payload of the matching case. The union's hash nests the
 * record's own comparer-based hash, so the two types' equality and hashing must change together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.Dynamo.Management
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class Types
    {
        /// <summary>
        /// Combines the comparer-based hashes of all eight record fields in reverse declaration
        /// order, from _rawAlarms back to _info. Each step adds the fixed constant, the field's
        /// hash, and the running value shifted left by 6 plus shifted right by 2. This spreads
        /// earlier fields into later ones, so swapping two fields changes the result. Example: the
        /// first step starts from 0, so num becomes the constant plus the hash of _rawAlarms. The
        /// second step mixes that value into the hash of _connection.
        /// </summary>
        internal static int HashSelectedInstrument(IEqualityComparer comp, SelectedInstrument @this, Unit unitVar)
        {
            // A zero seed means both shifted terms contribute nothing on the first step.
            int num = 0;
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._rawAlarms) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._connection) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._state) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._dataPub) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._data) + ((num << 6) + (num >> 2)));
            // _actions and _info are hashed through their own GetHashCode(comp) rather than the
            // generic helper, mirroring how the equality helper compares them.
            num = -1640531527 + (@this._actions.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._stop) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this._info.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            return num;
        }

        /// <summary>
        /// Compares the two records field by field with the supplied comparer, in declaration order
        /// starting at _info. The &amp;&amp; chain stops at the first mismatch. Both records are
        /// dereferenced without a null test, so callers must pass non-null values; Equals(object,
        /// comp) filters null before calling.
        /// </summary>
        internal static bool EqualsSelectedInstrument(SelectedInstrument @this, SelectedInstrument that, IEqualityComparer comp, Unit unitVar)
        {
            return @this._info.Equals(that._info, comp)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this._stop, that._stop)
                && @this._actions.Equals(that._actions, comp)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this._data, that._data)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this._dataPub, that._dataPub)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this._state, that._state)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this._connection, that._connection)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this._rawAlarms, that._rawAlarms);
        }

        /// <summary>
        /// Immutable record describing one chosen instrument: its info, its control actions and
        /// seven actor references. Equality is structural over all eight fields. Two records with
        /// the same info but any different actor reference are therefore unequal.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class SelectedInstrument : IEquatable<SelectedInstrument>, IStructuralEquatable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly TORRETO.DynamoCore.Instrument.Info.Types.InstrumentInfo _info;
            /// <summary>
            /// Accepts StopInstrument messages for this instrument.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.StopInstrument> _stop;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Actions _actions;
            /// <summary>
            /// _data and _dataPub differ by message type. _data takes PubSub Subscribe requests for
            /// readings, while _dataPub takes Reading messages themselves.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>> _data;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Instrument.Data.Readings.Reading> _dataPub;
            /// <summary>
            /// _state, _connection and _rawAlarms each accept Subscribe requests. They cover state
            /// updates, connection states and whole lists of raw alarm updates respectively.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>> _state;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.Info.Types.ConnectionState>> _connection;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<FSharpList<TORRETO.DynamoCore.Instrument.Info.Types.RawAlarmUpdate>>> _rawAlarms;

            /// <summary>
            /// Stores every argument as given, with no null checks. The parameter order matches the
            /// field index, 0 to 7, in each property's CompilationMapping attribute.
            /// </summary>
            public SelectedInstrument(TORRETO.DynamoCore.Instrument.Info.Types.InstrumentInfo info, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.StopInstrument> stop, TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Actions actions, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>> data, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Instrument.Data.Readings.Reading> dataPub, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>> state, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.Info.Types.ConnectionState>> connection, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<FSharpList<TORRETO.DynamoCore.Instrument.Info.Types.RawAlarmUpdate>>> rawAlarms)
            {
                this._info = info;
                this._stop = stop;
                this._actions = actions;
                this._data = data;
                this._dataPub = dataPub;
                this._state = state;
                this._connection = connection;
                this._rawAlarms = rawAlarms;
            }

            /// <summary>
            /// Read-only accessors over the fields. The CompilationMapping index records each
            /// field's position for F# reflection, so reordering properties must keep these numbers
            /// consistent with the constructor.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public TORRETO.DynamoCore.Instrument.Info.Types.InstrumentInfo info
            {
                get { return this._info; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.StopInstrument> stop
            {
                get { return this._stop; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Actions actions
            {
                get { return this._actions; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>> data
            {
                get { return this._data; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Instrument.Data.Readings.Reading> dataPub
            {
                get { return this._dataPub; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>> state
            {
                get { return this._state; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.Info.Types.ConnectionState>> connection
            {
                get { return this._connection; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 7)]
            public Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<FSharpList<TORRETO.DynamoCore.Instrument.Info.Types.RawAlarmUpdate>>> rawAlarms
            {
                get { return this._rawAlarms; }
            }

            /// <summary>
            /// Renders the record with FSharp.Core's structured %+A printf format, which lists the
            /// fields with their names.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SelectedInstrument, string>, Unit, string, string, SelectedInstrument>("%+A")).Invoke(this);
            }

            /// <summary>
            /// IStructuralEquatable entry point; delegates to the module-level helper so the
            /// default and comparer-based hashes share one mixing routine.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this == null) 
                { 
                    return 0; 
                }
                return HashSelectedInstrument(comp, this, null);
            }

            /// <summary>
            /// Uses FSharp.Core's generic equality comparer as the default, so hash-based
            /// collections key records by field contents rather than by object identity.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Returns false for null or any object that is not a SelectedInstrument; otherwise
            /// defers to the comparer-based helper.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this == null)
                {
                    return obj == null;
                }
                var that = obj as SelectedInstrument;
                if (that == null)
                {
                    return false;
                }
                return EqualsSelectedInstrument(this, that, comp, null);
            }

            /// <summary>
            /// Typed equality without a caller-supplied comparer. It checks the same eight fields
            /// in the same order as the helper, but through F#'s generic equality. It returns false
            /// at the first differing field and true only when all eight match.
            /// </summary>
            public bool Equals(SelectedInstrument obj)
            {
                if (this == null)
                {
                    return obj == null;
                }
                if (obj == null)
                {
                    return false;
                }
                // _info and _actions use their own Equals overloads; the actor references go
                // through generic equality.
                if (!_info.Equals(obj._info)) { return false; }
                if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_stop, obj._stop)) { return false; }
                if (!_actions.Equals(obj._actions)) { return false; }
                if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_data, obj._data)) { return false; }
                if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_dataPub, obj._dataPub)) { return false; }
                if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_state, obj._state)) { return false; }
                if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_connection, obj._connection)) { return false; }
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_rawAlarms, obj._rawAlarms);
            }

            /// <summary>
            /// The as cast turns null or a foreign type into false; otherwise the typed overload
            /// decides.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                var that = obj as SelectedInstrument;
                return that != null && Equals(that);
            }
        }

        /// <summary>
        /// Three-case union. InstrumentDetected carries a list of instrument IP strings,
        /// InstrumentSelected carries a SelectedInstrument, and InstrumentConnectionFailed carries
        /// nothing. The constructor is internal, so other assemblies cannot derive new cases.
        /// Callers build values through the static New methods and the InstrumentConnectionFailed
        /// property.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract class InstrumentMsg : IEquatable<InstrumentMsg>, IStructuralEquatable
        {
            /// <summary>
            /// Shared instance returned by the InstrumentConnectionFailed property, so using the
            /// payload-less case needs no allocation.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly InstrumentMsg _unique_InstrumentConnectionFailed = new _InstrumentConnectionFailed();

            [DebuggerNonUserCode]
            internal InstrumentMsg() { }

            /// <summary>
            /// Wraps the list without checking it. An empty list is a valid payload and compares
            /// equal to another empty list.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static InstrumentMsg NewInstrumentDetected(FSharpList<string> _instrumentIps)
            {
                return new InstrumentDetected(_instrumentIps);
            }

            /// <summary>
            /// Case test by runtime type, matching tag 0.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsInstrumentDetected
            {
                [DebuggerNonUserCode]
                get { return this is InstrumentDetected; }
            }

            /// <summary>
            /// Wraps the record in the tag-1 case.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static InstrumentMsg NewInstrumentSelected(SelectedInstrument item)
            {
                return new InstrumentSelected(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsInstrumentSelected
            {
                [DebuggerNonUserCode]
                get { return this is InstrumentSelected; }
            }

            /// <summary>
            /// Returns the single shared instance rather than constructing a new one.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static InstrumentMsg InstrumentConnectionFailed
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get { return _unique_InstrumentConnectionFailed; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsInstrumentConnectionFailed
            {
                [DebuggerNonUserCode]
                get { return this is _InstrumentConnectionFailed; }
            }

            /// <summary>
            /// Derives the case number from type tests: 2 for connection failure, 1 for selection,
            /// and 0 otherwise, which is InstrumentDetected. Hashing and both equality overloads
            /// repeat this same expression inline. Renumbering a case means changing every copy.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is _InstrumentConnectionFailed ? 2
                        : this is InstrumentSelected ? 1
                        : 0;
                }
            }

            /// <summary>
            /// Text shown by DebuggerDisplay on the union and its case classes, using the %+0.8A
            /// format rather than ToString's %+A.
            /// </summary>
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<InstrumentMsg, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Structured %+A rendering that includes the case name and its payload.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<InstrumentMsg, string>, Unit, string, string, InstrumentMsg>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Seeds the mix with the case tag and folds in the payload hash once. For
            /// InstrumentSelected, num starts at 1, so the result is the constant plus the record's
            /// hash plus 64 (1 &lt;&lt; 6) plus 0 (1 &gt;&gt; 2). For InstrumentDetected, the seed
            /// is 0, so only the constant and the list's hash are added.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this == null) { return 0; }
                int num = 0;
                if (this is InstrumentDetected)
                {
                    num = 0;
                    num = -1640531527 + (((InstrumentDetected)this)._instrumentIps.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    return num;
                }
                if (this is InstrumentSelected)
                {
                    num = 1;
                    num = -1640531527 + (((InstrumentSelected)this).item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    return num;
                }
                // Reached when neither payload case matched. The connection-failed case has no
                // payload and so hashes to its tag, 2.
                return this is _InstrumentConnectionFailed ? 2 : this is InstrumentSelected ? 1 : 0;
            }

            /// <summary>
            /// Default hash via FSharp.Core's generic equality comparer, so payload contents rather
            /// than identity decide it.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Rejects null and non-union objects, then compares tags so the casts below run only
            /// when both values are the same case. Payloads are compared with the supplied
            /// comparer. IP lists go through FSharpList's structural Equals, and records go through
            /// SelectedInstrument.Equals(object, comp).
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this == null)
                {
                    return obj == null;
                }
                var that = obj as InstrumentMsg;
                if (that == null)
                {
                    return false;
                }
                if ((this is _InstrumentConnectionFailed ? 2 : this is InstrumentSelected ? 1 : 0) != (that is _InstrumentConnectionFailed ? 2 : that is InstrumentSelected ? 1 : 0))
                {
                    return false;
                }
                if (this is InstrumentDetected)
                {
                    var thisInstrumentDetected = (InstrumentDetected)this;
                    var thatInstrumentDetected = (InstrumentDetected)that;
                    return thisInstrumentDetected._instrumentIps.Equals(thatInstrumentDetected._instrumentIps, comp);
                }
                if (this is InstrumentSelected)
                {
                    var thisInstrumentSelected = (InstrumentSelected)this;
                    var thatInstrumentSelected = (InstrumentSelected)that;
                    return thisInstrumentSelected.item.Equals(thatInstrumentSelected.item, comp);
                }
                // Both values are the connection-failed case, which carries nothing to compare.
                // Any two such values are therefore equal, even distinct instances.
                return true;
            }

            /// <summary>
            /// Same tag-then-payload scheme without a caller-supplied comparer. IP lists are
            /// compared by F#'s generic equality, which walks them element by element. Records are
            /// compared by SelectedInstrument's typed Equals.
            /// </summary>
            public bool Equals(InstrumentMsg obj)
            {
                if (this == null)
                {
                    return obj == null;
                }
                if (obj == null)
                {
                    return false;
                }
                if ((this is _InstrumentConnectionFailed ? 2 : this is InstrumentSelected ? 1 : 0) != (obj is _InstrumentConnectionFailed ? 2 : obj is InstrumentSelected ? 1 : 0))
                {
                    return false;
                }
                if (this is InstrumentDetected)
                {
                    var thisInstrumentDetected = (InstrumentDetected)this;
                    var thatInstrumentDetected = (InstrumentDetected)obj;
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(thisInstrumentDetected._instrumentIps, thatInstrumentDetected._instrumentIps);
                }
                if (this is InstrumentSelected)
                {
                    var thisInstrumentSelected = (InstrumentSelected)this;
                    var thatInstrumentSelected = (InstrumentSelected)obj;
                    return thisInstrumentSelected.item.Equals(thatInstrumentSelected.item);
                }
                return true;
            }

            /// <summary>
            /// Null or a non-union object gives false; otherwise the typed overload decides.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                var that = obj as InstrumentMsg;
                return that != null && Equals(that);
            }

            /// <summary>
            /// Tag-0 case holding the detected instrument IPs as an immutable F# list.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(InstrumentDetectedDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class InstrumentDetected : InstrumentMsg
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpList<string> _instrumentIps;

                /// <summary>
                /// Internal, so values are created through InstrumentMsg.NewInstrumentDetected.
                /// </summary>
                [DebuggerNonUserCode]
                internal InstrumentDetected(FSharpList<string> _instrumentIps)
                {
                    this._instrumentIps = _instrumentIps;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public FSharpList<string> instrumentIps
                {
                    [DebuggerNonUserCode]
                    get { return _instrumentIps; }
                }
            }

            /// <summary>
            /// Tag-1 case wrapping the record of the selected instrument.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(InstrumentSelectedDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class InstrumentSelected : InstrumentMsg
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly SelectedInstrument item;

                /// <summary>
                /// Internal, so values are created through InstrumentMsg.NewInstrumentSelected.
                /// </summary>
                [DebuggerNonUserCode]
                internal InstrumentSelected(SelectedInstrument item)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public SelectedInstrument Item
                {
                    [DebuggerNonUserCode]
                    get { return item; }
                }
            }

            /// <summary>
            /// Internal payload-less tag-2 case. Outside code reaches it only through
            /// InstrumentMsg.InstrumentConnectionFailed and tests for it with
            /// IsInstrumentConnectionFailed.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(InstrumentConnectionFailedDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class _InstrumentConnectionFailed : InstrumentMsg
            {
                [DebuggerNonUserCode]
                internal _InstrumentConnectionFailed() { }
            }

            /// <summary>
            /// Shown by the debugger in place of an InstrumentDetected value, exposing its IP list
            /// under the public property name.
            /// </summary>
            [SpecialName]
            internal class InstrumentDetectedDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal InstrumentDetected _obj;

                [DebuggerNonUserCode]
                public InstrumentDetectedDebugTypeProxy(InstrumentDetected obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public FSharpList<string> instrumentIps
                {
                    [DebuggerNonUserCode]
                    get { return _obj._instrumentIps; }
                }
            }

            /// <summary>
            /// Shown by the debugger in place of an InstrumentSelected value, exposing the wrapped
            /// record as Item.
            /// </summary>
            [SpecialName]
            internal class InstrumentSelectedDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal InstrumentSelected _obj;

                [DebuggerNonUserCode]
                public InstrumentSelectedDebugTypeProxy(InstrumentSelected obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public SelectedInstrument Item
                {
                    [DebuggerNonUserCode]
                    get { return _obj.item; }
                }
            }

            /// <summary>
            /// Debugger proxy for the connection-failed case. It holds the value but exposes no
            /// members, because the case has no fields.
            /// </summary>
            [SpecialName]
            internal class InstrumentConnectionFailedDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal _InstrumentConnectionFailed _obj;

                [DebuggerNonUserCode]
                public InstrumentConnectionFailedDebugTypeProxy(_InstrumentConnectionFailed obj)
                {
                    _obj = obj;
                }
            }
        }
    }
}
