/*
 * Estimates how many seconds an instrument run takes from its settings. RunTimeParameters holds
 * the settings and derives per-well and per-plate seconds from them. RunSecondsForRamp divides a
 * temperature span into whole increments and hands that count to RunSecondsForIncrements.
 * RunSecondsForIncrements adds a plate read for each increment, one for any partial step and one
 * for the first read, then multiplies by the scan count and adds the waits between scans. Both
 * functions take a caller-supplied validity predicate and return None as soon as it rejects an
 * intermediate value or the total.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.Analysis
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class RunTimeUtils
    {
        /// <summary>
        /// An immutable record of run settings with structural equality, hashing and ordering. The
        /// constructor sets every field, and the properties only read them. The numbers in the
        /// CompilationMapping attributes (0 to 12) give the record's field order.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class RunTimeParameters : IEquatable<RunTimeParameters>, IStructuralEquatable,
            IComparable<RunTimeParameters>, IComparable, IStructuralComparable
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal int _numScans;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal int _numWells;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal int _numMeasurements;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal int _numAcqs;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal double _acqTimeSec;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal double _timeBetweenMeasurementsMin;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal double _timeBetweenScansMin;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal double _startingTemperature;

            /// <summary>
            /// An F# option where null means None; the run-time functions below take the ending
            /// temperature as a plain double and do not read this field.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal FSharpOption<double> _endingTemperature;

            /// <summary>
            /// Also an F# option with null as None; RunSecondsForRamp and RunSecondsForIncrements
            /// receive the step size as a separate argument instead.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal FSharpOption<double> _deltaTPerScan;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal bool _plateSls;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal bool _captureImage;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal bool _autoAttenuationEnabled;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public int numScans
            {
                get { return this._numScans; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public int numWells
            {
                get { return this._numWells; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public int numMeasurements
            {
                get { return this._numMeasurements; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public int numAcqs
            {
                get { return this._numAcqs; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public double acqTime_sec
            {
                get { return this._acqTimeSec; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public double timeBetweenMeasurements_min
            {
                get { return this._timeBetweenMeasurementsMin; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public double timeBetweenScans_min
            {
                get { return this._timeBetweenScansMin; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 7)]
            public double startingTemperature
            {
                get { return this._startingTemperature; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 8)]
            public FSharpOption<double> endingTemperature
            {
                get { return this._endingTemperature; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 9)]
            public FSharpOption<double> deltaTPerScan
            {
                get { return this._deltaTPerScan; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 10)]
            public bool plateSls
            {
                get { return this._plateSls; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 11)]
            public bool captureImage
            {
                get { return this._captureImage; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 12)]
            public bool autoAttenuationEnabled
            {
                get { return this._autoAttenuationEnabled; }
            }

            /// <summary>
            /// Copies each argument into its backing field unchanged; no range or null checks are
            /// made, so a null option argument is stored as None.
            /// </summary>
            public RunTimeParameters(int numScans, int numWells, int numMeasurements, int numAcqs,
                double acqTime_sec, double timeBetweenMeasurements_min, double timeBetweenScans_min,
                double startingTemperature, FSharpOption<double> endingTemperature,
                FSharpOption<double> deltaTPerScan, bool plateSls, bool captureImage, bool autoAttenuationEnabled)
            {
                this._numScans = numScans;
                this._numWells = numWells;
                this._numMeasurements = numMeasurements;
                this._numAcqs = numAcqs;
                this._acqTimeSec = acqTime_sec;
                this._timeBetweenMeasurementsMin = timeBetweenMeasurements_min;
                this._timeBetweenScansMin = timeBetweenScans_min;
                this._startingTemperature = startingTemperature;
                this._endingTemperature = endingTemperature;
                this._deltaTPerScan = deltaTPerScan;
                this._plateSls = plateSls;
                this._captureImage = captureImage;
                this._autoAttenuationEnabled = autoAttenuationEnabled;
            }

            public override string ToString()
            {
                // Formats the record with the F# "%+A" structured printer, which prints each field
                // by name.
                return ExtraTopLevelOperators.PrintFormatToString(
                    new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<RunTimeParameters, string>
                        , Unit, string, string, RunTimeParameters>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders first by numScans, then numWells, then numMeasurements, stopping at the first
            /// difference; when all three tie, the result comes from dt. A non-null instance sorts
            /// after null and two nulls compare equal. Example: 2 scans against 3 scans gives -1
            /// without looking at wells.
            /// </summary>
            public int CompareTo(RunTimeParameters obj)
            {
                if ((object)this != null)
                {
                    if ((object)obj != null)
                    {
                        var num = LanguagePrimitives.GenericComparer;
                        var num2 = this._numScans;
                        int num3;

                        if (num2 > obj._numScans)
                        {
                            num3 = 1;
                        }
                        else if (num2 < obj._numScans)
                        {
                            num3 = -1;
                        }
                        else
                        {
                            num3 = 0;
                        }

                        int num4;

                        if (num3 != 0)
                        {
                            num4 = num3;
                        }
                        else
                        {
                            num = LanguagePrimitives.GenericComparer;
                            num2 = this._numWells;

                            int num5;

                            if (num2 > obj._numWells)
                            {
                                num5 = 1;
                            }
                            else if (num2 < obj._numWells)
                            {
                                num5 = -1;
                            }
                            else
                            {
                                num5 = 0;
                            }

                            int num6;

                            if (num5 != 0)
                            {
                                num6 = num5;
                            }
                            else
                            {
                                num = LanguagePrimitives.GenericComparer;
                                num2 = this._numMeasurements;

                                int num7;

                                if (num2 > obj._numMeasurements)
                                {
                                    num7 = 1;
                                }
                                else if (num2 < obj._numMeasurements)
                                {
                                    num7 = -1;
                                }
                                else
                                {
                                    num7 = 0;
                                }

                                num6 = ((num7 != 0) ? num7 : dt(this, obj, null));
                            }

                            num4 = num6;
                        }

                        return num4;
                    }

                    return 1;
                }

                if ((object)obj != null)
                {
                    return -1;
                }

                return 0;
            }

            /// <summary>
            /// Casts without a type test, so an argument that is not a RunTimeParameters throws
            /// InvalidCastException, while null reaches the typed overload and yields 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((RunTimeParameters)obj);
            }

            /// <summary>
            /// Same three-count ordering as the typed CompareTo. The comparer is used only when all
            /// three counts tie, and it is passed to dw.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                var runTimeParameters = (RunTimeParameters)obj;
                if ((object)this != null)
                {
                    if ((RunTimeParameters)obj != null)
                    {
                        var num = this._numScans;
                        var num2 = runTimeParameters._numScans;

                        int num3;

                        if (num > num2)
                        {
                            num3 = 1;
                        }
                        else if (num < (num3 = num2))
                        {
                            num3 = -1;
                        }
                        else
                        {
                            num3 = 0;
                        }

                        int num4;

                        if (num3 != 0)
                        {
                            num4 = num3;
                        }
                        else
                        {
                            num2 = this._numWells;
                            var num5 = runTimeParameters._numWells;

                            int num6;

                            if (num2 > num5)
                            {
                                num6 = 1;
                            }
                            else if (num2 < (num6 = num5))
                            {
                                num6 = -1;
                            }
                            else
                            {
                                num6 = 0;
                            }

                            int num7;

                            if (num6 != 0)
                            {
                                num7 = num6;
                            }
                            else
                            {
                                num5 = this._numMeasurements;
                                var num8 = runTimeParameters._numMeasurements;

                                int num9;

                                if (num5 > num8)
                                {
                                    num9 = 1;
                                }
                                else if (num5 < (num9 = num8))
                                {
                                    num9 = -1;
                                }
                                else
                                {
                                    num9 = 0;
                                }

                                num7 = ((num9 != 0) ? num9 : dw(comp, this, runTimeParameters, null));
                            }

                            num4 = num7;
                        }

                        return num4;
                    }

                    return 1;
                }

                if ((RunTimeParameters)obj != null)
                {
                    return -1;
                }

                return 0;
            }

            /// <summary>
            /// Delegates to HashParameters with the caller's comparer, so the double and option
            /// fields hash under that comparer.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if ((object)this != null)
                {
                    return HashParameters(comp, this, null);
                }

                return 0;
            }

            /// <summary>
            /// Hashes through the structural overload with F#'s generic equality comparer, so
            /// records that are equal under Equals(object, comp) with that comparer get the same
            /// hash.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Checks the four integer counts first and only calls dy when they all match. Any
            /// object that is not a RunTimeParameters, including null, returns false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if ((object)this != null)
                {
                    var runTimeParameters = obj as RunTimeParameters;
                    if (runTimeParameters != null)
                    {
                        return _numScans == runTimeParameters._numScans && _numWells == runTimeParameters._numWells &&
                               _numMeasurements == runTimeParameters._numMeasurements && _numAcqs == runTimeParameters._numAcqs &&
                               dy(this, runTimeParameters, comp, null);
                    }

                    return false;
                }

                return obj == null;
            }

            /// <summary>
            /// Fixed 5 seconds when an image is captured and 0 otherwise;
            /// OneWellMeasurementsSeconds repeats the same rule inline rather than reading this
            /// property.
            /// </summary>
            public double ImageSeconds
            {
                get
                {
                    if (this._captureImage)
                    {
                        return 5.0;
                    }

                    return 0.0;
                }
            }

            /// <summary>
            /// Counted only when there is more than one measurement. Example: 3 measurements 2
            /// minutes apart gives 2 * 60 = 120 seconds, while a single measurement gives 0
            /// whatever the interval.
            /// </summary>
            public double MeasurementsWaitSeconds
            {
                get
                {
                    if (this._numMeasurements > 1)
                    {
                        return this._timeBetweenMeasurementsMin * 60.0;
                    }

                    return 0.0;
                }
            }

            /// <summary>
            /// Same rule as MeasurementsWaitSeconds: with numScans 1 the interval is ignored and 0
            /// is returned.
            /// </summary>
            public double ScansWaitSeconds
            {
                get
                {
                    if (this._numScans > 1)
                    {
                        return this._timeBetweenScansMin * 60.0;
                    }

                    return 0.0;
                }
            }

            /// <summary>
            /// One measurement costs numAcqs * acqTime_sec plus image seconds, and the measurement
            /// wait is added to every measurement, including the last. Example: 10 acquisitions of
            /// 5 s with an image gives 55 s; with 3 measurements and a 120 s wait the result is
            /// (120 + 55) * 3 = 525 s.
            /// </summary>
            public double OneWellMeasurementsSeconds
            {
                get
                {
                    var a = this._numAcqs * this._acqTimeSec;
                    double b;

                    if (this._captureImage)
                    {
                        b = 5.0;
                    }
                    else
                    {
                        b = 0.0;
                    }

                    var measurementSeconds = a + b;
                    return (this.MeasurementsWaitSeconds + measurementSeconds) * this._numMeasurements;
                }
            }

            /// <summary>
            /// Adds a fixed 10 seconds per well; with the example above, 525 + 10 = 535 s.
            /// </summary>
            public double OneWellSeconds
            {
                get
                {
                    return this.OneWellMeasurementsSeconds + 10.0;
                }
            }

            /// <summary>
            /// With 96 wells and the 535 s well example, the result is 96 * 535 = 51360 seconds.
            /// </summary>
            public double OnePlateSeconds
            {
                get
                {
                    // Each well costs its measurement time plus a fixed 10 s, the same value as
                    // OneWellSeconds. Scan count and scan wait are applied by the callers.
                    return this._numWells * (this.OneWellMeasurementsSeconds + 10.0);
                }
            }

            /// <summary>
            /// A null argument gives false. Otherwise the result comes entirely from ea.
            /// </summary>
            public bool Equals(RunTimeParameters obj)
            {
                if ((object)this != null)
                {
                    if ((object)obj != null)
                    {
                        return ea(this, obj, null);
                    }

                    return false;
                }

                return (object)obj == null;
            }

            /// <summary>
            /// Objects of any other type and null give false instead of throwing, unlike
            /// CompareTo(object).
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                var runTimeParameters = obj as RunTimeParameters;
                if ((object)runTimeParameters != null)
                {
                    return this.Equals(runTimeParameters);
                }

                return false;
            }
        }

        /// <summary>
        /// Folds the fields into one int in reverse declaration order, from autoAttenuationEnabled
        /// back to numScans. Each step adds the field's hash to (num &lt;&lt; 6) + (num &gt;&gt; 2)
        /// and the constant -1640531527. Booleans contribute 1 or 0. The double and option fields
        /// go through F#'s generic hash with the supplied comparer. Example: with
        /// autoAttenuationEnabled true the first step gives 1 + 0 + 0 - 1640531527 = -1640531526.
        /// In C#'s default unchecked context, int overflow in these sums wraps.
        /// </summary>
        internal static int HashParameters(IEqualityComparer comp, RunTimeParameters @this, Unit unitVar)
        {
            var num = 0;
            num = ((@this._autoAttenuationEnabled ? 1 : 0) + ((num << 6) + (num >> 2)) + -1640531527);
            num = ((@this._captureImage ? 1 : 0) + ((num << 6) + (num >> 2)) + -1640531527);
            num = ((@this._plateSls ? 1 : 0) + ((num << 6) + (num >> 2)) + -1640531527);
            num = (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._deltaTPerScan) +
                   ((num << 6) + (num >> 2)) + -1640531527);
            num = (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._endingTemperature) +
                   ((num << 6) + (num >> 2)) + -1640531527);
            num = (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._startingTemperature) +
                   ((num << 6) + (num >> 2)) + -1640531527);
            num = (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._timeBetweenScansMin) +
                   ((num << 6) + (num >> 2)) + -1640531527);
            num = (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._timeBetweenMeasurementsMin) +
                   ((num << 6) + (num >> 2)) + -1640531527);
            num = (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._acqTimeSec) +
                   ((num << 6) + (num >> 2)) + -1640531527);
            num = (@this._numAcqs + ((num << 6) + (num >> 2)) + -1640531527);
            num = (@this._numMeasurements + ((num << 6) + (num >> 2)) + -1640531527);
            num = (@this._numWells + ((num << 6) + (num >> 2)) + -1640531527);
            num = (@this._numScans + ((num << 6) + (num >> 2)) + -1640531527);
            return num;
        }

        internal static FSharpOption<double> RunSecondsForIncrements(FSharpFunc<double, bool> isValueValid,
            RunTimeParameters expParams, double endingTemperature, double deltaTPerScan, int numIncrements)
        {
            // The remainder of the temperature span after whole increments. Example: start 25, end
            // 40, step 4 gives 15 % 4 = 3. A step of 0 makes the double remainder NaN, and the
            // predicate then decides whether it is kept.
            var num = Math.Abs(endingTemperature - expParams._startingTemperature) % deltaTPerScan;
            FSharpOption<double> fsharpOption;

            // If the predicate rejects the remainder, the partial step counts as 0 and adds no
            // time, but the calculation still continues.
            if (isValueValid.Invoke(num))
            {
                fsharpOption = FSharpOption<double>.Some(num);
            }
            else
            {
                fsharpOption = null;
            }

            var option = fsharpOption;
            double partialStep;

            if (option != null)
            {
                partialStep = option.Value;
            }
            else
            {
                partialStep = 0.0;
            }

            // Each whole increment costs the step size times 0.083333 plus one plate read.
            // Example: step 4 gives 0.333332 + OnePlateSeconds.
            num = deltaTPerScan * 0.083333 + expParams.OnePlateSeconds;
            var incrementsSeconds = numIncrements * num;
            double partialStepSeconds;

            // A partial step costs its own size times the same factor plus a full plate read. A
            // zero or negative remainder adds nothing.
            if (partialStep > 0.0)
            {
                partialStepSeconds = partialStep * 0.083333 + expParams.OnePlateSeconds;
            }
            else
            {
                partialStepSeconds = 0.0;
            }

            // One pass is the first plate read, plus all whole increments, plus the partial step.
            // Example: 3 increments of step 4 and a remainder of 3 give 5 plate reads and 3 *
            // 0.333332 + 0.249999 seconds of extra time.
            var passSeconds = expParams.OnePlateSeconds + incrementsSeconds + partialStepSeconds;
            var numScans = (double)expParams._numScans;
            // The wait between scans is counted numScans - 1 times here, because there is no wait
            // after the last scan. OnePlateSeconds covers one plate read of one scan only.
            var totalSeconds = numScans * passSeconds + (numScans - 1.0) * expParams.ScansWaitSeconds;
            FSharpOption<double> fsharpOption2;

            // The total is checked once more. A rejected total makes the whole result None, even
            // though the intermediate remainder was accepted.
            if (isValueValid.Invoke(totalSeconds))
            {
                fsharpOption2 = FSharpOption<double>.Some(totalSeconds);
            }
            else
            {
                fsharpOption2 = null;
            }

            option = fsharpOption2;
            if (option == null)
            {
                return null;
            }

            // Re-wraps the accepted value; the returned option holds the same total as the one
            // just checked.
            return FSharpOption<double>.Some(option.Value);
        }

        internal static FSharpOption<double> RunSecondsForRamp(FSharpFunc<double, bool> isValueValid,
            RunTimeParameters expParams, double endingTemperature, double deltaTPerScan)
        {
            // Counts the increments as a fraction. Example: start 25, end 40, step 4 gives 15 / 4
            // = 3.75.
            var steps = Math.Abs(endingTemperature - expParams._startingTemperature) / deltaTPerScan;
            FSharpOption<double> fsharpOption;

            // The predicate sees the fractional count, 3.75 in the example, not the truncated one.
            if (isValueValid.Invoke(steps))
            {
                fsharpOption = FSharpOption<double>.Some(steps);
            }
            else
            {
                fsharpOption = null;
            }

            var option = fsharpOption;
            FSharpOption<int> fsharpOption2;

            if (option != null)
            {
                steps = option.Value;
                // The cast to int truncates toward zero, so 3.75 becomes 3 whole increments.
                // RunSecondsForIncrements then costs the leftover 3 degrees as a partial step.
                fsharpOption2 = FSharpOption<int>.Some((int)steps);
            }
            else
            {
                fsharpOption2 = null;
            }

            var option3 = fsharpOption2;
            // A rejected step count returns None at once and skips the time calculation entirely.
            if (option3 == null)
            {
                return null;
            }

            return RunSecondsForIncrements(isValueValid, expParams, endingTemperature, deltaTPerScan, option3.Value);
        }
    }
}
