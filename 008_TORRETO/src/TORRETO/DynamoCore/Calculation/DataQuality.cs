/*
 * Holds the data-quality configuration, the input record for data-quality checks, and helpers that
 * read values from that record and from the violation table. DataQualityInput collects a
 * measurement's acquisitions, cumulant and molar-mass outcomes, count rates, calibration flags,
 * cell position and optional electrophoretic (ELS) data into one immutable record. The record has
 * structural equality, comparison and hashing that go through its fields in a fixed order. Small
 * singleton function objects pull single numbers, counts or options out of ElsInfo and ElsResults.
 * violationSeverity and findViolationInfo look a Violation up in DataQualityMain.violationInfo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static TORRETO.DataQuality.Configuration;
using static TORRETO.DataQuality.Types;
using static TORRETO.DynamoCore.Common.Measurements;
using CuvetteId = TORRETO.DynamoCore.Instrument.State.CuvetteId.yz;
using TORRETO.FsUtilities;
using static TORRETO.DynamoCore.Calculation.CalculationTypes.Measurement;
using DataQualityMain = TORRETO.DataQuality.Main;
using ElsEFieldMode = TORRETO.DynamoCore.Calculation.CalculationTypes.Measurement.ElsEFieldMode;

namespace TORRETO.DynamoCore.Calculation
{
	[CompilationMapping(SourceConstructFlags.Module)]
	public static partial class DataQuality
	{
		/// <summary>
		/// Exposes the statically imported configuration value without any further checks.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.Value)]
		public static configuration dqConfig => configuration;

		/// <summary>
		/// A Result whose Error case carries a message string; callers must handle both cases and
		/// cannot assume a configuration is present.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.Value)]
		internal static FSharpResult<configuration, string> dataQualityConfigResult => loadedConfiguration;

		/// <summary>
		/// Same shape as dataQualityConfigResult, but built from checkedConfiguration rather than
		/// loadedConfiguration.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.Value)]
		internal static FSharpResult<configuration, string> newConfigResult => checkedConfiguration;

		/// <summary>
		/// Maps a cell position to a fixed index from 0 to 7. Anything not matched also yields 0,
		/// so it cannot be told apart from NoCuvette by index alone.
		/// </summary>
		public static int getCuvetteIdIndex(CuvetteId cuvetteId) => cuvetteId switch
		{
			{ IsNoCuvette: true } => 0, 
			{ IsPEEKZetaCell: true } => 1, 
			{ IsMelsaliaQuartz: true } => 2, 
			{ IsMelsaliaDisposable: true } => 3, 
			{ IsMelsaliaDisposableZetaCell: true } => 4, 
			{ IsDipCell: true } => 5, 
			{ IsGenericDlsEls: true } => 6, 
			{ IsGenericDlsOnly: true } => 7, 
			_ => 0
		};

		/// <summary>
		/// Immutable record for one data-quality check; each value is set once by the constructor
		/// and read through the public properties below.
		/// </summary>
		[Serializable]
		[CompilationMapping(SourceConstructFlags.RecordType)]
		public sealed class DataQualityInput : IEquatable<DataQualityInput>, IStructuralEquatable, IComparable<DataQualityInput>, IComparable, IStructuralComparable
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly FSharpList<DlsAcquisition> acqsTemp;

			/// <summary>
			/// An Error case carries a message in place of the cumulant results, so the outcome of
			/// a failed analysis can still be passed along.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly FSharpResult<CumulantsResults, string> cumulantsTemp;

			/// <summary>
			/// Two levels: None means no molar-mass entry at all, while Some(Error msg) carries a
			/// failed value together with its message.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly FSharpOption<FSharpResult<double, string>> molarMassTemp;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly double forwardMonitorTemp;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly double countRateTemp;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly double slsIntensityTemp;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly double normCountRateTemp;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly bool hasCalibrationTemp;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly bool hasSolventOffsetTemp;

			/// <summary>
			/// getCuvetteIdIndex can turn this into an index from 0 to 7.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly CuvetteId cuvetteIdTemp;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly MeasurementType measTypeTemp;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly bool haveTurbidityCalibrationTemp;

			/// <summary>
			/// None means no solvent cell calibration value is held for this input.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly FSharpOption<double> solventCuvetteCalTemp;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly bool autoAttenuationFailedTemp;

			/// <summary>
			/// The ELS values are optional, so the extractor functions below map over them and give
			/// None when they are absent.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly FSharpOption<ElsInfo> elsInfoTemp;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly FSharpOption<ElsResults> elsResultsTemp;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly FSharpOption<double> measuredVoltageTemp;

			/// <summary>
			/// The number after Field is the property's position among the record fields, counted
			/// from 0 to 16; F# reflection and %+A printing use it to order the fields.
			/// </summary>
			[CompilationMapping(SourceConstructFlags.Field, 0)]
			public FSharpList<DlsAcquisition> acqs => acqsTemp;

			[CompilationMapping(SourceConstructFlags.Field, 1)]
			public FSharpResult<CumulantsResults, string> cumulants => cumulantsTemp;

			[CompilationMapping(SourceConstructFlags.Field, 2)]
			public FSharpOption<FSharpResult<double, string>> molarMass => molarMassTemp;

			[CompilationMapping(SourceConstructFlags.Field, 3)]
			public double forwardMonitor => forwardMonitorTemp;

			[CompilationMapping(SourceConstructFlags.Field, 4)]
			public double countRate => countRateTemp;

			[CompilationMapping(SourceConstructFlags.Field, 5)]
			public double slsIntensity => slsIntensityTemp;

			[CompilationMapping(SourceConstructFlags.Field, 6)]
			public double normCountRate => normCountRateTemp;

			[CompilationMapping(SourceConstructFlags.Field, 7)]
			public bool hasCalibration => hasCalibrationTemp;

			[CompilationMapping(SourceConstructFlags.Field, 8)]
			public bool hasSolventOffset => hasSolventOffsetTemp;

			[CompilationMapping(SourceConstructFlags.Field, 9)]
			public CuvetteId cuvetteId => cuvetteIdTemp;

			[CompilationMapping(SourceConstructFlags.Field, 10)]
			public MeasurementType measType => measTypeTemp;

			[CompilationMapping(SourceConstructFlags.Field, 11)]
			public bool haveTurbidityCalibration => haveTurbidityCalibrationTemp;

			[CompilationMapping(SourceConstructFlags.Field, 12)]
			public FSharpOption<double> solventCuvetteCal => solventCuvetteCalTemp;

			[CompilationMapping(SourceConstructFlags.Field, 13)]
			public bool autoAttenuationFailed => autoAttenuationFailedTemp;

			[CompilationMapping(SourceConstructFlags.Field, 14)]
			public FSharpOption<ElsInfo> elsInfo => elsInfoTemp;

			[CompilationMapping(SourceConstructFlags.Field, 15)]
			public FSharpOption<ElsResults> elsResults => elsResultsTemp;

			[CompilationMapping(SourceConstructFlags.Field, 16)]
			public FSharpOption<double> measuredVoltage => measuredVoltageTemp;

			/// <summary>
			/// Stores each argument unchanged with no range or null checks, so NaN counts or a null
			/// list are kept exactly as given.
			/// </summary>
			public DataQualityInput(FSharpList<DlsAcquisition> acqs, FSharpResult<CumulantsResults, string> cumulants, FSharpOption<FSharpResult<double, string>> molarMass, double forwardMonitor, double countRate, double slsIntensity, double normCountRate, bool hasCalibration, bool hasSolventOffset, CuvetteId cuvetteId, MeasurementType measType, bool haveTurbidityCalibration, FSharpOption<double> solventCuvetteCal, bool autoAttenuationFailed, FSharpOption<ElsInfo> elsInfo, FSharpOption<ElsResults> elsResults, FSharpOption<double> measuredVoltage)
			{
				acqsTemp = acqs;
				cumulantsTemp = cumulants;
				molarMassTemp = molarMass;
				forwardMonitorTemp = forwardMonitor;
				countRateTemp = countRate;
				slsIntensityTemp = slsIntensity;
				normCountRateTemp = normCountRate;
				hasCalibrationTemp = hasCalibration;
				hasSolventOffsetTemp = hasSolventOffset;
				cuvetteIdTemp = cuvetteId;
				measTypeTemp = measType;
				haveTurbidityCalibrationTemp = haveTurbidityCalibration;
				solventCuvetteCalTemp = solventCuvetteCal;
				autoAttenuationFailedTemp = autoAttenuationFailed;
				elsInfoTemp = elsInfo;
				elsResultsTemp = elsResults;
				measuredVoltageTemp = measuredVoltage;
			}

			/// <summary>
			/// Uses F# structured "%+A" formatting, so the text lists every field by name,
			/// including nested options and results.
			/// </summary>
			public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DataQualityInput, string>>(new PrintfFormat<FSharpFunc<DataQualityInput, string>, Unit, string, string, DataQualityInput>("%+A")).Invoke(this);

			/// <summary>
			/// Orders two inputs field by field in record order, with acqs first; null sorts before
			/// any instance.
			/// </summary>
			public int CompareTo(DataQualityInput obj)
			{
				if (this != null)
				{
					if (obj != null)
					{
						// A negative result ends the comparison here. A zero or positive result is
						// passed on, because compareFromCumulants returns n when it is positive
						// and moves to the next field only on a tie.
						int acqsComparison = acqs.CompareTo(obj.acqs, LanguagePrimitives.GenericComparer);
						if (acqsComparison < 0)
						{
							return acqsComparison;
						}
						return compareFromCumulants(this, obj, acqsComparison, null);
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
			/// The cast throws InvalidCastException for any object that is not a DataQualityInput,
			/// while null becomes a null input and compares as smaller.
			/// </summary>
			public int CompareTo(object obj) => CompareTo((DataQualityInput)obj);

			/// <summary>
			/// Works like CompareTo(DataQualityInput), but the supplied comparer is used for the
			/// list and passed on for the remaining fields.
			/// </summary>
			public int CompareTo(object obj, IComparer comp)
			{
				var dataQualityInput = (DataQualityInput)obj;
				if (this != null)
				{
					if (dataQualityInput != null)
					{
						int acqsComparison = acqs.CompareTo(dataQualityInput.acqs, comp);
						if (acqsComparison < 0)
						{
							return acqsComparison;
						}
						return compareFromCumulantsWith(comp, this, dataQualityInput, acqsComparison, null);
					}
					return 1;
				}
				if (dataQualityInput != null)
				{
					return -1;
				}
				return 0;
			}

			/// <summary>
			/// Hashes through hashFields with the given comparer, so equal inputs under that
			/// comparer give the same value.
			/// </summary>
			public int GetHashCode(IEqualityComparer comp)
			{
				if (this != null)
				{
					return hashFields(comp, this, null);
				}
				return 0;
			}

			/// <summary>
			/// Uses the F# generic equality comparer, which keeps it in step with Equals(object).
			/// </summary>
			public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

			/// <summary>
			/// Tests acqs with the supplied comparer before the remaining fields, so a difference
			/// in the list stops the check before the cumulants are compared.
			/// </summary>
			public bool Equals(object obj, IEqualityComparer comp)
			{
				if (this != null)
				{
					if (obj is DataQualityInput dataQualityInput)
					{
						if (acqs.Equals(dataQualityInput.acqs, comp))
						{
							return equalsFromCumulants(this, dataQualityInput, comp, null);
						}
						return false;
					}
					return false;
				}
				return !(obj != null);
			}

			/// <summary>
			/// Checks acqs, cumulants and molarMass here with F# ER generic equality before the
			/// remaining fields are compared.
			/// </summary>
			public bool Equals(DataQualityInput obj)
			{
				if (this != null)
				{
					if (obj != null)
					{
						if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(acqs, obj.acqs))
						{
							if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(cumulants, obj.cumulants))
							{
								if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(molarMass, obj.molarMass))
								{
									return hb(this, obj, null);
								}
								return false;
							}
							return false;
						}
						return false;
					}
					return false;
				}
				return !(obj != null);
			}

			/// <summary>
			/// Any object that is not a DataQualityInput, null included, is unequal.
			/// </summary>
			public sealed override bool Equals(object obj)
			{
				if (obj is DataQualityInput dataQualityInput)
				{
					return Equals(dataQualityInput);
				}
				return false;
			}
		}

		/// <summary>
		/// Goes on from the acqs result n: a positive n is returned as it is; otherwise cumulants,
		/// molarMass and forwardMonitor are compared in turn, and the first nonzero result wins.
		/// Example: n = 0, equal cumulants and molar mass, forwardMonitor 1.2 against 3.4 gives -1.
		/// </summary>
		internal static int compareFromCumulants(DataQualityInput @this, DataQualityInput obj, int n, Unit unitVar)
		{
			if (n > 0)
			{
				return n;
			}
			IComparer genericComparer = LanguagePrimitives.GenericComparer;
			int num = @this.cumulantsTemp.CompareTo(obj.cumulantsTemp, genericComparer);
			if (num < 0)
			{
				return num;
			}
			if (num > 0)
			{
				return num;
			}
			// Options and results are compared structurally by the generic comparer.
			int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, @this.molarMassTemp, obj.molarMassTemp);
			if (num2 < 0)
			{
				return num2;
			}
			if (num2 > 0)
			{
				return num2;
			}
			genericComparer = LanguagePrimitives.GenericComparer;
			double num3 = @this.forwardMonitorTemp;
			double num4 = obj.forwardMonitorTemp;
			int num5;
			// The three explicit tests cover ordinary doubles; the final branch runs only when one
			// of the two values is NaN, and the generic comparer then decides.
			if (num3 < num4)
			{
				num5 = -1;
			}
			else if (num3 > num4)
			{
				num5 = 1;
			}
			else if (num3 == num4)
			{
				num5 = 0;
			}
			else
			{
				num5 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, num3, num4);
			}
			int num6 = num5;
			// A negative result is returned at once; a tie or a positive value is handed on with
			// the rest of the comparison.
			if (num6 < 0)
			{
				return num6;
			}
			return gp(@this, obj, num6, null);
		}

		/// <summary>
		/// Same steps as compareFromCumulants, but the caller's comparer is used for every field,
		/// including the NaN fallback for forwardMonitor.
		/// </summary>
		internal static int compareFromCumulantsWith(IComparer comp, DataQualityInput @this, DataQualityInput objTemp, int n, Unit unitVar)
		{
			if (n > 0)
			{
				return n;
			}
			int num = @this.cumulantsTemp.CompareTo(objTemp.cumulantsTemp, comp);
			if (num < 0)
			{
				return num;
			}
			if (num > 0)
			{
				return num;
			}
			int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.molarMassTemp, objTemp.molarMassTemp);
			if (num2 < 0)
			{
				return num2;
			}
			if (num2 > 0)
			{
				return num2;
			}
			double num3 = @this.forwardMonitorTemp;
			double num4 = objTemp.forwardMonitorTemp;
			int num5;
			if (num3 < num4)
			{
				num5 = -1;
			}
			else if (num3 > num4)
			{
				num5 = 1;
			}
			else if (num3 == num4)
			{
				num5 = 0;
			}
			else
			{
				num5 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, num3, num4);
			}
			int num6 = num5;
			if (num6 < 0)
			{
				return num6;
			}
			return gu(comp, @this, objTemp, num6, null);
		}

		/// <summary>
		/// Folds the fields into one int in reverse record order, from measuredVoltage back to
		/// acqs. Each step adds a fixed constant, the field's hash, and the running value shifted
		/// left by 6 plus shifted right by 2. Example: with a running value of 8 the mix term is
		/// 512 + 2 = 514. Booleans count as 1 or 0, and measType counts as its integer value.
		/// </summary>
		internal static int hashFields(IEqualityComparer comp, DataQualityInput @this, Unit unitVar)
		{
			int num = 0;
			num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.measuredVoltageTemp) + ((num << 6) + (num >> 2)));
			num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.elsResultsTemp) + ((num << 6) + (num >> 2)));
			num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.elsInfoTemp) + ((num << 6) + (num >> 2)));
			// Boolean fields count as 1 or 0 here, so true and false always hash differently.
			num = -1640531527 + ((@this.autoAttenuationFailedTemp ? 1 : 0) + ((num << 6) + (num >> 2)));
			num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.solventCuvetteCalTemp) + ((num << 6) + (num >> 2)));
			num = -1640531527 + ((@this.haveTurbidityCalibrationTemp ? 1 : 0) + ((num << 6) + (num >> 2)));
			num = -1640531527 + ((int)@this.measTypeTemp + ((num << 6) + (num >> 2)));
			num = -1640531527 + (@this.cuvetteIdTemp.GetHashCode(comp) + ((num << 6) + (num >> 2)));
			num = -1640531527 + ((@this.hasSolventOffsetTemp ? 1 : 0) + ((num << 6) + (num >> 2)));
			num = -1640531527 + ((@this.hasCalibrationTemp ? 1 : 0) + ((num << 6) + (num >> 2)));
			num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.normCountRateTemp) + ((num << 6) + (num >> 2)));
			num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.slsIntensityTemp) + ((num << 6) + (num >> 2)));
			num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.countRateTemp) + ((num << 6) + (num >> 2)));
			num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.forwardMonitorTemp) + ((num << 6) + (num >> 2)));
			num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.molarMassTemp) + ((num << 6) + (num >> 2)));
			num = -1640531527 + (@this.cumulantsTemp.GetHashCode(comp) + ((num << 6) + (num >> 2)));
			return -1640531527 + (@this.acqsTemp.GetHashCode(comp) + ((num << 6) + (num >> 2)));
		}

		/// <summary>
		/// Goes on after acqs has matched. It checks cumulants, molarMass, the four doubles and the
		/// two calibration flags in record order, and returns false at the first mismatch.
		/// </summary>
		internal static bool equalsFromCumulants(DataQualityInput @this, DataQualityInput that, IEqualityComparer comp, Unit unitVar)
		{
			if (@this.cumulantsTemp.Equals(that.cumulantsTemp, comp))
			{
				if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.molarMassTemp, that.molarMassTemp))
				{
					// The doubles are compared with ==, so a NaN in any of them makes two
					// otherwise identical inputs unequal.
					if (@this.forwardMonitorTemp == that.forwardMonitorTemp)
					{
						if (@this.countRateTemp == that.countRateTemp)
						{
							if (@this.slsIntensityTemp == that.slsIntensityTemp)
							{
								if (@this.normCountRateTemp == that.normCountRateTemp)
								{
									if (@this.hasCalibrationTemp == that.hasCalibrationTemp)
									{
										if (@this.hasSolventOffsetTemp == that.hasSolventOffsetTemp)
										{
											return ha(@this, that, comp, null);
										}
										return false;
									}
									return false;
								}
								return false;
							}
							return false;
						}
						return false;
					}
					return false;
				}
				return false;
			}
			return false;
		}

		/// <summary>
		/// Counts the readings in one ELS data block; AcquisitionOrderCountFunc uses it.
		/// </summary>
		[Serializable]
internal sealed class AcquisitionCountFunc : FSharpFunc<ElsDataInfo, int> {
			[DebuggerNonUserCode]
			internal AcquisitionCountFunc()
			{
			}

			public override int Invoke(ElsDataInfo data)
			{
				return data.readings.Length;
			}

			/// <summary>
			/// The function object has no state, so this single shared instance is reused for every
			/// call.
			/// </summary>
			internal static readonly AcquisitionCountFunc Instance = new AcquisitionCountFunc();
		}

		/// <summary>
		/// Gives the reading count of the optional mobility data, with None passed through;
		/// mobility data holding 12 readings gives Some 12.
		/// </summary>
		[Serializable]
		internal sealed class AcquisitionOrderCountFunc : FSharpFunc<ElsInfo, FSharpOption<int>> {
			[DebuggerNonUserCode]
			internal AcquisitionOrderCountFunc()
			{
			}

			public override FSharpOption<int> Invoke(ElsInfo info)
			{
				return OptionModule.Map(AcquisitionCountFunc.Instance, info.mobilityData);
			}

			internal static readonly AcquisitionOrderCountFunc Instance = new AcquisitionOrderCountFunc();
		}

		/// <summary>
		/// Takes the absolute value of the shift before addUnits, so -3.5 and 3.5 give the same
		/// result.
		/// </summary>
		[Serializable]
		internal sealed class AbsoluteShiftFunc : FSharpFunc<ElsResults, double> {
			[DebuggerNonUserCode]
			internal AbsoluteShiftFunc()
			{
			}

			public override double Invoke(ElsResults info)
			{
				return MeasurementUnits.addUnits(Math.Abs(info.shift));
			}

			internal static readonly AbsoluteShiftFunc Instance = new AbsoluteShiftFunc();
		}

		/// <summary>
		/// Returns the amplitude as stored, without units or sign change.
		/// </summary>
		[Serializable]
		internal sealed class AmplitudeFunc : FSharpFunc<ElsResults, double> {
			[DebuggerNonUserCode]
			internal AmplitudeFunc()
			{
			}

			public override double Invoke(ElsResults info)
			{
				return info.amplitude;
			}

			internal static readonly AmplitudeFunc Instance = new AmplitudeFunc();
		}

		/// <summary>
		/// Unlike AbsoluteShiftFunc, the width keeps its sign before addUnits is applied.
		/// </summary>
		[Serializable]
		internal sealed class WidthFunc : FSharpFunc<ElsResults, double> {
			[DebuggerNonUserCode]
			internal WidthFunc()
			{
			}

			public override double Invoke(ElsResults info)
			{
				return MeasurementUnits.addUnits(info.width);
			}

			internal static readonly WidthFunc Instance = new WidthFunc();
		}

		/// <summary>
		/// Returns its argument unchanged.
		/// </summary>
		[Serializable]
		internal sealed class VoltageFunc : FSharpFunc<double, double> {
			[DebuggerNonUserCode]
			internal VoltageFunc()
			{
			}

			public override double Invoke(double volt)
			{
				return volt;
			}

			internal static readonly VoltageFunc Instance = new VoltageFunc();
		}

		/// <summary>
		/// Returns the conductivity stored on the ELS info.
		/// </summary>
		[Serializable]
		internal sealed class AveragedConductivityFunc : FSharpFunc<ElsInfo, double> {
			[DebuggerNonUserCode]
			internal AveragedConductivityFunc()
			{
			}

			public override double Invoke(ElsInfo info)
			{
				return info.conductivity;
			}

			internal static readonly AveragedConductivityFunc Instance = new AveragedConductivityFunc();
		}

		/// <summary>
		/// Reads the threshold from the ELS constants rather than from the measurement parameters.
		/// </summary>
		[Serializable]
		internal sealed class LowConductivityThresholdFunc : FSharpFunc<ElsInfo, double> {
			[DebuggerNonUserCode]
			internal LowConductivityThresholdFunc()
			{
			}

			public override double Invoke(ElsInfo info)
			{
				return info.constants.lowConductivityThreshold;
			}

			internal static readonly LowConductivityThresholdFunc Instance = new LowConductivityThresholdFunc();
		}

		/// <summary>
		/// ConstantVoltage maps to 0; every other field mode maps to 1.
		/// </summary>
		[Serializable]
		internal sealed class FieldModeIndexFunc : FSharpFunc<ElsEFieldMode, int> {
			[DebuggerNonUserCode]
			internal FieldModeIndexFunc()
			{
			}

			public override int Invoke(ElsEFieldMode mode)
			{
				if (mode is ElsEFieldMode.ConstantVoltage)
				{
					return 0;
				}
				return 1;
			}

			internal static readonly FieldModeIndexFunc Instance = new FieldModeIndexFunc();
		}

		/// <summary>
		/// Maps the optional field mode through FieldModeIndexFunc, so a missing mode stays None
		/// rather than becoming 0 or 1.
		/// </summary>
		[Serializable]
		internal sealed class FieldModeFunc : FSharpFunc<ElsInfo, FSharpOption<int>> {
			[DebuggerNonUserCode]
			internal FieldModeFunc()
			{
			}

			public override FSharpOption<int> Invoke(ElsInfo info)
			{
				return OptionModule.Map(FieldModeIndexFunc.Instance, info.eFieldMode);
			}

			internal static readonly FieldModeFunc Instance = new FieldModeFunc();
		}

		/// <summary>
		/// Turns the zeta potential model in the ELS parameters into a ZetaModel value.
		/// </summary>
		[Serializable]
		internal sealed class ZetaModelFunc : FSharpFunc<ElsInfo, ZetaModel> {
			[DebuggerNonUserCode]
			internal ZetaModelFunc()
			{
			}

			public override ZetaModel Invoke(ElsInfo info)
			{
				// Any zeta potential model other than Smoluchowski or Huckel is reported as Henry.
				return info.parameters.zetaPotentialModel switch
				{
					{ IsSmoluchowski: true } => ZetaModel.Smoluchowski, 
					{ IsHuckel: true } => ZetaModel.Huckel, 
					_ => ZetaModel.Henry, 
				};
			}

			internal static readonly ZetaModelFunc Instance = new ZetaModelFunc();
		}

		/// <summary>
		/// Turns the detector saturation flag into 1 when saturated and 0 otherwise.
		/// </summary>
		[Serializable]
		internal sealed class IgnoreConductivityFunc : FSharpFunc<ElsInfo, int> {
			[DebuggerNonUserCode]
			internal IgnoreConductivityFunc()
			{
			}

			public override int Invoke(ElsInfo info)
			{
				if (info.elsDetectorIsSaturated)
				{
					return 1;
				}
				return 0;
			}

			internal static readonly IgnoreConductivityFunc Instance = new IgnoreConductivityFunc();
		}

		[Serializable]
		internal sealed partial class SeverityViolationMatch : FSharpFunc<ViolationInfo, bool> {
		/// <summary>
		/// The Violation supplied at construction, kept as a public field of the matcher.
		/// </summary>
		public Violation violation;

			[DebuggerNonUserCode]
			internal SeverityViolationMatch(Violation violation)
			{
				this.violation = violation;
			}
		}

		[Serializable]
		internal sealed partial class ViolationMatch : FSharpFunc<ViolationInfo, bool> {
		/// <summary>
		/// The Violation supplied at construction, kept as a public field of the matcher.
		/// </summary>
		public Violation violation;

			[DebuggerNonUserCode]
			internal ViolationMatch(Violation violation)
			{
				this.violation = violation;
			}
		}

		/// <summary>
		/// Returns the severity of the first violationInfo entry accepted by the matcher;
		/// ArrayModule.Find throws KeyNotFoundException if no entry matches.
		/// </summary>
		internal static Severity violationSeverity(Violation violation)
		{
			return ArrayModule.Find(new SeverityViolationMatch(violation), DataQualityMain.violationInfo).severity;
		}

		/// <summary>
		/// Returns the whole first matching entry from DataQualityMain.violationInfo and, like
		/// violationSeverity, throws KeyNotFoundException when none is found.
		/// </summary>
		internal static ViolationInfo findViolationInfo(Violation violation)
		{
			return ArrayModule.Find(new ViolationMatch(violation), DataQualityMain.violationInfo);
		}
	}
}
