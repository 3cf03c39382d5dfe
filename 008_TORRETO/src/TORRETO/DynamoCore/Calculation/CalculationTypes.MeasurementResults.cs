/*
 * Gives calculation messages and measurement results content-based equality, ordering and hashing,
 * so values compare by their fields rather than by reference. CalculationMsg values are equal when
 * they are the same concrete case and, for Start and Cancel, carry equal payloads.
 * MeasurementResults ordering is lexicographic: CompareTo checks cumulants, then the
 * Measurement.Compare helpers continue with regularization, molar mass, particle concentration and
 * data quality before handing remaining ties to Unsafe. The hash helpers fold each field into a
 * running integer with one shift-and-add mix, and ElsEFieldMode ordering ranks the mode case
 * before the amplitude.
 */
using TORRETO.DynamoCore.Instrument;
using TORRETO.DynamoCore.Common;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System;
using static TORRETO.DynamoCore.Common.Measurements;
using Akka.Actor;
using System.Collections.Generic;
using Akka.Event;
using Akkling;
using Worker = Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationMsg>;
using System.Collections;

namespace TORRETO.DynamoCore.Calculation
{
    public static partial class CalculationTypes
    {
        public abstract partial class CalculationMsg: IEquatable<CalculationMsg>, IStructuralEquatable
        {
            /// <summary>
            /// Structural equality under a caller-supplied comparer, which is passed into the
            /// payload comparison so nested values follow the same rules. Null, non-CalculationMsg
            /// objects and a different concrete case all give false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                CalculationMsg objTemp = obj as CalculationMsg;

                if (objTemp == null)
                {
                    return false;
                }

                // The exact runtime type match is what makes the casts to Start or Cancel below
                // succeed; a Start never equals a Cancel, even when the payloads would compare
                // equal.
                if (this.GetType() != objTemp.GetType())
                {
                    return false;
                }

                switch (this)
                {
                    case Start _start:
                        return _start.item.Equals(((Start)obj).item, comp);
                    case Cancel _cancel:
                        return _cancel.item.Equals(((Cancel)obj).item, comp);
                    // Only payload-free cases such as _Stop reach here; with the type already
                    // matched there is nothing else to compare, so the result is true.
                    default:
                        return true;
                }
            }

            /// <summary>
            /// Same case-then-payload rule as the comparer overload, except that payloads use their
            /// own Equals instead of a supplied comparer.
            /// </summary>
            public bool Equals(CalculationMsg obj)
            {
                if (obj == null)
                {
                    return false;
                }

                if (this.GetType() != obj.GetType())
                {
                    return false;
                }

                switch (this)
                {
                    case Start _start:
                        return _start.item.Equals(((Start)obj).item);
                    case Cancel _cancel:
                        return _cancel.item.Equals(((Cancel)obj).item);
                    default:
                        return true;
                }
            }

            /// <summary>
            /// Sealed so every subclass shares this single equality path; null and
            /// non-CalculationMsg objects give false before the typed overload runs.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                return obj is CalculationMsg && Equals((CalculationMsg)obj);
            }

            /// <summary>
            /// Message case that carries a StartCalculation; its constructor is internal, so other
            /// assemblies cannot build one directly.
            /// </summary>
            [Serializable]
            public class Start: CalculationMsg
            {
                internal readonly StartCalculation item;

                internal Start(StartCalculation item)
                {
                    this.item = item;
                }

                /// <summary>
                /// The FSharp.Core mapping marks Item as field 0 of case 0, so F# code sees Start
                /// as the first union case with one field.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                public StartCalculation Item => item;
            }

            [Serializable]
            public class Cancel: CalculationMsg
            {
                internal readonly CalculationId item;

                internal Cancel(CalculationId item)
                {
                    this.item = item;
                }

                /// <summary>
                /// Marked as field 0 of case 1: Cancel is the second union case, and its only data
                /// is the CalculationId it carries.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                public CalculationId Item => item;
            }

