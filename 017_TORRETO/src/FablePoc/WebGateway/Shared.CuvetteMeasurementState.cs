/*
 * Models one of eleven cuvette measurement states as a tagged class, where the integer tag from 0
 * to 10 identifies the case. Tags 0, 1 and 8 carry no data and use shared instances. The other
 * cases are created through New factories and carry a reading, a measurement number with progress,
 * or a MeasurementError. The Is properties, ToString and CompareTo all switch on the tag. Ordering
 * compares tags first, so cases sort in tag order, and only then compares payload fields.
 */
using System;
using System.Collections;

namespace TORRETO.FablePoc.WebGateway
{
    public static partial class Shared
    {
        [Serializable]
        public partial class CuvetteMeasurementState : IEquatable<CuvetteMeasurementState>, IStructuralEquatable, IComparable<CuvetteMeasurementState>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Case discriminator. ToString and CompareTo cast this to the subtype chosen by the
            /// tag, so an instance whose tag does not match its runtime type throws
            /// InvalidCastException there.
            /// </summary>
            internal readonly int _tag;

            /// <summary>
            /// Each payload-free case has one shared instance, so NotCollecting,
            /// SettingInstrumentParameters and InsertElectrodes return the same reference on every
            /// read.
            /// </summary>
            internal static readonly CuvetteMeasurementState _unique_NotCollecting = new CuvetteMeasurementState(0);
            internal static readonly CuvetteMeasurementState _unique_SettingInstrumentParameters = new CuvetteMeasurementState(1);
            internal static readonly CuvetteMeasurementState _unique_InsertElectrodes = new CuvetteMeasurementState(8);

            /// <summary>
            /// The tag is not validated here. Values outside 0 to 10 reach the default branches of
            /// ToString and CompareTo.
            /// </summary>
            internal CuvetteMeasurementState(int _tag)
            {
                this._tag = _tag;
            }

            public int Tag => _tag;

            public static CuvetteMeasurementState NotCollecting => _unique_NotCollecting;
            public bool IsNotCollecting => Tag == 0;

            public static CuvetteMeasurementState SettingInstrumentParameters => _unique_SettingInstrumentParameters;
            public bool IsSettingInstrumentParameters => Tag == 1;

            /// <summary>
            /// Unlike the payload-free cases, every factory call allocates a new instance, so two
            /// equal readings are distinct references.
            /// </summary>
            public static CuvetteMeasurementState NewWaitingForTempLock(double item) => new WaitingForTempLock(item);
            public bool IsWaitingForTempLock => Tag == 2;

            public static CuvetteMeasurementState NewWaitingForEquilibration(double item) => new WaitingForEquilibration(item);
            public bool IsWaitingForEquilibration => Tag == 3;

            public static CuvetteMeasurementState NewWaitingForSecondTempLock(double item) => new WaitingForSecondTempLock(item);
            public bool IsWaitingForSecondTempLock => Tag == 4;

            public static CuvetteMeasurementState NewWaitingForSecondEquilibration(double item) => new WaitingForSecondEquilibration(item);
            public bool IsWaitingForSecondEquilibration => Tag == 5;

            public static CuvetteMeasurementState NewWaitingForPressure(double item) => new WaitingForPressure(item);
            public bool IsWaitingForPressure => Tag == 6;

            /// <summary>
            /// Collecting and CollectingEls both hold a measurement number and a total progress.
            /// They differ only in their tags, 7 and 9.
            /// </summary>
            public static CuvetteMeasurementState NewCollecting(int _measNum, double _totalProgress) => new Collecting(_measNum, _totalProgress);
            public bool IsCollecting => Tag == 7;

            public static CuvetteMeasurementState InsertElectrodes => _unique_InsertElectrodes;
            public bool IsInsertElectrodes => Tag == 8;

            public static CuvetteMeasurementState NewCollectingEls(int _measNum, double _totalProgress) => new CollectingEls(_measNum, _totalProgress);
            public bool IsCollectingEls => Tag == 9;

            public static CuvetteMeasurementState NewMeasurementError(Shared.MeasurementError item) => new MeasurementError(item);
            public bool IsMeasurementError => Tag == 10;

