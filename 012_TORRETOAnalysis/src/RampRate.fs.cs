/*
 * Defines two immutable records, one holding parameters for a temperature ramp and one holding the
 * estimates computed from them, plus the entry points that compute those estimates.
 * calculateEstimates passes the parameters through translateParameters into
 * TemperatureUtils.calculateEstimates, with IsFiniteCheck as the predicate argument, and copies
 * any result into this module's EstimateResults. calculateEstimatesCpp wraps that call for native
 * callers. It writes either the result or an all -1 record into caller-owned memory, and logs
 * rather than throws if that write fails. Both records implement structural equality, hashing and
 * ordering by hand, so they can be compared, sorted and used as keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.FSharp.Core;
using NLog;

namespace TORRETO.Analysis
{
	[CompilationMapping(SourceConstructFlags.Module)]
	public static partial class RampRate
	{
		/// <summary>
		/// Immutable input record; each value is fixed at construction and exposed through a
		/// read-only property. Equality and ordering examine startingTemperature first, and hashing
		/// mixes all ten fields.
		/// </summary>
		[Serializable]
		[StructLayout(LayoutKind.Sequential)]
		[CompilationMapping(SourceConstructFlags.RecordType)]
		public sealed class RampRateParameters : IEquatable<RampRateParameters>, IStructuralEquatable, IComparable<RampRateParameters>, IComparable, IStructuralComparable
		{
			/// <summary>
			/// With sequential layout, the declaration order of these backing fields fixes their
			/// order in any marshalled copy of the record.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal double startingTemperatureValue;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal double endingTemperatureValue;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal double acqTimeValue;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal int numAcqsValue;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal int selectedWellsValue;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal double deltaTPerScanValue;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal int captureImageValue;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal int autoAttenuationEnabledValue;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal int plateSlsValue;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal double optimizationTimeValue;

			[CompilationMapping(SourceConstructFlags.Field, 0)]
			public double startingTemperature
			{
				get
				{
					return startingTemperatureValue;
				}
			}

			[CompilationMapping(SourceConstructFlags.Field, 1)]
			public double endingTemperature
			{
				get
				{
					return endingTemperatureValue;
				}
			}

			[CompilationMapping(SourceConstructFlags.Field, 2)]
			public double acqTime
			{
				get
				{
					return acqTimeValue;
				}
			}

			[CompilationMapping(SourceConstructFlags.Field, 3)]
			public int numAcqs
			{
				get
				{
					return numAcqsValue;
				}
			}

			[CompilationMapping(SourceConstructFlags.Field, 4)]
			public int selectedWells
			{
				get
				{
					return selectedWellsValue;
				}
			}

			[CompilationMapping(SourceConstructFlags.Field, 5)]
			public double deltaTPerScan
			{
				get
				{
					return deltaTPerScanValue;
				}
			}

			[CompilationMapping(SourceConstructFlags.Field, 6)]
			public int captureImage
			{
				get
				{
					return captureImageValue;
				}
			}

			[CompilationMapping(SourceConstructFlags.Field, 7)]
			public int autoAttenuationEnabled
			{
				get
				{
					return autoAttenuationEnabledValue;
				}
			}

			[CompilationMapping(SourceConstructFlags.Field, 8)]
			public int plateSls
			{
				get
				{
					return plateSlsValue;
				}
			}

			[CompilationMapping(SourceConstructFlags.Field, 9)]
			public double optimizationTime
			{
				get
				{
					return optimizationTimeValue;
				}
			}

			/// <summary>
			/// Copies each argument into its backing field unchanged. No range, sign or finiteness
			/// check happens here, so NaN or negative values reach calculateEstimates as given.
			/// </summary>
			public RampRateParameters(double startingTemperature, double endingTemperature, double acqTime, int numAcqs, int selectedWells, double deltaTPerScan, int captureImage, int autoAttenuationEnabled, int plateSls, double optimizationTime)
			{
				startingTemperatureValue = startingTemperature;
				endingTemperatureValue = endingTemperature;
				acqTimeValue = acqTime;
				numAcqsValue = numAcqs;
				selectedWellsValue = selectedWells;
				deltaTPerScanValue = deltaTPerScan;
				captureImageValue = captureImage;
				autoAttenuationEnabledValue = autoAttenuationEnabled;
				plateSlsValue = plateSls;
				optimizationTimeValue = optimizationTime;
			}

			public override string ToString()
			{
				// Formats with the F# %+A specifier, which prints the record's field names
				// alongside their values.
				return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RampRateParameters, string>, Unit, string, string, RampRateParameters>("%+A")).Invoke(this);
			}

			/// <summary>
			/// Orders by startingTemperature first: for example, 20.0 against 25.0 returns -1 at
			/// once without looking at other fields. Only a tie passes both records on to ew. A
			/// null receiver or argument sorts before any non-null record, and two nulls compare as
			/// 0.
			/// </summary>
			public int CompareTo(RampRateParameters obj)
			{
				if (this != null)
				{
					if (obj != null)
					{
						double left = startingTemperatureValue;
						double right = obj.startingTemperatureValue;
						int num;
						if (left < right)
						{
							num = -1;
						}
						else if (left > right)
						{
							num = 1;
						}
						else if (left == right)
						{
							num = 0;
						}
						else
						{
							// Reached only when none of <, > or == holds, which for doubles means
							// at least one side is NaN; the generic comparer then decides the
							// order.
							num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(LanguagePrimitives.GenericComparer, left, right);
						}
						if (num < 0)
						{
							return num;
						}
						if (num > 0)
						{
							return num;
						}
						return RampRate.ew(this, obj, null);
					}
					return 1;
				}
				if (obj != null)
				{
					return -1;
				}
				return 0;
			}

			public int CompareTo(object obj)
			{
				// The cast throws InvalidCastException for an object of any other type.
				return CompareTo((RampRateParameters)obj);
			}

			/// <summary>
			/// Same first-field ordering as the typed overload, but the caller's comparer settles
			/// the NaN case. A negative first-field result returns at once, and any other result
			/// goes to ez together with that value.
			/// </summary>
			public int CompareTo(object obj, IComparer comp)
			{
				// Casting before the type test means a non-record argument throws here, so the
				// is-checks below only separate null from non-null.
				RampRateParameters obj2 = (RampRateParameters)obj;
				if (this != null)
				{
					if (obj is RampRateParameters)
					{
						double left = startingTemperatureValue;
						double right = obj2.startingTemperatureValue;
						int num;
						if (left < right)
						{
							num = -1;
						}
						else if (left > right)
						{
							num = 1;
						}
						else if (left == right)
						{
							num = 0;
						}
						else
						{
							num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, left, right);
						}
						if (num < 0)
						{
							return num;
						}
						return RampRate.ez(comp, this, obj2, num, null);
					}
					return 1;
				}
				if (obj is RampRateParameters)
				{
					return -1;
				}
				return 0;
			}

			/// <summary>
			/// A null receiver hashes to 0; otherwise parametersHashCode mixes every field using
			/// the given comparer.
			/// </summary>
			public int GetHashCode(IEqualityComparer comp)
			{
				if (this != null)
				{
					return RampRate.parametersHashCode(comp, this, null);
				}
				return 0;
			}

			public sealed override int GetHashCode()
			{
				return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
			}

			/// <summary>
			/// Returns false early when startingTemperature differs, using plain ==, so a NaN start
			/// temperature never matches, not even another NaN. On a match, the result comes from
			/// fb.
			/// </summary>
			public bool Equals(object obj, IEqualityComparer comp)
			{
				if (this != null)
				{
					if (obj is RampRateParameters obj2)
					{
						if (startingTemperatureValue == obj2.startingTemperatureValue)
						{
							return RampRate.fb(this, obj2, null);
						}
						return false;
					}
					return false;
				}
				return obj is null;
			}

			/// <summary>
			/// Compares startingTemperature, endingTemperature and acqTime in that order and stops
			/// at the first mismatch; once all three match, the result comes from fc.
			/// </summary>
			public bool Equals(RampRateParameters obj)
			{
				if (this != null)
				{
					if (obj != null)
					{
						double num = startingTemperatureValue;
						double num2 = obj.startingTemperatureValue;
						// x != x is true only for NaN, so two NaN values count as equal here.
						// Start temperatures of NaN and NaN move on to the next field, while NaN
						// and 20.0 return false.
						if (num == num2 || (num != num && num2 != num2))
						{
							num2 = endingTemperatureValue;
							num = obj.endingTemperatureValue;
							if (num2 == num || (num2 != num2 && num != num))
							{
								num = acqTimeValue;
								num2 = obj.acqTimeValue;
								if (num == num2 || (num != num && num2 != num2))
								{
									return RampRate.fc(this, obj, null);
								}
								return false;
							}
							return false;
						}
						return false;
					}
					return false;
				}
				return obj is null;
			}

			public sealed override bool Equals(object obj)
			{
				// Any argument that is not this record, including null, gives false without
				// calling the typed Equals.
				if (obj is RampRateParameters obj2)
				{
					return Equals(obj2);
				}
				return false;
			}
		}

		/// <summary>
		/// Output record. Its field order (rampRate, totalLoops, totalTime, timePerWell) is also
		/// the layout calculateEstimatesCpp writes into native memory, so reordering or adding
		/// fields changes what native callers read.
		/// </summary>
		[Serializable]
		[StructLayout(LayoutKind.Sequential)]
		[CompilationMapping(SourceConstructFlags.RecordType)]
		public sealed class EstimateResults : IEquatable<EstimateResults>, IStructuralEquatable, IComparable<EstimateResults>, IComparable, IStructuralComparable
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal double rampRateValue;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal int totalLoopsValue;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal double totalTimeValue;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal double timePerWellValue;

			[CompilationMapping(SourceConstructFlags.Field, 0)]
			public double rampRate
			{
				get
				{
					return rampRateValue;
				}
			}

			[CompilationMapping(SourceConstructFlags.Field, 1)]
			public int totalLoops
			{
				get
				{
					return totalLoopsValue;
				}
			}

			[CompilationMapping(SourceConstructFlags.Field, 2)]
			public double totalTime
			{
				get
				{
					return totalTimeValue;
				}
			}

			[CompilationMapping(SourceConstructFlags.Field, 3)]
			public double timePerWell
			{
				get
				{
					return timePerWellValue;
				}
			}

			public EstimateResults(double rampRate, int totalLoops, double totalTime, double timePerWell)
			{
				rampRateValue = rampRate;
				totalLoopsValue = totalLoops;
				totalTimeValue = totalTime;
				timePerWellValue = timePerWell;
			}

			public override string ToString()
			{
				return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EstimateResults, string>, Unit, string, string, EstimateResults>("%+A")).Invoke(this);
			}

			/// <summary>
			/// Orders by rampRate first, and only a tie on that value reaches fd. Nulls behave as
			/// in the parameter record: null sorts first and two nulls compare as 0.
			/// </summary>
			public int CompareTo(EstimateResults obj)
			{
				if (this != null)
				{
					if (obj != null)
					{
						double left = rampRateValue;
						double right = obj.rampRateValue;
						int num;
						if (left < right)
						{
							num = -1;
						}
						else if (left > right)
						{
							num = 1;
						}
						else if (left == right)
						{
							num = 0;
						}
						else
						{
							num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(LanguagePrimitives.GenericComparer, left, right);
						}
						if (num < 0)
						{
							return num;
						}
						if (num > 0)
						{
							return num;
						}
						return RampRate.fd(this, obj, null);
					}
					return 1;
				}
				if (obj != null)
				{
					return -1;
				}
				return 0;
			}

			public int CompareTo(object obj)
			{
				return CompareTo((EstimateResults)obj);
			}

			/// <summary>
			/// As in the parameter record, the early cast throws for non-record arguments, leaving
			/// the is-checks to separate null from non-null. A non-zero first-field result is
			/// returned directly, and only a tie reaches fe.
			/// </summary>
			public int CompareTo(object obj, IComparer comp)
			{
				EstimateResults obj2 = (EstimateResults)obj;
				if (this != null)
				{
					if (obj is EstimateResults)
					{
						double left = rampRateValue;
						double right = obj2.rampRateValue;
						int num;
						if (left < right)
						{
							num = -1;
						}
						else if (left > right)
						{
							num = 1;
						}
						else if (left == right)
						{
							num = 0;
						}
						else
						{
							num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, left, right);
						}
						if (num < 0)
						{
							return num;
						}
						if (num > 0)
						{
							return num;
						}
						return RampRate.fe(comp, this, obj2, null);
					}
					return 1;
				}
				if (obj is EstimateResults)
				{
					return -1;
				}
				return 0;
			}

			public int GetHashCode(IEqualityComparer comp)
			{
				if (this != null)
				{
					int num = 0;
					// Fields are mixed from last to first. Each step takes the running value
					// shifted left 6 plus the running value shifted right 2, then adds the field's
					// hash and the constant, wrapping on overflow. With num starting at 0, the
					// first step yields the constant plus the hash of timePerWell.
					num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, timePerWellValue) + ((num << 6) + (num >> 2)));
					num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, totalTimeValue) + ((num << 6) + (num >> 2)));
					// The int field is added as its raw value rather than being hashed through the
					// comparer.
					num = -1640531527 + (totalLoopsValue + ((num << 6) + (num >> 2)));
					return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, rampRateValue) + ((num << 6) + (num >> 2)));
				}
				return 0;
			}

			public sealed override int GetHashCode()
			{
				return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
			}

			/// <summary>
			/// Compares the four fields with plain ==, so a NaN in any field makes two otherwise
			/// identical results unequal.
			/// </summary>
			public bool Equals(object obj, IEqualityComparer comp)
			{
				if (this != null)
				{
					if (obj is EstimateResults obj2)
					{
						if (rampRateValue == obj2.rampRateValue)
						{
							if (totalLoopsValue == obj2.totalLoopsValue)
							{
								if (totalTimeValue == obj2.totalTimeValue)
								{
									return timePerWellValue == obj2.timePerWellValue;
								}
								return false;
							}
							return false;
						}
						return false;
					}
					return false;
				}
				return obj is null;
			}

			public bool Equals(EstimateResults obj)
			{
				if (this != null)
				{
					// With a non-null receiver the answer comes entirely from ff, including when
					// the argument is null.
					return RampRate.ff(this, obj, null);
				}
				return obj is null;
			}

			public sealed override bool Equals(object obj)
			{
				if (obj is EstimateResults obj2)
				{
					return Equals(obj2);
				}
				return false;
			}
		}

		[SpecialName]
		[Serializable]
		[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
		[CompilationMapping(SourceConstructFlags.Closure)]
		internal static class LoggerFactory
		{
			/// <summary>
			/// Returns the NLog logger named after this module, so its log lines can be filtered by
			/// that name.
			/// </summary>
			internal static Logger Invoke()
			{
				return LogManager.GetLogger("TORRETO.Analysis.RampRate");
			}
		}

		/// <summary>
		/// Stateless predicate wrapping double.IsFinite, so NaN and both infinities give false. The
		/// single shared Instance is what calculateEstimates hands to TemperatureUtils.
		/// </summary>
		[Serializable]
		internal sealed class IsFiniteCheck : FSharpFunc<double, bool>
		{
			internal static readonly IsFiniteCheck Instance;

			[DebuggerNonUserCode]
			internal IsFiniteCheck()
			{
			}

			public override bool Invoke(double arg00)
			{
				return double.IsFinite(arg00);
			}

			static IsFiniteCheck()
			{
				Instance = new IsFiniteCheck();
			}
		}

		/// <summary>
		/// Hash for RampRateParameters, mixing fields from optimizationTime back to
		/// startingTemperature with the same shift-and-add step used by EstimateResults. Doubles go
		/// through the comparer while int fields are added raw. Records that compare equal must
		/// still hash alike, so a field added to equality must be added here too.
		/// </summary>
		internal static int parametersHashCode(IEqualityComparer comp, RampRateParameters @this, Unit unitVar)
		{
			int num = 0;
			num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.optimizationTimeValue) + ((num << 6) + (num >> 2)));
			num = -1640531527 + (@this.plateSlsValue + ((num << 6) + (num >> 2)));
			num = -1640531527 + (@this.autoAttenuationEnabledValue + ((num << 6) + (num >> 2)));
			num = -1640531527 + (@this.captureImageValue + ((num << 6) + (num >> 2)));
			num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.deltaTPerScanValue) + ((num << 6) + (num >> 2)));
			num = -1640531527 + (@this.selectedWellsValue + ((num << 6) + (num >> 2)));
			num = -1640531527 + (@this.numAcqsValue + ((num << 6) + (num >> 2)));
			num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.acqTimeValue) + ((num << 6) + (num >> 2)));
			num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.endingTemperatureValue) + ((num << 6) + (num >> 2)));
			return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.startingTemperatureValue) + ((num << 6) + (num >> 2)));
		}

		/// <summary>
		/// Thread-local holder for the module logger; reading .Value gives each thread its own
		/// instance.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.Value)]
		internal static ThreadLocal<Logger> logger => RampRate.fv;

		/// <summary>
		/// Returns None when TemperatureUtils yields no estimate, and otherwise Some with the four
		/// values copied into this module's record; multiplying by 1.0 leaves each value unchanged.
		/// </summary>
		public static FSharpOption<EstimateResults> calculateEstimates(RampRateParameters parameters)
		{
			FSharpOption<TemperatureUtils.EstimateResults> fSharpOption = TemperatureUtils.calculateEstimates(IsFiniteCheck.Instance, translateParameters(parameters));
			// A null FSharpOption is how None is represented, so this branch is the no-estimate
			// case.
			if (fSharpOption == null)
			{
				return null;
			}
			FSharpOption<TemperatureUtils.EstimateResults> fSharpOption2 = fSharpOption;
			TemperatureUtils.EstimateResults value = fSharpOption2.Value;
			return FSharpOption<EstimateResults>.Some(new EstimateResults(value.rampRate * 1.0, value.totalLoops, value.totalTime * 1.0, value.timePerWell * 1.0));
		}

		[CompilationArgumentCounts(new int[] { 1, 1 })]
		public unsafe static void calculateEstimatesCpp(RampRateParameters parameters, void* resultsPtr)
		{
			FSharpOption<EstimateResults> fSharpOption = calculateEstimates(parameters);
			// Fallback written when no estimate exists: every field is -1, a pattern native
			// callers can check for to detect the no-estimate case.
			EstimateResults estimateResults = new EstimateResults(-1.0, -1, -1.0, -1.0);
			EstimateResults obj;
			if (fSharpOption != null)
			{
				obj = fSharpOption.Value;
			}
			else
			{
				EstimateResults estimateResults2 = estimateResults;
				obj = estimateResults2;
			}
			EstimateResults estimateResults3 = obj;
			// resultsPtr must point to writable memory at least the size of EstimateResults'
			// sequential layout. Passing fDeleteOld false means nothing already in that memory is
			// freed before the copy.
			try
			{
				IntPtr ptr = new IntPtr(resultsPtr);
				Marshal.StructureToPtr(estimateResults3, ptr, fDeleteOld: false);
			}
			catch (Exception obj4)
			{
				// Non-Exception objects thrown by other code arrive wrapped in
				// RuntimeWrappedException, so they are unwrapped here and the logged exception is
				// the underlying one.
				Exception ex = (Exception)(object)((obj4 is RuntimeWrappedException) ? ((RuntimeWrappedException)obj4).WrappedException : obj4);
				// The failure is only logged: the method still returns normally, and the native
				// caller receives no error signal from this call.
				logger.Value.Error((Exception)ex, "Failed to marshal EstimateResults to unmanaged memory");
			}
		}
	}
}
