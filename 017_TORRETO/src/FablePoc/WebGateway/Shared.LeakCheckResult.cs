/*
 * Defines the values that report a leak check. A record holds start pressure, end pressure,
 * percent change and a timestamp. A result union has Success, PressureLow and PressureHigh cases
 * that wrap that record and a Failed case that carries a message. An error union has a
 * WorkflowFailed case that carries a message. Both unions tell cases apart by an integer tag fixed
 * at construction, and their equality, hashing and ordering compare tags first and then the
 * payload of the matching case. Result comparison and hashing call the record's own overloads, so
 * changes there carry over to results.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway {
  using System;
  using System.Collections;
  using System.Diagnostics;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using Microsoft.FSharp.Core;
  public static partial class Shared
  {
    public partial class LeakCheckError : IEquatable<LeakCheckError>, IStructuralEquatable, IComparable<LeakCheckError>, IComparable, IStructuralComparable {
      /// <summary>
      /// Only the WorkflowFailed case (tag 6) mixes in a payload. It seeds num with 6, which gives
      /// a shift term of (6 &lt;&lt; 6) + (6 &gt;&gt; 2) = 384 + 1 = 385, then adds the message
      /// hash and a fixed constant. The message hash is 0 for null and otherwise comes from the
      /// string's own GetHashCode, so comp is not consulted.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        if (this != null) {
          int num = 0;
          if (Tag == 6) {
            WorkflowFailed workflowFailed = this as WorkflowFailed;
            num = 6;
            // Fixed additive constant used at every mixing step in this file.
            int num2 = -1640531527;
            string item = workflowFailed.item;
            int itemHash;
            if (item == null) {
              itemHash = 0;
            }
            else {
              itemHash = ((object)item).GetHashCode();
            }
            num = num2 + (itemHash + ((num << 6) + (num >> 2)));
            return num;
          }
          // Every other case hashes to its bare tag, so two errors with the same non-6 tag always
          // share a hash.
          return _tag;
        }
        return 0;
      }

      /// <summary>
      /// Uses F#'s generic equality comparer, so the result matches GetHashCode(comp) called with
      /// that comparer.
      /// </summary>
      public sealed override int GetHashCode() {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Two errors are equal only when their tags match and, for tag 6, their messages are equal.
      /// A non-LeakCheckError obj gives false, and comp plays no part.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) {
        if (this != null) {
          LeakCheckError leakCheckError = obj as LeakCheckError;
          if (leakCheckError != null) {
            int tag = _tag;
            int tag2 = leakCheckError._tag;
            if (tag == tag2) {
              if (Tag == 6) {
                WorkflowFailed workflowFailed = this as WorkflowFailed;
                WorkflowFailed workflowFailed2 = leakCheckError as WorkflowFailed;
                // string.Equals compares ordinally and treats two null messages as equal.
                return string.Equals(workflowFailed.item, workflowFailed2.item);
              }
              return true;
            }
            return false;
          }
          return false;
        }
        return obj == null;
      }

      /// <summary>
      /// Typed form of the same rule: tags must match and tag-6 messages must be ordinally equal. A
      /// null obj gives false.
      /// </summary>
      public bool Equals(LeakCheckError obj) {
        if (this != null) {
          if (obj != null) {
            int tag = _tag;
            int tag2 = obj._tag;
            if (tag == tag2) {
              if (Tag == 6) {
                WorkflowFailed workflowFailed = this as WorkflowFailed;
                WorkflowFailed workflowFailed2 = obj as WorkflowFailed;
                return string.Equals(workflowFailed.item, workflowFailed2.item);
              }
              return true;
            }
            return false;
          }
          return false;
        }
        return obj == null;
      }

      /// <summary>
      /// Any obj that is not a LeakCheckError, null included, gives false; otherwise the typed
      /// Equals decides.
      /// </summary>
      public sealed override bool Equals(object obj) {
        LeakCheckError leakCheckError = obj as LeakCheckError;
        if (leakCheckError != null) {
          return Equals(leakCheckError);
        }
        return false;
      }

      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(WorkflowFailedDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class WorkflowFailed : LeakCheckError {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;

        [DebuggerNonUserCode]
        internal WorkflowFailed(string item): base(6) {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        [DebuggerNonUserCode]
        public string Item {
          [DebuggerNonUserCode]
          get {
            return item;
          }
        }
      }

      [SpecialName]
      internal class WorkflowFailedDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal WorkflowFailed _obj;

        [DebuggerNonUserCode]
        public WorkflowFailedDebugView(WorkflowFailed obj) {
          _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        [DebuggerNonUserCode]
        public string Item {
          [DebuggerNonUserCode]
          get {
            return _obj.item;
          }
        }
      }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class LeakCheckResultData : IEquatable<LeakCheckResultData>, IStructuralEquatable, IComparable<LeakCheckResultData>, IComparable, IStructuralComparable {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _startPressure;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _endPressure;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _percentChange;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal DateTime _timestamp;

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public double startPressure {
        get {
          return _startPressure;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public double endPressure {
        get {
          return _endPressure;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public double percentChange {
        get {
          return _percentChange;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public DateTime timestamp {
        get {
          return _timestamp;
        }
      }

      /// <summary>
      /// Stores the values as given without checks, so NaN, negative or inconsistent readings are
      /// kept. percentChange is not derived from the two pressures here.
      /// </summary>
      public LeakCheckResultData(double startPressure, double endPressure, double percentChange, DateTime timestamp) {
        _startPressure = startPressure;
        _endPressure = endPressure;
        _percentChange = percentChange;
        _timestamp = timestamp;
      }

      /// <summary>
      /// F# "%+A" structured printing, so the text lists each field name with its value.
      /// </summary>
      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LeakCheckResultData, string>>(new PrintfFormat<FSharpFunc<LeakCheckResultData, string>, Unit, string, string, LeakCheckResultData>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders records by startPressure first; an exact tie hands the rest of the comparison to
      /// bmx. For example, a start of 1.5 against 2.0 returns -1 without looking at the other
      /// fields. A null argument sorts below this instance (returns 1).
      /// </summary>
      public int CompareTo(LeakCheckResultData obj) {
        if (this != null) {
          if (obj != null) {
            IComparer genericComparer = LanguagePrimitives.GenericComparer;
            double left = _startPressure;
            double right = obj._startPressure;
            int num;
            if (left < right) {
              num = -1;
            }
            else if (left > right) {
              num = 1;
            }
            else if (left == right) {
              num = 0;
            }
            else {
              num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, left, right);
            }
            // Any nonzero start-pressure result decides the order on its own.
            if (num < 0) {
              return num;
            }
            if (num > 0) {
              return num;
            }
            return bmx(this, obj, null);
          }
          return 1;
        }
        if (obj != null) {
          return -1;
        }
        return 0;
      }

      public int CompareTo(object obj) {
        // The cast throws InvalidCastException for an object of another type. A null obj casts to
        // null and returns 1.
        return CompareTo((LeakCheckResultData)obj);
      }

      /// <summary>
      /// Same ordering as the typed CompareTo, but the supplied comp settles NaN pressures and is
      /// passed on to bmy for ties. LeakCheckResult routes every record payload comparison through
      /// this overload.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
        LeakCheckResultData leakCheckResultData = (LeakCheckResultData)obj;
        if (this != null) {
          if (obj != null) {
            double left = _startPressure;
            double right = leakCheckResultData._startPressure;
            int num;
            if (left < right) {
              num = -1;
            }
            else if (left > right) {
              num = 1;
            }
            else if (left == right) {
              num = 0;
            }
            else {
              num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, left, right);
            }
            if (num < 0) {
              return num;
            }
            if (num > 0) {
              return num;
            }
            return bmy(comp, this, leakCheckResultData, null);
          }
          return 1;
        }
        if (obj != null) {
          return -1;
        }
        return 0;
      }

      /// <summary>
      /// Folds the fields in reverse declaration order: timestamp, percentChange, endPressure, then
      /// startPressure. Each step sets num to the constant plus the field hash plus (num &lt;&lt;
      /// 6) + (num &gt;&gt; 2). Reordering these lines changes every hash value, while equal
      /// records still hash alike.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        if (this != null) {
          int num = 0;
          // With num at 0 the shift term is 0, so the first step is just the constant plus the
          // timestamp hash.
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTime>(comp, _timestamp) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _percentChange) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _endPressure) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _startPressure) + ((num << 6) + (num >> 2)));
          return num;
        }
        return 0;
      }

      public sealed override int GetHashCode() {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Field-wise equality with ==, so a NaN in any double field makes this overload return false
      /// even for the same instance. comp is not used, and timestamps compare through
      /// DateTime.Equals, which looks at ticks only.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) {
        if (this != null) {
          LeakCheckResultData leakCheckResultData = obj as LeakCheckResultData;
          if (leakCheckResultData != null) {
            if (_startPressure == leakCheckResultData._startPressure) {
              if (_endPressure == leakCheckResultData._endPressure) {
                if (_percentChange == leakCheckResultData._percentChange) {
                  // Reached only after all three doubles match exactly.
                  return _timestamp.Equals(leakCheckResultData._timestamp);
                }
                return false;
              }
              return false;
            }
            return false;
          }
          return false;
        }
        return obj == null;
      }

      /// <summary>
      /// Typed equality defers entirely to bmz. LeakCheckResult's typed Equals reaches records
      /// through this path rather than the field-wise overload.
      /// </summary>
      public bool Equals(LeakCheckResultData obj) {
        if (this != null) {
          return bmz(this, obj, null);
        }
        return obj == null;
      }

      /// <summary>
      /// Non-record objects and null give false; otherwise the typed Equals decides.
      /// </summary>
      public sealed override bool Equals(object obj) {
        LeakCheckResultData leakCheckResultData = obj as LeakCheckResultData;
        if (leakCheckResultData != null) {
          return Equals(leakCheckResultData);
        }
        return false;
      }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class LeakCheckResult : IEquatable<LeakCheckResult>, IStructuralEquatable, IComparable<LeakCheckResult>, IComparable, IStructuralComparable {
      /// <summary>
      /// Case number passed up by each case's constructor, 0 for Success and 1 for PressureLow. The
      /// Is properties test 2 for PressureHigh and 3 for Failed. Every equality, hashing and
      /// comparison branch switches on it.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;

      [DebuggerNonUserCode]
      internal LeakCheckResult(int _tag) {
        this._tag = _tag;
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      public static LeakCheckResult NewSuccess(LeakCheckResultData item) {
        return new Success(item);
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsSuccess {
        [DebuggerNonUserCode]
        get {
          // Each Is property is a plain tag test with no type check.
          return Tag == 0;
        }
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      public static LeakCheckResult NewPressureLow(LeakCheckResultData item) {
        return new PressureLow(item);
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsPressureLow {
        [DebuggerNonUserCode]
        get {
          return Tag == 1;
        }
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      public static LeakCheckResult NewPressureHigh(LeakCheckResultData item) {
        return new PressureHigh(item);
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsPressureHigh {
        [DebuggerNonUserCode]
        get {
          return Tag == 2;
        }
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
      public static LeakCheckResult NewFailed(string item) {
        return new Failed(item);
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsFailed {
        [DebuggerNonUserCode]
        get {
          return Tag == 3;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public int Tag {
        [DebuggerNonUserCode]
        get {
          return _tag;
        }
      }

      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay() {
        // Feeds the DebuggerDisplay attribute on the cases with a compact F# structured rendering.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LeakCheckResult, string>>(new PrintfFormat<FSharpFunc<LeakCheckResult, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      public override string ToString() {
        // Prints the case name with its payload using F# "%+A" formatting.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LeakCheckResult, string>>(new PrintfFormat<FSharpFunc<LeakCheckResult, string>, Unit, string, string, LeakCheckResult>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Sorts by tag first: Success (0), PressureLow (1), PressureHigh (2), then Failed (3).
      /// Matching tags compare payloads: records go through the record's comparer overload with the
      /// generic comparer, and Failed messages compare ordinally. A null argument sorts below this
      /// instance.
      /// </summary>
      public int CompareTo(LeakCheckResult obj) {
        if (this != null) {
          if (obj != null) {
            int tag = _tag;
            int tag2 = obj._tag;
            if (tag == tag2) {
              // Equal tags are taken to mean both sides are the same case class, so both as-casts
              // in the chosen branch yield instances.
              switch (Tag) {
              case 1:
                {
                    PressureLow pressureLow = this as PressureLow;
                    PressureLow pressureLow2 = obj as PressureLow;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    LeakCheckResultData leakCheckResultData = pressureLow.item;
                    LeakCheckResultData other = pressureLow2.item;
                    return leakCheckResultData.CompareTo((object)other, genericComparer);
                }
              case 2:
                {
                    PressureHigh pressureHigh = this as PressureHigh;
                    PressureHigh pressureHigh2 = obj as PressureHigh;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    LeakCheckResultData leakCheckResultData = pressureHigh.item;
                    LeakCheckResultData other = pressureHigh2.item;
                    return leakCheckResultData.CompareTo((object)other, genericComparer);
                }
              case 3:
                {
                    Failed failed = this as Failed;
                    Failed failed2 = obj as Failed;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    // CompareOrdinal places a null message before any non-null one.
                    return string.CompareOrdinal(failed.item, failed2.item);
                }
              // The default branch handles tag 0, Success.
              default:
                {
                    Success success = this as Success;
                    Success success2 = obj as Success;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    LeakCheckResultData leakCheckResultData = success.item;
                    LeakCheckResultData other = success2.item;
                    return leakCheckResultData.CompareTo((object)other, genericComparer);
                }
              }
            }
            // Differing tags return their difference. For example, Success against Failed gives 0
            // - 3 = -3, so callers should rely only on the sign.
            return tag - tag2;
          }
          return 1;
        }
        if (obj != null) {
          return -1;
        }
        return 0;
      }

      public int CompareTo(object obj) {
        // Throws InvalidCastException for a non-LeakCheckResult; null returns 1.
        return CompareTo((LeakCheckResult)obj);
      }

      /// <summary>
      /// Same ordering as the typed CompareTo, except the given comp is handed to the record
      /// comparison in place of the generic comparer.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
        LeakCheckResult leakCheckResult = (LeakCheckResult)obj;
        if (this != null) {
          if (obj != null) {
            int tag = _tag;
            int tag2 = leakCheckResult._tag;
            if (tag == tag2) {
              switch (Tag) {
              case 1:
                {
                    PressureLow pressureLow = this as PressureLow;
                    PressureLow pressureLow2 = leakCheckResult as PressureLow;
                    LeakCheckResultData leakCheckResultData = pressureLow.item;
                    LeakCheckResultData other = pressureLow2.item;
                    return leakCheckResultData.CompareTo((object)other, comp);
                }
              case 2:
                {
                    PressureHigh pressureHigh = this as PressureHigh;
                    PressureHigh pressureHigh2 = leakCheckResult as PressureHigh;
                    LeakCheckResultData leakCheckResultData = pressureHigh.item;
                    LeakCheckResultData other = pressureHigh2.item;
                    return leakCheckResultData.CompareTo((object)other, comp);
                }
              case 3:
                {
                    Failed failed = this as Failed;
                    Failed failed2 = leakCheckResult as Failed;
                    return string.CompareOrdinal(failed.item, failed2.item);
                }
              default:
                {
                    Success success = this as Success;
                    Success success2 = leakCheckResult as Success;
                    LeakCheckResultData leakCheckResultData = success.item;
                    LeakCheckResultData other = success2.item;
                    return leakCheckResultData.CompareTo((object)other, comp);
                }
              }
            }
            return tag - tag2;
          }
          return 1;
        }
        if ((LeakCheckResult)obj != null) {
          return -1;
        }
        return 0;
      }

      /// <summary>
      /// Seeds num with the tag, then mixes in the payload hash. The shift term (num &lt;&lt; 6) +
      /// (num &gt;&gt; 2) is 0 for Success, 64 for PressureLow, 128 for PressureHigh and 192 for
      /// Failed, so equal payloads in different cases usually hash apart.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        if (this != null) {
          int num = 0;
          switch (Tag) {
          case 1:
            {
                PressureLow pressureLow = this as PressureLow;
                num = 1;
                // Record payloads hash through comp using the record's field fold.
                num = -1640531527 + (pressureLow.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }
          case 2:
            {
                PressureHigh pressureHigh = this as PressureHigh;
                num = 2;
                num = -1640531527 + (pressureHigh.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }
          case 3:
            {
                Failed failed = this as Failed;
                num = 3;
                int num2 = -1640531527;
                string item = failed.item;
                int itemHash;
                if (item == null) {
                  itemHash = 0;
                }
                else {
                  // Failed messages hash with the string's own GetHashCode, not comp, and a null
                  // message contributes 0.
                  itemHash = ((object)item).GetHashCode();
                }
                num = num2 + (itemHash + ((num << 6) + (num >> 2)));
                return num;
            }
          default:
            {
                Success success = this as Success;
                num = 0;
                num = -1640531527 + (success.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }
          }
        }
        return 0;
      }

      /// <summary>
      /// Uses F#'s generic equality comparer, matching GetHashCode(comp) called with that comparer.
      /// </summary>
      public sealed override int GetHashCode() {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Equal only when tags match and payloads are equal. Record payloads use the record's
      /// field-wise Equals(object, comp), and Failed messages use ordinal string equality.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) {
        if (this != null) {
          LeakCheckResult leakCheckResult = obj as LeakCheckResult;
          if (leakCheckResult != null) {
            int tag = _tag;
            int tag2 = leakCheckResult._tag;
            if (tag == tag2) {
              switch (Tag) {
              case 1:
                {
                    PressureLow pressureLow = this as PressureLow;
                    PressureLow pressureLow2 = leakCheckResult as PressureLow;
                    // Field-wise record check, so a NaN field in either payload makes the results
                    // unequal.
                    return pressureLow.item.Equals((object)pressureLow2.item, comp);
                }
              case 2:
                {
                    PressureHigh pressureHigh = this as PressureHigh;
                    PressureHigh pressureHigh2 = leakCheckResult as PressureHigh;
                    return pressureHigh.item.Equals((object)pressureHigh2.item, comp);
                }
              case 3:
                {
                    Failed failed = this as Failed;
                    Failed failed2 = leakCheckResult as Failed;
                    return string.Equals(failed.item, failed2.item);
                }
              default:
                {
                    Success success = this as Success;
                    Success success2 = leakCheckResult as Success;
                    return success.item.Equals((object)success2.item, comp);
                }
              }
            }
            return false;
          }
          return false;
        }
        return obj == null;
      }

      /// <summary>
      /// Same tag-then-payload rule, but record payloads go through the record's typed Equals (bmz)
      /// instead of the field-wise overload.
      /// </summary>
      public bool Equals(LeakCheckResult obj) {
        if (this != null) {
          if (obj != null) {
            int tag = _tag;
            int tag2 = obj._tag;
            if (tag == tag2) {
              switch (Tag) {
              case 1:
                {
                    PressureLow pressureLow = this as PressureLow;
                    PressureLow pressureLow2 = obj as PressureLow;
                    return pressureLow.item.Equals(pressureLow2.item);
                }
              case 2:
                {
                    PressureHigh pressureHigh = this as PressureHigh;
                    PressureHigh pressureHigh2 = obj as PressureHigh;
                    return pressureHigh.item.Equals(pressureHigh2.item);
                }
              case 3:
                {
                    Failed failed = this as Failed;
                    Failed failed2 = obj as Failed;
                    // Two Failed results with null messages count as equal.
                    return string.Equals(failed.item, failed2.item);
                }
              default:
                {
                    Success success = this as Success;
                    Success success2 = obj as Success;
                    return success.item.Equals(success2.item);
                }
              }
            }
            return false;
          }
          return false;
        }
        return obj == null;
      }

      /// <summary>
      /// Non-LeakCheckResult objects and null give false; otherwise the typed Equals decides.
      /// </summary>
      public sealed override bool Equals(object obj) {
        LeakCheckResult leakCheckResult = obj as LeakCheckResult;
        if (leakCheckResult != null) {
          return Equals(leakCheckResult);
        }
        return false;
      }

      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(SuccessDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class Success : LeakCheckResult {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly LeakCheckResultData item;

        [DebuggerNonUserCode]
        internal Success(LeakCheckResultData item): base(0) {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public LeakCheckResultData Item {
          [DebuggerNonUserCode]
          get {
            return item;
          }
        }
      }

      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(PressureLowDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public partial class PressureLow : LeakCheckResult {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly LeakCheckResultData item;

        [DebuggerNonUserCode]
        internal PressureLow(LeakCheckResultData item): base(1) {
          this.item = item;
        }
      }
    }
  }
}
