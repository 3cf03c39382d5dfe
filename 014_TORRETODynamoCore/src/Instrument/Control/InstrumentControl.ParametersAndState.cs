/*
 * Holds the value types for an instrument lockout control actor: SendHeartbeat wraps an integer
 * index, LockoutType is a two-case union, Parameters bundles an actor factory, three strings and
 * two typed actor references, and State holds a counter, a map of actor references to integers and
 * a LockoutStatus. Each type has structural equality and hashing built from its fields.
 * SendHeartbeat, LockoutType and State can also be ordered, while Parameters cannot. State.Start
 * supplies the initial state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Akka.Actor;
using Akkling;
using static Akkling.ActorRefs;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using TORRETO.DynamoCore.Daemon;
using TORRETO.DynamoCore.Daemon.Control;

namespace TORRETO.DynamoCore.Instrument.Control {
  public static partial class InstrumentControl {
    internal static partial class Internal {
      [Serializable]
      [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
      internal sealed partial class SendHeartbeat : IEquatable<SendHeartbeat>, IStructuralEquatable, IComparable<SendHeartbeat>, IComparable, IStructuralComparable {
        /// <summary>
        /// The index property reads this field, and every comparison, equality test and hash in the
        /// class goes through that property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int _index;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        internal int index => _index;

        /// <summary>
        /// Stores any int as given; zero and negative values are accepted without checks.
        /// </summary>
        internal SendHeartbeat(int index) {
          _index = index;
        }

        /// <summary>
        /// Uses F# "%+A" structured formatting, so the output shows the record field name next to
        /// its value.
        /// </summary>
        public override string ToString() {
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SendHeartbeat, string>>(new PrintfFormat<FSharpFunc<SendHeartbeat, string>, Unit, string, string, SendHeartbeat>("%+A")).Invoke(this);
        }

        /// <summary>
        /// A null sorts before any instance: two nulls give 0, null against an instance gives -1,
        /// and an instance against null gives 1.
        /// </summary>
        public int CompareTo(SendHeartbeat obj) {
          if (this == null) {
            if (obj == null) {
              return 0;
            }

            return -1;
          }

          if (obj != null) {
            int i;
            int i2;
            // Ordering and equality use only index, so two SendHeartbeat values with the same index
            // are interchangeable as keys and in sorted collections.
            return (i = this.index) < (i2 = obj.index) ? -1 : (i > i2 ? 1 : 0);
          }

          return 1;
        }

        /// <summary>
        /// The explicit cast throws InvalidCastException when obj is a non-null object of another
        /// type, instead of returning an ordering.
        /// </summary>
        public int CompareTo(object obj) {
          return CompareTo((SendHeartbeat)obj);
        }

        /// <summary>
        /// Gives the same result as the typed overload, and the comparer argument is never
        /// consulted. Example: index 3 against index 7 returns -1, and 7 against 3 returns 1.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
          SendHeartbeat sendHeartbeat = (SendHeartbeat)obj;
          if (this == null) {
            if ((SendHeartbeat)obj == null) {
              return 0;
            }

            return -1;
          }

          if ((SendHeartbeat)obj != null) {
            int i;
            int i2;
            return (i = this.index) < (i2 = sendHeartbeat.index) ? -1 : (i > i2 ? 1 : 0);
          }

          return 1;
        }

        public int GetHashCode(IEqualityComparer comp) {
          if (this != null) {
            // The shifted zeros add nothing, so the hash is the constant plus index: index = 5 gives
            // -1640531522. The supplied comparer is ignored.
            return -1640531527 + (this.index + ((0 << 6) + (0 >> 2)));
          }

          // A null receiver hashes to 0, matching the null branch of the other members.
          return 0;
        }

        /// <summary>
        /// Delegates to the comparer overload, so both overloads return the same hash, consistent
        /// with equality on index.
        /// </summary>
        public override int GetHashCode() {
          return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// True only when obj is a SendHeartbeat with the same index; null or any other type gives
        /// false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
          if (this != null) {
            if (obj is SendHeartbeat sendHeartbeat) {
              return this.index == sendHeartbeat.index;
            }

            return false;
          }

          return (object)obj == null;
        }

        public bool Equals(SendHeartbeat obj) {
          if (this != null) {
            if (obj != null) {
              return this.index == obj.index;
            }

            return false;
          }

          return (object)obj == null;
        }

        /// <summary>
        /// Null or a non-SendHeartbeat object returns false; otherwise the typed Equals decides.
        /// </summary>
        public override bool Equals(object obj) {
          if (obj is SendHeartbeat obj2) {
            return Equals(obj2);
          }

          return false;
        }
      }

      /// <summary>
      /// The two cases differ only by _tag: 0 is LockoutCommand and 1 is ControlCommand. The static
      /// case properties always return the same two shared instances, so their values can be
      /// compared by tag or by reference.
      /// </summary>
      [Serializable]
      [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
      internal sealed class LockoutType : IEquatable<LockoutType>, IStructuralEquatable, IComparable<LockoutType>, IComparable, IStructuralComparable {
        /// <summary>
        /// Readonly, so an instance's case cannot change after construction. Every comparison, hash
        /// and equality test reads only this field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Both case instances are built once during type initialization and reused by the static
        /// properties.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly LockoutType _unique_LockoutCommand = new LockoutType(0);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly LockoutType _unique_ControlCommand = new LockoutType(1);

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static LockoutType LockoutCommand {
          [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
          get {
            return _unique_LockoutCommand;
          }
        }

        /// <summary>
        /// Tests the tag rather than the reference, so it also works for an instance built
        /// separately through the internal constructor with tag 0.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsLockoutCommand {
          [DebuggerNonUserCode]
          get { return Tag == 0; }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static LockoutType ControlCommand {
          [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
          get {
            return _unique_ControlCommand;
          }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsControlCommand {
          [DebuggerNonUserCode]
          get { return Tag == 1; }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int Tag {
          [DebuggerNonUserCode]
          get { return _tag; }
        }

        /// <summary>
        /// Accepts any int. A tag other than 0 or 1 makes both IsLockoutCommand and
        /// IsControlCommand false, yet that instance still compares and hashes by its tag.
        /// </summary>
        [DebuggerNonUserCode]
        internal LockoutType(int _tag) {
          this._tag = _tag;
        }

        /// <summary>
        /// The DebuggerDisplay attribute on the class calls this method to render the case in the
        /// debugger.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay() {
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LockoutType, string>>(new PrintfFormat<FSharpFunc<LockoutType, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString() {
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LockoutType, string>>(new PrintfFormat<FSharpFunc<LockoutType, string>, Unit, string, string, LockoutType>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Order follows the tag, so LockoutCommand (0) sorts before ControlCommand (1): 0 - 1
        /// gives -1. Null handling matches SendHeartbeat.
        /// </summary>
        public int CompareTo(LockoutType obj) {
          if (this == null) {
            if (obj == null) {
              return 0;
            }

            return -1;
          }

          if (obj != null) {
            int tag = _tag;
            int tag2 = obj._tag;
            if (tag == tag2) {
              return 0;
            }

            return tag - tag2;
          }

          return 1;
        }

        public int CompareTo(object obj) {
          return CompareTo((LockoutType)obj);
        }

        /// <summary>
        /// Same result as the typed CompareTo; the comparer is unused because only integer tags are
        /// compared.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
          LockoutType lockoutType = (LockoutType)obj;
          if (this == null) {
            if ((LockoutType)obj == null) {
              return 0;
            }

            return -1;
          }

          if ((LockoutType)obj != null) {
            int tag = _tag;
            int tag2 = lockoutType._tag;
            if (tag == tag2) {
              return 0;
            }

            return tag - tag2;
          }

          return 1;
        }

        /// <summary>
        /// The hash is the tag itself, so LockoutCommand hashes to 0 and ControlCommand to 1. A
        /// null receiver also yields 0.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
          if (this != null) {
            return _tag;
          }

          return 0;
        }

        public override int GetHashCode() {
          return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Two LockoutType values are equal exactly when their tags match; null or another type
        /// gives false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
          if (this != null) {
            if (obj is LockoutType lockoutType) {
              int tag = _tag;
              int tag2 = lockoutType._tag;
              return tag == tag2;
            }

            return false;
          }

          return (object)obj == null;
        }

        public bool Equals(LockoutType obj) {
          if (this != null) {
            if (obj != null) {
              int tag = _tag;
              int tag2 = obj._tag;
              return tag == tag2;
            }

            return false;
          }

          return (object)obj == null;
        }

        public override bool Equals(object obj) {
          if (obj is LockoutType obj2) {
            return Equals(obj2);
          }

          return false;
        }
      }

      /// <summary>
      /// Bundles the inputs for one control actor. It implements equality and hashing but no
      /// IComparable, so it can serve as a dictionary key but cannot be sorted.
      /// </summary>
      [Serializable]
      [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
      internal sealed class Parameters : IEquatable<Parameters>, IStructuralEquatable {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LockoutType lockoutTypeField;

        /// <summary>
        /// An Akka actor factory, either an actor system or an actor context, that the code using
        /// these parameters can create child actors under.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IActorRefFactory parentField;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string instNameField;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string clientIdField;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string sessionIdField;

        /// <summary>
        /// An Akkling typed reference that accepts only DaemonControl.ControlMsg messages.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IActorRef<DaemonControl.ControlMsg> mainDaemonField;

        /// <summary>
        /// An Akkling typed reference that accepts only LockoutStatus messages.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IActorRef<LockoutStatus> recvField;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        internal LockoutType lockoutType => lockoutTypeField;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        internal IActorRefFactory parent => parentField;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        internal string instName => instNameField;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        internal string clientId => clientIdField;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        internal string sessionId => sessionIdField;

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        internal IActorRef<DaemonControl.ControlMsg> mainDaemon => mainDaemonField;

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        internal IActorRef<LockoutStatus> recv => recvField;

        /// <summary>
        /// Stores every argument as given with no null checks. The hash and equality members below
        /// tolerate null strings.
        /// </summary>
        internal Parameters(LockoutType lockoutType, IActorRefFactory parent, string instName, string clientId, string sessionId, IActorRef<DaemonControl.ControlMsg> mainDaemon, IActorRef<LockoutStatus> recv) {
          this.lockoutTypeField = lockoutType;
          this.parentField = parent;
          this.instNameField = instName;
          this.clientIdField = clientId;
          this.sessionIdField = sessionId;
          this.mainDaemonField = mainDaemon;
          this.recvField = recv;
        }

        public override string ToString() {
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Parameters, string>>(new PrintfFormat<FSharpFunc<Parameters, string>, Unit, string, string, Parameters>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Folds the fields in reverse declaration order, recv first and lockoutType last. Each
        /// step computes -1640531527 + (fieldHash + (num &lt;&lt; 6) + (num &gt;&gt; 2)), so the
        /// field order changes the result. A null string contributes 0 before mixing.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
          if (this != null) {
            int num = 0;
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef<LockoutStatus>>(comp, recvField) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef<DaemonControl.ControlMsg>>(comp, mainDaemonField) + ((num << 6) + (num >> 2)));
            string sessionId = sessionIdField;
            num = -1640531527 + ((sessionId != null ? sessionId.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
            string clientId = clientIdField;
            num = -1640531527 + ((clientId != null ? clientId.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
            string instName = instNameField;
            num = -1640531527 + ((instName != null ? instName.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRefFactory>(comp, parentField) + ((num << 6) + (num >> 2)));
            // Calls a method on lockoutTypeField directly, so a null lockoutType throws
            // NullReferenceException here instead of hashing to 0.
            return -1640531527 + (lockoutTypeField.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          }

          return 0;
        }

        public override int GetHashCode() {
          return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares the fields in declaration order and stops at the first mismatch. Strings use
        /// ordinal string.Equals, so two nulls are equal and case matters. The actor references use
        /// the supplied comparer.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
          if (this != null) {
            if (obj is Parameters parameters) {
              LockoutType lockoutType = lockoutTypeField;
              LockoutType lockoutType2 = parameters.lockoutTypeField;
              // Called on lockoutTypeField itself, so a null lockoutType on this instance throws
              // NullReferenceException rather than returning false.
              if (lockoutType.Equals(lockoutType2, comp)) {
                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IActorRefFactory>(comp, parentField, parameters.parentField)) {
                  if (string.Equals(instNameField, parameters.instNameField)) {
                    if (string.Equals(clientIdField, parameters.clientIdField)) {
                      if (string.Equals(sessionIdField, parameters.sessionIdField)) {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IActorRef<DaemonControl.ControlMsg>>(comp, mainDaemonField, parameters.mainDaemonField)) {
                          return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IActorRef<LockoutStatus>>(comp, recvField, parameters.recvField);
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

          return (object)obj == null;
        }

        /// <summary>
        /// Walks the same field chain as the comparer overload, but uses F#'s default generic
        /// equality for the factory and both actor references.
        /// </summary>
        public bool Equals(Parameters obj) {
          if (this != null) {
            if (obj != null) {
              if (lockoutTypeField.Equals(obj.lockoutTypeField)) {
                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IActorRefFactory>(parentField, obj.parentField)) {
                  if (string.Equals(instNameField, obj.instNameField)) {
                    if (string.Equals(clientIdField, obj.clientIdField)) {
                      if (string.Equals(sessionIdField, obj.sessionIdField)) {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IActorRef<DaemonControl.ControlMsg>>(mainDaemonField, obj.mainDaemonField)) {
                          return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IActorRef<LockoutStatus>>(recvField, obj.recvField);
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

          return (object)obj == null;
        }

        public override bool Equals(object obj) {
          if (obj is Parameters obj2) {
            return Equals(obj2);
          }

          return false;
        }
      }

      [Serializable]
      [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
      internal sealed partial class State : IEquatable<State>, IStructuralEquatable, IComparable<State>, IComparable, IStructuralComparable {
        /// <summary>
        /// The first key in ordering and the last field folded into the hash.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int heartbeatIndexField;

        /// <summary>
        /// An immutable F# map keyed by untyped actor references. Replacing entries produces a new
        /// map, which is then stored in a new State.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpMap<IActorRef, int> refsField;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LockoutStatus statusField;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        internal int heartbeatIndex => heartbeatIndexField;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        internal FSharpMap<IActorRef, int> refs => refsField;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        internal LockoutStatus status => statusField;

        /// <summary>
        /// Stores the three values without validation. A null refs map or status will throw later
        /// when this state is compared or hashed.
        /// </summary>
        internal State(int heartbeatIndex, FSharpMap<IActorRef, int> refs, LockoutStatus status) {
          this.heartbeatIndexField = heartbeatIndex;
          this.refsField = refs;
          this.statusField = status;
        }

        public override string ToString() {
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<State, string>>(new PrintfFormat<FSharpFunc<State, string>, Unit, string, string, State>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Ordering is lexicographic: heartbeatIndex first, then the refs map, then status. For
        /// example, a state with index 2 sorts before one with index 3, whatever its map and status
        /// hold.
        /// </summary>
        public int CompareTo(State obj) {
          if (this == null) {
            if (obj == null) {
              return 0;
            }

            return -1;
          }

          if (obj != null) {
            int result;
            if ((result = LanguagePrimitives.GenericComparer.Compare(heartbeatIndexField, obj.heartbeatIndexField)) != 0) {
              return result;
            }

            if ((result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, refsField, obj.refsField)) != 0) {
              return result;
            }

            return statusField.CompareTo(obj.statusField, LanguagePrimitives.GenericComparer);
          }

          return 1;
        }

        public int CompareTo(object obj) {
          return CompareTo((State)obj);
        }

        /// <summary>
        /// Same order as the typed overload, but the supplied comparer is passed to the map and
        /// status comparisons. The index is still compared with the generic comparer.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
          State state = (State)obj;
          if (this == null) {
            if ((State)obj == null) {
              return 0;
            }

            return -1;
          }

          if ((State)obj != null) {
            int result;
            if ((result = LanguagePrimitives.GenericComparer.Compare(heartbeatIndexField, state.heartbeatIndexField)) != 0) {
              return result;
            }

            if ((result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, refsField, state.refsField)) != 0) {
              return result;
            }

            return statusField.CompareTo(state.statusField, comp);
          }

          return 1;
        }

        /// <summary>
        /// Folds status, then refs, then heartbeatIndex. The index is added last, unmixed, so two
        /// states that differ only by index have hashes that differ by exactly that index
        /// difference.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
          if (this != null) {
            int num = 0;
            num = -1640531527 + (statusField.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, refsField) + ((num << 6) + (num >> 2)));
            return -1640531527 + (heartbeatIndexField + ((num << 6) + (num >> 2)));
          }

          return 0;
        }

        public override int GetHashCode() {
          return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Checks the index first as the cheapest test, then the map, then status. The comparer
        /// flows into the map and status checks.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
          if (this != null) {
            if (obj is State state) {
              if (heartbeatIndexField == state.heartbeatIndexField) {
                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, refsField, state.refsField)) {
                  return statusField.Equals(state.statusField, comp);
                }

                return false;
              }

              return false;
            }

            return false;
          }

          return (object)obj == null;
        }

        /// <summary>
        /// Builds a new State on each read: heartbeat index 0, an empty refs map, and a
        /// LockoutStatus whose owner is NoLockout and whose ControlClient array is empty.
        /// </summary>
        internal static State Start {
          get {
            return new State(0, MapModule.Empty<IActorRef, int>(), new LockoutStatus(LockoutOwner.NoLockout, Array.Empty<DaemonTypes.ControlClient>()));
          }
        }
      }
    }
  }
}
