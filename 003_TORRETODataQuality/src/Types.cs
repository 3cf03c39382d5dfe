/*
 * Defines the measurement record that data-quality checks read (Input), the enums that classify
 * instrument, software, measurement and zeta model, and the result record (ViolationInfo) that
 * pairs a Violation code with a Severity, a name and details text. A caller builds an Input by
 * passing all 43 values to its constructor in field order; the fields are only set there and are
 * exposed through read-only properties. Input's structural hash is computed by HashInput, and its
 * equality checks a few leading fields before handing the rest to the Types helpers
 * EqualsInputFromLaserOn and EqualsInputFromForwardMonitor. ViolationInfo supplies its own
 * equality, hashing and a total ordering by result, severity, name, then details. Several of these
 * depend on enum member order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Microsoft.FSharp.Core;

namespace TORRETO.DataQuality {
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static partial class Types {
        /// <summary>
        /// Hashes every Input field into one int. Fields are taken in reverse declaration order,
        /// from elsDetectorSaturated (field 42) back to instrumentModel (field 0), so swapping two
        /// Combine lines changes every hash. The unitVar argument is not read. Equal Inputs must
        /// keep producing equal hashes, so a field added to Input has to be added here as well as
        /// to equality.
        /// </summary>
        internal static int HashInput(IEqualityComparer comp, Input input, Unit unitVar) {
            int hash = 0;
            // Mixes one value into the running hash: the previous hash shifted left 6 and
            // arithmetically right 2, plus the value, plus a fixed constant, with int overflow
            // wrapping. For example, starting from 0 and mixing 1 gives -1640531527 + 1 =
            // -1640531526.
            void Combine(int value) { hash = -1640531527 + (value + ((hash << 6) + (hash >> 2))); }
            // Hashes a double or IntPtr through the F# generic hashing helper with the supplied
            // comparer, so non-int fields contribute a full hash rather than a cast. Int fields
            // skip this and are mixed in directly.
            int HashOf<T>(T value) { return LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<T>(comp, value); }
            // Int flag and count fields go straight into Combine, so a value of 0 still shifts the
            // hash through the constant.
            Combine(input.elsDetectorSaturated);
            // Enums are mixed in by their underlying int, which is their declaration position.
            // Reordering ZetaModel, MeasurementType, Software or InstrumentModel members therefore
            // changes hashes.
            Combine((int)input.zetaModel);
            Combine(HashOf(input.elsAvgWidth));
            Combine(input.isConstCurrentEField);
            Combine(HashOf(input.lowConductivityThreshold));
            Combine(HashOf(input.conductivity));
            Combine(input.cuvetteId);
            Combine(HashOf(input.elsMeasuredVoltage));
            Combine(HashOf(input.elsAvgAmplitude));
            Combine(HashOf(input.elsAvgShift));
            Combine(input.elsNumUnmarkedReadings);
            Combine(input.attenuationFailed);
            Combine(input.normSlsIntensityOk);
            Combine(input.haveTurbidityCalibration);
            Combine(input.solventOffset);
            Combine(input.calibrationConstant);
            Combine(HashOf(input.bimodalSosError));
            Combine(input.numSlsIntensityFluctuations);
            // Only the pointer value is hashed, not the data it addresses. Two Inputs holding
            // identical fluctuation data at different addresses hash differently.
            Combine(HashOf(input.slsIntensityFluctuationsPtr));
            Combine(input.mwsNegative);
            Combine(input.manuallyCanceled);
            Combine(input.completeMeasurement);
            Combine(input.numPalsReadings);
            Combine(input.numAcqs);
            Combine(input.allAcqsMarked);
            Combine((int)input.measType);
            Combine(HashOf(input.normCountRate));
            Combine(HashOf(input.rh));
            Combine(HashOf(input.forwardMonitorPALS));
            Combine(HashOf(input.sosError));
            Combine(HashOf(input.slsIntensity));
            Combine(HashOf(input.polydispersity));
            Combine(HashOf(input.countRate));
            Combine(HashOf(input.acfAmplitude));
            Combine(HashOf(input.acfBaseline));
            Combine(HashOf(input.forwardMonitor));
            Combine(HashOf(input.laserPower));
            Combine(input.cuvetteIsDisposable);
            Combine(input.cuvetteDetected);
            Combine(input.lowlaserMode);
            Combine(input.laserOn);
            Combine((int)input.software);
            Combine((int)input.instrumentModel);
            // The result depends only on field values and the comparer, and is recomputed on every
            // call rather than cached.
            return hash;
        }

        /// <summary>
        /// Members take values 0 to 6 in the order listed (NanoStar = 0, ZetaStar = 6). Those ints
        /// feed HashInput, so appending is the order-preserving way to add a model.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
        public enum InstrumentModel {
            NanoStar,
            NanoStar2,
            WPR1,
            WPR2,
            WPR3,
            Mobius,
            ZetaStar
        }

        /// <summary>
        /// Values run 0 to 6 in listed order, with None = 6. The int value is mixed into Input's
        /// hash, so inserting a member before None shifts the hashes of every later type.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
        public enum MeasurementType {
            MolarMassAndSize,
            ParticleConcentrationAndSize,
            SizeOnly,
            ElsAndSize,
            ElsAndParticleConcentration,
            MolarMassAndParticleConcentration,
            None
        }

        /// <summary>
        /// DYNAMICS = 0, DYNAMO = 1. Equals(Input) compares this field second, before the rest of
        /// the record.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
        public enum Software { DYNAMICS, DYNAMO }

        /// <summary>
        /// Smoluchowski = 0, Huckel = 1, Henry = 2. Input holds this as field 41, and it is the
        /// second value mixed into HashInput.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
        public enum ZetaModel { Smoluchowski, Huckel, Henry }

        /// <summary>
        /// Immutable record of one measurement's readings and status flags. Sequential layout keeps
        /// the fields in declaration order, which matters wherever the type is marshaled, and it
        /// carries a native pointer field. Many yes/no style values are held as int rather than
        /// bool. The type has equality and hashing but no ordering, so Inputs cannot be sorted with
        /// the default comparer.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential)]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public sealed class Input : global::System.IEquatable<Input>, global::System.Collections.IStructuralEquatable {
             
            /// <summary>
            /// Backing fields are internal, so code in the same assembly could write them. Within
            /// this file, they are assigned only in the constructor.
            /// </summary>
            internal InstrumentModel _instrumentModel;

            /// <summary>
            /// The number in each CompilationMapping attribute is the field's position, running 0
            /// to 42. It matches the constructor parameter order and the order ToString prints. A
            /// new field needs the next index, a constructor parameter, a HashInput entry and a
            /// place in equality.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public InstrumentModel instrumentModel { get { return this._instrumentModel; } }

            internal Software _software;

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public Software software { get { return this._software; } }

            internal int _laserOn;

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public int laserOn { get { return this._laserOn; } }

            internal int _lowlaserMode;

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public int lowlaserMode { get { return this._lowlaserMode; } }

            internal int _cuvetteDetected;

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public int cuvetteDetected { get { return this._cuvetteDetected; } }

            internal int _cuvetteIsDisposable;

            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public int cuvetteIsDisposable { get { return this._cuvetteIsDisposable; } }

            internal double _laserPower;

            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public double laserPower { get { return this._laserPower; } }

            internal double _forwardMonitor;

            [CompilationMapping(SourceConstructFlags.Field, 7)]
            public double forwardMonitor { get { return this._forwardMonitor; } }

            internal double _acfBaseline;

            [CompilationMapping(SourceConstructFlags.Field, 8)]
            public double acfBaseline { get { return this._acfBaseline; } }

            internal double _acfAmplitude;

            [CompilationMapping(SourceConstructFlags.Field, 9)]
            public double acfAmplitude { get { return this._acfAmplitude; } }

            internal double _countRate;

            [CompilationMapping(SourceConstructFlags.Field, 10)]
            public double countRate { get { return this._countRate; } }

            internal double _polydispersity;

            [CompilationMapping(SourceConstructFlags.Field, 11)]
            public double polydispersity { get { return this._polydispersity; } }

            internal double _slsIntensity;

            [CompilationMapping(SourceConstructFlags.Field, 12)]
            public double slsIntensity { get { return this._slsIntensity; } }

            internal double _sosError;

            [CompilationMapping(SourceConstructFlags.Field, 13)]
            public double sosError { get { return this._sosError; } }

            internal double _forwardMonitorPALS;

            [CompilationMapping(SourceConstructFlags.Field, 14)]
            public double forwardMonitorPALS { get { return this._forwardMonitorPALS; } }

            internal double _rh;

            [CompilationMapping(SourceConstructFlags.Field, 15)]
            public double rh { get { return this._rh; } }

            internal double _normCountRate;

            [CompilationMapping(SourceConstructFlags.Field, 16)]
            public double normCountRate { get { return this._normCountRate; } }

            /// <summary>
            /// Field 17. Its int value is mixed into the hash like the other enum fields.
            /// </summary>
            internal MeasurementType _measType;

            [CompilationMapping(SourceConstructFlags.Field, 17)]
            public MeasurementType measType { get { return this._measType; } }

            internal int _allAcqsMarked;

            [CompilationMapping(SourceConstructFlags.Field, 18)]
            public int allAcqsMarked { get { return this._allAcqsMarked; } }

            internal int _numAcqs;

            [CompilationMapping(SourceConstructFlags.Field, 19)]
            public int numAcqs { get { return this._numAcqs; } }

            internal int _numPalsReadings;

            [CompilationMapping(SourceConstructFlags.Field, 20)]
            public int numPalsReadings { get { return this._numPalsReadings; } }

            internal int _completeMeasurement;

            [CompilationMapping(SourceConstructFlags.Field, 21)]
            public int completeMeasurement { get { return this._completeMeasurement; } }

            internal int _manuallyCanceled;

            [CompilationMapping(SourceConstructFlags.Field, 22)]
            public int manuallyCanceled { get { return this._manuallyCanceled; } }

            internal int _mwsNegative;

            [CompilationMapping(SourceConstructFlags.Field, 23)]
            public int mwsNegative { get { return this._mwsNegative; } }

            /// <summary>
            /// Stores only an address, paired with numSlsIntensityFluctuations as its element
            /// count. The record does not own or copy the memory, so whoever supplies the pointer
            /// must keep it valid while checks read it.
            /// </summary>
            internal IntPtr _slsIntensityFluctuationsPtr;

            [CompilationMapping(SourceConstructFlags.Field, 24)]
            public IntPtr slsIntensityFluctuationsPtr { get { return this._slsIntensityFluctuationsPtr; } }

            /// <summary>
            /// Count of entries behind slsIntensityFluctuationsPtr. Nothing here checks it against
            /// the pointer, so zero with a non-zero pointer, or the reverse, is stored as given.
            /// </summary>
            internal int _numSlsIntensityFluctuations;

            [CompilationMapping(SourceConstructFlags.Field, 25)]
            public int numSlsIntensityFluctuations { get { return this._numSlsIntensityFluctuations; } }

            internal double _bimodalSosError;

            [CompilationMapping(SourceConstructFlags.Field, 26)]
            public double bimodalSosError { get { return this._bimodalSosError; } }

            internal int _calibrationConstant;

            [CompilationMapping(SourceConstructFlags.Field, 27)]
            public int calibrationConstant { get { return this._calibrationConstant; } }

            internal int _solventOffset;

            [CompilationMapping(SourceConstructFlags.Field, 28)]
            public int solventOffset { get { return this._solventOffset; } }

            internal int _haveTurbidityCalibration;

            [CompilationMapping(SourceConstructFlags.Field, 29)]
            public int haveTurbidityCalibration { get { return this._haveTurbidityCalibration; } }

            internal int _normSlsIntensityOk;

            [CompilationMapping(SourceConstructFlags.Field, 30)]
            public int normSlsIntensityOk { get { return this._normSlsIntensityOk; } }

            internal int _attenuationFailed;

            [CompilationMapping(SourceConstructFlags.Field, 31)]
            public int attenuationFailed { get { return this._attenuationFailed; } }

            internal int _elsNumUnmarkedReadings;

            [CompilationMapping(SourceConstructFlags.Field, 32)]
            public int elsNumUnmarkedReadings { get { return this._elsNumUnmarkedReadings; } }

            internal double _elsAvgShift;

            [CompilationMapping(SourceConstructFlags.Field, 33)]
            public double elsAvgShift { get { return this._elsAvgShift; } }

            internal double _elsAvgAmplitude;

            [CompilationMapping(SourceConstructFlags.Field, 34)]
            public double elsAvgAmplitude { get { return this._elsAvgAmplitude; } }

            internal double _elsMeasuredVoltage;

            [CompilationMapping(SourceConstructFlags.Field, 35)]
            public double elsMeasuredVoltage { get { return this._elsMeasuredVoltage; } }

            internal int _cuvetteId;

            [CompilationMapping(SourceConstructFlags.Field, 36)]
            public int cuvetteId { get { return this._cuvetteId; } }

            internal double _conductivity;

            [CompilationMapping(SourceConstructFlags.Field, 37)]
            public double conductivity { get { return this._conductivity; } }

            internal double _lowConductivityThreshold;

            [CompilationMapping(SourceConstructFlags.Field, 38)]
            public double lowConductivityThreshold { get { return this._lowConductivityThreshold; } }

            internal int _isConstCurrentEField;

            [CompilationMapping(SourceConstructFlags.Field, 39)]
            public int isConstCurrentEField { get { return this._isConstCurrentEField; } }

            internal double _elsAvgWidth;

            [CompilationMapping(SourceConstructFlags.Field, 40)]
            public double elsAvgWidth { get { return this._elsAvgWidth; } }

            internal ZetaModel _zetaModel;

            [CompilationMapping(SourceConstructFlags.Field, 41)]
            public ZetaModel zetaModel { get { return this._zetaModel; } }

            /// <summary>
            /// Last field (index 42), and the first value HashInput combines.
            /// </summary>
            internal int _elsDetectorSaturated;

            [CompilationMapping(SourceConstructFlags.Field, 42)]
            public int elsDetectorSaturated { get { return this._elsDetectorSaturated; } }

            /// <summary>
            /// Takes every field positionally in index order 0 to 42. Many adjacent parameters
            /// share a type (runs of int and double), so swapping two arguments at a call site
            /// compiles silently. Nothing is validated or range-checked; NaN, negative counts and a
            /// zero pointer are all stored unchanged.
            /// </summary>
            public Input(InstrumentModel instrumentModel, Software software, int laserOn, int lowlaserMode, int cuvetteDetected, int cuvetteIsDisposable, double laserPower, double forwardMonitor, double acfBaseline, double acfAmplitude, double countRate, double polydispersity, double slsIntensity, double sosError, double forwardMonitorPALS, double rh, double normCountRate, MeasurementType measType, int allAcqsMarked, int numAcqs, int numPalsReadings, int completeMeasurement, int manuallyCanceled, int mwsNegative, IntPtr slsIntensityFluctuationsPtr, int numSlsIntensityFluctuations, double bimodalSosError, int calibrationConstant, int solventOffset, int haveTurbidityCalibration, int normSlsIntensityOk, int attenuationFailed, int elsNumUnmarkedReadings, double elsAvgShift, double elsAvgAmplitude, double elsMeasuredVoltage, int cuvetteId, double conductivity, double lowConductivityThreshold, int isConstCurrentEField, double elsAvgWidth, ZetaModel zetaModel, int elsDetectorSaturated) {
                this._instrumentModel = instrumentModel;
                this._software = software;
                this._laserOn = laserOn;
                this._lowlaserMode = lowlaserMode;
                this._cuvetteDetected = cuvetteDetected;
                this._cuvetteIsDisposable = cuvetteIsDisposable;
                this._laserPower = laserPower;
                this._forwardMonitor = forwardMonitor;
                this._acfBaseline = acfBaseline;
                this._acfAmplitude = acfAmplitude;
                this._countRate = countRate;
                this._polydispersity = polydispersity;
                this._slsIntensity = slsIntensity;
                this._sosError = sosError;
                this._forwardMonitorPALS = forwardMonitorPALS;
                this._rh = rh;
                this._normCountRate = normCountRate;
                this._measType = measType;
                this._allAcqsMarked = allAcqsMarked;
                this._numAcqs = numAcqs;
                this._numPalsReadings = numPalsReadings;
                this._completeMeasurement = completeMeasurement;
                this._manuallyCanceled = manuallyCanceled;
                this._mwsNegative = mwsNegative;
                this._slsIntensityFluctuationsPtr = slsIntensityFluctuationsPtr;
                this._numSlsIntensityFluctuations = numSlsIntensityFluctuations;
                this._bimodalSosError = bimodalSosError;
                this._calibrationConstant = calibrationConstant;
                this._solventOffset = solventOffset;
                this._haveTurbidityCalibration = haveTurbidityCalibration;
                this._normSlsIntensityOk = normSlsIntensityOk;
                this._attenuationFailed = attenuationFailed;
                this._elsNumUnmarkedReadings = elsNumUnmarkedReadings;
                this._elsAvgShift = elsAvgShift;
                this._elsAvgAmplitude = elsAvgAmplitude;
                this._elsMeasuredVoltage = elsMeasuredVoltage;
                this._cuvetteId = cuvetteId;
                this._conductivity = conductivity;
                this._lowConductivityThreshold = lowConductivityThreshold;
                this._isConstCurrentEField = isConstCurrentEField;
                this._elsAvgWidth = elsAvgWidth;
                this._zetaModel = zetaModel;
                this._elsDetectorSaturated = elsDetectorSaturated;
            }

            /// <summary>
            /// Formats with the F# "%+A" structured printer, which writes the record's field names
            /// and values. This is costly for a 43-field record, so it suits diagnostics rather
            /// than hot paths.
            /// </summary>
            public override string ToString() { return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Input, string>>(new PrintfFormat<FSharpFunc<Input, string>, Unit, string, string, Input>("%+A")).Invoke(this); }

            /// <summary>
            /// Structural hash using the given comparer for the double and IntPtr fields. The null
            /// branch returns 0 so a null record has a defined hash.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) {
                var this_ = this;
                if (this_ == null) {
                    return 0;
                }
                else {
                    // All field mixing happens in HashInput; Unit is passed as null because
                    // HashInput takes but ignores that argument.
                    return Types.HashInput(comp, this_, (Unit)null);
                }
            }

            /// <summary>
            /// Default hash uses the F# generic equality comparer, so the plain hash agrees with
            /// plain Equals for the double fields.
            /// </summary>
            public override int GetHashCode() { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }

            /// <summary>
            /// Structural equality with an explicit comparer. It compares the seven leading fields
            /// in declaration order and stops at the first difference, then defers the rest. Any
            /// non-Input argument, including null, yields false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp) {
                var this_ = this;
                if (this_ == null) {
                    return (object)obj == null;
                }
                else {
                    // An "as" cast is used so a different runtime type gives null and falls to the
                    // final false, instead of throwing.
                    var tupledArg = obj as Input;
                    Input other = tupledArg;
                    if (tupledArg != null) {
                        if (this_.instrumentModel == other.instrumentModel) {
                            if (this_.software == other.software) {
                                if (this_.laserOn == other.laserOn) {
                                    if (this_.lowlaserMode == other.lowlaserMode) {
                                        if (this_.cuvetteDetected == other.cuvetteDetected) {
                                            if (this_.cuvetteIsDisposable == other.cuvetteIsDisposable) {
                                                // Doubles are compared with ==, so a NaN laserPower
                                                // never matches, even against the same instance.
                                                // Meanwhile 0.0 and -0.0 do match.
                                                if (this_.laserPower == other.laserPower) {
                                                    // From forwardMonitor onward, the outcome comes from
                                                    // Types.EqualsInputFromForwardMonitor with the same
                                                    // comparer.
                                                    return Types.EqualsInputFromForwardMonitor(this_, other, comp, (Unit)null);
                                                }
                                                else {
                                                    return false;
                                                }
                                            }
                                            else {
                                                return false;
                                            }
                                        }
                                        else {
                                            return false;
                                        }
                                    }
                                    else {
                                        return false;
                                    }
                                }
                                else {
                                    return false;
                                }
                            }
                            else {
                                return false;
                            }
                        }
                        else {
                            return false;
                        }
                    }
                    else {
                        return false;
                    }
                }
            }

            /// <summary>
            /// Typed equality used by Equals(object). Only instrumentModel and software are checked
            /// here, cheapest discriminators first; a null argument gives false.
            /// </summary>
            public bool Equals(Input obj) {
                var this_ = this;
                if (this_ == null) {
                    return (object)obj == null;
                }
                else {
                    Input x = (Input)obj;
                    if ((Input)obj != null) {
                        if (this_.instrumentModel == x.instrumentModel) {
                            if (this_.software == x.software) {
                                // Hands the remaining fields, from laserOn on, to
                                // Types.EqualsInputFromLaserOn. A null comparer is passed, unlike
                                // the IEqualityComparer overload, which passes its own.
                                return Types.EqualsInputFromLaserOn(this_, x, null);
                            }
                            else {
                                return false;
                            }
                        }
                        else {
                            return false;
                        }
                    }
                    else {
                        return false;
                    }
                }
            }

            /// <summary>
            /// Routes every object comparison through Equals(Input), so both equality entry points
            /// agree. A non-Input or null argument gives false rather than throwing.
            /// </summary>
            public override bool Equals(object obj) {
                var tupledArg = obj as Input;
                if (tupledArg != null) {
                    Input other = tupledArg;
                    return Equals(other);
                }
                else {
                    return false;
                }
            }
        }

        /// <summary>
        /// Caution = 0, Error = 1, NotApplicable = 2. ViolationInfo sorts by this int after the
        /// violation code, so for the same code a Caution entry orders before an Error entry.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
        public enum Severity {
            Caution,
            Error,
            NotApplicable
        }
        /// <summary>
        /// Violation codes, numbered 0 to 33 in listed order. That number is the primary sort key
        /// of ViolationInfo and part of its hash. Inserting a member anywhere but the end reorders
        /// sorted results and changes hashes for every later code.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
        public enum Violation {
            ForwardMonitorTooLow,
            ForwardMonitorLow,
            AcfBaselineHigh,
            AcfAmplitudeTooHigh,
            AcfAmplitudeTooLow,
            MwsNegative,
            CountRateTooHighMobius,
            PolydispersityHigh,
            IntensityTooHigh,
            CumulantsFitErrorHigh,
            ForwardMonitorTooLowPALS,
            ForwardMonitorLowPALS,
            NoParticlesDetected,
            CannotCalculateMWs,
            CannotCalculateParticleConc,
            CountRateHigh,
            CountRateTooLow,
            CountRateLow,
            RhTooLarge,
            AllAcqsMarked,
            CountRateTooHighDpnWpr,
            IncompleteMeasurement,
            IntensityFluctuationTooHigh,
            CountRateTooHighNG,
            BimodalFitErrorHigh,
            IntensityTooHighTurbidity,
            MwsNotCalculatable,
            UnmarkedElsReadingsTooLow,
            DopplerShiftTooLow,
            ConductivityTooLow,
            CurrentAmplitudeTooHigh,
            ElsAmplitudeTooLow,
            DlsFailedNoRh,
            ElsDetectorSaturated
        }
        /// <summary>
        /// One reported data-quality finding. It is immutable after construction, compares
        /// structurally on all four fields, and orders by result, then severity, then name and
        /// details by ordinal string comparison.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public sealed class ViolationInfo : global::System.IEquatable<ViolationInfo>, global::System.Collections.IStructuralEquatable, global::System.IComparable<ViolationInfo>, global::System.IComparable, global::System.Collections.IStructuralComparable {
            
            internal Violation _result;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public Violation result { get { return this._result; } }

            internal Severity _severity;

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public Severity severity { get { return this._severity; } }

            /// <summary>
            /// Display name; it may be null, which hashing maps to 0 and ordinal comparison sorts
            /// before any non-null string.
            /// </summary>
            internal string _name;

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public string name { get { return this._name; } }

            /// <summary>
            /// Free-text details; the last tie-breaker in ordering and the first field mixed into
            /// the hash.
            /// </summary>
            internal string _details;

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public string details { get { return this._details; } }

            /// <summary>
            /// Stores the four values as given; null strings are accepted and handled by equality,
            /// hashing and comparison.
            /// </summary>
            public ViolationInfo(Violation result, Severity severity, string name, string details) {
                this._result = result;
                this._severity = severity;
                this._name = name;
                this._details = details;
            }

            /// <summary>
            /// Uses the F# "%+A" printer, which includes field names.
            /// </summary>
            public override string ToString() { return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ViolationInfo, string>>(new PrintfFormat<FSharpFunc<ViolationInfo, string>, Unit, string, string, ViolationInfo>("%+A")).Invoke(this); }

            /// <summary>
            /// Lexicographic ordering. The result codes are compared first and give -1, 0 or 1. For
            /// example, CountRateHigh (15) against CountRateLow (17) returns -1 whatever the
            /// severities. Only on equal codes does severity decide, then name, then details.
            /// </summary>
            public int CompareTo(ViolationInfo obj) {
                var this_ = this;
                // A null left side sorts before any non-null record and equals a null right side,
                // keeping the ordering total.
                if (this_ == null)
                {
                    if (obj == null)
                    {
                        return 0;
                    }
                    else {
                        return -1;
                    }
                }
                else {
                    if ((ViolationInfo)obj == null) {
                        return 1;
                    }
                    else {
                        Violation result = this_.result;
                        Violation result_ = obj.result;
                        int num;
                        // The two boolean tests give 1 when greater and -1 when less, so the
                        // result avoids subtraction and cannot overflow.
                        num = ((int)result > (int)result_ ? 1 : 0) - ((int)result < (int)result_ ? 1 : 0);
                        if (num < 0) {
                            return num;
                        }
                        else {
                            if (num > 0) {
                                return num;
                            }
                            else {
                                int output;
                                Severity severity = this_.severity;
                                Severity severity_ = obj.severity;
                                // Same sign-only comparison on Severity; equal codes with Caution
                                // against Error give -1.
                                output = ((int)severity > (int)severity_ ? 1 : 0) - ((int)severity < (int)severity_ ? 1 : 0);
                                if (output < 0) {
                                    return output;
                                }
                                else {
                                    if (output > 0) {
                                        return output;
                                    }
                                    else {
                                        // Ordinal comparison looks at char codes only, so case and
                                        // culture matter: "Zeta" sorts before "alpha". Its return
                                        // value may be any negative or positive int, not just ±1.
                                        int num_1 = string.CompareOrdinal((string)this_.name, obj.name);
                                        if (num_1 < 0) {
                                            return num_1;
                                        }
                                        else {
                                            if (num_1 > 0) {
                                                return num_1;
                                            }
                                            else {
                                                // With code, severity and name all equal, details
                                                // alone decides. A zero here means the two records
                                                // also satisfy Equals, since both use ordinal string
                                                // rules.
                                                return string.CompareOrdinal((string)this_.details, (string)obj.details);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// The cast throws InvalidCastException for a non-ViolationInfo argument; a null
            /// argument reaches the typed overload and returns 1.
            /// </summary>
            public int CompareTo(object obj) { return CompareTo((Types.ViolationInfo)obj); }

            /// <summary>
            /// Same ordering as CompareTo(ViolationInfo); the comparer argument is not used, so a
            /// custom IComparer has no effect on the strings.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) {
                var this_ = this;
                // The cast runs before the null checks, so a wrong-typed argument throws here,
                // while null passes through as a null reference.
                ViolationInfo other = (ViolationInfo)obj;
                if (this_ == null) {
                    if ((ViolationInfo)obj == null) {
                        return 0;
                    }
                    else {
                        return -1;
                    }
                }
                else {
                    if ((ViolationInfo)obj == null) {
                        return 1;
                    }
                    else {
                        int num;
                        Violation result = this_.result;
                        Violation result_ = other.result;
                        num = ((int)result > (int)result_ ? 1 : 0) - ((int)result < (int)result_ ? 1 : 0);
                        if (num < 0) {
                            return num;
                        }
                        else {
                            if (num > 0) {
                                return num;
                            }
                            else {
                                int num_1;
                                Severity severity = this_.severity;
                                Severity severity_ = other.severity;
                                num_1 = ((int)severity > (int)severity_ ? 1 : 0) - ((int)severity < (int)severity_ ? 1 : 0);
                                if (num_1 < 0) {
                                    return num_1;
                                }
                                else {
                                    if (num_1 > 0) {
                                        return num_1;
                                    }
                                    else {
                                        int num_2 = string.CompareOrdinal((string)this_.name, other.name);
                                        if (num_2 < 0) {
                                            return num_2;
                                        }
                                        else {
                                            if (num_2 > 0) {
                                                return num_2;
                                            }
                                            else {
                                                return string.CompareOrdinal((string)this_.details, (string)other.details);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Mixes details, name, severity and result in that order, with the same
            /// shift-and-constant step as Input. The comparer is not used. A null string
            /// contributes 0, so null and empty strings usually hash differently; the value is only
            /// as stable across processes as string.GetHashCode.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) {
                var this_ = this;
                if (this_ == null)
                {
                    return 0;
                }
                else
                {
                    int num = 0;
                    int num_1 = -1640531527;
                    string details = this_.details;
                    int num_2;
                    // Null details must not be dereferenced; 0 is used instead. For example,
                    // details null with the hash starting at 0 gives -1640531527 after the first
                    // mix.
                    if (details == null)
                    {
                        num_2 = 0;
                    }
                    else
                    {
                        num_2 = ((object)details).GetHashCode();
                    }
                    // Each step folds the previous hash in with <<6 and >>2, so the same four
                    // values in a different field order give a different hash.
                    num = num_1 + (num_2 + (num << 6) + (num >> 2));
                    int num_3 = -1640531527;
                    details = this_.name;
                    int num_4;
                    if (details == null)
                    {
                        num_4 = 0;
                    }
                    else
                    {
                        num_4 = ((object)details).GetHashCode();
                    }
                    num = num_3 + (num_4 + (num << 6) + (num >> 2));
                    // Enum fields are mixed in by their underlying int, so reordering Severity or
                    // Violation members changes hashes.
                    num = -1640531527 + ((int)this_.severity + (num << 6) + (num >> 2));
                    num = -1640531527 + ((int)this_.result + (num << 6) + (num >> 2));
                    return num;
                }
            }

            /// <summary>
            /// Default hash delegates to the comparer overload; because that overload ignores its
            /// comparer, the result is the same either way.
            /// </summary>
            public override int GetHashCode() { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }

            /// <summary>
            /// Equality on all four fields, checked in sort-key order. A non-ViolationInfo or null
            /// argument yields false instead of throwing.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp) {
                var this_ = this;
                if (this_ == null)
                {
                    return (object)obj == null;
                }
                else
                {
                    var tupledArg = obj as ViolationInfo;
                    ViolationInfo other = tupledArg;
                    if (tupledArg != null)
                    {
                        if (this_.result == other.result)
                        {
                            if (this_.severity == other.severity)
                            {
                                // Static string.Equals is ordinal and treats two nulls as equal,
                                // which matches CompareOrdinal returning 0. This keeps Equals and
                                // CompareTo consistent.
                                if (string.Equals(this_.name, other.name))
                                {
                                    return string.Equals(this_.details, other.details);
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            /// <summary>
            /// Typed equality with the same four checks as the comparer overload, so either entry
            /// point gives the same answer for the same pair.
            /// </summary>
            public bool Equals(ViolationInfo obj) {
                var this_ = this;
                if (this_ == null)
                {
                    return (object)obj == null;
                }
                else
                {
                    ViolationInfo other = (ViolationInfo)obj;
                    if ((ViolationInfo)obj != null)
                    {
                        if (this_.result == other.result)
                        {
                            if (this_.severity == other.severity)
                            {
                                if (string.Equals(this_.name, other.name))
                                {
                                    return string.Equals(this_.details, other.details);
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            /// <summary>
            /// Object equality funnels into Equals(ViolationInfo); any other type or null gives
            /// false.
            /// </summary>
            public override bool Equals(object obj) {
                var tupledArg = obj as ViolationInfo;
                if (tupledArg != null)
                {
                    ViolationInfo other = tupledArg;
                    return Equals(other);
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Read from Startup.Types.ViolationCount on each access rather than counted from the
        /// Violation enum here, so adding a Violation member does not change this value within this
        /// file.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int numViolations { get { return global::TORRETO.DataQuality.Startup.Types.ViolationCount; } }
    }
    }
