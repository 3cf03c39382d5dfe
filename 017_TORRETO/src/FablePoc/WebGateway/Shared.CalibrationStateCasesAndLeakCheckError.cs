/*
 * Gives a five-case calibration status union its value equality, and defines the full shape and
 * ordering of a seven-case leak-check error union. Each CalibrationState case is a subclass that
 * holds one payload and passes a fixed tag to the base constructor. Equality first matches tags,
 * then casts both sides to that case and compares the payloads. LeakCheckError keeps its
 * payload-free cases as shared instances built once in static fields, while WorkflowFailed carries
 * a message and gets a new instance per call. Errors order by tag number first, then by message.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway
{
    public static partial class Shared
    {
        public abstract partial class CalibrationState : IEquatable<Shared.CalibrationState>, IStructuralEquatable, IComparable<Shared.CalibrationState>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Structural equality overload: doubles are compared with plain ==, so two NaN
            /// payloads are unequal here. The comparer is passed only to the CalibrationError
            /// payload.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                // A null or a non-CalibrationState argument both become null and return false.
                Shared.CalibrationState other = obj as Shared.CalibrationState;
                if (other == null)
                {
                    return false;
                }
                // Matching tags ensure that both casts in the switch below target the same
                // subclass.
                if (_tag != other._tag)
                {
                    return false;
                }
                // Tag 0 (WaitingForTempLock) has no case of its own and is handled by the default
                // branch.
                switch (Tag)
                {
                    case 1:
                        return ((Calibrating)this).item == ((Calibrating)other).item;
                    case 2:
                        // The nested error payload gets the same comparer, so the whole value is
                        // compared structurally.
                        return ((CalibrationError)this).item.Equals((object)((CalibrationError)other).item, comp);
                    case 3:
                        return ((CalibrationFinished)this).item == ((CalibrationFinished)other).item;
                    case 4:
                        return ((SolventOffsetFinished)this).item == ((SolventOffsetFinished)other).item;
                    default:
                        return ((WaitingForTempLock)this).item == ((WaitingForTempLock)other).item;
                }
            }

            /// <summary>
            /// Typed equality, also reached through Equals(object). Double payloads go through
            /// DoubleEquals, so unlike the structural overload, NaN equals NaN here.
            /// </summary>
            public bool Equals(Shared.CalibrationState obj)
            {
                if (obj == null)
                {
                    return false;
                }
                if (_tag != obj._tag)
                {
                    return false;
                }
                switch (Tag)
                {
                    case 1:
                        return ((Calibrating)this).item == ((Calibrating)obj).item;
                    case 2:
                        return ((CalibrationError)this).item.Equals(((CalibrationError)obj).item);
                    case 3:
                        return DoubleEquals(((CalibrationFinished)this).item, ((CalibrationFinished)obj).item);
                    case 4:
                        return DoubleEquals(((SolventOffsetFinished)this).item, ((SolventOffsetFinished)obj).item);
                    default:
                        return DoubleEquals(((WaitingForTempLock)this).item, ((WaitingForTempLock)obj).item);
                }
            }

            /// <summary>
            /// Traced: (NaN, NaN) fails ==, then IsNaN(left) is true, so it returns IsNaN(right),
            /// which is true. (1.0, NaN) fails == and IsNaN(1.0), so it returns false. (0.0, -0.0)
            /// passes == and returns true.
            /// </summary>
            private static bool DoubleEquals(double left, double right)
            {
                if (left == right)
                {
                    return true;
                }
                // Only a NaN on the left needs this check, because if only the right side is NaN
                // the == test has already failed and the next line returns false.
                if (double.IsNaN(left))
                {
                    return double.IsNaN(right);
                }
                return false;
            }

            /// <summary>
            /// Delegates to the typed overload, so boxed comparisons use the NaN-tolerant rule
            /// rather than the structural one.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                Shared.CalibrationState other = obj as Shared.CalibrationState;
                if (other != null)
                {
                    return Equals(other);
                }
                return false;
            }

            [Serializable]
            public class WaitingForTempLock : Shared.CalibrationState
            {
                /// <summary>
                /// Payload for tag 0, read through Item.
                /// </summary>
                internal readonly double item;

                /// <summary>
                /// The constructor is internal, so code outside the assembly cannot build a case
                /// with a mismatched tag.
                /// </summary>
                internal WaitingForTempLock(double item) : base(0)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                public double Item
                {
                    get { return item; }
                }
            }

            [Serializable]
            public class Calibrating : Shared.CalibrationState
            {
                /// <summary>
                /// Integer payload for tag 1. Equality compares it with == in both overloads.
                /// </summary>
                internal readonly int item;

                internal Calibrating(int item) : base(1)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                public int Item
                {
                    get { return item; }
                }
            }

            [Serializable]
            public class CalibrationError : Shared.CalibrationState
            {
                /// <summary>
                /// Holds the separate Shared.CalibrationError type, which differs from this nested
                /// subclass of the same name.
                /// </summary>
                internal readonly Shared.CalibrationError item;

                internal CalibrationError(Shared.CalibrationError item) : base(2)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                public Shared.CalibrationError Item
                {
                    get { return item; }
                }
            }

            [Serializable]
            public class CalibrationFinished : Shared.CalibrationState
            {
                internal readonly double item;

                /// <summary>
                /// Tag 3. The double payload follows the same NaN rules as the other double cases.
                /// </summary>
                internal CalibrationFinished(double item) : base(3)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                public double Item
                {
                    get { return item; }
                }
            }

            [Serializable]
            public class SolventOffsetFinished : Shared.CalibrationState
            {
                internal readonly double item;

                /// <summary>
                /// Tag 4, the highest CalibrationState tag.
                /// </summary>
                internal SolventOffsetFinished(double item) : base(4)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                public double Item
                {
                    get { return item; }
                }
            }
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public partial class LeakCheckError : IEquatable<Shared.LeakCheckError>, IStructuralEquatable, IComparable<Shared.LeakCheckError>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Constants match the numbers passed to the constructor and the values tested by each
            /// IsX property.
            /// </summary>
            public static class Tags { public const int Cancelled = 0; public const int StateSetError = 1; public const int NoInstrument = 2; public const int WorkflowAlreadyRunning = 3; public const int DoorOpen = 4; public const int LockoutFailed = 5; public const int WorkflowFailed = 6; }
            /// <summary>
            /// Drives every IsX test, the casts in CompareTo, and the primary sort key.
            /// </summary>
            internal readonly int _tag;

            /// <summary>
            /// Built once per type load. Every read of Cancelled returns this same reference, so
            /// reference checks against it also work.
            /// </summary>
            internal static readonly Shared.LeakCheckError _unique_Cancelled = new Shared.LeakCheckError(0);
            internal static readonly Shared.LeakCheckError _unique_StateSetError = new Shared.LeakCheckError(1);
            internal static readonly Shared.LeakCheckError _unique_NoInstrument = new Shared.LeakCheckError(2);
            internal static readonly Shared.LeakCheckError _unique_WorkflowAlreadyRunning = new Shared.LeakCheckError(3);
            internal static readonly Shared.LeakCheckError _unique_DoorOpen = new Shared.LeakCheckError(4);
            internal static readonly Shared.LeakCheckError _unique_LockoutFailed = new Shared.LeakCheckError(5);

            /// <summary>
            /// Called with tags 0 to 5 for the shared instances. WorkflowFailed supplies tag 6
            /// through its own construction.
            /// </summary>
            internal LeakCheckError(int _tag)
            {
                this._tag = _tag;
            }

            /// <summary>
            /// Returns the shared instance, with no allocation per call.
            /// </summary>
            public static Shared.LeakCheckError Cancelled
            {
                get { return _unique_Cancelled; }
            }

            public bool IsCancelled
            {
                get { return Tag == 0; }
            }

            public static Shared.LeakCheckError StateSetError
            {
                get { return _unique_StateSetError; }
            }

            public bool IsStateSetError
            {
                get { return Tag == 1; }
            }

            public static Shared.LeakCheckError NoInstrument
            {
                get { return _unique_NoInstrument; }
            }

            public bool IsNoInstrument
            {
                get { return Tag == 2; }
            }

            public static Shared.LeakCheckError WorkflowAlreadyRunning
            {
                get { return _unique_WorkflowAlreadyRunning; }
            }

            public bool IsWorkflowAlreadyRunning
            {
                get { return Tag == 3; }
            }

            public static Shared.LeakCheckError DoorOpen
            {
                get { return _unique_DoorOpen; }
            }

            public bool IsDoorOpen
            {
                get { return Tag == 4; }
            }

            public static Shared.LeakCheckError LockoutFailed
            {
                get { return _unique_LockoutFailed; }
            }

            public bool IsLockoutFailed
            {
                get { return Tag == 5; }
            }

            /// <summary>
            /// Unlike the other cases, each call allocates a new object, because the message
            /// differs per failure.
            /// </summary>
            public static Shared.LeakCheckError NewWorkflowFailed(string item)
            {
                return new Shared.LeakCheckError.WorkflowFailed(item);
            }

            public bool IsWorkflowFailed
            {
                get { return Tag == 6; }
            }

            /// <summary>
            /// Exposes _tag unchanged, so Tag and _tag can be used interchangeably in the methods
            /// here.
            /// </summary>
            public int Tag
            {
                get { return _tag; }
            }

            /// <summary>
            /// Uses F# structured formatting with %+A, which prints the case name and, for
            /// WorkflowFailed, its message.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<Shared.LeakCheckError, string>, Unit, string, string, Shared.LeakCheckError>("%+A")).Invoke(this);
            }

            /// <summary>
            /// A null argument sorts below any instance, so the method returns 1.
            /// </summary>
            public int CompareTo(Shared.LeakCheckError obj)
            {
                if (obj == null)
                {
                    return 1;
                }
                // Subtracting the tags gives the sign. For example, WorkflowFailed (6) against
                // DoorOpen (4) returns 2, so it sorts after. Tags stay within 0 to 6, so this
                // cannot overflow.
                if (_tag != obj._tag)
                {
                    return _tag - obj._tag;
                }
                // Only tag 6 has a payload. Every other case with equal tags returns 0.
                if (Tag == 6)
                {
                    // Ordinal comparison is case-sensitive and independent of culture, so the
                    // order is the same on any machine.
                    return string.CompareOrdinal(((WorkflowFailed)this).item, ((WorkflowFailed)obj).item);
                }
                return 0;
            }

            /// <summary>
            /// The direct cast throws InvalidCastException for a non-LeakCheckError argument, while
            /// a null argument becomes null and returns 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((Shared.LeakCheckError)obj);
            }

            /// <summary>
            /// The comparer argument is never used, so the result always matches the typed
            /// CompareTo.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                Shared.LeakCheckError other = (Shared.LeakCheckError)obj;
                if (other == null)
                {
                    return 1;
                }
                if (_tag != other._tag)
                {
                    return _tag - other._tag;
                }
                // As in the typed overload, only WorkflowFailed messages break a tie.
                if (Tag == 6)
                {
                    return string.CompareOrdinal(((WorkflowFailed)this).item, ((WorkflowFailed)other).item);
                }
                return 0;
            }
        }
    }
}
