/*
 * Holds part of an error union for plate DLS collection: the members for cases 3 through 9, the
 * equality, ordering and hashing that all cases share, the case classes that carry data, and their
 * debugger views. Cases without data come from static fields, so each read gives the same
 * instance. Cases with data are built by the New… factories into subclasses that pass their case
 * number to the base. Compare, equality and hashing all check the integer Tag first and look at
 * fields only when the tags match. The file also starts CalculationProgressState, a second union
 * for calculation progress whose cases without data are likewise single stored instances.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Instrument;
namespace TORRETO.DynamoCore.Collection
{
  public static partial class PlateMeasurementTypes
  {
    public partial class PlateDlsError : IEquatable<PlateDlsError>, IStructuralEquatable, IComparable<PlateDlsError>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Case 3 has no data, so the getter returns the stored instance instead of building one, and
      /// every caller gets the same object.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static PlateDlsError LockoutFailed
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        get
        {
          return _unique_LockoutFailed;
        }
      }
      /// <summary>
      /// Tests the case by its integer tag, not by type, so it matches any value whose Tag is 3.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsLockoutFailed
      {
        [DebuggerNonUserCode] get
        {
          return this.Tag == 3;
        }
      }
      /// <summary>
      /// Case 4 has no data and is returned from a stored instance in the same way as
      /// LockoutFailed.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static PlateDlsError AutoAttenuationFailedError
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        get
        {
          return _unique_AutoAttenuationFailedError;
        }
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsAutoAttenuationFailedError
      {
        [DebuggerNonUserCode] get
        {
          return this.Tag == 4;
        }
      }
      /// <summary>
      /// Builds a new case-5 value on each call, so two calls with equal arguments give distinct
      /// objects that still compare equal through Equals.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
      public static PlateDlsError NewMoveToWellFailed(PlateTypes.WellCount item1, PlateTypes.Position item2)
      {
        return new MoveToWellFailed(item1, item2);
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsMoveToWellFailed
      {
        [DebuggerNonUserCode] get
        {
          return this.Tag == 5;
        }
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static PlateDlsError StageMovedDuringCollection
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
        get
        {
          return _unique_StageMovedDuringCollection;
        }
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsStageMovedDuringCollection
      {
        [DebuggerNonUserCode] get
        {
          return this.Tag == 6;
        }
      }
      /// <summary>
      /// Wraps the target temperature in a new case-7 value; the double is kept exactly as given,
      /// NaN included.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
      public static PlateDlsError NewLowN2Temperature(double _target)
      {
        return new LowN2Temperature(_target);
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsLowN2Temperature
      {
        [DebuggerNonUserCode] get
        {
          return this.Tag == 7;
        }
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static PlateDlsError StateChangedError
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
        get
        {
          return _unique_StateChangedError;
        }
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsStateChangedError
      {
        [DebuggerNonUserCode] get
        {
          return this.Tag == 8;
        }
      }
      /// <summary>
      /// Wraps the message in a case-9 value; a null message is accepted here, and equality and
      /// hashing below handle it.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
      public static PlateDlsError NewWorkflowError(string item)
      {
        return new WorkflowError(item);
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsWorkflowError
      {
        [DebuggerNonUserCode] get
        {
          return this.Tag == 9;
        }
      }
      /// <summary>
      /// Every comparison, equality and hash method in this class switches on this number, so the
      /// tags 3 to 9 used here must stay in step with the case subclasses' base calls.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag
      {
        [DebuggerNonUserCode] get
        {
          return this._tag;
        }
      }
      /// <summary>
      /// Formats the value with the F# structured "%A" printer. The case classes' DebuggerDisplay
      /// attribute points here, so this is the text a debugger shows.
      /// </summary>
      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PlateDlsError, string>>(
          new PrintfFormat<FSharpFunc<PlateDlsError, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }
      /// <summary>
      /// Hands formatting to the collection's own Printing.show, so ToString and the debugger text
      /// can differ.
      /// </summary>
      public override string ToString()
      {
        return TORRETO.DynamoCore.Collection.Printing.show(this);
      }
      /// <summary>
      /// Orders values by case first and by fields second. A null sorts before any instance, and
      /// two nulls compare as 0.
      /// </summary>
      public int CompareTo(PlateDlsError obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int thisTag = this._tag;
            int otherTag = obj._tag;
            if (thisTag == otherTag)
            {
              return PlateMeasurementTypes.CompareCaseFields(this, obj, null);
            }
            // The cases differ, so the tag difference is the result. For example, LockoutFailed
            // (3) against WorkflowError (9) gives 3 − 9 = −6, so earlier cases sort first.
            return thisTag - otherTag;
          }
          return 1;
        }
        if (obj != null)
        {
          return -1;
        }
        return 0;
      }
      /// <summary>
      /// Casts without a type check, so passing an object that is not a PlateDlsError throws
      /// InvalidCastException instead of returning a value.
      /// </summary>
      public int CompareTo(object obj)
      {
        return this.CompareTo((PlateDlsError)obj);
      }
      /// <summary>
      /// Same ordering as the typed overload, but fields of the same case are compared through the
      /// supplied comparer.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        PlateDlsError other = (PlateDlsError)obj;
        if (this != null)
        {
          if (other != null)
          {
            int thisTag = this._tag;
            int otherTag = other._tag;
            if (thisTag == otherTag)
            {
              return PlateMeasurementTypes.CompareCaseFieldsWith(comp, this, other, null);
            }
            return thisTag - otherTag;
          }
          return 1;
        }
        if (other != null)
        {
          return -1;
        }
        return 0;
      }
      /// <summary>
      /// Seeds the hash with the case number and folds in each field with shifts and a fixed
      /// constant. Fields are folded in reverse order: Item2, then Item1.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null)
        {
          int hash = 0;
          switch (this.Tag)
          {
            case 5:
            {
              MoveToWellFailed moveToWellFailed = (MoveToWellFailed)this;
              hash = 5;
              hash = -1640531527 + (moveToWellFailed.item2.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
              hash = -1640531527 + (moveToWellFailed.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
              return hash;
            }
            case 7:
            {
              LowN2Temperature lowN2Temperature = (LowN2Temperature)this;
              hash = 7;
              // Worked example for case 7: the seed 7 gives (7 << 6) + (7 >> 2) = 448 + 1 = 449,
              // so the result is −1640531527 + (hash of target + 449).
              hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, lowN2Temperature._target) + ((hash << 6) + (hash >> 2)));
              return hash;
            }
            case 9:
            {
              WorkflowError workflowError = (WorkflowError)this;
              hash = 9;
              string message = workflowError.item;
              // A null message hashes as 0. With seed 9, (9 << 6) + (9 >> 2) = 578, so
              // WorkflowError(null) hashes to −1640531527 + 578 = −1640530949.
              int messageHash = message == null ? 0 : message.GetHashCode();
              hash = -1640531527 + (messageHash + ((hash << 6) + (hash >> 2)));
              return hash;
            }
            // Cases without fields hash to their tag alone, so LockoutFailed always hashes to 3.
            default:
              return this._tag;
          }
        }
        return 0;
      }
      /// <summary>
      /// Uses F#'s generic equality comparer, so the default hash follows the same per-case rules
      /// as the comparer overload.
      /// </summary>
      public override sealed int GetHashCode()
      {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Returns true only for another PlateDlsError of the same case with equal fields. Any other
      /// type, or null, gives false.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          PlateDlsError other = obj as PlateDlsError;
          if (other != null)
          {
            if (this._tag == other._tag)
            {
              switch (this.Tag)
              {
                case 5:
                {
                  MoveToWellFailed thisCase = (MoveToWellFailed)this;
                  MoveToWellFailed otherCase = (MoveToWellFailed)other;
                  if (thisCase.item1.Equals(otherCase.item1, comp))
                  {
                    return thisCase.item2.Equals(otherCase.item2, comp);
                  }
                  return false;
                }
                case 7:
                {
                  LowN2Temperature thisCase = (LowN2Temperature)this;
                  LowN2Temperature otherCase = (LowN2Temperature)other;
                  // Uses plain == on doubles, so two NaN targets are unequal under this overload.
                  return thisCase._target == otherCase._target;
                }
                case 9:
                {
                  WorkflowError thisCase = (WorkflowError)this;
                  WorkflowError otherCase = (WorkflowError)other;
                  // Ordinal string comparison. Two null messages count as equal, and null against
                  // a non-null message does not.
                  return string.Equals(thisCase.item, otherCase.item);
                }
                default:
                  return true;
              }
            }
            return false;
          }
          return false;
        }
        return obj == null;
      }
      /// <summary>
      /// The typed equality behind IEquatable and the Equals(object) override below. Cases without
      /// fields are equal whenever their tags match.
      /// </summary>
      public bool Equals(PlateDlsError obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            if (this._tag == obj._tag)
            {
              switch (this.Tag)
              {
                case 5:
                {
                  MoveToWellFailed thisCase = (MoveToWellFailed)this;
                  MoveToWellFailed otherCase = (MoveToWellFailed)obj;
                  if (thisCase.item1.Equals(otherCase.item1))
                  {
                    return thisCase.item2.Equals(otherCase.item2);
                  }
                  return false;
                }
                case 7:
                {
                  LowN2Temperature thisCase = (LowN2Temperature)this;
                  LowN2Temperature otherCase = (LowN2Temperature)obj;
                  double thisTarget = thisCase._target;
                  double otherTarget = otherCase._target;
                  if (thisTarget == otherTarget)
                  {
                    return true;
                  }
                  // A double differs from itself only when it is NaN, so two NaN targets count as
                  // equal here, unlike in the comparer overload.
                  if (thisTarget != thisTarget)
                  {
                    return otherTarget != otherTarget;
                  }
                  return false;
                }
                case 9:
                {
                  WorkflowError thisCase = (WorkflowError)this;
                  WorkflowError otherCase = (WorkflowError)obj;
                  return string.Equals(thisCase.item, otherCase.item);
                }
                default:
                  return true;
              }
            }
            return false;
          }
          return false;
        }
        return obj == null;
      }
      /// <summary>
      /// Accepts only PlateDlsError instances; any other type or null returns false before the
      /// typed Equals runs.
      /// </summary>
      public override sealed bool Equals(object obj)
      {
        PlateDlsError other = obj as PlateDlsError;
        if (other != null)
        {
          return this.Equals(other);
        }
        return false;
      }

      /// <summary>
      /// The case-5 value: the well count and the position the failed move was aimed at.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(MoveToWellFailed_DebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class MoveToWellFailed : PlateDlsError
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly PlateTypes.WellCount item1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly PlateTypes.Position item2;
        /// <summary>
        /// Passes the case number 5 to the base, which IsMoveToWellFailed and the switch statements
        /// above rely on.
        /// </summary>
        [DebuggerNonUserCode]
        internal MoveToWellFailed(PlateTypes.WellCount item1, PlateTypes.Position item2)
          : base(5)
        {
          this.item1 = item1;
          this.item2 = item2;
        }
        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        [DebuggerNonUserCode]
        public PlateTypes.WellCount Item1
        {
          [DebuggerNonUserCode] get
          {
            return this.item1;
          }
        }
        [CompilationMapping(SourceConstructFlags.Field, 5, 1)]
        [DebuggerNonUserCode]
        public PlateTypes.Position Item2
        {
          [DebuggerNonUserCode] get
          {
            return this.item2;
          }
        }
      }

      /// <summary>
      /// The case-7 value carrying the target temperature. Its public property is named target in
      /// lower case.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(LowN2Temperature_DebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class LowN2Temperature : PlateDlsError
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly double _target;
        /// <summary>
        /// Uses base tag 7, matching IsLowN2Temperature and the case-7 branches above.
        /// </summary>
        [DebuggerNonUserCode]
        internal LowN2Temperature(double _target)
          : base(7)
        {
          this._target = _target;
        }
        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        [DebuggerNonUserCode]
        public double target
        {
          [DebuggerNonUserCode] get
          {
            return this._target;
          }
        }
      }

      /// <summary>
      /// The case-9 value carrying a free-text message that may be null.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(WorkflowError_DebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class WorkflowError : PlateDlsError
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
        /// <summary>
        /// Uses base tag 9, matching IsWorkflowError and the case-9 branches above.
        /// </summary>
        [DebuggerNonUserCode]
        internal WorkflowError(string item)
          : base(9)
        {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
        [DebuggerNonUserCode]
        public string Item
        {
          [DebuggerNonUserCode] get
          {
            return this.item;
          }
        }
      }

      /// <summary>
      /// Named by MoveToWellFailed's DebuggerTypeProxy attribute, so a debugger shows Item1 and
      /// Item2 through this wrapper. The wrapped fields themselves are hidden from the debugger.
      /// </summary>
      [SpecialName]
      internal class MoveToWellFailed_DebugTypeProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal MoveToWellFailed _obj;
        [DebuggerNonUserCode]
        public MoveToWellFailed_DebugTypeProxy(MoveToWellFailed obj)
        {
          this._obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        [DebuggerNonUserCode]
        public PlateTypes.WellCount Item1
        {
          [DebuggerNonUserCode] get
          {
            return this._obj.item1;
          }
        }
        [CompilationMapping(SourceConstructFlags.Field, 5, 1)]
        [DebuggerNonUserCode]
        public PlateTypes.Position Item2
        {
          [DebuggerNonUserCode] get
          {
            return this._obj.item2;
          }
        }
      }
      /// <summary>
      /// Debugger view for LowN2Temperature that shows only the target value.
      /// </summary>
      [SpecialName]
      internal class LowN2Temperature_DebugTypeProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LowN2Temperature _obj;
        [DebuggerNonUserCode]
        public LowN2Temperature_DebugTypeProxy(LowN2Temperature obj)
        {
          this._obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        [DebuggerNonUserCode]
        public double target
        {
          [DebuggerNonUserCode] get
          {
            return this._obj._target;
          }
        }
      }
      /// <summary>
      /// Debugger view for WorkflowError that shows only the message.
      /// </summary>
      [SpecialName]
      internal class WorkflowError_DebugTypeProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal WorkflowError _obj;
        [DebuggerNonUserCode]
        public WorkflowError_DebugTypeProxy(WorkflowError obj)
        {
          this._obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
        [DebuggerNonUserCode]
        public string Item
        {
          [DebuggerNonUserCode] get
          {
            return this._obj.item;
          }
        }
      }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class CalculationProgressState : IEquatable<CalculationProgressState>, IStructuralEquatable, IComparable<CalculationProgressState>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Cases 0 and 2 have no data, so each is built once here and returned by its static getter.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly CalculationProgressState _unique_StartCalculations = new CalculationProgressState._StartCalculations();
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly CalculationProgressState _unique_CalculationsFinished = new CalculationProgressState._CalculationsFinished();

      /// <summary>
      /// An internal constructor keeps new cases from being added outside this assembly.
      /// </summary>
      [DebuggerNonUserCode]
      internal CalculationProgressState()
      {
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static CalculationProgressState StartCalculations
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        get
        {
          return _unique_StartCalculations;
        }
      }
      /// <summary>
      /// Tests by runtime type, unlike PlateDlsError's tag checks, so only the nested
      /// _StartCalculations class matches.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsStartCalculations
      {
        [DebuggerNonUserCode] get
        {
          return this is CalculationProgressState._StartCalculations;
        }
      }
      /// <summary>
      /// Builds a new StepDone on each call that carries the step count passed in. Nothing here
      /// checks its range.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      public static CalculationProgressState NewStepDone(int _maxNoOfSteps)
      {
        return new CalculationProgressState.StepDone(_maxNoOfSteps);
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsStepDone
      {
        [DebuggerNonUserCode] get
        {
          return this is CalculationProgressState.StepDone;
        }
      }
      /// <summary>
      /// Case 2 is returned from the stored instance, so every CalculationsFinished is the same
      /// object.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static CalculationProgressState CalculationsFinished
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        get
        {
          return _unique_CalculationsFinished;
        }
      }
    }
  }
}
