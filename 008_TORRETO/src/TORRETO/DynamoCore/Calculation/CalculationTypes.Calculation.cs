/*
 * Defines the calculation requests and the control messages that carry them, as F#-style unions
 * and records with structural equality and hashing. Calculation is a union of six cases, each
 * holding its payload in readonly fields and passing its case number to the base constructor,
 * which the equality code compares first. StartCalculation pairs a CalculationId with one
 * Calculation, and CalculationMsg wraps either a StartCalculation (Start), a bare CalculationId
 * (Cancel), or the shared Stop instance. Hashing and equality take a caller-supplied
 * IEqualityComparer, and the parameterless overloads pass F#'s generic equality comparer so both
 * forms agree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Calculation
{
    public static partial class CalculationTypes
    {
        public abstract partial class Calculation : IEquatable<Calculation>, IStructuralEquatable
        {
            /// <summary>
            /// Routes the plain hash through the comparer-taking overload with F#'s generic
            /// equality comparer, so two Calculation values that Equals treats as equal also
            /// produce the same hash in dictionaries and sets.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Structural equality against any object with an explicit comparer: a null argument, a
            /// non-Calculation object, or a Calculation of a different case all give false before
            /// any payload is examined.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    var calculation = obj as Calculation;
                    // The _tag check is what keeps cases with identical payload types apart: a
                    // TestCalc and a TestExc holding the same Info have tags 0 and 1 and so
                    // compare unequal here.
                    if (calculation != null && this._tag == calculation._tag)
                    {
                        // Only reached once both values are the same case, so the helper receives
                        // two instances of one case type together with the caller's comparer.
                        return CalculationTypes.CalculationEqualsWithComparer(this, calculation, comp, null);
                    }
                    return false;
                }
                return !(obj != null);
            }
            /// <summary>
            /// Typed equality used by IEquatable; a null argument gives false, otherwise the
            /// comparison is handed to CalculationTypes.CalculationEquals with both instances.
            /// </summary>
            public bool Equals(Calculation obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        return CalculationTypes.CalculationEquals(this, obj, null);
                    }
                    return false;
                }
                return !(obj != null);
            }
            /// <summary>
            /// Accepts only Calculation instances and forwards to the typed overload; null or an
            /// object of any other type returns false.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                var calculation = obj as CalculationTypes.Calculation;
                if (calculation != null)
                {
                    return this.Equals(calculation);
                }
                return false;
            }

            /// <summary>
            /// Case 0 of the union, carrying a TestCalcs.Info; the debugger shows it through
            /// TestCalcDebugTypeProxy and the __DebugDisplay text rather than its raw fields.
            /// </summary>
            [Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(Calculation.TestCalcDebugTypeProxy))]
            public class TestCalc : Calculation
            {
                /// <summary>
                /// Hidden from the debugger's field view so the value appears once, through the
                /// Item property or the proxy, instead of twice.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly CalculationTypes.TestCalcs.Info item;

                /// <summary>
                /// The constructor is internal, so code outside this assembly cannot build cases
                /// directly; base(0) records tag 0, which the equality code compares before the
                /// payload.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal TestCalc(CalculationTypes.TestCalcs.Info item)
                    : base(0)
                {
                    this.item = item;
                }

                /// <summary>
                /// The CompilationMapping arguments (case 0, field 0) let F# reflection and
                /// printing treat Item as the first field of union case 0; they must change
                /// together with the tag if cases are reordered.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public CalculationTypes.TestCalcs.Info Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Case 1, holding the same TestCalcs.Info payload type as TestCalc; only the tag
            /// passed to the base constructor distinguishes the two in equality.
            /// </summary>
            [Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(Calculation.TestExcDebugTypeProxy))]
            public class TestExc : Calculation
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly CalculationTypes.TestCalcs.Info item;

                /// <summary>
                /// Tag 1 here must agree with the case index 1 in the CompilationMapping attributes
                /// on Item and on TestExcDebugTypeProxy.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal TestExc(CalculationTypes.TestCalcs.Info item)
                    : base(1)
                {
                    this.item = item;
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public CalculationTypes.TestCalcs.Info Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Case 2, a third case over TestCalcs.Info, told apart from TestCalc and TestExc only
            /// by tag 2.
            /// </summary>
            [Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(Calculation.TestCrashDebugTypeProxy))]
            public class TestCrash : Calculation
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly CalculationTypes.TestCalcs.Info item;

                [global::System.Diagnostics.DebuggerNonUserCode]
                internal TestCrash(CalculationTypes.TestCalcs.Info item)
                    : base(2)
                {
                    this.item = item;
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public CalculationTypes.TestCalcs.Info Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Case 3, holding a Cuvette.CalibrationInfo; it shares that payload type with
            /// SolventOffset, and tag 3 keeps the two apart.
            /// </summary>
            [Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(Calculation.CuvetteCalibrationDebugTypeProxy))]
            public class CuvetteCalibration : Calculation
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly CalculationTypes.Cuvette.CalibrationInfo item;

                [global::System.Diagnostics.DebuggerNonUserCode]
                internal CuvetteCalibration(CalculationTypes.Cuvette.CalibrationInfo item)
                    : base(3)
                {
                    this.item = item;
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public CalculationTypes.Cuvette.CalibrationInfo Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Case 4, also over Cuvette.CalibrationInfo; an instance equal in payload to a
            /// CuvetteCalibration is still unequal to it because the tags are 4 and 3.
            /// </summary>
            [Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(Calculation.SolventOffsetDebugTypeProxy))]
            public class SolventOffset : Calculation
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly CalculationTypes.Cuvette.CalibrationInfo item;

                [global::System.Diagnostics.DebuggerNonUserCode]
                internal SolventOffset(CalculationTypes.Cuvette.CalibrationInfo item)
                    : base(4)
                {
                    this.item = item;
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public CalculationTypes.Cuvette.CalibrationInfo Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Case 5, the only case with two fields: the measurement description in Item1 and an
            /// actor reference in Item2.
            /// </summary>
            [Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(Calculation.MeasurementCalculationDebugTypeProxy))]
            public class MeasurementCalculation : Calculation
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly CalculationTypes.Measurement.MeasurementInfo item1;

                /// <summary>
                /// An Akkling typed actor reference whose message type is a CalculationResultMsg
                /// wrapping an FSharpResult, that is, either MeasurementResults or a
                /// CalculationError.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly Akkling.ActorRefs.IActorRef<CalculationResultMsg<FSharpResult<Measurement.MeasurementResults, CalculationError>>> item2;

                /// <summary>
                /// Both fields are assigned as given; neither is checked for null here.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal MeasurementCalculation(Measurement.MeasurementInfo item1, Akkling.ActorRefs.IActorRef<CalculationResultMsg<FSharpResult<Measurement.MeasurementResults, CalculationError>>> item2)
                    : base(5)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public Measurement.MeasurementInfo Item1
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this.item1;
                    }
                }

                /// <summary>
                /// Field index 1 of case 5 marks Item2 as the second field, matching the order of
                /// the constructor's parameters.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 1)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public Akkling.ActorRefs.IActorRef<CalculationResultMsg<FSharpResult<Measurement.MeasurementResults, CalculationError>>> Item2
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this.item2;
                    }
                }
            }

            /// <summary>
            /// Debugger view for TestCalc, named in that class's DebuggerTypeProxy attribute; it
            /// exposes the hidden item field under the case's field name.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            internal class TestCalcDebugTypeProxy
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal TestCalc _obj;

                [global::System.Diagnostics.DebuggerNonUserCode]
                public TestCalcDebugTypeProxy(TestCalc obj)
                {
                    this._obj = obj;
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public CalculationTypes.TestCalcs.Info Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        // Reads the internal field directly, which works because the proxy is
                        // nested inside Calculation in the same assembly.
                        return this._obj.item;
                    }
                }
            }

            /// <summary>
            /// Debugger view for TestExc, exposing its Info as Item with case index 1.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            internal class TestExcDebugTypeProxy
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal TestExc _obj;

                [global::System.Diagnostics.DebuggerNonUserCode]
                public TestExcDebugTypeProxy(TestExc obj)
                {
                    this._obj = obj;
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public CalculationTypes.TestCalcs.Info Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item;
                    }
                }
            }

            /// <summary>
            /// Debugger view for TestCrash, exposing its Info as Item with case index 2.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            internal class TestCrashDebugTypeProxy
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal TestCrash _obj;

                [global::System.Diagnostics.DebuggerNonUserCode]
                public TestCrashDebugTypeProxy(TestCrash obj)
                {
                    this._obj = obj;
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public CalculationTypes.TestCalcs.Info Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item;
                    }
                }
            }

            /// <summary>
            /// Debugger view for CuvetteCalibration, exposing its CalibrationInfo with case index
            /// 3.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            internal class CuvetteCalibrationDebugTypeProxy
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal CuvetteCalibration _obj;

                [global::System.Diagnostics.DebuggerNonUserCode]
                public CuvetteCalibrationDebugTypeProxy(CuvetteCalibration obj)
                {
                    this._obj = obj;
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public CalculationTypes.Cuvette.CalibrationInfo Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item;
                    }
                }
            }

            /// <summary>
            /// Debugger view for SolventOffset, exposing its CalibrationInfo with case index 4.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            internal class SolventOffsetDebugTypeProxy
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal SolventOffset _obj;

                [global::System.Diagnostics.DebuggerNonUserCode]
                public SolventOffsetDebugTypeProxy(SolventOffset obj)
                {
                    this._obj = obj;
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public CalculationTypes.Cuvette.CalibrationInfo Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item;
                    }
                }
            }

            /// <summary>
            /// Debugger view for MeasurementCalculation, showing both fields as Item1 and Item2 so
            /// the actor reference can be inspected alongside the measurement info.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            internal class MeasurementCalculationDebugTypeProxy
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal MeasurementCalculation _obj;

                [global::System.Diagnostics.DebuggerNonUserCode]
                public MeasurementCalculationDebugTypeProxy(MeasurementCalculation obj)
                {
                    this._obj = obj;
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public  CalculationTypes.Measurement.MeasurementInfo Item1
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item1;
                    }
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 1)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public  Akkling.ActorRefs.IActorRef<CalculationResultMsg<FSharpResult<Measurement.MeasurementResults, CalculationError>>> Item2
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item2;
                    }
                }
            }
        }
        /// <summary>
        /// Immutable record that pairs a calculation with the id it runs under; it is the payload
        /// of CalculationMsg.Start.
        /// </summary>
        [Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public sealed class StartCalculation : IEquatable<CalculationTypes.StartCalculation>, IStructuralEquatable
        {
            /// <summary>
            /// Fields are internal and have no setters outside the constructor, so code outside the
            /// assembly sees the record as read-only.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal CalculationTypes.CalculationId _id;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal CalculationTypes.Calculation _calculation;

            /// <summary>
            /// The lower-case property names are the record's field labels as F# code and the "%+A"
            /// printer see them; field index 0 is id and 1 is calculation.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public CalculationTypes.CalculationId id
            {
                get
                {
                    return this._id;
                }
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            public CalculationTypes.Calculation calculation
            {
                get
                {
                    return this._calculation;
                }
            }

            /// <summary>
            /// Stores both values as given; a null calculation is accepted here but makes
            /// GetHashCode throw, since hashing always calls into _calculation.
            /// </summary>
            public StartCalculation(CalculationTypes.CalculationId id,CalculationTypes.Calculation calculation)
            {
                this._id = id;
                this._calculation = calculation;
            }

            /// <summary>
            /// Uses the F# "%+A" structured format, which prints the record with its field labels
            /// and recurses into the Calculation case and its payload.
            /// </summary>
            public override string ToString()
            {
                var format = new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<CalculationTypes.StartCalculation,string>,global::Microsoft.FSharp.Core.Unit,string,string,CalculationTypes.StartCalculation>("%+A");
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(format).Invoke(this);
            }

            /// <summary>
            /// Combines the two field hashes in a fixed order, calculation first and then id; each
            /// step adds a constant, the field hash, and the running result shifted left 6 and
            /// right 2. From result 0, step one gives constant + h(calculation), and step two gives
            /// constant + h(id) + (r1 &lt;&lt; 6) + (r1 &gt;&gt; 2).
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int result = 0;

                if (this != null)
                {
                    // Swapping these two lines would change every hash value, even though it would
                    // not change which records are equal.
                    result = -1640531527 + (this._calculation.GetHashCode(comp) + ((result << 6) + (result >> 2)));
                    result = -1640531527 + (this._id.GetHashCode(comp) + ((result << 6) + (result >> 2)));
                }
                return result;
            }
            /// <summary>
            /// Uses the same F# generic comparer as Calculation, so the record's hash stays
            /// consistent with its own structural Equals.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            /// <summary>
            /// Comparer-aware equality: null or a non-StartCalculation object gives false;
            /// otherwise the ids are compared first and the calculations only if the ids match.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    var startCalculation = obj as StartCalculation;
                    if (startCalculation != null)
                    {
                        var id = this._id;
                        var id2 = startCalculation._id;
                        // Comparing ids first settles records with different ids without ever
                        // touching their Calculation payloads.
                        if (id.Equals(id2, comp))
                        {
                            var calculation = this._calculation;
                            var calculation2 = startCalculation._calculation;
                            return calculation.Equals(calculation2, comp);
                        }
                        return false;
                    }
                    return false;
                }
                return !(obj != null);
            }
            /// <summary>
            /// Typed equality without a comparer, using CalculationId's and Calculation's own
            /// Equals; the order is the same as above, id first and then calculation.
            /// </summary>
            public bool Equals(StartCalculation obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (this._id.Equals(obj._id))
                        {
                            return this._calculation.Equals(obj._calculation);
                        }
                        return false;
                    }
                    return false;
                }
                return !(obj != null);
            }
            /// <summary>
            /// Only StartCalculation instances can be equal; everything else, including null, gives
            /// false.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                var startCalculation = obj as StartCalculation;
                if (startCalculation != null)
                {
                    return this.Equals(startCalculation);
                }
                return false;
            }
        }

        [Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
        public abstract partial class CalculationMsg : IEquatable<CalculationMsg>, IStructuralEquatable
        {
            /// <summary>
            /// The one Stop instance; the Stop property always returns this object, so every Stop
            /// message is the same reference.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly CalculationMsg _unique_Stop = new CalculationMsg._Stop();

            /// <summary>
            /// Internal constructor, so the union's cases can be defined only inside this assembly
            /// and new cases cannot be added from outside.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CalculationMsg()
            {
            }

            /// <summary>
            /// Builds case 0, a Start message carrying the record with both the id and the
            /// calculation to run.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
            public static CalculationMsg NewStart(StartCalculation item)
            {
                return new CalculationMsg.Start(item);
            }

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public bool IsStart
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this is CalculationMsg.Start;
                }
            }

            /// <summary>
            /// Builds case 1, a Cancel message that carries only the CalculationId to act on.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
            public static CalculationMsg NewCancel(CalculationId item)
            {
                return new CalculationMsg.Cancel(item);
            }

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public bool IsCancel
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this is CalculationMsg.Cancel;
                }
            }

            /// <summary>
            /// Case 2 has no payload, so it is a property returning the shared instance rather than
            /// a New method.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public static CalculationMsg Stop
            {
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
                get
                {
                    return CalculationMsg._unique_Stop;
                }
            }

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public bool IsStop
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this is CalculationMsg._Stop;
                }
            }

            /// <summary>
            /// The case number is worked out by type tests rather than read from a stored field:
            /// _Stop gives 2, Cancel gives 1, and anything else gives 0, which is the Start case.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public int Tag
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    int result;
                    // Checks run Stop, then Cancel, then a fallback, so any instance that is
                    // neither of the first two reports the Start tag.
                    if (this is CalculationMsg._Stop)
                    {
                        result = 2;
                    }
                    else if (this is CalculationMsg.Cancel)
                    {
                        result = 1;
                    }
                    else
                    {
                        result = 0;
                    }
                    return result;
                }
            }

            /// <summary>
            /// Supplies the text shown by the DebuggerDisplay attribute; "nq" there drops the
            /// quotes around the string, and "%+0.8A" is the F# structured format used for that
            /// short view.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                var format = new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<CalculationTypes.CalculationMsg,string>,global::Microsoft.FSharp.Core.Unit,string,string,string>("%+0.8A");
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(format).Invoke(this);
            }

            /// <summary>
            /// Prints the message with F# "%+A", including the case name and the full nested
            /// StartCalculation or CalculationId.
            /// </summary>
            public override string ToString()
            {
                var format = new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<CalculationTypes.CalculationMsg,string>,global::Microsoft.FSharp.Core.Unit,string,string,CalculationTypes.CalculationMsg>("%+A");
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(format).Invoke(this);
            }

            /// <summary>
            /// Per-case hash: each case with a payload seeds the mix with its tag and adds the
            /// payload's hash, while Stop returns its tag alone.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this == null)
                {
                    return 0;
                }

                int tag = 0;

                var self = this;

                if (self is CalculationMsg.Start)
                {
                    var item = ((CalculationMsg.Start)self).item;
                    tag = 0;
                    // With tag 0 both shift terms are 0, so a Start hash is simply the constant
                    // plus the StartCalculation's own hash.
                    tag = -1640531527 + (item.GetHashCode(comp) + ((tag << 6) + (tag >> 2)));
                    return tag;
                }
                else if (self is CalculationMsg.Cancel)
                {
                    var item2 = ((CalculationMsg.Cancel)self).item;
                    tag = 1;
                    // With tag 1, 1 << 6 is 64 and 1 >> 2 is 0, so a Cancel hash is the constant
                    // plus the CalculationId's hash plus 64; this keeps it apart from a Start
                    // whose payload hashes the same.
                    tag = -1640531527 + (item2.GetHashCode(comp) + ((tag << 6) + (tag >> 2)));
                    return tag;
                }
                else
                {
                    // Only Stop reaches this branch, so the result is its tag 2; the single shared
                    // Stop instance therefore always hashes to 2.
                    var stop = this as CalculationMsg._Stop;
                    int result;
                    if (stop != null)
                    {
                        result = 2;
                    }
                    else
                    {
                        var cancel = this as CalculationMsg.Cancel;
                        if (cancel != null)
                        {
                            result = 1;
                        }
                        else
                        {
                            result = 0;
                        }
                    }
                    return result;
                }
            }
            /// <summary>
            /// Passes F#'s generic equality comparer to the overload above so the plain hash uses
            /// the same per-case rules.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
        }
    }
}
