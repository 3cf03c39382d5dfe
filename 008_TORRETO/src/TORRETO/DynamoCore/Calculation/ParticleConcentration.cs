/*
 * Computes particle concentration from measurement records by passing their values, along with a
 * scaled instrument constant, to native routines. There are two immutable input records: one for a
 * single radius and one for a measured size distribution. Each one feeds a public wrapper, which
 * creates a ParticleConcCalcResults holder, calls the matching extern in Private, then reads the
 * holder's pc and hasResult back. The wrapper returns the outcome as an F# Result: Ok with a
 * concentration, or Error with a short message. All three record types carry structural equality,
 * hashing and ordering built on the two double helpers declared first.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Diagnostics;
using static TORRETO.FsUtilities.MeasurementUnits;

namespace TORRETO.DynamoCore.Calculation
{
    /// <summary>
    /// Handler for particle concentration calculations
    /// </summary>
    public static class ParticleConcentration
    {
        /// <summary>
        /// Orders two doubles for the record CompareTo methods. For any pair of non-NaN values, one
        /// of the three ordinary tests settles the result; for example, (1.5, 2.0) gives -1 and
        /// (2.0, 2.0) gives 0. The supplied comparer is consulted only when all three tests fail.
        /// </summary>
        private static int CompareFloat(IComparer comp, double a, double b)
        {
            if (a < b) return -1;
            if (a > b) return 1;
            if (a == b) return 0;
            // Reached only when a or b is NaN, because every comparison involving NaN is false.
            // The F# generic comparison with the comparer passed down from CompareTo then decides
            // the order.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, a, b);
        }

        /// <summary>
        /// Equality used by the typed Equals methods. It returns true when a == b, or when both
        /// values are NaN, since a != a holds only for NaN. So EqualsER(NaN, NaN) is true although
        /// NaN == NaN is false, and +0.0 matches -0.0 through the first test.
        /// </summary>
        private static bool EqualsER(double a, double b)
        {
            return a == b || (a != a && b != b);
        }

        /// <summary>
        /// Inputs to the particle concentration with Mie sphere assumption calculation not part of a distribution
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class CalcParticleConcentrationMieSphereInput : IEquatable<CalcParticleConcentrationMieSphereInput>, IComparable<CalcParticleConcentrationMieSphereInput>, IComparable, IStructuralEquatable, IStructuralComparable
        {
            /// <summary>
            /// Raw intensity calculated
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _rawIntensity;
            /// <summary>
            /// Intensity normalised to the measurement time and number of scans
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _normIntensity;
            /// <summary>
            /// Intensity of the solvent
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _solventOffsetIntensity;
            /// <summary>
            /// Refractive index of the solvent
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _solventRI;
            /// <summary>
            /// Real component of the refractive index of the sample
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _sampleRealRI;
            /// <summary>
            /// Imaginary component of the refractive index of the sample
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _sampleImaginaryRI;
            /// <summary>
            /// Wavelength of the instrument in nm
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _wavelength_nm;
            /// <summary>
            /// Hydrodynamic radius in nm
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _rH_nm;
            /// <summary>
            /// Scattering angle in degrees
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _scatteringAngle;
            /// <summary>
            /// Instrument calibration constant
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _instCalConst;
            /// <summary>
            /// Polydispersity
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _polydispersity;
            /// <summary>
            /// Upper bound tested against rawIntensity by CalcParticleConcentrationMieSphere. A raw
            /// intensity strictly above it produces the "Intensity too high" error; a value exactly
            /// equal to it passes.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _intensityLimit;

            /// <summary>
            /// Raw intensity calculated
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public double rawIntensity
            {
                get
                {
                    return _rawIntensity;
                }
            }

            /// <summary>
            /// Intensity normalised to the measurement time and number of scans
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public double normIntensity
            {
                get
                {
                    return _normIntensity;
                }
            }

            /// <summary>
            /// Intensity of the solvent
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public double solventOffsetIntensity
            {
                get
                {
                    return _solventOffsetIntensity;
                }
            }
            /// <summary>
            /// Refractive index of the solvent
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public double solventRI
            {
                get
                {
                    return _solventRI;
                }
            }
            /// <summary>
            /// Real component of the refractive index of the sample
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public double sampleRealRI
            {
                get
                {
                    return _sampleRealRI;
                }
            }
            /// <summary>
            /// Imaginary component of the refractive index of the sample
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public double sampleImaginaryRI
            {
                get
                {
                    return _sampleImaginaryRI;
                }
            }
            /// <summary>
            /// Wavelength of the instrument in nm
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public double wavelength_nm
            {
                get
                {
                    return _wavelength_nm;
                }
            }
            /// <summary>
            /// Hydrodynamic radius in nm
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 7)]
            public double rH_nm
            {
                get
                {
                    return _rH_nm;
                }
            }
            /// <summary>
            /// Scattering angle in degrees
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 8)]
            public double scatteringAngle
            {
                get
                {
                    return _scatteringAngle;
                }
            }
            /// <summary>
            /// Instrument calibration constant
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 9)]
            public double instCalConst
            {
                get
                {
                    return _instCalConst;
                }
            }
            /// <summary>
            /// Polydispersity
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 10)]
            public double polydispersity
            {
                get
                {
                    return _polydispersity;
                }
            }
            /// <summary>
            /// Last of the twelve fields in both constructor order and CompareTo order, so it only
            /// breaks ties. GetHashCode folds it in first.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 11)]
            public double intensityLimit
            {
                get
                {
                    return _intensityLimit;
                }
            }

            /// <summary>
            /// Create new CalcParticleConcentrationMieSphereInput
            /// </summary>
            /// <param name="rawIntensity">Intensity in photon counts per second</param>
            /// <param name="normIntensity">Normalised intensity in photon counts per second</param>
            /// <param name="solventOffsetIntensity">Intensity of the solvent</param>
            /// <param name="solventRI">Refractive index of the solvent</param>
            /// <param name="sampleRealRI">Real component of the refractive index of the sample</param>
            /// <param name="sampleImaginaryRI">Imaginary component of the refractive index of the sample</param>
            /// <param name="wavelength_nm">Wavelength of the instrument in nm</param>
            /// <param name="rH_nm">Hydrodynamic radius in nm</param>
            /// <param name="scatteringAngle">Scattering angle in degrees</param>
            /// <param name="instCalConst">Instrument calibration constant</param>
            /// <param name="polydispersity">Polydispersity</param>
            /// <param name="intensityLimit">Normalised intensity for viscosity induced differences in q to fail</param>
            public CalcParticleConcentrationMieSphereInput(double rawIntensity, double normIntensity, double solventOffsetIntensity, double solventRI, double sampleRealRI, double sampleImaginaryRI, double wavelength_nm, double rH_nm, double scatteringAngle, double instCalConst, double polydispersity, double intensityLimit)
            {
                // Stores every argument unchanged and validates nothing. The 175 nm radius bound,
                // the 57 polydispersity bound and the intensity limit are enforced only later, by
                // CalcParticleConcentrationMieSphere.
                this._rawIntensity = rawIntensity;
                this._normIntensity = normIntensity;
                this._solventOffsetIntensity = solventOffsetIntensity;
                this._solventRI = solventRI;
                this._sampleRealRI = sampleRealRI;
                this._sampleImaginaryRI = sampleImaginaryRI;
                this._wavelength_nm = wavelength_nm;
                this._rH_nm = rH_nm;
                this._scatteringAngle = scatteringAngle;
                this._instCalConst = instCalConst;
                this._polydispersity = polydispersity;
                this._intensityLimit = intensityLimit;
            }

            /// <summary>
            /// Formats the record with the F# %+A structured printer, which writes field names with
            /// their values. Adding or renaming a field therefore changes this text.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CalcParticleConcentrationMieSphereInput, string>>(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<CalcParticleConcentrationMieSphereInput, string>, Unit, string, string, CalcParticleConcentrationMieSphereInput>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Delegates with the F# generic comparer. A null argument reaches the three-argument
            /// overload, which returns 1.
            /// </summary>
            public int CompareTo(CalcParticleConcentrationMieSphereInput obj)
            {
                return CompareTo(obj, LanguagePrimitives.GenericComparer);
            }

            public int CompareTo(object obj)
            {
                // The cast lets null through, which then compares as smaller. A non-null object of
                // any other type makes the cast throw InvalidCastException.
                return CompareTo((CalcParticleConcentrationMieSphereInput)obj);
            }

            /// <summary>
            /// Lexicographic ordering over the twelve fields in declaration order, where the first
            /// field that differs decides. For example, equal rawIntensity values with
            /// normIntensity 10.0 against 12.0 give -1, and the remaining ten fields are never
            /// read. A null other places this record after it.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                var other = (CalcParticleConcentrationMieSphereInput)obj;
                if (other == null)
                    return 1;

                int result = CompareFloat(comp, this._rawIntensity, other._rawIntensity);
                if (result != 0) return result;
                result = CompareFloat(comp, this._normIntensity, other._normIntensity);
                if (result != 0) return result;
                result = CompareFloat(comp, this._solventOffsetIntensity, other._solventOffsetIntensity);
                if (result != 0) return result;
                result = CompareFloat(comp, this._solventRI, other._solventRI);
                if (result != 0) return result;
                result = CompareFloat(comp, this._sampleRealRI, other._sampleRealRI);
                if (result != 0) return result;
                result = CompareFloat(comp, this._sampleImaginaryRI, other._sampleImaginaryRI);
                if (result != 0) return result;
                result = CompareFloat(comp, this._wavelength_nm, other._wavelength_nm);
                if (result != 0) return result;
                result = CompareFloat(comp, this._rH_nm, other._rH_nm);
                if (result != 0) return result;
                result = CompareFloat(comp, this._scatteringAngle, other._scatteringAngle);
                if (result != 0) return result;
                result = CompareFloat(comp, this._instCalConst, other._instCalConst);
                if (result != 0) return result;
                result = CompareFloat(comp, this._polydispersity, other._polydispersity);
                if (result != 0) return result;
                // Final tie-breaker. The method returns 0 only when all twelve fields compare
                // equal through CompareFloat.
                return CompareFloat(comp, this._intensityLimit, other._intensityLimit);
            }

            /// <summary>
            /// Folds the fields from last to first. Each step adds num &lt;&lt; 6 and num &gt;&gt;
            /// 2 to the field's hash, then adds the same fixed constant; int overflow wraps in the
            /// default unchecked context. Since num starts at 0, the first step yields the constant
            /// plus the hash of _intensityLimit, and rawIntensity is mixed in last. Reordering
            /// these lines changes every hash value but not equality.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int num = 0;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._intensityLimit) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._polydispersity) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._instCalConst) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._scatteringAngle) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._rH_nm) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._wavelength_nm) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._sampleImaginaryRI) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._sampleRealRI) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._solventRI) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._solventOffsetIntensity) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._normIntensity) + ((num << 6) + (num >> 2)));
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._rawIntensity) + ((num << 6) + (num >> 2)));
            }

            /// <summary>
            /// The parameterless hash delegates to the comparer-taking overload, using the F#
            /// generic equality comparer.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Compares every double with plain ==, so a record holding NaN in any field is not
            /// equal to itself here, unlike with the typed Equals. The comparer comp is never
            /// consulted. A null obj or an object of another type gives false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                var other = obj as CalcParticleConcentrationMieSphereInput;
                if (other == null)
                    return false;

                return this._rawIntensity == other._rawIntensity
                    && this._normIntensity == other._normIntensity
                    && this._solventOffsetIntensity == other._solventOffsetIntensity
                    && this._solventRI == other._solventRI
                    && this._sampleRealRI == other._sampleRealRI
                    && this._sampleImaginaryRI == other._sampleImaginaryRI
                    && this._wavelength_nm == other._wavelength_nm
                    && this._rH_nm == other._rH_nm
                    && this._scatteringAngle == other._scatteringAngle
                    && this._instCalConst == other._instCalConst
                    && this._polydispersity == other._polydispersity
                    && this._intensityLimit == other._intensityLimit;
            }

            /// <summary>
            /// Compares all twelve fields with EqualsER, so matching NaN fields count as equal and
            /// +0.0 equals -0.0. A null argument returns false rather than throwing.
            /// </summary>
            public bool Equals(CalcParticleConcentrationMieSphereInput obj)
            {
                if (obj == null)
                    return false;

                return EqualsER(this._rawIntensity, obj._rawIntensity)
                    && EqualsER(this._normIntensity, obj._normIntensity)
                    && EqualsER(this._solventOffsetIntensity, obj._solventOffsetIntensity)
                    && EqualsER(this._solventRI, obj._solventRI)
                    && EqualsER(this._sampleRealRI, obj._sampleRealRI)
                    && EqualsER(this._sampleImaginaryRI, obj._sampleImaginaryRI)
                    && EqualsER(this._wavelength_nm, obj._wavelength_nm)
                    && EqualsER(this._rH_nm, obj._rH_nm)
                    && EqualsER(this._scatteringAngle, obj._scatteringAngle)
                    && EqualsER(this._instCalConst, obj._instCalConst)
                    && EqualsER(this._polydispersity, obj._polydispersity)
                    && EqualsER(this._intensityLimit, obj._intensityLimit);
            }

            /// <summary>
            /// Uses an as-cast and then the typed Equals, so a null obj or one of a different type
            /// yields false.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                CalcParticleConcentrationMieSphereInput calcParticleConcentrationMieSphereInput = obj as CalcParticleConcentrationMieSphereInput;
                return (calcParticleConcentrationMieSphereInput != null) && this.Equals(calcParticleConcentrationMieSphereInput);
            }
        }

        /// <summary>
        /// Wrapper for the particle concentration with Mie sphere assumption calculation for not part of a distribution
        /// </summary>
        /// <param name="input">Input to the calculation</param>
        /// <returns>Result of the calculation</returns>
        public static FSharpResult<double, string> CalcParticleConcentrationMieSphere(CalcParticleConcentrationMieSphereInput input)
        {
            // The gate checks run in this order, and the first one that fails decides the error.
            // For example, rH_nm 200 with polydispersity 80 reports only "R too large". The bounds
            // are strict, so exactly 175.0 passes, and a NaN value passes every check because
            // comparisons with NaN are false.
            if (input._rH_nm > 175.0) // R too large for Mie to hold
                return FSharpResult<double, string>.NewError("R too large");

            // Polydispersity above 57.0 is reported as a multimodal distribution. This check is
            // reached only after the radius check has passed.
            if (input._polydispersity > 57.0) // Too high for this calc
                return FSharpResult<double, string>.NewError("Multimodal distribution");

            // The limit is tested against rawIntensity, whereas normIntensity is the intensity
            // passed on to the native routine below.
            if (input._rawIntensity > input._intensityLimit) // Too high for this calc
                return FSharpResult<double, string>.NewError("Intensity too high");

            // Holder for the native routine's output. It starts at concentration 0.0 with
            // hasResult 0, and the switch below reads both fields after the call.
            var results = new Private.ParticleConcCalcResults(0.0, 0);

            // Scales the calibration constant by the solvent refractive index raised to 1.983. For
            // example, instCalConst 2.0 with solventRI 1.33 gives 2.0 × 1.760 ≈ 3.52. The native
            // parameter named instCalConst receives this product, not the stored constant.
            var heightCorrection = input._instCalConst * Math.Pow(input._solventRI, 1.983);

            // Arguments are positional, so swapping two doubles still compiles but sends the wrong
            // values to native code. Every double goes through stripUnits except the three
            // refractive indices, which are passed as they are.
            Private.CalcParticleConcentrationMieSphere(
                stripUnits(input._normIntensity),          // Input intensity sample
                stripUnits(input._solventOffsetIntensity), // Offset intensity
                input._solventRI,                          // solventRefIndex
                input._sampleRealRI,                       // sampleRefIndex
                input._sampleImaginaryRI,                  // sampleRefIndexIm
                stripUnits(input._wavelength_nm),          // wavelength 
                stripUnits(input._rH_nm),                  // rH from perrin,
                stripUnits(input._scatteringAngle),        // scattering angle
                stripUnits(heightCorrection),              // instrument height correction
                results
                );

            // Converted before the switch, and read only when hasResult is nonzero.
            var concValue = addUnits(results.pc);
            // hasResult 0 means failure whatever pc holds. Any other value, not only 1, is treated
            // as success and then checked for sign.
            switch (results.hasResult)
            {
                case 0: // Something has gone wrong
                    return FSharpResult<double, string>.NewError("Calculation failed");
                default:
                    // A negative concentration becomes the "Intensity too low" error; for example,
                    // pc = -3e-12 with hasResult 1. Zero is returned as Ok(0.0), and a NaN
                    // concentration also reaches Ok because NaN < 0.0 is false.
                    if (concValue < 0.0)
                        return FSharpResult<double, string>.NewError("Intensity too low");
                    // Ok carries the value returned by addUnits, not the raw pc field.
                    return FSharpResult<double, string>.NewOk(concValue);
            }
        }

        /// <summary>
        /// Inputs to the particle concentration with Mie sphere assumption calculation using a distribution
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class CalcParticleConcentrationFromDistributionMieSphereInput : IEquatable<CalcParticleConcentrationFromDistributionMieSphereInput>, IComparable<CalcParticleConcentrationFromDistributionMieSphereInput>, IComparable, IStructuralEquatable, IStructuralComparable
        {
            /// <summary>
            /// Raw intensity calculated
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _rawIntensity;
            /// <summary>
            /// Intensity normalised to the measurement time and number of scans
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _normIntensity;
            /// <summary>
            /// Third field in both constructor order and CompareTo order, placed before
            /// solventOffsetIntensity. In the single-radius record the same field comes last, so
            /// the two records do not share a field order.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _intensityLimit;
            /// <summary>
            /// Intensity of the solvent
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _solventOffsetIntensity;
            /// <summary>
            /// Refractive index of the solvent
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _solventRI;
            /// <summary>
            /// Real component of the refractive index of the sample
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _sampleRealRI;
            /// <summary>
            /// Imaginary component of the refractive index of the sample
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _sampleImaginaryRI;
            /// <summary>
            /// Wavelength of the instrument in nm
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _wavelength_nm;
            /// <summary>
            /// Scattering angle in degrees
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _scatteringAngle;
            /// <summary>
            /// Instrument calibration constant
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _instCalConst;
            /// <summary>
            /// Hydrodynamic radius of the peak in nm
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _peakRadius_nm;
            /// <summary>
            /// Fraction of scatter from the peak (0 .. 1 as opposed to 0 .. 100)
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _peakFraction;
            /// <summary>
            /// Radius grid handed to the native routine, with its own Length as the size. The
            /// constructor keeps the caller's array reference, so later edits to that array change
            /// this record's contents, hash and ordering.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double[] _distributionR;
            /// <summary>
            /// Paired value array, sent with its own Length separately from distributionR, so the
            /// native side receives both sizes even when they differ. It is also held by reference,
            /// not copied.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double[] _distributionValue;
            /// <summary>
            /// Converted to UInt64 for the native call. Under the default unchecked conversion a
            /// negative value wraps; for example, -1 becomes 18446744073709551615.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int _distStart;
            /// <summary>
            /// Sent as UInt64 with the same conversion as distStart. CompareTo orders by distStart
            /// before distEnd, while the hash folds distEnd first.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int _distEnd;
            /// <summary>
            /// Passed to the native routine as a plain double with no stripUnits step. It is the
            /// last field compared in CompareTo.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _confidenceAlpha;

            /// <summary>
            /// Raw intensity calculated
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public double rawIntensity
            {
                get
                {
                    return _rawIntensity;
                }
            }

            /// <summary>
            /// Intensity normalised to the measurement time and number of scans
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public double normIntensity
            {
                get
                {
                    return _normIntensity;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public double intensityLimit
            {
                get
                {
                    return _intensityLimit;
                }
            }

            /// <summary>
            /// Intensity of the solvent
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public double solventOffsetIntensity
            {
                get
                {
                    return _solventOffsetIntensity;
                }
            }
            /// <summary>
            /// Refractive index of the solvent
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public double solventRI
            {
                get
                {
                    return _solventRI;
                }
            }
            /// <summary>
            /// Real component of the refractive index of the sample
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public double sampleRealRI
            {
                get
                {
                    return _sampleRealRI;
                }
            }
            /// <summary>
            /// Imaginary component of the refractive index of the sample
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public double sampleImaginaryRI
            {
                get
                {
                    return _sampleImaginaryRI;
                }
            }
            /// <summary>
            /// Wavelength of the instrument in nm
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 7)]
            public double wavelength_nm
            {
                get
                {
                    return _wavelength_nm;
                }
            }
            /// <summary>
            /// Scattering angle in degrees
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 8)]
            public double scatteringAngle
            {
                get
                {
                    return _scatteringAngle;
                }
            }
            /// <summary>
            /// Instrument calibration constant
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 9)]
            public double instCalConst
            {
                get
                {
                    return _instCalConst;
                }
            }
            /// <summary>
            /// Hydrodynamic radius of the peak in nm
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 10)]
            public double peakRadius_nm
            {
                get
                {
                    return _peakRadius_nm;
                }
            }
            /// <summary>
            /// Fraction of scatter from the peak (0 .. 1 as opposed to 0 .. 100)
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 11)]
            public double peakFraction
            {
                get
                {
                    return _peakFraction;
                }
            }
            /// <summary>
            /// Returns the stored array itself, so a caller can change its elements through this
            /// property and thereby change the record.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 12)]
            public double[] distributionR
            {
                get
                {
                    return _distributionR;
                }
            }
            /// <summary>
            /// Returns the stored array itself, so element writes through this property alter the
            /// record in place.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 13)]
            public double[] distributionValue
            {
                get
                {
                    return _distributionValue;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 14)]
            public int distStart
            {
                get
                {
                    return _distStart;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 15)]
            public int distEnd
            {
                get
                {
                    return _distEnd;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 16)]
            public double confidenceAlpha
            {
                get
                {
                    return _confidenceAlpha;
                }
            }

            /// <summary>
            /// Create new CalcParticleConcentrationFromDistributionMieSphereInput
            /// </summary>
            /// <param name="rawIntensity">Intensity in photon counts per second</param>
            /// <param name="normIntensity">Normalised intensity in photon counts per second</param>
            /// <param name="solventOffsetIntensity">Intensity of the solvent</param>
            /// <param name="solventRI">Refractive index of the solvent</param>
            /// <param name="sampleRealRI">Real component of the refractive index of the sample</param>
            /// <param name="sampleImaginaryRI">Imaginary component of the refractive index of the sample</param>
            /// <param name="wavelength_nm">Wavelength of the instrument in nm</param>
            /// <param name="scatteringAngle">Scattering angle in degrees</param>
            /// <param name="instCalConst">Instrument calibration constant</param>
            /// <param name="peakRadius_nm">Hydrodynamic radius of the peak in nm</param>
            /// <param name="peakFraction">Fraction of scatter from the peak (0 .. 1 as opposed to 0 .. 100)</param>
            public CalcParticleConcentrationFromDistributionMieSphereInput(double rawIntensity, double normIntensity, double intensityLimit, double solventOffsetIntensity, double solventRI, double sampleRealRI, double sampleImaginaryRI, double wavelength_nm, double scatteringAngle, double instCalConst, double peakRadius_nm, double peakFraction, double[] distributionR, double[] distributionValue, int distStart, int distEnd, double confidenceAlpha)
            {
                // Stores parameters in the order given, with intensityLimit third. The arrays are
                // kept as references and nothing is validated, so null arrays or out-of-range
                // indices show up only in the wrapper or the native call.
                this._rawIntensity = rawIntensity;
                this._normIntensity = normIntensity;
                this._intensityLimit = intensityLimit;
                this._solventOffsetIntensity = solventOffsetIntensity;
                this._solventRI = solventRI;
                this._sampleRealRI = sampleRealRI;
                this._sampleImaginaryRI = sampleImaginaryRI;
                this._wavelength_nm = wavelength_nm;
                this._scatteringAngle = scatteringAngle;
                this._instCalConst = instCalConst;
                this._peakRadius_nm = peakRadius_nm;
                this._peakFraction = peakFraction;
                this._distributionR = distributionR;
                this._distributionValue = distributionValue;
                this._distStart = distStart;
                this._distEnd = distEnd;
                this._confidenceAlpha = confidenceAlpha;
            }

            /// <summary>
            /// Same %+A structured formatting as the single-radius record, here including the two
            /// arrays and the two integer indices.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CalcParticleConcentrationFromDistributionMieSphereInput, string>>(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<CalcParticleConcentrationFromDistributionMieSphereInput, string>, Unit, string, string, CalcParticleConcentrationFromDistributionMieSphereInput>("%+A")).Invoke(this);
            }

            public int CompareTo(CalcParticleConcentrationFromDistributionMieSphereInput obj)
            {
                return CompareTo(obj, LanguagePrimitives.GenericComparer);
            }

            public int CompareTo(object obj)
            {
                return CompareTo((CalcParticleConcentrationFromDistributionMieSphereInput)obj);
            }

            /// <summary>
            /// Ordering runs through all seventeen fields in declaration order: doubles through
            /// CompareFloat, arrays through F# generic comparison with comp, and the two ints
            /// directly. For example, records that are identical except for distStart 3 against 5
            /// give -1. A null other makes this record compare greater.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                var other = (CalcParticleConcentrationFromDistributionMieSphereInput)obj;
                if (other == null)
                    return 1;

                int result = CompareFloat(comp, this._rawIntensity, other._rawIntensity);
                if (result != 0) return result;
                result = CompareFloat(comp, this._normIntensity, other._normIntensity);
                if (result != 0) return result;
                result = CompareFloat(comp, this._intensityLimit, other._intensityLimit);
                if (result != 0) return result;
                result = CompareFloat(comp, this._solventOffsetIntensity, other._solventOffsetIntensity);
                if (result != 0) return result;
                result = CompareFloat(comp, this._solventRI, other._solventRI);
                if (result != 0) return result;
                result = CompareFloat(comp, this._sampleRealRI, other._sampleRealRI);
                if (result != 0) return result;
                result = CompareFloat(comp, this._sampleImaginaryRI, other._sampleImaginaryRI);
                if (result != 0) return result;
                result = CompareFloat(comp, this._wavelength_nm, other._wavelength_nm);
                if (result != 0) return result;
                result = CompareFloat(comp, this._scatteringAngle, other._scatteringAngle);
                if (result != 0) return result;
                result = CompareFloat(comp, this._instCalConst, other._instCalConst);
                if (result != 0) return result;
                result = CompareFloat(comp, this._peakRadius_nm, other._peakRadius_nm);
                if (result != 0) return result;
                result = CompareFloat(comp, this._peakFraction, other._peakFraction);
                if (result != 0) return result;
                // Arrays are compared by content through the F# generic comparison, not by
                // reference. Two distinct arrays with the same elements therefore tie here.
                result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double[]>(comp, this._distributionR, other._distributionR);
                if (result != 0) return result;
                result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double[]>(comp, this._distributionValue, other._distributionValue);
                if (result != 0) return result;
                // Plain int comparison; the comparer is not needed because ints have no NaN case.
                result = (this._distStart < other._distStart) ? -1 : ((this._distStart > other._distStart) ? 1 : 0);
                if (result != 0) return result;
                result = (this._distEnd < other._distEnd) ? -1 : ((this._distEnd > other._distEnd) ? 1 : 0);
                if (result != 0) return result;
                return CompareFloat(comp, this._confidenceAlpha, other._confidenceAlpha);
            }

            /// <summary>
            /// Same fold as the single-radius record, walking from confidenceAlpha back to
            /// rawIntensity. distEnd and distStart enter as their raw int values rather than hashed
            /// values, and each array contributes a content-based hash through F# generic hashing
            /// with comp.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int num = 0;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._confidenceAlpha) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (this._distEnd + ((num << 6) + (num >> 2)));
                // distStart is folded after distEnd because the fold walks the fields in reverse
                // declaration order.
                num = -1640531527 + (this._distStart + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double[]>(comp, this._distributionValue) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double[]>(comp, this._distributionR) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._peakFraction) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._peakRadius_nm) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._instCalConst) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._scatteringAngle) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._wavelength_nm) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._sampleImaginaryRI) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._sampleRealRI) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._solventRI) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._solventOffsetIntensity) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._intensityLimit) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._normIntensity) + ((num << 6) + (num >> 2)));
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._rawIntensity) + ((num << 6) + (num >> 2)));
            }

            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Doubles use == and so reject NaN fields, while the two arrays go through F# generic
            /// equality with comp, element by element. A null obj or another type gives false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                var other = obj as CalcParticleConcentrationFromDistributionMieSphereInput;
                if (other == null)
                    return false;

                return this._rawIntensity == other._rawIntensity
                    && this._normIntensity == other._normIntensity
                    && this._intensityLimit == other._intensityLimit
                    && this._solventOffsetIntensity == other._solventOffsetIntensity
                    && this._solventRI == other._solventRI
                    && this._sampleRealRI == other._sampleRealRI
                    && this._sampleImaginaryRI == other._sampleImaginaryRI
                    && this._wavelength_nm == other._wavelength_nm
                    && this._scatteringAngle == other._scatteringAngle
                    && this._instCalConst == other._instCalConst
                    && this._peakRadius_nm == other._peakRadius_nm
                    && this._peakFraction == other._peakFraction
                    && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<double[]>(comp, this._distributionR, other._distributionR)
                    && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<double[]>(comp, this._distributionValue, other._distributionValue)
                    && this._distStart == other._distStart
                    && this._distEnd == other._distEnd
                    && this._confidenceAlpha == other._confidenceAlpha;
            }

            /// <summary>
            /// Typed equality: doubles are compared with EqualsER, arrays with
            /// GenericEqualityERIntrinsic, and the two ints with ==. A null argument returns false
            /// instead of throwing.
            /// </summary>
            public bool Equals(CalcParticleConcentrationFromDistributionMieSphereInput obj)
            {
                if (obj == null)
                    return false;

                return EqualsER(_rawIntensity, obj._rawIntensity)
                    && EqualsER(_normIntensity, obj._normIntensity)
                    && EqualsER(_intensityLimit, obj._intensityLimit)
                    && EqualsER(_solventOffsetIntensity, obj._solventOffsetIntensity)
                    && EqualsER(_solventRI, obj._solventRI)
                    && EqualsER(_sampleRealRI, obj._sampleRealRI)
                    && EqualsER(_sampleImaginaryRI, obj._sampleImaginaryRI)
                    && EqualsER(_wavelength_nm, obj._wavelength_nm)
                    && EqualsER(_scatteringAngle, obj._scatteringAngle)
                    && EqualsER(_instCalConst, obj._instCalConst)
                    && EqualsER(_peakRadius_nm, obj._peakRadius_nm)
                    && EqualsER(_peakFraction, obj._peakFraction)
                    && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<double[]>(_distributionR, obj._distributionR)
                    && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<double[]>(_distributionValue, obj._distributionValue)
                    && _distStart == obj._distStart
                    && _distEnd == obj._distEnd
                    && EqualsER(_confidenceAlpha, obj._confidenceAlpha);
            }

            /// <summary>
            /// Uses an as-cast and then the typed Equals, so a null obj or one of a different type
            /// yields false.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                var other = obj as CalcParticleConcentrationFromDistributionMieSphereInput;

                return other != null && Equals(other);
            }
        }

        /// <summary>
        /// Wrapper for the particle concentration with Mie sphere assumption calculation using a distribution
        /// </summary>
        /// <param name="input">Input to the calculation</param>
        /// <returns>Result of the calculation</returns>
        public static FSharpResult<double, string> CalcParticleConcentrationFromDistributionMieSphere(CalcParticleConcentrationFromDistributionMieSphereInput input)
        {
            // This wrapper runs no radius, polydispersity or intensity gate before the native
            // call. The hasResult flag and the sign of the returned value are the only outcomes it
            // checks.
            var results = new Private.ParticleConcCalcResults(0.0, 0);

            // Same scaling as the single-radius wrapper, instCalConst × solventRI^1.983. The
            // native parameter named instCalConst receives this product.
            var heightCorrection = input._instCalConst * Math.Pow(input._solventRI, 1.983);

            // Argument order must match the extern declaration exactly. Each array is converted
            // with removeUnitsFromArray, but its size comes from the stored array's Length, so
            // both arrays must be non-null. distStart and distEnd are cast from int to UInt64
            // here.
            Private.CalcParticleConcentrationFromDistributionMieSphere(
                stripUnits(input._normIntensity),
                stripUnits(input._solventOffsetIntensity), // Offset intensity
                input._solventRI,                          // solventRefIndex
                input._sampleRealRI,                       // sampleRefIndex
                input._sampleImaginaryRI,                  // sampleRefIndexIm
                stripUnits(input._wavelength_nm),          // wavelength 
                stripUnits(input._scatteringAngle),        // scattering angle
                stripUnits(heightCorrection),              // instrument height correction
                stripUnits(input._peakRadius_nm),
                stripUnits(input._peakFraction),
                removeUnitsFromArray(input._distributionR),
                (ulong)input._distributionR.Length,
                removeUnitsFromArray(input._distributionValue),
                (ulong)input._distributionValue.Length,
                (ulong)input._distStart,
                (ulong)input._distEnd,
                input._confidenceAlpha,
                results
                );

            // Result mapping is the same as in the single-radius wrapper: hasResult 0 gives
            // "Calculation failed", a negative value gives "Intensity too low", and anything else,
            // including 0.0 and NaN, is returned as Ok.
            var concValue = addUnits(results.pc);
            switch (results.hasResult)
            {
                case 0: // Something has gone wrong
                    return FSharpResult<double, string>.NewError("Calculation failed");
                default:
                    if (concValue < 0.0)
                        return FSharpResult<double, string>.NewError("Intensity too low");
                    return FSharpResult<double, string>.NewOk(concValue);
            }
        }

        /// <summary>
        /// Groups the native entry points with the result holder they fill. Both externs return
        /// void and take a ParticleConcCalcResults as their last, [Out] parameter, so all output
        /// travels through that object.
        /// </summary>
        internal static class Private
        {
            /// <summary>
            /// Calc particle concentration MIE theory sphere based
            /// </summary>
            /// <param name="sampleIntensity">Sample intensity (minus the buffer intensity)</param>
            /// <param name="solventOffsetIntensity">Solvent intensity from which the sample intensity is subtracted</param>
            /// <param name="solventRI">Dispersant refractive index</param>
            /// <param name="sampleRealRI">Sample real refractive index</param>
            /// <param name="sampleImaginaryRI">Sample imaginary refractive index</param>
            /// <param name="wavelength_nm">Wavelength in nm</param>
            /// <param name="rH_nm">Hydrodynamic radius in nm</param>
            /// <param name="scatteringAngle">Scattering angle</param>
            /// <param name="instCalConst">Instrument calibration constant</param>
            /// <param name="results">Results of the calculation</param>
            [DllImport(@"wtcanalysis.dll", EntryPoint = "CalcParticleConcentrationMieSphere")]
            internal static extern void CalcParticleConcentrationMieSphere(double sampleIntensity, double solventOffsetIntensity, double solventRI, double sampleRealRI, double sampleImaginaryRI, double wavelength_nm, double rH_nm, double scatteringAngle, double instCalConst, [Out] ParticleConcCalcResults results);

            /// <summary>
            /// Distribution variant of the native entry. Each array travels with an explicit UInt64
            /// size because a marshalled double[] reaches native code as a bare pointer with no
            /// length; the wrappers pass each array's own Length.
            /// </summary>
            [DllImport(@"wtcanalysis.dll", EntryPoint = "CalcParticleConcentrationFromDistributionMieSphere")]
            internal static extern void CalcParticleConcentrationFromDistributionMieSphere(
                double sampleIntensity,
                double solventOffsetIntensity,
                double solventRI,
                double sampleRealRI,
                double sampleImaginaryRI,
                double wavelength_nm,
                double scatteringAngle,
                double instCalConst,
                double peakRadius_nm,
                double peakFraction,
                double[] distributionR_nm,
                UInt64 distributionR_nm_size,
                double[] distributionValue_fraction,
                UInt64 distributionValue_fraction_size,
                UInt64 distStart,
                UInt64 distEnd,
                double confidenceAlpha,
                [Out] ParticleConcCalcResults results);
            /// <summary>
            /// The native routine writes its output into this object. Sequential layout fixes the
            /// fields in declaration order, _pc and then _hasResult, so reordering or adding fields
            /// changes the layout that gets written into.
            /// </summary>
            [Serializable]
            [StructLayout(LayoutKind.Sequential)]
            [CLIMutable]
            [CompilationMapping(SourceConstructFlags.RecordType)]
            internal sealed class ParticleConcCalcResults : IEquatable<ParticleConcCalcResults>, IComparable<ParticleConcCalcResults>, IComparable, IStructuralEquatable, IStructuralComparable
            {
                /// <summary>
                /// Concentration value as left by the native call. The wrappers pass it through
                /// addUnits before testing its sign.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double _pc;
                /// <summary>
                /// The wrappers compare this only with 0, so any nonzero value counts as a found
                /// result.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal int _hasResult;

                /// <summary>
                /// Concentration in molL
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0)]
                internal double pc
                {
                    get
                    {
                        return _pc;
                    }
                    // Setters make the record mutable, but both wrappers only read these values
                    // after the native call.
                    set
                    {
                        _pc = value;
                    }
                }
                /// <summary>
                /// 0 - if calc failed to find a result, 1 if a result was found
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 1)]
                internal int hasResult
                {
                    get
                    {
                        return _hasResult;
                    }
                    set
                    {
                        _hasResult = value;
                    }
                }
                /// <summary>
                /// Both wrappers call this with (0.0, 0), so every result object starts in the
                /// not-found state.
                /// </summary>
                internal ParticleConcCalcResults(double pc, int hasResult)
                {
                    this._pc = pc;
                    this._hasResult = hasResult;
                }
                /// <summary>
                /// Leaves _pc at 0.0 and _hasResult at 0, the default values for their field types.
                /// </summary>
                internal ParticleConcCalcResults() { }

                public override string ToString()
                {
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ParticleConcCalcResults, string>>(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<ParticleConcCalcResults, string>, Unit, string, string, ParticleConcCalcResults>("%+A")).Invoke(this);
                }

                public int CompareTo(ParticleConcCalcResults obj)
                {
                    // Delegates with the F# generic comparer; a null argument reaches the overload
                    // that returns 1.
                    return CompareTo(obj, LanguagePrimitives.GenericComparer);
                }

                public int CompareTo(object obj)
                {
                    return CompareTo((ParticleConcCalcResults)obj);
                }

                /// <summary>
                /// Orders by pc first through CompareFloat, then by hasResult as a plain int. For
                /// example, (1.0, 0) against (1.0, 1) gives -1. A null other places this object
                /// after it.
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    var other = (ParticleConcCalcResults)obj;
                    if (other == null)
                        return 1;

                    int result = CompareFloat(comp, this._pc, other._pc);
                    if (result != 0) return result;
                    return (this._hasResult < other._hasResult) ? -1 : ((this._hasResult > other._hasResult) ? 1 : 0);
                }

                /// <summary>
                /// Two-step version of the record hash fold: hasResult enters as its raw int value,
                /// then the hash of pc is mixed in with the same shift-and-constant step.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    int num = 0;
                    num = -1640531527 + (this._hasResult + ((num << 6) + (num >> 2)));
                    return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._pc) + ((num << 6) + (num >> 2)));
                }

                public sealed override int GetHashCode()
                {
                    return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// Uses == on pc, so a NaN concentration never equals itself here. The is-check
                /// rejects null and objects of other types.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    return (obj is ParticleConcCalcResults) && ((this._pc == ((ParticleConcCalcResults)obj)._pc) && this._hasResult == ((ParticleConcCalcResults)obj)._hasResult);
                }

                /// <summary>
                /// Typed equality uses EqualsER on pc, so NaN matches NaN, and == on hasResult. A
                /// null argument gives false.
                /// </summary>
                public bool Equals(ParticleConcCalcResults obj)
                {
                    if (obj != null)
                    {
                        if (EqualsER(_pc, obj._pc))
                        {
                            return _hasResult == obj._hasResult;
                        }

                        return false;
                    }

                    return false;
                }

                /// <summary>
                /// Falls back to the typed Equals after an as-cast, so null or a different type
                /// yields false.
                /// </summary>
                public sealed override bool Equals(object obj)
                {
                    var other = obj as ParticleConcCalcResults;

                    return other != null && Equals(other);
                }
            }
        }
    }
}
