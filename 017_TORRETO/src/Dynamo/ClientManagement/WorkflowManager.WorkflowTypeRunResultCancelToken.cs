/*
 * Defines three union-like types inside WorkflowManager: WorkflowType, a six-case value holding
 * the parameters for one kind of workflow; RunResult, a three-case result whose Running case
 * carries a CancelToken; and CancelToken, a single-case record of two ints and an Akka IActorRef.
 * Each type finds its case through an integer tag: WorkflowType stores it, CancelToken always
 * reports 0, and RunResult derives it from the runtime subclass. Equality, hashing and ordering
 * always check the case first and only then look at case data. For WorkflowType, same-case data is
 * handed to WorkflowManager helpers, and Running equality defers to CancelToken, which compares
 * its fields in the order item1, item2, item3.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using static TORRETO.FablePoc.WebGateway.Shared;
using Akka.Actor;
using Microsoft.FSharp.Core;

namespace TORRETO.Dynamo.ClientManagement;

static partial class WorkflowManager
{
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
    internal partial class WorkflowType : IEquatable<WorkflowManager.WorkflowType>, IStructuralEquatable, IComparable<WorkflowManager.WorkflowType>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Case number for this value, matched by the factories and Is* properties below: 0
        /// CuvetteCalibration, 1 DlsMeasurement, 2 PlateMeasurement, 3 PerformLeakCheck, 4
        /// PerformConductivity, 5 PerformPlateQuickMeasurement. CompareTo and Equals read it before
        /// touching any case data, so it must agree with the runtime case of the object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;
        /// <summary>
        /// PerformLeakCheck carries no data, so a single instance with tag 3 is built when the type
        /// initializes and is shared by every use; two PerformLeakCheck values are therefore the
        /// same object as well as equal.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly WorkflowManager.WorkflowType _unique_PerformLeakCheck = new WorkflowManager.WorkflowType(3);
        /// <summary>
        /// The same sharing holds for PerformConductivity, with tag 4.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly WorkflowManager.WorkflowType _unique_PerformConductivity = new WorkflowManager.WorkflowType(4);
        /// <summary>
        /// Only records the tag; cases that carry data keep it in the subclasses that the New*
        /// factories create.
        /// </summary>
        [DebuggerNonUserCode]
        internal WorkflowType(int _tag)
        {
            this._tag = _tag;
        }
        /// <summary>
        /// Wraps item in the CuvetteCalibration case, which IsCuvetteCalibration recognizes by tag
        /// 0.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        internal static WorkflowManager.WorkflowType NewCuvetteCalibration(CuvetteCalParameters item)
        {
            return new WorkflowType.CuvetteCalibration(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsCuvetteCalibration
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 0;
            }
        }
        /// <summary>
        /// The DlsMeasurement case holds two values: the cuvette parameters first, then a Workflow.
        /// IsDlsMeasurement recognizes it by tag 1.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        internal static WorkflowManager.WorkflowType NewDlsMeasurement(UserCuvetteParameters item1, Workflow item2)
        {
            return new WorkflowType.DlsMeasurement(item1, item2);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsDlsMeasurement
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 1;
            }
        }
        /// <summary>
        /// The PlateMeasurement case pairs plate parameters with a Workflow, in the same order as
        /// DlsMeasurement, and is tag 2.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        internal static WorkflowManager.WorkflowType NewPlateMeasurement(UserPlateParameters item1, Workflow item2)
        {
            return new WorkflowType.PlateMeasurement(item1, item2);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsPlateMeasurement
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 2;
            }
        }
        /// <summary>
        /// A property rather than a New* factory, because this case has no data; it returns the
        /// shared tag 3 instance instead of allocating a new one.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static WorkflowManager.WorkflowType PerformLeakCheck
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            get
            {
                return _unique_PerformLeakCheck;
            }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsPerformLeakCheck
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 3;
            }
        }
        /// <summary>
        /// Also returns a shared instance, the tag 4 one, for the same reason.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static WorkflowManager.WorkflowType PerformConductivity
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            get
            {
                return _unique_PerformConductivity;
            }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsPerformConductivity
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 4;
            }
        }
        /// <summary>
        /// The last case, tag 5, holds only PlateQuickMeasUserParameters.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        internal static WorkflowManager.WorkflowType NewPerformPlateQuickMeasurement(PlateQuickMeasUserParameters item)
        {
            return new WorkflowType.PerformPlateQuickMeasurement(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsPerformPlateQuickMeasurement
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 5;
            }
        }
        /// <summary>
        /// Every Is* property goes through this getter, so a test such as IsPlateMeasurement is
        /// just Tag == 2.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag;
            }
        }
        /// <summary>
        /// Called by the DebuggerDisplay attribute on the class; ",nq" makes the debugger show the
        /// returned text without quotes. The text comes from FSharp.Core's printf formatting with
        /// "%+0.8A".
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString < FSharpFunc<WorkflowManager.WorkflowType, string>> (new PrintfFormat<FSharpFunc<WorkflowManager.WorkflowType, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }
        /// <summary>
        /// Formats through FSharp.Core's printf machinery with "%+A", so the text shows the case
        /// name together with its data.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString < FSharpFunc<WorkflowManager.WorkflowType, string>> (new PrintfFormat<FSharpFunc<WorkflowManager.WorkflowType, string>, Unit, string, string, WorkflowManager.WorkflowType>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Orders values by case tag first and by case data only when the tags match. Example:
        /// DlsMeasurement (tag 1) against PerformLeakCheck (tag 3) returns 1 - 3 = -2, so
        /// DlsMeasurement sorts first. Only the sign is meaningful. With tags from 0 to 5, the
        /// subtraction stays small.
        /// </summary>
        public int CompareTo(WorkflowManager.WorkflowType obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int item = _tag;
                    int num = obj._tag;
                    // Same case: the order is decided by comparing the case data with
                    // WorkflowManager.CompareWorkflowTypes.
                    if (item == num)
                    {
                        return WorkflowManager.CompareWorkflowTypes(this, obj, null);
                    }
                    return item - num;
                }
                // A non-null value always sorts after null. Below, null sorts before any value,
                // and two nulls compare as 0.
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// The cast throws InvalidCastException when obj is not a WorkflowType. A null obj casts to
        /// null and returns 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((WorkflowManager.WorkflowType)obj);
        }
        /// <summary>
        /// Same tag-first ordering, but same-case data is compared through CompareWorkflowTypesWith
        /// with the caller's comparer instead of the default. This lets structural comparisons pass
        /// their comparer down into the case data.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            WorkflowManager.WorkflowType obj2 = (WorkflowManager.WorkflowType)obj;
            if (this != null)
            {
                if ((WorkflowManager.WorkflowType)obj != null)
                {
                    int item = _tag;
                    int num = obj2._tag;
                    if (item == num)
                    {
                        return WorkflowManager.CompareWorkflowTypesWith(comp, this, obj2, null);
                    }
                    return item - num;
                }
                return 1;
            }
            if ((WorkflowManager.WorkflowType)obj != null)
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// The whole hash, case and data, comes from WorkflowManager.HashWorkflowType using the
        /// given comparer.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                return WorkflowManager.HashWorkflowType(comp, this, null);
            }
            return 0;
        }
        /// <summary>
        /// Plain hashing uses FSharp.Core's GenericEqualityComparer, so it gives the same result as
        /// GetHashCode(comp) called with that comparer.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Returns false for non-WorkflowType input and for a different case, without looking at
        /// data. Only same-case values reach WorkflowTypesEqual with the supplied comparer.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                WorkflowManager.WorkflowType obj2 = obj as WorkflowManager.WorkflowType;
                if (obj2 != null)
                {
                    int item = _tag;
                    int num = obj2._tag;
                    if (item == num)
                    {
                        return WorkflowManager.WorkflowTypesEqual(this, obj2, comp, null);
                    }
                    return false;
                }
                return false;
            }
            return !(obj != null);
        }
    }

    internal abstract partial class RunResult : IEquatable<WorkflowManager.RunResult>, IStructuralEquatable, IComparable<WorkflowManager.RunResult>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Works out each side's case from its runtime subclass: _Failed is 2, _AlreadyRunning is
        /// 1, anything else is 0, which is Running. Of these three cases only Running holds data,
        /// so two _Failed or two _AlreadyRunning values are equal whatever their identity. Example:
        /// Running against _Failed gives 0 against 2 and returns false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                WorkflowManager.RunResult self = obj as WorkflowManager.RunResult;
                if (self != null)
                {
                    int item = ((this is WorkflowManager.RunResult._Failed) ? 2 : ((this is WorkflowManager.RunResult._AlreadyRunning) ? 1 : 0));
                    int num = ((self is WorkflowManager.RunResult._Failed) ? 2 : ((self is WorkflowManager.RunResult._AlreadyRunning) ? 1 : 0));
                    if (item == num)
                    {
                        if (this is WorkflowManager.RunResult.Running)
                        {
                            WorkflowManager.RunResult.Running running = (WorkflowManager.RunResult.Running)this;
                            // Both case numbers are 0 here, so self is in the Running case too and
                            // the cast matches. The two CancelTokens are then compared with the
                            // caller's comparer.
                            WorkflowManager.RunResult.Running running2 = (WorkflowManager.RunResult.Running)self;
                            WorkflowManager.CancelToken item2 = running.item;
                            WorkflowManager.CancelToken item3 = running2.item;
                            return item2.Equals(item3, comp);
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
        /// Same case test as above. For Running, the tokens are compared with
        /// CancelToken.Equals(CancelToken) rather than with a supplied comparer.
        /// </summary>
        public bool Equals(WorkflowManager.RunResult obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int item = ((this is WorkflowManager.RunResult._Failed) ? 2 : ((this is WorkflowManager.RunResult._AlreadyRunning) ? 1 : 0));
                    int num = ((obj is WorkflowManager.RunResult._Failed) ? 2 : ((obj is WorkflowManager.RunResult._AlreadyRunning) ? 1 : 0));
                    if (item == num)
                    {
                        if (this is WorkflowManager.RunResult.Running)
                        {
                            WorkflowManager.RunResult.Running running = (WorkflowManager.RunResult.Running)this;
                            WorkflowManager.RunResult.Running running2 = (WorkflowManager.RunResult.Running)obj;
                            return running.item.Equals(running2.item);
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
        /// Sends any RunResult to Equals(RunResult). Null or any other type gives false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            WorkflowManager.RunResult self = obj as WorkflowManager.RunResult;
            if (self != null)
            {
                return Equals(self);
            }
            return false;
        }
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(WorkflowManager.RunResult.RunningDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class Running : WorkflowManager.RunResult
        {
            /// <summary>
            /// The token carried by a Running result. It is hidden from the debugger, which shows
            /// it through RunningDebugTypeProxy.Item instead.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly WorkflowManager.CancelToken item;
            [DebuggerNonUserCode]
            internal Running(WorkflowManager.CancelToken item)
            {
                this.item = item;
            }
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            internal WorkflowManager.CancelToken Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }
        /// <summary>
        /// Holds no data. Any two _AlreadyRunning instances are equal under both Equals overloads
        /// above.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(WorkflowManager.RunResult.AlreadyRunningDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _AlreadyRunning : WorkflowManager.RunResult
        {
            [DebuggerNonUserCode]
            internal _AlreadyRunning()
            {
            }
        }
        /// <summary>
        /// Also holds no data; equality treats all _Failed instances alike.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(WorkflowManager.RunResult.FailedDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _Failed : WorkflowManager.RunResult
        {
            [DebuggerNonUserCode]
            internal _Failed()
            {
            }
        }
        /// <summary>
        /// The debugger shows this proxy in place of a Running object, so its one visible member is
        /// Item, the CancelToken, while the raw field stays hidden.
        /// </summary>
        [SpecialName]
        internal class RunningDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal WorkflowManager.RunResult.Running _obj;
            [DebuggerNonUserCode]
            public RunningDebugTypeProxy(WorkflowManager.RunResult.Running obj)
            {
                _obj = obj;
            }
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public WorkflowManager.CancelToken Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }
        /// <summary>
        /// Proxy for a case with no data: its only field is hidden, so the debugger lists no
        /// members for _AlreadyRunning.
        /// </summary>
        [SpecialName]
        internal class AlreadyRunningDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal WorkflowManager.RunResult._AlreadyRunning _obj;
            [DebuggerNonUserCode]
            public AlreadyRunningDebugTypeProxy(WorkflowManager.RunResult._AlreadyRunning obj)
            {
                _obj = obj;
            }
        }
        /// <summary>
        /// Proxy for _Failed, which likewise shows no members in the debugger.
        /// </summary>
        [SpecialName]
        internal class FailedDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal WorkflowManager.RunResult._Failed _obj;
            [DebuggerNonUserCode]
            public FailedDebugTypeProxy(WorkflowManager.RunResult._Failed obj)
            {
                _obj = obj;
            }
        }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
    internal sealed class CancelToken : IEquatable<WorkflowManager.CancelToken>, IStructuralEquatable, IComparable<WorkflowManager.CancelToken>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// First of the three token values. It decides ordering and equality before item2 and item3
        /// are looked at.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int item1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int item2;
        /// <summary>
        /// An Akka actor reference. It is compared and hashed only through FSharp.Core's generic
        /// helpers, not by any members of its own.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly IActorRef item3;
        /// <summary>
        /// Builds the single case directly with the same three values; it behaves the same as
        /// calling the constructor.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        internal static WorkflowManager.CancelToken NewCancelToken(int item1, int item2, IActorRef item3)
        {
            return new WorkflowManager.CancelToken(item1, item2, item3);
        }
        [DebuggerNonUserCode]
        internal CancelToken(int item1, int item2, IActorRef item3)
        {
            this.item1 = item1;
            this.item2 = item2;
            this.item3 = item3;
        }
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        internal int Item1
        {
            [DebuggerNonUserCode]
            get
            {
                return item1;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
        [DebuggerNonUserCode]
        internal int Item2
        {
            [DebuggerNonUserCode]
            get
            {
                return item2;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
        [DebuggerNonUserCode]
        internal IActorRef Item3
        {
            [DebuggerNonUserCode]
            get
            {
                return item3;
            }
        }
        /// <summary>
        /// There is only one case, so the tag is the constant 0 and never varies with the fields.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return 0;
            }
        }
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString < FSharpFunc<WorkflowManager.CancelToken, string>> (new PrintfFormat<FSharpFunc<WorkflowManager.CancelToken, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString < FSharpFunc<WorkflowManager.CancelToken, string>> (new PrintfFormat<FSharpFunc<WorkflowManager.CancelToken, string>, Unit, string, string, WorkflowManager.CancelToken>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Lexicographic ordering: item1, then item2, then item3. Example: (2, 7, a) against (2, 9,
        /// b) ties on item1, then 7 &lt; 9 yields -1, and the actor references are never compared.
        /// </summary>
        public int CompareTo(WorkflowManager.CancelToken obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    WorkflowManager.CancelToken cancelToken = this;
                    WorkflowManager.CancelToken obj2 = obj;
                    int num = cancelToken.item1;
                    int num2 = obj2.item1;
                    int result;
                    // Maps the comparison to -1, 0 or 1 from two boolean tests instead of
                    // subtracting. For example, int.MinValue - 1 would wrap to a positive number
                    // and reverse the order.
                    int num3 = ((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0);
                    if (num3 < 0)
                    {
                        return num3;
                    }
                    if (num3 > 0)
                    {
                        return num3;
                    }
                    num = cancelToken.item2;
                    num2 = obj2.item2;
                    result = ((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0);
                    if (result < 0)
                    {
                        return result;
                    }
                    if (result > 0)
                    {
                        return result;
                    }
                    // Reached only when both ints tie; the actor references are ordered by
                    // FSharp.Core's generic comparison using GenericComparer.
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, cancelToken.item3, obj2.item3);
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
            return CompareTo((WorkflowManager.CancelToken)obj);
        }
        /// <summary>
        /// Same ordering as CompareTo(CancelToken), except that the final tie on item3 is broken
        /// with the caller's comparer.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // The cast throws InvalidCastException for an object of another type; a null obj
            // returns 1 below.
            WorkflowManager.CancelToken other = (WorkflowManager.CancelToken)obj;
            if (this != null)
            {
                if ((WorkflowManager.CancelToken)obj != null)
                {
                    WorkflowManager.CancelToken cancelToken = this;
                    WorkflowManager.CancelToken obj2 = other;
                    int num = cancelToken.item1;
                    int num2 = obj2.item1;
                    int result;
                    int num3 = ((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0);
                    if (num3 < 0)
                    {
                        return num3;
                    }
                    if (num3 > 0)
                    {
                        return num3;
                    }
                    num = cancelToken.item2;
                    num2 = obj2.item2;
                    result = ((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0);
                    if (result < 0)
                    {
                        return result;
                    }
                    if (result > 0)
                    {
                        return result;
                    }
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, cancelToken.item3, obj2.item3);
                }
                return 1;
            }
            if ((WorkflowManager.CancelToken)obj != null)
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Combines the fields in reverse order: item3's hash through comp first, then item2, then
        /// item1. Each step sets num = -1640531527 + (value + (num &lt;&lt; 6) + (num &gt;&gt; 2)),
        /// so every field's contribution depends on the ones mixed in before it. Equal tokens feed
        /// in equal values, so they hash alike.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                WorkflowManager.CancelToken self = this;
                num = 0;
                // num is 0 here, so the shift terms add nothing and this step gives -1640531527
                // plus the hash of item3.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, self.item3) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (self.item2 + ((num << 6) + (num >> 2)));
                num = -1640531527 + (self.item1 + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }
        /// <summary>
        /// Uses FSharp.Core's GenericEqualityComparer, which makes the default hash match
        /// GetHashCode(comp) called with that comparer.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Stops at the first mismatch: item1, then item2. Only when both ints agree are the actor
        /// references compared, with the supplied comparer.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                WorkflowManager.CancelToken self = obj as WorkflowManager.CancelToken;
                if (self != null)
                {
                    WorkflowManager.CancelToken cancelToken = this;
                    WorkflowManager.CancelToken self2 = self;
                    if (cancelToken.item1 == self2.item1)
                    {
                        if (cancelToken.item2 == self2.item2)
                        {
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, cancelToken.item3, self2.item3);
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
        /// Same field order as Equals(object, comp), but the actor references go through
        /// FSharp.Core's equivalence-relation equality instead of a caller's comparer.
        /// </summary>
        public bool Equals(WorkflowManager.CancelToken obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    WorkflowManager.CancelToken cancelToken = this;
                    WorkflowManager.CancelToken cancelToken2 = obj;
                    if (cancelToken.item1 == cancelToken2.item1)
                    {
                        if (cancelToken.item2 == cancelToken2.item2)
                        {
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(cancelToken.item3, cancelToken2.item3);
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
        /// Sends CancelToken arguments to Equals(CancelToken). Null or any other type returns
        /// false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            WorkflowManager.CancelToken self = obj as WorkflowManager.CancelToken;
            if (self != null)
            {
                return Equals(self);
            }
            return false;
        }
    }
}
