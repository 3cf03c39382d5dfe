/*
 * Declares workflow types for the collection area: a closed set of workflow error cases, a
 * case-less NoResult marker, a DlsGetResult wrapper around a typed actor reference, and a
 * CalcActor wrapper around an actor path. The DlsGetResult reference accepts calculation result
 * messages whose payload is either MeasurementResults or a CalculationError. Every equality,
 * hashing and ordering member of the two wrappers works on its single wrapped item through
 * FSharp.Core generic primitives. As a result, two wrappers are equal exactly when their items
 * are. Both wrappers print through Printing.show.
 */
namespace TORRETO.DynamoCore.Collection;

using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Akka.Actor;
using static Akkling.ActorRefs;
using static TORRETO.DynamoCore.Calculation.CalculationTypes;

public static partial class WorkflowTypes
{
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
    internal partial class WorkflowErrorType : IEquatable<WorkflowErrorType>, IStructuralEquatable {
        /// <summary>
        /// Case number read through Tag by every IsX property. The values are not contiguous (7–9,
        /// 13–17 and 20 are absent here), so code must test the named tag and never a position or
        /// range.
        /// </summary>
        internal readonly int _tag;

        /// <summary>
        /// One shared instance per case, exposed through the static properties, so callers reuse
        /// these instead of constructing new values.
        /// </summary>
        internal static readonly WorkflowErrorType _unique_NoActionsError = new WorkflowErrorType(0);
        internal static readonly WorkflowErrorType _unique_InitialActionError = new WorkflowErrorType(1);
        internal static readonly WorkflowErrorType _unique_SetStateError = new WorkflowErrorType(2);
        internal static readonly WorkflowErrorType _unique_NonCalibratableCuvette = new WorkflowErrorType(3);
        internal static readonly WorkflowErrorType _unique_SlsMissing = new WorkflowErrorType(4);
        internal static readonly WorkflowErrorType _unique_DoorOpen = new WorkflowErrorType(5);
        internal static readonly WorkflowErrorType _unique_StateChangeError = new WorkflowErrorType(6);
        internal static readonly WorkflowErrorType _unique_UnexpectedCollectionDataType = new WorkflowErrorType(10);
        internal static readonly WorkflowErrorType _unique_AutoAttenuationFailedError = new WorkflowErrorType(11);
        internal static readonly WorkflowErrorType _unique_LockoutFailedError = new WorkflowErrorType(12);
        internal static readonly WorkflowErrorType _unique_IncorrectCuvetteTypeForWorkflow = new WorkflowErrorType(18);
        internal static readonly WorkflowErrorType _unique_NonPressurizableCuvette = new WorkflowErrorType(19);
        internal static readonly WorkflowErrorType _unique_StageMovedDuringCollection = new WorkflowErrorType(21);

        /// <summary>
        /// Stores any int unchecked; nothing ties it to one of the listed cases.
        /// </summary>
        internal WorkflowErrorType(int _tag)
        {
            this._tag = _tag;
        }

        internal static WorkflowErrorType NoActionsError => _unique_NoActionsError;
        /// <summary>
        /// Tests the tag, not reference identity, so any instance built with tag 0 also counts as
        /// this case.
        /// </summary>
        internal bool IsNoActionsError => Tag == 0;

        internal static WorkflowErrorType InitialActionError => _unique_InitialActionError;
        internal bool IsInitialActionError => Tag == 1;

        internal static WorkflowErrorType SetStateError => _unique_SetStateError;
        internal bool IsSetStateError => Tag == 2;

        internal static WorkflowErrorType NonCalibratableCuvette => _unique_NonCalibratableCuvette;
        internal bool IsNonCalibratableCuvette => Tag == 3;
    }

    internal sealed partial class NoResult : IEquatable<NoResult>, IStructuralEquatable, IComparable<NoResult>, IComparable, IStructuralComparable {
        /// <summary>
        /// Builds the debugger text through FSharp.Core structured %A formatting of this value.
        /// </summary>
        internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<NoResult, string>>(new PrintfFormat<FSharpFunc<NoResult, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

        /// <summary>
        /// NoResult formats itself with %+A, unlike the wrappers below, which use Printing.show.
        /// </summary>
        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<NoResult, string>>(new PrintfFormat<FSharpFunc<NoResult, string>, Unit, string, string, NoResult>("%+A")).Invoke(this);

        /// <summary>
        /// Every non-null NoResult compares as 0 and null sorts below, so x.CompareTo(null) gives
        /// 1.
        /// </summary>
        public int CompareTo(NoResult obj) => obj != null ? 0 : 1;

        /// <summary>
        /// An object of another type throws InvalidCastException at the cast, while null passes
        /// through and gives 1.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((NoResult)obj);

        public int CompareTo(object obj, IComparer comp) => CompareTo((NoResult)obj);

        /// <summary>
        /// The constant hash agrees with every instance being equal to every other.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) => 0;

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// True for any NoResult, whatever the comparer.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) => obj is NoResult;

        public bool Equals(NoResult obj) => obj != null;

        public override bool Equals(object obj) => obj is NoResult other && Equals(other);
    }

