/*
 * Defines the messages for a storage space monitor actor and the function object that starts its
 * behavior. StorageSpaceMsg is a three-case sum type whose cases are tagged 0 to 2:
 * SpaceRemaining, AlmostFull with a double and int pair, and Full. StorageSpaceMonitorMsg has a
 * single case, CheckStorageSpace. MonitorBehavior holds the settings and a publisher reference.
 * When Akkling invokes it with an actor context, it hands off to Private.handleMessages, which
 * receives a message and runs a check with the same publisher and settings.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using static TORRETO.Dynamo.Management.XML.Config;
using static Akkling.Actors;
using Ar = Akkling.ActorRefs;

namespace TORRETO.Dynamo.Management.Storage {
  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class StorageSpaceMonitor {
    /// <summary>
    /// Equality, hashing and ordering all compare Tag first, so two messages of different cases are
    /// never equal. Only AlmostFull goes on to compare its pair.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class StorageSpaceMsg : IEquatable<StorageSpaceMsg>, IStructuralEquatable, IComparable<StorageSpaceMsg>, IComparable, IStructuralComparable {
      /// <summary>
      /// The cases without data are shared instances, so the SpaceRemaining and Full getters return
      /// the same object on every call.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly StorageSpaceMsg _unique_SpaceRemaining = new StorageSpaceMonitor.StorageSpaceMsg._SpaceRemaining();
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly StorageSpaceMsg _unique_Full = new StorageSpaceMonitor.StorageSpaceMsg._Full();

      /// <summary>
      /// The internal constructor limits the cases to the nested subclasses declared below.
      /// </summary>
      [DebuggerNonUserCode]
      internal StorageSpaceMsg() {}

      public static StorageSpaceMsg SpaceRemaining {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        get {
          return _unique_SpaceRemaining;
        }
      }
      public bool IsSpaceRemaining {
        get {
          return (this is StorageSpaceMonitor.StorageSpaceMsg._SpaceRemaining);
        }
      }
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      public static StorageSpaceMsg NewAlmostFull(Tuple<double, int> item) {
        return new StorageSpaceMonitor.StorageSpaceMsg.AlmostFull(item);
      }
      public bool IsAlmostFull {
        get {
          return (this is StorageSpaceMonitor.StorageSpaceMsg.AlmostFull);
        }
      }
      public static StorageSpaceMsg Full {
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        get {
          return _unique_Full;
        }
      }
      public bool IsFull {
        get {
          return (this is StorageSpaceMonitor.StorageSpaceMsg._Full);
        }
      }
      /// <summary>
      /// _Full is checked before AlmostFull; any other instance falls through to 0, which is
      /// SpaceRemaining.
      /// </summary>
      public int Tag {
        get {
          if (this is StorageSpaceMonitor.StorageSpaceMsg._Full) {
            return 2;
          }
          if (this is StorageSpaceMonitor.StorageSpaceMsg.AlmostFull) {
            return 1;
          }
          return 0;
        }
      }
      internal object __DebugDisplay() {
        // The %+0.8A format is the debugger display string; ToString below uses %+A.
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<StorageSpaceMsg, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }
      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<StorageSpaceMsg, string>, Unit, string, string, StorageSpaceMsg>("%+A")).Invoke(this);
      }
      /// <summary>
      /// A null argument returns 1, so null sorts first. Different cases return the tag difference:
      /// Full compared with SpaceRemaining gives 2 - 0 = 2. Two AlmostFull values compare their
      /// tuples element by element, so (0.5, 3) sorts before (0.5, 7).
      /// </summary>
      public int CompareTo(StorageSpaceMsg obj) {
        if (obj == null) {
          return 1;
        }
        int tag = this.Tag;
        int otherTag = obj.Tag;
        if (tag != otherTag) {
          return tag - otherTag;
        }
        // The cast of obj cannot fail here because equal tags mean obj is also an AlmostFull.
        if (this is AlmostFull almostFull) {
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, almostFull.item, ((AlmostFull)obj).item);
        }
        return 0;
      }
      public int CompareTo(object obj) {
        // A non-null object of another type makes this cast throw InvalidCastException. A null
        // reference passes through and yields 1.
        return this.CompareTo((StorageSpaceMsg)obj);
      }
      /// <summary>
      /// This works like the typed CompareTo, but the AlmostFull payload is compared with the
      /// supplied comparer.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
        StorageSpaceMsg other = (StorageSpaceMsg)obj;
        if (other == null) {
          return 1;
        }
        int tag = this.Tag;
        int otherTag = other.Tag;
        if (tag != otherTag) {
          return tag - otherTag;
        }
        if (this is AlmostFull almostFull) {
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, almostFull.item, ((AlmostFull)other).item);
        }
        return 0;
      }
      /// <summary>
      /// An AlmostFull with hash = 1 adds (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64 plus the tuple hash
      /// to -1640531527, wrapping on overflow. The other cases hash to their tags, 0 or 2.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        if (this is AlmostFull almostFull) {
          int hash = 1;
          return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, almostFull.item) + ((hash << 6) + (hash >> 2)));
        }
        return this.Tag;
      }
      public sealed override int GetHashCode() {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// A null, an object of another type or a different case returns false before any payload is
      /// compared.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) {
        StorageSpaceMsg other = obj as StorageSpaceMsg;
        if (other == null || this.Tag != other.Tag) {
          return false;
        }
        if (this is AlmostFull almostFull) {
          return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, almostFull.item, ((AlmostFull)other).item);
        }
        return true;
      }
      public bool Equals(StorageSpaceMsg obj) {
        if (obj == null || this.Tag != obj.Tag) {
          return false;
        }
        if (this is AlmostFull almostFull) {
          // Equivalence-relation equality is used here, so a NaN in the pair compares equal to
          // itself.
          return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(almostFull.item, ((AlmostFull)obj).item);
        }
        return true;
      }
      /// <summary>
      /// Any object that is not a StorageSpaceMsg, including null, is unequal.
      /// </summary>
      public sealed override bool Equals(object obj) {
        StorageSpaceMsg other = obj as StorageSpaceMsg;
        if (other != null) {
          return this.Equals(other);
        }
        return false;
      }
      [Serializable]
      [DebuggerTypeProxy(typeof(StorageSpaceMonitor.StorageSpaceMsg.SpaceRemainingDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      internal class _SpaceRemaining : StorageSpaceMsg {
        [DebuggerNonUserCode]
        internal _SpaceRemaining() {}
      }
      /// <summary>
      /// This case is public so callers can test for it and read Item. The other cases are reached
      /// only through the static getters.
      /// </summary>
      [Serializable]
      [DebuggerTypeProxy(typeof(StorageSpaceMonitor.StorageSpaceMsg.AlmostFullDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class AlmostFull : StorageSpaceMsg {
        /// <summary>
        /// Comparison, hashing and the debug view read this field directly rather than going
        /// through Item.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Tuple<double, int> item;
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public Tuple<double, int> Item {
          get {
            return this.item;
          }
        }
        [DebuggerNonUserCode]
        internal AlmostFull(Tuple<double, int> item) {
          this.item = item;
        }
      }
      [Serializable]
      [DebuggerTypeProxy(typeof(StorageSpaceMonitor.StorageSpaceMsg.FullDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      internal class _Full : StorageSpaceMsg {
        [DebuggerNonUserCode]
        internal _Full() {}
      }
      /// <summary>
      /// These classes are debugger type proxies. Only AlmostFullDebugView has a member to show.
      /// </summary>
      internal class SpaceRemainingDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal StorageSpaceMonitor.StorageSpaceMsg._SpaceRemaining _obj;
        public SpaceRemainingDebugView(StorageSpaceMonitor.StorageSpaceMsg._SpaceRemaining obj) {
          this._obj = obj;
        }
      }
      internal class AlmostFullDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal StorageSpaceMonitor.StorageSpaceMsg.AlmostFull _obj;
        public AlmostFullDebugView(StorageSpaceMonitor.StorageSpaceMsg.AlmostFull obj) {
          this._obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public Tuple<double, int> Item {
          get {
            return this._obj.item;
          }
        }
      }
      internal class FullDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal StorageSpaceMonitor.StorageSpaceMsg._Full _obj;
        public FullDebugView(StorageSpaceMonitor.StorageSpaceMsg._Full obj) {
          this._obj = obj;
        }
      }
    }
    /// <summary>
    /// There is only one case, so every non-null instance counts as the same value. Equality is
    /// true, CompareTo gives 0, and the hash is always 0.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class StorageSpaceMonitorMsg : IEquatable<StorageSpaceMonitorMsg>, IStructuralEquatable, IComparable<StorageSpaceMonitorMsg>, IComparable, IStructuralComparable {
      /// <summary>
      /// CheckStorageSpace always returns this one instance.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly StorageSpaceMonitorMsg _unique_CheckStorageSpace = new StorageSpaceMonitor.StorageSpaceMonitorMsg();

      [DebuggerNonUserCode]
      internal StorageSpaceMonitorMsg() {}

      public static StorageSpaceMonitorMsg CheckStorageSpace {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        get {
          return _unique_CheckStorageSpace;
        }
      }
      public int Tag {
        get {
          return 0;
        }
      }
      internal object __DebugDisplay() {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<StorageSpaceMonitorMsg, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }
      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<StorageSpaceMonitorMsg, string>, Unit, string, string, StorageSpaceMonitorMsg>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Any non-null instance compares as 0 and null gives 1, so null sorts before a message.
      /// </summary>
      public int CompareTo(StorageSpaceMonitorMsg obj) {
        if (obj != null) {
          return 0;
        }
        return 1;
      }
      public int CompareTo(object obj) {
        return this.CompareTo((StorageSpaceMonitorMsg)obj);
      }
      public int CompareTo(object obj, IComparer comp) {
        StorageSpaceMonitorMsg other = (StorageSpaceMonitorMsg)obj;
        if (other != null) {
          return 0;
        }
        return 1;
      }
      public int GetHashCode(IEqualityComparer comp) {
        return 0;
      }
      public sealed override int GetHashCode() {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      public bool Equals(object obj, IEqualityComparer comp) {
        // Equality here depends only on the type; the comparer is not used.
        return obj is StorageSpaceMonitorMsg;
      }
      public bool Equals(StorageSpaceMonitorMsg obj) {
        return obj != null;
      }
      public sealed override bool Equals(object obj) {
        StorageSpaceMonitorMsg other = obj as StorageSpaceMonitorMsg;
        if (other != null) {
          return this.Equals(other);
        }
        return false;
      }
    }
    /// <summary>
    /// Akkling calls this with the actor context. Both fields are captured when it is built and
    /// passed unchanged on every Invoke.
    /// </summary>
    [Serializable]
    internal sealed class MonitorBehavior : FSharpFunc<Actor<StorageSpaceMonitorMsg>, Effect<StorageSpaceMonitorMsg>> {
      public StorageSpaceSettings storageSpaceSettings;

      public Ar.IActorRef<StorageSpaceMsg> pub;

      [DebuggerNonUserCode]
      internal MonitorBehavior(StorageSpaceSettings storageSpaceSettings, Ar.IActorRef<StorageSpaceMsg> pub) {
        this.storageSpaceSettings = storageSpaceSettings;
        this.pub = pub;
      }

      /// <summary>
      /// The result is the effect built by handleMessages. It waits for the next message and wraps
      /// the check so that any exception it throws becomes Ignore.
      /// </summary>
      public override Effect<StorageSpaceMonitorMsg> Invoke(Actor<StorageSpaceMonitorMsg> ctx) {
        return StorageSpaceMonitor.Private.handleMessages(ctx, this.pub, this.storageSpaceSettings);
      }
    }
  }
}
