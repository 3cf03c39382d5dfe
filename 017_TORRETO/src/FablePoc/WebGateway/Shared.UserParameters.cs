/*
 * Gives a plate parameter record and a two-case parameter union value-based equality, hashing and
 * ordering of the kind the F# core library works with. UserPlateParameters folds its fields into
 * one hash with CombineHash. It compares fields one at a time along two paths: one driven by a
 * supplied comparer and one typed path that treats two NaN doubles as equal. UserParameters wraps
 * either cuvette or plate parameters. Each of its equality, hash and comparison methods first
 * separates the two cases by Tag, then hands the wrapped item to that item's own method.
 * Object-level Equals and GetHashCode forward to these versions, so they stay in step.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.LanguagePrimitives.HashCompare;

namespace TORRETO.FablePoc.WebGateway
{
    public static partial class Shared
    {
        public sealed partial class UserPlateParameters : IEquatable<UserPlateParameters>, IStructuralEquatable
        {
            /// <summary>
            /// Mixes one more value into a running hash: the old hash shifted left by 6, plus the
            /// old hash shifted right by 2, plus the new value, plus a fixed constant. Starting
            /// from hash 0 with value 5 it gives -1640531527 + 5 = -1640531522. Because each step
            /// depends on the previous hash, feeding the same fields in a different order gives a
            /// different result.
            /// </summary>
            private static int CombineHash(int hash, int value)
            {
                return -1640531527 + (value + ((hash << 6) + (hash >> 2)));
            }

            /// <summary>
            /// Double equality for the typed Equals. Plain == says NaN differs from itself, so the
            /// extra test makes two NaNs count as equal and lets a record holding NaN still equal
            /// itself.
            /// </summary>
            private static bool DoubleEqualsNaN(double x, double y)
            {
                return x == y || (double.IsNaN(x) && double.IsNaN(y));
            }

            /// <summary>
            /// Folds every field through CombineHash, in the reverse of the order the Equals
            /// methods check them. The set of fields hashed here must match the set both Equals
            /// methods compare, or records that are equal could hash differently. Booleans enter as
            /// 1 or 0.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                hash = CombineHash(hash, userDefinedParameters.GetHashCode(comp));
                hash = CombineHash(hash, userSolvents.GetHashCode(comp));
                hash = CombineHash(hash, samples.GetHashCode(comp));
                hash = CombineHash(hash, plates.GetHashCode(comp));
                hash = CombineHash(hash, captureImage ? 1 : 0);
                // Passes comp along to the F# generic hasher so nested values are hashed with the
                // same comparer as the record.
                hash = CombineHash(hash, GenericHashWithComparerIntrinsic(comp, plate));
                hash = CombineHash(hash, wellSealing.GetHashCode(comp));
                // resultName uses the string's own hash rather than comp, matching the ordinal
                // string.Equals used in both Equals methods. A null name hashes as 0.
                hash = CombineHash(hash, resultName == null ? 0 : resultName.GetHashCode());
                hash = CombineHash(hash, GenericHashWithComparerIntrinsic(comp, plateTraitTemplate));
                hash = CombineHash(hash, GenericHashWithComparerIntrinsic(comp, attenuationLevel));
                hash = CombineHash(hash, GenericHashWithComparerIntrinsic(comp, laserPower));
                hash = CombineHash(hash, autoAttenuationEnabled ? 1 : 0);
                hash = CombineHash(hash, disableLaser ? 1 : 0);
                hash = CombineHash(hash, selectedWells.GetHashCode(comp));
                hash = CombineHash(hash, wellCount.GetHashCode(comp));
                hash = CombineHash(hash, n2PurgeAlwaysOn ? 1 : 0);
                hash = CombineHash(hash, GenericHashWithComparerIntrinsic(comp, postCollectionSetPoint));
                hash = CombineHash(hash, waitForInitialTempLock ? 1 : 0);
                hash = CombineHash(hash, GenericHashWithComparerIntrinsic(comp, deltaTPerScan));
                hash = CombineHash(hash, GenericHashWithComparerIntrinsic(comp, endingTemperature));
                hash = CombineHash(hash, GenericHashWithComparerIntrinsic(comp, startingTemperature));
                hash = CombineHash(hash, temperatureRamp.GetHashCode(comp));
                hash = CombineHash(hash, GenericHashWithComparerIntrinsic(comp, measurementsLabel));
                hash = CombineHash(hash, GenericHashWithComparerIntrinsic(comp, timeBetweenMeasurements));
                hash = CombineHash(hash, GenericHashWithComparerIntrinsic(comp, timeBetweenScans));
                hash = CombineHash(hash, GenericHashWithComparerIntrinsic(comp, acqTime));
                // The three counts are added as raw values with no comparer. Two records that
                // differ only by 1 in numScans, the last field folded, therefore get hashes that
                // differ by exactly 1.
                hash = CombineHash(hash, numAcqs);
                hash = CombineHash(hash, numMeasurements);
                hash = CombineHash(hash, numScans);
                return hash;
            }

            /// <summary>
            /// Uses the F# generic equality comparer, so the parameterless hash runs through the
            /// same field-by-field fold as the comparer path.
            /// </summary>
            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Equality for IStructuralEquatable. It returns false for null or for any object that
            /// is not a UserPlateParameters.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                UserPlateParameters other = obj as UserPlateParameters;
                if (other == null)
                {
                    return false;
                }
                // Doubles are compared with == on this path. A NaN in acqTime, timeBetweenScans,
                // timeBetweenMeasurements or startingTemperature makes two records unequal here,
                // even though the typed Equals below calls them equal. The && chain stops at the
                // first field that differs.
                return numScans == other.numScans
                    && numMeasurements == other.numMeasurements
                    && numAcqs == other.numAcqs
                    && acqTime == other.acqTime
                    && timeBetweenScans == other.timeBetweenScans
                    && timeBetweenMeasurements == other.timeBetweenMeasurements
                    && GenericEqualityWithComparerIntrinsic(comp, measurementsLabel, other.measurementsLabel)
                    && temperatureRamp.Equals((object)other.temperatureRamp, comp)
                    && startingTemperature == other.startingTemperature
                    && GenericEqualityWithComparerIntrinsic(comp, endingTemperature, other.endingTemperature)
                    && GenericEqualityWithComparerIntrinsic(comp, deltaTPerScan, other.deltaTPerScan)
                    && waitForInitialTempLock == other.waitForInitialTempLock
                    && GenericEqualityWithComparerIntrinsic(comp, postCollectionSetPoint, other.postCollectionSetPoint)
                    && n2PurgeAlwaysOn == other.n2PurgeAlwaysOn
                    && wellCount.Equals((object)other.wellCount, comp)
                    && selectedWells.Equals((object)other.selectedWells, comp)
                    && disableLaser == other.disableLaser
                    && autoAttenuationEnabled == other.autoAttenuationEnabled
                    && GenericEqualityWithComparerIntrinsic(comp, laserPower, other.laserPower)
                    && GenericEqualityWithComparerIntrinsic(comp, attenuationLevel, other.attenuationLevel)
                    && GenericEqualityWithComparerIntrinsic(comp, plateTraitTemplate, other.plateTraitTemplate)
                    && string.Equals(resultName, other.resultName)
                    && wellSealing.Equals((object)other.wellSealing, comp)
                    && GenericEqualityWithComparerIntrinsic(comp, plate, other.plate)
                    && captureImage == other.captureImage
                    && plates.Equals((object)other.plates, comp)
                    && samples.Equals((object)other.samples, comp)
                    && userSolvents.Equals((object)other.userSolvents, comp)
                    && userDefinedParameters.Equals((object)other.userDefinedParameters, comp);
            }

            /// <summary>
            /// Typed equality, also reached from Equals(object). NaN doubles match through
            /// DoubleEqualsNaN. The other fields use the F# equivalence-relation form of generic
            /// equality rather than a supplied comparer. resultName uses ordinal string.Equals,
            /// under which two null names are equal.
            /// </summary>
            public bool Equals(UserPlateParameters obj)
            {
                if (obj == null)
                {
                    return false;
                }
                return numScans == obj.numScans
                    && numMeasurements == obj.numMeasurements
                    && numAcqs == obj.numAcqs
                    && DoubleEqualsNaN(acqTime, obj.acqTime)
                    && DoubleEqualsNaN(timeBetweenScans, obj.timeBetweenScans)
                    && DoubleEqualsNaN(timeBetweenMeasurements, obj.timeBetweenMeasurements)
                    && GenericEqualityERIntrinsic(measurementsLabel, obj.measurementsLabel)
                    && temperatureRamp.Equals(obj.temperatureRamp)
                    && DoubleEqualsNaN(startingTemperature, obj.startingTemperature)
                    && GenericEqualityERIntrinsic(endingTemperature, obj.endingTemperature)
                    && GenericEqualityERIntrinsic(deltaTPerScan, obj.deltaTPerScan)
                    && waitForInitialTempLock == obj.waitForInitialTempLock
                    && GenericEqualityERIntrinsic(postCollectionSetPoint, obj.postCollectionSetPoint)
                    && n2PurgeAlwaysOn == obj.n2PurgeAlwaysOn
                    && wellCount.Equals(obj.wellCount)
                    && GenericEqualityERIntrinsic(selectedWells, obj.selectedWells)
                    && disableLaser == obj.disableLaser
                    && autoAttenuationEnabled == obj.autoAttenuationEnabled
                    && GenericEqualityERIntrinsic(laserPower, obj.laserPower)
                    && GenericEqualityERIntrinsic(attenuationLevel, obj.attenuationLevel)
                    && GenericEqualityERIntrinsic(plateTraitTemplate, obj.plateTraitTemplate)
                    && string.Equals(resultName, obj.resultName)
                    && wellSealing.Equals(obj.wellSealing)
                    && GenericEqualityERIntrinsic(plate, obj.plate)
                    && captureImage == obj.captureImage
                    && GenericEqualityERIntrinsic(plates, obj.plates)
                    && GenericEqualityERIntrinsic(samples, obj.samples)
                    && GenericEqualityERIntrinsic(userSolvents, obj.userSolvents)
                    && GenericEqualityERIntrinsic(userDefinedParameters, obj.userDefinedParameters);
            }

            /// <summary>
            /// Forwards to the typed Equals, so object equality follows its NaN rule. Null or any
            /// other type is unequal.
            /// </summary>
            public override bool Equals(object obj)
            {
                UserPlateParameters other = obj as UserPlateParameters;
                if (other != null)
                {
                    return Equals(other);
                }
                return false;
            }
        }

        [Serializable]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract partial class UserParameters : IEquatable<UserParameters>, IStructuralEquatable, IComparable<UserParameters>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Numbers reported by Tag for each case, for callers that switch on Tag instead of
            /// testing the case type.
            /// </summary>
            public static class Tags { public const int UserCuvetteParams = 0; public const int UserPlateParams = 1; }
            /// <summary>
            /// Internal, so only this assembly can derive cases. Other code builds values through
            /// NewUserCuvetteParams and NewUserPlateParams.
            /// </summary>
            internal UserParameters()
            {
            }

            public static UserParameters NewUserCuvetteParams(UserCuvetteParameters item)
            {
                return new UserCuvetteParams(item);
            }

            /// <summary>
            /// Case test by runtime type; Tag and all the methods below rely on the same type
            /// tests.
            /// </summary>
            public bool IsUserCuvetteParams
            {
                get { return this is UserCuvetteParams; }
            }

            public static UserParameters NewUserPlateParams(UserPlateParameters item)
            {
                return new UserPlateParams(item);
            }

            public bool IsUserPlateParams
            {
                get { return this is UserPlateParams; }
            }

            public int Tag
            {
                // Any value that is not a UserPlateParams reports 0, the cuvette tag.
                get { return this is UserPlateParams ? 1 : 0; }
            }

            /// <summary>
            /// Text the debugger shows through the DebuggerDisplay attribute on the class, produced
            /// by the F# structured formatter with the "%+0.8A" pattern.
            /// </summary>
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<UserParameters, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Formats the value with the F# structured formatter using "%+A" and returns the
            /// result as a string.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<UserParameters, string>, Unit, string, string, UserParameters>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders two values: null sorts first, then values are ordered by case, then by the
            /// wrapped items.
            /// </summary>
            public int CompareTo(UserParameters obj)
            {
                if (obj == null)
                {
                    // A non-null value is greater than null, so this returns 1.
                    return 1;
                }
                int thisTag = Tag;
                int otherTag = obj.Tag;
                if (thisTag != otherTag)
                {
                    // Different cases are ordered by tag difference. Cuvette against plate gives 0
                    // - 1 = -1, so every cuvette value sorts before every plate value.
                    return thisTag - otherTag;
                }
                // Same case on both sides: each is unwrapped the same way and the items are
                // compared by their own CompareTo, here with the F# generic comparer.
                IComparer comparer = LanguagePrimitives.GenericComparer;
                if (this is UserCuvetteParams)
                {
                    UserCuvetteParameters left = ((UserCuvetteParams)this).item;
                    UserCuvetteParameters right = ((UserCuvetteParams)obj).item;
                    return left.CompareTo((object)right, comparer);
                }
                UserPlateParameters leftPlate = ((UserPlateParams)this).item;
                UserPlateParameters rightPlate = ((UserPlateParams)obj).item;
                return leftPlate.CompareTo((object)rightPlate, comparer);
            }

            /// <summary>
            /// The cast throws InvalidCastException for an object that is not a UserParameters. A
            /// null passes through the cast and yields 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((UserParameters)obj);
            }

            /// <summary>
            /// Same ordering as CompareTo(UserParameters), but the caller's comparer is handed down
            /// to the item, as IStructuralComparable requires. A wrong type throws at the cast.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                UserParameters other = (UserParameters)obj;
                if (other == null)
                {
                    return 1;
                }
                int thisTag = Tag;
                int otherTag = other.Tag;
                if (thisTag != otherTag)
                {
                    return thisTag - otherTag;
                }
                if (this is UserCuvetteParams)
                {
                    UserCuvetteParameters left = ((UserCuvetteParams)this).item;
                    UserCuvetteParameters right = ((UserCuvetteParams)other).item;
                    return left.CompareTo((object)right, comp);
                }
                UserPlateParameters leftPlate = ((UserPlateParams)this).item;
                UserPlateParameters rightPlate = ((UserPlateParams)other).item;
                return leftPlate.CompareTo((object)rightPlate, comp);
            }

            /// <summary>
            /// Seeds the hash with the case number before mixing in the item's hash with the given
            /// comparer. This way the same item hash gives different results in the two cases.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int hash;
                if (this is UserCuvetteParams)
                {
                    UserCuvetteParams cuvette = (UserCuvetteParams)this;
                    hash = 0;
                    // With seed 0 the shifts add nothing, so a cuvette value hashes to -1640531527
                    // plus the item hash.
                    hash = -1640531527 + (cuvette.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
                UserPlateParams plate = (UserPlateParams)this;
                hash = 1;
                // With seed 1, (1 << 6) + (1 >> 2) = 64 + 0 = 64. A plate value therefore hashes
                // to -1640531527 plus the item hash plus 64.
                hash = -1640531527 + (plate.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                return hash;
            }

            /// <summary>
            /// Sealed, so the case classes cannot replace it. Every hash goes through the
            /// tag-seeded version above.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Comparer-driven equality. It returns false for null, for other types or for a
            /// different case; otherwise it compares the wrapped items with the given comparer.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                UserParameters other = obj as UserParameters;
                if (other == null)
                {
                    return false;
                }
                // Checking the tag first means the casts below only run when both values report
                // the same case.
                if (Tag != other.Tag)
                {
                    return false;
                }
                if (this is UserCuvetteParams)
                {
                    UserCuvetteParameters left = ((UserCuvetteParams)this).item;
                    UserCuvetteParameters right = ((UserCuvetteParams)other).item;
                    return left.Equals((object)right, comp);
                }
                UserPlateParameters leftPlate = ((UserPlateParams)this).item;
                UserPlateParameters rightPlate = ((UserPlateParams)other).item;
                return leftPlate.Equals((object)rightPlate, comp);
            }

            /// <summary>
            /// Typed equality that uses each item's typed Equals after the same null and tag
            /// checks. For plate items this is the path where NaN equals NaN.
            /// </summary>
            public bool Equals(UserParameters obj)
            {
                if (obj == null)
                {
                    return false;
                }
                if (Tag != obj.Tag)
                {
                    return false;
                }
                if (this is UserCuvetteParams)
                {
                    return ((UserCuvetteParams)this).item.Equals(((UserCuvetteParams)obj).item);
                }
                return ((UserPlateParams)this).item.Equals(((UserPlateParams)obj).item);
            }

            /// <summary>
            /// Sealed and forwards to the typed Equals. Null or a non-UserParameters object is
            /// unequal.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                UserParameters other = obj as UserParameters;
                if (other != null)
                {
                    return Equals(other);
                }
                return false;
            }

            /// <summary>
            /// Cuvette case of the union. It carries one UserCuvetteParameters value, set once by
            /// the internal constructor and never changed.
            /// </summary>
            [Serializable]
            public class UserCuvetteParams : UserParameters
            {
                internal readonly UserCuvetteParameters item;

                internal UserCuvetteParams(UserCuvetteParameters item)
                {
                    this.item = item;
                }

                /// <summary>
                /// Marks Item as field 0 of case 0, so F# reflection and %A printing can find the
                /// case's data.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                public UserCuvetteParameters Item
                {
                    get { return item; }
                }
            }
        }
    }
}
