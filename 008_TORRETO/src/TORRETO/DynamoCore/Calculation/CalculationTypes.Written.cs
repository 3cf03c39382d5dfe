// Written for the build: members of CalculationTypes that the part's files (and 016) call and no
// file holds, written from their callers.
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using DlsAcquisition = TORRETO.DynamoCore.Common.Measurements.DlsAcquisition;
using DlsConstants = TORRETO.DynamoCore.Instrument.InstrumentConstants.DlsConstants;
using ElsFrequencies = TORRETO.DynamoCore.Common.Measurements.ElsFrequencies;
using ElsReading = TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading;

namespace TORRETO.DynamoCore.Calculation
{
    public static partial class CalculationTypes
    {
        public static partial class Measurement
        {
            /// <summary>
            /// The DLS part of a measurement: the instrument's DLS settings (delay times,
            /// scattering angle) and the acquisitions collected with them.
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.RecordType)]
            public sealed class DlsInfo : IEquatable<DlsInfo>, IStructuralEquatable, IComparable<DlsInfo>, IComparable, IStructuralComparable
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal DlsConstants _settings;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal FSharpList<DlsAcquisition> _acquisitions;

                [CompilationMapping(SourceConstructFlags.Field, 0)]
                public DlsConstants settings => _settings;

                [CompilationMapping(SourceConstructFlags.Field, 1)]
                public FSharpList<DlsAcquisition> acquisitions => _acquisitions;

                public DlsInfo(DlsConstants settings, FSharpList<DlsAcquisition> acquisitions)
                {
                    _settings = settings;
                    _acquisitions = acquisitions;
                }