            /// <summary>
            /// Numeric payloads are formatted with the invariant culture, so the text does not
            /// depend on locale. For example, Collecting(3, 0.25) gives "Collecting (3, 0.25)" and
            /// WaitingForPressure 1.5 gives "WaitingForPressure 1.5".
            /// </summary>
            public override string ToString()
            {
                switch (Tag)
                {
                    case 0:
                        return "NotCollecting";
                    case 1:
                        return "SettingInstrumentParameters";
                    case 2:
                        return FormattableString.Invariant($"WaitingForTempLock {((WaitingForTempLock)this).item}");
                    case 3:
                        return FormattableString.Invariant($"WaitingForEquilibration {((WaitingForEquilibration)this).item}");
                    case 4:
                        return FormattableString.Invariant($"WaitingForSecondTempLock {((WaitingForSecondTempLock)this).item}");
                    case 5:
                        return FormattableString.Invariant($"WaitingForSecondEquilibration {((WaitingForSecondEquilibration)this).item}");
                    case 6:
                        return FormattableString.Invariant($"WaitingForPressure {((WaitingForPressure)this).item}");
                    case 7:
                        {
                            var collecting = (Collecting)this;
                            return FormattableString.Invariant($"Collecting ({collecting._measNum}, {collecting._totalProgress})");
                        }
                    case 8:
                        return "InsertElectrodes";
                    case 9:
                        {
                            var collectingEls = (CollectingEls)this;
                            return FormattableString.Invariant($"CollectingEls ({collectingEls._measNum}, {collectingEls._totalProgress})");
                        }
                    case 10:
                        // The error text comes from the payload's own ToString and is not wrapped
                        // in FormattableString.Invariant.
                        return $"MeasurementError {((MeasurementError)this).item}";
                    default:
                        // This branch is reachable only with a tag outside 0 to 10. It yields the
                        // default object text, which is the type name.
                        return base.ToString();
                }
            }

            public int CompareTo(CuvetteMeasurementState obj)
            {
                // Delegates to the three-argument overload with the F# generic comparer. That
                // comparer is only consulted for NaN readings and error payloads.
                return CompareTo(obj, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
            }

            public int CompareTo(object obj)
            {
                // The cast throws InvalidCastException for an object of another type. A null
                // argument casts to null, so the result is 1.
                return CompareTo((CuvetteMeasurementState)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                var other = (CuvetteMeasurementState)obj;
                // A null other sorts before every state.
                if (other == null)
                {
                    return 1;
                }
                if (_tag != other._tag)
                {
                    // Only the sign is meaningful. For example, Collecting (7) against
                    // NotCollecting (0) returns 7, so Collecting sorts later. Tags stay within 0
                    // to 10, so the subtraction cannot overflow.
                    return _tag - other._tag;
                }
                switch (Tag)
                {
                    case 2:
                        return CompareValues(((WaitingForTempLock)this).item, ((WaitingForTempLock)other).item, comp);
                    case 3:
                        return CompareValues(((WaitingForEquilibration)this).item, ((WaitingForEquilibration)other).item, comp);
                    case 4:
                        return CompareValues(((WaitingForSecondTempLock)this).item, ((WaitingForSecondTempLock)other).item, comp);
                    case 5:
                        return CompareValues(((WaitingForSecondEquilibration)this).item, ((WaitingForSecondEquilibration)other).item, comp);
                    case 6:
                        return CompareValues(((WaitingForPressure)this).item, ((WaitingForPressure)other).item, comp);
                    case 7:
                        {
                            var left = (Collecting)this;
                            var right = (Collecting)other;
                            // The measurement number decides first, and progress only breaks ties.
                            // For example, (2, 0.9) sorts before (3, 0.1).
                            int byMeasNum = left._measNum.CompareTo(right._measNum);
                            if (byMeasNum != 0)
                            {
                                return byMeasNum;
                            }
                            return CompareValues(left._totalProgress, right._totalProgress, comp);
                        }
                    case 9:
                        {
                            var left = (CollectingEls)this;
                            var right = (CollectingEls)other;
                            int byMeasNum = left._measNum.CompareTo(right._measNum);
                            if (byMeasNum != 0)
                            {
                                return byMeasNum;
                            }
                            return CompareValues(left._totalProgress, right._totalProgress, comp);
                        }
                    case 10:
                        // The error payloads are compared through their own structural CompareTo,
                        // using the same comparer.
                        return ((MeasurementError)this).item.CompareTo((object)((MeasurementError)other).item, comp);
                    default:
                        // Tags 0, 1 and 8 carry no data, so equal tags mean equal states.
                        return 0;
                }
            }

            /// <summary>
            /// Orders two doubles and defers to the comparer only when the ordinary operators
            /// cannot decide.
            /// </summary>
            private static int CompareValues(double left, double right, IComparer comp)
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
                // This line is reached only when left or right is NaN, because then <, > and ==
                // are all false. The result therefore depends on how comp orders NaN.
                return comp.Compare(left, right);
            }
        }
    }
}
