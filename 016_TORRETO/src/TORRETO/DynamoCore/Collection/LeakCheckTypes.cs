/*
 * Holds the immutable values that a leak check produces and exchanges. These are the check's
 * outcome (LeakCheckResult, carrying LeakCheckResultData or a failure text), the errors that stop
 * it (LeakCheckError), its setup records (LeakCheckParameters with actor references,
 * LeakCheckIntrumentParameters with four timing and threshold numbers), and its progress messages
 * (LeakCheckMsg, some carrying LeakCheckData). Each union stores an integer tag that its case
 * constructors fix; the Is* properties and the comparison, hash and equality methods read that tag
 * and, where a case has a payload, cast to the case class that owns it. Values of different cases
 * order by tag, and values of the same case order by payload, while records compare and hash field
 * by field through a running mixed value. LeakCheckCollectionResult wraps one LeakCheckResult and
 * forwards to it, and the module-level helpers at the end hold the structural hash and equality of
 * LeakCheckParameters.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Actions = TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Actions;
using InstrumentType = TORRETO.DynamoCore.Instrument.Info.Types.InstrumentType;
using ReadingSubscriberRef = Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>>;
using ReadingRef = Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>;
using CalculationRef = Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationMsg>;
using StateSubscriberRef = Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>>;

namespace TORRETO.DynamoCore.Collection
{
  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class LeakCheckTypes
  {
    /// <summary>
    /// Outcome of one leak check, as a closed set of four cases. Three cases carry measured
    /// LeakCheckResultData and Failed carries only a text. The class is abstract and its
    /// constructor internal, so every value is one of the nested case classes and must be built
    /// through the New* factories.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class LeakCheckResult :
      IEquatable<LeakCheckResult>,
      IStructuralEquatable,
      IComparable<LeakCheckResult>,
      IComparable,
      IStructuralComparable
    {
      /// <summary>
      /// Case with tag 0, the lowest tag, so it sorts before every other outcome.
      /// </summary>
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class Success : LeakCheckResult
      {
        /// <summary>
        /// Payload read by Item and by the comparison, hash and equality switches after they cast
        /// on tag 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly LeakCheckResultData item;

        /// <summary>
        /// Passes tag 0 to the base so that IsSuccess and the tag switches recognise this class;
        /// changing the number would send the casts in those switches to the wrong class.
        /// </summary>
        [DebuggerNonUserCode]
        internal Success(LeakCheckResultData item) : base(0)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public LeakCheckResultData Item
        {
          [DebuggerNonUserCode]
          get => item;
        }
      }

      /// <summary>
      /// Case with tag 1, carrying the same kind of measurement data as Success; only the tag tells
      /// them apart, so two results with identical data in different cases are still unequal.
      /// </summary>
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class PressureLow : LeakCheckResult
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly LeakCheckResultData item;

        /// <summary>
        /// Tag 1 must stay unique within LeakCheckResult; the switches cast to PressureLow whenever
        /// they see it.
        /// </summary>
        [DebuggerNonUserCode]
        internal PressureLow(LeakCheckResultData item) : base(1)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public LeakCheckResultData Item
        {
          [DebuggerNonUserCode]
          get => item;
        }
      }

      /// <summary>
      /// Case with tag 2; it sorts after PressureLow and before Failed when results of different
      /// cases are ordered.
      /// </summary>
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class PressureHigh : LeakCheckResult
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly LeakCheckResultData item;

        /// <summary>
        /// Tag 2 pairs this class with IsPressureHigh and the case-2 branches of every switch
        /// below.
        /// </summary>
        [DebuggerNonUserCode]
        internal PressureHigh(LeakCheckResultData item) : base(2)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public LeakCheckResultData Item
        {
          [DebuggerNonUserCode]
          get => item;
        }
      }

      /// <summary>
      /// Case with tag 3 whose payload is a free text instead of measurement data; its text is
      /// compared ordinally and hashed with string.GetHashCode rather than through a comparer.
      /// </summary>
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class Failed : LeakCheckResult
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;

        /// <summary>
        /// Tag 3 is the highest LeakCheckResult tag, so Failed values sort after all the others.
        /// </summary>
        [DebuggerNonUserCode]
        internal Failed(string item) : base(3)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public string Item
        {
          [DebuggerNonUserCode]
          get => item;
        }
      }

      /// <summary>
      /// Case number shared by all subclasses; it is set once in the constructor and never changes,
      /// which keeps the casts in the switches valid for the value's lifetime.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;

      /// <summary>
      /// Internal so that only the nested case classes, each passing its own fixed tag, can create
      /// values.
      /// </summary>
      [DebuggerNonUserCode]
      internal LeakCheckResult(int _tag)
      {
        this._tag = _tag;
      }

      /// <summary>
      /// The factories are the public way to build results, since the case constructors are
      /// internal; the return type is the base class, so callers test the case with Is* or Tag.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      public static LeakCheckResult NewSuccess(LeakCheckResultData item) => new Success(item);

      /// <summary>
      /// True only for values built by NewSuccess, because only Success passes tag 0.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsSuccess
      {
        [DebuggerNonUserCode]
        get => Tag == 0;
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      public static LeakCheckResult NewPressureLow(LeakCheckResultData item) => new PressureLow(item);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsPressureLow
      {
        [DebuggerNonUserCode]
        get => Tag == 1;
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      public static LeakCheckResult NewPressureHigh(LeakCheckResultData item) => new PressureHigh(item);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsPressureHigh
      {
        [DebuggerNonUserCode]
        get => Tag == 2;
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
      public static LeakCheckResult NewFailed(string item) => new Failed(item);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsFailed
      {
        [DebuggerNonUserCode]
        get => Tag == 3;
      }

      /// <summary>Returns the integer tag for this union value</summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag
      {
        [DebuggerNonUserCode]
        get => _tag;
      }

      /// <summary>Used for debugging output</summary>
      [SpecialName, DebuggerNonUserCode]
      internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LeakCheckResult, string>>(
        new PrintfFormat<FSharpFunc<LeakCheckResult, string>, Unit,
          string, string, string>("%+0.8A")).Invoke(this);

      /// <summary>Prints the value using the structured representation.</summary>
      public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LeakCheckResult, string>>(
        new PrintfFormat<FSharpFunc<LeakCheckResult, string>, Unit,
          string, string, LeakCheckResult>("%+A")).Invoke(this);

      /// <summary>
      /// Orders first by case tag and, only when both tags match, by payload, so the case always
      /// outranks the data.
      /// </summary>
      public int CompareTo(LeakCheckResult obj)
      {
        // A null argument sorts below any value, so the method returns 1.
        if (obj != null)
        {
          int num1 = _tag;
          int num2 = obj._tag;
          // Equal tags guarantee that both operands are the same case class, which is what makes
          // the casts in the switch valid.
          if (num1 == num2)
          {
            // Payload comparisons on this typed path use the library's generic comparer; the
            // overload taking IComparer lets callers supply their own.
            IComparer comparer = LanguagePrimitives.GenericComparer;
            switch (Tag)
            {
              case 1:
                return ((PressureLow) this).item.CompareTo((object) ((PressureLow) obj).item, comparer);
              case 2:
                return ((PressureHigh) this).item.CompareTo((object) ((PressureHigh) obj).item, comparer);
              case 3:
                // Texts compare by ordinal character codes, independent of culture; a null text
                // sorts below any non-null text.
                return string.CompareOrdinal(((Failed) this).item, ((Failed) obj).item);
              default:
                // Tag 0 falls to the default branch, so Success payloads are compared here rather
                // than in a labelled case.
                return ((Success) this).item.CompareTo((object) ((Success) obj).item, comparer);
            }
          }
          // With different cases, the tag difference decides; for example, PressureLow (1) against
          // Failed (3) gives 1 - 3 = -2, so PressureLow sorts first. Tags stay within 0 to 3, so
          // the subtraction cannot overflow.
          return num1 - num2;
        }
        // Reached only for a null argument.
        return 1;
      }

      /// <summary>
      /// A null argument casts to null and yields 1; a non-null argument of another type makes the
      /// cast throw InvalidCastException.
      /// </summary>
      public int CompareTo(object obj) => CompareTo((LeakCheckResult) obj);

      /// <summary>
      /// Same ordering as the typed overload, but payload comparisons use the caller's comparer.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        // The cast happens before the null check, so a wrong type throws here while null passes
        // through to the final return of 1.
        LeakCheckResult source = (LeakCheckResult) obj;
        if (source != null)
        {
          int num1 = _tag;
          int num2 = source._tag;
          if (num1 == num2)
          {
            switch (Tag)
            {
              case 1:
                return ((PressureLow) this).item.CompareTo((object) ((PressureLow) source).item, comp);
              case 2:
                return ((PressureHigh) this).item.CompareTo((object) ((PressureHigh) source).item, comp);
              case 3:
                // The ordinal text comparison ignores comp, so a custom comparer never affects how
                // Failed values order.
                return string.CompareOrdinal(((Failed) this).item, ((Failed) source).item);
              default:
                return ((Success) this).item.CompareTo((object) ((Success) source).item, comp);
            }
          }
          return num1 - num2;
        }
        return 1;
      }

      /// <summary>
      /// Seeds the hash with the case tag and mixes in the payload hash, so equal payloads in
      /// different cases usually hash differently.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        int num1;
        switch (Tag)
        {
          case 1:
            num1 = 1;
            // For tag 1: (1 << 6) + (1 >> 2) = 64 + 0 = 64, so the result is the fixed constant
            // plus the payload hash plus 64. The additions rely on wrapping on overflow, which
            // C#'s default unchecked context provides.
            num1 = -1640531527 + (((PressureLow) this).item.GetHashCode(comp) + ((num1 << 6) + (num1 >> 2)));
            return num1;
          case 2:
            num1 = 2;
            // For tag 2 the tag mix is (2 << 6) + (2 >> 2) = 128 + 0 = 128.
            num1 = -1640531527 + (((PressureHigh) this).item.GetHashCode(comp) + ((num1 << 6) + (num1 >> 2)));
            return num1;
          case 3:
            Failed failed = (Failed) this;
            num1 = 3;
            int num2 = -1640531527;
            string obj = failed.item;
            // A null text hashes as 0 instead of throwing; the comparer is not used for the text.
            int num3 = obj == null ? 0 : obj.GetHashCode();
            // For tag 3 the tag mix is 192 + 0 = 192, added to the constant and the text hash.
            num1 = num2 + (num3 + ((num1 << 6) + (num1 >> 2)));
            return num1;
          default:
            num1 = 0;
            // For tag 0 the tag mix is 0, so a Success hash is the constant plus the payload hash.
            num1 = -1640531527 + (((Success) this).item.GetHashCode(comp) + ((num1 << 6) + (num1 >> 2)));
            return num1;
        }
      }

      /// <summary>
      /// Uses the generic equality comparer, so hashing agrees with the structural Equals
      /// overloads.
      /// </summary>
      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Structural equality with a caller-supplied comparer; a non-LeakCheckResult argument,
      /// including null, is unequal.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (!(obj is LeakCheckResult source))
          return false;
        int num1 = _tag;
        int num2 = source._tag;
        // Different tags are always unequal, even when the payloads match.
        if (num1 == num2)
        {
          switch (Tag)
          {
            case 1:
              return ((PressureLow) this).item.Equals((object) ((PressureLow) source).item, comp);
            case 2:
              return ((PressureHigh) this).item.Equals((object) ((PressureHigh) source).item, comp);
            case 3:
              // The texts compare with ordinal string equality; comp is not consulted for them.
              return string.Equals(((Failed) this).item, ((Failed) source).item);
            default:
              return ((Success) this).item.Equals((object) ((Success) source).item, comp);
          }
        }
        // Reached when the tags differ.
        return false;
      }

      /// <summary>
      /// Typed equality, which delegates payload checks to LeakCheckResultData.Equals rather than
      /// to a comparer.
      /// </summary>
      public bool Equals(LeakCheckResult obj)
      {
        // Null is never equal to an existing value.
        if (obj == null) return false;

        int num1 = _tag;
        int num2 = obj._tag;
        if (num1 == num2)
        {
          switch (Tag)
          {
            case 1:
              return ((PressureLow) this).item.Equals(((PressureLow) obj).item);
            case 2:
              return ((PressureHigh) this).item.Equals(((PressureHigh) obj).item);
            case 3:
              return string.Equals(((Failed) this).item, ((Failed) obj).item);
            default:
              return ((Success) this).item.Equals(((Success) obj).item);
          }
        }
        return false;
      }

      /// <summary>
      /// Accepts only LeakCheckResult arguments, so values of any other type are unequal without
      /// reaching the tag test.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        return obj is LeakCheckResult leakCheckResult && Equals(leakCheckResult);
      }
    }

    /// <summary>
    /// Reasons a leak check stops: five payload-less cases plus WorkflowError, which carries a
    /// text. Unlike LeakCheckResult, this class is not abstract, because its payload-less cases are
    /// plain instances of the base class distinguished only by tag.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public class LeakCheckError :
      IEquatable<LeakCheckError>,
      IStructuralEquatable,
      IComparable<LeakCheckError>,
      IComparable,
      IStructuralComparable
    {
      /// <summary>
      /// The only case with a payload, using tag 4; every switch below treats tag 4 as the one that
      /// needs a cast.
      /// </summary>
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class WorkflowError : LeakCheckError
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;

        /// <summary>
        /// Tag 4 sits between DoorOpen (3) and LockoutFailed (5) in the ordering.
        /// </summary>
        [DebuggerNonUserCode]
        internal WorkflowError(string item) : base(4)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public string Item
        {
          [DebuggerNonUserCode]
          get => item;
        }
      }

      /// <summary>
      /// Case number read by Tag, the Is* properties and all comparison, hash and equality logic.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;

      /// <summary>
      /// Payload-less cases exist as single shared instances created once, so every Cancelled value
      /// is the same object.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly LeakCheckError _unique_Cancelled = new LeakCheckError(0);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly LeakCheckError _unique_StateSetError = new LeakCheckError(1);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly LeakCheckError _unique_StateChangedError = new LeakCheckError(2);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly LeakCheckError _unique_DoorOpen = new LeakCheckError(3);

      /// <summary>
      /// LockoutFailed uses tag 5 because tag 4 belongs to WorkflowError; the numbers need not
      /// follow declaration order, but each must be unique.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly LeakCheckError _unique_LockoutFailed = new LeakCheckError(5);

      /// <summary>
      /// Internal, so outside code gets errors only through the static properties and
      /// NewWorkflowError.
      /// </summary>
      [DebuggerNonUserCode]
      internal LeakCheckError(int _tag)
      {
        this._tag = _tag;
      }

      /// <summary>
      /// Returns the shared Cancelled instance instead of allocating a new one; comparisons still
      /// go by tag, not by reference.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never),
       DebuggerNonUserCode]
      public static LeakCheckError Cancelled
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        get => _unique_Cancelled;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsCancelled
      {
        [DebuggerNonUserCode]
        get => Tag == 0;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never),
       DebuggerNonUserCode]
      public static LeakCheckError StateSetError
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        get => _unique_StateSetError;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsStateSetError
      {
        [DebuggerNonUserCode]
        get => Tag == 1;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never),
       DebuggerNonUserCode]
      public static LeakCheckError StateChangedError
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        get => _unique_StateChangedError;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsStateChangedError
      {
        [DebuggerNonUserCode]
        get => Tag == 2;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never),
       DebuggerNonUserCode]
      public static LeakCheckError DoorOpen
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        get => _unique_DoorOpen;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsDoorOpen
      {
        [DebuggerNonUserCode]
        get => Tag == 3;
      }

      /// <summary>
      /// Each call creates a new WorkflowError; two of them are equal when their texts are equal.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
      public static LeakCheckError NewWorkflowError(string item) => new WorkflowError(item);

      /// <summary>
      /// True for WorkflowError values because only that class passes tag 4.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsWorkflowError
      {
        [DebuggerNonUserCode]
        get => Tag == 4;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never),
       DebuggerNonUserCode]
      public static LeakCheckError LockoutFailed
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        get => _unique_LockoutFailed;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsLockoutFailed
      {
        [DebuggerNonUserCode]
        get => Tag == 5;
      }

      /// <summary>Returns the integer tag for this union value</summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag
      {
        [DebuggerNonUserCode]
        get => _tag;
      }

      /// <summary>Used for debugging output</summary>
      [SpecialName, DebuggerNonUserCode]
      internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LeakCheckError, string>>(
        new PrintfFormat<FSharpFunc<LeakCheckError, string>, Unit,
          string, string, string>("%+0.8A")).Invoke(this);

      /// <summary>Prints the value using the structured representation.</summary>
      public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LeakCheckError, string>>(
        new PrintfFormat<FSharpFunc<LeakCheckError, string>, Unit,
          string, string, LeakCheckError>("%+A")).Invoke(this);

      /// <summary>
      /// Orders by tag first; within the same tag only WorkflowError has data to compare.
      /// </summary>
      public int CompareTo(LeakCheckError obj)
      {
        if (obj != null)
        {
          int num1 = _tag;
          int num2 = obj._tag;
          // Equal tags mean both values are the same case, so the cast under tag 4 is valid.
          if (num1 == num2)
            return Tag switch
            {
              4 => string.CompareOrdinal(((WorkflowError) this).item, ((WorkflowError) obj).item),
              _ => 0
            };
          // Tag difference between cases; for example, Cancelled (0) against LockoutFailed (5)
          // gives -5, so Cancelled sorts first.
          return num1 - num2;
        }
        // A null argument sorts below any error.
        return 1;
      }

      /// <summary>
      /// A null argument yields 1; a non-null argument of another type throws from the cast.
      /// </summary>
      public int CompareTo(object obj) => CompareTo((LeakCheckError) obj);

      /// <summary>
      /// Identical result to the typed overload, because the only payload is a text compared
      /// ordinally and comp is never used.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        LeakCheckError source = (LeakCheckError) obj;
        if (source != null)
        {
          int num1 = _tag;
          int num2 = source._tag;
          if (num1 == num2)
            return Tag switch
            {
              4 => string.CompareOrdinal(((WorkflowError) this).item,
                ((WorkflowError) source).item),
              _ => 0
            };
          return num1 - num2;
        }
        return 1;
      }

      /// <summary>
      /// Payload-less cases hash to their tag, so their hashes are 0, 1, 2, 3 and 5.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        int num1 = _tag;
        // Only WorkflowError mixes in data.
        if (Tag == 4)
        {
          WorkflowError workflowError = (WorkflowError) this;
          num1 = 4;
          int num2 = -1640531527;
          string obj = workflowError.item;
          int num3 = obj == null ? 0 : obj.GetHashCode();
          // For tag 4: (4 << 6) + (4 >> 2) = 256 + 1 = 257, added to the constant and the text
          // hash, with a null text hashing as 0.
          num1 = num2 + (num3 + ((num1 << 6) + (num1 >> 2)));
        }
        return num1;
      }

      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Any non-LeakCheckError argument, including null, is unequal.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (!(obj is LeakCheckError source))
          return false;
        int num1 = _tag;
        int num2 = source._tag;
        if (num1 == num2)
        {
          // WorkflowError values are equal exactly when their texts are equal ordinally.
          if (Tag == 4)
          {
            WorkflowError workflowError = (WorkflowError) this;
            WorkflowError obj1 = (WorkflowError) source;
            return string.Equals(workflowError.item, obj1.item);
          }
          // Same tag without a payload means the same case, so the two values are equal.
          return true;
        }
        return false;
      }

      /// <summary>
      /// Typed equality, matching the rules of the comparer overload; comp is never needed here.
      /// </summary>
      public bool Equals(LeakCheckError obj)
      {
        if (obj == null) return false;

        int num1 = _tag;
        int num2 = obj._tag;
        if (num1 == num2)
        {
          if (Tag == 4)
          {
            WorkflowError workflowError = (WorkflowError) this;
            WorkflowError obj1 = (WorkflowError) obj;
            return string.Equals(workflowError.item, obj1.item);
          }

          return true;
        }
        return false;
      }

      public sealed override bool Equals(object obj)
      {
        return obj is LeakCheckError leakCheckError && Equals(leakCheckError);
      }
    }

    /// <summary>
    /// Everything a leak check needs to run: an id, the instrument actions, the actor references
    /// for readings, calculation and state, and the instrument type. It implements equality but not
    /// ordering, so these values can be compared for sameness but never sorted.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class LeakCheckParameters :
      IEquatable<LeakCheckParameters>,
      IStructuralEquatable
    {
      /// <summary>
      /// Id text that ActorName places into the names it builds, and one of the fields that decide
      /// equality.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string _id;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly Actions _actions;

      /// <summary>
      /// Reference to the actor that takes subscription requests for readings; it is distinct from
      /// _dataPub, which receives readings directly.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ReadingSubscriberRef _data;

      /// <summary>
      /// Reference that readings themselves are sent to.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ReadingRef _dataPub;

      /// <summary>
      /// Reference that takes calculation messages.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly CalculationRef _calculation;

      /// <summary>
      /// Reference that takes subscription requests for state updates.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly StateSubscriberRef _state;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly InstrumentType _instrumentType;

      /// <summary>
      /// Stores all seven values unchanged, and none is checked for null; every field then takes
      /// part in equality and hashing.
      /// </summary>
      public LeakCheckParameters(string id, Actions actions, ReadingSubscriberRef data, ReadingRef dataPub, CalculationRef calculation,
        StateSubscriberRef state, InstrumentType instrumentType)
      {
        _id = id;
        _actions = actions;
        _data = data;
        _dataPub = dataPub;
        _calculation = calculation;
        _state = state;
        _instrumentType = instrumentType;
      }

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public string id
      {
        get => _id;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public Actions actions
      {
        get => _actions;
      }

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public ReadingSubscriberRef data
      {
        get => _data;
      }

      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public ReadingRef dataPub
      {
        get => _dataPub;
      }

      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public CalculationRef calculation
      {
        get => _calculation;
      }

      [CompilationMapping(SourceConstructFlags.Field, 5)]
      public StateSubscriberRef state
      {
        get => _state;
      }

      [CompilationMapping(SourceConstructFlags.Field, 6)]
      public InstrumentType instrumentType
      {
        get => _instrumentType;
      }

      /// <summary>
      /// Prints the record in the library's structured form, so the actor references appear through
      /// their own printed form.
      /// </summary>
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LeakCheckParameters, string>>(
          new PrintfFormat<FSharpFunc<LeakCheckParameters, string>, Unit,
            string, string, LeakCheckParameters>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Hashing lives in the module-level HashParameters so that it sits beside EqualsParameters.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        return HashParameters(comp, this);
      }

      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Equality with a comparer is delegated to EqualsParameters, which applies comp to the actor
      /// references, actions and instrument type.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        return EqualsParameters(this, obj, comp);
      }

      /// <summary>
      /// Builds an actor name from the id and a caller-chosen suffix; for example, id "A1" and
      /// suffix "pump" give "leak-check-A1-pump". The suffix is all that separates names built from
      /// the same parameters.
      /// </summary>
      public string ActorName<TSuffix>(TSuffix suffix)
      {
        // The two placeholders are filled in order, the id first and then the suffix.
        return PrintfModule.PrintFormatToStringThen<string>(new
            PrintfFormat<string, Unit, string, string, Tuple<string, TSuffix>>("leak-check-%P()-%P()", new object[]
          {
            _id,
            suffix
          }, null));
      }

      /// <summary>
      /// Typed equality: the id compares ordinally, while the actions, the actor references and the
      /// instrument type use their own equality, with no custom comparer.
      /// </summary>
      public bool Equals(LeakCheckParameters obj)
      {
        if (obj != null)
        {
          // The conjunction stops at the first field that differs, so later fields are not
          // examined once the id or actions disagree.
          return string.Equals(_id, obj._id) &&
                 _actions.Equals(obj._actions) &&
                 LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_data, obj._data) &&
                 LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_dataPub, obj._dataPub) &&
                 LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_calculation, obj._calculation) &&
                 LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_state, obj._state) &&
                 _instrumentType.Equals(obj._instrumentType);
        }
        return false;
      }

      /// <summary>
      /// Only another LeakCheckParameters can be equal; other types and null give false.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        return obj is LeakCheckParameters leakCheckParameters && Equals(leakCheckParameters);
      }
    }

    /// <summary>
    /// Timing and threshold settings of one leak check, given as four numbers. The numbers carry no
    /// unit here, and none is range-checked. Ordering compares equilibrationDuration first and
    /// hands ties to the helper functions.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class LeakCheckIntrumentParameters :
      IEquatable<LeakCheckIntrumentParameters>,
      IStructuralEquatable,
      IComparable<LeakCheckIntrumentParameters>,
      IComparable,
      IStructuralComparable
    {
      /// <summary>
      /// First field in both ordering and equality checks.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly double _equilibrationDuration;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly double _leakCheckDuration;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly double _pressurizationDuration;

      /// <summary>
      /// Drop limit stored as given; it is not compared against any reading in this type.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly double _pressureDropThreshold;

      /// <summary>
      /// Accepts any doubles, including zero, negatives and NaN, without validation.
      /// </summary>
      public LeakCheckIntrumentParameters(double equilibrationDuration, double leakCheckDuration,
        double pressurizationDuration, double pressureDropThreshold)
      {
        _equilibrationDuration = equilibrationDuration;
        _leakCheckDuration = leakCheckDuration;
        _pressurizationDuration = pressurizationDuration;
        _pressureDropThreshold = pressureDropThreshold;
      }

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public double equilibrationDuration
      {
        get => _equilibrationDuration;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public double leakCheckDuration
      {
        get => _leakCheckDuration;
      }

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public double pressurizationDuration
      {
        get => _pressurizationDuration;
      }

      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public double pressureDropThreshold
      {
        get => _pressureDropThreshold;
      }

      /// <summary>
      /// Structured printing of all four fields.
      /// </summary>
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LeakCheckIntrumentParameters, string>>(
          new PrintfFormat<FSharpFunc<LeakCheckIntrumentParameters, string>, Unit,
            string, string, LeakCheckIntrumentParameters>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders by equilibrationDuration using the generic comparer and, only on a tie, passes both
      /// records to CompareInstrumentParametersTail.
      /// </summary>
      public int CompareTo(LeakCheckIntrumentParameters obj)
      {
        if (obj != null)
        {
          // Comparing through the generic comparer rather than with < and > is what lets the
          // comparer decide how NaN orders.
          int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic
            (LanguagePrimitives.GenericComparer, _equilibrationDuration, obj._equilibrationDuration);
          // A non-zero result is returned at once, so the remaining fields matter only when the
          // first values are equal.
          return num == 0
            ? CompareInstrumentParametersTail(this, obj, null)
            : num;
        }
        // A null argument sorts below any value.
        return 1;
      }

      public int CompareTo(object obj)
      {
        // A null argument yields 1; a non-null argument of another type throws from the cast.
        return CompareTo((LeakCheckIntrumentParameters) obj);
      }

      /// <summary>
      /// Same ordering as the typed overload, with comp used both for the first field and for the
      /// tail comparison.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        LeakCheckIntrumentParameters intrumentParameters = (LeakCheckIntrumentParameters) obj;
        if (intrumentParameters != null)
        {
          int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic
            (comp, _equilibrationDuration, intrumentParameters._equilibrationDuration);
          return num == 0
            ? CompareInstrumentParametersTailWith(comp, this, intrumentParameters, null)
            : num;
        }
        return 1;
      }

      /// <summary>
      /// Folds the field hashes from the last declared field to the first, starting at 0. The
      /// pressureDropThreshold step mixes 0 + 0 = 0, and equilibrationDuration is mixed in at the
      /// final step.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        var num = 0;
        // Each step adds the constant, the field hash and (num << 6) + (num >> 2), so earlier
        // steps spread into later ones.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic
          (comp, _pressureDropThreshold) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic
          (comp, _pressurizationDuration) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic
          (comp, _leakCheckDuration) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic
          (comp, _equilibrationDuration) + ((num << 6) + (num >> 2)));
        return num;
      }

      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Uses ==, under which NaN is never equal to NaN, so a record holding NaN is not equal to
      /// itself on this path.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        return obj is LeakCheckIntrumentParameters leakCheckIntrumentParameters &&
               _equilibrationDuration == leakCheckIntrumentParameters._equilibrationDuration &&
               _leakCheckDuration == leakCheckIntrumentParameters._leakCheckDuration &&
               _pressurizationDuration == leakCheckIntrumentParameters._pressurizationDuration &&
               _pressureDropThreshold == leakCheckIntrumentParameters._pressureDropThreshold;
      }

      /// <summary>
      /// Builds a fresh record on every read, so callers never share an instance.
      /// </summary>
      public static LeakCheckIntrumentParameters defaultInstrumentParameters
      {
        get
        {
          // The four literals go to the constructor by position: equilibrationDuration 5.0,
          // leakCheckDuration 30.0, pressurizationDuration 300.0 and pressureDropThreshold 0.05.
          double d0 = 5.0;
          double d1 = 30.0;
          double d2 = 300.0;
          double d3 = 0.050000000000000003;
          return new LeakCheckIntrumentParameters(d0, d1, d2, d3);
        }
      }

      /// <summary>
      /// Typed equality rejects null and then delegates the field checks to EquamidaTecParameters
      /// with a null comparer.
      /// </summary>
      public bool Equals(LeakCheckIntrumentParameters obj)
      {
        if (obj != null)
          return EquamidaTecParameters(this, obj, null);
        return false;
      }

      public sealed override bool Equals(object obj)
      {
        // Arguments of any other type are unequal.
        return obj is LeakCheckIntrumentParameters intrumentParameters && Equals(intrumentParameters);
      }
    }

    /// <summary>
    /// Measurements kept for a finished check: the starting and ending pressure, the percent change
    /// and when it was taken. All four are stored as passed, and percentChange is not derived from
    /// the pressures here.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class LeakCheckResultData :
      IEquatable<LeakCheckResultData>,
      IStructuralEquatable,
      IComparable<LeakCheckResultData>,
      IComparable,
      IStructuralComparable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly double _startPressure;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly double _endPressure;

      /// <summary>
      /// Stored as given; no check ties it to the two pressures.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly double _percentChange;

      /// <summary>
      /// Compared with DateTime equality, which looks at ticks only, so two timestamps with the
      /// same ticks but different Kind count as equal.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly DateTime _timestamp;

      /// <summary>
      /// Performs no validation; any pressures, including zero or NaN, are accepted.
      /// </summary>
      public LeakCheckResultData(double startPressure, double endPressure, double percentChange, DateTime timestamp)
      {
        _startPressure = startPressure;
        _endPressure = endPressure;
        _percentChange = percentChange;
        _timestamp = timestamp;
      }

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public double startPressure
      {
        get => _startPressure;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public double endPressure
      {
        get => _endPressure;
      }

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public double percentChange
      {
        get => _percentChange;
      }

      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public DateTime timestamp
      {
        get => _timestamp;
      }

      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LeakCheckResultData, string>>(
          new PrintfFormat<FSharpFunc<LeakCheckResultData, string>, Unit, string,
            string, LeakCheckResultData>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders by startPressure first and, on a tie, passes both records to CompareResultDataTail
      /// for the later fields.
      /// </summary>
      public int CompareTo(LeakCheckResultData obj)
      {
        if (obj != null)
        {
          // The generic comparer is used for the double so that NaN is given a defined place in
          // the order.
          int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic
            (LanguagePrimitives.GenericComparer, _startPressure, obj._startPressure);
          return num == 0
            ? CompareResultDataTail(this, obj, null)
            : num;
        }
        // A null argument sorts below any value.
        return 1;
      }

      public int CompareTo(object obj)
      {
        // A null argument yields 1; a non-null argument of another type throws from the cast.
        return CompareTo((LeakCheckResultData) obj);
      }

      /// <summary>
      /// Same ordering as the typed overload, with the caller's comparer passed to the tail
      /// comparison.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        LeakCheckResultData leakCheckResultData = (LeakCheckResultData) obj;
        if (leakCheckResultData != null)
        {
          int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic
            (comp, _startPressure, leakCheckResultData._startPressure);
          return num == 0
            ? CompareResultDataTailWith(comp, this, leakCheckResultData, null)
            : num;
        }
        return 1;
      }

      /// <summary>
      /// Hashes the fields from timestamp back to startPressure, starting at 0, with the same
      /// mixing step as the other records.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        var num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic
          (comp, _timestamp) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic
          (comp, _percentChange) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic
          (comp, _endPressure) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic
          (comp, _startPressure) + ((num << 6) + (num >> 2)));
        return num;
      }

      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Doubles compare with ==, so a record holding NaN is unequal to itself on this path; the
      /// timestamp compares by ticks.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        return obj is LeakCheckResultData leakCheckResultData &&
               _startPressure == leakCheckResultData._startPressure &&
               _endPressure == leakCheckResultData._endPressure &&
               _percentChange == leakCheckResultData._percentChange &&
               DateTime.Equals(_timestamp, leakCheckResultData._timestamp);
      }

      /// <summary>
      /// Delegates the whole comparison, including any null handling, to EqualsResultData with a
      /// null comparer.
      /// </summary>
      public bool Equals(LeakCheckResultData obj)
      {
        return EqualsResultData(this, obj, null);
      }

      public sealed override bool Equals(object obj)
      {
        // Arguments of any other type are unequal.
        return obj is LeakCheckResultData leakCheckResultData && Equals(leakCheckResultData);
      }
    }

    /// <summary>
    /// Snapshot of a leak check that is still running: its progress plus the starting and current
    /// pressure. It travels inside the RunningLeakCheck message.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class LeakCheckData :
      IEquatable<LeakCheckData>,
      IStructuralEquatable,
      IComparable<LeakCheckData>,
      IComparable,
      IStructuralComparable
    {
      /// <summary>
      /// Stored as given; nothing here keeps it within any range.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly double _progress;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly double _startingPressure;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly double _currentPressure;

      /// <summary>
      /// Stores the three values unchanged.
      /// </summary>
      public LeakCheckData(double progress, double startingPressure, double currentPressure)
      {
        _progress = progress;
        _startingPressure = startingPressure;
        _currentPressure = currentPressure;
      }

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public double progress
      {
        get => _progress;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public double startingPressure
      {
        get => _startingPressure;
      }

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public double currentPressure
      {
        get => _currentPressure;
      }

      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LeakCheckData, string>>(new
          PrintfFormat<FSharpFunc<LeakCheckData, string>, Unit, string, string, LeakCheckData>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Ordering is fully delegated to CompareLeakCheckData once the argument is known to be
      /// non-null.
      /// </summary>
      public int CompareTo(LeakCheckData obj)
      {
        if (obj != null)
          return CompareLeakCheckData(this, obj, null);
        // A null argument sorts below any value.
        return 1;
      }

      public int CompareTo(object obj)
      {
        return CompareTo((LeakCheckData) obj);
      }

      /// <summary>
      /// The cast runs before the null check, so a wrong type throws while null returns 1.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        LeakCheckData leakCheckData = (LeakCheckData) obj;
        if (leakCheckData != null)
          return CompareLeakCheckDataWith(comp, this, leakCheckData, null);
        return 1;
      }

      /// <summary>
      /// Folds currentPressure, then startingPressure, then progress into a running hash that
      /// starts at 0.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        var num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic
          (comp, _currentPressure) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic
          (comp, _startingPressure) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic
          (comp, _progress) + ((num << 6) + (num >> 2)));
        return num;
      }

      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Uses ==, so two snapshots that both hold NaN in a field are unequal here.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        return obj is LeakCheckData leakCheckData && _progress == leakCheckData._progress &&
               _startingPressure == leakCheckData._startingPressure && _currentPressure == leakCheckData._currentPressure;
      }

      /// <summary>
      /// Uses double.Equals, which treats NaN as equal to NaN, so this typed path can call two
      /// snapshots equal that the comparer path above calls unequal.
      /// </summary>
      public bool Equals(LeakCheckData obj)
      {
        if (obj != null)
          return
            _progress.Equals(obj._progress) &&
            _startingPressure.Equals(obj._startingPressure) &&
            _currentPressure.Equals(obj._currentPressure);
        return false;
      }

      public sealed override bool Equals(object obj)
      {
        // Arguments of any other type are unequal.
        return obj is LeakCheckData leakCheckData && Equals(leakCheckData);
      }
    }

    /// <summary>
    /// Messages a leak check emits as it advances: a wait for a valid cuvette, progress values for
    /// pressurization, thermal equilibration and flushing, running snapshots, the outcome,
    /// completion and failure. Tags run from 0 to 7, and WaitForValidCuvette (0) and
    /// FinishedLeakCheck (6) have no payload.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public class LeakCheckMsg :
      IEquatable<LeakCheckMsg>,
      IStructuralEquatable,
      IComparable<LeakCheckMsg>,
      IComparable,
      IStructuralComparable
    {
      /// <summary>
      /// Tag 1, carrying a single double progress value.
      /// </summary>
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class PressurizationProgress :
        LeakCheckMsg
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly double item;

        [DebuggerNonUserCode]
        internal PressurizationProgress(double item) : base(1)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public double Item
        {
          [DebuggerNonUserCode]
          get => item;
        }
      }

      /// <summary>
      /// Tag 2, carrying a single double progress value like tag 1; the tag alone tells the two
      /// phases apart.
      /// </summary>
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class ThermalEquilibrationProgress :
        LeakCheckMsg
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly double item;

        [DebuggerNonUserCode]
        internal ThermalEquilibrationProgress(double item) : base(2)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public double Item
        {
          [DebuggerNonUserCode]
          get => item;
        }
      }

      /// <summary>
      /// Tag 3, carrying a LeakCheckData snapshot; comparison, hashing and equality defer to that
      /// record.
      /// </summary>
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class RunningLeakCheck :
        LeakCheckMsg
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly LeakCheckData item;

        [DebuggerNonUserCode]
        internal RunningLeakCheck(LeakCheckData item) : base(3)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public LeakCheckData Item
        {
          [DebuggerNonUserCode]
          get => item;
        }
      }

      /// <summary>
      /// Tag 4, carrying a single double progress value.
      /// </summary>
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class FlushProgress :
        LeakCheckMsg
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly double item;

        [DebuggerNonUserCode]
        internal FlushProgress(double item) : base(4)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public double Item
        {
          [DebuggerNonUserCode]
          get => item;
        }
      }

      /// <summary>
      /// Tag 5, carrying the LeakCheckResult outcome; when both messages are tag 5, ordering uses
      /// the outcome's own tag-first order.
      /// </summary>
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class GotLeakCheck :
        LeakCheckMsg
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly LeakCheckResult item;

        [DebuggerNonUserCode]
        internal GotLeakCheck(LeakCheckResult item) : base(5)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        [DebuggerNonUserCode]
        public LeakCheckResult Item
        {
          [DebuggerNonUserCode]
          get => item;
        }
      }

      /// <summary>
      /// Tag 7, carrying the LeakCheckError that stopped the check; the payload-less
      /// FinishedLeakCheck holds tag 6 between GotLeakCheck and this case.
      /// </summary>
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class Failure :
        LeakCheckMsg
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly LeakCheckError item;

        [DebuggerNonUserCode]
        internal Failure(LeakCheckError item) : base(7)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        [DebuggerNonUserCode]
        public LeakCheckError Item
        {
          [DebuggerNonUserCode]
          get => item;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;

      /// <summary>
      /// The two payload-less messages are single shared instances, so every WaitForValidCuvette
      /// value is the same object.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly LeakCheckMsg _unique_WaitForValidCuvette = new LeakCheckMsg(0);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly LeakCheckMsg _unique_FinishedLeakCheck = new LeakCheckMsg(6);

      /// <summary>
      /// Internal, so messages come only from the static properties and the New* factories.
      /// </summary>
      [DebuggerNonUserCode]
      internal LeakCheckMsg(int _tag)
      {
        this._tag = _tag;
      }

      /// <summary>
      /// Returns the shared instance with tag 0; it sorts before every other message.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never),
       DebuggerNonUserCode]
      public static LeakCheckMsg WaitForValidCuvette
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        get => _unique_WaitForValidCuvette;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsWaitForValidCuvette
      {
        [DebuggerNonUserCode]
        get => Tag == 0;
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      public static LeakCheckMsg NewPressurizationProgress(double item) => new PressurizationProgress(item);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsPressurizationProgress
      {
        [DebuggerNonUserCode]
        get => Tag == 1;
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      public static LeakCheckMsg NewThermalEquilibrationProgress(double item) => new ThermalEquilibrationProgress(item);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsThermalEquilibrationProgress
      {
        [DebuggerNonUserCode]
        get => Tag == 2;
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
      public static LeakCheckMsg NewRunningLeakCheck(LeakCheckData item) => new RunningLeakCheck(item);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsRunningLeakCheck
      {
        [DebuggerNonUserCode]
        get => Tag == 3;
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
      public static LeakCheckMsg NewFlushProgress(double item) => new FlushProgress(item);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsFlushProgress
      {
        [DebuggerNonUserCode]
        get => Tag == 4;
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
      public static LeakCheckMsg NewGotLeakCheck(LeakCheckResult item) => new GotLeakCheck(item);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsGotLeakCheck
      {
        [DebuggerNonUserCode]
        get => Tag == 5;
      }

      /// <summary>
      /// Returns the shared instance with tag 6.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never),
       DebuggerNonUserCode]
      public static LeakCheckMsg FinishedLeakCheck
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
        get => _unique_FinishedLeakCheck;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsFinishedLeakCheck
      {
        [DebuggerNonUserCode]
        get => Tag == 6;
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
      public static LeakCheckMsg NewFailure(LeakCheckError item) => new Failure(item);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsFailure
      {
        [DebuggerNonUserCode]
        get => Tag == 7;
      }

      /// <summary>Returns the integer tag for this union value</summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag
      {
        [DebuggerNonUserCode]
        get => _tag;
      }

      /// <summary>Used for debugging output</summary>
      [SpecialName, DebuggerNonUserCode]
      internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LeakCheckMsg, string>>(
        new PrintfFormat<FSharpFunc<LeakCheckMsg, string>, Unit,
          string, string, string>("%+0.8A")).Invoke(this);

      /// <summary>Prints the value using the structured representation.</summary>
      public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LeakCheckMsg, string>>(
        new PrintfFormat<FSharpFunc<LeakCheckMsg, string>, Unit,
          string, string, LeakCheckMsg>("%+A")).Invoke(this);

      /// <summary>
      /// Orders messages by tag first and then, for cases with a payload, by payload; for example,
      /// a FlushProgress of 0.2 sorts before one of 0.7.
      /// </summary>
      public int CompareTo(LeakCheckMsg obj)
      {
        if (obj != null)
        {
          int num1 = _tag;
          int num2 = obj._tag;
          if (num1 == num2)
          {
            // The library's generic comparer is used for the double payloads and passed down into
            // the nested records and unions.
            IComparer comparer = LanguagePrimitives.GenericComparer;
            // The default branch covers tags 0 and 6, which have no payload, so two such messages
            // with the same tag compare as 0.
            return Tag switch
            {
              1 => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comparer,
                ((PressurizationProgress) this).item, ((PressurizationProgress) obj).item),
              2 => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comparer,
                ((ThermalEquilibrationProgress) this).item, ((ThermalEquilibrationProgress) obj).item),
              3 => ((RunningLeakCheck) this).item.CompareTo((object) ((RunningLeakCheck) obj).item, comparer),
              4 => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comparer,
                ((FlushProgress) this).item, ((FlushProgress) obj).item),
              5 => ((GotLeakCheck) this).item.CompareTo((object) ((GotLeakCheck) obj).item, comparer),
              7 => ((Failure) this).item.CompareTo((object) ((Failure) obj).item, comparer),
              _ => 0
            };
          }
          // Between cases the tag difference decides; for example, RunningLeakCheck (3) against
          // Failure (7) gives -4.
          return num1 - num2;
        }
        // A null argument sorts below any message.
        return 1;
      }

      /// <summary>
      /// A null argument yields 1; a non-null argument of another type throws from the cast.
      /// </summary>
      public int CompareTo(object obj) => CompareTo((LeakCheckMsg) obj);

      /// <summary>
      /// Same ordering as the typed overload, with the caller's comparer used for the doubles and
      /// passed into nested payloads.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        LeakCheckMsg source = (LeakCheckMsg) obj;
        if (source != null)
        {
          int num1 = _tag;
          int num2 = source._tag;
          if (num1 == num2)
            return Tag switch
            {
              1 => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp,
                ((PressurizationProgress) this).item, ((PressurizationProgress) source).item),
              2 => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp,
                ((ThermalEquilibrationProgress) this).item, ((ThermalEquilibrationProgress) source).item),
              3 => ((RunningLeakCheck) this).item.CompareTo((object) ((RunningLeakCheck) source).item, comp),
              4 => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp,
                ((FlushProgress) this).item, ((FlushProgress) source).item),
              5 => ((GotLeakCheck) this).item.CompareTo((object) ((GotLeakCheck) source).item, comp),
              7 => ((Failure) this).item.CompareTo((object) ((Failure) source).item, comp),
              _ => 0
            };
          return num1 - num2;
        }
        return 1;
      }

      /// <summary>
      /// Payload cases seed the hash with their tag and mix in the payload hash; payload-less cases
      /// return the bare tag, 0 or 6.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        int num;
        switch (Tag)
        {
          case 1:
            num = 1;
            // For tag 1 the tag mix is (1 << 6) + (1 >> 2) = 64, added to the constant and the
            // hash of the double.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic
              (comp, ((PressurizationProgress) this).item) + ((num << 6) + (num >> 2)));
            return num;
          case 2:
            num = 2;
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic
              (comp, ((ThermalEquilibrationProgress) this).item) + ((num << 6) + (num >> 2)));
            return num;
          case 3:
            num = 3;
            // For tag 3 the tag mix is 192; the snapshot's own comparer-based hash supplies the
            // payload part.
            num = -1640531527 + (((RunningLeakCheck) this).item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            return num;
          case 4:
            num = 4;
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic
              (comp, ((FlushProgress) this).item) + ((num << 6) + (num >> 2)));
            return num;
          case 5:
            num = 5;
            // For tag 5 the tag mix is (5 << 6) + (5 >> 2) = 320 + 1 = 321.
            num = -1640531527 + (((GotLeakCheck) this).item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            return num;
          case 7:
            num = 7;
            // For tag 7 the tag mix is 448 + 1 = 449, and the error's hash is itself tag-based.
            num = -1640531527 + (((Failure) this).item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            return num;
          default:
            // Reached only for tags 0 and 6.
            return _tag;
        }
      }

      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Any non-LeakCheckMsg argument, including null, is unequal.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (!(obj is LeakCheckMsg leakCheckMsg))
          return false;
        int num1 = _tag;
        int num2 = leakCheckMsg._tag;
        // The double payloads compare with ==, so progress values of NaN are unequal on this path,
        // while nested payloads use their comparer-based Equals.
        if (num1 == num2)
          return Tag switch
          {
            1 => ((PressurizationProgress) this).item == ((PressurizationProgress) leakCheckMsg).item,
            2 => ((ThermalEquilibrationProgress) this).item == ((ThermalEquilibrationProgress) leakCheckMsg).item,
            3 => ((RunningLeakCheck) this).item.Equals((object) ((RunningLeakCheck) leakCheckMsg).item, comp),
            4 => ((FlushProgress) this).item == ((FlushProgress) leakCheckMsg).item,
            5 => ((GotLeakCheck) this).item.Equals((object) ((GotLeakCheck) leakCheckMsg).item, comp),
            7 => ((Failure) this).item.Equals((object) ((Failure) leakCheckMsg).item, comp),
            _ => true
          };
        return false;
      }

      /// <summary>
      /// Typed equality uses double.Equals for progress values, under which NaN equals NaN, and the
      /// typed Equals of the nested payloads.
      /// </summary>
      public bool Equals(LeakCheckMsg obj)
      {
        if (obj != null)
        {
          int num1 = _tag;
          int num2 = obj._tag;
          if (num1 == num2)
            return Tag switch
            {
              1 => ((PressurizationProgress) this).item.Equals(((PressurizationProgress) obj).item),
              2 => ((ThermalEquilibrationProgress) this).item.Equals(((ThermalEquilibrationProgress) obj).item),
              3 => ((RunningLeakCheck) this).item.Equals(((RunningLeakCheck) obj).item),
              4 => ((FlushProgress) this).item.Equals(((FlushProgress) obj).item),
              5 => ((GotLeakCheck) this).item.Equals(((GotLeakCheck) obj).item),
              7 => ((Failure) this).item.Equals(((Failure) obj).item),
              _ => true
            };
          // Different tags are unequal whatever the payload.
          return false;
        }
        return false;
      }

      public sealed override bool Equals(object obj)
      {
        return obj is LeakCheckMsg leakCheckMsg && Equals(leakCheckMsg);
      }
    }

    /// <summary>
    /// Wraps a single LeakCheckResult; its ordering, hashing and equality all forward to the
    /// wrapped result.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class LeakCheckCollectionResult :
      IEquatable<LeakCheckCollectionResult>,
      IStructuralEquatable,
      IComparable<LeakCheckCollectionResult>,
      IComparable,
      IStructuralComparable
    {
      /// <summary>
      /// The wrapped outcome; every member below reads it without a null check, so a null here
      /// would make them throw.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal LeakCheckResult _data;

      public LeakCheckCollectionResult(LeakCheckResult data)
      {
        _data = data;
      }

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public LeakCheckResult data
      {
        get => _data;
      }

      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LeakCheckCollectionResult, string>>(new
          PrintfFormat<FSharpFunc<LeakCheckCollectionResult, string>, Unit, string, string, LeakCheckCollectionResult>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Forwards to the wrapped result's ordering with the generic comparer, so the order follows
      /// the result's case tag and then its data.
      /// </summary>
      public int CompareTo(LeakCheckCollectionResult obj)
      {
        if (obj != null)
          return _data.CompareTo((object) obj._data, LanguagePrimitives.GenericComparer);
        return 1;
      }

      /// <summary>
      /// A null argument yields 1; a non-null argument of another type throws from the cast.
      /// </summary>
      public int CompareTo(object obj)
      {
        return CompareTo((LeakCheckCollectionResult) obj);
      }

      /// <summary>
      /// Forwards the caller's comparer to the wrapped result.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        LeakCheckCollectionResult collectionResult = (LeakCheckCollectionResult) obj;
        if (collectionResult != null)
          return _data.CompareTo((object) collectionResult._data, comp);
        return 1;
      }

      /// <summary>
      /// With a single field and a start of 0, the mix is 0, so the hash is the constant plus the
      /// wrapped result's hash.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        int num = 0;
        num = -1640531527 + (_data.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        return num;
      }

      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Arguments of any other type are unequal; otherwise the decision belongs to the wrapped
      /// result's comparer-based equality.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        return obj is LeakCheckCollectionResult collectionResult && _data.Equals((object) collectionResult._data, comp);
      }

      /// <summary>
      /// Typed equality forwards to the wrapped result's typed Equals, which rejects a null
      /// counterpart.
      /// </summary>
      public bool Equals(LeakCheckCollectionResult obj)
      {
        if (obj != null)
          return _data.Equals(obj._data);
        return false;
      }

      public sealed override bool Equals(object obj)
      {
        return obj is LeakCheckCollectionResult collectionResult && Equals(collectionResult);
      }
    }

    /// <summary>
    /// Structural hash of LeakCheckParameters, folding the fields from _instrumentType back to _id,
    /// starting at 0, so _id is mixed in last.
    /// </summary>
    internal static int HashParameters(IEqualityComparer comp, LeakCheckParameters @this)
    {
      int num = 0;
      // The instrument type supplies its own comparer-aware hash.
      num = -1640531527 + (@this._instrumentType.GetHashCode(comp) + ((num << 6) + (num >> 2)));
      // The actor references are hashed through the library's generic hash with the caller's
      // comparer.
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic
        (comp, @this._state) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic
        (comp, @this._calculation) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic
        (comp, @this._dataPub) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic
        (comp, @this._data) + ((num << 6) + (num >> 2)));
      // The actions value supplies its own comparer-aware hash.
      num = -1640531527 + (@this._actions.GetHashCode(comp) + ((num << 6) + (num >> 2)));
      int num1 = -1640531527;
      string id = @this._id;
      // A null id hashes as 0 instead of throwing, and the comparer is not used for the text.
      int num2 = id == null ? 0 : id.GetHashCode();
      num = num1 + (num2 + ((num << 6) + (num >> 2)));
      return num;
    }

    /// <summary>
    /// Structural equality of LeakCheckParameters with a caller-supplied comparer. It checks the id
    /// ordinally and the actions through comp, then each actor reference and the instrument type,
    /// stopping at the first difference. A non-LeakCheckParameters argument, including null, gives
    /// false.
    /// </summary>
    internal static bool EqualsParameters(LeakCheckParameters @this, object obj, IEqualityComparer comp)
    {
      return obj is LeakCheckParameters leakCheckParameters && (string.Equals(@this._id, leakCheckParameters._id) &&
                                                                @this._actions.Equals((object) leakCheckParameters._actions, comp)) &&
             LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic
               (comp, @this._data, leakCheckParameters._data) &&
             LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic
               (comp, @this._dataPub, leakCheckParameters._dataPub) &&
             LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic
               (comp, @this._calculation, leakCheckParameters._calculation) &&
             LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic
               (comp, @this._state, leakCheckParameters._state) &&
             @this._instrumentType.Equals((object) leakCheckParameters._instrumentType, comp);
    }
  }
}
