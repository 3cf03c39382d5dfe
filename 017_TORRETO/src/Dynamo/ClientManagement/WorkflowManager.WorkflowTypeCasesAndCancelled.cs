/*
 * Defines equality for the WorkflowType union and its four data-carrying case classes with their
 * debugger proxies, plus the Cmd command union and the Cancelled record. WorkflowType values are
 * compared first by an integer tag that each case class passes to its base constructor, and then
 * field by field. Cmd values are built through static factory methods, share a single Stop
 * instance, and take their Tag from their runtime type. Cancelled wraps one CancelToken and hands
 * its equality, hashing and ordering to that token, using FSharp.Core's generic comparer and
 * equality comparer by default.
 */
namespace TORRETO.Dynamo.ClientManagement
{
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Akkling;
    using static Akkling.ActorRefs;
    using Microsoft.FSharp.Core;
    using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
    internal static partial class WorkflowManager
    {
        internal partial class WorkflowType : IEquatable<WorkflowManager.WorkflowType>, System.Collections.IStructuralEquatable,
                                              IComparable<WorkflowManager.WorkflowType>, IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Compares tags before any cast, so values of different cases are unequal at once.
            /// Only when the tags match are both sides cast to the same case class and their fields
            /// compared with each field's own Equals. Example: a DlsMeasurement (tag 1) against a
            /// PlateMeasurement (tag 2) returns false at the tag check without touching either
            /// field.
            /// </summary>
            public bool Equals(WorkflowManager.WorkflowType obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // _tag is set once by each case constructor through base(n), and it is the
                        // only value used to tell the cases apart here.
                        int tag1 = this._tag;
                        int tag2 = obj._tag;
                        if (tag1 == tag2)
                        {
                            // Each case class passes its own fixed number to the base constructor,
                            // so matching tags mean both casts in the chosen branch succeed.
                            switch (this.Tag)
                            {
                                case 0:
                                {
                                    WorkflowManager.WorkflowType.CuvetteCalibration _CuvetteCalibration5 = (WorkflowManager.WorkflowType.CuvetteCalibration) this;
                                    WorkflowManager.WorkflowType.CuvetteCalibration _CuvetteCalibration6 = (WorkflowManager.WorkflowType.CuvetteCalibration) obj;
                                    return _CuvetteCalibration5.item.Equals(_CuvetteCalibration6.item);
                                }
                                case 1:
                                {
                                    WorkflowManager.WorkflowType.DlsMeasurement _DlsMeasurement5 = (WorkflowManager.WorkflowType.DlsMeasurement) this;
                                    WorkflowManager.WorkflowType.DlsMeasurement _DlsMeasurement6 = (WorkflowManager.WorkflowType.DlsMeasurement) obj;
                                    // Two-field cases check item1 first, and item2 is compared
                                    // only when item1 matches. For example, equal parameters with
                                    // different Workflow values return the item2 result, false.
                                    if (_DlsMeasurement5.item1.Equals(_DlsMeasurement6.item1))
                                    {
                                        return _DlsMeasurement5.item2.Equals(_DlsMeasurement6.item2);
                                    }
                                    return false;
                                }
                                case 2:
                                {
                                    WorkflowManager.WorkflowType.PlateMeasurement _PlateMeasurement5 = (WorkflowManager.WorkflowType.PlateMeasurement)
                                                                                                       this;
                                    WorkflowManager.WorkflowType.PlateMeasurement _PlateMeasurement6 = (WorkflowManager.WorkflowType.PlateMeasurement)
                                                                                                       obj;
                                    if (_PlateMeasurement5.item1.Equals(_PlateMeasurement6.item1))
                                    {
                                        return _PlateMeasurement5.item2.Equals(_PlateMeasurement6.item2);
                                    }
                                    return false;
                                }
                                // Tags 3 and 4 have no branch in this switch. Two values that
                                // share such a tag leave the switch and reach the return true
                                // below.
                                case 5:
                                {
                                    WorkflowManager.WorkflowType.PerformPlateQuickMeasurement _PerformPlateQuickMeasurement6 =
                                        (WorkflowManager.WorkflowType.PerformPlateQuickMeasurement) this;
                                    WorkflowManager.WorkflowType.PerformPlateQuickMeasurement _PerformPlateQuickMeasurement7 =
                                        (WorkflowManager.WorkflowType.PerformPlateQuickMeasurement) obj;
                                    return _PerformPlateQuickMeasurement6.item.Equals(_PerformPlateQuickMeasurement7.item);
                                }
                            }
                        }
                        else return false;
                        // Reached only when the tags match but the switch has no branch for that
                        // tag. Such values are equal on their tag alone, with no fields compared.
                        return true;
                    }
                    return false;
                }
                else
                {
                    return obj == null;
                }
            }
        
            /// <summary>
            /// The as cast turns null and every non-WorkflowType argument into false. Anything else
            /// goes to the typed Equals above, so both overloads agree.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                WorkflowManager.WorkflowType _WorkflowType;
                if ((_WorkflowType = obj as WorkflowManager.WorkflowType) != null)
                {
                    return this.Equals(_WorkflowType);
                }
                return false;
            }

            /// <summary>
            /// Union case with tag 0 carrying a single CuvetteCalParameters. Its field is hidden
            /// from the debugger and shown through CuvetteCalibrationDebugTypeProxy instead.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(WorkflowManager.WorkflowType.CuvetteCalibrationDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class CuvetteCalibration : WorkflowManager.WorkflowType
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly TORRETO.FablePoc.WebGateway.Shared.CuvetteCalParameters item;
                /// <summary>
                /// Passes 0 to the base constructor. This must stay equal to the case 0 branch in
                /// Equals, or values of this case would fall through to the tag-only result.
                /// </summary>
                [DebuggerNonUserCode]
                internal CuvetteCalibration(TORRETO.FablePoc.WebGateway.Shared.CuvetteCalParameters item): base(0)
                {
                    this.item = item;
            
                }
            
                /// <summary>
                /// Marks Item as field 0 of union case 0. FSharp.Core reflection reads this
                /// metadata to map the property to the case field.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                internal TORRETO.FablePoc.WebGateway.Shared.CuvetteCalParameters Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Union case with tag 1 carrying cuvette parameters and a Workflow. Equality compares
            /// the two fields in that order.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(WorkflowManager.WorkflowType.DlsMeasurementDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class DlsMeasurement : WorkflowManager.WorkflowType
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly TORRETO.FablePoc.WebGateway.Shared.UserCuvetteParameters item1;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly TORRETO.FablePoc.WebGateway.Shared.Workflow item2;
                /// <summary>
                /// base(1) ties this class to the case 1 branch in Equals and to the case index 1
                /// in the CompilationMapping attributes below.
                /// </summary>
                [DebuggerNonUserCode]
                internal DlsMeasurement(TORRETO.FablePoc.WebGateway.Shared.UserCuvetteParameters item1, TORRETO.FablePoc.WebGateway.Shared.Workflow item2): base(1)
                {
                    this.item1 = item1;
                    this.item2 = item2;
            
                }
            
                /// <summary>
                /// Field 0 of case 1. The second argument of the mapping is the case index and the
                /// third is the field position.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                internal TORRETO.FablePoc.WebGateway.Shared.UserCuvetteParameters Item1
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item1;
                    }
                }
            
                /// <summary>
                /// Field 1 of case 1, compared in Equals only after Item1 has matched.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                [DebuggerNonUserCode]
                internal TORRETO.FablePoc.WebGateway.Shared.Workflow Item2
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item2;
                    }
                }
            }

            /// <summary>
            /// Union case with tag 2 carrying plate parameters and a Workflow. It has the same
            /// shape as DlsMeasurement, but the different tag keeps the two cases from ever being
            /// equal.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(WorkflowManager.WorkflowType.PlateMeasurementDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class PlateMeasurement : WorkflowManager.WorkflowType
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly TORRETO.FablePoc.WebGateway.Shared.UserPlateParameters item1;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly TORRETO.FablePoc.WebGateway.Shared.Workflow item2;
                /// <summary>
                /// base(2) must match the case 2 branch in Equals.
                /// </summary>
                [DebuggerNonUserCode]
                internal PlateMeasurement(TORRETO.FablePoc.WebGateway.Shared.UserPlateParameters item1, TORRETO.FablePoc.WebGateway.Shared.Workflow item2): base(2)
                {
                    this.item1 = item1;
                    this.item2 = item2;
            
                }
            
                /// <summary>
                /// Field 0 of case 2, holding the plate parameters.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode]
                internal TORRETO.FablePoc.WebGateway.Shared.UserPlateParameters Item1
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item1;
                    }
                }
            
                /// <summary>
                /// Field 1 of case 2. It is the Workflow compared second in Equals.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
                [DebuggerNonUserCode]
                internal TORRETO.FablePoc.WebGateway.Shared.Workflow Item2
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item2;
                    }
                }
            }

            /// <summary>
            /// Union case with tag 5 carrying a single PlateQuickMeasUserParameters. Its number is
            /// 5, not 3, so the tags of the case classes here are not contiguous.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(WorkflowManager.WorkflowType.PerformPlateQuickMeasurementDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class PerformPlateQuickMeasurement : WorkflowManager.WorkflowType
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly TORRETO.FablePoc.WebGateway.Shared.PlateQuickMeasUserParameters item;
                /// <summary>
                /// base(5) must match both the case 5 branch in Equals and the case index 5 in the
                /// attributes.
                /// </summary>
                [DebuggerNonUserCode]
                internal PerformPlateQuickMeasurement(TORRETO.FablePoc.WebGateway.Shared.PlateQuickMeasUserParameters item): base(5)
                {
                    this.item = item;
            
                }
            
                [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
                [DebuggerNonUserCode]
                internal TORRETO.FablePoc.WebGateway.Shared.PlateQuickMeasUserParameters Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// The case fields are marked DebuggerBrowsable Never, so the debugger shows this
            /// proxy's Item property in their place. The proxy keeps a reference to the case object
            /// and reads its field on each access.
            /// </summary>
            [SpecialName]
            internal class CuvetteCalibrationDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal WorkflowManager.WorkflowType.CuvetteCalibration _obj;
                [DebuggerNonUserCode]
                public CuvetteCalibrationDebugTypeProxy(WorkflowManager.WorkflowType.CuvetteCalibration obj)
                {
                    this._obj = obj;
                }
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                public TORRETO.FablePoc.WebGateway.Shared.CuvetteCalParameters Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item;
                    }
                }
            }

            /// <summary>
            /// Debugger view of DlsMeasurement that exposes both hidden fields as Item1 and Item2.
            /// </summary>
            [SpecialName]
            internal class DlsMeasurementDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal WorkflowManager.WorkflowType.DlsMeasurement _obj;
                [DebuggerNonUserCode]
                public DlsMeasurementDebugTypeProxy(WorkflowManager.WorkflowType.DlsMeasurement obj)
                {
                    this._obj = obj;
                }
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                public TORRETO.FablePoc.WebGateway.Shared.UserCuvetteParameters Item1
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item1;
                    }
                }
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                public TORRETO.FablePoc.WebGateway.Shared.Workflow Item2
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item2;
                    }
                }
            }

            /// <summary>
            /// Debugger view of PlateMeasurement that exposes its plate parameters and Workflow.
            /// </summary>
            [SpecialName]
            internal class PlateMeasurementDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal WorkflowManager.WorkflowType.PlateMeasurement _obj;
                [DebuggerNonUserCode]
                public PlateMeasurementDebugTypeProxy(WorkflowManager.WorkflowType.PlateMeasurement obj)
                {
                    this._obj = obj;
                }
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                public TORRETO.FablePoc.WebGateway.Shared.UserPlateParameters Item1
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item1;
                    }
                }
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
                public TORRETO.FablePoc.WebGateway.Shared.Workflow Item2
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item2;
                    }
                }
            }

            /// <summary>
            /// Debugger view of PerformPlateQuickMeasurement that exposes its single parameters
            /// field.
            /// </summary>
            [SpecialName]
            internal class PerformPlateQuickMeasurementDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal WorkflowManager.WorkflowType.PerformPlateQuickMeasurement _obj;
                [DebuggerNonUserCode]
                public PerformPlateQuickMeasurementDebugTypeProxy(WorkflowManager.WorkflowType.PerformPlateQuickMeasurement obj)
                {
                    this._obj = obj;
                }
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
                public TORRETO.FablePoc.WebGateway.Shared.PlateQuickMeasUserParameters Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item;
                    }
                }
            }
        }
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
        internal abstract partial class Cmd : IEquatable<WorkflowManager.Cmd>, System.Collections.IStructuralEquatable,
                                              IComparable<WorkflowManager.Cmd>, IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// The one shared instance of the field-less Stop case. Because the Stop property
            /// returns it, every Stop obtained through that property is the same object.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly WorkflowManager.Cmd _unique_Stop = new _Stop();
            [DebuggerNonUserCode]
            internal Cmd()
            {
            }
            /// <summary>
            /// Factory for union case 0. It takes two ints, a WorkflowType and a typed actor
            /// reference that accepts RunResult messages, and stores them in that order.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            internal static WorkflowManager.Cmd NewRunWorkflow(
                int item1, int item2, WorkflowManager.WorkflowType item3, IActorRef<WorkflowManager.RunResult> item4)
            {
                return new WorkflowManager.Cmd.RunWorkflow(item1, item2, item3, item4);
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            internal bool IsRunWorkflow
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is WorkflowManager.Cmd.RunWorkflow;
                }
            }
            /// <summary>
            /// Factory for union case 1. It pairs a CancelToken with an actor reference that
            /// accepts Cancelled messages.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            internal static WorkflowManager.Cmd NewCancelWorkflow(
                WorkflowManager.CancelToken item1, IActorRef<WorkflowManager.Cancelled> item2)
            {
                return new WorkflowManager.Cmd.CancelWorkflow(item1, item2);
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            internal bool IsCancelWorkflow
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is WorkflowManager.Cmd.CancelWorkflow;
                }
            }
            /// <summary>
            /// Returns the shared singleton instead of allocating, so asking for Stop repeatedly
            /// creates no new objects.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            internal static WorkflowManager.Cmd Stop
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get
                {
                    return _unique_Stop;
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            internal bool IsStop
            {
                [DebuggerNonUserCode]
                get
                {
                    // Tests the runtime type rather than comparing with the singleton, so it holds
                    // for any _Stop instance.
                    return this is _Stop;
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            internal int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    // Derives the tag from the runtime type: _Stop gives 2, CancelWorkflow gives
                    // 1, and anything else, such as a RunWorkflow, falls through to 0. For
                    // example, Stop.Tag is 2 and NewRunWorkflow(...).Tag is 0.
                    return this is _Stop ? 2 : this is CancelWorkflow ? 1 : 0;
                }
            }
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                // Builds the debugger display text with F# printf-style %A structured formatting,
                // using the + flag, 0 and .8 modifiers, and applies it to this value.
                return PrintFormatToString(new PrintfFormat<FSharpFunc<Cmd, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                // Formats the whole union value with %+A through FSharp.Core's sprintf-style
                // formatter.
                return PrintFormatToString(new PrintfFormat<FSharpFunc<Cmd, string>, Unit, string, string, Cmd>("%+A")).Invoke(this);
            }
        }
        
        /// <summary>
        /// Record wrapping one CancelToken. Every comparison, equality check and hash here is
        /// passed on to that token.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class Cancelled : IEquatable<WorkflowManager.Cancelled>, System.Collections.IStructuralEquatable,
                                          IComparable<WorkflowManager.Cancelled>, IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Backing field for the token property. It is not readonly, so code that can reach
            /// Cancelled can reassign it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal WorkflowManager.CancelToken Item;
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal CancelToken token
            {
                get
                {
                    return this.Item;
                }
            }
            internal Cancelled(WorkflowManager.CancelToken token)
            {
                this.Item = token;
            }
        
            public override string ToString()
            {
                return PrintFormatToString(new PrintfFormat<FSharpFunc<WorkflowManager.Cancelled, string>, Unit, string, string, WorkflowManager.Cancelled>("%+A")).Invoke(this);
            }
            /// <summary>
            /// Orders by token using FSharp.Core's GenericComparer. A null argument sorts below
            /// this value: for example, x.CompareTo(null) returns 1.
            /// </summary>
            public int CompareTo(WorkflowManager.Cancelled obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        System.Collections.IComparer comp = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                        return this.Item.CompareTo(obj.Item, comp);
                    }
                    return 1;
                }
                else
                {
                    return obj != null ? -1 : 0;
                }
            }
        
            /// <summary>
            /// Uses a direct cast, so an argument of another type throws InvalidCastException. A
            /// null argument passes the cast and returns 1 through the typed overload.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((WorkflowManager.Cancelled)obj);
            }
            /// <summary>
            /// Same ordering as the typed overload, but it uses the caller's comparer for the token
            /// instead of GenericComparer.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                WorkflowManager.Cancelled _Cancelled1 = (WorkflowManager.Cancelled) obj;
                if (this != null)
                {
                    if ((WorkflowManager.Cancelled) obj != null)
                    {
                        return this.Item.CompareTo(_Cancelled1.Item, comp);
                    }
                    return 1;
                }
                else
                {
                    return (WorkflowManager.Cancelled) obj != null ? -1 : 0;
                }
            }
            /// <summary>
            /// num starts at 0, so the shift term adds nothing and the result is the fixed constant
            /// plus the token's hash under comp. For example, a token hash of 10 gives -1640531517.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    num =  -1640531527 + this.Item.GetHashCode(comp) + ((num << 6) + (num >> 2));
                    return num;
                }
                else
                {
                    return 0;
                }
            }
            /// <summary>
            /// Hashes with FSharp.Core's GenericEqualityComparer, so plain hashing matches
            /// structural hashing done with that comparer.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }
            /// <summary>
            /// Structural equality with the given comparer. Arguments that are null or not
            /// Cancelled give false through the as cast.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    WorkflowManager.Cancelled _Cancelled1;
                    if ((_Cancelled1 = obj as WorkflowManager.Cancelled) != null)
                    {
                        return this.Item.Equals(_Cancelled1.Item, comp);
                    }
                    return false;
                }
                else
                {
                    return obj == null;
                }
            }
        
            /// <summary>
            /// Typed equality calls the token's own Equals with no comparer. A null argument gives
            /// false.
            /// </summary>
            public bool Equals(WorkflowManager.Cancelled obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        return this.Item.Equals(obj.Item);
                    }
                    return false;
                }
                else
                {
                    return obj == null;
                }
            }
            /// <summary>
            /// The object overload sends Cancelled arguments to the typed Equals and returns false
            /// for everything else, including null.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                WorkflowManager.Cancelled _Cancelled1;
                if ((_Cancelled1 = obj as WorkflowManager.Cancelled) != null)
                {
                    return this.Equals(_Cancelled1);
                }
                return false;
            }
        }

    }
}
