/*
 * Defines the commands a workflow manager accepts and gives them value semantics: running a
 * workflow (two integers, a workflow type and a reply actor), cancelling one (a cancel token and a
 * reply actor), and stopping. Every comparison, equality and hashing method first maps each
 * command to a tag (RunWorkflow 0, CancelWorkflow 1, _Stop 2). Commands with different tags are
 * settled by tag alone, and only same-case commands have their payload fields inspected.
 * Comparison and equality walk the fields in declaration order, while hashing folds them in
 * reverse. The comparer-free CompareTo and GetHashCode delegate to their comparer-taking forms
 * with FSharp.Core defaults. WorkflowUpdate adds a running case built on each call and a done case
 * served from one shared instance.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.LanguagePrimitives;

namespace TORRETO.Dynamo.ClientManagement
{
    internal static partial class WorkflowManager
    {
        internal abstract partial class Cmd : IEquatable<Cmd>, System.Collections.IStructuralEquatable, IComparable<Cmd>, IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Typed ordering entry point; a null argument reaches the comparer-taking overload as
            /// a null object and so sorts this command after it (result 1).
            /// </summary>
            public int CompareTo(Cmd obj)
            {
                return CompareTo((object)obj, LanguagePrimitives.GenericComparer);
            }

            /// <summary>
            /// Untyped ordering; the cast throws InvalidCastException when obj is not a Cmd, and a
            /// null obj reaches the typed overload as null.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((Cmd)obj);
            }

            /// <summary>
            /// Orders first by case tag, then field by field within the same case, returning the
            /// first nonzero field comparison; comp is only passed to fields that accept a
            /// comparer.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                Cmd other = (Cmd)obj;
                // Any command sorts after null, so a null is never dereferenced below.
                if (other == null)
                {
                    return 1;
                }
                // The tag order fixes the cross-case order: every RunWorkflow sorts before every
                // CancelWorkflow, which sorts before _Stop.
                int thisTag = this is Cmd._Stop ? 2 : this is Cmd.CancelWorkflow ? 1 : 0;
                int otherTag = other is Cmd._Stop ? 2 : other is Cmd.CancelWorkflow ? 1 : 0;
                if (thisTag != otherTag)
                {
                    // Only the sign is meaningful; for example RunWorkflow against _Stop gives 0 -
                    // 2 = -2.
                    return thisTag - otherTag;
                }
                // Tags matched, so the other command is the same case and the cast below succeeds
                // for the three cases defined here.
                if (this is Cmd.RunWorkflow runWorkflow)
                {
                    Cmd.RunWorkflow runWorkflow2 = (Cmd.RunWorkflow)other;
                    // The two integers are compared numerically before the workflow type; for
                    // example item1 values 3 and 5 decide the order as -1 without looking further.
                    int c = runWorkflow.item1.CompareTo(runWorkflow2.item1);
                    if (c != 0)
                    {
                        return c;
                    }
                    c = runWorkflow.item2.CompareTo(runWorkflow2.item2);
                    if (c != 0)
                    {
                        return c;
                    }
                    // The workflow type takes part in ordering through its own structural
                    // comparison, using the same comparer.
                    c = runWorkflow.item3.CompareTo((object)runWorkflow2.item3, comp);
                    if (c != 0)
                    {
                        return c;
                    }
                    // Reply actors are the last tie breaker, compared through the FSharp.Core
                    // generic comparison with the supplied comparer.
                    return HashCompare.GenericComparisonWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<WorkflowManager.RunResult>>(comp, runWorkflow.item4, runWorkflow2.item4);
                }
                // A cancel command orders by its token first and only then by the reply actor.
                if (this is Cmd.CancelWorkflow cancelWorkflow)
                {
                    Cmd.CancelWorkflow cancelWorkflow2 = (Cmd.CancelWorkflow)other;
                    int c = cancelWorkflow.item1.CompareTo((object)cancelWorkflow2.item1, comp);
                    if (c != 0)
                    {
                        return c;
                    }
                    return HashCompare.GenericComparisonWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<WorkflowManager.Cancelled>>(comp, cancelWorkflow.item2, cancelWorkflow2.item2);
                }
                // Only _Stop reaches here; it has no fields, so any two stop commands compare
                // equal.
                return 0;
            }

            /// <summary>
            /// Folds payload hashes into an accumulator seeded by case, using result = constant +
            /// (fieldHash + (result &lt;&lt; 6) + (result &gt;&gt; 2)) at each step, so field order
            /// changes the outcome.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                Cmd cmd = this;
                int result;
                if (!(cmd is Cmd.RunWorkflow))
                {
                    if (!(cmd is Cmd.CancelWorkflow))
                    {
                        // The fieldless stop case hashes to its tag value 2, and any other case
                        // not matched above hashes to 0.
                        result = ((!(cmd is Cmd._Stop)) ? 0 : 2);
                    }
                    else
                    {
                        Cmd.CancelWorkflow cancelWorkflow = (Cmd.CancelWorkflow)cmd;
                        // The cancel case seeds the accumulator with its tag 1, the reply actor is
                        // folded in first, and the token last.
                        result = 1;
                        result = -1640531527 + (HashCompare. GenericHashWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<WorkflowManager.Cancelled>>(comp, cancelWorkflow.item2) + ((result << 6) + (result >> 2)));
                        result = -1640531527 + (cancelWorkflow.item1.GetHashCode(comp) + ((result << 6) + (result >> 2)));
                    }
                }
                else
                {
                    Cmd.RunWorkflow runWorkflow = (Cmd.RunWorkflow)cmd;
                    // The run case seeds with 0, so the first step reduces to the constant plus
                    // the reply actor's hash because both shifts of 0 are 0.
                    result = 0;
                    result = -1640531527 + (HashCompare. GenericHashWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<WorkflowManager.RunResult>>(comp, runWorkflow.item4) + ((result << 6) + (result >> 2)));
                    result = -1640531527 + (runWorkflow.item3.GetHashCode(comp) + ((result << 6) + (result >> 2)));
                    // The two integers are folded directly as their own hash values, item2 before
                    // item1, reversing their declaration order.
                    result = -1640531527 + (runWorkflow.item2 + ((result << 6) + (result >> 2)));
                    result = -1640531527 + (runWorkflow.item1 + ((result << 6) + (result >> 2)));
                }
                return result;
            }

            /// <summary>
            /// Uses the FSharp.Core generic equality comparer, so the plain hash agrees with the
            /// comparer-aware equality used by structural collections.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return this.GetHashCode(GenericEqualityComparer);
            }

            /// <summary>
            /// Comparer-aware equality: returns false for null or non-Cmd input, otherwise requires
            /// the same tag and pairwise equal fields.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                Cmd cmd2 = obj as Cmd;
                if (cmd2 == null)
                {
                    return false;
                }
                // Different cases are never equal, whatever their fields hold.
                int thisTag = this is Cmd._Stop ? 2 : this is Cmd.CancelWorkflow ? 1 : 0;
                int otherTag = cmd2 is Cmd._Stop ? 2 : cmd2 is Cmd.CancelWorkflow ? 1 : 0;
                if (thisTag != otherTag)
                {
                    return false;
                }
                if (this is Cmd.RunWorkflow runWorkflow)
                {
                    Cmd.RunWorkflow runWorkflow2 = (Cmd.RunWorkflow)cmd2;
                    // The integers are compared with ==, and the workflow type and reply actor are
                    // compared through the supplied comparer; && stops at the first mismatch.
                    return runWorkflow.item1 == runWorkflow2.item1 && runWorkflow.item2 == runWorkflow2.item2 && runWorkflow.item3.Equals((object)runWorkflow2.item3, comp) &&
                        HashCompare.GenericEqualityWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<WorkflowManager.RunResult>>(comp, runWorkflow.item4, runWorkflow2.item4);
                }
                if (this is Cmd.CancelWorkflow cancelWorkflow)
                {
                    Cmd.CancelWorkflow cancelWorkflow2 = (Cmd.CancelWorkflow)cmd2;
                    return cancelWorkflow.item1.Equals((object)cancelWorkflow2.item1, comp)
                        && HashCompare.GenericEqualityWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<WorkflowManager.Cancelled>>(comp, cancelWorkflow.item2, cancelWorkflow2.item2);
                }
                // Two stop commands are equal even when they are distinct instances.
                return true;
            }

            /// <summary>
            /// Typed equality without a comparer: the workflow type and token use their own Equals,
            /// and the reply actors use the FSharp.Core equivalence-relation equality.
            /// </summary>
            public bool Equals(Cmd obj)
            {
                if (obj == null)
                {
                    return false;
                }
                int thisTag = this is Cmd._Stop ? 2 : this is Cmd.CancelWorkflow ? 1 : 0;
                int otherTag = obj is Cmd._Stop ? 2 : obj is Cmd.CancelWorkflow ? 1 : 0;
                if (thisTag != otherTag)
                {
                    return false;
                }
                if (this is Cmd.RunWorkflow runWorkflow)
                {
                    Cmd.RunWorkflow runWorkflow2 = (Cmd.RunWorkflow)obj;
                    // Same field order as the comparer-aware overload, so the two equality paths
                    // test the same fields in the same sequence.
                    return runWorkflow.item1 == runWorkflow2.item1 && runWorkflow.item2 == runWorkflow2.item2 && runWorkflow.item3.Equals(runWorkflow2.item3) &&
                        HashCompare.GenericEqualityERIntrinsic<Akkling.ActorRefs.IActorRef<WorkflowManager.RunResult>>(runWorkflow.item4, runWorkflow2.item4);
                }
                if (this is Cmd.CancelWorkflow cancelWorkflow)
                {
                    Cmd.CancelWorkflow cancelWorkflow2 = (Cmd.CancelWorkflow)obj;
                    return cancelWorkflow.item1.Equals(cancelWorkflow2.item1) &&
                        HashCompare.GenericEqualityERIntrinsic<Akkling.ActorRefs.IActorRef<WorkflowManager.Cancelled>>(cancelWorkflow.item2, cancelWorkflow2.item2);
                }
                // Reached only by matching stop commands, which carry no data to differ on.
                return true;
            }

            /// <summary>
            /// Non-Cmd or null arguments give false instead of a cast exception, and Cmd arguments
            /// go through the typed equality.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                bool flag = obj is Cmd;
                return flag && this.Equals((Cmd)obj);
            }

            /// <summary>
            /// Run case, tag 0: carries two integers, a workflow type and the actor that receives
            /// the run result.
            /// </summary>
            [System.Serializable]
            [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class RunWorkflow : Cmd
            {
                /// <summary>
                /// Raw fields are hidden from the debugger and exposed read-only through the Item
                /// properties below.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly int item1;
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly int item2;
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly WorkflowType item3;
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly Akkling.ActorRefs.IActorRef<RunResult> item4;
                /// <summary>
                /// Stores the four values unchecked; null arguments are accepted here.
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCode]
                internal RunWorkflow(int item1, int item2, WorkflowType item3, Akkling.ActorRefs.IActorRef<RunResult> item4)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                    this.item3 = item3;
                    this.item4 = item4;
                }

                /// <summary>
                /// The mapping attribute records case 0 and field position 0, matching this case's
                /// tag and field order.
                /// </summary>
                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
                [System.Diagnostics.DebuggerNonUserCode]
                internal int Item1
                {
                    get
                    {
                        return item1;
                    }
                }

                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 1)]
                [System.Diagnostics.DebuggerNonUserCode]
                internal int Item2
                {
                    get
                    {
                        return item2;
                    }
                }

                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 2)]
                [System.Diagnostics.DebuggerNonUserCode]
                internal WorkflowType Item3
                {
                    get
                    {
                        return item3;
                    }
                }

                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 3)]
                [System.Diagnostics.DebuggerNonUserCode]
                internal Akkling.ActorRefs.IActorRef<RunResult> Item4
                {
                    get
                    {
                        return item4;
                    }
                }
            }

            /// <summary>
            /// Cancel case, tag 1: carries the cancel token and the actor that receives the
            /// cancellation reply.
            /// </summary>
            [System.Serializable]
            [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class CancelWorkflow : Cmd
            {
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly CancelToken item1;
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly Akkling.ActorRefs.IActorRef<Cancelled> item2;
                /// <summary>
                /// Stores the token and reply actor as given, without validation.
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCode]
                internal CancelWorkflow(CancelToken item1, Akkling.ActorRefs.IActorRef<Cancelled> item2)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }

                /// <summary>
                /// The mapping attribute records case 1, field positions 0 and 1, matching the tag
                /// used for comparison and hashing.
                /// </summary>
                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
                [System.Diagnostics.DebuggerNonUserCode]
                internal CancelToken Item1
                {
                    get
                    {
                        return item1;
                    }
                }

                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 1)]
                [System.Diagnostics.DebuggerNonUserCode]
                internal Akkling.ActorRefs.IActorRef<Cancelled> Item2
                {
                    get
                    {
                        return item2;
                    }
                }
            }

            /// <summary>
            /// Stop case, tag 2: has no payload, so all instances are equal and hash to 2.
            /// </summary>
            [System.Serializable]
            [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class _Stop : Cmd
            {
                /// <summary>
                /// Allows new instances, which the equality code treats as interchangeable.
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCode]
                internal _Stop()
                {
                }
            }
        }

        [System.Serializable]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.SumType | Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
        internal abstract partial class WorkflowUpdate : IEquatable<WorkflowUpdate>, System.Collections.IStructuralEquatable, IComparable<WorkflowUpdate>, IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// The done case has no fields, so one shared instance is created at type
            /// initialization and handed out by WorkflowDone.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly WorkflowUpdate _unique_WorkflowDone = new WorkflowUpdate._WorkflowDone();

            [System.Diagnostics.DebuggerNonUserCode]
            internal WorkflowUpdate() { }

            /// <summary>
            /// Builds a new running update for each call, carrying the given integer.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
            internal static WorkflowUpdate NewWorkflowRunning(int item) { return new WorkflowUpdate.WorkflowRunning(item); }

            /// <summary>
            /// Tests the case by runtime type, so it holds for every instance made by
            /// NewWorkflowRunning.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal bool IsWorkflowRunning { get { return this is WorkflowManager.WorkflowUpdate.WorkflowRunning; } }

            /// <summary>
            /// Returns the same shared instance on every access, never a new object.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static WorkflowUpdate WorkflowDone
            {
                [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
                get { return _unique_WorkflowDone; }
            }

            /// <summary>
            /// Tests by runtime type, not by reference, so it holds for any instance of the done
            /// case, not only the shared one.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal bool IsWorkflowDone { get { return this is WorkflowManager.WorkflowUpdate._WorkflowDone; } }

        }
    }
}
