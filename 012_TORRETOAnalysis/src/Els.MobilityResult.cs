/*
 * Defines immutable result and parameter records for the mobility analysis inside the static Els
 * holder, plus two internal helper closures. MobilityResult, OnePhaseMobilityResult and
 * RadiusResult bundle PeakFitResult fits with derived numbers. Each of these offers typed and
 * comparer-based equality and a hash that folds its fields together, delegating to the nested
 * values' own Equals and GetHashCode. The current-based parameter record keeps plain doubles and
 * routes equality, hashing and ordering to helper methods. SliceSequence<T> lazily yields array
 * elements at the indices of an inclusive stepped range. FitRangeTypeFunc specializes into
 * FitRangeFunc<T>, which passes an array and the captured FitSettings to
 * measureDataCompletenessSrv.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using static Microsoft.FSharp.Core.LanguagePrimitives;

namespace TORRETO.Analysis
{
	public static partial class Els
	{
		public sealed partial class MobilityCalcResult : IEquatable<MobilityCalcResult>, IStructuralEquatable, IComparable<MobilityCalcResult>, IComparable, IStructuralComparable
		{
			/// <summary>
			/// Comparer-based hash is handed to hash together with the given comparer.
			/// GetHashCode() below supplies F#'s generic equality comparer, so both overloads give
			/// the same value for the same record.
			/// </summary>
			public int GetHashCode(IEqualityComparer comp)
			{
				if (this != null)
				{
					return hash(comp, this, null);
				}
				return 0;
			}

			public override int GetHashCode()
			{
				return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
			}

			/// <summary>
			/// Compares ns through ny with == and stops at the first mismatch. Under == a NaN never
			/// equals itself, so a record holding NaN in any of these fields is unequal to itself
			/// through this overload.
			/// </summary>
			public bool Equals(object obj, IEqualityComparer comp)
			{
				if (this != null)
				{
					if (obj is MobilityCalcResult mobilityCalcResult)
					{
						if (this.ns == mobilityCalcResult.ns && this.nt == mobilityCalcResult.nt && this.nu == mobilityCalcResult.nu && this.nv == mobilityCalcResult.nv && this.nw == mobilityCalcResult.nw && this.nx == mobilityCalcResult.nx)
						{
							return this.ny == mobilityCalcResult.ny;
						}
						return false;
					}
					return false;
				}
				return obj == null;
			}

			/// <summary>
			/// Typed equality checks ns, nt and nu inline, counting two NaN values as equal. kd
			/// decides the outcome only once those three match; a null argument gives false, and
			/// any mismatch returns early without calling kd.
			/// </summary>
			public bool Equals(MobilityCalcResult obj)
			{
				if (this != null)
				{
					if (obj != null)
					{
						double num = this.ns;
						double num2 = obj.ns;
						if (num != num2)
						{
							if (!double.IsNaN(num) || !double.IsNaN(num2))
							{
								return false;
							}
						}
						num = this.nt;
						num2 = obj.nt;
						if (num != num2)
						{
							if (!double.IsNaN(num) || !double.IsNaN(num2))
							{
								return false;
							}
						}
						num = this.nu;
						num2 = obj.nu;
						if (num != num2)
						{
							if (!double.IsNaN(num) || !double.IsNaN(num2))
							{
								return false;
							}
						}
						return kd(this, obj, null);
					}
					return false;
				}
				return obj == null;
			}

			/// <summary>
			/// Null or any other type yields false; otherwise the typed overload decides, so NaN in
			/// ns, nt or nu compares equal here.
			/// </summary>
			public override bool Equals(object obj)
			{
				if (obj is MobilityCalcResult obj2)
				{
					return Equals(obj2);
				}
				return false;
			}
		}

		/// <summary>
		/// Used for mobility result
		/// </summary>
		[Serializable]
		[CompilationMapping(SourceConstructFlags.RecordType)]
		public sealed class MobilityResult : IEquatable<MobilityResult>, IStructuralEquatable
		{
			/// <summary>
			/// Record pairing the positive and negative PeakFitResult fits with avgShift and a
			/// MobilityCalcResult. Backing fields are hidden from the debugger, which shows the
			/// same values through the read-only properties below.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal PeakFitResult _positive;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal PeakFitResult _negative;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal double _avgShift;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal MobilityCalcResult _calculationResults;

			/// <summary>
			/// CompilationMapping indices 0 to 3 give the record's field order, which matches the
			/// constructor's parameter order.
			/// </summary>
			[CompilationMapping(SourceConstructFlags.Field, 0)]
			public PeakFitResult positive => this._positive;

			[CompilationMapping(SourceConstructFlags.Field, 1)]
			public PeakFitResult negative => this._negative;

			[CompilationMapping(SourceConstructFlags.Field, 2)]
			public double avgShift => this._avgShift;

			[CompilationMapping(SourceConstructFlags.Field, 3)]
			public MobilityCalcResult calculationResults => this._calculationResults;

			/// <summary>
			/// Assigns the four values unchanged with no validation. Equality and hashing call
			/// members on calculationResults, so they assume it is non-null.
			/// </summary>
			public MobilityResult(PeakFitResult positive, PeakFitResult negative, double avgShift, MobilityCalcResult calculationResults)
			{
				this._positive = positive;
				this._negative = negative;
				this._avgShift = avgShift;
				this._calculationResults = calculationResults;
			}

			/// <summary>
			/// Renders the record with F#'s %A structured printer, using the + flag.
			/// </summary>
			public override string ToString()
			{
				return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<MobilityResult, string>, Unit, string, string, MobilityResult>("%+A")).Invoke(this);
			}

			/// <summary>
			/// Folds the four field hashes starting from the last field. Each step computes
			/// -1640531527 + (fieldHash + (num &lt;&lt; 6) + (num &gt;&gt; 2)). With num = 0 and a
			/// calculationResults hash of 10, the first step gives -1640531517. Later steps shift
			/// the running value before adding, so the same hashes in a different order give a
			/// different result.
			/// </summary>
			public int GetHashCode(IEqualityComparer comp)
			{
				if (this != null)
				{
					int num = 0;
					num = -1640531527 + (_calculationResults.GetHashCode(comp) + ((num << 6) + (num >> 2)));
					num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, _avgShift) + ((num << 6) + (num >> 2)));
					num = -1640531527 + (_negative.GetHashCode(comp) + ((num << 6) + (num >> 2)));
					return -1640531527 + (_positive.GetHashCode(comp) + ((num << 6) + (num >> 2)));
				}
				return 0;
			}

			public override int GetHashCode()
			{
				return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
			}

			/// <summary>
			/// Checks positive, negative, avgShift and calculationResults in that order and returns
			/// false at the first difference. avgShift is compared with ==, so two NaN shifts never
			/// match here, unlike in the typed overload.
			/// </summary>
			public bool Equals(object obj, IEqualityComparer comp)
			{
				if (this != null)
				{
					if (obj is MobilityResult mobilityResult)
					{
						if (this._positive.Equals(mobilityResult._positive, comp))
						{
							if (!this._negative.Equals(mobilityResult._negative, comp))
							{
								return false;
							}
							if (_avgShift == mobilityResult._avgShift)
							{
								return _calculationResults.Equals(mobilityResult._calculationResults, comp);
							}
							return false;
						}
						return false;
					}
					return false;
				}
				return obj == null;
			}

			/// <summary>
			/// Typed equality uses the same field order as the comparer overload but calls the
			/// nested values' typed Equals.
			/// </summary>
			public bool Equals(MobilityResult obj)
			{
				if (this != null)
				{
					if (obj != null)
					{
						if (!_positive.Equals(obj._positive))
						{
							return false;
						}
						if (!_negative.Equals(obj._negative))
						{
							return false;
						}
						// With both values NaN, the != test is true but both IsNaN negations are
						// false. Comparison therefore continues to calculationResults instead of
						// returning false.
						double num = _avgShift;
						double num2 = obj._avgShift;
						if (num != num2)
						{
							if (!double.IsNaN(num) || !double.IsNaN(num2))
							{
								return false;
							}
						}
						return _calculationResults.Equals(obj._calculationResults);
					}
					return false;
				}
				return obj == null;
			}

			/// <summary>
			/// Null or a foreign type gives false, so this override never throws on unrelated
			/// objects.
			/// </summary>
			public override bool Equals(object obj)
			{
				if (obj is MobilityResult obj2)
				{
					return Equals(obj2);
				}
				return false;
			}
		}

		/// <summary>
		/// Used for mobility result
		/// </summary>
		[Serializable]
		[CompilationMapping(SourceConstructFlags.RecordType)]
		public sealed class OnePhaseMobilityResult : IEquatable<OnePhaseMobilityResult>, IStructuralEquatable
		{
			/// <summary>
			/// Single-peak counterpart of MobilityResult: one PeakFitResult plus its
			/// MobilityCalcResult, with equality and hashing built from those two fields alone.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal PeakFitResult _peak;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal MobilityCalcResult _calculationResults;

			[CompilationMapping(SourceConstructFlags.Field, 0)]
			public PeakFitResult peak => this._peak;

			[CompilationMapping(SourceConstructFlags.Field, 1)]
			public MobilityCalcResult calculationResults => this._calculationResults;

			public OnePhaseMobilityResult(PeakFitResult peak, MobilityCalcResult calculationResults)
			{
				this._peak = peak;
				this._calculationResults = calculationResults;
			}

			public override string ToString()
			{
				return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<OnePhaseMobilityResult, string>, Unit, string, string, OnePhaseMobilityResult>("%+A")).Invoke(this);
			}

			/// <summary>
			/// Same fold as MobilityResult over two fields: calculationResults is mixed in first,
			/// then peak.
			/// </summary>
			public int GetHashCode(IEqualityComparer comp)
			{
				if (this != null)
				{
					int num = 0;
					num = -1640531527 + (_calculationResults.GetHashCode(comp) + ((num << 6) + (num >> 2)));
					return -1640531527 + (_peak.GetHashCode(comp) + ((num << 6) + (num >> 2)));
				}
				return 0;
			}

			public override int GetHashCode()
			{
				return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
			}

			/// <summary>
			/// Both equality overloads test peak first and reach calculationResults only when the
			/// peaks match.
			/// </summary>
			public bool Equals(object obj, IEqualityComparer comp)
			{
				if (this != null)
				{
					if (obj is OnePhaseMobilityResult onePhaseMobilityResult)
					{
						if (this._peak.Equals(onePhaseMobilityResult._peak, comp))
						{
							return _calculationResults.Equals(onePhaseMobilityResult._calculationResults, comp);
						}
						return false;
					}
					return false;
				}
				return obj == null;
			}

			public bool Equals(OnePhaseMobilityResult obj)
			{
				if (this != null)
				{
					if (obj != null)
					{
						if (!_peak.Equals(obj._peak))
						{
							return false;
						}
						return _calculationResults.Equals(obj._calculationResults);
					}
					return false;
				}
				return obj == null;
			}

			public override bool Equals(object obj)
			{
				if (obj is OnePhaseMobilityResult obj2)
				{
					return Equals(obj2);
				}
				return false;
			}
		}

		/// <summary>
		/// Lazy sequence yielding srcArray elements at the indices first, first+step, and so on up
		/// to last inclusive. It runs as a resumable state machine whose pc field records progress:
		/// 0 not started, 1 index enumerator just created, 2 an element is current, 3 finished. For
		/// first = 1, step = 2, last = 5 it yields srcArray[1], srcArray[3] and srcArray[5].
		/// </summary>
		[Serializable]
		[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
		[SpecialName]
		[CompilationMapping(SourceConstructFlags.Closure)]
		internal sealed class SliceSequence<T> : GeneratedSequenceBase<T>
		{
			public T[] srcArray;

			public int first;

			public int step;

			public int last;

			/// <summary>
			/// Index enumerator, built on the first GenerateNext. It is disposed and set to null
			/// when the range runs out, and disposed by Close if enumeration stops early.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public IEnumerator<int> @enum;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public int pc;

			/// <summary>
			/// Element most recently yielded; reset to default(T) whenever the sequence finishes.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public T current;

			public SliceSequence(T[] srcArray, int first, int step, int last, IEnumerator<int> @enum, int pc, T current)
			{
				this.srcArray = srcArray;
				this.first = first;
				this.step = step;
				this.last = last;
				this.@enum = @enum;
				this.pc = pc;
				this.current = current;
			}

			/// <summary>
			/// Advances one step: returns 1 after placing the next element in current, or 0 once
			/// the range is exhausted.
			/// </summary>
			public override int GenerateNext(ref IEnumerable<T> next)
			{
				bool moved = false;
				// pc 0 falls to default and builds the range enumerator, pc 2 resumes it, and pc 3
				// reports completion again without work. pc 1 leaves moved false and so finishes.
				switch (pc)
				{
					case 1:
						break;
					case 2:
						moved = @enum.MoveNext();
						break;
					case 3:
						current = default(T);
						return 0;
					default:
						// RangeInt32 yields an inclusive stepped range. A range such as first 5,
						// step 1, last 2 is empty, so the sequence ends on the first call.
						@enum = Operators.OperatorIntrinsics.RangeInt32(first, step, last).GetEnumerator();
						pc = 1;
						moved = @enum.MoveNext();
						break;
				}
				if (moved)
				{
					pc = 2;
					// Reads the shared array only when the element is reached, so an index outside
					// srcArray throws IndexOutOfRangeException at that point, not earlier.
					current = srcArray[@enum.Current];
					return 1;
				}
				// Marks the sequence finished before disposing, so any later call takes the pc 3
				// branch and never touches the disposed enumerator.
				pc = 3;
				LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
				@enum = null;
				current = default(T);
				return 0;
			}

			/// <summary>
			/// Releases the index enumerator when enumeration is abandoned midway.
			/// </summary>
			public override void Close()
			{
				Exception error = null;
				// pc is set to 3 before Dispose, so this loop ends even if Dispose throws.
				while (pc != 3)
				{
					try
					{
						if (pc != 0)
						{
							pc = 3;
							LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
						}
						pc = 3;
						current = default(T);
					}
					catch (Exception ex)
					{
						// Keeps the exception, unwrapping a RuntimeWrappedException to its inner
						// object, and rethrows it only after cleanup has finished.
						error = ex is RuntimeWrappedException wrapped ? (Exception)wrapped.WrappedException : ex;
					}
				}
				if (error != null)
				{
					throw error;
				}
			}

			/// <summary>
			/// True while an enumerator may be live (pc 1, 2 or any unexpected value), meaning
			/// Close has work to do. False before the start and after the finish.
			/// </summary>
			public override bool CheckClose
			{
				get
				{
					return pc switch
					{
						0 => false,
						3 => false,
						1 => true,
						2 => true,
						_ => true,
					};
				}
			}

			[DebuggerNonUserCode]
			public override T LastGenerated => current;

			/// <summary>
			/// Each new enumeration gets a fresh instance at pc 0 that shares srcArray and the
			/// range bounds. Enumerating twice therefore restarts from first without disturbing an
			/// enumeration in progress.
			/// </summary>
			[DebuggerNonUserCode]
			public override IEnumerator<T> GetFreshEnumerator()
			{
				T val = default(T);
				return new SliceSequence<T>(srcArray, first, step, last, null, 0, val);
			}
		}

		/// <summary>
		/// Generic closure capturing fitSettings. Specialize&lt;T&gt; builds the
		/// FitRangeFunc&lt;T&gt; for a concrete element type and passes itself as the owner.
		/// </summary>
		[Serializable]
		internal sealed class FitRangeTypeFunc : FSharpTypeFunc
		{
			public FitSettings fitSettings;

			[DebuggerNonUserCode]
			internal FitRangeTypeFunc(FitSettings fitSettings)
			{
				this.fitSettings = fitSettings;
			}

			[DebuggerNonUserCode]
			public override object Specialize<T>()
			{
				return new FitRangeFunc<T>(fitSettings, this);
			}
		}

		[Serializable]
		internal sealed class FitRangeFunc<T> : FSharpFunc<T[], T[]>
		{
			public FitSettings fitSettings;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FitRangeTypeFunc @this;

			[DebuggerNonUserCode]
			internal FitRangeFunc(FitSettings fitSettings, FitRangeTypeFunc owner)
			{
				this.fitSettings = fitSettings;
				@this = owner;
			}

			/// <summary>
			/// Reads fitSettings from the owning FitRangeTypeFunc rather than its own field. Both
			/// hold the value given at Specialize, so they agree unless one public field is
			/// reassigned.
			/// </summary>
			public override T[] Invoke(T[] srcArray)
			{
				return measureDataCompletenessSrv<T>(@this.fitSettings, srcArray);
			}
		}

		/// <summary>
		/// Record pairing a PeakFitResult with a radius, with equality and hashing built the same
		/// way as in MobilityResult.
		/// </summary>
		[Serializable]
		[CompilationMapping(SourceConstructFlags.RecordType)]
		public sealed class RadiusResult : IEquatable<RadiusResult>, IStructuralEquatable
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal PeakFitResult _fit;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal double _radius;

			[CompilationMapping(SourceConstructFlags.Field, 0)]
			public PeakFitResult fit => this._fit;

			[CompilationMapping(SourceConstructFlags.Field, 1)]
			public double radius => this._radius;

			public RadiusResult(PeakFitResult fit, double radius)
			{
				this._fit = fit;
				this._radius = radius;
			}

			public override string ToString()
			{
				return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RadiusResult, string>, Unit, string, string, RadiusResult>("%+A")).Invoke(this);
			}

			/// <summary>
			/// radius is hashed first through the comparer and fit is mixed in second. With num
			/// starting at 0, the first step is simply -1640531527 plus the radius hash.
			/// </summary>
			public int GetHashCode(IEqualityComparer comp)
			{
				if (this != null)
				{
					int num = 0;
					num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, _radius) + ((num << 6) + (num >> 2)));
					return -1640531527 + (_fit.GetHashCode(comp) + ((num << 6) + (num >> 2)));
				}
				return 0;
			}

			public override int GetHashCode()
			{
				return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
			}

			public bool Equals(object obj, IEqualityComparer comp)
			{
				if (this != null)
				{
					if (obj is RadiusResult radiusResult)
					{
						if (this._fit.Equals(radiusResult._fit, comp))
						{
							// Compared with ==, so two NaN radii differ here but are equal under
							// the typed Equals below.
							return _radius == radiusResult._radius;
						}
						return false;
					}
					return false;
				}
				return obj == null;
			}

			public bool Equals(RadiusResult obj)
			{
				if (this != null)
				{
					if (obj != null)
					{
						if (!_fit.Equals(obj._fit))
						{
							return false;
						}
						// Same NaN rule as MobilityResult: equal only when both radii are NaN or
						// compare equal.
						double num = _radius;
						double num2 = obj._radius;
						if (num != num2)
						{
							if (!double.IsNaN(num) || !double.IsNaN(num2))
							{
								return false;
							}
						}
						return true;
					}
					return false;
				}
				return obj == null;
			}

			public override bool Equals(object obj)
			{
				if (obj is RadiusResult obj2)
				{
					return Equals(obj2);
				}
				return false;
			}
		}

		/// <summary>
		/// Eight doubles for the current-based frequency-to-mobility variant. StructLayout
		/// Sequential keeps the fields in declaration order. Ordering, hashing and equality go to
		/// kl, ko, kp, kq and ks, and only null cases are handled inline.
		/// </summary>
		[Serializable]
		[StructLayout(LayoutKind.Sequential)]
		[CompilationMapping(SourceConstructFlags.RecordType)]
		public sealed class FrequencyToMobilityCurrentParams : IEquatable<FrequencyToMobilityCurrentParams>, IStructuralEquatable, IComparable<FrequencyToMobilityCurrentParams>, IComparable, IStructuralComparable
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal double _current;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal double _conductivity;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal double _electrodeArea;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal double _phaseFactor;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal double _n;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal double _wavelength;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal double _yaw;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal double _pitch;

			[CompilationMapping(SourceConstructFlags.Field, 0)]
			public double current => this._current;

			[CompilationMapping(SourceConstructFlags.Field, 1)]
			public double conductivity => this._conductivity;

			[CompilationMapping(SourceConstructFlags.Field, 2)]
			public double electrodeArea => this._electrodeArea;

			[CompilationMapping(SourceConstructFlags.Field, 3)]
			public double phaseFactor => this._phaseFactor;

			[CompilationMapping(SourceConstructFlags.Field, 4)]
			public double n => this._n;

			[CompilationMapping(SourceConstructFlags.Field, 5)]
			public double wavelength => this._wavelength;

			[CompilationMapping(SourceConstructFlags.Field, 6)]
			public double yaw => this._yaw;

			[CompilationMapping(SourceConstructFlags.Field, 7)]
			public double pitch => this._pitch;

			public FrequencyToMobilityCurrentParams(double current, double conductivity, double electrodeArea, double phaseFactor, double n, double wavelength, double yaw, double pitch)
			{
				this._current = current;
				this._conductivity = conductivity;
				this._electrodeArea = electrodeArea;
				this._phaseFactor = phaseFactor;
				this._n = n;
				this._wavelength = wavelength;
				this._yaw = yaw;
				this._pitch = pitch;
			}

			public override string ToString()
			{
				return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<FrequencyToMobilityCurrentParams, string>, Unit, string, string, FrequencyToMobilityCurrentParams>("%+A")).Invoke(this);
			}

			/// <summary>
			/// A non-null instance compared with null returns 1, null against non-null returns -1,
			/// and two nulls return 0, so null sorts first.
			/// </summary>
			public int CompareTo(FrequencyToMobilityCurrentParams obj)
			{
				if (this != null)
				{
					if (obj != null)
					{
						return kl(this, obj, null);
					}
					return 1;
				}
				if (obj != null)
				{
					return -1;
				}
				return 0;
			}

			/// <summary>
			/// Casts without a type test: an object of another type throws InvalidCastException,
			/// while null reaches the typed overload and yields 1.
			/// </summary>
			public int CompareTo(object obj)
			{
				return CompareTo((FrequencyToMobilityCurrentParams)obj);
			}

			/// <summary>
			/// The cast happens before any null check, so a wrong type throws first. Null handling
			/// then matches the typed CompareTo, and the comparer is passed on to ko.
			/// </summary>
			public int CompareTo(object obj, IComparer comp)
			{
				FrequencyToMobilityCurrentParams frequencyToMobilityCurrentParams = (FrequencyToMobilityCurrentParams)obj;
				if (this != null)
				{
					if (frequencyToMobilityCurrentParams != null)
					{
						return ko(comp, this, frequencyToMobilityCurrentParams, null);
					}
					return 1;
				}
				if (frequencyToMobilityCurrentParams != null)
				{
					return -1;
				}
				return 0;
			}

			public int GetHashCode(IEqualityComparer comp)
			{
				if (this != null)
				{
					return kp(comp, this, null);
				}
				return 0;
			}

			public override int GetHashCode()
			{
				return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
			}

			/// <summary>
			/// Passes obj to kq untyped; no type or null test happens here.
			/// </summary>
			public bool Equals(object obj, IEqualityComparer comp)
			{
				if (this != null)
				{
					return kq(this, obj, null);
				}
				return obj == null;
			}

			public bool Equals(FrequencyToMobilityCurrentParams obj)
			{
				if (this != null)
				{
					if (obj != null)
					{
						return ks(this, obj, null);
					}
					return false;
				}
				return obj == null;
			}

			/// <summary>
			/// Null or another type gives false; otherwise the typed overload and ks decide.
			/// </summary>
			public override bool Equals(object obj)
			{
				if (obj is FrequencyToMobilityCurrentParams obj2)
				{
					return Equals(obj2);
				}
				return false;
			}
		}

		[Serializable]
		[StructLayout(LayoutKind.Sequential)]
		[CompilationMapping(SourceConstructFlags.RecordType)]
		public sealed partial class FrequencyToMobilityVoltageParams : IEquatable<FrequencyToMobilityVoltageParams>, IStructuralEquatable, IComparable<FrequencyToMobilityVoltageParams>, IComparable, IStructuralComparable
		{
			/// <summary>
			/// Seven doubles for the voltage-based variant. It shares phaseFactor, n, wavelength,
			/// yaw and pitch with the current record and uses voltage and electrodeDistance in
			/// place of current, conductivity and electrodeArea.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal double _voltage;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal double _electrodeDistance;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal double _phaseFactor;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal double _n;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal double _wavelength;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal double _yaw;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal double _pitch;

			[CompilationMapping(SourceConstructFlags.Field, 0)]
			public double voltage => this._voltage;

			[CompilationMapping(SourceConstructFlags.Field, 1)]
			public double electrodeDistance => this._electrodeDistance;

			[CompilationMapping(SourceConstructFlags.Field, 2)]
			public double phaseFactor => this._phaseFactor;

			[CompilationMapping(SourceConstructFlags.Field, 3)]
			public double n => this._n;

			[CompilationMapping(SourceConstructFlags.Field, 4)]
			public double wavelength => this._wavelength;

			[CompilationMapping(SourceConstructFlags.Field, 5)]
			public double yaw => this._yaw;

			[CompilationMapping(SourceConstructFlags.Field, 6)]
			public double pitch => this._pitch;
		}
	}
}
