/*
 * Defines two tagged-union types for a calibration workflow: CalibrationState, whose five cases
 * each carry one value (a double, an int or a CalibrationError), and CalibrationError, whose cases
 * are exposed as static values. Each value records its case in an integer tag. The Is...
 * properties test that tag, and the factory methods and static properties hand out case values.
 * Ordering compares tags first and, only when the tags match, the carried value, so a
 * CalibrationState holding an error falls back on CalibrationError's tag-only ordering. Hashing
 * mixes the tag with the carried value's hash, while CalibrationError's equality, hashing and
 * ordering depend on its tag alone.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Reflection;
using static TORRETO.FablePoc.WebGateway.Shared;

namespace TORRETO.FablePoc.WebGateway {
  public static partial class Shared {
    [CompilationMapping(SourceConstructFlags.SumType)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [Serializable]
    public abstract partial class CalibrationState :
      IEquatable<CalibrationState>, IStructuralEquatable,
      IComparable<CalibrationState>,
      System.IComparable, IStructuralComparable {
      [DebuggerNonUserCode]
      internal CalibrationState(int _tag) {
        this._tag = _tag;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public int Tag {
        get { return _tag; }
      }

      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay() {
        // Uses F# structured printing with "%+0.8A" for the debugger's display of this value,
        // while ToString below uses plain "%+A".
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CalibrationState, string>>(new PrintfFormat<FSharpFunc<CalibrationState, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CalibrationState, string>>(new PrintfFormat<FSharpFunc<CalibrationState, string>, Unit, string, string, CalibrationState>("%+A")).Invoke(this);
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      public static CalibrationState NewWaitingForTempLock(double item) {
        return new CalibrationState.WaitingForTempLock(item);
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsWaitingForTempLock {
        [DebuggerNonUserCode]
        get { return _tag == 0; }
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      public static CalibrationState NewCalibrating(int item) {
        return new CalibrationState.Calibrating(item);
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsCalibrating {
        [DebuggerNonUserCode]
        get { return _tag == 1; }
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      public static CalibrationState NewCalibrationError(Shared.CalibrationError item) {
        return new CalibrationState.CalibrationError(item);
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsCalibrationError {
        [DebuggerNonUserCode]
        get { return _tag == 2; }
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
      public static CalibrationState NewCalibrationFinished(double item) {
        return new CalibrationState.CalibrationFinished(item);
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsCalibrationFinished {
        [DebuggerNonUserCode]
        get { return _tag == 3; }
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
      public static CalibrationState NewSolventOffsetFinished(double item) {
        return new CalibrationState.SolventOffsetFinished(item);
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsSolventOffsetFinished {
        [DebuggerNonUserCode]
        get { return _tag == 4; }
      }

      public int CompareTo(CalibrationState obj) {
        // Passes F#'s generic comparer, which the double comparison below falls back on when a NaN
        // is involved.
        return CompareTo(obj, LanguagePrimitives.GenericComparer);
      }

      public int CompareTo(object obj) {
        // The cast throws InvalidCastException when obj is another type. A null obj casts without
        // error, and the next overload returns 1 for it.
        return CompareTo((CalibrationState)obj);
      }

      public int CompareTo(object obj, IComparer comp) {
        CalibrationState other = (CalibrationState)obj;
        // Any value sorts after null.
        if (other == null) {
          return 1;
        }
        // Different cases order by tag alone, whatever they carry. For example, Calibrating (1)
        // against CalibrationFinished (3) gives 1 - 3 = -2, so callers should test the sign rather
        // than expect -1.
        if (_tag != other._tag) {
          return _tag - other._tag;
        }

        // Orders two doubles with the ordinary operators and reaches the comparer only when all
        // three tests fail, which happens when at least one operand is NaN.
        static int CompareItems(IComparer comparer, double x, double y) {
          if (x < y) {
            return -1;
          }
          if (x > y) {
            return 1;
          }
          if (x == y) {
            return 0;
          }
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comparer, x, y);
        }

        switch (Tag) {
          case 1: {
            int x = ((Calibrating)this).item;
            int y = ((Calibrating)other).item;
            // Yields 1, 0 or -1 without subtracting, which avoids overflow on extreme ints. For
            // example, x = 3 and y = 7 gives 0 - 1 = -1.
            return (x > y ? 1 : 0) - (x < y ? 1 : 0);
          }
          case 2:
            // Equal tags mean other is the same case here. The carried errors are compared by
            // their tags, and that method never reads comp.
            return ((CalibrationError)this).item.CompareTo((object)((CalibrationError)other).item, comp);
          case 3:
            return CompareItems(comp, ((CalibrationFinished)this).item, ((CalibrationFinished)other).item);
          case 4:
            return CompareItems(comp, ((SolventOffsetFinished)this).item, ((SolventOffsetFinished)other).item);
          default:
            // Tag 0, WaitingForTempLock, is handled by the default branch.
            return CompareItems(comp, ((WaitingForTempLock)this).item, ((WaitingForTempLock)other).item);
        }
      }

      public int GetHashCode(IEqualityComparer comp) {
        int seed;
        int itemHash;
        // seed is the case tag and itemHash is the carried value's hash. For Calibrating, the int
        // itself serves as its hash.
        switch (Tag) {
          case 1:
            seed = 1;
            itemHash = ((Calibrating)this).item;
            break;
          case 2:
            seed = 2;
            itemHash = ((CalibrationError)this).item.GetHashCode(comp);
            break;
          case 3:
            seed = 3;
            itemHash = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, ((CalibrationFinished)this).item);
            break;
          case 4:
            seed = 4;
            itemHash = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, ((SolventOffsetFinished)this).item);
            break;
          default:
            seed = 0;
            itemHash = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, ((WaitingForTempLock)this).item);
            break;
        }
        // Mixes seed and item hash with a fixed constant. Example: Calibrating with item 5 has
        // seed 1, so (1 << 6) + (1 >> 2) = 64, and the result is -1640531527 + 5 + 64 =
        // -1640531458. In C#'s default unchecked context, the additions wrap on overflow.
        return -1640531527 + (itemHash + ((seed << 6) + (seed >> 2)));
      }

      public sealed override int GetHashCode() {
        // Uses F#'s generic equality comparer, so this result matches GetHashCode(comp) called
        // with that comparer.
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;
    }

    public sealed partial class CalibrationError : IEquatable<CalibrationError>, IStructuralEquatable, IComparable<CalibrationError>, System.IComparable, IStructuralComparable {
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag {
        // The case numbers shown here run from 3 (NoInstrument) to 11 (CalculationFailed), and
        // comparison and hashing read them directly.
        get { return _tag; }
      }

      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CalibrationError, string>>(new PrintfFormat<FSharpFunc<CalibrationError, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CalibrationError, string>>(new PrintfFormat<FSharpFunc<CalibrationError, string>, Unit, string, string, CalibrationError>("%+A")).Invoke(this);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static CalibrationError NoInstrument {
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        get { return _unique_NoInstrument; }
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsNoInstrument {
        [DebuggerNonUserCode]
        get { return _tag == 3; }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static CalibrationError WorkflowAlreadyRunning {
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        get { return _unique_WorkflowAlreadyRunning; }
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsWorkflowAlreadyRunning {
        [DebuggerNonUserCode]
        get { return _tag == 4; }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static CalibrationError NonCalibratableCuvette {
        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        get { return _unique_NonCalibratableCuvette; }
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsNonCalibratableCuvette {
        [DebuggerNonUserCode]
        get { return _tag == 5; }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static CalibrationError DoorOpen {
        [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
        get { return _unique_DoorOpen; }
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsDoorOpen {
        [DebuggerNonUserCode]
        get { return _tag == 6; }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static CalibrationError NoWavelength {
        [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
        get { return _unique_NoWavelength; }
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsNoWavelength {
        [DebuggerNonUserCode]
        get { return _tag == 7; }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static CalibrationError SlsMissing {
        [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
        get { return _unique_SlsMissing; }
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsSlsMissing {
        [DebuggerNonUserCode]
        get { return _tag == 8; }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static CalibrationError LockoutFailed {
        [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
        get { return _unique_LockoutFailed; }
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsLockoutFailed {
        [DebuggerNonUserCode]
        get { return _tag == 9; }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static CalibrationError CalculationError {
        [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
        get { return _unique_CalculationError; }
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsCalculationError {
        [DebuggerNonUserCode]
        get { return _tag == 10; }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static CalibrationError CalculationFailed {
        [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
        get { return _unique_CalculationFailed; }
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsCalculationFailed {
        [DebuggerNonUserCode]
        get { return _tag == 11; }
      }

      public int CompareTo(CalibrationError obj) {
        // Null sorts first. Otherwise the tag difference orders errors by case number: DoorOpen
        // (6) against NoInstrument (3) gives 6 - 3 = 3.
        if (obj == null) {
          return 1;
        }
        return _tag - obj._tag;
      }

      public int CompareTo(object obj) {
        // The cast throws InvalidCastException for other types, while a null obj reaches the null
        // check above and yields 1.
        return CompareTo((CalibrationError)obj);
      }

      public int CompareTo(object obj, IComparer comp) {
        CalibrationError other = (CalibrationError)obj;
        if (other == null) {
          return 1;
        }
        // comp is never consulted, because errors are ordered by tag alone, exactly like the typed
        // overload.
        return _tag - other._tag;
      }

      public int GetHashCode(IEqualityComparer comp) {
        // The tag itself is the hash, so SlsMissing hashes to 8 under any comparer. This stays
        // consistent with the tag-only Equals below.
        return _tag;
      }

      public sealed override int GetHashCode() {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      public bool Equals(object obj, IEqualityComparer comp) {
        // as yields null for any other type, so the result is false instead of an exception.
        CalibrationError other = obj as CalibrationError;
        return other != null && _tag == other._tag;
      }

      public bool Equals(CalibrationError obj) {
        // Two errors are equal exactly when they are the same case, and null is never equal.
        return obj != null && _tag == obj._tag;
      }

      public sealed override bool Equals(object obj) {
        // Routes matching values to the typed Equals, and anything else, including null, is
        // unequal.
        CalibrationError other = obj as CalibrationError;
        if (other != null) {
          return Equals(other);
        }
        return false;
      }
    }
  }
}