            /// <summary>
            /// Internal case with no payload; code outside this assembly cannot construct it, and
            /// equality treats any two instances as equal.
            /// </summary>
            [Serializable]
            internal class _Stop: CalculationMsg
            {
                internal _Stop()
                { }
            }
        }

        public static partial class Measurement
        {
            /// <summary>
            /// Continues the MeasurementResults ordering once cumulants tie, using the F# generic
            /// comparer for each field. Each field settles the result as soon as it differs: if
            /// regularization compares at -1, the method returns -1 without looking at molar mass.
            /// Only when regularization, molar mass, particle concentration and data quality all
            /// tie does Unsafe decide.
            /// </summary>
            internal static int Compare(MeasurementResults @this, MeasurementResults obj, Unit unitVar1)
            {
                int num;

                IComparer genericComparer = LanguagePrimitives.GenericComparer;
                num = @this._regularization.CompareTo(obj._regularization, genericComparer);

                if (num < 0)
                {
                    return num;
                }
                else
                    if (num > 0)
                {
                    return num;
                }
                else
                {
                    genericComparer = LanguagePrimitives.GenericComparer;
                    num = @this._molarMass.CompareTo(obj._molarMass, genericComparer);

                    if (num < 0)
                    {
                        return num;
                    }
                    else
                        if (num > 0)
                    {
                        return num;
                    }
                    else
                    {
                        genericComparer = LanguagePrimitives.GenericComparer;
                        num = @this._particleConcentration.CompareTo(obj._particleConcentration, genericComparer);

                        if (num < 0)
                        {
                            return num;
                        }
                        else
                            if (num > 0)
                        {
                            return num;
                        }
                        else
                        {
                            genericComparer = LanguagePrimitives.GenericComparer;
                            num = @this._dataQuality.CompareTo(obj._dataQuality, genericComparer);

                            if (num < 0)
                            {
                                return num;
                            }
                            else
                                if (num > 0)
                            {
                                return num;
                            }
                            else
                            {
                                // All four fields above tied; Unsafe receives both values and
                                // settles the order from there.
                                return Unsafe(@this, obj, null);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Follows the same field order as the overload above, but every field uses the
            /// caller's comparer, so IStructuralComparable callers get consistent nested ordering.
            /// After data quality, a negative result returns at once, while zero or positive
            /// results are both passed to Unsafe together with num.
            /// </summary>
            internal static int Compare(IComparer comp, MeasurementResults @this, MeasurementResults objTemp, Unit unitVar1)
            {
                int num;
                num = @this._regularization.CompareTo(objTemp._regularization, comp);

                if (num < 0)
                {
                    return num;
                }
                else
                    if (num > 0)
                {
                    return num;
                }
                else
                {
                    num = @this._molarMass.CompareTo(objTemp._molarMass, comp);

                    if (num < 0)
                    {
                        return num;
                    }
                    else
                        if (num > 0)
                    {
                        return num;
                    }
                    else
                    {
                        num = @this._particleConcentration.CompareTo(objTemp._particleConcentration, comp);

                        if (num < 0)
                        {
                            return num;
                        }
                        else
                            if (num > 0)
                        {
                            return num;
                        }
                        else
                        {
                            num = @this._dataQuality.CompareTo(objTemp._dataQuality, comp);

                            if (num < 0)
                            {
                                return num;
                            }
                            else
                            {
                                return Unsafe(comp, @this, objTemp, num, null);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Hashes all nine MeasurementResults fields with comp, starting from 0 and folding
            /// from elsAveragedResults back to cumulants. Each step computes num = -1640531527 +
            /// (fieldHash + (num &lt;&lt; 6) + (num &gt;&gt; 2)); the first step, with hash h,
            /// gives -1640531527 + h. Because earlier values are shifted into later steps, swapping
            /// two fields changes the result.
            /// </summary>
            internal static int GetHashCode(IEqualityComparer comp, MeasurementResults @this, Unit unitVar1)
            {
                int num = 0;
                num = -1640531527 + (@this._elsAveragedResults.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (@this._els.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (@this._turbidity.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (@this._acquisitions.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (@this._dataQuality.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (@this._particleConcentration.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (@this._molarMass.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (@this._regularization.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (@this._cumulants.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }

            /// <summary>
            /// Orders field modes; a null other value sorts first, so this one compares greater and
            /// gives 1. Within the same case, amplitudes decide numerically.
            /// </summary>
            internal static int Compare(ElsEFieldMode @this, ElsEFieldMode obj, Unit unitVar1)
            {
                if (obj == null)
                {
                    return 1;
                }

                // The tag is 1 for ConstantVoltage and 0 for any other mode, and a differing tag
                // decides the order outright: ConstantCurrent against ConstantVoltage gives 0 - 1
                // = -1.
                int thisTag = @this is ElsEFieldMode.ConstantVoltage ? 1 : 0;
                int objTag = obj is ElsEFieldMode.ConstantVoltage ? 1 : 0;

                if (thisTag != objTag)
                {
                    return thisTag - objTag;
                }

                IComparer genericComparer = LanguagePrimitives.GenericComparer;
                double thisAmplitude;
                double objAmplitude;

                // Tags match here, so both values are read as the same case, either current
                // amplitude or voltage amplitude.
                if (@this is ElsEFieldMode.ConstantCurrent thisCurrent)
                {
                    thisAmplitude = thisCurrent._currentAmplitude;
                    objAmplitude = ((ElsEFieldMode.ConstantCurrent)obj)._currentAmplitude;
                }
                else
                {
                    thisAmplitude = ((ElsEFieldMode.ConstantVoltage)@this)._voltageAmplitude;
                    objAmplitude = ((ElsEFieldMode.ConstantVoltage)obj)._voltageAmplitude;
                }

                if (thisAmplitude < objAmplitude)
                {
                    return -1;
                }

                if (thisAmplitude > objAmplitude)
                {
                    return 1;
                }

                // These three checks settle every pair of ordinary numbers. Only when either
                // amplitude is NaN do all three fail, and the generic comparer then decides.
                if (thisAmplitude == objAmplitude)
                {
                    return 0;
                }

                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, thisAmplitude, objAmplitude);
            }

            /// <summary>
            /// Comparer-aware twin of the method above. obj is only tested for null, while objTemp
            /// supplies the case and amplitude, and the NaN fallback uses comp instead of the
            /// generic comparer.
            /// </summary>
            internal static int Compare(IComparer comp, ElsEFieldMode @this, object obj, ElsEFieldMode objTemp, Unit unitVar1)
            {
                if (obj == null)
                {
                    return 1;
                }

                int thisTag = @this is ElsEFieldMode.ConstantVoltage ? 1 : 0;
                int objTag = objTemp is ElsEFieldMode.ConstantVoltage ? 1 : 0;

                if (thisTag != objTag)
                {
                    return thisTag - objTag;
                }

                double thisAmplitude;
                double objAmplitude;

                if (@this is ElsEFieldMode.ConstantCurrent thisCurrent)
                {
                    thisAmplitude = thisCurrent._currentAmplitude;
                    objAmplitude = ((ElsEFieldMode.ConstantCurrent)objTemp)._currentAmplitude;
                }
                else
                {
                    thisAmplitude = ((ElsEFieldMode.ConstantVoltage)@this)._voltageAmplitude;
                    objAmplitude = ((ElsEFieldMode.ConstantVoltage)objTemp)._voltageAmplitude;
                }

                if (thisAmplitude < objAmplitude)
                {
                    return -1;
                }

                if (thisAmplitude > objAmplitude)
                {
                    return 1;
                }

                if (thisAmplitude == objAmplitude)
                {
                    return 0;
                }

                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, thisAmplitude, objAmplitude);
            }

            /// <summary>
            /// Hashes ElsInfo with the same fold as MeasurementResults, from the saturation flag
            /// (counted as 1 or 0) through the option and double fields to parameters and
            /// constants. The option and double fields go through the F# generic hash, so comp is
            /// applied to them as well.
            /// </summary>
            internal static int GetHashCode(IEqualityComparer comp, ElsInfo @this, Unit unitVar1)
            {
                int num = 0;
                num = -1640531527 + ((@this._elsDetectorIsSaturated ? 1 : 0) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<ElsDataInfo>>(comp, @this._mobilityData) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<ElsDataInfo>>(comp, @this._radiusData) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._phaseFactor) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._electrodeArea) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._electrodeDistance) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._conductivity) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<ElsEFieldMode>>(comp, @this._eFieldMode) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (@this._parameters.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (@this._constants.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }

            [Serializable]
            [StructuredFormatDisplay("{Stringify}")]
            public sealed partial class MeasurementResults: IEquatable<MeasurementResults>, IStructuralEquatable, IComparable<MeasurementResults>, IComparable, IStructuralComparable, IFormattable
            {
                /// <summary>
                /// Backing fields are hidden from the debugger; the public read-only properties
                /// below expose the same values.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly FSharpResult<CumulantsResults, string> _cumulants;

                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly FSharpResult<RegularizationResults, string> _regularization;

                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly OptionalCalculation<double> _molarMass;

                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly OptionalCalculation<double> _particleConcentration;

                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly TORRETO.DynamoCore.Common.Measurements.DataQuality _dataQuality;

                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly FSharpList<DlsAcquisition> _acquisitions;

                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly OptionalCalculation<double> _turbidity;

                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly OptionalCalculation<ElsResults> _els;

                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly OptionalCalculation<ElsAveragedResults> _elsAveragedResults;

                public FSharpResult<CumulantsResults, string> cumulants => _cumulants;

                public FSharpResult<RegularizationResults, string> regularization => _regularization;

                public OptionalCalculation<double> molarMass => _molarMass;

                public OptionalCalculation<double> particleConcentration => _particleConcentration;

                public TORRETO.DynamoCore.Common.Measurements.DataQuality dataQuality => _dataQuality;

                public FSharpList<DlsAcquisition> acquisitions => _acquisitions;

                public OptionalCalculation<double> turbidity => _turbidity;

                public OptionalCalculation<ElsResults> els => _els;

                public OptionalCalculation<ElsAveragedResults> elsAveragedResults => _elsAveragedResults;

                /// <summary>
                /// Stores each argument unchanged and without validation; the fields are readonly,
                /// so the object is fully set here and never changes afterwards.
                /// </summary>
                public MeasurementResults(
                    FSharpResult<CumulantsResults, string> cumulants,
                    FSharpResult<RegularizationResults, string> regularization,
                    OptionalCalculation<double> molarMass,
                    OptionalCalculation<double> particleConcentration,
                    TORRETO.DynamoCore.Common.Measurements.DataQuality dataQuality,
                    FSharpList<DlsAcquisition> acquisitions,
                    OptionalCalculation<double> turbidity,
                    OptionalCalculation<ElsResults> els,
                    OptionalCalculation<ElsAveragedResults> elsAveragedResults)
                {
                    _cumulants = cumulants;
                    _regularization = regularization;
                    _molarMass = molarMass;
                    _particleConcentration = particleConcentration;
                    _dataQuality = dataQuality;
                    _acquisitions = acquisitions;
                    _turbidity = turbidity;
                    _els = els;
                    _elsAveragedResults = elsAveragedResults;
                }

                /// <summary>
                /// Orders results field by field, starting with cumulants under the F# generic
                /// comparer, and passes ties to Measurement.Compare for the remaining fields.
                /// </summary>
                public int CompareTo(MeasurementResults obj)
                {
                    if (this != null)
                    {
                        if (obj != null)
                        {
                            int num = default(int);
                            IComparer genericComparer = LanguagePrimitives.GenericComparer;
                            // A difference in cumulants is final: if it yields 1, no other field
                            // is examined.
                            num = this._cumulants.CompareTo(obj._cumulants, genericComparer);

                            if (num < 0)
                            {
                                return num;
                            }
                            else
                                if (num > 0)
                            {
                                return num;
                            }
                            else
                            {
                                return Measurement.Compare(this, obj, null);
                            }
                        }
                        else
                        {
                            // A null obj sorts before any instance, so this one compares greater.
                            return 1;
                        }
                    }
                    else
                    {
                        if (obj != null)
                        {
                            return -1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }
            }
        }
    }
}