                public override string ToString() =>
                    ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DlsInfo, string>, Unit, string, string, DlsInfo>("%+A")).Invoke(this);

                public int CompareTo(DlsInfo obj) => CompareTo(obj, GenericComparer);

                public int CompareTo(object obj) => CompareTo((DlsInfo)obj);

                public int CompareTo(object obj, IComparer comp)
                {
                    // A null obj casts to null, and the check below then ranks this above it
                    // (result 1). An object of another type throws InvalidCastException at this
                    // cast.
                    DlsInfo other = (DlsInfo)obj;
                    if (other == null)
                        return 1;
                    // Settings decide first and acquisitions only break ties. This is declaration
                    // order, the reverse of the hash fold order.
                    int num = _settings.CompareTo(other._settings, comp);
                    return num != 0 ? num : _acquisitions.CompareTo(other._acquisitions, comp);
                }

                public int GetHashCode(IEqualityComparer comp)
                {
                    int num = 0;
                    // Fields fold from last to first: acquisitions, then settings. With num = 0
                    // the shift term is 0, so this step gives -1640531527 + the acquisitions hash,
                    // which then seeds the settings step. Records that are equal must hash equal,
                    // so a field added to Equals must be folded in here as well.
                    num = -1640531527 + (_acquisitions.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    return -1640531527 + (_settings.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                }

                public sealed override int GetHashCode() => GetHashCode(GenericEqualityComparer);

                public bool Equals(object obj, IEqualityComparer comp) =>
                    obj is DlsInfo other && _settings.Equals(other._settings, comp) && _acquisitions.Equals(other._acquisitions, comp);

                /// <summary>
                /// The list is compared with ER equality, where NaN equals NaN. Equals(object,
                /// comp) uses whatever comparer it is given, so the two can disagree when values
                /// hold NaN.
                /// </summary>
                public bool Equals(DlsInfo obj) =>
                    obj != null && _settings.Equals(obj._settings) && HashCompare.GenericEqualityERIntrinsic(_acquisitions, obj._acquisitions);

                public sealed override bool Equals(object obj) => obj is DlsInfo other && Equals(other);
            }

            /// <summary>
            /// One block of ELS data: the readings and the frequencies their spectra are sampled at.
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.RecordType)]
            public sealed class ElsDataInfo : IEquatable<ElsDataInfo>, IStructuralEquatable, IComparable<ElsDataInfo>, IComparable, IStructuralComparable
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal FSharpList<ElsReading> _readings;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal ElsFrequencies _frequencies;

                [CompilationMapping(SourceConstructFlags.Field, 0)]
                public FSharpList<ElsReading> readings => _readings;

                [CompilationMapping(SourceConstructFlags.Field, 1)]
                public ElsFrequencies frequencies => _frequencies;

                public ElsDataInfo(FSharpList<ElsReading> readings, ElsFrequencies frequencies)
                {
                    _readings = readings;
                    _frequencies = frequencies;
                }

                public override string ToString() =>
                    ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ElsDataInfo, string>, Unit, string, string, ElsDataInfo>("%+A")).Invoke(this);

                public int CompareTo(ElsDataInfo obj) => CompareTo(obj, GenericComparer);

                public int CompareTo(object obj) => CompareTo((ElsDataInfo)obj);

                public int CompareTo(object obj, IComparer comp)
                {
                    // A null obj ranks below this (result 1). An object of another type throws
                    // InvalidCastException at this cast.
                    ElsDataInfo other = (ElsDataInfo)obj;
                    if (other == null)
                        return 1;
                    // Readings decide first; frequencies only break ties.
                    int num = _readings.CompareTo(other._readings, comp);
                    return num != 0 ? num : _frequencies.CompareTo(other._frequencies, comp);
                }

                public int GetHashCode(IEqualityComparer comp)
                {
                    int num = 0;
                    // Same fold as DlsInfo: frequencies, the last field, go in first and readings
                    // second. CompareTo goes the other way, readings first.
                    num = -1640531527 + (_frequencies.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    return -1640531527 + (_readings.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                }

                public sealed override int GetHashCode() => GetHashCode(GenericEqualityComparer);

                public bool Equals(object obj, IEqualityComparer comp) =>
                    obj is ElsDataInfo other && _readings.Equals(other._readings, comp) && _frequencies.Equals(other._frequencies, comp);

                /// <summary>
                /// As in DlsInfo, the readings use ER equality here (NaN equals NaN), while the
                /// comparer overload defers to comp.
                /// </summary>
                public bool Equals(ElsDataInfo obj) =>
                    obj != null && HashCompare.GenericEqualityERIntrinsic(_readings, obj._readings) && _frequencies.Equals(obj._frequencies);

                public sealed override bool Equals(object obj) => obj is ElsDataInfo other && Equals(other);
            }

            [CompilationMapping(SourceConstructFlags.SumType)]
            public abstract partial class ElsEFieldMode
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                public static ElsEFieldMode NewConstantCurrent(double currentAmplitude) => new ConstantCurrent(currentAmplitude);

                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                public static ElsEFieldMode NewConstantVoltage(double voltageAmplitude) => new ConstantVoltage(voltageAmplitude);

                public bool IsConstantCurrent => this is ConstantCurrent;

                public bool IsConstantVoltage => this is ConstantVoltage;

                /// <summary>ConstantCurrent is 0, ConstantVoltage 1 (as Compare orders them).</summary>
                public int Tag => this is ConstantVoltage ? 1 : 0;

                internal object __DebugDisplay() =>
                    ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ElsEFieldMode, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

                public override string ToString() =>
                    ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ElsEFieldMode, string>, Unit, string, string, ElsEFieldMode>("%+A")).Invoke(this);

                public int CompareTo(ElsEFieldMode obj) => Compare(this, obj, null);

                public int CompareTo(object obj) => CompareTo((ElsEFieldMode)obj);

                /// <summary>
                /// Casting obj throws InvalidCastException when it is not an ElsEFieldMode.
                /// </summary>
                public int CompareTo(object obj, IComparer comp) => Compare(comp, this, obj, (ElsEFieldMode)obj, null);

                /// <summary>The tag seeds the mix, so the two modes with one amplitude hash apart.</summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    int num = Tag;
                    // Everything that is not ConstantCurrent is cast to ConstantVoltage, so this
                    // relies on every instance being one of the two cases; any other subclass
                    // would throw InvalidCastException.
                    double amplitude = this is ConstantCurrent current ? current._currentAmplitude : ((ConstantVoltage)this)._voltageAmplitude;
                    // Worked: with Tag 0 the mix adds (0 << 6) + (0 >> 2) = 0. With Tag 1 it adds
                    // 64 + 0 = 64. So for one amplitude hash h the two modes give -1640531527 + h
                    // and -1640531527 + h + 64.
                    return -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, amplitude) + ((num << 6) + (num >> 2)));
                }

                public sealed override int GetHashCode() => GetHashCode(GenericEqualityComparer);

                public bool Equals(object obj, IEqualityComparer comp)
                {
                    // The tag check must stay ahead of the casts below, so other is only ever cast
                    // to the case this already is. Amplitudes are compared with ==, so a NaN
                    // amplitude never equals itself, whatever comp is.
                    if (!(obj is ElsEFieldMode other) || Tag != other.Tag)
                        return false;
                    return this is ConstantCurrent current
                        ? current._currentAmplitude == ((ConstantCurrent)other)._currentAmplitude
                        : ((ConstantVoltage)this)._voltageAmplitude == ((ConstantVoltage)other)._voltageAmplitude;
                }
            }

            /// <summary>
            /// ElsInfo ordering after constants: a positive n from constants is kept; otherwise the
            /// remaining fields decide in declaration order.
            /// </summary>
            internal static int ji(ElsInfo @this, ElsInfo obj, int n, Unit unitVar) => jl(GenericComparer, @this, obj, n, unitVar);

            internal static int jl(IComparer comp, ElsInfo @this, ElsInfo obj, int n, Unit unitVar)
            {
                if (n > 0)
                    return n;
                // The first field that differs decides, in declaration order: parameters,
                // eFieldMode, conductivity, electrodeDistance, electrodeArea, phaseFactor,
                // radiusData, mobilityData.
                int num = @this._parameters.CompareTo(obj._parameters, comp);
                if (num != 0) return num;
                num = HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this._eFieldMode, obj._eFieldMode);
                if (num != 0) return num;
                num = HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this._conductivity, obj._conductivity);
                if (num != 0) return num;
                num = HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this._electrodeDistance, obj._electrodeDistance);
                if (num != 0) return num;
                num = HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this._electrodeArea, obj._electrodeArea);
                if (num != 0) return num;
                num = HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this._phaseFactor, obj._phaseFactor);
                if (num != 0) return num;
                num = HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this._radiusData, obj._radiusData);
                if (num != 0) return num;
                num = HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this._mobilityData, obj._mobilityData);
                if (num != 0) return num;
                // The saturation flag is compared last with bool.CompareTo, which ignores comp and
                // ranks false before true.
                return @this._elsDetectorIsSaturated.CompareTo(obj._elsDetectorIsSaturated);
            }

            /// <summary>ElsInfo equality after constants, with the given comparer.</summary>
            internal static bool jp(ElsInfo @this, ElsInfo that, IEqualityComparer comp, Unit unitVar) =>
                @this._parameters.Equals(that._parameters, comp)
                && HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this._eFieldMode, that._eFieldMode)
                && @this._conductivity == that._conductivity
                && @this._electrodeDistance == that._electrodeDistance
                && @this._electrodeArea == that._electrodeArea
                && @this._phaseFactor == that._phaseFactor
                && HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this._radiusData, that._radiusData)
                && HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this._mobilityData, that._mobilityData)
                && @this._elsDetectorIsSaturated == that._elsDetectorIsSaturated;

            /// <summary>ElsInfo equality from electrodeDistance on (ER: NaN equals NaN).</summary>
            internal static bool jq(ElsInfo @this, ElsInfo obj, Unit unitVar) =>
                HashCompare.GenericEqualityERIntrinsic(@this._electrodeDistance, obj._electrodeDistance)
                && HashCompare.GenericEqualityERIntrinsic(@this._electrodeArea, obj._electrodeArea)
                && HashCompare.GenericEqualityERIntrinsic(@this._phaseFactor, obj._phaseFactor)
                && HashCompare.GenericEqualityERIntrinsic(@this._radiusData, obj._radiusData)
                && HashCompare.GenericEqualityERIntrinsic(@this._mobilityData, obj._mobilityData)
                && @this._elsDetectorIsSaturated == obj._elsDetectorIsSaturated;

            /// <summary>
            /// MeasurementResults ordering of the fields after data quality: acquisitions,
            /// turbidity, els, elsAveragedResults.
            /// </summary>
            internal static int Unsafe(MeasurementResults @this, MeasurementResults obj, Unit unitVar) =>
                Unsafe(GenericComparer, @this, obj, 0, unitVar);

            internal static int Unsafe(IComparer comp, MeasurementResults @this, MeasurementResults obj, int n, Unit unitVar)
            {
                // Any nonzero n, negative as well, is returned as it is. jl returns only a
                // positive one.
                if (n != 0)
                    return n;
                // The first field that differs decides: acquisitions, turbidity, els,
                // elsAveragedResults.
                int num = HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this._acquisitions, obj._acquisitions);
                if (num != 0) return num;
                num = HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this._turbidity, obj._turbidity);
                if (num != 0) return num;
                num = HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this._els, obj._els);
                if (num != 0) return num;
                return HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this._elsAveragedResults, obj._elsAveragedResults);
            }

            public sealed partial class MeasurementResults
            {
                public string Stringify => ToString();

                /// <summary>
                /// The type name and what was calculated (StructuredFormatDisplay prints records
                /// through Stringify, so this must not print the record with %A itself).
                /// </summary>
                public override string ToString() =>
                    $"{GetType()}, cumulants = {(_cumulants.IsOk ? "Ok" : _cumulants.ErrorValue)}, regularization = {(_regularization.IsOk ? "Ok" : _regularization.ErrorValue)}, dataQuality = {_dataQuality.severity}";

                /// <summary>
                /// Format and provider are ignored, so interpolation with any format string prints
                /// the same text as ToString.
                /// </summary>
                string IFormattable.ToString(string format, IFormatProvider formatProvider) => ToString();

                public int CompareTo(object obj) => CompareTo((MeasurementResults)obj);

                public int CompareTo(object obj, IComparer comp)
                {
                    MeasurementResults other = (MeasurementResults)obj;
                    // A null obj ranks below this (result 1). An object of another type throws
                    // InvalidCastException at the cast above.
                    if (other == null)
                        return 1;
                    // Cumulants are compared first; only when they tie does Compare decide.
                    int num = HashCompare.GenericComparisonWithComparerIntrinsic(comp, _cumulants, other._cumulants);
                    return num != 0 ? num : Compare(comp, this, other, null);
                }

                public int GetHashCode(IEqualityComparer comp) => Measurement.GetHashCode(comp, this, null);

                public sealed override int GetHashCode() => GetHashCode(GenericEqualityComparer);

                /// <summary>
                /// Every field is checked with comp, in declaration order, and the first mismatch
                /// stops the chain.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp) =>
                    obj is MeasurementResults other
                    && HashCompare.GenericEqualityWithComparerIntrinsic(comp, _cumulants, other._cumulants)
                    && HashCompare.GenericEqualityWithComparerIntrinsic(comp, _regularization, other._regularization)
                    && HashCompare.GenericEqualityWithComparerIntrinsic(comp, _molarMass, other._molarMass)
                    && HashCompare.GenericEqualityWithComparerIntrinsic(comp, _particleConcentration, other._particleConcentration)
                    && HashCompare.GenericEqualityWithComparerIntrinsic(comp, _dataQuality, other._dataQuality)
                    && HashCompare.GenericEqualityWithComparerIntrinsic(comp, _acquisitions, other._acquisitions)
                    && HashCompare.GenericEqualityWithComparerIntrinsic(comp, _turbidity, other._turbidity)
                    && HashCompare.GenericEqualityWithComparerIntrinsic(comp, _els, other._els)
                    && HashCompare.GenericEqualityWithComparerIntrinsic(comp, _elsAveragedResults, other._elsAveragedResults);

                /// <summary>
                /// This runs the structural check with the ER comparer, so NaN values compare equal
                /// here. A PER comparer passed to the overload above may not treat them as equal.
                /// </summary>
                public bool Equals(MeasurementResults obj) => obj != null && Equals(obj, GenericEqualityERComparer);

                public sealed override bool Equals(object obj) => obj is MeasurementResults other && Equals(other);
            }
        }

        public static partial class Cuvette
        {
            /// <summary>CalibrationInfo ordering after the wavelength: the remaining fields in order.</summary>
            internal static int ky(CalibrationInfo @this, CalibrationInfo obj, Unit unitVar) => kz(GenericComparer, @this, obj, unitVar);

            internal static int kz(IComparer comp, CalibrationInfo @this, CalibrationInfo obj, Unit unitVar)
            {
                // Neither argument may be null, because their fields are read directly. The first
                // field that differs decides: lsData, lmData, despikingLevel, recv.
                int num = HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this._lsData, obj._lsData);
                if (num != 0) return num;
                num = HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this._lmData, obj._lmData);
                if (num != 0) return num;
                num = HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this._despikingLevel, obj._despikingLevel);
                if (num != 0) return num;
                return HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this._recv, obj._recv);
            }
        }
    }
}
