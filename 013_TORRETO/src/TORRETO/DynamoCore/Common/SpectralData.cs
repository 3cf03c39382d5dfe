/*
 * Folds each measurement taken during spectral scanning into immutable summaries: per-scan,
 * per-well running averages and per-scan min/max ranges. A call to SpectralDataSet.Update picks
 * the scan by its scan number and hands the measurement to SpectralScanData.Update. That method
 * picks the well and feeds both SpectralRunningAverages.Update and SpectralMinMax.Update, which in
 * turn update RunningAverage, TrackMax and MinMax values field by field. Every Update returns a
 * new object and changes nothing in place, so callers must keep the returned value or the
 * measurement is lost. Measurements without plate collection info are skipped at both the scan and
 * the well level. Each type builds its equality, ordering, hashing and text form from the shared
 * CombineHash and FormatRecord helpers.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.DataQuality;
using TORRETO.DynamoCore.Instrument;
using TORRETO.FsUtilities;

namespace TORRETO.DynamoCore.Common
{
    ///Module of functions and types describing the scanning data storage for spectral scanning
    public static class SpectralData
    {
        ///Converts a data quality severity into a numeric ranking
        internal static int dqSeverityToRanking(Types.Severity severity)
        {
            // Maps a severity to a rank so severities can be tracked as numbers by TrackMax and
            // MinMax. For example, Caution gives 1 and Error gives 2, so max(1, 2) = 2 keeps the
            // worse result.
            switch (severity)
            {
                case Types.Severity.Caution:
                    return 1;
                case Types.Severity.Error:
                    return 2;
                // Every severity other than Caution and Error ranks 0, the lowest rank, so such a
                // measurement never raises a TrackMax that started from Default.
                default:
                    return 0;
            }
        }

        ///Adds a value to an optional MinMax; the first value becomes both the min and the max
        internal static FSharpOption<MinMax> updateMinMax(double value, FSharpOption<MinMax> current)
        {
            // An F# None option is represented as null, so a null here means no value has been
            // recorded yet for this field.
            if (current == null)
            {
                // The first value has units stripped, just as MinMax.Update strips them, so the
                // first value and later values are stored the same way.
                var stripped = MeasurementUnits.stripUnits(value);
                return FSharpOption<MinMax>.Some(new MinMax(stripped, stripped));
            }
            // Later values widen the existing range. The result is always Some, so a field never
            // returns to None once it holds a value.
            return FSharpOption<MinMax>.Some(current.Value.Update(value));
        }

        /// <summary>
        /// Mixes one field hash into an accumulator. The order of calls matters: combining a then b
        /// gives a different result from b then a.
        /// </summary>
        internal static int CombineHash(int accumulator, int hash)
        {
            // The accumulator is shifted left by 6 and right by 2 (an arithmetic shift that keeps
            // the sign), then the hash and a fixed constant are added, wrapping on overflow in an
            // unchecked context. For example, accumulator 0 with hash 5 gives -1640531527 + 5 =
            // -1640531522.
            return -1640531527 + (hash + ((accumulator << 6) + (accumulator >> 2)));
        }

        /// <summary>
        /// Builds the ToString text of every type here using the F# "%+A" structured format, which
        /// prints the value's fields by name.
        /// </summary>
        internal static string FormatRecord<T>(T value)
        {
            // The format is turned into a function from T to string, and that function is then
            // applied to the value.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<T, string>>(
                new PrintfFormat<FSharpFunc<T, string>, Unit, string, string, T>("%+A")).Invoke(value);
        }

        ///Typed wrapper around a float and an int. Used to calculate averages of values in real-time, during scanning (a task impossible without the counter, cannot simply use sum/total number of measurements as we don't know  the number of measurements yet)
        [Serializable]
        public sealed class RunningAverage : IEquatable<RunningAverage>, IStructuralEquatable, IComparable<RunningAverage>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// A pair built through Default and Update has count equal to the number of values
            /// added and sum equal to their total. The constructor itself does not check this.
            /// </summary>
            public RunningAverage(double sum, int count)
            {
                this.sum = sum;
                this.count = count;
            }

            public double sum { get; }

            public int count { get; }

            ///Returns a new RunningAverage by adding the input value to the sum and incrementing the counter
            public RunningAverage Update(double value)
            {
                // Each call adds one value. For example, (0, 0) after Update(2) becomes (2, 1),
                // and after Update(4) it becomes (6, 2), whose ToAverage is 3.
                return new RunningAverage(sum + value, count + 1);
            }

            ///Returns FSharpOption which will be None if no dataPoints have been added yet, or the calculated average otherwise
            public FSharpOption<double> ToAverage()
            {
                // With no values, sum / count would be 0.0 / 0, which gives NaN. Returning None
                // instead keeps "nothing measured" apart from a real result.
                if (count == 0)
                    return null;
                return FSharpOption<double>.Some(sum / count);
            }

            public override string ToString()
            {
                return FormatRecord(this);
            }

            public int CompareTo(RunningAverage obj)
            {
                return CompareTo(obj, LanguagePrimitives.GenericComparer);
            }

            public int CompareTo(object obj)
            {
                // An argument of another type throws InvalidCastException. A null argument casts
                // without error and reaches the null check below.
                return CompareTo((RunningAverage)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                var other = (RunningAverage)obj;
                // Null ranks below any instance, so a null argument gives 1.
                if (other == null)
                    return 1;
                // Orders by sum first and uses count only to break ties. For example, (6, 2) comes
                // before (7, 1), and (6, 1) comes before (6, 2).
                int result = comp.Compare(sum, other.sum);
                if (result != 0)
                    return result;
                return comp.Compare(count, other.count);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                // Hashes count and then sum, which are the same two fields that Equals compares,
                // so equal values hash alike.
                int hash = 0;
                hash = CombineHash(hash, count);
                hash = CombineHash(hash, comp.GetHashCode(sum));
                return hash;
            }

            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                // The comparer argument is not used. Because == is used, a NaN sum never equals
                // another NaN sum here.
                return obj is RunningAverage other && sum == other.sum && count == other.count;
            }

            public bool Equals(RunningAverage obj)
            {
                // double.Equals treats NaN as equal to NaN, unlike the == used in the comparer
                // overload above.
                return obj != null && sum.Equals(obj.sum) && count == obj.count;
            }

            public override bool Equals(object obj)
            {
                return obj is RunningAverage other && Equals(other);
            }
        }

        ///For use in tracking a maximum value during scanning
        [Serializable]
        public sealed class TrackMax : IEquatable<TrackMax>, IStructuralEquatable, IComparable<TrackMax>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Holds only the largest value seen so far. No count is kept, so how many values went
            /// in cannot be recovered.
            /// </summary>
            public TrackMax(double maxValue)
            {
                this.maxValue = maxValue;
            }

            public double maxValue { get; }

            /// Establishes the default value of TrackMax at zero, the lowest data quality ranking,
            /// so that any subsequent measurement's value is saved as the max.
            public static TrackMax Default
            {
                // The zero is passed through addUnits so it has the same form as the ranks that
                // SpectralRunningAverages.Update passes in.
                get { return new TrackMax(MeasurementUnits.addUnits(0.0)); }
            }

            /// Update calculates a new instance of the object which contains the larger of the two values
            public TrackMax Update(double value)
            {
                var previous = maxValue;
                // Keeps the larger of the two values. For example, a stored max of 1 after
                // Update(2) becomes 2, and Update(0) then leaves it at 2. Math.Max returns NaN if
                // either input is NaN.
                return new TrackMax(Math.Max(previous, value));
            }

            public FSharpOption<double> ToAverage()
            {
                // Always returns Some with the tracked maximum, never None, even when nothing has
                // been added since Default.
                return FSharpOption<double>.Some(maxValue);
            }

            public override string ToString()
            {
                return FormatRecord(this);
            }

            public int CompareTo(TrackMax obj)
            {
                return CompareTo(obj, LanguagePrimitives.GenericComparer);
            }

            public int CompareTo(object obj)
            {
                return CompareTo((TrackMax)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                var other = (TrackMax)obj;
                if (other == null)
                    return 1;
                // Only one field exists, so the order depends on maxValue alone. A null argument
                // ranks below any instance and gives 1.
                return comp.Compare(maxValue, other.maxValue);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                // Hashes the single field through the same mixer as the other types, so the result
                // matches Equals.
                return CombineHash(0, comp.GetHashCode(maxValue));
            }

            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                // Uses ==, so a NaN maxValue is not equal to itself here, although it is under the
                // typed Equals.
                return obj is TrackMax other && maxValue == other.maxValue;
            }

            public bool Equals(TrackMax obj)
            {
                return obj != null && maxValue.Equals(obj.maxValue);
            }

            public override bool Equals(object obj)
            {
                return obj is TrackMax other && Equals(other);
            }
        }

        ///Similar to RunningAverage but for multiple average values.
        [Serializable]
        public sealed class SpectralRunningAverages : IEquatable<SpectralRunningAverages>, IStructuralEquatable, IComparable<SpectralRunningAverages>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Combines five RunningAverage values and one TrackMax for a single well. Each field
            /// has its own count, so the counts can differ from field to field.
            /// </summary>
            public SpectralRunningAverages(RunningAverage radius, RunningAverage percentPolyD, RunningAverage diffCoeff, RunningAverage particleConcentration, RunningAverage molarMass, TrackMax dataQuality)
            {
                this.radius = radius;
                this.percentPolyD = percentPolyD;
                this.diffCoeff = diffCoeff;
                this.particleConcentration = particleConcentration;
                this.molarMass = molarMass;
                this.dataQuality = dataQuality;
            }

            public RunningAverage radius { get; }

            public RunningAverage percentPolyD { get; }

            public RunningAverage diffCoeff { get; }

            public RunningAverage particleConcentration { get; }

            public RunningAverage molarMass { get; }

            public TrackMax dataQuality { get; }

            ///Returns a default object with all counters at 0 so that the first measurement stores its value in all cases.
            public static SpectralRunningAverages Default
            {
                get
                {
                    // Every count starts at 0, so each ToAverage returns None until its field gets
                    // a value. Data quality starts from TrackMax.Default.
                    return new SpectralRunningAverages(
                        new RunningAverage(0.0, 0),
                        new RunningAverage(0.0, 0),
                        new RunningAverage(0.0, 0),
                        new RunningAverage(0.0, 0),
                        new RunningAverage(0.0, 0),
                        TrackMax.Default);
                }
            }

            /// Update calculates a new instance of itself using the provided RunningAverage class methods to recalculate the counter and sum (input value is added; sum of all input values is divided by counter to calc. average). Some results may error, in which case they are not added to the sum or counter to be fair with divisions. 
            /// Another special condition here is in the Molar Mass. The value will only be added if the molarmass check succeeds.
            public SpectralRunningAverages Update(Measurements.Measurement measurement)
            {
                // Data quality is updated for every measurement, including ones whose calculations
                // failed. For example, an Error severity gives rank 2, and the stored max becomes
                // max(previous, 2).
                var dQValueMeasured = MeasurementUnits.addUnits((double)dqSeverityToRanking(measurement.dataQuality.severity));
                var newDataQuality = dataQuality.Update(dQValueMeasured);

                var cumulants = measurement.cumulants;
                // Radius, polydispersity and diffusion coefficient all come from the same
                // cumulants result. They are updated together only when it is Ok, so these three
                // counts always move in step.
                var (newRadius, newPolyD, newDC) =
                    cumulants.IsOk
                        ? (radius.Update(cumulants.ResultValue.radius), percentPolyD.Update(cumulants.ResultValue.percentPolyD), diffCoeff.Update(cumulants.ResultValue.diffCoeff))
                        : (radius, percentPolyD, diffCoeff);

                // Only a succeeded calculation is added. Any other case leaves the sum and count
                // unchanged, so failed results do not pull the average toward zero.
                var newParticleConcentration =
                    measurement.particleConcentration is Measurements.OptionalCalculation<double>.CalculationSucceeded particle
                        ? particleConcentration.Update(particle.item)
                        : particleConcentration;

                // Handled the same way as particle concentration, with its own count. Molar mass
                // can therefore average over fewer measurements than radius does.
                var newMolarMass =
                    measurement.molarMass is Measurements.OptionalCalculation<double>.CalculationSucceeded mass
                        ? molarMass.Update(mass.item)
                        : molarMass;

                return new SpectralRunningAverages(
                    newRadius,
                    newPolyD,
                    newDC,
                    newParticleConcentration,
                    newMolarMass,
                    newDataQuality);
            }

            public override string ToString()
            {
                return FormatRecord(this);
            }

            public int CompareTo(SpectralRunningAverages obj)
            {
                return CompareTo(obj, LanguagePrimitives.GenericComparer);
            }

            public int CompareTo(object obj)
            {
                return CompareTo((SpectralRunningAverages)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                var other = (SpectralRunningAverages)obj;
                if (other == null)
                    return 1;
                // Fields are compared in the order radius, percentPolyD, diffCoeff,
                // particleConcentration, molarMass, then dataQuality. The first field that differs
                // decides the result.
                int result = radius.CompareTo(other.radius, comp);
                if (result != 0)
                    return result;
                result = percentPolyD.CompareTo(other.percentPolyD, comp);
                if (result != 0)
                    return result;
                result = diffCoeff.CompareTo(other.diffCoeff, comp);
                if (result != 0)
                    return result;
                result = particleConcentration.CompareTo(other.particleConcentration, comp);
                if (result != 0)
                    return result;
                result = molarMass.CompareTo(other.molarMass, comp);
                if (result != 0)
                    return result;
                return dataQuality.CompareTo(other.dataQuality, comp);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                // The hash combines the fields in the reverse of the comparison order. This is
                // harmless because a hash only needs to agree with Equals, which checks all six
                // fields.
                hash = CombineHash(hash, dataQuality.GetHashCode(comp));
                hash = CombineHash(hash, molarMass.GetHashCode(comp));
                hash = CombineHash(hash, particleConcentration.GetHashCode(comp));
                hash = CombineHash(hash, diffCoeff.GetHashCode(comp));
                hash = CombineHash(hash, percentPolyD.GetHashCode(comp));
                hash = CombineHash(hash, radius.GetHashCode(comp));
                return hash;
            }

            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                // The comparer is passed down to each field, but RunningAverage and TrackMax
                // ignore it and use == there.
                return obj is SpectralRunningAverages other
                    && radius.Equals(other.radius, comp)
                    && percentPolyD.Equals(other.percentPolyD, comp)
                    && diffCoeff.Equals(other.diffCoeff, comp)
                    && particleConcentration.Equals(other.particleConcentration, comp)
                    && molarMass.Equals(other.molarMass, comp)
                    && dataQuality.Equals(other.dataQuality, comp);
            }

            public bool Equals(SpectralRunningAverages obj)
            {
                // Delegates to each field's typed Equals, where double.Equals treats NaN as equal
                // to NaN.
                return obj != null
                    && radius.Equals(obj.radius)
                    && percentPolyD.Equals(obj.percentPolyD)
                    && diffCoeff.Equals(obj.diffCoeff)
                    && particleConcentration.Equals(obj.particleConcentration)
                    && molarMass.Equals(obj.molarMass)
                    && dataQuality.Equals(obj.dataQuality);
            }

            public override bool Equals(object obj)
            {
                return obj is SpectralRunningAverages other && Equals(other);
            }
        }

        ///A type used to track the minimum and maximum values of particular calculations being done at any given time in scanning. 
        [Serializable]
        public sealed class MinMax : IEquatable<MinMax>, IStructuralEquatable, IComparable<MinMax>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Nothing checks that min is not greater than max. Only Initialize and Update keep
            /// that ordering.
            /// </summary>
            public MinMax(double min, double max)
            {
                this.min = min;
                this.max = max;
            }

            public double min { get; }

            public double max { get; }

            /// Initializing function for when the MinMax first encounters a valid value, which becomes both the min and the max
            public static MinMax Initialize(double value)
            {
                // Stores the value as given, without the stripUnits step that updateMinMax and
                // Update apply.
                return new MinMax(value, value);
            }

            public MinMax Update(double value)
            {
                // Units are stripped from the stored bounds and from the new value before
                // comparing. For example, (2, 5) after Update(7) becomes (2, 7), and after
                // Update(1) it becomes (1, 7).
                var stripped = MeasurementUnits.stripUnits(value);
                var min_ = Math.Min(MeasurementUnits.stripUnits(min), stripped);
                var max_ = Math.Max(MeasurementUnits.stripUnits(max), stripped);

                return new MinMax(min_, max_);
            }

            public override string ToString()
            {
                return FormatRecord(this);
            }

            public int CompareTo(MinMax obj)
            {
                return CompareTo(obj, LanguagePrimitives.GenericComparer);
            }

            public int CompareTo(object obj)
            {
                return CompareTo((MinMax)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                var other = (MinMax)obj;
                if (other == null)
                    return 1;
                // Orders by min first and uses max only to break ties.
                int result = comp.Compare(min, other.min);
                if (result != 0)
                    return result;
                return comp.Compare(max, other.max);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                // Hashes max and then min, which is the reverse of the comparison order. It covers
                // the same two fields that Equals checks.
                hash = CombineHash(hash, comp.GetHashCode(max));
                hash = CombineHash(hash, comp.GetHashCode(min));
                return hash;
            }

            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                // Uses == and ignores the comparer, so a NaN bound never matches here.
                return obj is MinMax other && min == other.min && max == other.max;
            }

            public bool Equals(MinMax obj)
            {
                return obj != null && min.Equals(obj.min) && max.Equals(obj.max);
            }

            public override bool Equals(object obj)
            {
                return obj is MinMax other && Equals(other);
            }
        }

        [Serializable]
        public sealed class SpectralMinMax : IEquatable<SpectralMinMax>, IStructuralEquatable, IComparable<SpectralMinMax>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Each field is an option. Null (None) means no value has reached that field yet, and
            /// Some holds its range so far.
            /// </summary>
            public SpectralMinMax(FSharpOption<MinMax> radius, FSharpOption<MinMax> percentPolyD, FSharpOption<MinMax> diffCoeff, FSharpOption<MinMax> particleConcentration, FSharpOption<MinMax> molarMass, FSharpOption<MinMax> dataQuality)
            {
                this.radius = radius;
                this.percentPolyD = percentPolyD;
                this.diffCoeff = diffCoeff;
                this.particleConcentration = particleConcentration;
                this.molarMass = molarMass;
                this.dataQuality = dataQuality;
            }

            public FSharpOption<MinMax> radius { get; }

            public FSharpOption<MinMax> percentPolyD { get; }

            public FSharpOption<MinMax> diffCoeff { get; }

            public FSharpOption<MinMax> particleConcentration { get; }

            public FSharpOption<MinMax> molarMass { get; }

            public FSharpOption<MinMax> dataQuality { get; }

            ///Returns a default object with no values recorded yet, so that the first measurement stores its value in all cases.
            public static SpectralMinMax Default
            {
                // All six fields start as None, so updateMinMax turns the first value of each
                // field into both its min and its max.
                get { return new SpectralMinMax(null, null, null, null, null, null); }
            }

            public SpectralMinMax Update(Measurements.Measurement measurement)
            {
                var cumulants = measurement.cumulants;
                // The three cumulants fields are widened together, and only when the cumulants
                // result is Ok. Otherwise they keep their previous options, including None.
                var (newRadius, newPolyD, newDC) =
                    cumulants.IsOk
                        ? (updateMinMax(cumulants.ResultValue.radius, radius), updateMinMax(cumulants.ResultValue.percentPolyD, percentPolyD), updateMinMax(cumulants.ResultValue.diffCoeff, diffCoeff))
                        : (radius, percentPolyD, diffCoeff);

                // Only a succeeded concentration widens the range. A failed one leaves the field
                // as it was, even if that is still None.
                var newParticleConcentration =
                    measurement.particleConcentration is Measurements.OptionalCalculation<double>.CalculationSucceeded particle
                        ? updateMinMax(particle.item, particleConcentration)
                        : particleConcentration;

                var newMolarMass =
                    measurement.molarMass is Measurements.OptionalCalculation<double>.CalculationSucceeded mass
                        ? updateMinMax(mass.item, molarMass)
                        : molarMass;

                // Data quality is updated for every measurement. Its range is therefore Some after
                // the first Update, with ranks from 0 to 2.
                var newDataQuality =
                    updateMinMax(MeasurementUnits.addUnits((double)dqSeverityToRanking(measurement.dataQuality.severity)), dataQuality);

                return new SpectralMinMax(
                    newRadius,
                    newPolyD,
                    newDC,
                    newParticleConcentration,
                    newMolarMass,
                    newDataQuality);
            }

            public override string ToString()
            {
                return FormatRecord(this);
            }

            public int CompareTo(SpectralMinMax obj)
            {
                return CompareTo(obj, LanguagePrimitives.GenericComparer);
            }

            public int CompareTo(object obj)
            {
                return CompareTo((SpectralMinMax)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                var other = (SpectralMinMax)obj;
                if (other == null)
                    return 1;
                // The fields are options, so they go through the supplied comparer rather than
                // MinMax.CompareTo. The comparer is what decides how None ranks against Some.
                int result = comp.Compare(radius, other.radius);
                if (result != 0)
                    return result;
                result = comp.Compare(percentPolyD, other.percentPolyD);
                if (result != 0)
                    return result;
                result = comp.Compare(diffCoeff, other.diffCoeff);
                if (result != 0)
                    return result;
                result = comp.Compare(particleConcentration, other.particleConcentration);
                if (result != 0)
                    return result;
                result = comp.Compare(molarMass, other.molarMass);
                if (result != 0)
                    return result;
                return comp.Compare(dataQuality, other.dataQuality);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                // The options are hashed through the comparer, which also copes with null (None)
                // fields.
                hash = CombineHash(hash, comp.GetHashCode(dataQuality));
                hash = CombineHash(hash, comp.GetHashCode(molarMass));
                hash = CombineHash(hash, comp.GetHashCode(particleConcentration));
                hash = CombineHash(hash, comp.GetHashCode(diffCoeff));
                hash = CombineHash(hash, comp.GetHashCode(percentPolyD));
                hash = CombineHash(hash, comp.GetHashCode(radius));
                return hash;
            }

            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                return obj is SpectralMinMax other
                    && comp.Equals(radius, other.radius)
                    && comp.Equals(percentPolyD, other.percentPolyD)
                    && comp.Equals(diffCoeff, other.diffCoeff)
                    && comp.Equals(particleConcentration, other.particleConcentration)
                    && comp.Equals(molarMass, other.molarMass)
                    && comp.Equals(dataQuality, other.dataQuality);
            }

            public bool Equals(SpectralMinMax obj)
            {
                // This comparer treats NaN as equal to NaN, which agrees with MinMax's typed
                // Equals. The comparer overload above instead uses whatever comparer the caller
                // passes in.
                var comp = LanguagePrimitives.GenericEqualityERComparer;
                return obj != null
                    && comp.Equals(radius, obj.radius)
                    && comp.Equals(percentPolyD, obj.percentPolyD)
                    && comp.Equals(diffCoeff, obj.diffCoeff)
                    && comp.Equals(particleConcentration, obj.particleConcentration)
                    && comp.Equals(molarMass, obj.molarMass)
                    && comp.Equals(dataQuality, obj.dataQuality);
            }

            public override bool Equals(object obj)
            {
                return obj is SpectralMinMax other && Equals(other);
            }
        }

        ///Data of a single scan: running averages per plate position, and the min/max values over the scan.
        [Serializable]
        public sealed class SpectralScanData : IEquatable<SpectralScanData>, IStructuralEquatable, IComparable<SpectralScanData>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Averages are kept per well position. The minMax ranges cover the whole scan and are
            /// not split by well.
            /// </summary>
            public SpectralScanData(FSharpMap<PlateTypes.Position, SpectralRunningAverages> averages, SpectralMinMax minMax)
            {
                this.averages = averages;
                this.minMax = minMax;
            }

            public FSharpMap<PlateTypes.Position, SpectralRunningAverages> averages { get; }

            public SpectralMinMax minMax { get; }

            ///Returns a default object with no positions recorded yet so that the first measurement stores its value in all cases.
            public static SpectralScanData Default
            {
                // Starts with an empty map, so each well gets its running averages the first time
                // one of its measurements arrives.
                get { return new SpectralScanData(MapModule.Empty<PlateTypes.Position, SpectralRunningAverages>(), SpectralMinMax.Default); }
            }

            /// Update adds the measurement to the running averages of its plate position (starting from the defaults if the position has none yet) and to the min/max values. Measurements without plate collection info are ignored.
            public SpectralScanData Update(Measurements.Measurement measurement)
            {
                var info = measurement.plateCollectionInfo;
                // Without plate info there is no well to file the measurement under. The same
                // instance is returned, and the scan's minMax is not updated either.
                if (info == null)
                    return this;

                // The well is the key into the averages map.
                var position = info.Value.well;

                // TryFind gives null (None) when the well has no entry yet. In that case the
                // measurement starts from SpectralRunningAverages.Default.
                var found = averages.TryFind(position);
                var positionalAverages = found == null ? SpectralRunningAverages.Default : found.Value;

                // Map.Add replaces the well's old entry with the updated one. Both parts are
                // rebuilt from the same measurement, so the averages and the ranges stay in step.
                return new SpectralScanData(
                    averages.Add(position, positionalAverages.Update(measurement)),
                    minMax.Update(measurement));
            }

            public override string ToString()
            {
                return FormatRecord(this);
            }

            public int CompareTo(SpectralScanData obj)
            {
                return CompareTo(obj, LanguagePrimitives.GenericComparer);
            }

            public int CompareTo(object obj)
            {
                return CompareTo((SpectralScanData)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                var other = (SpectralScanData)obj;
                if (other == null)
                    return 1;
                // The maps are compared through the comparer first. minMax is compared only when
                // the maps are equal.
                int result = comp.Compare(averages, other.averages);
                if (result != 0)
                    return result;
                return minMax.CompareTo(other.minMax, comp);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                // The hash combines minMax and averages, the two fields that Equals compares.
                hash = CombineHash(hash, minMax.GetHashCode(comp));
                hash = CombineHash(hash, comp.GetHashCode(averages));
                return hash;
            }

            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                return obj is SpectralScanData other
                    && comp.Equals(averages, other.averages)
                    && minMax.Equals(other.minMax, comp);
            }

            public bool Equals(SpectralScanData obj)
            {
                // The averages maps are compared with the equivalence-relation comparer, under
                // which NaN equals NaN, and minMax with its typed Equals.
                return obj != null
                    && LanguagePrimitives.GenericEqualityERComparer.Equals(averages, obj.averages)
                    && minMax.Equals(obj.minMax);
            }

            public override bool Equals(object obj)
            {
                return obj is SpectralScanData other && Equals(other);
            }
        }

        ///Data of all scans, keyed by scan index, with the highest scan index seen so far.
        [Serializable]
        public sealed class SpectralDataSet : IEquatable<SpectralDataSet>, IStructuralEquatable, IComparable<SpectralDataSet>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Each scan number is mapped to its scan data. highestScanIndex is kept next to the
            /// map, so callers do not need to search the keys.
            /// </summary>
            public SpectralDataSet(FSharpMap<int, SpectralScanData> perScanData, int highestScanIndex)
            {
                this.perScanData = perScanData;
                this.highestScanIndex = highestScanIndex;
            }

            public FSharpMap<int, SpectralScanData> perScanData { get; }

            public int highestScanIndex { get; }

            /// Returns a Spectral object where the Map is empty, and the highestScanIndex is set to 0
            /// thus prepared to trigger the creation of new scans without special conditions when first scanning
            public static SpectralDataSet Default
            {
                // highestScanIndex starts at 0, so it stays 0 unless a measurement arrives with a
                // scan number above 0.
                get { return new SpectralDataSet(MapModule.Empty<int, SpectralScanData>(), 0); }
            }

            /// Update adds the measurement to the data of its scan (starting from an empty scan if the scan has none yet) and raises the highest scan index if needed. Measurements without plate collection info are ignored.
            public SpectralDataSet Update(Measurements.Measurement measurement)
            {
                var info = measurement.plateCollectionInfo;
                // Measurements without plate info leave the whole data set unchanged and return
                // the same instance.
                if (info == null)
                    return this;

                // The scan number is the key into perScanData.
                var scanIndex = info.Value.scanNum;

                var found = perScanData.TryFind(scanIndex);
                // A scan seen for the first time starts from an empty SpectralScanData, which then
                // adds this measurement.
                var scanData = found == null ? SpectralScanData.Default : found.Value;

                // The index only ever rises. For example, with highest 3, scan 5 raises it to 5,
                // while a later scan 2 still goes into its own entry and leaves the highest at 5.
                return new SpectralDataSet(
                    perScanData.Add(scanIndex, scanData.Update(measurement)),
                    Math.Max(highestScanIndex, info.Value.scanNum));
            }

            public override string ToString()
            {
                return FormatRecord(this);
            }

            public int CompareTo(SpectralDataSet obj)
            {
                return CompareTo(obj, LanguagePrimitives.GenericComparer);
            }

            public int CompareTo(object obj)
            {
                return CompareTo((SpectralDataSet)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                var other = (SpectralDataSet)obj;
                if (other == null)
                    return 1;
                // The maps are compared first. highestScanIndex decides only when the maps compare
                // equal.
                int result = comp.Compare(perScanData, other.perScanData);
                if (result != 0)
                    return result;
                return comp.Compare(highestScanIndex, other.highestScanIndex);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                // The hash combines highestScanIndex and then perScanData, the two fields that
                // Equals checks.
                hash = CombineHash(hash, highestScanIndex);
                hash = CombineHash(hash, comp.GetHashCode(perScanData));
                return hash;
            }

            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                return obj is SpectralDataSet other
                    && comp.Equals(perScanData, other.perScanData)
                    && highestScanIndex == other.highestScanIndex;
            }

            public bool Equals(SpectralDataSet obj)
            {
                // The maps are compared with the equivalence-relation comparer, so NaN values
                // nested in the scan data count as equal here.
                return obj != null
                    && LanguagePrimitives.GenericEqualityERComparer.Equals(perScanData, obj.perScanData)
                    && highestScanIndex == obj.highestScanIndex;
            }

            public override bool Equals(object obj)
            {
                return obj is SpectralDataSet other && Equals(other);
            }
        }
    }
}
