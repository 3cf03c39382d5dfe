/*
 * Defines the message and error types of the calculation pipeline. CalculationResultMsg pairs a
 * CalculationId with a CalculationResult. CalculationError is a union of seven cases without data,
 * each exposed as one shared instance, and its comparison, equality, hashing and text all depend
 * only on an integer tag. Calculation is the base of a request union whose cases are built through
 * New* factories. Its MeasurementCalculation case carries a typed actor reference that accepts a
 * CalculationResultMsg wrapping either MeasurementResults or a CalculationError. The dg and dh
 * classes give the debugger a view of the Success and Failed result payloads.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using static Akkling.ActorRefs;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Calculation
{
	public static partial class CalculationTypes
	{
		public abstract partial class CalculationResult<result> : IEquatable<CalculationResult<result>>, IStructuralEquatable
		{
			/// <summary>
			/// Cancelled case of CalculationResult, carrying no payload; it can only be created
			/// from inside the assembly through its internal constructor.
			/// </summary>
			[Serializable]
			[DebuggerDisplay("{__DebugDisplay(),nq}")]
			internal class _Cancelled : CalculationResult<result>
			{
				[DebuggerNonUserCode]
				internal _Cancelled()
				{
				}
			}

			/// <summary>
			/// Debugger views of the Success and Failed cases (named by the DebuggerTypeProxy
			/// attributes on those cases).
			/// </summary>
			[SpecialName]
			internal class dg
			{
				/// <summary>
				/// Wrapped Success case; hidden from the debugger so that only Item appears in the
				/// view.
				/// </summary>
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				internal Success _obj;

				[DebuggerNonUserCode]
				public dg(Success obj)
				{
					_obj = obj;
				}

				/// <summary>
				/// Reads the Success payload directly from the wrapped case's item field, mapped as
				/// field 0 of union case 0.
				/// </summary>
				[CompilationMapping(SourceConstructFlags.Field, 0, 0)]
				public result Item => _obj.item;
			}

			[SpecialName]
			internal class dh
			{
				/// <summary>
				/// Wrapped Failed case; Item below exposes its Exception payload, mapped as field 0
				/// of union case 1.
				/// </summary>
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				internal Failed _obj;

				[DebuggerNonUserCode]
				public dh(Failed obj)
				{
					_obj = obj;
				}

				[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
				public Exception Item => _obj.item;
			}
		}

		/// <summary>
		/// Record pairing a calculation id with its result. Callers outside read the fields only
		/// through the get-only properties below, and both fields are set once in the constructor.
		/// </summary>
		[Serializable]
		[CompilationMapping(SourceConstructFlags.RecordType)]
		public sealed class CalculationResultMsg<T0> : IEquatable<CalculationResultMsg<T0>>, IStructuralEquatable
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal CalculationId _id;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal CalculationResult<T0> _result;

			[CompilationMapping(SourceConstructFlags.Field, 0)]
			public CalculationId id
			{
				get
				{
					return _id;
				}
			}

			[CompilationMapping(SourceConstructFlags.Field, 1)]
			public CalculationResult<T0> result
			{
				get
				{
					return _result;
				}
			}

			public CalculationResultMsg(CalculationId id, CalculationResult<T0> result)
			{
				_id = id;
				_result = result;
			}

			public override string ToString()
			{
				// Uses F# structured printing (%+A), which writes the record with its field names.
				return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CalculationResultMsg<T0>, string>>(new PrintfFormat<FSharpFunc<CalculationResultMsg<T0>, string>, Unit, string, string, CalculationResultMsg<T0>>("%+A")).Invoke(this);
			}

			public int GetHashCode(IEqualityComparer comp)
			{
				if (this == null)
				{
					return 0;
				}
				int num = 0;
				// Folds _result first and then _id into a running hash with h' = -1640531527 +
				// (fieldHash + (h << 6) + (h >> 2)), starting from 0. The first step therefore
				// gives -1640531527 + hash(_result), and the second step mixes hash(_id) into that
				// value. Swapping the order would change every hash value.
				num = -1640531527 + (_result.GetHashCode(comp) + ((num << 6) + (num >> 2)));
				return -1640531527 + (_id.GetHashCode(comp) + ((num << 6) + (num >> 2)));
			}

			public sealed override int GetHashCode()
			{
				// F# generic equality comparer, so hashing the fields stays consistent with the
				// structural Equals below.
				return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
			}

			/// <summary>
			/// Compares the id first and skips the result comparison when the ids differ. Both
			/// comparisons go through the supplied comparer.
			/// </summary>
			public bool Equals(object obj, IEqualityComparer comp)
			{
				if (this == null)
				{
					return obj == null;
				}
				if (!(obj is CalculationResultMsg<T0> calculationResultMsg))
				{
					return false;
				}
				if (!_id.Equals(calculationResultMsg._id, comp))
				{
					return false;
				}
				return _result.Equals(calculationResultMsg._result, comp);
			}

			/// <summary>
			/// Typed equality uses each field's own Equals without a comparer. Null is never equal
			/// to a non-null message.
			/// </summary>
			public bool Equals(CalculationResultMsg<T0> obj)
			{
				if (this == null)
				{
					return obj == null;
				}
				if (obj == null)
				{
					return false;
				}
				if (!_id.Equals(obj._id))
				{
					return false;
				}
				return _result.Equals(obj._result);
			}

			public sealed override bool Equals(object obj)
			{
				// Null or any other type gives false before the typed comparison runs.
				if (!(obj is CalculationResultMsg<T0> obj2))
				{
					return false;
				}
				return Equals(obj2);
			}
		}

		/// <summary>
		/// Error union of seven cases without data, tagged 0 to 6. ToString turns each case into a
		/// readable message.
		/// </summary>
		[Serializable]
		[DebuggerDisplay("{__DebugDisplay(),nq}")]
		[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
		[CompilationMapping(SourceConstructFlags.SumType)]
		public sealed class CalculationError : IEquatable<CalculationError>, IStructuralEquatable, IComparable<CalculationError>, IComparable, IStructuralComparable
		{
			/// <summary>
			/// Case index from 0 to 6. Comparison, hashing, equality and ToString read only this
			/// value.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly int _tag;

			/// <summary>
			/// One instance per case, created when the type is initialised. The public case
			/// properties return these shared objects. Because equality is by tag, any other
			/// instance with the same tag still compares equal.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal static readonly CalculationError _unique_NoData = new CalculationError(0);

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal static readonly CalculationError _unique_ZeroLaserMonitor = new CalculationError(1);

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal static readonly CalculationError _unique_SizeMismatch = new CalculationError(2);

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal static readonly CalculationError _unique_OutOfTolueneLimit = new CalculationError(3);

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal static readonly CalculationError _unique_NoCumulants = new CalculationError(4);

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal static readonly CalculationError _unique_NoRegularization = new CalculationError(5);

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal static readonly CalculationError _unique_InvalidValue = new CalculationError(6);

			/// <summary>
			/// Returns the shared tag-0 instance. The other case properties below follow the same
			/// pattern for tags 1 to 6.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public static CalculationError NoData
			{
				[DebuggerNonUserCode]
				[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
				get
				{
					return _unique_NoData;
				}
			}

			/// <summary>
			/// Is* checks compare Tag with the case index and do not check reference identity.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			[DebuggerNonUserCode]
			public bool IsNoData
			{
				[DebuggerNonUserCode]
				get
				{
					return Tag == 0;
				}
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public static CalculationError ZeroLaserMonitor
			{
				[DebuggerNonUserCode]
				[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
				get
				{
					return _unique_ZeroLaserMonitor;
				}
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			[DebuggerNonUserCode]
			public bool IsZeroLaserMonitor
			{
				[DebuggerNonUserCode]
				get
				{
					return Tag == 1;
				}
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public static CalculationError SizeMismatch
			{
				[DebuggerNonUserCode]
				[CompilationMapping(SourceConstructFlags.UnionCase, 2)]
				get
				{
					return _unique_SizeMismatch;
				}
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			[DebuggerNonUserCode]
			public bool IsSizeMismatch
			{
				[DebuggerNonUserCode]
				get
				{
					return Tag == 2;
				}
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public static CalculationError OutOfTolueneLimit
			{
				[DebuggerNonUserCode]
				[CompilationMapping(SourceConstructFlags.UnionCase, 3)]
				get
				{
					return _unique_OutOfTolueneLimit;
				}
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			[DebuggerNonUserCode]
			public bool IsOutOfTolueneLimit
			{
				[DebuggerNonUserCode]
				get
				{
					return Tag == 3;
				}
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public static CalculationError NoCumulants
			{
				[DebuggerNonUserCode]
				[CompilationMapping(SourceConstructFlags.UnionCase, 4)]
				get
				{
					return _unique_NoCumulants;
				}
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			[DebuggerNonUserCode]
			public bool IsNoCumulants
			{
				[DebuggerNonUserCode]
				get
				{
					return Tag == 4;
				}
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public static CalculationError NoRegularization
			{
				[DebuggerNonUserCode]
				[CompilationMapping(SourceConstructFlags.UnionCase, 5)]
				get
				{
					return _unique_NoRegularization;
				}
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			[DebuggerNonUserCode]
			public bool IsNoRegularization
			{
				[DebuggerNonUserCode]
				get
				{
					return Tag == 5;
				}
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public static CalculationError InvalidValue
			{
				[DebuggerNonUserCode]
				[CompilationMapping(SourceConstructFlags.UnionCase, 6)]
				get
				{
					return _unique_InvalidValue;
				}
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			[DebuggerNonUserCode]
			public bool IsInvalidValue
			{
				[DebuggerNonUserCode]
				get
				{
					return Tag == 6;
				}
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			[DebuggerNonUserCode]
			public int Tag
			{
				[DebuggerNonUserCode]
				get
				{
					return _tag;
				}
			}

			/// <summary>
			/// The tag is not range-checked. ToString sends any value outside 0 to 6 to the NoData
			/// message.
			/// </summary>
			[DebuggerNonUserCode]
			internal CalculationError(int _tag)
			{
				this._tag = _tag;
			}

			[DebuggerNonUserCode]
			internal object __DebugDisplay()
			{
				// Debugger text uses F# structured printing with field names and a precision of
				// 0.8.
				return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CalculationError, string>>(new PrintfFormat<FSharpFunc<CalculationError, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
			}

			/// <summary>
			/// Orders null before any instance and otherwise subtracts the tags. For example,
			/// NoData (0) against InvalidValue (6) returns -6. Tags are small, so the subtraction
			/// cannot overflow.
			/// </summary>
			public int CompareTo(CalculationError obj)
			{
				if (this == null)
				{
					if (obj == null)
					{
						return 0;
					}
					return -1;
				}
				if (obj == null)
				{
					return 1;
				}
				int tag = _tag;
				int tag2 = obj.Tag;
				if (tag == tag2)
				{
					return 0;
				}
				return tag - tag2;
			}

			/// <summary>
			/// The cast throws InvalidCastException if a non-null object of another type is passed.
			/// </summary>
			public int CompareTo(object obj)
			{
				return CompareTo((CalculationError)obj);
			}

			/// <summary>
			/// The comparer argument is not consulted, so the ordering matches
			/// CompareTo(CalculationError), including the cast on a foreign type.
			/// </summary>
			public int CompareTo(object obj, IComparer comp)
			{
				CalculationError calculationError = (CalculationError)obj;
				if (this == null)
				{
					if ((CalculationError)obj == null)
					{
						return 0;
					}
					return -1;
				}
				if ((CalculationError)obj == null)
				{
					return 1;
				}
				int tag = _tag;
				int tag2 = calculationError.Tag;
				if (tag == tag2)
				{
					return 0;
				}
				return tag - tag2;
			}

			/// <summary>
			/// The hash is the tag itself. For example, SizeMismatch hashes to 2, so every instance
			/// of a case shares one hash.
			/// </summary>
			public int GetHashCode(IEqualityComparer comp)
			{
				if (this == null)
				{
					return 0;
				}
				return _tag;
			}

			public sealed override int GetHashCode()
			{
				return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
			}

			/// <summary>
			/// Returns false for null or a non-CalculationError object. Otherwise the result is
			/// equal tags, and the comparer is not used.
			/// </summary>
			public bool Equals(object obj, IEqualityComparer comp)
			{
				if (this == null)
				{
					return obj == null;
				}
				if (!(obj is CalculationError calculationError))
				{
					return false;
				}
				int tag = _tag;
				int tag2 = calculationError.Tag;
				return tag == tag2;
			}

			public override string ToString()
			{
				// The default arm repeats the NoData text for tags outside the defined range.
				return Tag switch
				{
					0 => "Did not receive data to run calculations on.", 
					1 => "Received zero laser monitor value.", 
					2 => "Received data of the wrong size.", 
					3 => "Outside Toluene limit.", 
					4 => "Did not receive cumulant data.", 
					5 => "Did not receive regularization data.", 
					6 => "Received invalid numerical value.", 
					_ => "Did not receive data to run calculations on.", 
				};
			}

			/// <summary>
			/// Typed equality by tag only. A null argument is never equal to an instance.
			/// </summary>
			public bool Equals(CalculationError obj)
			{
				if (this == null)
				{
					return obj == null;
				}
				if (obj == null)
				{
					return false;
				}
				int tag = _tag;
				int tag2 = obj.Tag;
				return tag == tag2;
			}

			public sealed override bool Equals(object obj)
			{
				// Sends CalculationError arguments to the typed Equals. Anything else, including
				// null, gives false.
				if (!(obj is CalculationError calculationError))
				{
					return false;
				}
				return Equals(calculationError);
			}
		}

		[Serializable]
		[DebuggerDisplay("{__DebugDisplay(),nq}")]
		[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
		[CompilationMapping(SourceConstructFlags.SumType)]
		public abstract partial class Calculation : IEquatable<Calculation>, IStructuralEquatable
		{
			/// <summary>
			/// Case index: 0 TestCalc, 1 TestExc, 2 TestCrash, 3 CuvetteCalibration, 4
			/// SolventOffset, 5 MeasurementCalculation.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly int _tag;

			/// <summary>
			/// Only the case subclasses call this constructor, and each passes its own fixed tag.
			/// </summary>
			[DebuggerNonUserCode]
			internal Calculation(int _tag)
			{
				this._tag = _tag;
			}

			/// <summary>
			/// The three test factories take the same TestCalcs.Info payload. Only the resulting
			/// case, and so the tag, tells them apart.
			/// </summary>
			[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
			public static Calculation NewTestCalc(TestCalcs.Info item)
			{
				return new TestCalc(item);
			}

			[DebuggerNonUserCode]
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public bool IsTestCalc
			{
				[DebuggerNonUserCode]
				get
				{
					return Tag == 0;
				}
			}

			[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
			public static Calculation NewTestExc(TestCalcs.Info item)
			{
				return new TestExc(item);
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			[DebuggerNonUserCode]
			public bool IsTestExc
			{
				[DebuggerNonUserCode]
				get
				{
					return Tag == 1;
				}
			}

			[CompilationMapping(SourceConstructFlags.UnionCase, 2)]
			public static Calculation NewTestCrash(TestCalcs.Info item)
			{
				return new TestCrash(item);
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			[DebuggerNonUserCode]
			public bool IsTestCrash
			{
				[DebuggerNonUserCode]
				get
				{
					return Tag == 2;
				}
			}

			/// <summary>
			/// CuvetteCalibration and SolventOffset both take a Cuvette.CalibrationInfo. Code that
			/// matches on them must go by Tag or by the Is* checks, because the payload type is the
			/// same.
			/// </summary>
			[CompilationMapping(SourceConstructFlags.UnionCase, 3)]
			public static Calculation NewCuvetteCalibration(Cuvette.CalibrationInfo item)
			{
				return new CuvetteCalibration(item);
			}

			[DebuggerNonUserCode]
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public bool IsCuvetteCalibration
			{
				[DebuggerNonUserCode]
				get
				{
					return Tag == 3;
				}
			}

			[CompilationMapping(SourceConstructFlags.UnionCase, 4)]
			public static Calculation NewSolventOffset(Cuvette.CalibrationInfo item)
			{
				return new SolventOffset(item);
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			[DebuggerNonUserCode]
			public bool IsSolventOffset
			{
				[DebuggerNonUserCode]
				get
				{
					return Tag == 4;
				}
			}

			/// <summary>
			/// item2 is an actor reference typed to receive a CalculationResultMsg wrapping
			/// FSharpResult&lt;MeasurementResults, CalculationError&gt;. This is the only case here
			/// that carries a destination for its result.
			/// </summary>
			[CompilationMapping(SourceConstructFlags.UnionCase, 5)]
			public static Calculation NewMeasurementCalculation(Measurement.MeasurementInfo item1, IActorRef<CalculationResultMsg<FSharpResult<Measurement.MeasurementResults, CalculationError>>> item2)
			{
				return new MeasurementCalculation(item1, item2);
			}

			[DebuggerNonUserCode]
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public bool IsMeasurementCalculation
			{
				[DebuggerNonUserCode]
				get
				{
					return Tag == 5;
				}
			}

			/// <summary>
			/// Equals the _tag value set by the case constructor, so the Is* properties and any
			/// matching agree with it.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			[DebuggerNonUserCode]
			public int Tag
			{
				[DebuggerNonUserCode]
				get
				{
					return _tag;
				}
			}

			[DebuggerNonUserCode]
			internal object __DebugDisplay()
			{
				return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Calculation, string>>(new PrintfFormat<FSharpFunc<Calculation, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
			}

			/// <summary>
			/// Structured printing shows the case name together with its payload.
			/// </summary>
			public override string ToString()
			{
				return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Calculation, string>>(new PrintfFormat<FSharpFunc<Calculation, string>, Unit, string, string, Calculation>("%+A")).Invoke(this);
			}

			public int GetHashCode(IEqualityComparer comp)
			{
				if (this == null)
				{
					return 0;
				}
				// Hashing is delegated to CalculationHashCode with the comparer, this instance and
				// a null third argument.
				return CalculationHashCode(comp, this, null);
			}
		}
	}
}
