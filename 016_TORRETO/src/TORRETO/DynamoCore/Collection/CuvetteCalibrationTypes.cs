/*
 * Defines the data passed around a cuvette calibration run: CalibrationParameters holds a run's
 * settings and the actor references it uses, CalibrationMsg carries progress values, results and
 * failures, CalibrationError lists the failure cases, and CalibrationCollectionResult pairs
 * parameters with collected data. CalibrationError and CalibrationMsg are tagged unions. Each
 * instance stores an integer Tag; cases without a payload are shared singletons, and cases with a
 * payload are nested subclasses created through New factory methods. The types nest, so equality
 * and hashing cascade: a Failure message compares its CalibrationError, and a result compares its
 * parameters, which compare their actor references. No logic lives here beyond construction,
 * structural equality, hashing, printing and ActorName.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Collection
{
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static partial class CuvetteCalibrationTypes
    {
        /// <summary>
        /// Closed set of failure outcomes, told apart by Tag values 0–10. Nine cases carry no data
        /// and are shared singletons, so Cancelled always returns the same object. Tags 7 and 8
        /// carry a payload and are built as the nested CalculationError and CalculationFailed
        /// subclasses. The DebuggerDisplay attribute sends debugger views through __DebugDisplay.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
        public class CalibrationError : global::System.IEquatable<CalibrationError>, global::System.Collections.IStructuralEquatable
        {
            /// <summary>
            /// Case number, fixed at construction. Every IsX property, both Equals overloads and
            /// the payload-free hash read it, so a case's number must agree across its static field
            /// or subclass constructor, its IsX check and its CompilationMapping index.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// Singletons for the payload-free cases, created once when the type is initialized.
            /// Their tags skip 7 and 8; those belong to the payload cases, which get a new instance
            /// on every call.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly CalibrationError _unique_Cancelled = new CalibrationError(0);

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly CalibrationError _unique_StateSetError = new CalibrationError(1);

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly CalibrationError _unique_StateChangedError = new CalibrationError(2);

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly CalibrationError _unique_NonCalibratableCuvette = new CalibrationError(3);

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly CalibrationError _unique_DoorOpen = new CalibrationError(4);

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly CalibrationError _unique_SlsMissing = new CalibrationError(5);

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly CalibrationError _unique_LockoutFailed = new CalibrationError(6);

            /// <summary>
            /// Tag 9 comes after the two payload cases. Renumbering a case means changing this
            /// value, IsCalculationCancelled and the CompilationMapping index together.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly CalibrationError _unique_CalculationCancelled = new CalibrationError(9);

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly CalibrationError _unique_WorkflowError = new CalibrationError(10);

            /// <summary>
            /// Internal, so outside code can only get instances through the static properties and
            /// New factories, which keeps every tag within 0–10.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CalibrationError(int _tag)
            {
                this._tag = _tag;
            }

            /// <summary>
            /// Returns the shared instance instead of allocating one. Equality still goes by tag,
            /// so a reference check and Equals give the same answer for these cases.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static CalibrationError Cancelled
            {
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
                get
                {
                    return _unique_Cancelled;
                }
            }

            /// <summary>
            /// Each IsX property compares Tag with a fixed number instead of testing the runtime
            /// type, so it works the same for singletons and for payload subclasses.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsCancelled
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 0;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static CalibrationError StateSetError
            {
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
                get
                {
                    return _unique_StateSetError;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsStateSetError
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 1;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static CalibrationError StateChangedError
            {
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
                get
                {
                    return _unique_StateChangedError;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsStateChangedError
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 2;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static CalibrationError NonCalibratableCuvette
            {
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
                get
                {
                    return _unique_NonCalibratableCuvette;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsNonCalibratableCuvette
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 3;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static CalibrationError DoorOpen
            {
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
                get
                {
                    return _unique_DoorOpen;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsDoorOpen
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 4;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static CalibrationError SlsMissing
            {
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
                get
                {
                    return _unique_SlsMissing;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsSlsMissing
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 5;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static CalibrationError LockoutFailed
            {
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
                get
                {
                    return _unique_LockoutFailed;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsLockoutFailed
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 6;
                }
            }

            /// <summary>
            /// Allocates a new tag-7 instance on every call. Two such values are equal when their
            /// wrapped calculation errors are equal, not when they are the same reference.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 7)]
            public static CalibrationError NewCalculationError(global::TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationError item)
            {
                return new CalibrationError.CalculationError(item);
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsCalculationError
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 7;
                }
            }

            /// <summary>
            /// Wraps an Exception under tag 8. Equality for this case uses FSharp.Core generic
            /// equality on the exception. For exception types that don't override Equals, this
            /// means only the same exception object matches, even if a second one has the same
            /// message.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 8)]
            public static CalibrationError NewCalculationFailed(Exception item)
            {
                return new CalibrationError.CalculationFailed(item);
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsCalculationFailed
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 8;
                }
            }

            /// <summary>
            /// Shared singleton for tag 9, returned unchanged on every access.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static CalibrationError CalculationCancelled
            {
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 9)]
                get
                {
                    return _unique_CalculationCancelled;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsCalculationCancelled
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 9;
                }
            }

            /// <summary>
            /// Shared singleton for tag 10, the highest case number in this type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static CalibrationError WorkflowError
            {
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 10)]
                get
                {
                    return _unique_WorkflowError;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsWorkflowError
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 10;
                }
            }

            /// <summary>
            /// Exposes the case number for callers that switch on it; values range from 0 to 10.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int Tag
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _tag;
                }
            }

            /// <summary>
            /// Backs the DebuggerDisplay attribute. It formats the value with the FSharp.Core %A
            /// structured printer, so a debugger shows the case name and any payload.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Runtime.CompilerServices.SpecialName]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CalibrationError, string>>(new PrintfFormat<FSharpFunc<CalibrationError, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Uses the same %A structured printer. DoorOpen prints as its bare case name; the
            /// payload cases print their name followed by the wrapped value.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CalibrationError, string>>(new PrintfFormat<FSharpFunc<CalibrationError, string>, Unit, string, string, CalibrationError>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Mixes the tag with the payload hash for the two payload cases. Payload-free cases
            /// hash to their tag, so DoorOpen hashes to 4. The comparer is passed on so structural
            /// hashing reaches inside the wrapped value.
            /// </summary>
            public int GetHashCode(global::System.Collections.IEqualityComparer comp)
            {
                if (this is CalculationError calculationError)
                {
                    // With num = 7 the mix adds (7 << 6) + (7 >> 2) = 448 + 1 = 449 to the payload
                    // hash h, giving -1640531527 + (h + 449).
                    int num = 7;
                    num = -1640531527 + (calculationError.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    return num;
                }
                if (this is CalculationFailed calculationFailed)
                {
                    int num = 8;
                    // Same mix with seed 8, which adds 512 + 2 = 514. The same payload hash
                    // therefore gives different results under tags 7 and 8.
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Exception>(comp, calculationFailed.item) + ((num << 6) + (num >> 2)));
                    return num;
                }
                // Reached only by the nine singleton cases, so equal instances hash equally, as
                // Equals requires.
                return _tag;
            }

            /// <summary>
            /// Sealed so every case shares one hash definition. It forwards to the comparer
            /// overload with FSharp.Core's generic equality comparer.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Equality used when a comparer is supplied, for example through IStructuralEquatable.
            /// The comparer is passed on only to the payload comparisons.
            /// </summary>
            public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
            {
                // The tag is checked first, so the type tests below can only match pairs of the
                // same case. Null or a non-CalibrationError gives false.
                if (!(obj is CalibrationError that) || _tag != that._tag)
                {
                    return false;
                }
                // The CalculationError payload is compared through its own comparer-based Equals.
                if (this is CalculationError calculationError && that is CalculationError calculationError2)
                {
                    return calculationError.item.Equals(calculationError2.item, comp);
                }
                // The Exception payload is compared through FSharp.Core generic equality with the
                // given comparer.
                if (this is CalculationFailed calculationFailed && that is CalculationFailed calculationFailed2)
                {
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Exception>(comp, calculationFailed.item, calculationFailed2.item);
                }
                // Both sides have the same payload-free tag, so they are equal with no further
                // check.
                return true;
            }

            /// <summary>
            /// Typed equality. Null never equals an instance, tags must match, and payloads are
            /// compared without an outside comparer.
            /// </summary>
            public bool Equals(CalibrationError obj)
            {
                if (obj == null || _tag != obj._tag)
                {
                    return false;
                }
                // Delegates to the wrapped calculation error's typed Equals.
                if (this is CalculationError calculationError && obj is CalculationError calculationError2)
                {
                    return calculationError.item.Equals(calculationError2.item);
                }
                // Exceptions are compared with FSharp.Core's generic equality, with no comparer.
                if (this is CalculationFailed calculationFailed && obj is CalculationFailed calculationFailed2)
                {
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Exception>(calculationFailed.item, calculationFailed2.item);
                }
                // Only same-tag singleton cases get here, and they are equal.
                return true;
            }

            /// <summary>
            /// Sealed override that sends object equality to the typed Equals, so null and other
            /// types both give false.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                return obj is CalibrationError calibrationError && Equals(calibrationError);
            }

            /// <summary>
            /// Payload case with tag 7, holding a CalculationTypes.CalculationError. Its
            /// constructor is internal, so instances come only from NewCalculationError. The
            /// DebuggerTypeProxy shows the payload as Item.
            /// </summary>
            [global::System.Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(CalibrationError.CalculationErrorProxy))]
            [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class CalculationError : CalibrationError
            {
                /// <summary>
                /// Internal rather than private because the outer type's Equals and GetHashCode
                /// read it directly.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly global::TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationError item;

                [global::System.Diagnostics.DebuggerNonUserCode]
                internal CalculationError(global::TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationError item) : base(7)
                {
                    this.item = item;
                }

                /// <summary>
                /// CompilationMapping pair (7, 0) marks this as field 0 of case 7 for FSharp.Core
                /// reflection and printing.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public global::TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationError Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }

            /// <summary>
            /// Payload case with tag 8, holding an Exception; it is created only through
            /// NewCalculationFailed.
            /// </summary>
            [global::System.Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(CalibrationError.CalculationFailedProxy))]
            [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class CalculationFailed : CalibrationError
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly Exception item;

                /// <summary>
                /// Passes tag 8 to the base. This number must match IsCalculationFailed and the
                /// hash seed of 8.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal CalculationFailed(Exception item) : base(8)
                {
                    this.item = item;
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 8, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public Exception Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }

            /// <summary>
            /// Debugger-only view. The debugger builds it around a CalculationError and lists Item
            /// in place of the hidden field.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            internal class CalculationErrorProxy
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal CalibrationError.CalculationError _obj;

                [global::System.Diagnostics.DebuggerNonUserCode]
                public CalculationErrorProxy(CalibrationError.CalculationError obj)
                {
                    _obj = obj;
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public global::TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationError Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return _obj.item;
                    }
                }
            }

            /// <summary>
            /// Debugger-only view that shows a CalculationFailed's exception as Item.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            internal class CalculationFailedProxy
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal CalibrationError.CalculationFailed _obj;

                [global::System.Diagnostics.DebuggerNonUserCode]
                public CalculationFailedProxy(CalibrationError.CalculationFailed obj)
                {
                    _obj = obj;
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 8, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public Exception Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return _obj.item;
                    }
                }
            }
        }

        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public sealed partial class CalibrationParameters : global::System.IEquatable<CalibrationParameters>, global::System.Collections.IStructuralEquatable
        {
            /// <summary>
            /// Record for one calibration run's settings and the actor references it works with.
            /// All eleven fields are assigned only in the constructor within this type, and
            /// equality and hashing cover all of them, actor references included.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal string _id;

            /// <summary>
            /// wavelength and temperature are compared inline in both Equals methods; _duration is
            /// compared in the helper functions below.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal double _wavelength;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal double _temperature;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal double _duration;

            /// <summary>
            /// Compared and hashed through its own structural Equals and GetHashCode, with the
            /// comparer passed through.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Actions _actions;

            /// <summary>
            /// Actor reference that accepts PubSub Subscribe messages for Reading values.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Akkling.ActorRefs.IActorRef<global::TORRETO.AkkaUtilities.PubSub.Subscribe<global::TORRETO.DynamoCore.Instrument.Data.Readings.Reading>> _data;

            /// <summary>
            /// Unlike _data, this reference accepts Reading values themselves.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Instrument.Data.Readings.Reading> _dataPub;

            /// <summary>
            /// Accepts PubSub Subscribe messages for StateUpdate values.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Akkling.ActorRefs.IActorRef<global::TORRETO.AkkaUtilities.PubSub.Subscribe<global::TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>> _state;

            /// <summary>
            /// Accepts CalculationMsg values.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationMsg> _calculation;

            /// <summary>
            /// Mode and instrument type use their own structural Equals and GetHashCode in both
            /// equality paths.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal CalibrationTypes.CalibrationMode _mode;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::TORRETO.DynamoCore.Instrument.Info.Types.InstrumentType _instrumentType;

            /// <summary>
            /// Stores each argument as given, with no checks. A null id or actor reference and NaN
            /// doubles are accepted and then flow into hashing and equality.
            /// </summary>
            public CalibrationParameters(
                string id,
                double wavelength,
                double temperature,
                double duration,
                global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Actions actions,
                global::Akkling.ActorRefs.IActorRef<global::TORRETO.AkkaUtilities.PubSub.Subscribe<global::TORRETO.DynamoCore.Instrument.Data.Readings.Reading>> data,
                global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Instrument.Data.Readings.Reading> dataPub,
                global::Akkling.ActorRefs.IActorRef<global::TORRETO.AkkaUtilities.PubSub.Subscribe<global::TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>> state,
                global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationMsg> calculation,
                CalibrationTypes.CalibrationMode mode,
                global::TORRETO.DynamoCore.Instrument.Info.Types.InstrumentType instrumentType)
            {
                this._id = id;
                this._wavelength = wavelength;
                this._temperature = temperature;
                this._duration = duration;
                this._actions = actions;
                this._data = data;
                this._dataPub = dataPub;
                this._state = state;
                this._calculation = calculation;
                this._mode = mode;
                this._instrumentType = instrumentType;
            }

            /// <summary>
            /// Lowercase read-only accessors. The CompilationMapping indices 0–10 follow the
            /// constructor's parameter order, which FSharp.Core printing and reflection rely on.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public string id { get { return this._id; } }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            public double wavelength { get { return this._wavelength; } }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
            public double temperature { get { return this._temperature; } }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
            public double duration { get { return this._duration; } }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
            public global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Actions actions { get { return this._actions; } }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
            public global::Akkling.ActorRefs.IActorRef<global::TORRETO.AkkaUtilities.PubSub.Subscribe<global::TORRETO.DynamoCore.Instrument.Data.Readings.Reading>> data { get { return this._data; } }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
            public global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Instrument.Data.Readings.Reading> dataPub { get { return this._dataPub; } }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
            public global::Akkling.ActorRefs.IActorRef<global::TORRETO.AkkaUtilities.PubSub.Subscribe<global::TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>> state { get { return this._state; } }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 8)]
            public global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationMsg> calculation { get { return this._calculation; } }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 9)]
            public CalibrationTypes.CalibrationMode mode { get { return this._mode; } }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 10)]
            public global::TORRETO.DynamoCore.Instrument.Info.Types.InstrumentType instrumentType { get { return this._instrumentType; } }

            /// <summary>
            /// Structured %A text listing every field; the actor references print however their
            /// type formats itself.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CalibrationParameters, string>>(new PrintfFormat<FSharpFunc<CalibrationParameters, string>, Unit, string, string, CalibrationParameters>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Delegates to HashCalibrationParameters, so both hash overloads share one pass over
            /// the fields.
            /// </summary>
            public int GetHashCode(global::System.Collections.IEqualityComparer comp)
            {
                return HashCalibrationParameters(comp, this, null);
            }

            /// <summary>
            /// Sealed; uses FSharp.Core's generic equality comparer for the fields that take a
            /// comparer.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Checks the type first, then _id with string.Equals, then wavelength and temperature
            /// with ==, then hands the other fields to CalibrationParametersEqualsWithComparer.
            /// Because == is used here, a NaN wavelength or temperature never equals itself on this
            /// path, unlike in the typed Equals.
            /// </summary>
            public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
            {
                return obj is CalibrationParameters that &&
                    string.Equals(_id, that._id) &&
                    _wavelength == that._wavelength &&
                    _temperature == that._temperature &&
                    CalibrationParametersEqualsWithComparer(this, that, comp, null);
            }

            /// <summary>
            /// Builds an actor name from the id and any suffix value; for example, id "A1" with
            /// suffix 3 gives "cuv-cal-A1-3". Akka requires sibling actor names to be unique, so
            /// actors made from the same id under one parent need different suffixes.
            /// </summary>
            public string ActorName<a>(a suffix)
            {
                // The two %P() placeholders are filled in order from the object array, _id first
                // and suffix second.
                return PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<string, a>>("cuv-cal-%P()-%P()", new object[] { _id, suffix }, (global::System.Type[])null));
            }

            /// <summary>
            /// Typed equality. It checks null and the id first, then wavelength and temperature,
            /// then hands the remaining fields to CalibrationParametersEquals.
            /// </summary>
            public bool Equals(CalibrationParameters obj)
            {
                // string.Equals compares ordinally and treats two null ids as equal.
                if (obj == null || !string.Equals(_id, obj._id))
                {
                    return false;
                }
                double wavelength1 = _wavelength;
                double wavelength2 = obj._wavelength;
                double temperature1 = _temperature;
                double temperature2 = obj._temperature;
                // x != x holds only for NaN, so each pair matches when both values are equal
                // numbers or both are NaN. For example, 1.5 and 1.5 match, NaN and NaN match, and
                // 0.0 and -0.0 match because == treats them as equal.
                return (wavelength1 == wavelength2 || (wavelength1 != wavelength1 && wavelength2 != wavelength2)) &&
                       (temperature1 == temperature2 || (temperature1 != temperature1 && temperature2 != temperature2)) &&
                       CalibrationParametersEquals(this, obj, null);
            }

            /// <summary>
            /// Object equality goes to the typed Equals, so this path uses the NaN-tolerant rule.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                return obj is CalibrationParameters from && this.Equals(from);
            }
        }

        /// <summary>
        /// Combines all eleven fields into one hash. It starts from 0 and goes from the last field
        /// (_instrumentType) back to the first (_id). Each step computes -1640531527 + (fieldHash +
        /// (num &lt;&lt; 6) + (num &gt;&gt; 2)); the first step, with num = 0, reduces to
        /// -1640531527 + fieldHash. unitVar is not read.
        /// </summary>
        internal static int HashCalibrationParameters(global::System.Collections.IEqualityComparer comp, CalibrationParameters @this, Unit unitVar)
        {
            int num = 0;
            num = -1640531527 + (@this._instrumentType.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this._mode.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            // Actor references are hashed through FSharp.Core generic hashing with the comparer,
            // so each one adds whatever hash its type defines.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationMsg>>(comp, @this._calculation) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Akkling.ActorRefs.IActorRef<global::TORRETO.AkkaUtilities.PubSub.Subscribe<global::TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>>>(comp, @this._state) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Instrument.Data.Readings.Reading>>(comp, @this._dataPub) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Akkling.ActorRefs.IActorRef<global::TORRETO.AkkaUtilities.PubSub.Subscribe<global::TORRETO.DynamoCore.Instrument.Data.Readings.Reading>>>(comp, @this._data) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this._actions.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            // Doubles are hashed through the comparer too, in the same order as their fields
            // appear in reverse.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._duration) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._temperature) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._wavelength) + ((num << 6) + (num >> 2)));
            // _id uses string.GetHashCode directly, not the comparer; a null id adds 0. On
            // runtimes that randomize string hashing, the same parameters can hash differently
            // from one process to the next.
            num = -1640531527 + (((@this._id != null) ? @this._id.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
            return num;
        }

        /// <summary>
        /// Compares the fields that the comparer-based Equals does not check inline. _duration uses
        /// ==, then actions, the four actor references, mode and instrumentType all use the given
        /// comparer. &amp;&amp; stops at the first mismatch. that must already be known to be
        /// non-null.
        /// </summary>
        internal static bool CalibrationParametersEqualsWithComparer(CalibrationParameters @this, CalibrationParameters that, global::System.Collections.IEqualityComparer comp, Unit unitVar)
        {
            return @this._duration == that._duration &&
                   @this._actions.Equals(that._actions, comp) &&
                   LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Akkling.ActorRefs.IActorRef<global::TORRETO.AkkaUtilities.PubSub.Subscribe<global::TORRETO.DynamoCore.Instrument.Data.Readings.Reading>>>(comp, @this._data, that._data) &&
                   LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Instrument.Data.Readings.Reading>>(comp, @this._dataPub, that._dataPub) &&
                   LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Akkling.ActorRefs.IActorRef<global::TORRETO.AkkaUtilities.PubSub.Subscribe<global::TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>>>(comp, @this._state, that._state) &&
                   LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationMsg>>(comp, @this._calculation, that._calculation) &&
                   @this._mode.Equals(that._mode, comp) &&
                   @this._instrumentType.Equals(that._instrumentType, comp);
        }

        /// <summary>
        /// Typed version of the same field comparison. _duration uses the NaN-tolerant test,
        /// actions, mode and instrumentType use their typed Equals, and the actor references use
        /// FSharp.Core's GenericEqualityERIntrinsic, the variant under which NaN equals NaN.
        /// unitVar is not read.
        /// </summary>
        internal static bool CalibrationParametersEquals(CalibrationParameters @this, CalibrationParameters obj, Unit unitVar)
        {
            return (@this._duration == obj._duration ||
                    (@this._duration != @this._duration && obj._duration != obj._duration)) &&
                   @this._actions.Equals(obj._actions) &&
                   LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Akkling.ActorRefs.IActorRef<global::TORRETO.AkkaUtilities.PubSub.Subscribe<global::TORRETO.DynamoCore.Instrument.Data.Readings.Reading>>>(@this._data, obj._data) &&
                   LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Instrument.Data.Readings.Reading>>(@this._dataPub, obj._dataPub) &&
                   LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Akkling.ActorRefs.IActorRef<global::TORRETO.AkkaUtilities.PubSub.Subscribe<global::TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>>>(@this._state, obj._state) &&
                   LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationMsg>>(@this._calculation, obj._calculation) &&
                   @this._mode.Equals(obj._mode) &&
                   @this._instrumentType.Equals(obj._instrumentType);
        }

        /// <summary>
        /// Messages about a calibration run's progress and outcome, with Tag values 0–5. Only
        /// WorkflowFinished carries no data and is a shared singleton; the other five cases are
        /// nested subclasses built by the New factories. Failure wraps a CalibrationError, so
        /// comparing or hashing a failure message goes into that error.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
        public class CalibrationMsg : global::System.IEquatable<CalibrationMsg>, global::System.Collections.IStructuralEquatable
        {
            /// <summary>
            /// Case number 0–5, set once in the constructor and read by every IsX property, both
            /// Equals overloads and the payload-free hash.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// The only singleton in this type. Tag 4 sits between payload cases 3 and 5, so case
            /// numbers are not grouped by whether a case has a payload.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly CalibrationMsg _unique_WorkflowFinished = new CalibrationMsg(4);

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CalibrationMsg(int _tag)
            {
                this._tag = _tag;
            }

            /// <summary>
            /// Allocates a new tag-0 message holding a double. There is no range check, so any
            /// double, NaN included, is stored.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
            public static CalibrationMsg NewTempLockProgress(double item)
            {
                return new CalibrationMsg.TempLockProgress(item);
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsTempLockProgress
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 0;
                }
            }

            /// <summary>
            /// Tag 1 with an int payload; the int itself is the payload's hash input.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
            public static CalibrationMsg NewProgress(int item)
            {
                return new CalibrationMsg.Progress(item);
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsProgress
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 1;
                }
            }

            /// <summary>
            /// Tag 2 with a double payload, compared NaN-tolerantly by the typed Equals.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
            public static CalibrationMsg NewGotCalConst(double item)
            {
                return new CalibrationMsg.GotCalConst(item);
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsGotCalConst
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 2;
                }
            }

            /// <summary>
            /// Tag 3 with two doubles, given as offset then temperature; the hash combines
            /// temperature first.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
            public static CalibrationMsg NewGotSolventOffset(double _offset, double _temperature)
            {
                return new CalibrationMsg.GotSolventOffset(_offset, _temperature);
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsGotSolventOffset
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 3;
                }
            }

            /// <summary>
            /// Returns the single shared instance for tag 4.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static CalibrationMsg WorkflowFinished
            {
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
                get
                {
                    return _unique_WorkflowFinished;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsWorkflowFinished
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 4;
                }
            }

            /// <summary>
            /// Tag 5, wrapping a CalibrationError. A null error is stored as given; hashing or
            /// comparing that message would then throw a NullReferenceException.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
            public static CalibrationMsg NewFailure(CuvetteCalibrationTypes.CalibrationError item)
            {
                return new CalibrationMsg.Failure(item);
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsFailure
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 5;
                }
            }

            /// <summary>
            /// Case number 0–5, matching the IsX properties.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int Tag
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _tag;
                }
            }

            /// <summary>
            /// Debugger text from the FSharp.Core %A structured printer, showing the case and its
            /// payload.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Runtime.CompilerServices.SpecialName]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CalibrationMsg, string>>(new PrintfFormat<FSharpFunc<CalibrationMsg, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Unlike the other types in this file, the text comes from Printing.show instead of
            /// the %A printer, so message output follows whatever that function produces.
            /// </summary>
            public override string ToString()
            {
                return TORRETO.DynamoCore.Collection.Printing.show(this);
            }

            /// <summary>
            /// Seeds num with the tag and mixes in each payload, so equal payloads under different
            /// cases hash differently. WorkflowFinished falls through and hashes to 4.
            /// </summary>
            public int GetHashCode(global::System.Collections.IEqualityComparer comp)
            {
                if (this is TempLockProgress tempLockProgress)
                {
                    int num = 0;
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, tempLockProgress.item) + ((num << 6) + (num >> 2)));
                    return num;
                }
                if (this is Progress progress)
                {
                    int num = 1;
                    // Seed 1 adds 64 + 0, so Progress 50 hashes to -1640531527 + (50 + 64) =
                    // -1640531413.
                    num = -1640531527 + (progress.item + ((num << 6) + (num >> 2)));
                    return num;
                }
                if (this is GotCalConst gotCalConst)
                {
                    int num = 2;
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, gotCalConst.item) + ((num << 6) + (num >> 2)));
                    return num;
                }
                if (this is GotSolventOffset gotSolventOffset)
                {
                    int num = 3;
                    // Two mixing steps. Temperature goes in first with seed 3, adding 192 + 0.
                    // Offset is then mixed with that intermediate result. Swapping these lines
                    // would change every GotSolventOffset hash but not equality.
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, gotSolventOffset._temperature) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, gotSolventOffset._offset) + ((num << 6) + (num >> 2)));
                    return num;
                }
                if (this is Failure failure)
                {
                    int num = 5;
                    // Delegates to CalibrationError.GetHashCode(comp), so a failure's hash depends
                    // on the error's tag and payload.
                    num = -1640531527 + (failure.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    return num;
                }
                // Only WorkflowFinished reaches here.
                return _tag;
            }

            /// <summary>
            /// Sealed; forwards to the comparer overload with FSharp.Core's generic equality
            /// comparer.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Doubles are compared with plain == here, so on this path a message holding NaN never
            /// equals another NaN message, unlike in the typed Equals. comp is passed on only for
            /// the Failure payload.
            /// </summary>
            public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
            {
                if (!(obj is CalibrationMsg calibrationMsg) || _tag != calibrationMsg._tag)
                {
                    return false;
                }
                if (this is TempLockProgress tempLockProgress && calibrationMsg is TempLockProgress tempLockProgress2)
                {
                    return tempLockProgress.item == tempLockProgress2.item;
                }
                if (this is Progress progress && calibrationMsg is Progress progress2)
                {
                    return progress.item == progress2.item;
                }
                if (this is GotCalConst gotCalConst && calibrationMsg is GotCalConst gotCalConst2)
                {
                    return gotCalConst.item == gotCalConst2.item;
                }
                if (this is GotSolventOffset gotSolventOffset && calibrationMsg is GotSolventOffset gotSolventOffset2)
                {
                    // Both the offset and the temperature must match.
                    return gotSolventOffset._offset == gotSolventOffset2._offset && gotSolventOffset._temperature == gotSolventOffset2._temperature;
                }
                if (this is Failure failure && calibrationMsg is Failure failure2)
                {
                    // The wrapped error is compared with its comparer overload, which checks tag
                    // and payload.
                    return failure.item.Equals(failure2.item, comp);
                }
                // Only WorkflowFinished pairs reach here, and matching tags are enough.
                return true;
            }

            /// <summary>
            /// Typed equality. Tags must match, doubles use the NaN-tolerant test (x != x is true
            /// only for NaN), ints use ==, and Failure uses CalibrationError's typed Equals.
            /// </summary>
            public bool Equals(CalibrationMsg obj)
            {
                if (obj == null || _tag != obj._tag)
                {
                    return false;
                }
                if (this is TempLockProgress tempLockProgress && obj is TempLockProgress tempLockProgress2)
                {
                    double item = tempLockProgress.item;
                    double item2 = tempLockProgress2.item;
                    return item == item2 || (item != item && item2 != item2);
                }
                if (this is Progress progress && obj is Progress progress2)
                {
                    return progress.item == progress2.item;
                }
                if (this is GotCalConst gotCalConst && obj is GotCalConst gotCalConst2)
                {
                    double item = gotCalConst.item;
                    double item2 = gotCalConst2.item;
                    return item == item2 || (item != item && item2 != item2);
                }
                if (this is GotSolventOffset gotSolventOffset && obj is GotSolventOffset gotSolventOffset2)
                {
                    double offset = gotSolventOffset._offset;
                    double offset2 = gotSolventOffset2._offset;
                    double temperature = gotSolventOffset._temperature;
                    double temperature2 = gotSolventOffset2._temperature;
                    // For example, (0.5, 25.0) equals (0.5, 25.0), and (NaN, 25.0) equals (NaN,
                    // 25.0), but (0.5, 25.0) does not equal (0.5, 26.0).
                    return (offset == offset2 || (offset != offset && offset2 != offset2)) &&
                           (temperature == temperature2 || (temperature != temperature && temperature2 != temperature2));
                }
                if (this is Failure failure && obj is Failure failure2)
                {
                    // Falls to CalibrationError.Equals, which returns false for a null argument.
                    return failure.item.Equals(failure2.item);
                }
                return true;
            }

            /// <summary>
            /// Sealed override that sends object equality to the typed Equals; null and other types
            /// give false.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                return obj is CalibrationMsg calibrationMsg && Equals(calibrationMsg);
            }

            /// <summary>
            /// Payload case with tag 0, holding one double; it is created only through
            /// NewTempLockProgress because its constructor is internal.
            /// </summary>
            [global::System.Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(CalibrationMsg.TempLockProgressProxy))]
            [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class TempLockProgress : CalibrationMsg
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly double item;

                [global::System.Diagnostics.DebuggerNonUserCode]
                internal TempLockProgress(double item) : base(0)
                {
                    this.item = item;
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public double Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }

            /// <summary>
            /// Payload case with tag 1, holding an int.
            /// </summary>
            [global::System.Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(CalibrationMsg.ProgressProxy))]
            [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class Progress : CalibrationMsg
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly int item;

                [global::System.Diagnostics.DebuggerNonUserCode]
                internal Progress(int item) : base(1)
                {
                    this.item = item;
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public int Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }

            /// <summary>
            /// Payload case with tag 2, holding a double.
            /// </summary>
            [global::System.Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(CalibrationMsg.GotCalConstProxy))]
            [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class GotCalConst : CalibrationMsg
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly double item;

                [global::System.Diagnostics.DebuggerNonUserCode]
                internal GotCalConst(double item) : base(2)
                {
                    this.item = item;
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public double Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }

            /// <summary>
            /// Payload case with tag 3, holding two doubles exposed as offset and temperature.
            /// CompilationMapping indices (3, 0) and (3, 1) set their order.
            /// </summary>
            [global::System.Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(CalibrationMsg.GotSolventOffsetProxy))]
            [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class GotSolventOffset : CalibrationMsg
            {
                /// <summary>
                /// Read directly by the outer hash and Equals, which is why it is internal.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly double _offset;

                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly double _temperature;

                [global::System.Diagnostics.DebuggerNonUserCode]
                internal GotSolventOffset(double _offset, double _temperature) : base(3)
                {
                    this._offset = _offset;
                    this._temperature = _temperature;
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public double offset
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return _offset;
                    }
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 1)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public double temperature
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return _temperature;
                    }
                }
            }

            /// <summary>
            /// Payload case with tag 5, holding a CalibrationError, so one message case can report
            /// any of the error cases.
            /// </summary>
            [global::System.Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(CalibrationMsg.FailureProxy))]
            [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class Failure : CalibrationMsg
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly CuvetteCalibrationTypes.CalibrationError item;

                [global::System.Diagnostics.DebuggerNonUserCode]
                internal Failure(CuvetteCalibrationTypes.CalibrationError item) : base(5)
                {
                    this.item = item;
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public CuvetteCalibrationTypes.CalibrationError Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }

            /// <summary>
            /// Debugger view classes. Each wraps one case instance and exposes its payload under
            /// the same name as that case's public property, hiding the internal fields.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            internal class TempLockProgressProxy
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal CuvetteCalibrationTypes.CalibrationMsg.TempLockProgress _obj;

                [global::System.Diagnostics.DebuggerNonUserCode]
                public TempLockProgressProxy(CuvetteCalibrationTypes.CalibrationMsg.TempLockProgress obj)
                {
                    _obj = obj;
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public double Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return _obj.item;
                    }
                }
            }

            [global::System.Runtime.CompilerServices.SpecialName]
            internal class ProgressProxy
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal CuvetteCalibrationTypes.CalibrationMsg.Progress _obj;

                [global::System.Diagnostics.DebuggerNonUserCode]
                public ProgressProxy(CuvetteCalibrationTypes.CalibrationMsg.Progress obj)
                {
                    _obj = obj;
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public int Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return _obj.item;
                    }
                }
            }

            [global::System.Runtime.CompilerServices.SpecialName]
            internal class GotCalConstProxy
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal CuvetteCalibrationTypes.CalibrationMsg.GotCalConst _obj;

                [global::System.Diagnostics.DebuggerNonUserCode]
                public GotCalConstProxy(CuvetteCalibrationTypes.CalibrationMsg.GotCalConst obj)
                {
                    _obj = obj;
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public double Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return _obj.item;
                    }
                }
            }

            /// <summary>
            /// Shows both fields of a GotSolventOffset, with the same names and indices as the
            /// case's own properties.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            internal class GotSolventOffsetProxy
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal CuvetteCalibrationTypes.CalibrationMsg.GotSolventOffset _obj;

                [global::System.Diagnostics.DebuggerNonUserCode]
                public GotSolventOffsetProxy(CuvetteCalibrationTypes.CalibrationMsg.GotSolventOffset obj)
                {
                    _obj = obj;
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public double offset
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return _obj._offset;
                    }
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 1)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public double temperature
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return _obj._temperature;
                    }
                }
            }

            /// <summary>
            /// Shows the wrapped CalibrationError of a Failure message as Item.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            internal class FailureProxy
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal CuvetteCalibrationTypes.CalibrationMsg.Failure _obj;

                [global::System.Diagnostics.DebuggerNonUserCode]
                public FailureProxy(CuvetteCalibrationTypes.CalibrationMsg.Failure obj)
                {
                    _obj = obj;
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public CuvetteCalibrationTypes.CalibrationError Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return _obj.item;
                    }
                }
            }
        }

        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public sealed partial class CalibrationCollectionResult : global::System.IEquatable<CalibrationCollectionResult>, global::System.Collections.IStructuralEquatable
        {
            /// <summary>
            /// Record pairing the CalibrationParameters a run used with the
            /// CalibrationCollectionData it produced. Hashing and equality call members on both
            /// fields without null checks, so a result with a null part throws when hashed or
            /// compared.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal CuvetteCalibrationTypes.CalibrationParameters _parameters;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal CalibrationTypes.CalibrationCollectionData _data;

            /// <summary>
            /// Stores both values as given.
            /// </summary>
            public CalibrationCollectionResult(
                CuvetteCalibrationTypes.CalibrationParameters parameters,
                CalibrationTypes.CalibrationCollectionData data)
            {
                this._parameters = parameters;
                this._data = data;
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public CuvetteCalibrationTypes.CalibrationParameters parameters { get { return this._parameters; } }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            public CalibrationTypes.CalibrationCollectionData data { get { return this._data; } }

            /// <summary>
            /// Structured %A text that nests the parameters' fields and the data.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CalibrationCollectionResult, string>>(new PrintfFormat<FSharpFunc<CalibrationCollectionResult, string>, Unit, string, string, CalibrationCollectionResult>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Combines _data, then _parameters. The first step from 0 gives -1640531527 +
            /// dataHash, and the second mixes the parameters' hash with that result. The
            /// parameters' share includes the id's string hash and the actor references' hashes.
            /// </summary>
            public int GetHashCode(global::System.Collections.IEqualityComparer comp)
            {
                int num = 0;
                num = -1640531527 + (_data.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (_parameters.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Compares the parameters first through their comparer overload, which compares
            /// wavelength and temperature with ==, then compares the data. A mismatch in the
            /// parameters skips the data comparison.
            /// </summary>
            public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
            {
                CalibrationCollectionResult calibrationCollectionResult = obj as CalibrationCollectionResult;
                if (calibrationCollectionResult != null)
                {
                    CuvetteCalibrationTypes.CalibrationParameters calibrationParameters = _parameters;
                    CuvetteCalibrationTypes.CalibrationParameters calibrationParameters2 = calibrationCollectionResult._parameters;
                    if (calibrationParameters.Equals((object)calibrationParameters2, comp))
                    {
                        CalibrationTypes.CalibrationCollectionData calibrationCollectionData = _data;
                        CalibrationTypes.CalibrationCollectionData calibrationCollectionData2 = calibrationCollectionResult._data;
                        return calibrationCollectionData.Equals((object)calibrationCollectionData2, comp);
                    }
                    return false;
                }
                return false;
            }

            /// <summary>
            /// Compares through the parameters' typed Equals, so NaN-valued settings compare equal
            /// here but not on the comparer path above.
            /// </summary>
            public bool Equals(CalibrationCollectionResult obj)
            {
                if (obj != null)
                {
                    if (_parameters.Equals(obj._parameters))
                    {
                        return _data.Equals(obj._data);
                    }
                    return false;
                }
                return false;
            }

            /// <summary>
            /// The as-cast yields null for other types and for null, and both give false.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                CalibrationCollectionResult calibrationCollectionResult = obj as CalibrationCollectionResult;
                if (calibrationCollectionResult != null)
                {
                    return Equals(calibrationCollectionResult);
                }
                return false;
            }
        }
    }
}
