/*
 * Defines immutable record types for measurement data: a Measurement that bundles a raw acf array,
 * temperature, intensity and a set of analysis results, each of which may be missing or may hold
 * an error text; a SpectralAverage of optional summary numbers; a WellSpectralAverage that pairs a
 * plate Position with one such summary; and a MinMax pair. Each type gets structural equality,
 * ordering and hashing from FSharp.Core's HashCompare helpers, so two instances match by field
 * contents rather than by reference. Ordering is lexicographic over the fields in declaration
 * order, while hashes fold the fields in reverse order through the same CombineHash mixing step.
 * WellSpectralAverage does not compare its fields directly; it hands comparison, hashing and
 * equality to its Position and SpectralAverage members.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.LanguagePrimitives;

namespace TORRETO.FablePoc.WebGateway
{
    public static partial class Shared
    {
        /// <summary>
        ///   A single flattened data point from an ELS Dso folder.
        /// </summary>
        public sealed partial class Measurement : IEquatable<Measurement>, IStructuralEquatable, IComparable<Measurement>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Three states: None when turbidity was not produced, Some(Ok value) when it was
            /// computed, and Some(Error text) when computing it failed with a message.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 7)]
            public FSharpOption<FSharpResult<double, string>> turbidity => bsq;

            /// <summary>
            /// Read-only view of bsr, which the constructor fills from its els argument; it uses
            /// the same None / Ok / Error layering as turbidity.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 8)]
            public FSharpOption<FSharpResult<ElsResults, string>> els => bsr;

            /// <summary>
            /// Backed by bss; the averaged els results are a separate optional outcome, so one may
            /// be present while the other is None or an Error.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 9)]
            public FSharpOption<FSharpResult<ElsAveragedResults, string>> elsAveragedResults => bss;

            /// <summary>
            /// Optional with no error case, unlike the results above: plate details are either
            /// known or absent.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 10)]
            public FSharpOption<PlateCollectionInfo> plateCollectionInfo => bst;

            /// <summary>
            /// Assigns every argument to its backing field and does no checks, so null arrays and
            /// NaN doubles pass straight through into equality, hashing and ordering.
            /// </summary>
            public Measurement(
                double[] acf,
                double temperature,
                double dlsIntensity,
                FSharpResult<CumulantsResults, string> cumulants,
                FSharpResult<RegularizationResults, string> regularization,
                FSharpOption<FSharpResult<double, string>> molarMass,
                FSharpOption<FSharpResult<double, string>> particleConcentration,
                FSharpOption<FSharpResult<double, string>> turbidity,
                FSharpOption<FSharpResult<ElsResults, string>> els,
                FSharpOption<FSharpResult<ElsAveragedResults, string>> elsAveragedResults,
                FSharpOption<PlateCollectionInfo> plateCollectionInfo)
            {
                // The array reference is stored as given, so a caller who later mutates the array
                // also changes what this Measurement compares and hashes as.
                bsj = acf;
                bsk = temperature;
                bsl = dlsIntensity;
                bsm = cumulants;
                bsn = regularization;
                bso = molarMass;
                bsp = particleConcentration;
                // Fields bsq to bst back the public properties above; the fields are assigned in
                // the constructor's parameter order, which is also the order CompareFields walks.
                bsq = turbidity;
                bsr = els;
                bss = elsAveragedResults;
                bst = plateCollectionInfo;
            }

            /// <summary>
            /// Formats the instance with F#'s structured "%+A" printer, the same printer used by
            /// every ToString in this file.
            /// </summary>
            public override string ToString() =>
                ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Measurement, string>>(
                    new PrintfFormat<FSharpFunc<Measurement, string>, Unit, string, string, Measurement>("%+A")).Invoke(this);

            /// <summary>
            /// Lexicographic comparison: the first field that differs decides the result, so two
            /// measurements with different acf arrays are ordered by acf alone, whatever their
            /// other fields hold.
            /// </summary>
            private int CompareFields(Measurement other, IComparer comp)
            {
                int result = HashCompare.GenericComparisonWithComparerIntrinsic(comp, bsj, other.bsj);
                if (result != 0) return result;
                result = HashCompare.GenericComparisonWithComparerIntrinsic(comp, bsk, other.bsk);
                if (result != 0) return result;
                result = HashCompare.GenericComparisonWithComparerIntrinsic(comp, bsl, other.bsl);
                if (result != 0) return result;
                result = HashCompare.GenericComparisonWithComparerIntrinsic(comp, bsm, other.bsm);
                if (result != 0) return result;
                result = HashCompare.GenericComparisonWithComparerIntrinsic(comp, bsn, other.bsn);
                if (result != 0) return result;
                result = HashCompare.GenericComparisonWithComparerIntrinsic(comp, bso, other.bso);
                if (result != 0) return result;
                result = HashCompare.GenericComparisonWithComparerIntrinsic(comp, bsp, other.bsp);
                if (result != 0) return result;
                result = HashCompare.GenericComparisonWithComparerIntrinsic(comp, bsq, other.bsq);
                if (result != 0) return result;
                result = HashCompare.GenericComparisonWithComparerIntrinsic(comp, bsr, other.bsr);
                if (result != 0) return result;
                result = HashCompare.GenericComparisonWithComparerIntrinsic(comp, bss, other.bss);
                if (result != 0) return result;
                // Every earlier field compared equal, so the plate info settles the order, and a 0
                // here means all eleven fields tie.
                return HashCompare.GenericComparisonWithComparerIntrinsic(comp, bst, other.bst);
            }

            /// <summary>
            /// A null argument returns 1, which orders any instance after null; any other argument
            /// is compared field by field with FSharp.Core's default generic comparer.
            /// </summary>
            public int CompareTo(Measurement obj)
            {
                if (obj == null) return 1;
                return CompareFields(obj, GenericComparer);
            }

            /// <summary>
            /// The cast throws InvalidCastException when obj is not a Measurement; a null obj casts
            /// to null and reaches the null branch, giving 1.
            /// </summary>
            public int CompareTo(object obj) => CompareTo((Measurement)obj);

            /// <summary>
            /// Same as the typed CompareTo, except that the caller's comparer is passed to every
            /// field comparison instead of the default one.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                var other = (Measurement)obj;
                if (other == null) return 1;
                return CompareFields(other, comp);
            }

            /// <summary>
            /// Mixes a running hash acc with one field hash. Worked example: starting from acc 0
            /// with field hash 5 gives -1640531527 + 5; with acc 8 and field hash 3 the shift term
            /// is 8&lt;&lt;6 + 8&gt;&gt;2 = 512 + 2 = 514, so the result is -1640531527 + 517.
            /// Overflow wraps in C#'s default unchecked context.
            /// </summary>
            private static int CombineHash(int acc, int hash) =>
                -1640531527 + (hash + ((acc << 6) + (acc >> 2)));

            /// <summary>
            /// Folds all eleven field hashes starting from 0, last field first, so changing the
            /// field order here changes the hash values, though not whether equal instances hash
            /// alike.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                // Each field hash comes from the supplied comparer, so this hash only agrees with
                // Equals(object, comp) when both get the same comparer.
                hash = CombineHash(hash, HashCompare.GenericHashWithComparerIntrinsic(comp, bst));
                hash = CombineHash(hash, HashCompare.GenericHashWithComparerIntrinsic(comp, bss));
                hash = CombineHash(hash, HashCompare.GenericHashWithComparerIntrinsic(comp, bsr));
                hash = CombineHash(hash, HashCompare.GenericHashWithComparerIntrinsic(comp, bsq));
                hash = CombineHash(hash, HashCompare.GenericHashWithComparerIntrinsic(comp, bsp));
                hash = CombineHash(hash, HashCompare.GenericHashWithComparerIntrinsic(comp, bso));
                hash = CombineHash(hash, HashCompare.GenericHashWithComparerIntrinsic(comp, bsn));
                hash = CombineHash(hash, HashCompare.GenericHashWithComparerIntrinsic(comp, bsm));
                hash = CombineHash(hash, HashCompare.GenericHashWithComparerIntrinsic(comp, bsl));
                hash = CombineHash(hash, HashCompare.GenericHashWithComparerIntrinsic(comp, bsk));
                // acf is folded in last, so its hash goes through the fewest mixing steps.
                hash = CombineHash(hash, HashCompare.GenericHashWithComparerIntrinsic(comp, bsj));
                return hash;
            }

            /// <summary>
            /// Uses FSharp.Core's generic equality comparer, the comparer paired with structural
            /// equality, so equal instances give equal hashes.
            /// </summary>
            public override int GetHashCode() => GetHashCode(GenericEqualityComparer);

            /// <summary>
            /// Returns false for null or for any non-Measurement object; the fields are then
            /// checked in declaration order and the check stops at the first mismatch.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (!(obj is Measurement other)) return false;
                // The two double fields are compared with the C# == operator, while every other
                // field goes through the comparer-aware helper.
                return HashCompare.GenericEqualityWithComparerIntrinsic(comp, bsj, other.bsj)
                    && bsk == other.bsk
                    && bsl == other.bsl
                    && HashCompare.GenericEqualityWithComparerIntrinsic(comp, bsm, other.bsm)
                    && HashCompare.GenericEqualityWithComparerIntrinsic(comp, bsn, other.bsn)
                    && HashCompare.GenericEqualityWithComparerIntrinsic(comp, bso, other.bso)
                    && HashCompare.GenericEqualityWithComparerIntrinsic(comp, bsp, other.bsp)
                    && HashCompare.GenericEqualityWithComparerIntrinsic(comp, bsq, other.bsq)
                    && HashCompare.GenericEqualityWithComparerIntrinsic(comp, bsr, other.bsr)
                    && HashCompare.GenericEqualityWithComparerIntrinsic(comp, bss, other.bss)
                    && HashCompare.GenericEqualityWithComparerIntrinsic(comp, bst, other.bst);
            }

            /// <summary>
            /// The typed overload checks every field with FSharp.Core's ER equality, in which NaN
            /// is equal to NaN, so a NaN temperature does not by itself make two instances unequal
            /// here.
            /// </summary>
            public bool Equals(Measurement obj)
            {
                if (obj == null) return false;
                // The acf arrays are compared element by element rather than by reference.
                return HashCompare.GenericEqualityERIntrinsic(bsj, obj.bsj)
                    && HashCompare.GenericEqualityERIntrinsic(bsk, obj.bsk)
                    && HashCompare.GenericEqualityERIntrinsic(bsl, obj.bsl)
                    && HashCompare.GenericEqualityERIntrinsic(bsm, obj.bsm)
                    && HashCompare.GenericEqualityERIntrinsic(bsn, obj.bsn)
                    && HashCompare.GenericEqualityERIntrinsic(bso, obj.bso)
                    && HashCompare.GenericEqualityERIntrinsic(bsp, obj.bsp)
                    && HashCompare.GenericEqualityERIntrinsic(bsq, obj.bsq)
                    && HashCompare.GenericEqualityERIntrinsic(bsr, obj.bsr)
                    && HashCompare.GenericEqualityERIntrinsic(bss, obj.bss)
                    && HashCompare.GenericEqualityERIntrinsic(bst, obj.bst);
            }

            /// <summary>
            /// Sends any object of the right runtime type to the typed overload; null and other
            /// types give false.
            /// </summary>
            public override bool Equals(object obj) => obj is Measurement other && Equals(other);
        }

        /// <summary>Summary of the spectral data in a measurement summary file.</summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class SpectralAverage : IEquatable<SpectralAverage>, IStructuralEquatable, IComparable<SpectralAverage>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Every summary value is an FSharpOption, so a summary file that lacks a value is
            /// stored as None instead of as a placeholder number.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public FSharpOption<double> radius { get; }
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public FSharpOption<double> percentPolyD { get; }
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public FSharpOption<double> diffCoeff { get; }
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public FSharpOption<double> particleConcentration { get; }
            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public FSharpOption<double> molarMass { get; }
            /// <summary>
            /// Last field in the order used by comparison; it is also the first one folded into the
            /// hash.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public FSharpOption<double> dataQuality { get; }

            /// <summary>
            /// Stores the six options unchanged; None is allowed for any of them.
            /// </summary>
            public SpectralAverage(
                FSharpOption<double> radius,
                FSharpOption<double> percentPolyD,
                FSharpOption<double> diffCoeff,
                FSharpOption<double> particleConcentration,
                FSharpOption<double> molarMass,
                FSharpOption<double> dataQuality)
            {
                this.radius = radius;
                this.percentPolyD = percentPolyD;
                this.diffCoeff = diffCoeff;
                this.particleConcentration = particleConcentration;
                this.molarMass = molarMass;
                this.dataQuality = dataQuality;
            }

            public override string ToString() =>
                ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SpectralAverage, string>>(
                    new PrintfFormat<FSharpFunc<SpectralAverage, string>, Unit, string, string, SpectralAverage>("%+A")).Invoke(this);

            /// <summary>
            /// Orders by radius first, then percentPolyD, diffCoeff, particleConcentration,
            /// molarMass and dataQuality; under F# option comparison None sorts before any Some
            /// value.
            /// </summary>
            private int CompareFields(SpectralAverage other, IComparer comp)
            {
                int result = HashCompare.GenericComparisonWithComparerIntrinsic(comp, radius, other.radius);
                if (result != 0) return result;
                result = HashCompare.GenericComparisonWithComparerIntrinsic(comp, percentPolyD, other.percentPolyD);
                if (result != 0) return result;
                result = HashCompare.GenericComparisonWithComparerIntrinsic(comp, diffCoeff, other.diffCoeff);
                if (result != 0) return result;
                result = HashCompare.GenericComparisonWithComparerIntrinsic(comp, particleConcentration, other.particleConcentration);
                if (result != 0) return result;
                result = HashCompare.GenericComparisonWithComparerIntrinsic(comp, molarMass, other.molarMass);
                if (result != 0) return result;
                return HashCompare.GenericComparisonWithComparerIntrinsic(comp, dataQuality, other.dataQuality);
            }

            /// <summary>
            /// Null is ordered before every instance; otherwise the default generic comparer is
            /// used.
            /// </summary>
            public int CompareTo(SpectralAverage obj)
            {
                if (obj == null) return 1;
                return CompareFields(obj, GenericComparer);
            }

            /// <summary>
            /// Throws InvalidCastException for a non-SpectralAverage argument; null becomes 1
            /// through the typed overload.
            /// </summary>
            public int CompareTo(object obj) => CompareTo((SpectralAverage)obj);

            /// <summary>
            /// Same field order as the typed overload, but each option is compared with the
            /// caller's comparer.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                var other = (SpectralAverage)obj;
                if (other == null) return 1;
                return CompareFields(other, comp);
            }

            /// <summary>
            /// Same mixing step as Measurement.CombineHash, kept as a copy local to this type.
            /// </summary>
            private static int CombineHash(int acc, int hash) =>
                -1640531527 + (hash + ((acc << 6) + (acc >> 2)));

            /// <summary>
            /// Combines the six option hashes from 0 in reverse field order, so dataQuality is
            /// mixed first and radius last.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                hash = CombineHash(hash, HashCompare.GenericHashWithComparerIntrinsic(comp, dataQuality));
                hash = CombineHash(hash, HashCompare.GenericHashWithComparerIntrinsic(comp, molarMass));
                hash = CombineHash(hash, HashCompare.GenericHashWithComparerIntrinsic(comp, particleConcentration));
                hash = CombineHash(hash, HashCompare.GenericHashWithComparerIntrinsic(comp, diffCoeff));
                hash = CombineHash(hash, HashCompare.GenericHashWithComparerIntrinsic(comp, percentPolyD));
                hash = CombineHash(hash, HashCompare.GenericHashWithComparerIntrinsic(comp, radius));
                return hash;
            }

            /// <summary>
            /// Uses the generic equality comparer, matching the structural Equals overloads so that
            /// equal summaries hash alike.
            /// </summary>
            public override int GetHashCode() => GetHashCode(GenericEqualityComparer);

            /// <summary>
            /// Non-SpectralAverage or null input gives false; the options are then compared
            /// pairwise with the supplied comparer, stopping at the first mismatch.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (!(obj is SpectralAverage other)) return false;
                return HashCompare.GenericEqualityWithComparerIntrinsic(comp, radius, other.radius)
                    && HashCompare.GenericEqualityWithComparerIntrinsic(comp, percentPolyD, other.percentPolyD)
                    && HashCompare.GenericEqualityWithComparerIntrinsic(comp, diffCoeff, other.diffCoeff)
                    && HashCompare.GenericEqualityWithComparerIntrinsic(comp, particleConcentration, other.particleConcentration)
                    && HashCompare.GenericEqualityWithComparerIntrinsic(comp, molarMass, other.molarMass)
                    && HashCompare.GenericEqualityWithComparerIntrinsic(comp, dataQuality, other.dataQuality);
            }

            /// <summary>
            /// ER equality over all six options, so two None values are equal and Some NaN equals
            /// Some NaN.
            /// </summary>
            public bool Equals(SpectralAverage obj)
            {
                if (obj == null) return false;
                return HashCompare.GenericEqualityERIntrinsic(radius, obj.radius)
                    && HashCompare.GenericEqualityERIntrinsic(percentPolyD, obj.percentPolyD)
                    && HashCompare.GenericEqualityERIntrinsic(diffCoeff, obj.diffCoeff)
                    && HashCompare.GenericEqualityERIntrinsic(particleConcentration, obj.particleConcentration)
                    && HashCompare.GenericEqualityERIntrinsic(molarMass, obj.molarMass)
                    && HashCompare.GenericEqualityERIntrinsic(dataQuality, obj.dataQuality);
            }

            /// <summary>
            /// Only a SpectralAverage at runtime reaches the typed comparison.
            /// </summary>
            public override bool Equals(object obj) => obj is SpectralAverage other && Equals(other);
        }

        /// <summary>Summary of the spectral data for a well in an experiment.</summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class WellSpectralAverage : IEquatable<WellSpectralAverage>, IStructuralEquatable, IComparable<WellSpectralAverage>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Identifies the well on the plate; in this file it is used only through its
            /// CompareTo, GetHashCode and Equals members.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public Position well { get; }
            /// <summary>
            /// The summary numbers for this well, held as a SpectralAverage reference.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public SpectralAverage average { get; }

            /// <summary>
            /// Neither argument is checked for null; a null well or average would make the
            /// comparison, hashing and equality members below throw when they call methods on it.
            /// </summary>
            public WellSpectralAverage(Position well, SpectralAverage average)
            {
                this.well = well;
                this.average = average;
            }

            public override string ToString() =>
                ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WellSpectralAverage, string>>(
                    new PrintfFormat<FSharpFunc<WellSpectralAverage, string>, Unit, string, string, WellSpectralAverage>("%+A")).Invoke(this);

            /// <summary>
            /// Orders by position first and uses the averages only to break ties between the same
            /// well, so sorting a list gives well order.
            /// </summary>
            public int CompareTo(WellSpectralAverage obj)
            {
                if (obj == null) return 1;
                // The structural CompareTo of Position is called with the default generic
                // comparer, so nested fields follow F# comparison rules.
                int result = well.CompareTo((object)obj.well, GenericComparer);
                if (result != 0) return result;
                return average.CompareTo((object)obj.average, GenericComparer);
            }

            public int CompareTo(object obj) => CompareTo((WellSpectralAverage)obj);

            /// <summary>
            /// Same two-step order as the typed overload, but the caller's comparer is handed down
            /// to both members.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                var other = (WellSpectralAverage)obj;
                if (other == null) return 1;
                int result = well.CompareTo((object)other.well, comp);
                if (result != 0) return result;
                return average.CompareTo((object)other.average, comp);
            }

            /// <summary>
            /// Same mixing formula as the other types, copied into this class.
            /// </summary>
            private static int CombineHash(int acc, int hash) =>
                -1640531527 + (hash + ((acc << 6) + (acc >> 2)));

            /// <summary>
            /// Folds average first and well second, each hashed with the supplied comparer.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                // The nested SpectralAverage hashes its own options in its own reverse order
                // before its result is mixed in here.
                hash = CombineHash(hash, average.GetHashCode(comp));
                hash = CombineHash(hash, well.GetHashCode(comp));
                return hash;
            }

            public override int GetHashCode() => GetHashCode(GenericEqualityComparer);

            /// <summary>
            /// Both members must be equal under the supplied comparer; null or another type gives
            /// false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (!(obj is WellSpectralAverage other)) return false;
                return well.Equals((object)other.well, comp)
                    && average.Equals((object)other.average, comp);
            }

            /// <summary>
            /// Uses the typed Equals of each member, so the SpectralAverage part is checked with ER
            /// equality.
            /// </summary>
            public bool Equals(WellSpectralAverage obj)
            {
                if (obj == null) return false;
                return well.Equals(obj.well) && average.Equals(obj.average);
            }

            public override bool Equals(object obj) => obj is WellSpectralAverage other && Equals(other);
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed partial class MinMax : IEquatable<MinMax>, IStructuralEquatable, IComparable<MinMax>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Storage for min; the public min property only reads it.
            /// </summary>
            internal double btc;
            internal double btd;
            /// <summary>
            /// No check ties min to max: the constructor accepts min greater than max without
            /// complaint.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public double min => btc;
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public double max => btd;

            /// <summary>
            /// Stores the two bounds in the order given.
            /// </summary>
            public MinMax(double min, double max)
            {
                this.btc = min;
                this.btd = max;
            }

            public override string ToString() =>
                ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MinMax, string>>(
                    new PrintfFormat<FSharpFunc<MinMax, string>, Unit, string, string, MinMax>("%+A")).Invoke(this);

            /// <summary>
            /// Orders by min first; max is compared only when the minimums tie. For example (1, 9)
            /// sorts before (2, 3).
            /// </summary>
            private int CompareFields(MinMax other, IComparer comp)
            {
                int result = HashCompare.GenericComparisonWithComparerIntrinsic(comp, min, other.min);
                if (result != 0) return result;
                return HashCompare.GenericComparisonWithComparerIntrinsic(comp, max, other.max);
            }

            /// <summary>
            /// A null argument returns 1; otherwise the default generic comparer is used.
            /// </summary>
            public int CompareTo(MinMax obj)
            {
                if (obj == null) return 1;
                return CompareFields(obj, GenericComparer);
            }

            public int CompareTo(object obj) => CompareTo((MinMax)obj);

            /// <summary>
            /// Throws on a non-MinMax argument; null returns 1.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                var other = (MinMax)obj;
                if (other == null) return 1;
                return CompareFields(other, comp);
            }

            /// <summary>
            /// Same mixing step as the other types in this file.
            /// </summary>
            private static int CombineHash(int acc, int hash) =>
                -1640531527 + (hash + ((acc << 6) + (acc >> 2)));

            /// <summary>
            /// Starts from 0, folds max and then min, each through the supplied comparer.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                // Because max is mixed first, (1, 2) and (2, 1) give different hashes even though
                // they hold the same two numbers.
                hash = CombineHash(hash, HashCompare.GenericHashWithComparerIntrinsic(comp, max));
                hash = CombineHash(hash, HashCompare.GenericHashWithComparerIntrinsic(comp, min));
                return hash;
            }
        }
    }
}
