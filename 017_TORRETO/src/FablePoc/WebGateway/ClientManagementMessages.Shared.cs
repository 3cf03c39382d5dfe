/*
 * Gives the plate measurement state type its value equality, hashing and ordering, and adds a
 * property that tells whether a state counts as still collecting. Each state instance carries an
 * integer tag, and every method starts from it: instances with different tags are never equal and
 * are ordered by tag, and instances with the same tag compare their payload fields one by one. The
 * IComparer and IEqualityComparer overloads hold the actual logic. The parameterless overloads
 * call them with the FSharp.Core generic comparer or equality comparer.
 * StartingTemperatureIncrement shows how a case is built: its constructor passes tag 2 to the base
 * and stores one double payload.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway
{
    /// <summary>Module containing types shared between client and server.</summary>
    public static partial class Shared
    {
        public partial class PlateMeasurementState : IEquatable<PlateMeasurementState>, IStructuralEquatable, IComparable<PlateMeasurementState>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Added into every CombineHash step, so even a payload hash of zero yields a non-zero
            /// result.
            /// </summary>
            private const int HashSeed = -1640531527;

            /// <summary>Indicates whether this state belongs to a measurement that is still under way.</summary>
            public bool IsCollectingState
            {
                get
                {
                    // Only tags 0 and 11 report false, and tag 11 is the MeasurementError case;
                    // every other tag, including any tag added later, reports true unless it is
                    // listed here.
                    switch (Tag)
                    {
                        case 0:
                        case 11:
                            return false;
                        default:
                            return true;
                    }
                }
            }

            public int CompareTo(PlateMeasurementState obj)
            {
                // This resolves to the object-and-comparer overload with the FSharp.Core generic
                // comparer, so the typed and untyped paths share one implementation.
                return CompareTo(obj, LanguagePrimitives.GenericComparer);
            }

            public int CompareTo(object obj)
            {
                // A null argument passes through the cast and ends up greater-than, returning 1;
                // an argument of another type makes the cast throw InvalidCastException.
                return CompareTo((PlateMeasurementState)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                var other = (PlateMeasurementState)obj;
                // Any instance sorts after null.
                if (other == null)
                {
                    return 1;
                }
                if (_tag != other._tag)
                {
                    // Different cases are ordered by tag number alone, so a tag 2 state against a
                    // tag 8 state gives 2 - 8 = -6, and callers should rely only on the sign.
                    return _tag - other._tag;
                }
                switch (Tag)
                {
                    case 2:
                        return CompareFloats(((StartingTemperatureIncrement)this).item, ((StartingTemperatureIncrement)other).item, comp);
                    case 3:
                        return CompareFloats(((WaitingForTempLock)this).item, ((WaitingForTempLock)other).item, comp);
                    case 4:
                        // Nested payloads are compared through their own comparer-aware CompareTo,
                        // so the same comparer reaches every level.
                        return ((MovingToWell)this).item.CompareTo((object)((MovingToWell)other).item, comp);
                    case 5:
                        return ((SettingLaserAndAttenuation)this).item.CompareTo((object)((SettingLaserAndAttenuation)other).item, comp);
                    case 6:
                    {
                        var self = (BetweenMeasurementsDelayProgress)this;
                        var that = (BetweenMeasurementsDelayProgress)other;
                        // Two-field cases compare the first field and look at the double only when
                        // the first fields tie.
                        int result = self.item1.CompareTo((object)that.item1, comp);
                        if (result != 0)
                        {
                            return result;
                        }
                        return CompareFloats(self.item2, that.item2, comp);
                    }
                    case 7:
                    {
                        var self = (BetweenScansDelayProgress)this;
                        var that = (BetweenScansDelayProgress)other;
                        // The scan number is a plain int and is compared directly without the
                        // comparer.
                        int result = self._scanNum.CompareTo(that._scanNum);
                        if (result != 0)
                        {
                            return result;
                        }
                        return CompareFloats(self.item2, that.item2, comp);
                    }
                    case 8:
                    {
                        var self = (Collecting)this;
                        var that = (Collecting)other;
                        int result = self.item1.CompareTo((object)that.item1, comp);
                        if (result != 0)
                        {
                            return result;
                        }
                        return CompareFloats(self._totalProgress, that._totalProgress, comp);
                    }
                    case 9:
                        return ((AcquiringImage)this).item.CompareTo((object)((AcquiringImage)other).item, comp);
                    case 11:
                        return ((MeasurementError)this).item.CompareTo((object)((MeasurementError)other).item, comp);
                    default:
                        // Same-tag cases with no payload here, such as tags 0, 1 and 10, always
                        // compare as equal.
                        return 0;
                }
            }

            /// <summary>
            /// Returns -1, 0 or 1 for ordinary doubles; when either value is NaN, none of the three
            /// tests holds and the result is left to the generic comparison with the supplied
            /// comparer.
            /// </summary>
            private static int CompareFloats(double x, double y, IComparer comp)
            {
                if (x < y)
                {
                    return -1;
                }
                if (x > y)
                {
                    return 1;
                }
                if (x == y)
                {
                    return 0;
                }
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
            }

            private static int CombineHash(int hash, int value)
            {
                // Mixes the running hash with shifts and adds the value and the seed, and overflow
                // wraps as unchecked int arithmetic does. Example: CombineHash(2, 0) = 128 + 0 + 0
                // - 1640531527 = -1640531399.
                return HashSeed + (value + ((hash << 6) + (hash >> 2)));
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                // The tag is the starting hash, so equal payloads in different cases usually hash
                // differently.
                switch (Tag)
                {
                    case 2:
                        return CombineHash(2, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, ((StartingTemperatureIncrement)this).item));
                    case 3:
                        return CombineHash(3, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, ((WaitingForTempLock)this).item));
                    case 4:
                        return CombineHash(4, ((MovingToWell)this).item.GetHashCode(comp));
                    case 5:
                        return CombineHash(5, ((SettingLaserAndAttenuation)this).item.GetHashCode(comp));
                    case 6:
                    {
                        var self = (BetweenMeasurementsDelayProgress)this;
                        // The double is folded in before the first field, the reverse of the order
                        // CompareTo uses; this has no effect on correctness, because only equal
                        // states need equal hashes.
                        int hash = CombineHash(6, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, self.item2));
                        return CombineHash(hash, self.item1.GetHashCode(comp));
                    }
                    case 7:
                    {
                        var self = (BetweenScansDelayProgress)this;
                        int hash = CombineHash(7, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, self.item2));
                        return CombineHash(hash, self._scanNum);
                    }
                    case 8:
                    {
                        var self = (Collecting)this;
                        int hash = CombineHash(8, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, self._totalProgress));
                        return CombineHash(hash, self.item1.GetHashCode(comp));
                    }
                    case 9:
                        return CombineHash(9, ((AcquiringImage)this).item.GetHashCode(comp));
                    case 11:
                        return CombineHash(11, ((MeasurementError)this).item.GetHashCode(comp));
                    default:
                        // Cases without a payload hash to their bare tag.
                        return _tag;
                }
            }

            public sealed override int GetHashCode()
            {
                // Uses the FSharp.Core generic equality comparer, which keeps it consistent with
                // Equals(object) for ordinary values.
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                // The as cast gives null for a null or a foreign-typed argument, so both end in
                // false rather than an exception.
                var other = obj as PlateMeasurementState;
                if (other == null || _tag != other._tag)
                {
                    return false;
                }
                switch (Tag)
                {
                    case 2:
                        // Doubles in this overload are compared with ==, so a NaN payload never
                        // equals anything, itself included.
                        return ((StartingTemperatureIncrement)this).item == ((StartingTemperatureIncrement)other).item;
                    case 3:
                        return ((WaitingForTempLock)this).item == ((WaitingForTempLock)other).item;
                    case 4:
                        return ((MovingToWell)this).item.Equals((object)((MovingToWell)other).item, comp);
                    case 5:
                        return ((SettingLaserAndAttenuation)this).item.Equals((object)((SettingLaserAndAttenuation)other).item, comp);
                    case 6:
                    {
                        var self = (BetweenMeasurementsDelayProgress)this;
                        var that = (BetweenMeasurementsDelayProgress)other;
                        return self.item1.Equals((object)that.item1, comp) && self.item2 == that.item2;
                    }
                    case 7:
                    {
                        var self = (BetweenScansDelayProgress)this;
                        var that = (BetweenScansDelayProgress)other;
                        return self._scanNum == that._scanNum && self.item2 == that.item2;
                    }
                    case 8:
                    {
                        var self = (Collecting)this;
                        var that = (Collecting)other;
                        return self.item1.Equals((object)that.item1, comp) && self._totalProgress == that._totalProgress;
                    }
                    case 9:
                        return ((AcquiringImage)this).item.Equals((object)((AcquiringImage)other).item, comp);
                    case 11:
                        return ((MeasurementError)this).item.Equals((object)((MeasurementError)other).item, comp);
                    default:
                        // Tags without payload fields are equal once the tags match.
                        return true;
                }
            }

            public bool Equals(PlateMeasurementState obj)
            {
                // The typed overload repeats the tag check so it can be called without going
                // through the object path.
                if (obj == null || _tag != obj._tag)
                {
                    return false;
                }
                switch (Tag)
                {
                    case 2:
                        // double.Equals treats NaN as equal to NaN, which differs from the == used
                        // by the comparer-aware overload.
                        return ((StartingTemperatureIncrement)this).item.Equals(((StartingTemperatureIncrement)obj).item);
                    case 3:
                        return ((WaitingForTempLock)this).item.Equals(((WaitingForTempLock)obj).item);
                    case 4:
                        return ((MovingToWell)this).item.Equals(((MovingToWell)obj).item);
                    case 5:
                        return ((SettingLaserAndAttenuation)this).item.Equals(((SettingLaserAndAttenuation)obj).item);
                    case 6:
                    {
                        var self = (BetweenMeasurementsDelayProgress)this;
                        var that = (BetweenMeasurementsDelayProgress)obj;
                        // Both fields must match, and the first field is checked before the
                        // double.
                        return self.item1.Equals(that.item1) && self.item2.Equals(that.item2);
                    }
                    case 7:
                    {
                        var self = (BetweenScansDelayProgress)this;
                        var that = (BetweenScansDelayProgress)obj;
                        return self._scanNum == that._scanNum && self.item2.Equals(that.item2);
                    }
                    case 8:
                    {
                        var self = (Collecting)this;
                        var that = (Collecting)obj;
                        return self.item1.Equals(that.item1) && self._totalProgress.Equals(that._totalProgress);
                    }
                    case 9:
                        return ((AcquiringImage)this).item.Equals(((AcquiringImage)obj).item);
                    case 11:
                        return ((MeasurementError)this).item.Equals(((MeasurementError)obj).item);
                    default:
                        return true;
                }
            }

            public sealed override bool Equals(object obj)
            {
                var other = obj as PlateMeasurementState;
                if (other != null)
                {
                    // Foreign types and null return false; every instance of the state type goes
                    // to the typed Equals.
                    return Equals(other);
                }
                return false;
            }

            /// <summary>Immediate wait state: nothing happens until a message from the
            /// instrument has been received.</summary>
            [Serializable]
            public class StartingTemperatureIncrement : PlateMeasurementState
            {
                /// <summary>
                /// The payload is set once in the constructor and is read through Item and directly
                /// by the equality, hashing and comparison code.
                /// </summary>
                internal readonly double item;

                /// <summary>
                /// Internal, so the case can only be created from within this assembly, and base(2)
                /// fixes the tag that every switch above relies on.
                /// </summary>
                internal StartingTemperatureIncrement(double item) : base(2)
                {
                    this.item = item;
                }

                /// <summary>
                /// The FSharp.Core mapping attribute marks this property as field 0 of case 2.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                public double Item
                {
                    get
                    {
                        return item;
                    }
                }
            }
        }
    }
}
