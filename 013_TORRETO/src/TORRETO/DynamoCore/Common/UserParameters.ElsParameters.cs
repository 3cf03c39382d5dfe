/*
 * Defines an ordered four-case field-strength choice and an immutable record of twelve ELS
 * settings that holds one such choice. Both types provide value equality, hashing and ordering
 * through the generic and structural interfaces. The overloads without a comparer call the
 * comparer overloads, passing F# LanguagePrimitives generic comparers. ElsParameters orders its
 * fields lexicographically in constructor-argument order and builds its hash from them in reverse
 * order. It reaches its embedded field strength through that type's tag-based members.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Common
{
    public static partial class UserParameters
    {
        public sealed partial class ElsAdaptiveFieldStrength :
            IEquatable<ElsAdaptiveFieldStrength>,
            IStructuralEquatable,
            IComparable<ElsAdaptiveFieldStrength>,
            IComparable,
            IStructuralComparable
        {
            /// <summary>
            /// Cases are told apart only by the integer tag: High is 0, Medium 1, Low 2 and VeryLow
            /// 3. Each case is a single shared instance returned by its static property.
            /// </summary>
            public bool IsHigh
            {
                get { return Tag == 0; }
            }

            public static ElsAdaptiveFieldStrength Medium
            {
                get { return _unique_Medium; }
            }

            public bool IsMedium
            {
                get { return Tag == 1; }
            }

            public static ElsAdaptiveFieldStrength Low
            {
                get { return _unique_Low; }
            }

            public bool IsLow
            {
                get { return Tag == 2; }
            }

            public static ElsAdaptiveFieldStrength VeryLow
            {
                get { return _unique_VeryLow; }
            }

            public bool IsVeryLow
            {
                get { return Tag == 3; }
            }

            /// <summary>
            /// Drives every member below. Comparison and hashing use the tag alone, so the tag is
            /// the whole identity of a case.
            /// </summary>
            public int Tag
            {
                get { return _tag; }
            }

            /// <summary>
            /// The fallback strength is Medium, so ToFloat on it yields 9.0.
            /// </summary>
            public static ElsAdaptiveFieldStrength Default
            {
                get { return Medium; }
            }

            /// <summary>
            /// Each lower case is derived from the one above it by stepping down 3.0. The default
            /// branch covers High and any tag outside 1..3, returning 12.0. Traced through: Medium
            /// gives 12.0 - 3.0 = 9.0, Low gives 9.0 - 3.0 = 6.0, and VeryLow gives 6.0 - 3.0 =
            /// 3.0.
            /// </summary>
            public double ToFloat()
            {
                switch (Tag)
                {
                    case 1:
                        return High.ToFloat() - 3.0;
                    case 2:
                        return Medium.ToFloat() - 3.0;
                    case 3:
                        return Low.ToFloat() - 3.0;
                    default:
                        return 12.0;
                }
            }

            /// <summary>
            /// Mirrors ToFloat's branches, so any tag outside 1..3 also prints as "High".
            /// </summary>
            public override string ToString()
            {
                switch (Tag)
                {
                    case 1:
                        return "Medium";
                    case 2:
                        return "Low";
                    case 3:
                        return "VeryLow";
                    default:
                        return "High";
                }
            }

            /// <summary>
            /// Orders by tag, so higher strengths sort first and a null argument sorts below every
            /// case.
            /// </summary>
            public int CompareTo(ElsAdaptiveFieldStrength obj)
            {
                if (obj == null)
                {
                    return 1;
                }
                // Returns the raw tag difference rather than -1/0/1. For example, Medium compared
                // to VeryLow gives 1 - 3 = -2. With tags 0..3 the difference stays within ±3.
                return _tag == obj._tag ? 0 : _tag - obj._tag;
            }

            /// <summary>
            /// The cast lets null through to the null branch, which returns 1. An object of any
            /// other type throws InvalidCastException.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((ElsAdaptiveFieldStrength)obj);
            }

            /// <summary>
            /// The comparer is not used because tags are plain integers compared directly.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                return CompareTo((ElsAdaptiveFieldStrength)obj);
            }

            /// <summary>
            /// The hash is the tag itself, so High hashes to 0 and VeryLow to 3. It is consistent
            /// with Equals, which also compares only tags.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                return _tag;
            }

            /// <summary>
            /// Because GetHashCode(comp) ignores its argument, this returns the same tag value.
            /// </summary>
            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// The pattern test rejects null and other types before the tags are compared.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                return obj is ElsAdaptiveFieldStrength other && _tag == other._tag;
            }

            /// <summary>
            /// A null argument is never equal to an instance.
            /// </summary>
            public bool Equals(ElsAdaptiveFieldStrength obj)
            {
                return obj != null && _tag == obj._tag;
            }

            /// <summary>
            /// Routes through the typed Equals after the type check, so Equals(null) is false.
            /// </summary>
            public override bool Equals(object obj)
            {
                return obj is ElsAdaptiveFieldStrength other && Equals(other);
            }
        }

        /// <summary>
        /// ELS Parameters
        /// </summary>
        [Serializable]
        public sealed partial class ElsParameters :
            IEquatable<ElsParameters>,
            IStructuralEquatable,
            IComparable<ElsParameters>,
            IComparable,
            IStructuralComparable
        {
            /// <summary>
            /// These fields are assigned only by the constructor but are internal and writable
            /// within the assembly. Changing one after an instance is hashed or sorted changes its
            /// hash and position. The two reference-typed fields, this one and
            /// _adaptiveFieldStrength, must be non-null for CompareFields and GetHashCode(comp),
            /// which call their members directly.
            /// </summary>
            internal ZetaPotentialModel _zetaPotentialModel;
            internal double _ionicStrength;
            internal bool _useRhFromDlsMeasurement;
            internal double _rH;
            internal double _electricFieldFrequency;
            internal double _elsCollectionPeriod;
            internal bool _adaptiveElsCollectionOn;
            internal double _adaptiveRelStdErrorThreshold;
            internal double _adaptiveAbsStdErrorThreshold;
            /// <summary>
            /// This field is compared and hashed through its tag, via its own CompareTo and
            /// GetHashCode overloads.
            /// </summary>
            internal ElsAdaptiveFieldStrength _adaptiveFieldStrength;
            internal double _maxElsCollectionPeriod;
            internal double _nominalFieldStrength;

            /// <summary>
            /// The read-only properties use the same lower-camel names as the constructor
            /// parameters and return the backing fields unchanged.
            /// </summary>
            public ZetaPotentialModel zetaPotentialModel
            {
                get { return _zetaPotentialModel; }
            }

            public double ionicStrength
            {
                get { return _ionicStrength; }
            }

            public bool useRhFromDlsMeasurement
            {
                get { return _useRhFromDlsMeasurement; }
            }

            public double rH
            {
                get { return _rH; }
            }

            public double electricFieldFrequency
            {
                get { return _electricFieldFrequency; }
            }

            public double elsCollectionPeriod
            {
                get { return _elsCollectionPeriod; }
            }

            public bool adaptiveElsCollectionOn
            {
                get { return _adaptiveElsCollectionOn; }
            }

            public double adaptiveRelStdErrorThreshold
            {
                get { return _adaptiveRelStdErrorThreshold; }
            }

            public double adaptiveAbsStdErrorThreshold
            {
                get { return _adaptiveAbsStdErrorThreshold; }
            }

            public ElsAdaptiveFieldStrength adaptiveFieldStrength
            {
                get { return _adaptiveFieldStrength; }
            }

            public double maxElsCollectionPeriod
            {
                get { return _maxElsCollectionPeriod; }
            }

            public double nominalFieldStrength
            {
                get { return _nominalFieldStrength; }
            }

            /// <param name="zetaPotentialModel">
            /// Selection of zeta potential model for data reduction</param>
            /// <param name="ionicStrength">
            /// A priori ionic strength of the medium used to evaluate the Debye-Hückel parameter literature values</param>
            /// <param name="useRhFromDlsMeasurement">
            /// Use Rh value from DLS measurement on the same cuvette in the data reduction</param>
            /// <param name="rH">
            /// Hydrodynamic radius value used in the data reduction if there is no valid DLS measurement available</param>
            /// <param name="electricFieldFrequency">
            /// Sinus wave frequency of the external electric field</param>
            /// <param name="elsCollectionPeriod">
            /// Minimum duration (in seconds) of collecting ELS raw data after each good DLS measurement</param>
            /// <param name="adaptiveElsCollectionOn">
            /// Activation of adaptive ELS collection feature</param>
            /// <param name="adaptiveRelStdErrorThreshold">
            /// Relative SE threshold for adaptive ELS raw data collection</param>
            /// <param name="adaptiveAbsStdErrorThreshold">
            /// Absolute SE threshold for adaptive ELS raw data collection in Hz</param>
            /// <param name="adaptiveFieldStrength">
            /// External electric field used during adaptive ELS raw data collection</param>
            /// <param name="maxElsCollectionPeriod">
            /// Maximum duration (in seconds) of collecting ELS raw data after each good DLS measurement if adaptive measurement was unsuccessful</param>
            /// <param name="nominalFieldStrength">
            /// External electric field used during normal ELS raw data collection w/o adaptation</param>
            public ElsParameters(
                ZetaPotentialModel zetaPotentialModel,
                double ionicStrength,
                bool useRhFromDlsMeasurement,
                double rH,
                double electricFieldFrequency,
                double elsCollectionPeriod,
                bool adaptiveElsCollectionOn,
                double adaptiveRelStdErrorThreshold,
                double adaptiveAbsStdErrorThreshold,
                ElsAdaptiveFieldStrength adaptiveFieldStrength,
                double maxElsCollectionPeriod,
                double nominalFieldStrength)
            {
                // Values are stored as given, with no range or null checks. NaN doubles and null
                // references are therefore kept as they are.
                _zetaPotentialModel = zetaPotentialModel;
                _ionicStrength = ionicStrength;
                _useRhFromDlsMeasurement = useRhFromDlsMeasurement;
                _rH = rH;
                _electricFieldFrequency = electricFieldFrequency;
                _elsCollectionPeriod = elsCollectionPeriod;
                _adaptiveElsCollectionOn = adaptiveElsCollectionOn;
                _adaptiveRelStdErrorThreshold = adaptiveRelStdErrorThreshold;
                _adaptiveAbsStdErrorThreshold = adaptiveAbsStdErrorThreshold;
                _adaptiveFieldStrength = adaptiveFieldStrength;
                _maxElsCollectionPeriod = maxElsCollectionPeriod;
                _nominalFieldStrength = nominalFieldStrength;
            }

            /// <summary>
            /// Each field is printed on its own line, in constructor order. The field-strength case
            /// prints its name, such as "Medium". Doubles use default double-to-string formatting.
            /// </summary>
            public override string ToString()
            {
                return "{ zetaPotentialModel = " + _zetaPotentialModel
                    + "\n  ionicStrength = " + _ionicStrength
                    + "\n  useRhFromDlsMeasurement = " + _useRhFromDlsMeasurement
                    + "\n  rH = " + _rH
                    + "\n  electricFieldFrequency = " + _electricFieldFrequency
                    + "\n  elsCollectionPeriod = " + _elsCollectionPeriod
                    + "\n  adaptiveElsCollectionOn = " + _adaptiveElsCollectionOn
                    + "\n  adaptiveRelStdErrorThreshold = " + _adaptiveRelStdErrorThreshold
                    + "\n  adaptiveAbsStdErrorThreshold = " + _adaptiveAbsStdErrorThreshold
                    + "\n  adaptiveFieldStrength = " + _adaptiveFieldStrength
                    + "\n  maxElsCollectionPeriod = " + _maxElsCollectionPeriod
                    + "\n  nominalFieldStrength = " + _nominalFieldStrength + " }";
            }

            /// <summary>
            /// For any two non-NaN values one of the three tests holds. If either side is NaN, all
            /// three comparisons are false, and only then is the supplied comparer asked. For
            /// example, (1.0, NaN) reaches comp.Compare.
            /// </summary>
            private static int CompareDouble(double left, double right, IComparer comp)
            {
                if (left < right)
                {
                    return -1;
                }
                if (left > right)
                {
                    return 1;
                }
                if (left == right)
                {
                    return 0;
                }
                return comp.Compare(left, right);
            }

            /// <summary>
            /// False sorts before true: CompareBool(false, true) is 0 - 1 = -1, and equal flags
            /// give 0.
            /// </summary>
            private static int CompareBool(bool left, bool right)
            {
                return (left ? 1 : 0) - (right ? 1 : 0);
            }

            /// <summary>
            /// This is a lexicographic comparison in constructor-argument order, where the first
            /// nonzero result decides. Two instances that differ only in rH and
            /// nominalFieldStrength are ordered by rH alone, because it comes earlier.
            /// </summary>
            private int CompareFields(ElsParameters other, IComparer comp)
            {
                // The model is compared structurally with the caller's comparer, so a custom
                // comparer also affects this first key.
                int result = _zetaPotentialModel.CompareTo((object)other._zetaPotentialModel, comp);
                if (result != 0)
                {
                    return result;
                }
                result = CompareDouble(_ionicStrength, other._ionicStrength, comp);
                if (result != 0)
                {
                    return result;
                }
                result = CompareBool(_useRhFromDlsMeasurement, other._useRhFromDlsMeasurement);
                if (result != 0)
                {
                    return result;
                }
                result = CompareDouble(_rH, other._rH, comp);
                if (result != 0)
                {
                    return result;
                }
                result = CompareDouble(_electricFieldFrequency, other._electricFieldFrequency, comp);
                if (result != 0)
                {
                    return result;
                }
                result = CompareDouble(_elsCollectionPeriod, other._elsCollectionPeriod, comp);
                if (result != 0)
                {
                    return result;
                }
                result = CompareBool(_adaptiveElsCollectionOn, other._adaptiveElsCollectionOn);
                if (result != 0)
                {
                    return result;
                }
                result = CompareDouble(_adaptiveRelStdErrorThreshold, other._adaptiveRelStdErrorThreshold, comp);
                if (result != 0)
                {
                    return result;
                }
                result = CompareDouble(_adaptiveAbsStdErrorThreshold, other._adaptiveAbsStdErrorThreshold, comp);
                if (result != 0)
                {
                    return result;
                }
                // This calls the three-argument overload, which ignores comp and returns the tag
                // difference. Medium against Low therefore yields -1 at this step.
                result = _adaptiveFieldStrength.CompareTo((object)other._adaptiveFieldStrength, comp);
                if (result != 0)
                {
                    return result;
                }
                result = CompareDouble(_maxElsCollectionPeriod, other._maxElsCollectionPeriod, comp);
                if (result != 0)
                {
                    return result;
                }
                // The last key's result is returned directly, so a zero here means every field
                // compared equal.
                return CompareDouble(_nominalFieldStrength, other._nominalFieldStrength, comp);
            }

            /// <summary>
            /// A null argument sorts below any instance. Otherwise F#'s generic comparer handles
            /// the NaN fallback in CompareDouble.
            /// </summary>
            public int CompareTo(ElsParameters obj)
            {
                if (obj == null)
                {
                    return 1;
                }
                return CompareFields(obj, LanguagePrimitives.GenericComparer);
            }

            /// <summary>
            /// The cast passes null through to the typed overload, which returns 1. Any other type
            /// throws InvalidCastException.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((ElsParameters)obj);
            }

            /// <summary>
            /// Same null handling as the typed overload, but the caller's comparer is passed down
            /// for the model and NaN cases.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                ElsParameters other = (ElsParameters)obj;
                if (other == null)
                {
                    return 1;
                }
                return CompareFields(other, comp);
            }

            /// <summary>
            /// Mixes the running hash with shifts before adding the new value and a fixed offset.
            /// The arithmetic wraps on overflow in C#'s default unchecked context. Starting from
            /// hash 0 with value 5, the result is 0 + 0 + 5 - 1640531527 = -1640531522.
            /// </summary>
            private static int CombineHash(int hash, int value)
            {
                return -1640531527 + (value + ((hash << 6) + (hash >> 2)));
            }

            /// <summary>
            /// The fold runs from nominalFieldStrength back to zetaPotentialModel, the reverse of
            /// the comparison order. Because CombineHash is not commutative, reordering these lines
            /// changes every hash. Doubles go through comp so the hash follows the same comparer
            /// used for equality.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                hash = CombineHash(hash, comp.GetHashCode(_nominalFieldStrength));
                hash = CombineHash(hash, comp.GetHashCode(_maxElsCollectionPeriod));
                hash = CombineHash(hash, _adaptiveFieldStrength.GetHashCode(comp));
                hash = CombineHash(hash, comp.GetHashCode(_adaptiveAbsStdErrorThreshold));
                hash = CombineHash(hash, comp.GetHashCode(_adaptiveRelStdErrorThreshold));
                // Booleans contribute 1 for true and 0 for false.
                hash = CombineHash(hash, _adaptiveElsCollectionOn ? 1 : 0);
                hash = CombineHash(hash, comp.GetHashCode(_elsCollectionPeriod));
                hash = CombineHash(hash, comp.GetHashCode(_electricFieldFrequency));
                hash = CombineHash(hash, comp.GetHashCode(_rH));
                hash = CombineHash(hash, _useRhFromDlsMeasurement ? 1 : 0);
                hash = CombineHash(hash, comp.GetHashCode(_ionicStrength));
                hash = CombineHash(hash, _zetaPotentialModel.GetHashCode(comp));
                return hash;
            }

            /// <summary>
            /// Uses F#'s generic equality comparer for the double fields and the nested types.
            /// </summary>
            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
        }
    }
}
