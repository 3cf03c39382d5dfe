/*
 * Defines the messages and result values of a plate collection run as F#-style discriminated
 * unions, where each case is a subclass or a shared instance told apart by an integer tag.
 * CollectionMsg values are built through New* factories and tested with Is* properties that
 * compare the tag. CalculationProgressState orders its three cases as start, step and finished.
 * CalculatedMeasurement pairs a measurement with an optional image-acquisition result. Equality,
 * hashing and ordering are structural: the case is compared first, then the case fields in
 * declaration order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Calculation;
using TORRETO.DynamoCore.Collection;
using TORRETO.DynamoCore.Common;

namespace TORRETO.DynamoCore.Collection
{
    public static partial class PlateMeasurementTypes
    {
        /// <summary>
        /// This type represents the set of messages used during a collection.
        /// </summary>
        [Serializable]
        public partial class CollectionMsg : IEquatable<CollectionMsg>, IComparable<CollectionMsg>, IStructuralEquatable, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Case number kept by each message. The Is* checks below compare Tag with 0 to 4 for
            /// the cases built by the matching factories.
            /// </summary>
            internal readonly int _tag;

            internal CollectionMsg(int _tag)
            {
                this._tag = _tag;
            }

            /// <summary>
            /// Each New* factory returns the case subclass with its payload, so callers never
            /// choose a tag by hand.
            /// </summary>
            public static CollectionMsg NewStartingTemperatureIncrement(double item) =>
                new StartingTemperatureIncrement(item);

            public bool IsStartingTemperatureIncrement => Tag == 0;

            public static CollectionMsg NewTempLockProgress(double item) =>
                new TempLockProgress(item);

            public bool IsTempLockProgress => Tag == 1;

            public static CollectionMsg NewMovingToWell(Plates.CollectionInfo item) =>
                new MovingToWell(item);

            public bool IsMovingToWell => Tag == 2;

            public static CollectionMsg NewSettingLaserAndAttenuation(Plates.CollectionInfo item) =>
                new SettingLaserAndAttenuation(item);

            public bool IsSettingLaserAndAttenuation => Tag == 3;

            /// <summary>
            /// This case carries two fields, the collection info and a double, in that order.
            /// </summary>
            public static CollectionMsg NewBetweenMeasurementsDelayProgress(Plates.CollectionInfo item1, double item2) =>
                new BetweenMeasurementsDelayProgress(item1, item2);

            public bool IsBetweenMeasurementsDelayProgress => Tag == 4;

            /// <summary>
            /// Single shared instance for the field-less case with tag 10, so that case is reused
            /// rather than allocated for each message.
            /// </summary>
            internal static readonly CollectionMsg _unique_Finished = new CollectionMsg(10);
        }

        public abstract partial class CalculationProgressState : IEquatable<CalculationProgressState>, IComparable<CalculationProgressState>,
            IStructuralEquatable, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The tag is derived from the runtime type rather than stored. It is 2 for
            /// _CalculationsFinished, 1 for StepDone, and 0 otherwise, meaning _StartCalculations.
            /// Because of this, ordering by tag puts start before steps and steps before finished.
            /// </summary>
            public int Tag
            {
                get
                {
                    if (this is _CalculationsFinished)
                    {
                        return 2;
                    }
                    else
                    {
                        return this is StepDone ? (1) : (0);
                    }
                }
            }

            public bool IsCalculationsFinished => this is _CalculationsFinished;

            /// <summary>
            /// The field-less cases hold no data, so any two instances of the same case are equal
            /// and hash to their tag.
            /// </summary>
            [Serializable]
            internal class _StartCalculations : CalculationProgressState
            {
                internal _StartCalculations()
                {
                }
            }

            [Serializable]
            internal class _CalculationsFinished : CalculationProgressState
            {
                internal _CalculationsFinished()
                {
                }
            }

            [Serializable]
            public class StepDone : CalculationProgressState
            {
                internal readonly int _maxNoOfSteps;

                internal StepDone(int _maxNoOfSteps)
                {
                    this._maxNoOfSteps = _maxNoOfSteps;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                public int maxNoOfSteps => _maxNoOfSteps;
            }

            /// <summary>
            /// Uses F#'s %+A structured formatting of the whole value.
            /// </summary>
            public override string ToString() =>
                ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CalculationProgressState, string>>(
                    new PrintfFormat<FSharpFunc<CalculationProgressState, string>, Unit, string, string, CalculationProgressState>("%+A")).Invoke(this);

            public int CompareTo(CalculationProgressState obj)
            {
                // A null argument makes this instance sort after it.
                if (obj == null)
                {
                    return 1;
                }

                int thisTag = Tag;
                int otherTag = obj.Tag;
                if (thisTag != otherTag)
                {
                    // Tags range from 0 to 2, so the subtraction cannot overflow. For example,
                    // finished compared with StepDone gives 2 - 1 = 1.
                    return thisTag - otherTag;
                }

                // The tags already matched, so obj is also a StepDone and the cast below cannot
                // fail.
                if (this is StepDone thisStep)
                {
                    int left = thisStep._maxNoOfSteps;
                    int right = ((StepDone)obj)._maxNoOfSteps;
                    // Yields -1, 0 or 1 without subtracting the counts, so extreme values cannot
                    // overflow. For example, 3 against 7 gives 0 - 1 = -1.
                    return (left > right ? 1 : 0) - (left < right ? 1 : 0);
                }

                return 0;
            }

            public int CompareTo(object obj) =>
                CompareTo((CalculationProgressState)obj);

            /// <summary>
            /// The comparer is not consulted; ordering is the same as the typed CompareTo.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) =>
                CompareTo((CalculationProgressState)obj);

            public int GetHashCode(IEqualityComparer comp)
            {
                if (this is StepDone step)
                {
                    int hash = 1;
                    // Mixes the step count into a seed of 1. For maxNoOfSteps 5 this gives 64 + 0
                    // = 64, then 5 + 64 = 69, so the hash is -1640531527 + 69 = -1640531458.
                    hash = -1640531527 + (step._maxNoOfSteps + ((hash << 6) + (hash >> 2)));
                    return hash;
                }

                // The field-less cases hash to their tag, 0 or 2.
                return Tag;
            }

            public sealed override int GetHashCode() =>
                GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// The comparer is ignored, and anything that is not a CalculationProgressState is
            /// unequal.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                CalculationProgressState other = obj as CalculationProgressState;
                return other != null && Equals(other);
            }

            public bool Equals(CalculationProgressState obj)
            {
                if (obj == null)
                {
                    return false;
                }

                if (Tag != obj.Tag)
                {
                    return false;
                }

                // The tags matched, so only StepDone needs a field check; its step counts must be
                // equal.
                if (this is StepDone thisStep)
                {
                    return thisStep._maxNoOfSteps == ((StepDone)obj)._maxNoOfSteps;
                }

                return true;
            }

            public sealed override bool Equals(object obj)
            {
                CalculationProgressState other = obj as CalculationProgressState;
                if (other != null)
                {
                    return Equals(other);
                }
                return false;
            }
        }

        /// <summary>
        /// A measurement together with its optionally acquired image, or the error raised while acquiring it.
        /// </summary>
        [Serializable]
        public sealed class CalculatedMeasurement : IEquatable<CalculatedMeasurement>, IComparable<CalculatedMeasurement>, IStructuralEquatable, IComparable, IStructuralComparable
        {
            internal Measurements.Measurement _measurement;

            /// <summary>
            /// None means no image was taken, Some Ok holds the image bytes, and Some Error holds
            /// the AcquireImageError.
            /// </summary>
            internal FSharpOption<FSharpResult<byte[], AcquireImageError>> _image;

            public CalculatedMeasurement(Measurements.Measurement measurement, FSharpOption<FSharpResult<byte[], AcquireImageError>> image)
            {
                _measurement = measurement;
                _image = image;
            }

            public Measurements.Measurement measurement => _measurement;

            public FSharpOption<FSharpResult<byte[], AcquireImageError>> image => _image;

            public override string ToString() =>
                TORRETO.DynamoCore.Collection.Printing.show(this);

            public int CompareTo(CalculatedMeasurement obj) =>
                CompareTo(obj, LanguagePrimitives.GenericComparer);

            public int CompareTo(object obj) =>
                CompareTo((CalculatedMeasurement)obj);

            /// <summary>
            /// obj is cast before the null check, so a non-null object of another type throws
            /// InvalidCastException, while null returns 1.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                CalculatedMeasurement other = (CalculatedMeasurement)obj;
                if (other == null)
                {
                    return 1;
                }

                // The measurement decides the order, and the image result only breaks ties.
                int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _measurement, other._measurement);
                if (result != 0)
                {
                    return result;
                }

                return LanguagePrimitives.GenericComparisonWithComparer(comp, _image, other._image);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                // The image is combined first, then the measurement. Starting from 0, both shift
                // terms are 0, so this first step is the constant plus the image hash.
                hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, _image) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (_measurement.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                return hash;
            }

            public override int GetHashCode() =>
                GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            public bool Equals(object obj, IEqualityComparer comp)
            {
                CalculatedMeasurement other = obj as CalculatedMeasurement;
                if (other == null)
                {
                    return false;
                }

                // Both fields are compared through the supplied comparer, and the measurement
                // check short-circuits before the image check.
                return _measurement.Equals((object)other._measurement, comp)
                    && LanguagePrimitives.GenericEqualityWithComparer(comp, _image, other._image);
            }

            public bool Equals(CalculatedMeasurement obj)
            {
                if (obj == null)
                {
                    return false;
                }

                // GenericEqualityER compares the image option structurally, so two byte arrays
                // match when their elements match, not by reference.
                return _measurement.Equals(obj._measurement)
                    && LanguagePrimitives.GenericEqualityER(_image, obj._image);
            }

            public override bool Equals(object obj)
            {
                // Any non-CalculatedMeasurement, including null, is unequal.
                CalculatedMeasurement other = obj as CalculatedMeasurement;
                if (other != null)
                {
                    return Equals(other);
                }
                return false;
            }
        }
    }
}
