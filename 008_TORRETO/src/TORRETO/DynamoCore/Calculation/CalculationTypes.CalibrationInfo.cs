/*
 * Defines the data carried into and out of a cuvette calibration calculation, plus a small record
 * used by test calculations. CalibrationResult is a two-case type, CalibrationConstant or
 * SolventOffset, where each case wraps an F# Result holding either a double or a CalculationError.
 * Two CalibrationResult values are equal only when they are the same case and their wrapped
 * Results are equal. CalibrationInfo bundles a wavelength, the solvent-level and material-level
 * data arrays, a despiking level and the actor that should receive a
 * CalculationResultMsg<CalibrationResult>; it supports equality, hashing and an ordering led by
 * wavelength. TestCalcs.Info bundles a Barrier, a string result and a receiving actor, and
 * supports equality and hashing only.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Calculation
{
    public static partial class CalculationTypes
    {
        /// <summary>Cuvette calibration calculation types.</summary>
        public static partial class Cuvette
        {
            /// <summary>Classification for the type of calibration result that is received.</summary>
            public abstract partial class CalibrationResult : IEquatable<CalibrationResult>, IStructuralEquatable
            {
                /// <summary>
                /// Comparer-aware equality. It returns false for null, for an object that is not a
                /// CalibrationResult, and for a case mismatch. Otherwise it compares the two
                /// wrapped Results, passing comp down to them.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    var other = obj as CalibrationResult;
                    if (other == null)
                    {
                        return false;
                    }

                    // The case is reduced to a single flag. When the flags are equal, the casts
                    // below can assume the other side is the same case as this one.
                    bool thisIsOffset = this is SolventOffset;
                    bool otherIsOffset = other is SolventOffset;
                    if (thisIsOffset != otherIsOffset)
                    {
                        return false;
                    }

                    FSharpResult<double, CalculationError> left, right;
                    if (this is CalibrationConstant constant)
                    {
                        left = constant.item;
                        right = ((CalibrationConstant)other).item;
                        // The cast to object selects the Equals(object, IEqualityComparer)
                        // overload, so comp is also used for the wrapped values.
                        return left.Equals((object)right, comp);
                    }

                    left = ((SolventOffset)this).item;
                    right = ((SolventOffset)other).item;
                    return left.Equals((object)right, comp);
                }

                /// <summary>
                /// Typed equality, reached from Equals(object). It makes the same null and case
                /// checks as above, then applies F# generic equality to the wrapped Results with no
                /// outside comparer.
                /// </summary>
                public bool Equals(CalibrationResult obj)
                {
                    if (obj == null)
                    {
                        return false;
                    }

                    bool thisIsOffset = this is SolventOffset;
                    bool otherIsOffset = obj is SolventOffset;
                    if (thisIsOffset != otherIsOffset)
                    {
                        return false;
                    }

                    if (this is CalibrationConstant constant)
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(
                            constant.item, ((CalibrationConstant)obj).item);
                    }

                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(
                        ((SolventOffset)this).item, ((SolventOffset)obj).item);
                }

                /// <summary>
                /// Sealed, so subclasses cannot replace it. Any CalibrationResult goes to the typed
                /// Equals; anything else, null included, gives false.
                /// </summary>
                public sealed override bool Equals(object obj)
                {
                    var other = obj as CalibrationResult;
                    if (other != null)
                    {
                        return Equals(other);
                    }
                    return false;
                }

                /// <summary>Tag that the calibration is a calibration constant type.</summary>
                [Serializable]
                public class CalibrationConstant : CalibrationResult
                {
                    /// <summary>
                    /// The wrapped outcome: Ok carries a double and Error carries a
                    /// CalculationError. Both Equals overloads read this field directly.
                    /// </summary>
                    internal readonly FSharpResult<double, CalculationError> item;

                    /// <summary>
                    /// The constructor is internal, so instances can only be created inside this
                    /// assembly.
                    /// </summary>
                    internal CalibrationConstant(FSharpResult<double, CalculationError> item)
                    {
                        this.item = item;
                    }

                    /// <summary>
                    /// Variant 0, field 0 ties this property to the single field of the first case
                    /// for F# reflection and printing.
                    /// </summary>
                    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                    public FSharpResult<double, CalculationError> Item
                    {
                        get { return item; }
                    }
                }

                /// <summary>Tag that the calibration is a solvent offset.</summary>
                [Serializable]
                public class SolventOffset : CalibrationResult
                {
                    /// <summary>
                    /// This has the same shape as CalibrationConstant.item. The two cases differ
                    /// only in their type, and that type is what the equality flag tests.
                    /// </summary>
                    internal readonly FSharpResult<double, CalculationError> item;

                    internal SolventOffset(FSharpResult<double, CalculationError> item)
                    {
                        this.item = item;
                    }

                    /// <summary>
                    /// Variant number 1 marks this as the second case of the union for F#
                    /// reflection.
                    /// </summary>
                    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                    public FSharpResult<double, CalculationError> Item
                    {
                        get { return item; }
                    }
                }
            }

            /// <summary>Required calibration information to calibrate a cuvette.</summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.RecordType)]
            public sealed class CalibrationInfo : IEquatable<CalibrationInfo>, IStructuralEquatable, IComparable<CalibrationInfo>, IComparable, IStructuralComparable
            {
                /// <summary>
                /// The backing fields are set once by the constructor here. Equals, GetHashCode and
                /// CompareTo read them directly rather than through the properties.
                /// </summary>
                internal double _wavelength;
                /// <summary>
                /// The arrays are stored as passed, not copied. If the caller changes an array
                /// after construction, later equality and hash results change with it.
                /// </summary>
                internal double[] _lsData;
                internal double[] _lmData;
                internal double _despikingLevel;
                /// <summary>
                /// The actor that receives the calculation result. It takes part in equality and
                /// hashing just like the data fields.
                /// </summary>
                internal Akkling.ActorRefs.IActorRef<CalculationResultMsg<CalibrationResult>> _recv;

                [CompilationMapping(SourceConstructFlags.Field, 0)]
                public double wavelength
                {
                    get { return _wavelength; }
                }

                /// <summary>The data at the solvent level.</summary>
                [CompilationMapping(SourceConstructFlags.Field, 1)]
                public double[] lsData
                {
                    get { return _lsData; }
                }

                /// <summary>The data at the material level.</summary>
                [CompilationMapping(SourceConstructFlags.Field, 2)]
                public double[] lmData
                {
                    get { return _lmData; }
                }

                [CompilationMapping(SourceConstructFlags.Field, 3)]
                public double despikingLevel
                {
                    get { return _despikingLevel; }
                }

                [CompilationMapping(SourceConstructFlags.Field, 4)]
                public Akkling.ActorRefs.IActorRef<CalculationResultMsg<CalibrationResult>> recv
                {
                    get { return _recv; }
                }

                /// <summary>
                /// Takes every field positionally, in declaration order. No argument is checked, so
                /// null arrays or a null actor are kept as given.
                /// </summary>
                public CalibrationInfo(double wavelength, double[] lsData, double[] lmData, double despikingLevel,
                    Akkling.ActorRefs.IActorRef<CalculationResultMsg<CalibrationResult>> recv)
                {
                    _wavelength = wavelength;
                    _lsData = lsData;
                    _lmData = lmData;
                    _despikingLevel = despikingLevel;
                    _recv = recv;
                }

                /// <summary>
                /// Formats the record with the F# %+A structured printer, which lists each field
                /// with its value.
                /// </summary>
                public override string ToString()
                {
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CalibrationInfo, string>>(
                        new PrintfFormat<FSharpFunc<CalibrationInfo, string>, Unit, string, string, CalibrationInfo>("%+A"))
                        .Invoke(this);
                }

                /// <summary>
                /// Orders by wavelength first and returns a result from Cuvette.ky only when the
                /// wavelengths tie, passing null as its last argument. Any instance sorts after
                /// null, so x.CompareTo(null) is 1.
                /// </summary>
                public int CompareTo(CalibrationInfo obj)
                {
                    if (obj == null)
                    {
                        return 1;
                    }

                    // Compare on wavelength.
                    double left = _wavelength;
                    double right = obj._wavelength;
                    int result;
                    // Example: comparing 450.0 with 500.0 gives -1 here, and the method returns at
                    // once. If either side is NaN, all three tests are false, so the last branch
                    // defers to F# generic comparison.
                    if (left < right)
                    {
                        result = -1;
                    }
                    else if (left > right)
                    {
                        result = 1;
                    }
                    else if (left == right)
                    {
                        result = 0;
                    }
                    else
                    {
                        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                            LanguagePrimitives.GenericComparer, left, right);
                    }

                    if (result != 0)
                    {
                        return result;
                    }

                    // Otherwise, compare on everything.
                    return Cuvette.ky(this, obj, null);
                }

                /// <summary>
                /// The argument is cast directly, so a non-CalibrationInfo argument throws
                /// InvalidCastException. A null argument reaches the null check and yields 1.
                /// </summary>
                public int CompareTo(object obj)
                {
                    return CompareTo((CalibrationInfo)obj);
                }

                /// <summary>
                /// Comparer-aware ordering with the same wavelength-first rule. Here the NaN
                /// fallback uses the supplied comp, and a tie is passed to Cuvette.kz together with
                /// comp.
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    // The cast throws for an object of another type. A null argument passes
                    // through the cast and makes the method return 1.
                    var other = (CalibrationInfo)obj;
                    if (other == null)
                    {
                        return 1;
                    }

                    // Compare on wavelength.
                    double left = _wavelength;
                    double right = other._wavelength;
                    int result;
                    if (left < right)
                    {
                        result = -1;
                    }
                    else if (left > right)
                    {
                        result = 1;
                    }
                    else if (left == right)
                    {
                        result = 0;
                    }
                    else
                    {
                        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, left, right);
                    }

                    if (result != 0)
                    {
                        return result;
                    }

                    // Otherwise, compare on everything.
                    return Cuvette.kz(comp, this, other, null);
                }

                /// <summary>
                /// Folds the five field hashes in reverse declaration order, from _recv to
                /// _wavelength. Each step adds the field's hash, the running hash shifted left by 6
                /// and right by 2, and a fixed constant. Example: at the first step the running
                /// hash is 0, so both shifts are 0 and the result is the constant plus the hash of
                /// _recv.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    int hash = 0;
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _recv) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _despikingLevel) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _lmData) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _lsData) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _wavelength) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }

                /// <summary>The default hash function for calibration information.</summary>
                public sealed override int GetHashCode()
                {
                    // Delegates to the comparer-aware overload, using the F# default generic
                    // equality comparer.
                    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// Comparer-aware equality. The doubles use plain ==, so a NaN wavelength or
                /// despiking level never matches here, unlike in the typed Equals below. The arrays
                /// and the actor go through comp, and the chain stops at the first mismatch.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    var other = obj as CalibrationInfo;
                    if (other == null)
                    {
                        return false;
                    }

                    return _wavelength == other._wavelength && // Compare wavelengths.
                           LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _lsData, other._lsData) && // Compare the level with solvent.
                           LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _lmData, other._lmData) && // Compare the level with material.
                           _despikingLevel == other._despikingLevel && // Compare the current despiking level.
                           LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _recv, other._recv); // Compare the receive actor.
                }

                /// <summary>
                /// Typed equality. A NaN wavelength or despiking level counts as equal to NaN, and
                /// the arrays and the actor use F# generic equality. The &amp;&amp; chain stops at
                /// the first differing field, checked in declaration order.
                /// </summary>
                public bool Equals(CalibrationInfo obj)
                {
                    if (obj == null)
                    {
                        return false;
                    }

                    return (_wavelength == obj._wavelength || (double.IsNaN(_wavelength) && double.IsNaN(obj._wavelength))) && // Compare wavelengths.
                           LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_lsData, obj._lsData) && // Compare the level with solvent.
                           LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_lmData, obj._lmData) && // Compare the level with material.
                           (_despikingLevel == obj._despikingLevel || (double.IsNaN(_despikingLevel) && double.IsNaN(obj._despikingLevel))) && // Compare the current despiking level.
                           LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_recv, obj._recv); // Compare the receive actor.
                }

                /// <summary>
                /// Sealed. Any CalibrationInfo goes to the typed Equals; anything else, null
                /// included, gives false.
                /// </summary>
                public sealed override bool Equals(object obj)
                {
                    var other = obj as CalibrationInfo;
                    if (other != null)
                    {
                        return Equals(other);
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Holds the input record used by test calculations.
        /// </summary>
        public static class TestCalcs
        {
            /// <summary>
            /// A record of a Barrier, a string result and a receiving actor. Unlike
            /// CalibrationInfo, it has equality and hashing but no ordering.
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.RecordType)]
            public sealed class Info : IEquatable<Info>, IStructuralEquatable
            {
                /// <summary>
                /// System.Threading.Barrier does not override equality, so two Info values match
                /// only when they hold the same Barrier instance.
                /// </summary>
                internal System.Threading.Barrier _barrier;
                internal string _result;
                internal Akkling.ActorRefs.IActorRef<CalculationResultMsg<string>> _recv;

                [CompilationMapping(SourceConstructFlags.Field, 0)]
                public System.Threading.Barrier barrier
                {
                    get { return _barrier; }
                }

                [CompilationMapping(SourceConstructFlags.Field, 1)]
                public string result
                {
                    get { return _result; }
                }

                [CompilationMapping(SourceConstructFlags.Field, 2)]
                public Akkling.ActorRefs.IActorRef<CalculationResultMsg<string>> recv
                {
                    get { return _recv; }
                }

                /// <summary>
                /// Stores all three arguments as given, without checks.
                /// </summary>
                public Info(System.Threading.Barrier barrier, string result,
                    Akkling.ActorRefs.IActorRef<CalculationResultMsg<string>> recv)
                {
                    _barrier = barrier;
                    _result = result;
                    _recv = recv;
                }

                public override string ToString()
                {
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Info, string>>(
                        new PrintfFormat<FSharpFunc<Info, string>, Unit, string, string, Info>("%+A"))
                        .Invoke(this);
                }

                /// <summary>
                /// Uses the same folding scheme as CalibrationInfo, over _recv, _result and
                /// _barrier in that order. A null _result contributes 0 instead of throwing.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    int hash = 0;
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _recv) + ((hash << 6) + (hash >> 2)));
                    // The string's own GetHashCode is called directly rather than through comp, so
                    // the supplied comparer has no effect on this field.
                    int resultHash = _result != null ? _result.GetHashCode() : 0;
                    hash = -1640531527 + (resultHash + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _barrier) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }

                public sealed override int GetHashCode()
                {
                    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// Comparer-aware equality. The string is compared with the static string.Equals,
                /// which is ordinal and treats two nulls as equal, whatever comp is.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    var other = obj as Info;
                    if (other == null)
                    {
                        return false;
                    }

                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _barrier, other._barrier) &&
                           string.Equals(_result, other._result) &&
                           LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _recv, other._recv);
                }

                /// <summary>
                /// Typed equality. It follows the same field order and string rule, and uses F#
                /// generic equality for the Barrier and the actor.
                /// </summary>
                public bool Equals(Info obj)
                {
                    if (obj == null)
                    {
                        return false;
                    }

                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_barrier, obj._barrier) &&
                           string.Equals(_result, obj._result) &&
                           LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_recv, obj._recv);
                }

                /// <summary>
                /// Sealed. Any Info goes to the typed Equals, and null or any other type gives
                /// false.
                /// </summary>
                public sealed override bool Equals(object obj)
                {
                    var other = obj as Info;
                    if (other != null)
                    {
                        return Equals(other);
                    }
                    return false;
                }
            }
        }
    }
}
