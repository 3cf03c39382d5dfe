/*
 * Gives two nested record types of ProtocolBuffers value-based equality, and gives the second one
 * ordering, hashing and text output as well. The measurement record compares its three fields one
 * by one and stops at the first mismatch. The experiment record stores fifteen values that are set
 * once in the constructor and read through getter-only properties. Its equality, ordering and
 * hashing are handed to the helper functions equalsRehydrationInfo, compareRehydrationInfo,
 * compareRehydrationInfoWith, hashRehydrationInfo and equalsRehydrationInfoWith, each called with
 * null as its final argument.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using TORRETO.DynamoCore.Instrument;
using TORRETO.DynamoCore.Common.Cuvettes;
using static TORRETO.DynamoCore.Common.Solvents;
using TORRETO.DynamoCore.Common.UserParameters;
using TORRETO.DynamoCore.Common;
using TORRETO.DynamoCore.Common.Measurements;

namespace TORRETO.Dynamo.Management.Storage
{
	public static partial class ProtocolBuffers
	{
		// A compact representation of the measurements
		public sealed partial class RehydrationMeasurement : IEquatable<RehydrationMeasurement>
		{
			// implements IEquatable
			public bool Equals(RehydrationMeasurement obj)
			{
				if (this != null)
				{
					if (obj != null)
					{
						// F# generic equality compares the lists element by element, so two lists
						// with equal items in the same order match even if they are different
						// instances.
						if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition>>(wt, obj.wt))
						{
							// Two None options are equal, and two Some options are equal only when
							// the values inside are equal under F# generic equality.
							if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<RehydrationElsData>>(wu, obj.wu))
							{
								// The third field decides the result only when the first two
								// already match, so a mismatch anywhere gives false.
								return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<PressurizationData>>(wv, obj.wv);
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
					// This branch treats two nulls as equal and a null compared with an instance
					// as unequal.
					return (obj == null) ? true : false;
				}
			}
			// overrides methods of System.Object
			public override sealed bool Equals(object obj)
			{
				// The as cast gives null both for a null argument and for an object of another
				// type, so both cases return false instead of throwing.
				RehydrationMeasurement dlsAcquisition = obj as RehydrationMeasurement;
				if (dlsAcquisition != null)
				{
					return Equals(dlsAcquisition);
				}
				else
				{
					return false;
				}
			}
		}
		// A compact representation of the experiment
		[System.Serializable]
		[CompilationMapping(SourceConstructFlags.RecordType)]
		public sealed class RehydrationInfo : IEquatable<RehydrationInfo>, IStructuralEquatable, IComparable<RehydrationInfo>, IComparable, IStructuralComparable
		{
			// Fields
			internal FSharpList<RehydrationMeasurement> _measurements;
			/// <summary>
			/// The fields are internal but never reassigned here, so after construction the record
			/// only changes if code in the same assembly writes to them directly.
			/// </summary>
			internal double _wavelength;
			internal InstrumentConstants.DlsConstants _dlsConstants;
			internal Cuvette _cuvette;
			internal Solvent _solvent;
			internal SlsParameters _slsParameters;
			internal FSharpOption<RehydrationElsInfo> _elsParameters;
			internal TORRETO.DynamoCore.Instrument.Info.Types.InstrumentType _instrumentType;
			internal String _networkName;
			internal String _serialNumber;
			internal String _firmwareVersion;
			internal double _equilibrationTime;
			internal bool _pressurized;
			internal String _operator;
			internal String _comments;
			// Properties
			[CompilationMapping(SourceConstructFlags.Field, 0)]
			public FSharpList<RehydrationMeasurement> measurements
			{
				get
				{
					return _measurements;
				}
			}
			/// <summary>
			/// The index in each CompilationMapping attribute gives the F# record field position,
			/// numbered 0 to 14 in the same order as the constructor parameters, so new fields must
			/// keep this numbering in step.
			/// </summary>
			[CompilationMapping(SourceConstructFlags.Field, 1)]
			public double wavelength
			{
				get
				{
					return _wavelength;
				}
			}
			[CompilationMapping(SourceConstructFlags.Field, 2)]
			public InstrumentConstants.DlsConstants dlsConstants
			{
				get
				{
					return _dlsConstants;
				}
			}
			[CompilationMapping(SourceConstructFlags.Field, 3)]
			public Cuvette cuvette
			{
				get
				{
					return _cuvette;
				}
			}
			[CompilationMapping(SourceConstructFlags.Field, 4)]
			public Solvent solvent
			{
				get
				{
					return _solvent;
				}
			}
			[CompilationMapping(SourceConstructFlags.Field, 5)]
			public SlsParameters slsParameters
			{
				get
				{
					return _slsParameters;
				}
			}
			[CompilationMapping(SourceConstructFlags.Field, 6)]
			public FSharpOption<RehydrationElsInfo> elsParameters
			{
				get
				{
					return _elsParameters;
				}
			}
			[CompilationMapping(SourceConstructFlags.Field, 7)]
			public TORRETO.DynamoCore.Instrument.Info.Types.InstrumentType instrumentType
			{
				get
				{
					return _instrumentType;
				}
			}
			[CompilationMapping(SourceConstructFlags.Field, 8)]
			public String networkName
			{
				get
				{
					return _networkName;
				}
			}
			[CompilationMapping(SourceConstructFlags.Field, 9)]
			public String serialNumber
			{
				get
				{
					return _serialNumber;
				}
			}
			[CompilationMapping(SourceConstructFlags.Field, 10)]
			public String firmwareVersion
			{
				get
				{
					return _firmwareVersion;
				}
			}
			[CompilationMapping(SourceConstructFlags.Field, 11)]
			public double equilibrationTime
			{
				get
				{
					return _equilibrationTime;
				}
			}
			[CompilationMapping(SourceConstructFlags.Field, 12)]
			public bool pressurized
			{
				get
				{
					return _pressurized;
				}
			}
			[CompilationMapping(SourceConstructFlags.Field, 13)]
			public String @operator
			{
				get
				{
					return _operator;
				}
			}
			[CompilationMapping(SourceConstructFlags.Field, 14)]
			public String comments
			{
				get
				{
					return _comments;
				}
			}
			// Constructors
			public RehydrationInfo(FSharpList<RehydrationMeasurement> measurements, double wavelength, InstrumentConstants.DlsConstants dlsConstants, Cuvette cuvette, Solvent solvent, SlsParameters slsParameters, FSharpOption<RehydrationElsInfo> elsParameters, TORRETO.DynamoCore.Instrument.Info.Types.InstrumentType instrumentType, String networkName, String serialNumber, String firmwareVersion, double equilibrationTime, Boolean pressurized, String @operator, String comments)
			{
				// Each argument is stored as given, with no null or range checks, so null strings
				// or a null list can end up in the record.
				_measurements = measurements;
				_wavelength = wavelength;
				_dlsConstants = dlsConstants;
				_cuvette = cuvette;
				_solvent = solvent;
				_slsParameters = slsParameters;
				_elsParameters = elsParameters;
				_instrumentType = instrumentType;
				_networkName = networkName;
				_serialNumber = serialNumber;
				_firmwareVersion = firmwareVersion;
				_equilibrationTime = equilibrationTime;
				_pressurized = pressurized;
				_operator = @operator;
				_comments = comments;
			}
			// overrides methods of System.Object
			public override String ToString()
			{
				// The output uses F# structured formatting with the %+A specifier and prints every
				// record field recursively, so the cost grows with the size of the measurements
				// list.
				return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RehydrationInfo, String>>((PrintfFormat<FSharpFunc<RehydrationInfo, String>, Unit, String, String>)(new PrintfFormat<FSharpFunc<RehydrationInfo, String>, Unit, String, String, RehydrationInfo>("%+A"))).Invoke(this);
			}
			// implements IComparable
			public int CompareTo(RehydrationInfo obj)
			{
				// Null sorts before any instance: a null argument makes this instance greater (1),
				// and two nulls compare as equal (0).
				if (this != null)
				{
					if (obj != null)
					{
						// For non-null arguments the ordering comes entirely from
						// compareRehydrationInfo, with null as the third argument.
						return compareRehydrationInfo(this, obj, null);
					}
					else
					{
						return 1;
					}
				}
				else
				{
					if (obj != null)
					{
						return -1;
					}
					else
					{
						return 0;
					}
				}
			}

			// Implementation of System.IComparable
			public int CompareTo(object obj)
			{
				// The direct cast throws InvalidCastException when the argument is not a
				// RehydrationInfo, while a null argument passes through and returns 1.
				return CompareTo((RehydrationInfo)obj);
			}
			// implements IStructuralComparable
			public int CompareTo(object obj, IComparer comp)
			{
				// The cast happens before any null check, so an argument of another type throws
				// InvalidCastException before the supplied comparer is ever used.
				RehydrationInfo rehydrationInfo = (RehydrationInfo)obj;
				if (this != null)
				{
					if ((RehydrationInfo)obj != null)
					{
						int result;
						// The caller's comparer is passed to compareRehydrationInfoWith so that
						// nested values can be ordered by it.
						result = compareRehydrationInfoWith(comp, this, rehydrationInfo, null);
						return result;
					}
					else
					{
						return 1;
					}
				}
				else
				{
					if ((RehydrationInfo)obj != null)
					{
						return -1;
					}
					else
					{
						return 0;
					}
				}
			}
			// implements IStructuralEquatable
			public int GetHashCode(IEqualityComparer comp)
			{
				if (this != null)
				{
					int result;
					// The supplied equality comparer goes to hashRehydrationInfo, so the hash can
					// vary with the comparer the caller passes in.
					result = hashRehydrationInfo(comp, this, null);
					return result;
				}
				else
				{
					return 0;
				}
			}
			// overrides methods of System.Object
			public override sealed int GetHashCode()
			{
				// The parameterless hash uses the F# generic equality comparer, so it follows the
				// structural path of the comparer overload.
				return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
			}
			// implements IStructuralEquatable
			public bool Equals(object obj, IEqualityComparer comp)
			{
				if (this != null)
				{
					bool result;
					// The argument is not type-checked here, so equalsRehydrationInfoWith receives
					// the raw object along with the comparer.
					result = equalsRehydrationInfoWith(this, obj, comp, null);
					return result;
				}
				else
				{
					return (obj == null) ? true : false;
				}
			}
			// implements IEquatable
			public bool Equals(RehydrationInfo obj)
			{
				if (this != null)
				{
					// A null argument is passed on to equalsRehydrationInfo unchanged, so that
					// helper decides what an instance compared with null gives.
					return equalsRehydrationInfo(this, obj, null);
				}
				else
				{
					return (obj == null) ? true : false;
				}
			}
			// overrides methods of System.Object
			public override sealed bool Equals(object obj)
			{
				// The as cast turns a null or a non-RehydrationInfo argument into false before the
				// typed Equals is reached.
				RehydrationInfo rehydrationInfo = obj as RehydrationInfo;
				if (rehydrationInfo != null)
				{
					return Equals(rehydrationInfo);
				}
				else
				{
					return false;
				}
			}
		}
	}
}
