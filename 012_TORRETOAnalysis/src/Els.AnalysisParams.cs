/*
 * Gives two parameter records value equality, ordering and hashing, and maps fit error tags to
 * analysis error codes. FrequencyToMobilityVoltageParams holds seven doubles reached through short
 * internal properties. It orders instances by voltage, then electrode distance, and hands the
 * later steps to helpers in Els; its typed equality and its hashing also end in helpers there.
 * AnalysisParams carries 23 read-only measurement and model settings that are set once in its
 * constructor. It orders by measIndex first and hashes every field through hashAnalysisParams.
 * Text output uses the F# printf %A formatter, and NaN comparisons and double hashing use F#
 * generic comparison with the caller's comparer.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.LanguagePrimitives;

namespace TORRETO.Analysis
{
    public static partial class Els
    {
        public sealed partial class FrequencyToMobilityVoltageParams : IEquatable<Els.FrequencyToMobilityVoltageParams>, IStructuralEquatable, IComparable<Els.FrequencyToMobilityVoltageParams>, IComparable, IStructuralComparable
        {
            // This piece reads and sets the fields under these names.
            internal double os { get => _voltage; set => _voltage = value; }
            internal double ot { get => _electrodeDistance; set => _electrodeDistance = value; }
            internal double ou { get => _phaseFactor; set => _phaseFactor = value; }
            internal double ov { get => _n; set => _n = value; }
            internal double ow { get => _wavelength; set => _wavelength = value; }
            internal double ox { get => _yaw; set => _yaw = value; }
            internal double oy { get => _pitch; set => _pitch = value; }

            /// <summary>
            /// Writes through os to oy in parameter order, so voltage lands in _voltage, n in _n
            /// and pitch in _pitch; a new parameter must keep this order in step with the property
            /// list.
            /// </summary>
            public FrequencyToMobilityVoltageParams(double voltage, double electrodeDistance, double phaseFactor, double n, double wavelength, double yaw, double pitch)
            {
                this.os = voltage;
                this.ot = electrodeDistance;
                this.ou = phaseFactor;
                this.ov = n;
                this.ow = wavelength;
                this.ox = yaw;
                this.oy = pitch;
            }

            /// <summary>
            /// Returns -1, 1 or 0 when the two doubles compare normally. If either is NaN all three
            /// tests fail, so the result comes from F# generic comparison with comp. For example, x
            /// = NaN and y = 2.0 skip every branch and reach the last line.
            /// </summary>
            private static int compareDouble(IComparer comp, double x, double y)
            {
                if (x < y)
                {
                    return -1;
                }
                if (x > y)
                {
                    return 1;
                }
                if (x == y)
                {
                    return 0;
                }
                return HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
            }

            /// <summary>
            /// Builds the text with the F# printf %A structured format applied to this instance, so
            /// the output follows that formatter's layout of the record.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Els.FrequencyToMobilityVoltageParams, string>>(
                    new PrintfFormat<FSharpFunc<Els.FrequencyToMobilityVoltageParams, string>, Unit, string, string, Els.FrequencyToMobilityVoltageParams>("%+A")).Invoke(this);
            }

            /// <summary>
            /// A null argument sorts before any instance, so a non-null this gives 1. Otherwise os
            /// (voltage) decides first and returns at once when the two values differ.
            /// </summary>
            public int CompareTo(Els.FrequencyToMobilityVoltageParams obj)
            {
                if (obj == null)
                {
                    return 1;
                }
                // This comparer is the one compareDouble falls back on for NaN when the caller
                // supplies none.
                IComparer comp = LanguagePrimitives.GenericComparer;
                int result = compareDouble(comp, os, obj.os);
                if (result != 0)
                {
                    return result;
                }
                result = compareDouble(comp, ot, obj.ot);
                // Only a negative ot result returns here. A zero or positive result is passed as
                // the third argument to Els.ku together with both instances, so the final sign
                // comes from that call.
                if (result < 0)
                {
                    return result;
                }
                return Els.ku(this, obj, result, null);
            }

            /// <summary>
            /// Casts without a type check, so a non-null object of another type throws
            /// InvalidCastException, while null becomes a null reference and yields 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((Els.FrequencyToMobilityVoltageParams)obj);
            }

            /// <summary>
            /// Follows the same order as the typed CompareTo but uses the caller's comparer for the
            /// NaN fallback in compareDouble and hands that comparer on to Els.kw.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                Els.FrequencyToMobilityVoltageParams other = (Els.FrequencyToMobilityVoltageParams)obj;
                if (other == null)
                {
                    return 1;
                }
                int result = compareDouble(comp, os, other.os);
                if (result != 0)
                {
                    return result;
                }
                result = compareDouble(comp, ot, other.ot);
                if (result < 0)
                {
                    return result;
                }
                return Els.kw(comp, this, other, result, null);
            }

            /// <summary>
            /// The hash comes from Els.kx with the given comparer, and instances that are equal
            /// under Equals must still hash alike there after any change.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                return Els.kx(comp, this, null);
            }

            /// <summary>
            /// Uses the F# generic equality comparer, so plain .NET hashing matches the structural
            /// overload called with that comparer.
            /// </summary>
            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Compares all seven values with ==, so on this path an instance holding a NaN is not
            /// equal to a copy of itself.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                Els.FrequencyToMobilityVoltageParams other = obj as Els.FrequencyToMobilityVoltageParams;
                if (other == null)
                {
                    return false;
                }
                return os == other.os
                    && ot == other.ot
                    && ou == other.ou
                    && ov == other.ov
                    && ow == other.ow
                    && ox == other.ox
                    && oy == other.oy;
            }

            /// <summary>
            /// Checks os, ot and ou with double.Equals, which treats two NaN values as equal,
            /// unlike the == in the comparer overload. The remaining values are left to Els.ky.
            /// </summary>
            public bool Equals(Els.FrequencyToMobilityVoltageParams obj)
            {
                if (obj == null)
                {
                    return false;
                }
                return os.Equals(obj.os)
                    && ot.Equals(obj.ot)
                    && ou.Equals(obj.ou)
                    && Els.ky(this, obj, null);
            }

			/// <summary>
			/// The as-cast turns null or any other type into false instead of throwing, and a match
			/// goes on to the typed Equals.
			/// </summary>
			public override bool Equals(object obj)
			{
				Els.FrequencyToMobilityVoltageParams other = obj as Els.FrequencyToMobilityVoltageParams;
				if (other != null)
				{
					return Equals(other);
				}
				return false;
			}
		}

		[CompilationMapping(SourceConstructFlags.Module)]
		public static partial class Cpp
		{
			/// <summary>
			/// Maps a FitError by its case tag to the matching AnalysisError; for example, a tag of
			/// 4 returns FitFailed. Tag 0 shares the default branch, so tag 0 and any tag outside 1
			/// to 8 both give NoData.
			/// </summary>
			public static AnalysisError translateError(FitError err)
			{
				switch (err.Tag)
				{
					case 0:
					default:
						return AnalysisError.NoData;
					case 1:
						return AnalysisError.XYSizeMismatch;
					case 2:
						return AnalysisError.NonPositiveData;
					case 3:
						return AnalysisError.NoPeaksFound;
					case 4:
						return AnalysisError.FitFailed;
					case 5:
						return AnalysisError.NotEnoughData;
					case 6:
						return AnalysisError.ModelMismatch;
					case 7:
						return AnalysisError.Infinity;
					case 8:
						return AnalysisError.BadData;
				}
			}

			/// <summary>
			/// Sequential layout keeps the fields in declaration order, so moving a field
			/// declaration changes the layout of the class. Serializable lets instances pass
			/// through .NET serialization.
			/// </summary>
			[Serializable]
			[StructLayout(LayoutKind.Sequential)]
			[CompilationMapping(SourceConstructFlags.RecordType)]
			public sealed class AnalysisParams:
				IEquatable<Els.Cpp.AnalysisParams>, IStructuralEquatable, IComparable<Els.Cpp.AnalysisParams>, IComparable, IStructuralComparable
            {
                /// <summary>
                /// Each raw field is hidden from the debugger, so only the matching read-only
                /// property shows there. The fields are internal, so the helpers in Cpp read them
                /// directly.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
				internal int _measIndex;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal int _readingIndex;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double _centerFreq;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal int _constantCurrent;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double _current;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double _conductivity;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double _electrodeArea;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double _voltage;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double _electrodeDistance;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double _phaseFactor;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double _temperature;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double _n;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double _viscosity;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double _rh;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double _solventDielectricConstant;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double _ionicStrength;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal int _zetaPotentialModel;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double _wavelength;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double _yaw;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double _pitch;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal int _numPositiveValues;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal int _numNegativeValues;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal int _numRadiusValues;

                /// <summary>
                /// The Field index records each property's position, from 0 to 22, in the same
                /// order as the constructor parameters and the field declarations; an added field
                /// has to keep all three in step.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0)]
                public int measIndex => _measIndex;
                [CompilationMapping(SourceConstructFlags.Field, 1)]
                public int readingIndex => _readingIndex;
                [CompilationMapping(SourceConstructFlags.Field, 2)]
                public double centerFreq => _centerFreq;
                [CompilationMapping(SourceConstructFlags.Field, 3)]
                public int constantCurrent => _constantCurrent;
                [CompilationMapping(SourceConstructFlags.Field, 4)]
                public double current => _current;
                [CompilationMapping(SourceConstructFlags.Field, 5)]
                public double conductivity => _conductivity;
                [CompilationMapping(SourceConstructFlags.Field, 6)]
                public double electrodeArea => _electrodeArea;
                [CompilationMapping(SourceConstructFlags.Field, 7)]
                public double voltage => _voltage;
                [CompilationMapping(SourceConstructFlags.Field, 8)]
                public double electrodeDistance => _electrodeDistance;
                [CompilationMapping(SourceConstructFlags.Field, 9)]
                public double phaseFactor => _phaseFactor;
                [CompilationMapping(SourceConstructFlags.Field, 10)]
                public double temperature => _temperature;
                [CompilationMapping(SourceConstructFlags.Field, 11)]
                public double n => _n;
                [CompilationMapping(SourceConstructFlags.Field, 12)]
                public double viscosity => _viscosity;
                [CompilationMapping(SourceConstructFlags.Field, 13)]
                public double rh => _rh;
                [CompilationMapping(SourceConstructFlags.Field, 14)]
                public double solventDielectricConstant => _solventDielectricConstant;
                [CompilationMapping(SourceConstructFlags.Field, 15)]
                public double ionicStrength => _ionicStrength;
                [CompilationMapping(SourceConstructFlags.Field, 16)]
                public int zetaPotentialModel => _zetaPotentialModel;
                [CompilationMapping(SourceConstructFlags.Field, 17)]
                public double wavelength => _wavelength;
                [CompilationMapping(SourceConstructFlags.Field, 18)]
                public double yaw => _yaw;
                [CompilationMapping(SourceConstructFlags.Field, 19)]
                public double pitch => _pitch;
                [CompilationMapping(SourceConstructFlags.Field, 20)]
                public int numPositiveValues => _numPositiveValues;
                [CompilationMapping(SourceConstructFlags.Field, 21)]
                public int numNegativeValues => _numNegativeValues;
                [CompilationMapping(SourceConstructFlags.Field, 22)]
                public int numRadiusValues => _numRadiusValues;

				/// <summary>
				/// Stores every argument unchanged and range-checks nothing. NaN doubles or
				/// negative counts are kept as given and take part in equality and hashing like any
				/// other value.
				/// </summary>
				public AnalysisParams(
                    int measIndex, 
                    int readingIndex, 
                    double centerFreq, 
                    int constantCurrent, 
                    double current, 
                    double conductivity, 
                    double electrodeArea, 
                    double voltage, 
                    double electrodeDistance, 
                    double phaseFactor, 
                    double temperature, 
                    double n, 
                    double viscosity, 
                    double rh, 
                    double solventDielectricConstant, 
                    double ionicStrength, 
                    int zetaPotentialModel, 
                    double wavelength, 
                    double yaw, 
                    double pitch, 
                    int numPositiveValues, 
                    int numNegativeValues, 
                    int numRadiusValues)
                {
                    this._measIndex = measIndex;
                    this._readingIndex = readingIndex;
                    this._centerFreq = centerFreq;
                    this._constantCurrent = constantCurrent;
                    this._current = current;
                    this._conductivity = conductivity;
                    this._electrodeArea = electrodeArea;
                    this._voltage = voltage;
                    this._electrodeDistance = electrodeDistance;
                    this._phaseFactor = phaseFactor;
                    this._temperature = temperature;
                    this._n = n;
                    this._viscosity = viscosity;
                    this._rh = rh;
                    this._solventDielectricConstant = solventDielectricConstant;
                    this._ionicStrength = ionicStrength;
                    this._zetaPotentialModel = zetaPotentialModel;
                    this._wavelength = wavelength;
                    this._yaw = yaw;
                    this._pitch = pitch;
                    this._numPositiveValues = numPositiveValues;
                    this._numNegativeValues = numNegativeValues;
                    this._numRadiusValues = numRadiusValues;
                }

                /// <summary>
                /// Same %A formatting as the other record, applied to all 23 settings of this
                /// instance.
                /// </summary>
                public override string ToString()
                {
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Els.Cpp.AnalysisParams, string>>(
                        new PrintfFormat<FSharpFunc<Els.Cpp.AnalysisParams, string>, Unit, string, string, Els.Cpp.AnalysisParams>("%+A")).Invoke(this);
                }

                /// <summary>
                /// A null argument returns 1. measIndex is compared as an int first, so measIndex 3
                /// against 7 returns a negative value without calling ph; a tie is settled by
                /// Els.Cpp.ph.
                /// </summary>
                public int CompareTo(Els.Cpp.AnalysisParams obj)
                {
                    if (obj == null)
                    {
                        return 1;
                    }
                    // Int CompareTo gives only a sign, so callers should test for less than or
                    // greater than zero rather than for -1 or 1.
                    int result = _measIndex.CompareTo(obj._measIndex);
                    if (result != 0)
                    {
                        return result;
                    }
                    return Els.Cpp.ph(this, obj, null);
                }

                public int CompareTo(object obj)
                {
                    return CompareTo((Els.Cpp.AnalysisParams)obj);
                }

                /// <summary>
                /// Casts obj directly, so another type throws and null yields 1. measIndex decides
                /// first, and Els.Cpp.pp settles a tie with the caller's comparer.
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    Els.Cpp.AnalysisParams other = (Els.Cpp.AnalysisParams)obj;
                    if (other == null)
                    {
                        return 1;
                    }
                    int result = _measIndex.CompareTo(other._measIndex);
                    if (result != 0)
                    {
                        return result;
                    }
                    return Els.Cpp.pp(comp, this, other, null);
                }

                /// <summary>
                /// Delegates to hashAnalysisParams, which folds in all 23 fields and hashes the
                /// double fields with the comparer given here.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    return Els.Cpp.hashAnalysisParams(comp, this, null);
                }

                public override int GetHashCode()
                {
                    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// Checks the first five fields with == before handing the rest to Els.Cpp.pt. On
                /// this path a NaN in centerFreq or current gives false even against the same
                /// instance.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    Els.Cpp.AnalysisParams other = obj as Els.Cpp.AnalysisParams;
                    if (other == null)
                    {
                        return false;
                    }
                    return _measIndex == other._measIndex
                        && _readingIndex == other._readingIndex
                        && _centerFreq == other._centerFreq
                        && _constantCurrent == other._constantCurrent
                        && _current == other._current
                        && Els.Cpp.pt(this, other, null);
                }

                /// <summary>
                /// Checks measIndex, readingIndex, centerFreq and constantCurrent and leaves the
                /// remaining fields to Els.Cpp.px. It uses double.Equals for centerFreq, so NaN
                /// matches NaN here.
                /// </summary>
                public bool Equals(Els.Cpp.AnalysisParams obj)
                {
                    if (obj == null)
                    {
                        return false;
                    }
                    return _measIndex == obj._measIndex
                        && _readingIndex == obj._readingIndex
                        && _centerFreq.Equals(obj._centerFreq)
                        && _constantCurrent == obj._constantCurrent
                        && Els.Cpp.px(this, obj, null);
                }

				public override bool Equals(object obj)
				{
					Els.Cpp.AnalysisParams other = obj as Els.Cpp.AnalysisParams;
					if (other != null)
					{
						return Equals(other);
					}
					return false;
				}
			}

            /// <summary>
            /// Folds every field into one int, from numRadiusValues back to measIndex. Each step
            /// adds the field's hash to the running value shifted left by 6 plus the running value
            /// shifted right by 2, then adds the constant. Int fields count as their own value, and
            /// doubles go through F# generic hashing with comp.
            /// </summary>
            internal static int hashAnalysisParams(IEqualityComparer comp, Els.Cpp.AnalysisParams @this, Unit unitVar)
            {
                // Starting at 0, the first step gives -1640531527 + numRadiusValues. With
                // numRadiusValues = 5 that is -1640531522, which then feeds the next step.
                int num = 0;

                // The sums wrap around on overflow in unchecked int arithmetic, and >> on a
                // negative running value keeps its sign, so large or negative intermediate values
                // are expected.
                num = -1640531527 + (@this._numRadiusValues + ((num << 6) + (num >> 2)));

                num = -1640531527 + (@this._numNegativeValues + ((num << 6) + (num >> 2)));

                num = -1640531527 + (@this._numPositiveValues + ((num << 6) + (num >> 2)));

                // Doubles from here on are hashed through comp, so two values that the comparer
                // treats as equal yield the same contribution.
                num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._pitch) + ((num << 6) + (num >> 2)));

                num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._yaw) + ((num << 6) + (num >> 2)));

                num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._wavelength) + ((num << 6) + (num >> 2)));

                num = -1640531527 + (@this._zetaPotentialModel + ((num << 6) + (num >> 2)));

                num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._ionicStrength) + ((num << 6) + (num >> 2)));

                num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._solventDielectricConstant) + ((num << 6) + (num >> 2)));

                num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._rh) + ((num << 6) + (num >> 2)));

                num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._viscosity) + ((num << 6) + (num >> 2)));

                num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._n) + ((num << 6) + (num >> 2)));

                num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._temperature) + ((num << 6) + (num >> 2)));

                num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._phaseFactor) + ((num << 6) + (num >> 2)));

                num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._electrodeDistance) + ((num << 6) + (num >> 2)));

                num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._voltage) + ((num << 6) + (num >> 2)));

                num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._electrodeArea) + ((num << 6) + (num >> 2)));

                num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._conductivity) + ((num << 6) + (num >> 2)));

                num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._current) + ((num << 6) + (num >> 2)));

                // constantCurrent is an int, so it enters the mix as its raw value with no
                // comparer involved, like the three count fields above.
                num = -1640531527 + (@this._constantCurrent + ((num << 6) + (num >> 2)));

                num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._centerFreq) + ((num << 6) + (num >> 2)));

                num = -1640531527 + (@this._readingIndex + ((num << 6) + (num >> 2)));

                // measIndex goes in last and affects the result only through this final mix.
                // Because the order is fixed, swapping the values of two fields generally changes
                // the hash.
                return -1640531527 + (@this._measIndex + ((num << 6) + (num >> 2)));
			}
		}
	}
}
