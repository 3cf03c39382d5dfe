/*
 * Models the error outcomes and progress states of a plate quick measurement as tagged union cases
 * whose integer tag identifies the case. Cases without data are single shared instances reached
 * through static properties; the workflow error and missing-instrument-info cases carry a string
 * and are created through New factories as subclass instances. Each Is property compares Tag with
 * a case index. Equality, ordering and hashing first compare tags and then, only for the workflow
 * error, compare its string ordinally.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway;

public static partial class Shared
{
	public partial class PlateQuickMeasurementError : IEquatable<PlateQuickMeasurementError>, IStructuralEquatable, IComparable<PlateQuickMeasurementError>, IComparable, IStructuralComparable
	{
		/// <summary>
		/// Each data-free error case is built once with tags 0 to 7. The matching static properties
		/// return these instances, so every read of a property yields the same object and reference
		/// equality agrees with Equals for them.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly PlateQuickMeasurementError _unique_PlateQuickMeasurementCancelled = new PlateQuickMeasurementError(0);
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly PlateQuickMeasurementError _unique_PlateQuickMeasurementStateSetError = new PlateQuickMeasurementError(1);
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly PlateQuickMeasurementError _unique_PlateQuickMeasurementDoorOpen = new PlateQuickMeasurementError(2);
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly PlateQuickMeasurementError _unique_PlateQuickMeasurementMoveToWellFailed = new PlateQuickMeasurementError(3);
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly PlateQuickMeasurementError _unique_PlateQuickMeasurementStageMovedDuringCollection = new PlateQuickMeasurementError(4);
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly PlateQuickMeasurementError _unique_PlateQuickMeasurementLockoutFailed = new PlateQuickMeasurementError(5);
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly PlateQuickMeasurementError _unique_PlateQuickMeasurementStateChangedError = new PlateQuickMeasurementError(6);
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly PlateQuickMeasurementError _unique_PlateQuickMeasurementMoveToWellError = new PlateQuickMeasurementError(7);
		/// <summary>
		/// Stores the case index that Tag, equality, ordering and hashing all rely on; the workflow
		/// error subclass passes 8 through this constructor.
		/// </summary>
		[DebuggerNonUserCode]
		internal PlateQuickMeasurementError(int _tag)
		{
			this._tag = _tag;
		}
		/// <summary>
		/// The UnionCase index on the getter matches the tag given to the shared instance. Keep the
		/// two aligned when adding or reordering cases.
		/// </summary>
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static PlateQuickMeasurementError PlateQuickMeasurementCancelled
		{
			[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
			get
			{
				return _unique_PlateQuickMeasurementCancelled;
			}
		}
		/// <summary>
		/// Tests only the tag, so a workflow error instance is never reported as cancelled: its tag
		/// is 8, not 0.
		/// </summary>
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsPlateQuickMeasurementCancelled
		{
			[DebuggerNonUserCode]
			get
			{
				return Tag == 0;
			}
		}
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static PlateQuickMeasurementError PlateQuickMeasurementStateSetError
		{
			[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
			get
			{
				return _unique_PlateQuickMeasurementStateSetError;
			}
		}
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsPlateQuickMeasurementStateSetError
		{
			[DebuggerNonUserCode]
			get
			{
				return Tag == 1;
			}
		}
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static PlateQuickMeasurementError PlateQuickMeasurementDoorOpen
		{
			[CompilationMapping(SourceConstructFlags.UnionCase, 2)]
			get
			{
				return _unique_PlateQuickMeasurementDoorOpen;
			}
		}
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsPlateQuickMeasurementDoorOpen
		{
			[DebuggerNonUserCode]
			get
			{
				return Tag == 2;
			}
		}
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static PlateQuickMeasurementError PlateQuickMeasurementMoveToWellFailed
		{
			[CompilationMapping(SourceConstructFlags.UnionCase, 3)]
			get
			{
				return _unique_PlateQuickMeasurementMoveToWellFailed;
			}
		}
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsPlateQuickMeasurementMoveToWellFailed
		{
			[DebuggerNonUserCode]
			get
			{
				return Tag == 3;
			}
		}
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static PlateQuickMeasurementError PlateQuickMeasurementStageMovedDuringCollection
		{
			[CompilationMapping(SourceConstructFlags.UnionCase, 4)]
			get
			{
				return _unique_PlateQuickMeasurementStageMovedDuringCollection;
			}
		}
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsPlateQuickMeasurementStageMovedDuringCollection
		{
			[DebuggerNonUserCode]
			get
			{
				return Tag == 4;
			}
		}
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static PlateQuickMeasurementError PlateQuickMeasurementLockoutFailed
		{
			[CompilationMapping(SourceConstructFlags.UnionCase, 5)]
			get
			{
				return _unique_PlateQuickMeasurementLockoutFailed;
			}
		}
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsPlateQuickMeasurementLockoutFailed
		{
			[DebuggerNonUserCode]
			get
			{
				return Tag == 5;
			}
		}
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static PlateQuickMeasurementError PlateQuickMeasurementStateChangedError
		{
			[CompilationMapping(SourceConstructFlags.UnionCase, 6)]
			get
			{
				return _unique_PlateQuickMeasurementStateChangedError;
			}
		}
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsPlateQuickMeasurementStateChangedError
		{
			[DebuggerNonUserCode]
			get
			{
				return Tag == 6;
			}
		}
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static PlateQuickMeasurementError PlateQuickMeasurementMoveToWellError
		{
			[CompilationMapping(SourceConstructFlags.UnionCase, 7)]
			get
			{
				return _unique_PlateQuickMeasurementMoveToWellError;
			}
		}
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsPlateQuickMeasurementMoveToWellError
		{
			[DebuggerNonUserCode]
			get
			{
				return Tag == 7;
			}
		}
		/// <summary>
		/// Unlike the data-free cases, each call allocates a new subclass instance. Two calls with
		/// "x" give distinct objects that still compare Equals true and CompareTo 0.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 8)]
		public static PlateQuickMeasurementError NewPlateQuickMeasurementWorkflowError(string item)
		{
			return new PlateQuickMeasurementWorkflowError(item);
		}
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsPlateQuickMeasurementWorkflowError
		{
			[DebuggerNonUserCode]
			get
			{
				return Tag == 8;
			}
		}
		/// <summary>
		/// For this type the tag ranges from 0 to 8, and 8 means the instance is a
		/// PlateQuickMeasurementWorkflowError, which the downcasts below depend on.
		/// </summary>
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Tag
		{
			[DebuggerNonUserCode]
			get
			{
				return _tag;
			}
		}
		/// <summary>
		/// Backs the DebuggerDisplay attribute on the subclass by rendering the value with
		/// FSharp.Core structured printf formatting.
		/// </summary>
		[SpecialName]
		[DebuggerNonUserCode]
		internal object __DebugDisplay()
		{
			return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PlateQuickMeasurementError, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
		}
		/// <summary>
		/// Renders the case name, plus the string for the workflow error, through FSharp.Core "%+A"
		/// structured formatting.
		/// </summary>
		public override string ToString()
		{
			return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PlateQuickMeasurementError, string>, Unit, string, string, PlateQuickMeasurementError>("%+A")).Invoke(this);
		}
		/// <summary>
		/// Orders first by tag, so case declaration order decides the result, and only two workflow
		/// errors are compared by content.
		/// </summary>
		public int CompareTo(PlateQuickMeasurementError obj)
		{
			if (this != null)
			{
				if (obj != null)
				{
					int thisTag = _tag;
					int objTag = obj._tag;
					if (thisTag == objTag)
					{
						// Reached only when both tags are 8, so both downcasts succeed.
						// CompareOrdinal compares UTF-16 code units, so "B" sorts before "a".
						if (Tag == 8)
						{
							PlateQuickMeasurementWorkflowError thisError = (PlateQuickMeasurementWorkflowError)this;
							PlateQuickMeasurementWorkflowError objError = (PlateQuickMeasurementWorkflowError)obj;
							return string.CompareOrdinal(thisError.item, objError.item);
						}
						return 0;
					}
					// Returns the tag difference, not just its sign. For example, Cancelled (0)
					// against DoorOpen (2) gives -2, and MoveToWellError (7) against StateSetError
					// (1) gives 6.
					return thisTag - objTag;
				}
				// A non-null value sorts after null.
				return 1;
			}
			// Only reached for a null receiver: null sorts before any value, and two nulls compare
			// equal.
			if (obj != null)
			{
				return -1;
			}
			return 0;
		}
		/// <summary>
		/// The cast throws InvalidCastException when obj is another type, while a null obj passes
		/// through and yields 1.
		/// </summary>
		public int CompareTo(object obj)
		{
			return CompareTo((PlateQuickMeasurementError)obj);
		}
		/// <summary>
		/// Uses the same tag-then-ordinal logic as the typed CompareTo, so sorting results do not
		/// depend on which interface the caller uses.
		/// </summary>
		public int CompareTo(object obj, IComparer comp)
		{
			PlateQuickMeasurementError plateQuickMeasurementError = (PlateQuickMeasurementError)obj;
			if (this != null)
			{
				if ((PlateQuickMeasurementError)obj != null)
				{
					int thisTag = _tag;
					int objTag = plateQuickMeasurementError._tag;
					if (thisTag == objTag)
					{
						if (Tag == 8)
						{
							PlateQuickMeasurementWorkflowError thisError = (PlateQuickMeasurementWorkflowError)this;
							PlateQuickMeasurementWorkflowError objError = (PlateQuickMeasurementWorkflowError)plateQuickMeasurementError;
							return string.CompareOrdinal(thisError.item, objError.item);
						}
						return 0;
					}
					return thisTag - objTag;
				}
				return 1;
			}
			if ((PlateQuickMeasurementError)obj != null)
			{
				return -1;
			}
			return 0;
		}
		/// <summary>
		/// Data-free cases hash to their tag alone. The workflow error mixes its string hash with
		/// the seed 8 so that equal strings give equal hashes.
		/// </summary>
		public int GetHashCode(IEqualityComparer comp)
		{
			if (this != null)
			{
				int hash = 0;
				if (Tag == 8)
				{
					PlateQuickMeasurementWorkflowError workflowError = (PlateQuickMeasurementWorkflowError)this;
					hash = 8;
					// Worked example: (8 << 6) + (8 >> 2) is 512 + 2 = 514. A null item gives
					// -1640531527 + 514 = -1640531013; otherwise the string's hash is added before
					// the constant.
					hash = -1640531527 + ((workflowError.item?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
					return hash;
				}
				// For example, DoorOpen hashes to 2 and LockoutFailed to 5, which is consistent
				// with Equals because equal data-free cases share a tag.
				return _tag;
			}
			return 0;
		}
		/// <summary>
		/// Sealed so that subclasses keep the same hash as the structural overload, which
		/// dictionaries and sets depend on.
		/// </summary>
		public sealed override int GetHashCode()
		{
			return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}
		/// <summary>
		/// The type pattern rejects both null and foreign types, so either one yields false for a
		/// non-null receiver.
		/// </summary>
		public bool Equals(object obj, IEqualityComparer comp)
		{
			if (this != null)
			{
				if (obj is PlateQuickMeasurementError plateQuickMeasurementError)
				{
					int thisTag = _tag;
					int objTag = plateQuickMeasurementError._tag;
					if (thisTag == objTag)
					{
						if (Tag == 8)
						{
							PlateQuickMeasurementWorkflowError thisError = (PlateQuickMeasurementWorkflowError)this;
							PlateQuickMeasurementWorkflowError objError = (PlateQuickMeasurementWorkflowError)plateQuickMeasurementError;
							// string.Equals is ordinal and case-sensitive, and two null items
							// count as equal, which matches the hash.
							return string.Equals(thisError.item, objError.item);
						}
						return true;
					}
					return false;
				}
				return false;
			}
			return !(obj != null);
		}
		/// <summary>
		/// Same rules as the structural overload, but without the type test, since obj is already
		/// typed.
		/// </summary>
		public bool Equals(PlateQuickMeasurementError obj)
		{
			if (this != null)
			{
				if (obj != null)
				{
					int thisTag = _tag;
					int objTag = obj._tag;
					if (thisTag == objTag)
					{
						if (Tag == 8)
						{
							PlateQuickMeasurementWorkflowError thisError = (PlateQuickMeasurementWorkflowError)this;
							PlateQuickMeasurementWorkflowError objError = (PlateQuickMeasurementWorkflowError)obj;
							return string.Equals(thisError.item, objError.item);
						}
						return true;
					}
					return false;
				}
				return false;
			}
			return !(obj != null);
		}
		/// <summary>
		/// A null or foreign obj fails the pattern and returns false. Otherwise it defers to the
		/// typed Equals, so all equality paths agree.
		/// </summary>
		public sealed override bool Equals(object obj)
		{
			if (obj is PlateQuickMeasurementError error)
			{
				return Equals(error);
			}
			return false;
		}
		/// <summary>
		/// The only error case with data: tag 8 plus a string, which is read by equality, ordering,
		/// hashing and the debug proxy.
		/// </summary>
		[Serializable]
		[SpecialName]
		[DebuggerDisplay("{__DebugDisplay(),nq}")]
		[DebuggerTypeProxy(typeof(WorkflowErrorDebugProxy))]
		public class PlateQuickMeasurementWorkflowError : PlateQuickMeasurementError
		{
			/// <summary>
			/// Stored as given with no null check. The comparison and hash code above account for a
			/// null item through CompareOrdinal, string.Equals and the ?? 0 fallback.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly string item;
			[DebuggerNonUserCode]
			internal PlateQuickMeasurementWorkflowError(string item)
				: base(8)
			{
				this.item = item;
			}
			[DebuggerNonUserCode]
			[CompilationMapping(SourceConstructFlags.Field, 8, 0)]
			public string Item
			{
				[DebuggerNonUserCode]
				get
				{
					return item;
				}
			}
		}
		/// <summary>
		/// Debugger type proxy that shows only the Item string of a workflow error instead of its
		/// internal fields.
		/// </summary>
		[SpecialName]
		internal class WorkflowErrorDebugProxy
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal PlateQuickMeasurementWorkflowError _obj;
			[DebuggerNonUserCode]
			public WorkflowErrorDebugProxy(PlateQuickMeasurementWorkflowError obj)
			{
				_obj = obj;
			}
			[DebuggerNonUserCode]
			[CompilationMapping(SourceConstructFlags.Field, 8, 0)]
			public string Item
			{
				[DebuggerNonUserCode]
				get
				{
					return _obj.item;
				}
			}
		}
	}
	[Serializable]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	[DebuggerDisplay("{__DebugDisplay(),nq}")]
	[CompilationMapping(SourceConstructFlags.SumType)]
	public partial class PlateQuickMeasurementState : IEquatable<PlateQuickMeasurementState>, IStructuralEquatable, IComparable<PlateQuickMeasurementState>, IComparable, IStructuralComparable
	{
		/// <summary>
		/// Case index for the state union; the equality, ordering and Is members depend on it.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly int _tag;
		/// <summary>
		/// Shared instances exist for tags 0, 2, 3, 4 and 5. Tag 1 has no shared instance because
		/// that case carries a string and is built per call by
		/// NewPlateQuickMeasMissingInstrumentInfo.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly PlateQuickMeasurementState _unique_PlateQuickMeasNotCollecting = new PlateQuickMeasurementState(0);
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly PlateQuickMeasurementState _unique_PlateQuickMeasSettingInstrumentParameters = new PlateQuickMeasurementState(2);
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly PlateQuickMeasurementState _unique_PlateQuickMeasMovingToWell = new PlateQuickMeasurementState(3);
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly PlateQuickMeasurementState _unique_PlateQuickMeasCollecting = new PlateQuickMeasurementState(4);
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly PlateQuickMeasurementState _unique_PlateQuickMeasDoneCollecting = new PlateQuickMeasurementState(5);
		/// <summary>
		/// Returns the same shared instance on every read, so callers can test it by reference or
		/// through IsPlateQuickMeasNotCollecting.
		/// </summary>
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static PlateQuickMeasurementState PlateQuickMeasNotCollecting
		{
			[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
			get
			{
				return _unique_PlateQuickMeasNotCollecting;
			}
		}
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsPlateQuickMeasNotCollecting
		{
			[DebuggerNonUserCode]
			get
			{
				return Tag == 0;
			}
		}
		/// <summary>
		/// Creates a new instance holding the given string on each call. Test for this case with
		/// IsPlateQuickMeasMissingInstrumentInfo, not by reference.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
		public static PlateQuickMeasurementState NewPlateQuickMeasMissingInstrumentInfo(string item)
		{
			return new PlateQuickMeasMissingInstrumentInfo(item);
		}
		/// <summary>
		/// True only for values from the factory above, because no shared instance has tag 1.
		/// </summary>
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsPlateQuickMeasMissingInstrumentInfo
		{
			[DebuggerNonUserCode]
			get
			{
				return Tag == 1;
			}
		}
		/// <summary>
		/// The UnionCase index 2 matches the tag of the shared instance it returns.
		/// </summary>
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static PlateQuickMeasurementState PlateQuickMeasSettingInstrumentParameters
		{
			[CompilationMapping(SourceConstructFlags.UnionCase, 2)]
			get
			{
				return _unique_PlateQuickMeasSettingInstrumentParameters;
			}
		}
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsPlateQuickMeasSettingInstrumentParameters
		{
			[DebuggerNonUserCode]
			get
			{
				return Tag == 2;
			}
		}
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static PlateQuickMeasurementState PlateQuickMeasMovingToWell
		{
			[CompilationMapping(SourceConstructFlags.UnionCase, 3)]
			get
			{
				return _unique_PlateQuickMeasMovingToWell;
			}
		}
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsPlateQuickMeasMovingToWell
		{
			[DebuggerNonUserCode]
			get
			{
				return Tag == 3;
			}
		}
		/// <summary>
		/// Returns the shared tag-4 instance.
		/// </summary>
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static PlateQuickMeasurementState PlateQuickMeasCollecting
		{
			[CompilationMapping(SourceConstructFlags.UnionCase, 4)]
			get
			{
				return _unique_PlateQuickMeasCollecting;
			}
		}
		/// <summary>
		/// Internal, so only this assembly can build states. The shared fields and the factory
		/// supply the tag values used above.
		/// </summary>
		[DebuggerNonUserCode]
		internal PlateQuickMeasurementState(int _tag)
		{
			this._tag = _tag;
		}
	}
}
