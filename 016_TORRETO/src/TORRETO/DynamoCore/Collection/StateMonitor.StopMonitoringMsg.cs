/*
 * Defines the typed messages and replies of an Akkling actor that monitors instrument state
 * elements, as tagged unions: an abstract base whose nested sealed subclasses are the cases, each
 * carrying its data in readonly fields. StateWaitResult replies either with an int alone or, on
 * timeout, with an int and a list of state elements. StopMonitoringMsg picks either all elements,
 * through one shared instance, or a given list, and implements structural equality, hashing and
 * ordering by case tag and then list contents. Msg builds each request through a static factory,
 * and its Is properties test the case index, with Stop as a shared data-free instance.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static Akkling.ActorRefs;



namespace TORRETO.DynamoCore.Collection;

internal static partial class StateMonitor
{   

    internal abstract partial class StateWaitResult: IEquatable<StateWaitResult>, 
                                             IStructuralEquatable, 
                                             IComparable<StateWaitResult>, 
                                             IComparable, 
                                             IStructuralComparable {
        internal sealed partial class StateIsCorrect: StateWaitResult {
            /// <summary>
            /// Stores the int payload once; the case holds no other data.
            /// </summary>
            internal StateIsCorrect(int item) {
                this.item = item;
            }
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            internal int Item {
                get {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// The timeout reply carries an int and a list of state elements; both fields are readonly,
        /// so the value cannot change after it is sent.
        /// </summary>
        [Serializable]
        internal sealed class WaitTimeout: StateWaitResult {
            internal readonly int item1;
            internal readonly FSharpList<InstrumentSettings.StateElement> item2;
            internal WaitTimeout(int item1, FSharpList<InstrumentSettings.StateElement> item2) {
                this.item1 = item1;
                this.item2 = item2;
            }
            /// <summary>
            /// The F# mapping marks this as field 0 of union case 1; StateIsCorrect is case 0.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            internal int Item1 {
                get {
                    return this.item1;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
            internal FSharpList<InstrumentSettings.StateElement> Item2 {
                get {
                    return this.item2;
                }
            }
        }
    }

    /// <summary>
    /// Two-case union: case 0 is All with no data, case 1 is Elements with a list.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
    internal abstract class StopMonitoringMsg: IEquatable<StopMonitoringMsg>, 
                                               IStructuralEquatable, 
                                               IComparable<StopMonitoringMsg>, 
                                               IComparable, 
                                               IStructuralComparable {

        /// <summary>
        /// All carries no data, so every All is this one object, though the equality members
        /// compare by Tag rather than by reference.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly StopMonitoringMsg _unique_All = new _All();

        /// <summary>
        /// The internal constructor keeps subclasses to this assembly, in practice the nested case
        /// classes below.
        /// </summary>
        internal StopMonitoringMsg() {
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static StopMonitoringMsg All {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get {
                return _unique_All;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsAll {
            get {
                return this is _All;
            }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        internal static StopMonitoringMsg NewElements(FSharpList<InstrumentSettings.StateElement> item) {
            return new Elements(item);
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsElements {
            get {
                return this is Elements;
            }
        }

        /// <summary>
        /// Derived from the runtime type rather than stored: Elements gives 1 and anything else
        /// gives 0, so All sorts before Elements in CompareTo.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int Tag {
            get {
                return this is Elements ? 1 : 0;
            }
        }

        /// <summary>
        /// Formats with the F# "%+A" structured printer, so the case name and list contents appear.
        /// </summary>
        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<StopMonitoringMsg, string>, Unit, string, string, StopMonitoringMsg>("%+A")).Invoke(this);
        }

        /// <summary>
        /// A null argument sorts below this, giving 1. Different cases return the tag difference,
        /// so Elements compared with All gives 1 - 0 = 1. Equal tags make the cast to Elements
        /// valid, and the lists are compared element by element; two All values give 0.
        /// </summary>
        public int CompareTo(StopMonitoringMsg obj) {
            if (obj == null) {
                return 1;
            }
            if (this.Tag != obj.Tag) {
                return this.Tag - obj.Tag;
            }
            if (this is Elements elements) {
                return elements.item.CompareTo(((Elements)obj).item, LanguagePrimitives.GenericComparer);
            }
            return 0;
        }

        /// <summary>
        /// A null argument casts to null and returns 1; an object of another type throws
        /// InvalidCastException.
        /// </summary>
        public int CompareTo(object obj) {
            return CompareTo((StopMonitoringMsg)obj);
        }

        /// <summary>
        /// Same ordering as CompareTo(StopMonitoringMsg), but list elements are compared with the
        /// caller's comparer.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            StopMonitoringMsg other = (StopMonitoringMsg)obj;
            if (other == null) {
                return 1;
            }
            if (this.Tag != other.Tag) {
                return this.Tag - other.Tag;
            }
            if (this is Elements elements) {
                return elements.item.CompareTo(((Elements)other).item, comp);
            }
            return 0;
        }

        /// <summary>
        /// All hashes to 0. For Elements, hash is 1, so (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64, and
        /// the result is the constant plus the list hash plus 64. The sum wraps on overflow unless
        /// checked arithmetic is enabled.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            if (this is Elements elements) {
                int hash = 1;
                return -1640531527 + (elements.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            }
            return 0;
        }

        /// <summary>
        /// Uses the F# generic equality comparer, so values that Equals(StopMonitoringMsg) treats
        /// as equal hash alike.
        /// </summary>
        public sealed override int GetHashCode() {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// The as cast makes a null or foreign object return false instead of throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
            StopMonitoringMsg other = obj as StopMonitoringMsg;
            if (other == null || this.Tag != other.Tag) {
                return false;
            }
            // Tags are already equal here, so the cast of other to Elements cannot fail.
            if (this is Elements elements) {
                return elements.item.Equals(((Elements)other).item, comp);
            }
            return true;
        }

        /// <summary>
        /// Lists are compared with F# generic equality, element by element.
        /// </summary>
        public bool Equals(StopMonitoringMsg obj) {
            if (obj == null || this.Tag != obj.Tag) {
                return false;
            }
            if (this is Elements elements) {
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(elements.item, ((Elements)obj).item);
            }
            return true;
        }

        /// <summary>
        /// Routes to the typed overload, so every non-null StopMonitoringMsg compares by case and
        /// contents.
        /// </summary>
        public sealed override bool Equals(object obj) {
            StopMonitoringMsg other = obj as StopMonitoringMsg;
            if (other != null) {
                return Equals(other);
            }
            return false;
        }

        [Serializable]
        internal sealed class _All: StopMonitoringMsg {
        }

        /// <summary>
        /// An empty list is still an Elements value; it never equals All because the tags differ.
        /// </summary>
        [Serializable]
        internal sealed class Elements: StopMonitoringMsg {
            internal readonly FSharpList<InstrumentSettings.StateElement> item;
            internal Elements(FSharpList<InstrumentSettings.StateElement> item) {
                this.item = item;
            }
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            internal FSharpList<InstrumentSettings.StateElement> Item {
                get {
                    return this.item;
                }
            }
        }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
    internal partial class Msg: IEquatable<Msg>, IStructuralEquatable, IComparable<Msg>, IComparable, IStructuralComparable {
        /// <summary>
        /// Case index fixed at construction; the Is properties compare Tag with the index of their
        /// case.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Stop carries no data, so one instance with index 7 is shared.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Msg _unique_Stop = new Msg(7);

        internal Msg(int _tag) {
            this._tag = _tag;
        }

        /// <summary>
        /// Monitors a single state element.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        internal static Msg NewStartMonitoring(InstrumentSettings.StateElement item) {
            return new StartMonitoring(item);
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsStartMonitoring {
            get {
                return this.Tag == 0;
            }
        }

        /// <summary>
        /// Takes a list of elements and an actor reference that receives a StateCheckResult reply.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        internal static Msg NewStartMonitoringAndCheck(FSharpList<InstrumentSettings.StateElement> item1, IActorRef<StateCheckResult> item2) {
            return new StartMonitoringAndCheck(item1, item2);
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsStartMonitoringAndCheck {
            get {
                return this.Tag == 1;
            }
        }

        /// <summary>
        /// Takes an int, the elements to wait for, an optional TimeSpan and the actor reference
        /// that receives the StateWaitResult, either StateIsCorrect or WaitTimeout.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        internal static Msg NewWaitForState(int item1, FSharpList<InstrumentSettings.StateElement> item2, FSharpOption<TimeSpan> item3, IActorRef<StateWaitResult> item4) {
            return new WaitForState(item1, item2, item3, item4);
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsWaitForState {
            get {
                return this.Tag == 2;
            }
        }

        /// <summary>
        /// Wraps a StopMonitoringMsg, so one message can stop all elements or only a listed subset.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        internal static Msg NewStopMonitoring(StopMonitoringMsg item) {
            return new StopMonitoring(item);
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsStopMonitoring {
            get {
                return this.Tag == 3;
            }
        }

        /// <summary>
        /// The reply goes to an actor reference typed for the instrument state interface.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        internal static Msg NewGetState(IActorRef<TORRETO.DynamoCore.Instrument.State.State.IState> item) {
            return new GetState(item);
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsGetState {
            get {
                return this.Tag == 4;
            }
        }

        /// <summary>
        /// Registers an actor reference that receives StateBadMsg for the listed elements.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        internal static Msg NewStartNotification(FSharpList<InstrumentSettings.StateElement> item1, IActorRef<StateBadMsg> item2) {
            return new StartNotification(item1, item2);
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsStartNotification {
            get {
                return this.Tag == 5;
            }
        }

        /// <summary>
        /// Reuses StopMonitoringMsg to pick all or some elements, together with the actor reference
        /// whose notifications are to stop.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
        internal static Msg NewStopNotification(StopMonitoringMsg item1, IActorRef<StateBadMsg> item2) {
            return new StopNotification(item1, item2);
        }
    }
}
