/*
 * Gives three parameter records value semantics: equality, hashing and ordering, plus text
 * formatting for two of them. ElsMeasurementParameters and NoFieldMeasurementParameters each hold
 * a name, an interval length, an interval count and two receivers. The first also holds an
 * electric-field frequency and an ElsFieldMode. ElsFrequencyInfo holds a start, an increment and a
 * length. Each type has a plain and a comparer-taking form of Equals, GetHashCode and CompareTo,
 * and the two forms differ in how they treat NaN doubles and which comparer reaches nested values.
 * Ordering walks fields in declaration order, while hashing folds them in reverse order.
 */
namespace TORRETO.DynamoCore.Instrument.Control;

using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using static TORRETO.DynamoCore.Instrument.Data.Els;
using static TORRETO.DynamoCore.Instrument.Data.Readings;
using static Akkling.ActorRefs;
using Microsoft.FSharp.Core;

public static partial class InstrumentActions
{
    public sealed partial class ElsMeasurementParameters : IEquatable<ElsMeasurementParameters>, IStructuralEquatable, IComparable<ElsMeasurementParameters>, IComparable, IStructuralComparable {
        /// <summary>
        /// Orders fields lexicographically in declaration order: _name (ordinal,
        /// culture-independent), _intervalLength, _numIntervals, _eFieldFrequency, _eFieldMode, _errorRecv, _dataRecv. The first non-zero result wins, so
        /// this order is part of the sort contract and must match CompareTo(object, IComparer).
        /// </summary>
        public int CompareTo(ElsMeasurementParameters obj) {
            // Null ranks lowest. Null against null gives 0, null against a record gives -1, and a
            // record against null gives 1.
            if (this == null) {
                if (obj == null) {
                    return 0;
                }
                else {
                    return -1;
                }
            }
            else {
                if (obj == null) {
                    return 1;
                }
                else {
                    int num;
                    // The F# generic comparer is consulted only for what the built-in tests cannot
                    // settle: NaN doubles, the mode and the two receivers. The later reassignments
                    // leave it unchanged.
                    IComparer comparer = LanguagePrimitives.GenericComparer;
                    // Ordinal comparison uses UTF-16 code units with no culture rules, so "B"
                    // sorts before "a" (0x42 is below 0x61), and a null name sorts before any
                    // string. Callers should rely only on the sign of the value returned.
                    num = string.CompareOrdinal(_name, obj._name);
                    if (num < 0) {
                        return num;
                    }
                    else {
                        if (num > 0) {
                            return num;
                        }
                        else {
                            comparer = LanguagePrimitives.GenericComparer;
                            int c;
                            // Plain < and > settle every pair of non-NaN values, so 2.5 against
                            // 3.0 gives -1. Equal values, including 0.0 against -0.0, give 0.
                            double num2 = _intervalLength;
                            double y = obj._intervalLength;
                            if (num2 < y) {
                                c = -1;
                            }
                            else if (num2 > y) {
                                c = 1;
                            }
                            else if (num2 == y) {
                                c = 0;
                            }
                            else {
                                // This is reached only when at least one side is NaN, because all
                                // three tests above are then false. The comparer alone decides
                                // where NaN sorts.
                                c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comparer, num2, y);
                            }
                            if (c < 0) {
                                return c;
                            }
                            else {
                                if (c > 0) {
                                    return c;
                                }
                                else {
                                    comparer = LanguagePrimitives.GenericComparer;
                                    int diff;
                                    // _numIntervals is compared as unsigned, so values with the top bit set
                                    // sort above small ones rather than below zero.
                                    uint num3 = (uint)_numIntervals;
                                    uint num4 = (uint)obj._numIntervals;
                                    // For example, a stored -1 reads as 4294967295 here, so it
                                    // ranks above 5.
                                    if (num3 > num4) {
                                        diff = 1;
                                    }
                                    else if (num3 < num4) {
                                        diff = -1;
                                    }
                                    else {
                                        diff = 0;
                                    }
                                    if (diff < 0) {
                                        return diff;
                                    }
                                    else {
                                        if (diff > 0) {
                                            return diff;
                                        }
                                        else {
                                            comparer = LanguagePrimitives.GenericComparer;
                                            int diff2;
                                            // The frequency uses the same three-way double test as
                                            // the interval length, and NaN again falls through to
                                            // the comparer.
                                            double num5 = _eFieldFrequency;
                                            double y2 = obj._eFieldFrequency;
                                            if (num5 < y2) {
                                                diff2 = -1;
                                            }
                                            else if (num5 > y2) {
                                                diff2 = 1;
                                            }
                                            else if (num5 == y2) {
                                                diff2 = 0;
                                            }
                                            else {
                                                diff2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comparer, num5, y2);
                                            }
                                            if (diff2 < 0) {
                                                return diff2;
                                            }
                                            else {
                                                if (diff2 > 0) {
                                                    return diff2;
                                                }
                                                else {
                                                    comparer = LanguagePrimitives.GenericComparer;
                                                    int num6;
                                                    ElsFieldMode elsFieldMode = _eFieldMode;
                                                    ElsFieldMode obj2 = obj._eFieldMode;
                                                    // The mode orders itself through its comparer-taking
                                                    // CompareTo, so the comparer also reaches any values
                                                    // nested inside it.
                                                    num6 = elsFieldMode.CompareTo((object)obj2, comparer);
                                                    if (num6 < 0) {
                                                        return num6;
                                                    }
                                                    else {
                                                        if (num6 > 0) {
                                                            return num6;
                                                        }
                                                        else {
                                                            // _errorRecv and _dataRecv go through F# generic comparison; if
                                                            // they are actor references this may throw when the
                                                            // types do not support ordering.
                                                            int num7 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, _errorRecv, obj._errorRecv);
                                                            if (num7 < 0) {
                                                                return num7;
                                                            }
                                                            else if (num7 > 0) {
                                                                return num7;
                                                            }
                                                            else {
                                                                // _dataRecv is the last key, so its result is
                                                                // returned unchanged. Two records that tie on every
                                                                // field compare as 0.
                                                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, _dataRecv, obj._dataRecv);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The cast has no type test. A non-null argument of another type throws
        /// InvalidCastException, while null casts to a null record and yields 1.
        /// </summary>
        public int CompareTo(object obj) {
            return CompareTo((ElsMeasurementParameters)obj);
        }

        /// <summary>
        /// Uses the same field order and null ranking as CompareTo(ElsMeasurementParameters), but
        /// the caller's comparer replaces the F# generic comparer for NaN doubles, the mode and
        /// both receivers. A non-record argument throws at the cast.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            ElsMeasurementParameters other = (ElsMeasurementParameters)obj;
            if (this == null) {
                if ((ElsMeasurementParameters)obj == null) {
                    return 0;
                }
                else {
                    return -1;
                }
            }
            else {
                if ((ElsMeasurementParameters)obj == null) {
                    return 1;
                }
                else {
                    // The name is still compared ordinally rather than through comp, so a custom
                    // comparer cannot change how names sort.
                    int num = string.CompareOrdinal(_name, other._name);
                    if (num < 0) {
                        return num;
                    }
                    else {
                        if (num > 0) {
                            return num;
                        }
                        else {
                            int c;
                            double num2 = _intervalLength;
                            double num3 = other._intervalLength;
                            if (num2 < num3) {
                                c = -1;
                            }
                            else if (num2 > num3) {
                                c = 1;
                            }
                            else if (num2 == num3) {
                                c = 0;
                            }
                            else {
                                c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, num2, num3);
                            }
                            if (c < 0) {
                                return c;
                            }
                            else {
                                if (c > 0) {
                                    return c;
                                }
                                else {
                                    int diff;
                                    // _numIntervals gets the same unsigned reading as in the other
                                    // overload, so both overloads order it alike.
                                    uint num4 = (uint)_numIntervals;
                                    uint num5 = (uint)other._numIntervals;
                                    if (num4 > num5) {
                                        diff = 1;
                                    }
                                    else if (num4 < num5) {
                                        diff = -1;
                                    }
                                    else {
                                        diff = 0;
                                    }
                                    if (diff < 0) {
                                        return diff;
                                    }
                                    else {
                                        if (diff > 0) {
                                            return diff;
                                        }
                                        else {
                                            // num2 and num3 are reused for the frequency pair,
                                            // since the interval lengths are no longer needed once
                                            // they tie.
                                            num2 = _eFieldFrequency;
                                            num3 = other._eFieldFrequency;
                                            int diff2;
                                            if (num2 < num3) {
                                                diff2 = -1;
                                            }
                                            else if (num2 > num3) {
                                                diff2 = 1;
                                            }
                                            else if (num2 == num3) {
                                                diff2 = 0;
                                            }
                                            else {
                                                diff2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, num2, num3);
                                            }
                                            if (diff2 < 0) {
                                                return diff2;
                                            }
                                            else {
                                                if (diff2 > 0) {
                                                    return diff2;
                                                }
                                                else {
                                                    int num6;
                                                    ElsFieldMode elsFieldMode = _eFieldMode;
                                                    ElsFieldMode obj2 = other._eFieldMode;
                                                    // comp is handed to the mode's own comparison,
                                                    // unlike the generic comparer used in the plain
                                                    // overload.
                                                    num6 = elsFieldMode.CompareTo((object)obj2, comp);
                                                    if (num6 < 0) {
                                                        return num6;
                                                    }
                                                    else {
                                                        if (num6 > 0) {
                                                            return num6;
                                                        }
                                                        else {
                                                            // Receiver order comes entirely from comp. Its
                                                            // result is returned at once when non-zero;
                                                            // otherwise _dataRecv decides.
                                                            int num7 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _errorRecv, other._errorRecv);
                                                            if (num7 < 0) {
                                                                return num7;
                                                            }
                                                            else if (num7 > 0) {
                                                                return num7;
                                                            }
                                                            else {
                                                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _dataRecv, other._dataRecv);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Combines the same fields that Equals compares, so records equal under a given comparer
        /// hash alike. The name is the one field hashed without comp.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            if (this == null) {
                return 0;
            }
            else {
                int num = 0;
                // Hash combining in the F# record style: start from 0 and fold the fields in
                // reverse declaration order (_dataRecv first, _name last), each step adding the
                // golden-ratio constant -1640531527 (0x9E3779B9) to the field hash plus (num << 6)
                // + (num >> 2). Keep this order and these fields in step with Equals, or equal
                // records would hash differently.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _dataRecv) + ((num << 6) + (num >> 2)));
                // Worked step: if num is 4, the mix term (num << 6) + (num >> 2) is 256 + 1 = 257,
                // and the field hash and constant are added to that. In an unchecked context these
                // sums wrap on overflow.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _errorRecv) + ((num << 6) + (num >> 2)));
                // The mode contributes its comparer-aware hash, matching how
                // Equals(ElsMeasurementParameters, IEqualityComparer) compares it.
                num = -1640531527 + (_eFieldMode.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _eFieldFrequency) + ((num << 6) + (num >> 2)));
                // _numIntervals is folded in by its raw value rather than through the comparer; it is
                // compared as uint in CompareTo, so it is an unsigned value that may wrap when
                // cast to int, which is harmless for hashing.
                num = -1640531527 + (int)((int)_numIntervals + ((num << 6) + (num >> 2)));
                // Both doubles are hashed through comp, so the comparer's double hashing decides
                // how values such as 0.0 and -0.0 spread.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _intervalLength) + ((num << 6) + (num >> 2)));
                int giving=-1640531527;
                string text=_name;
                int index;
                // A null _name hashes as 0, so a record with a null name still hashes without
                // throwing.
                if (text==null) {
                    index=0;
                }
                else {
                    // On .NET Core, string hashing is randomized per process, so these hash values
                    // must not be persisted or compared across processes.
                    index = text.GetHashCode();
                }
                // giving carries the same constant as every earlier step, and the name is folded
                // in last.
                num=giving+(index + ((num << 6) + (num >> 2)));
                return num;
            }
        }

        public sealed override int GetHashCode() {
            // Supplies the F# generic equality comparer. This override and Equals(object) are the
            // pair that hashed collections call by default.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Fields are tested in declaration order and the first mismatch returns false. The name
        /// uses ordinal string.Equals, never comp, and a null receiver equals only a null argument.
        /// </summary>
        public bool Equals(ElsMeasurementParameters obj, IEqualityComparer comp) {
            if (this == null) {
                return obj == null;
            }
            else if (obj != null) {
                if (string.Equals(_name, obj._name)) {
                    // With the IEqualityComparer overload, doubles use plain ==, so a NaN in _intervalLength
                    // or _eFieldFrequency makes the record unequal to itself here, unlike
                    // Equals(ElsMeasurementParameters).
                    if (_intervalLength == obj._intervalLength) {
                        // _numIntervals is compared directly with ==, so the comparer plays no
                        // part for it.
                        if (_numIntervals == obj._numIntervals) {
                            if (_eFieldFrequency == obj._eFieldFrequency) {
                                ElsFieldMode elsFieldMode = _eFieldMode;
                                ElsFieldMode obj2 = obj._eFieldMode;
                                if (elsFieldMode.Equals(obj2, comp)) {
                                    // The comparer decides equality of _errorRecv and _dataRecv, so structural
                                    // callers can substitute their own notion of receiver
                                    // equality.
                                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _errorRecv, obj._errorRecv)) {
                                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _dataRecv, obj._dataRecv);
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

        /// <summary>
        /// A null argument or one of another type fails the type test and yields false rather than
        /// throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
            if (obj is ElsMeasurementParameters) {
                return Equals((ElsMeasurementParameters)obj,comp);
            }
            return false;
        }

        /// <summary>
        /// Unlike the comparer overload, this overload treats a NaN double as equal to NaN. Fields
        /// are still checked in declaration order, stopping at the first mismatch.
        /// </summary>
        public bool Equals(ElsMeasurementParameters obj) {
            if (this == null) {
                return obj == null;
            }
            else if (obj != null) {
                if (string.Equals(_name, obj._name)) {
                    double num = _intervalLength;
                    double num2=obj._intervalLength;
                    bool result;
                    // Trace: 1.0 against 1.0 is true at once. NaN against NaN fails ==, but num !=
                    // num is true, so result becomes num2 != num2, which is true. NaN against 1.0
                    // ends false.
                    if (num==num2) {
                        result = true;
                    }
                    else if (num!=num) {
                        result = num2 != num2;
                    }
                    else {
                        result=false;
                    }
                    if (result) {
                        if (_numIntervals==obj._numIntervals) {
                            num=_eFieldFrequency;
                            num2=obj._eFieldFrequency;
                            bool result2;
                            if (num==num2) {
                                result2 = true;
                            }
                            else if (num!=num) {
                                result2 = num2 != num2;
                            }
                            else {
                                result2=false;
                            }
                            if (result2) {
                                // The mode is checked with its plain Equals, not the comparer form
                                // used by the other overload.
                                if (_eFieldMode .Equals(obj._eFieldMode)) {
                                    // The ER intrinsic applies F# equivalence-relation equality to
                                    // the receivers, which is the same NaN-reflexive rule used for
                                    // the doubles above.
                                    if(LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_errorRecv, obj._errorRecv)) {
                                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_dataRecv, obj._dataRecv);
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

        /// <summary>
        /// A null argument or one of another type fails the type test and yields false.
        /// </summary>
        public sealed override bool Equals(object obj) {
            if (obj is ElsMeasurementParameters) {
                return Equals((ElsMeasurementParameters)obj);
            }
            return false;
        }
    }

    /// <summary>
    /// Holds a start, an increment and a length, with the same style of equality, hashing and
    /// ordering as the measurement records.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ElsFrequencyInfo : IEquatable<ElsFrequencyInfo>, IStructuralEquatable, IComparable<ElsFrequencyInfo>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The backing fields are hidden from the debugger, so only the read-only properties show
        /// up when inspecting an instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double startValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double incrementValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int lengthValue;

        /// <summary>
        /// The CompilationMapping index (implicit 0 here, then 1 and 2) records each property's
        /// place in the record's field order, which F# reflection and printing rely on.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field)]
        public double start {
            [DebuggerNonUserCode]
            get {
                return startValue;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public double increment {
            [DebuggerNonUserCode]
            get {
                return incrementValue;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public int length {
            [DebuggerNonUserCode]
            get {
                return lengthValue;
            }
        }

        /// <summary>
        /// DynamicDependency tells the .NET trimmer to keep every field and property of the type
        /// wherever this constructor is kept. This lets reflection-based printing such as %+A still
        /// find them.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ElsFrequencyInfo))]
        public ElsFrequencyInfo(double start, double increment, int length) {
            // The values are stored as given with no checks, so a zero or negative length, or a
            // NaN start or increment, is accepted.
            startValue = start;
            incrementValue = increment;
            lengthValue = length;
        }

        public override string ToString() {
            // Uses F# structured %+A formatting, which reads the record's fields by reflection to
            // build the text.
            return ExtraTopLevelOperators.PrintFormatToString(
                    (PrintfFormat<FSharpFunc<ElsFrequencyInfo, string>, Unit, string, string>)new
                    PrintfFormat<FSharpFunc<ElsFrequencyInfo,string>,Unit,string,string,ElsFrequencyInfo>
                    ("%+A"))
                        .Invoke(this);
        }

        /// <summary>
        /// Nulls are ranked the same way as in the other records. For two non-null records the
        /// result comes from cqy, called with a null last argument.
        /// </summary>
        public int CompareTo(ElsFrequencyInfo obj) {
            if (this == null) {
                if (obj == null) {
                    return 0;
                }
                else {
                    return -1;
                }
            }
            else if (obj != null) {
                return cqy(this, obj, null);
            }
            else {
                return 1;
            }
        }

        /// <summary>
        /// The cast has no type test. Another type throws InvalidCastException, while null becomes
        /// a null record and yields 1.
        /// </summary>
        public int CompareTo(object obj) {
            return CompareTo((ElsFrequencyInfo)obj);
        }

        /// <summary>
        /// The branch order differs from CompareTo(ElsFrequencyInfo), but the null results are the
        /// same. For two records, the caller's comparer is passed on to cqz.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            ElsFrequencyInfo other = (ElsFrequencyInfo)obj;
            if (this != null) {
                if ((ElsFrequencyInfo)obj != null) {
                    return cqz(comp, this, other, null);
                }
                else {
                    return 1;
                }
            }
            else if ((ElsFrequencyInfo)obj == null) {
                return 0;
            }
            else {
                return -1;
            }
        }

        /// <summary>
        /// A null receiver hashes to 0. Otherwise length, increment and start are folded from 0 in
        /// reverse declaration order, with the same mixing step as the other records.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            if (this != null) {
                int num = 0;
                // Worked example: for length 3 the first step is -1640531527 + (3 + 0) =
                // -1640531524, because the mix term of 0 is 0.
                num = -1640531527 + (length + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, increment) + ((num << 6) + (num >> 2)));
                // start is hashed last, and its step's result is returned directly.
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, start) + ((num << 6) + (num >> 2)));
            }
            return 0;
        }

        public sealed override int GetHashCode() {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Uses plain == on the doubles, so a NaN start or increment makes a record unequal even to
        /// a copy of itself under this overload. The comparer itself is not consulted.
        /// </summary>
        public bool Equals(ElsFrequencyInfo obj, IEqualityComparer comp) {
            if (this != null) {
                if (obj != null) {
                    if (start == obj.start) {
                        if (increment == obj.increment) {
                            return length == obj.length;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        public bool Equals(object obj, IEqualityComparer comp) {
            // A null argument or one of another type fails the pattern and yields false.
            if (obj is ElsFrequencyInfo other) {
                return Equals(other, comp);
            }
            return false;
        }

        /// <summary>
        /// Uses NaN-aware double checks, so a NaN start or increment matches NaN on the other side.
        /// After both doubles match, length decides.
        /// </summary>
        public bool Equals(ElsFrequencyInfo obj) {
            if (this != null) {
                if (obj != null) {
                    double num = start;
                    double num2 = obj.start;
                    bool result;
                    if (num == num2) {
                        result = true;
                    }
                    else if (num != num) {
                        result = num2 != num2;
                    }
                    else {
                        result = false;
                    }
                    if (result) {
                        num = increment;
                        num2 = obj.increment;
                        bool result2;
                        if (num == num2) {
                            result2 = true;
                        }
                        else if (num != num) {
                            result2 = num2 != num2;
                        }
                        else {
                            result2 = false;
                        }
                        if (result2) {
                            return length == obj.length;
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
        /// A null argument or one of another type fails the pattern and yields false.
        /// </summary>
        public sealed override bool Equals(object obj) {
            if (obj is ElsFrequencyInfo other) {
                return Equals(other);
            }
            return false;
        }
    }
    /// <summary>
    /// Has the same shape as ElsMeasurementParameters without the frequency and mode. It holds a
    /// name, an interval length, an unsigned interval count, and actor references that take
    /// CollectionError and Reading messages.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class NoFieldMeasurementParameters : IEquatable<NoFieldMeasurementParameters>, IStructuralEquatable, IComparable<NoFieldMeasurementParameters>, IComparable, IStructuralComparable {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string nameValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double intervalLengthValue;

        /// <summary>
        /// The count is stored as uint, so it cannot hold values below zero.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal uint numIntervalsValue;

        /// <summary>
        /// errorRecvValue and dataRecvValue take part in equality, ordering and hashing like the
        /// other fields. The record's identity therefore depends on which actors it targets.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IActorRef<CollectionError> errorRecvValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IActorRef<Reading> dataRecvValue;

        [CompilationMapping(SourceConstructFlags.Field)]
        public string name {
            [DebuggerNonUserCode]
            get {
                return nameValue;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public double intervalLength {
            [DebuggerNonUserCode]
            get {
                return intervalLengthValue;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public uint numIntervals {
            [DebuggerNonUserCode]
            get {
                return numIntervalsValue;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public IActorRef<CollectionError> errorRecv {
            [DebuggerNonUserCode]
            get {
                return errorRecvValue;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public IActorRef<Reading> dataRecv {
            [DebuggerNonUserCode]
            get {
                return dataRecvValue;
            }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(NoFieldMeasurementParameters))]
        public NoFieldMeasurementParameters(string name, double intervalLength, uint numIntervals, IActorRef<CollectionError> errorRecv, IActorRef<Reading> dataRecv) {
            // All five values are stored without checks. A null name or null actor reference is
            // accepted, and a null name hashes as 0.
            nameValue = name;
            intervalLengthValue = intervalLength;
            numIntervalsValue = numIntervals;
            errorRecvValue = errorRecv;
            dataRecvValue = dataRecv;
        }

        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString(
                    (PrintfFormat<FSharpFunc<NoFieldMeasurementParameters, string>, Unit, string, string>)new
                    PrintfFormat<FSharpFunc<NoFieldMeasurementParameters, string>, Unit, string, string, NoFieldMeasurementParameters>
                    ("%+A"))
                        .Invoke(this);
        }

        /// <summary>
        /// The name decides first, by ordinal comparison. Only when names tie does cra compare the
        /// remaining fields, with a null last argument.
        /// </summary>
        public int CompareTo(NoFieldMeasurementParameters obj) {
            if (this == null) {
                if (obj == null) {
                    return 0;
                }
                else {
                    return -1;
                }
            }
            else if (obj != null) {
                int num;
                num = string.CompareOrdinal(nameValue, obj.nameValue);
                if (num < 0) {
                    return num;
                }
                else if (num > 0) {
                    return num;
                }
                else {
                    return cra(this, obj, null);
                }
            }
            else {
                return 1;
            }
        }

        /// <summary>
        /// The cast has no type test. Another type throws InvalidCastException, while null yields
        /// 1.
        /// </summary>
        public int CompareTo(object obj) {
            return CompareTo((NoFieldMeasurementParameters)obj);
        }

        /// <summary>
        /// Uses the same name-first ordering, and when names tie the caller's comparer is handed to
        /// crb for the remaining fields.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            NoFieldMeasurementParameters obj2 = (NoFieldMeasurementParameters)obj;
            if (this == null) {
                if ((NoFieldMeasurementParameters)obj == null) {
                    return 0;
                }
                else {
                    return -1;
                }
            }
            else {
                if ((NoFieldMeasurementParameters)obj == null) {
                    return 1;
                }
                else {
                    int num = string.CompareOrdinal(nameValue, obj2.nameValue);
                    if (num < 0) {
                        return num;
                    }
                    else {
                        if (num > 0) {
                            return num;
                        }
                        else {
                            return crb(comp, this, obj2, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A null receiver hashes to 0. Otherwise dataRecv, errorRecv, numIntervals, intervalLength
        /// and then name are folded from 0, which is the reverse of declaration order.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            if (this == null) {
                return 0;
            }
            else {
                int num = 0;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, dataRecvValue) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, errorRecvValue) + ((num << 6) + (num >> 2)));
                // The uint count is reinterpreted as int before mixing, so 4294967295 contributes
                // -1.
                num = -1640531527 + ((int)numIntervalsValue + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, intervalLengthValue) + ((num << 6) + (num >> 2)));
                int giving=-1640531527;
                string text=nameValue;
                int index;
                if (text==null) {
                    index=0;
                }
                else {
                    // String hashing is randomized per process on .NET Core, so this value must
                    // not be stored or compared across processes.
                    index = text.GetHashCode();
                }
                return giving + (index + ((num << 6) + (num >> 2)));
            }
        }

        public sealed override int GetHashCode() {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Uses plain == on intervalLength, so a NaN length never matches under this overload. The
        /// receivers are checked with comp, errorRecv before dataRecv.
        /// </summary>
        public bool Equals(NoFieldMeasurementParameters obj, IEqualityComparer comp) {
            if (this == null) {
                return obj == null;
            }
            else if (obj != null) {
                if (string.Equals(nameValue, obj.nameValue)) {
                    if (intervalLengthValue == obj.intervalLengthValue) {
                        if (numIntervalsValue == obj.numIntervalsValue) {
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, errorRecvValue, obj.errorRecvValue)) {
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, dataRecvValue, obj.dataRecvValue);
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

        /// <summary>
        /// A null argument or one of another type fails the type test and yields false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
            if (obj is NoFieldMeasurementParameters) {
                return Equals((NoFieldMeasurementParameters)obj,comp);
            }
            return false;
        }

        /// <summary>
        /// NaN-aware: a NaN interval length matches NaN on the other side, by the same trace as in
        /// the other records.
        /// </summary>
        public bool Equals(NoFieldMeasurementParameters obj) {
            if (this == null) {
                return obj == null;
            }
            else if (obj != null) {
                if (string.Equals(nameValue, obj.nameValue)) {
                    double num = intervalLengthValue;
                    double num2=obj.intervalLengthValue;
                    bool result;
                    if (num==num2) {
                        result = true;
                    }
                    else if (num!=num) {
                        result = num2 != num2;
                    }
                    else {
                        result=false;
                    }
                    if (result) {
                        if (numIntervalsValue==obj.numIntervalsValue) {
                            // The ER intrinsic compares both receivers with F#
                            // equivalence-relation equality, and dataRecv decides only after
                            // errorRecv matches.
                            if(LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(errorRecvValue, obj.errorRecvValue)) {
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(dataRecvValue, obj.dataRecvValue);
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

        /// <summary>
        /// A null argument or one of another type fails the type test and yields false.
        /// </summary>
        public sealed override bool Equals(object obj) {
            if (obj is NoFieldMeasurementParameters) {
                return Equals((NoFieldMeasurementParameters)obj);
            }
            return false;
        }
    }
}
