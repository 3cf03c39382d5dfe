/*
 * Defines the two value types the leak-check workflow passes between its steps. LeakCheckStatus is
 * a closed set of three cases: Completed carries a LeakCheckTypes.LeakCheckResult, Ongoing carries
 * a double, and Ignore is one shared instance with no data. LeakCheckInitialData is an immutable
 * pair of doubles for the first time and pressure seen. Both types implement value equality,
 * hashing and ordering by hand, so instances compare by content rather than by reference.
 * LeakCheckStatus orders first by case tag and then by payload, while LeakCheckInitialData orders
 * by start time and then by start pressure. The typed Equals overloads treat two NaN payloads as
 * equal, but the comparer-based Equals overloads do not.
 */
using System;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Collection {
  internal static partial class RunLeakCheck {
    /// <summary>
    /// Abstract base of the status cases. The nested Completed, Ongoing and _Ignore classes derive
    /// from it, and callers tell the cases apart with is tests, the Is* properties or Tag.
    /// </summary>
    [System.Serializable] [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")] internal abstract class LeakCheckStatus : System.IEquatable<RunLeakCheck.LeakCheckStatus>, System.Collections.IStructuralEquatable, System.IComparable<RunLeakCheck.LeakCheckStatus>, System.IComparable, System.Collections.IStructuralComparable {
      /// <summary>
      /// Numeric case codes used by Tag, equality and ordering. Because CompareTo subtracts them,
      /// cases rank Completed (0) before Ongoing (1) before Ignore (2).
      /// </summary>
      internal static class Tags {
        internal const int Completed = 0;
        internal const int Ongoing = 1;
        internal const int Ignore = 2;
      }

      /// <summary>
      /// The one instance handed out by the Ignore property. Since Ignore carries no data, every
      /// read of that property returns this same object.
      /// </summary>
      internal static readonly RunLeakCheck.LeakCheckStatus _unique_Ignore = new RunLeakCheck.LeakCheckStatus._Ignore();

      internal LeakCheckStatus() {}

      /// <summary>
      /// Wraps a finished LeakCheckResult in a new Completed instance; each call allocates a fresh
      /// object.
      /// </summary>
      internal static RunLeakCheck.LeakCheckStatus NewCompleted(LeakCheckTypes.LeakCheckResult item) {
        return new RunLeakCheck.LeakCheckStatus.Completed(item);
      }

      internal bool IsCompleted {
        get {
          return this is RunLeakCheck.LeakCheckStatus.Completed;
        }
      }

      /// <summary>
      /// Wraps a double in a new Ongoing instance; monitorPressure takes this payload as the
      /// progress value for its next step.
      /// </summary>
      internal static RunLeakCheck.LeakCheckStatus NewOngoing(double item) {
        return new RunLeakCheck.LeakCheckStatus.Ongoing(item);
      }

      internal bool IsOngoing {
        get {
          return this is RunLeakCheck.LeakCheckStatus.Ongoing;
        }
      }

      /// <summary>
      /// Returns the shared singleton rather than allocating. IsIgnore uses a type test, so any
      /// _Ignore instance counts as Ignore, not only this one.
      /// </summary>
      internal static RunLeakCheck.LeakCheckStatus Ignore {
        get {
          return _unique_Ignore;
        }
      }

      internal bool IsIgnore {
        get {
          return this is RunLeakCheck.LeakCheckStatus._Ignore;
        }
      }

      /// <summary>
      /// Tests for _Ignore, then Ongoing, and otherwise falls back to Completed, so any other
      /// subclass would also report 0.
      /// </summary>
      internal int Tag {
        get {
          if (this is RunLeakCheck.LeakCheckStatus._Ignore) return RunLeakCheck.LeakCheckStatus.Tags.Ignore;
          else if (this is RunLeakCheck.LeakCheckStatus.Ongoing) return RunLeakCheck.LeakCheckStatus.Tags.Ongoing;
          else return RunLeakCheck.LeakCheckStatus.Tags.Completed;
        }
      }

      /// <summary>
      /// Formats this value with the F# "%+0.8A" structured print format. The DebuggerDisplay
      /// attributes on the base class and on each case call it.
      /// </summary>
      internal object __DebugDisplay() {
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<RunLeakCheck.LeakCheckStatus, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<RunLeakCheck.LeakCheckStatus, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      /// <summary>
      /// Text form comes from Printing.show rather than from __DebugDisplay.
      /// </summary>
      public override string ToString() {
        return TORRETO.DynamoCore.Collection.Printing.show(this);
      }

      /// <summary>
      /// Compares case tags first: Completed against Ignore gives 0 - 2 = -2, so Completed sorts
      /// first. Payloads are compared only when the tags match. Inside an instance call this is
      /// never null, so only a null obj matters, and it yields 1, which places null before every
      /// status.
      /// </summary>
      public int CompareTo(RunLeakCheck.LeakCheckStatus obj) {
        if (this != null) if (obj != null) {
          var tag = this is RunLeakCheck.LeakCheckStatus._Ignore ? RunLeakCheck.LeakCheckStatus.Tags.Ignore : this is RunLeakCheck.LeakCheckStatus.Ongoing ? RunLeakCheck.LeakCheckStatus.Tags.Ongoing : RunLeakCheck.LeakCheckStatus.Tags.Completed;
          var tag2 = obj is RunLeakCheck.LeakCheckStatus._Ignore ? RunLeakCheck.LeakCheckStatus.Tags.Ignore : obj is RunLeakCheck.LeakCheckStatus.Ongoing ? RunLeakCheck.LeakCheckStatus.Tags.Ongoing : RunLeakCheck.LeakCheckStatus.Tags.Completed;
          if (tag == tag2) {
            if (this is RunLeakCheck.LeakCheckStatus.Completed) {
              var obj1 = (RunLeakCheck.LeakCheckStatus.Completed)this;
              var obj2 = (RunLeakCheck.LeakCheckStatus.Completed)obj;
              // Completed payloads are ordered by their own structural CompareTo, using F#'s
              // generic comparer.
              var comp = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
              var x0 = obj1.item;
              var x1 = obj2.item;
              return x0.CompareTo(x1, comp);
            } else if (this is RunLeakCheck.LeakCheckStatus.Ongoing) {
              var obj1 = (RunLeakCheck.LeakCheckStatus.Ongoing)this;
              var obj2 = (RunLeakCheck.LeakCheckStatus.Ongoing)obj;
              var comp = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
              var e1 = obj1.item;
              var e2 = obj2.item;
              // For ordinary doubles, one of <, > or == holds. If either value is NaN, all three
              // are false and the generic comparer decides.
              if (e1 < e2) return -1; else if (e1 > e2) return 1; else if (e1 == e2) return 0; else return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, e1, e2);
            } else return 0;
          } else return tag - tag2;
        } else return 1; else return obj == null ? 0 : -1;
      }

      /// <summary>
      /// Casts and delegates to the typed overload. A null obj passes the cast and yields 1, while
      /// a non-null object of another type throws InvalidCastException.
      /// </summary>
      public int CompareTo(object obj) {
        return CompareTo((RunLeakCheck.LeakCheckStatus)obj);
      }

      /// <summary>
      /// Same ordering as the typed overload, except that the supplied comparer is used for
      /// Completed payloads and for NaN doubles.
      /// </summary>
      public int CompareTo(object obj, System.Collections.IComparer comp) {
        var yobj = (RunLeakCheck.LeakCheckStatus)obj;
        if (this != null) {
          if ((RunLeakCheck.LeakCheckStatus)obj != null) {
            var tag = this is RunLeakCheck.LeakCheckStatus._Ignore ? RunLeakCheck.LeakCheckStatus.Tags.Ignore : this is RunLeakCheck.LeakCheckStatus.Ongoing ? RunLeakCheck.LeakCheckStatus.Tags.Ongoing : RunLeakCheck.LeakCheckStatus.Tags.Completed;
            var tag2 = yobj is RunLeakCheck.LeakCheckStatus._Ignore ? RunLeakCheck.LeakCheckStatus.Tags.Ignore : yobj is RunLeakCheck.LeakCheckStatus.Ongoing ? RunLeakCheck.LeakCheckStatus.Tags.Ongoing : RunLeakCheck.LeakCheckStatus.Tags.Completed;
            if (tag == tag2) {
              if (this is RunLeakCheck.LeakCheckStatus.Completed) {
                var obj1 = (RunLeakCheck.LeakCheckStatus.Completed)this;
                var obj2 = (RunLeakCheck.LeakCheckStatus.Completed)yobj;
                var x0 = obj1.item;
                var x1 = obj2.item;
                return x0.CompareTo(x1, comp);
              } else if (this is RunLeakCheck.LeakCheckStatus.Ongoing) {
                var obj1 = (RunLeakCheck.LeakCheckStatus.Ongoing)this;
                var obj2 = (RunLeakCheck.LeakCheckStatus.Ongoing)yobj;
                var e1 = obj1.item;
                var e2 = obj2.item;
                if (e1 < e2) return -1; else if (e1 > e2) return 1; else if (e1 == e2) return 0; else return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, e1, e2);
              } else return 0;
            } else return tag - tag2;
          } else return 1;
        } else return (RunLeakCheck.LeakCheckStatus)obj == null ? 0 : -1;
      }

      /// <summary>
      /// Each case seeds the hash differently, so equal payloads in different cases are unlikely to
      /// collide. _Ignore returns Tag, which is 2.
      /// </summary>
      public int GetHashCode(System.Collections.IEqualityComparer comp) {
        if (this != null) {
          var hash = 0;
          if (this is RunLeakCheck.LeakCheckStatus.Completed) {
            var obj = (RunLeakCheck.LeakCheckStatus.Completed)this;
            hash = 0;
            // With hash 0, the shift terms add nothing, so the result is -1640531527 plus the
            // payload's hash.
            hash = -1640531527 + (((hash << 6) + (hash >> 2)) + obj.item.GetHashCode(comp));
            return hash;
          } else if (this is RunLeakCheck.LeakCheckStatus.Ongoing) {
            var obj = (RunLeakCheck.LeakCheckStatus.Ongoing)this;
            hash = 1;
            // With hash 1, (1 << 6) + (1 >> 2) is 64 + 0, so the result is -1640531527 + 64 plus
            // the hash of the double.
            hash = -1640531527 + (((hash << 6) + (hash >> 2)) + Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, obj.item));
            return hash;
          } else return Tag;
        } else return 0;
      }

      /// <summary>
      /// Uses F#'s GenericEqualityComparer as the default for the comparer-based overload.
      /// </summary>
      public sealed override int GetHashCode() {
        return GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Statuses of different cases are never equal, and a null or non-status obj gives false.
      /// Completed payloads are compared with the supplied comparer. Ongoing payloads use plain ==,
      /// so two NaN payloads are unequal here. Two Ignore values are always equal.
      /// </summary>
      public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
        if (this != null) {
          var yobj = obj as RunLeakCheck.LeakCheckStatus;
          if (yobj != null) {
            var tag = this is RunLeakCheck.LeakCheckStatus._Ignore ? RunLeakCheck.LeakCheckStatus.Tags.Ignore : this is RunLeakCheck.LeakCheckStatus.Ongoing ? RunLeakCheck.LeakCheckStatus.Tags.Ongoing : RunLeakCheck.LeakCheckStatus.Tags.Completed;
            var tag2 = yobj is RunLeakCheck.LeakCheckStatus._Ignore ? RunLeakCheck.LeakCheckStatus.Tags.Ignore : yobj is RunLeakCheck.LeakCheckStatus.Ongoing ? RunLeakCheck.LeakCheckStatus.Tags.Ongoing : RunLeakCheck.LeakCheckStatus.Tags.Completed;
            if (tag == tag2) {
              if (this is RunLeakCheck.LeakCheckStatus.Completed) {
                var obj1 = (RunLeakCheck.LeakCheckStatus.Completed)this;
                var obj2 = (RunLeakCheck.LeakCheckStatus.Completed)yobj;
                return obj1.item.Equals(obj2.item, comp);
              } else if (this is RunLeakCheck.LeakCheckStatus.Ongoing) {
                var obj1 = (RunLeakCheck.LeakCheckStatus.Ongoing)this;
                var obj2 = (RunLeakCheck.LeakCheckStatus.Ongoing)yobj;
                return obj1.item == obj2.item;
              } else return true;
            } else return false;
          } else return false;
        } else return obj == null;
      }

      /// <summary>
      /// Matches the comparer-based Equals, except that Ongoing doubles are compared in a NaN-aware
      /// way.
      /// </summary>
      public bool Equals(RunLeakCheck.LeakCheckStatus obj) {
        if (this != null) {
          if (obj != null) {
            var tag = this is RunLeakCheck.LeakCheckStatus._Ignore ? RunLeakCheck.LeakCheckStatus.Tags.Ignore : this is RunLeakCheck.LeakCheckStatus.Ongoing ? RunLeakCheck.LeakCheckStatus.Tags.Ongoing : RunLeakCheck.LeakCheckStatus.Tags.Completed;
            var tag2 = obj is RunLeakCheck.LeakCheckStatus._Ignore ? RunLeakCheck.LeakCheckStatus.Tags.Ignore : obj is RunLeakCheck.LeakCheckStatus.Ongoing ? RunLeakCheck.LeakCheckStatus.Tags.Ongoing : RunLeakCheck.LeakCheckStatus.Tags.Completed;
            if (tag == tag2) {
              if (this is RunLeakCheck.LeakCheckStatus.Completed) {
                var obj1 = (RunLeakCheck.LeakCheckStatus.Completed)this;
                var obj2 = (RunLeakCheck.LeakCheckStatus.Completed)obj;
                return obj1.item.Equals(obj2.item);
              } else if (this is RunLeakCheck.LeakCheckStatus.Ongoing) {
                var obj1 = (RunLeakCheck.LeakCheckStatus.Ongoing)this;
                var obj2 = (RunLeakCheck.LeakCheckStatus.Ongoing)obj;
                var e1 = obj1.item;
                var e2 = obj2.item;
                // e1 != e1 holds only when e1 is NaN, and then the result is true only if e2 is
                // also NaN. For example, NaN against NaN is true, while NaN against 1.0 is false.
                if (e1 == e2) return true; else if (e1 != e1) return !(e2 == e2); else return false;
              } else return true;
            } else return false;
          } else return false;
        } else return obj == null;
      }

      /// <summary>
      /// A null or non-status obj gives false. Everything else goes to the typed Equals, so its NaN
      /// rule applies here too.
      /// </summary>
      public sealed override bool Equals(object obj) {
        var yobj = obj as RunLeakCheck.LeakCheckStatus;
        if (yobj != null) {
          return Equals(yobj);
        } else return false;
      }

      /// <summary>
      /// The case for a finished check. Its readonly item is the LeakCheckResult that
      /// mapLeakCheckStatusToResult and handleLeakAlarm read.
      /// </summary>
      [System.Serializable] [System.Runtime.CompilerServices.SpecialName] [System.Diagnostics.DebuggerTypeProxy(typeof(RunLeakCheck.LeakCheckStatus.CompletedDebugView))] [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")] internal class Completed : RunLeakCheck.LeakCheckStatus {
        internal readonly LeakCheckTypes.LeakCheckResult item;

        internal Completed(LeakCheckTypes.LeakCheckResult item) {
          this.item = item;
        }

        internal LeakCheckTypes.LeakCheckResult Item {
          get {
            return item;
          }
        }
      }

      /// <summary>
      /// The case for an in-progress step. Its readonly double payload is the progress value that
      /// monitorPressure carries into its next iteration.
      /// </summary>
      [System.Serializable] [System.Runtime.CompilerServices.SpecialName] [System.Diagnostics.DebuggerTypeProxy(typeof(RunLeakCheck.LeakCheckStatus.OngoingDebugView))] [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")] internal class Ongoing : RunLeakCheck.LeakCheckStatus {
        internal readonly double item;

        internal Ongoing(double item) {
          this.item = item;
        }

        internal double Item {
          get {
            return item;
          }
        }
      }

      /// <summary>
      /// The payload-free case for a reading the monitor loop skips. It is normally obtained
      /// through the Ignore property rather than constructed.
      /// </summary>
      [System.Serializable] [System.Runtime.CompilerServices.SpecialName] [System.Diagnostics.DebuggerTypeProxy(typeof(RunLeakCheck.LeakCheckStatus.IgnoreDebugView))] [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")] internal class _Ignore : RunLeakCheck.LeakCheckStatus {
        internal _Ignore() : base() {}
      }

      /// <summary>
      /// Debugger proxy for Completed, exposing only the wrapped result as Item.
      /// </summary>
      [System.Runtime.CompilerServices.SpecialName] internal class CompletedDebugView {
        internal RunLeakCheck.LeakCheckStatus.Completed _obj;

        public CompletedDebugView(RunLeakCheck.LeakCheckStatus.Completed obj) {
          _obj = obj;
        }

        public LeakCheckTypes.LeakCheckResult Item {
          get {
            return _obj.item;
          }
        }
      }

      /// <summary>
      /// Debugger proxy for Ongoing, exposing only the double payload as Item.
      /// </summary>
      [System.Runtime.CompilerServices.SpecialName] internal class OngoingDebugView {
        internal RunLeakCheck.LeakCheckStatus.Ongoing _obj;

        public OngoingDebugView(RunLeakCheck.LeakCheckStatus.Ongoing obj) {
          _obj = obj;
        }

        public double Item {
          get {
            return _obj.item;
          }
        }
      }

      /// <summary>
      /// Debugger proxy for _Ignore. There is no payload to expose, so it only holds the instance.
      /// </summary>
      [System.Runtime.CompilerServices.SpecialName] internal class IgnoreDebugView {
        internal RunLeakCheck.LeakCheckStatus._Ignore _obj;

        public IgnoreDebugView(RunLeakCheck.LeakCheckStatus._Ignore obj) {
          _obj = obj;
        }
      }
    }

    /// <summary>
    /// The first time and high-resolution pressure read from a Pressurization reading, built by
    /// waitForFirstPressureReading. Both fields are readonly, so a value never changes after
    /// construction.
    /// </summary>
    [System.Serializable] internal sealed class LeakCheckInitialData : System.IEquatable<RunLeakCheck.LeakCheckInitialData>, System.Collections.IStructuralEquatable, System.IComparable<RunLeakCheck.LeakCheckInitialData>, System.IComparable, System.Collections.IStructuralComparable {
      internal readonly double startTimeValue;
      internal readonly double startPressureValue;

      internal LeakCheckInitialData(double startTime, double startPressure) {
        startTimeValue = startTime;
        startPressureValue = startPressure;
      }

      /// <summary>
      /// Lower-case accessors named after the constructor parameters; runLeakCheck reads the values
      /// through these.
      /// </summary>
      internal double startTime {
        get {
          return startTimeValue;
        }
      }

      internal double startPressure {
        get {
          return startPressureValue;
        }
      }

      public override string ToString() {
        return TORRETO.DynamoCore.Collection.Printing.show(this);
      }

      /// <summary>
      /// Orders lexicographically, by start time and then by start pressure. For example, (10, 900)
      /// against (10, 950) has equal times, so the pressures decide and the result is -1. (12, 0)
      /// against (10, 999) gives 1 from the times alone. A null obj gives 1.
      /// </summary>
      public int CompareTo(RunLeakCheck.LeakCheckInitialData obj) {
        if (this != null) {
          if (obj != null) {
            var c1 = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
            var e1 = startTimeValue;
            var e2 = obj.startTimeValue;
            int i;
            if (e1 < e2) i = -1; else if (e1 > e2) i = 1; else if (e1 == e2) i = 0; else i = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(c1, e1, e2);
            if (i == 0) {
              var c11 = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
              var e11 = startPressureValue;
              var e21 = obj.startPressureValue;
              if (e11 < e21) return -1; else if (e11 > e21) return 1; else if (e11 == e21) return 0; else return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(c11, e11, e21);
            } else return i;
          } else return 1;
        } else return obj == null ? 0 : -1;
      }

      public int CompareTo(object obj) {
        return CompareTo((RunLeakCheck.LeakCheckInitialData)obj);
      }

      /// <summary>
      /// Same lexicographic order as the typed overload, with the supplied comparer used only when
      /// a NaN makes &lt;, &gt; and == all false.
      /// </summary>
      public int CompareTo(object obj, System.Collections.IComparer comp) {
        var yobj = (RunLeakCheck.LeakCheckInitialData)obj;
        if (this != null) {
          if ((RunLeakCheck.LeakCheckInitialData)obj != null) {
            int i;
            var e1 = startTimeValue;
            var e2 = yobj.startTimeValue;
            if (e1 < e2) i = -1; else if (e1 > e2) i = 1; else if (e1 == e2) i = 0; else i = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, e1, e2);
            if (i == 0) {
              var e11 = startPressureValue;
              var e21 = yobj.startPressureValue;
              if (e11 < e21) return -1; else if (e11 > e21) return 1; else if (e11 == e21) return 0; else return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, e11, e21);
            } else return i;
          } else return 1;
        } else return (RunLeakCheck.LeakCheckInitialData)obj == null ? 0 : -1;
      }

      /// <summary>
      /// Folds pressure in first and time second, each step computing hash = -1640531527 + (hash
      /// &lt;&lt; 6) + (hash &gt;&gt; 2) + fieldHash. Because of that order, swapping the two field
      /// values generally changes the result.
      /// </summary>
      public int GetHashCode(System.Collections.IEqualityComparer comp) {
        if (this != null) {
          var hash = 0;
          hash = -1640531527 + (((hash << 6) + (hash >> 2)) + Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, startPressureValue));
          hash = -1640531527 + (((hash << 6) + (hash >> 2)) + Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, startTimeValue));
          return hash;
        } else return 0;
      }

      public sealed override int GetHashCode() {
        return GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Compares both fields with plain ==, so a NaN in either field never matches here. A null or
      /// non-matching obj gives false.
      /// </summary>
      public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
        if (this != null) {
          var yobj = obj as RunLeakCheck.LeakCheckInitialData;
          if (yobj != null) return startTimeValue == yobj.startTimeValue && startPressureValue == yobj.startPressureValue; else return false;
        } else return obj == null;
      }

      /// <summary>
      /// Checks time first and reaches pressure only if the times match. Each field uses the
      /// NaN-aware rule, so NaN matches NaN.
      /// </summary>
      public bool Equals(RunLeakCheck.LeakCheckInitialData obj) {
        if (this != null) {
          if (obj != null) {
            var e1 = startTimeValue;
            var e2 = obj.startTimeValue;
            var e1eqe2 = e1 == e2 ? true : e1 != e1 ? !(e2 == e2) : false;
            if (e1eqe2) {
              var e11 = startPressureValue;
              var e21 = obj.startPressureValue;
              if (e11 == e21) return true; else if (e11 != e11) return !(e21 == e21); else return false;
            } else return false;
          } else return false;
        } else return obj == null;
      }

      /// <summary>
      /// A null or foreign obj gives false; everything else uses the NaN-aware typed Equals.
      /// </summary>
      public sealed override bool Equals(object obj) {
        var yobj = obj as RunLeakCheck.LeakCheckInitialData;
        if (yobj != null) {
          return Equals(yobj);
        } else return false;
      }
    }
  }
}