    /// <summary>
    /// Single-case wrapper around a reference to the actor that receives the calculation result for
    /// a measurement.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class DlsGetResult : IEquatable<DlsGetResult>, IStructuralEquatable, IComparable<DlsGetResult>, IComparable, IStructuralComparable {
        /// <summary>
        /// Matches the Tag property; there is one case, so both are 0.
        /// </summary>
        public static class Tags { public const int DlsGetResult = 0; }
        internal readonly IActorRef<CalculationResultMsg<FSharpResult<Measurement.MeasurementResults, CalculationError>>> item;

        /// <summary>
        /// No null check, so a null reference is stored and later handled by the generic
        /// primitives.
        /// </summary>
        public static DlsGetResult NewDlsGetResult(IActorRef<CalculationResultMsg<FSharpResult<Measurement.MeasurementResults, CalculationError>>> item) => new DlsGetResult(item);

        internal DlsGetResult(IActorRef<CalculationResultMsg<FSharpResult<Measurement.MeasurementResults, CalculationError>>> item)
        {
            this.item = item;
        }

        public IActorRef<CalculationResultMsg<FSharpResult<Measurement.MeasurementResults, CalculationError>>> Item => item;

        public int Tag => 0;

        internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DlsGetResult, string>>(new PrintfFormat<FSharpFunc<DlsGetResult, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

        public override string ToString() => TORRETO.DynamoCore.Collection.Printing.show(this);

        public int CompareTo(DlsGetResult obj)
        {
            if (obj == null)
                return 1;
            // Orders by the wrapped reference using FSharp.Core generic comparison; a null
            // argument sorts below this, giving 1.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, item, obj.item);
        }

        public int CompareTo(object obj) => CompareTo((DlsGetResult)obj);

        /// <summary>
        /// Same rule as the typed overload but with the caller's comparer, so structural
        /// comparisons in collections keep their own semantics.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var other = (DlsGetResult)obj;
            if (other == null)
                return 1;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, item, other.item);
        }

        /// <summary>
        /// A fixed offset plus the item's hash under the given comparer, so items that are equal
        /// under that comparer hash alike, as Equals requires.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) => -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item);

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Objects of any other type, and null, are unequal.
            if (obj is DlsGetResult other)
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, item, other.item);
            return false;
        }

        public bool Equals(DlsGetResult obj)
        {
            if (obj == null)
                return false;
            // Uses FSharp.Core generic equality with no custom comparer, matching the
            // parameterless GetHashCode.
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(item, obj.item);
        }

        public override bool Equals(object obj) => obj is DlsGetResult other && Equals(other);
    }

    /// <summary>
    /// Single-case wrapper that names the calculation actor by its path rather than by a live
    /// reference; it supports equality and hashing but no ordering.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class CalcActor : IEquatable<CalcActor>, IStructuralEquatable {
        public static class Tags { public const int CalcActor = 0; }
        internal readonly ActorPath item;

        public static CalcActor NewCalcActor(ActorPath item) => new CalcActor(item);

        internal CalcActor(ActorPath item)
        {
            this.item = item;
        }

        public ActorPath Item => item;

        public int Tag => 0;

        internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CalcActor, string>>(new PrintfFormat<FSharpFunc<CalcActor, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

        /// <summary>
        /// Printing goes through Printing.show, shared with DlsGetResult.
        /// </summary>
        public override string ToString() => TORRETO.DynamoCore.Collection.Printing.show(this);

        /// <summary>
        /// Same hashing scheme as DlsGetResult: a fixed offset plus the path's hash, consistent
        /// with Equals over the path.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) => -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item);

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is CalcActor other)
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, item, other.item);
            return false;
        }

        public bool Equals(CalcActor obj)
        {
            if (obj == null)
                return false;
            // Two wrappers are equal when their paths are equal under FSharp.Core generic
            // equality.
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(item, obj.item);
        }

        /// <summary>
        /// Routes through the typed overload so both Equals forms agree.
        /// </summary>
        public override bool Equals(object obj) => obj is CalcActor other && Equals(other);
    }
}
