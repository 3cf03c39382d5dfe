/*
 * Defines the value types that describe a cuvette calibration request. CuvetteCalParameters is a
 * record holding a cuvette name, a temperature and a CuvetteCalMode. CuvetteCalMode tells a
 * SolventOffset, which carries a solvent name, apart from instances such as _CalibrationConstant,
 * which carry no data. TemperatureLock is a tag-only type with three shared instances, and
 * WellCount carries a tag field. For the first three types, equality, hashing and ordering are
 * written out member by member, and the record hands its mode field to CuvetteCalMode's own
 * members, so ordering or equating parameters runs through both types. ToString and the debugger
 * display both go through F# printf formatting.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace TORRETO.FablePoc.WebGateway
{
    public static partial class Shared
    {

        /// <summary>
        /// A record of three readonly fields that are set once in the constructor and never
        /// reassigned. The properties map to field indexes 0, 1 and 2 in the order name,
        /// temperature, mode, which is also the order every comparison and equality member follows.
        /// Hashing, equality and ordering each read all three fields, so adding a field means
        /// updating each of those members in the same way, or equal records could hash or sort
        /// differently.
        /// </summary>
        [Serializable, CompilationMapping
          (SourceConstructFlags.RecordType)]
        public sealed class CuvetteCalParameters : System.IEquatable<global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalParameters>, System.Collections.IStructuralEquatable, System.IComparable<global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalParameters>, System.IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Backing store for cuvetteName. It may be null: CompareOrdinal, the static
            /// String.Equals and the hash code each accept a null name without throwing.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string bou;

            /// <summary>
            /// Backing store for temperature. No range is enforced, so NaN, infinities and negative
            /// values are stored as given. NaN is handled differently by the typed and structural
            /// equality members, as noted there.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly global::System.Double bov;

            /// <summary>
            /// Backing store for mode. The constructor does not check it for null, but comparison,
            /// hashing and equality all call methods on it, so those members need a non-null mode
            /// whenever they reach this field.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly
            global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode
            bow;

            /// <summary>
            /// Read-only view of bou, recorded as field 0 of the record. The property names, not
            /// the backing field names, are what the %+A formatter prints.
            /// </summary>
            [CompilationMapping
              (SourceConstructFlags.Field, 0)]
            public string cuvetteName
            {
                [DebuggerNonUserCode, CompilerGenerated]
                get
                {
                    return bou;
                }
            }
            /// <summary>
            /// Read-only view of bov, recorded as field 1 and used as the second sort key.
            /// </summary>
            [CompilationMapping
              (SourceConstructFlags.Field, 1)]
            public global::System.Double temperature
            {
                [DebuggerNonUserCode, CompilerGenerated]
                get
                {
                    return bov;
                }
            }
            /// <summary>
            /// Read-only view of bow, recorded as field 2 and used as the last sort key.
            /// </summary>
            [CompilationMapping
              (SourceConstructFlags.Field, 2)]
            public
            global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode
            mode
            {
                [DebuggerNonUserCode, CompilerGenerated]
                get
                {
                    return bow;
                }
            }


            /// <summary>
            /// Accepts any name (null and empty included), any double and any mode reference, with
            /// no validation.
            /// </summary>
            [DebuggerNonUserCode, CompilerGenerated]
            public CuvetteCalParameters(string cuvetteName,
              global::System.Double temperature,
              global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode mode)
            {
                // The arguments are stored in declaration order, which matches the field indexes
                // on the properties above.
                this.bou = cuvetteName;
                this.bov = temperature;
                this.bow = mode;
            }
            /// <summary>
            /// The %+A format prints every field, including the nested mode, in record syntax. The
            /// output can change if a field is renamed.
            /// </summary>
            public override string ToString()
            {
                // A new format object is created and invoked on every call, so each ToString call
                // allocates. The printed text depends on the mode's own formatting as well.
                return
                  global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc
                    <
                    global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalParameters,
                    global::System.String>>(
                  new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc
                    <
                    global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalParameters,
                    global::System.String>,
                    global::Microsoft.FSharp.Core.Unit,
                    global::System.String,
                    global::System.String,
                    global::TORRETO.FablePoc.WebGateway.Shared.
                    CuvetteCalParameters>("%+A"))
                    .Invoke(this);
            }
            /// <summary>
            /// Typed ordering for IComparable&lt;T&gt;. The steps run name, then temperature, then
            /// mode, and each returns as soon as its result is non-zero. For ("C1", 20.0, m)
            /// against ("C1", 25.0, m), the names tie at 0, the temperatures give a negative value,
            /// and that value is returned without reading the mode.
            /// </summary>
            public int CompareTo(
              global::TORRETO.FablePoc.WebGateway.Shared.
              CuvetteCalParameters
              obj)
            {
                // Reference identity is tested first, so comparing an instance with itself returns
                // 0 without reading any field.
                if ((object)this == (object)obj) { return 0; }
                // When called as an instance method, this is never null, so this branch only
                // matters for unusual call paths. A null argument sorts before any instance, since
                // this returns 1 for a null obj.
                if ((object)this == null) { return -1; }
                if ((object)obj == null) { return 1; }
                // The comparer is fetched here but is not used for the name, which always goes
                // through ordinal comparison. It is handed on to the temperature step and
                // reassigned before the mode step.
                IComparer comp = LanguagePrimitives.GenericComparer;
                // The ordering is cuvette name first (ordinal, case-sensitive), then temperature,
                // then mode. The first field that differs decides, and its raw difference is
                // returned rather than being clamped to -1 or 1.
                int num = System.String.CompareOrdinal(bou, obj.bou);
                // A negative name result is returned unchanged. For "A" against "B" it is some
                // negative number, not necessarily -1.
                if (num < 0)
                {
                    return num;
                }
                else
                {
                    if (num > 0) { return num; }
                    {
                        // The comparer is fetched again before the temperature step, so both later
                        // steps use the same generic comparer.
                        comp = LanguagePrimitives.GenericComparer;
                        // Only reached when the names are ordinally identical, or both null. The
                        // generic comparer decides the order of the two doubles.
                        int num1 =
                          LanguagePrimitives.
                          HashCompare.
                          GenericComparisonWithComparerIntrinsic<global::System.Double>
                          (comp,
                            bov, obj.bov);
                        // A non-zero temperature result ends the comparison, so the mode only
                        // breaks ties between records with equal names and temperatures.
                        if (num1 < 0)
                        {
                            return num1;
                        }
                        else
                        {
                            if (
                              num1 > 0) { return num1; }
                            {
                                comp = LanguagePrimitives.GenericComparer;
                                // The mode's structural overload decides the tie. Any calibration
                                // constant sorts before any solvent offset, and two solvent
                                // offsets order by solvent name.
                                return bow.CompareTo((object)
                                  obj
  .bow, comp);
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Non-generic IComparable entry point. It applies the same ordering as the typed
            /// overload, because it forwards to it after the cast.
            /// </summary>
            public int CompareTo(object obj)
            {
                // A non-null object of another type throws InvalidCastException here. Null is
                // passed on and compares as less than this.
                return CompareTo((global::TORRETO.FablePoc.WebGateway.Shared.
                  CuvetteCalParameters)obj);
            }
            /// <summary>
            /// IStructuralComparable entry point. It orders the same fields in the same sequence as
            /// CompareTo(T), but the caller's comparer, not the default, is passed to the
            /// temperature and mode steps.
            /// </summary>
            public int CompareTo(
              object obj,
              IComparer comp)
            {
                if (object.ReferenceEquals(this, obj))
                {
                    return 0;
                }

                if (object.ReferenceEquals(this, null))
                {
                    return -1;
                }

                // The cast comes before the null test, so a wrong type throws but a null obj
                // returns 1.
                global::TORRETO.FablePoc.WebGateway.Shared.
                CuvetteCalParameters fsharpExpr = (global::TORRETO.FablePoc.WebGateway.Shared.
                  CuvetteCalParameters)obj;
                // The argument has already been cast above, so reaching this test means obj is
                // either null or a CuvetteCalParameters.
                if (object.ReferenceEquals((global::TORRETO.FablePoc.WebGateway.Shared.
                  CuvetteCalParameters)obj, null)) { return 1; }
                // The name step ignores comp here as well, so a comparer with case-insensitive
                // string rules still sees "a" and "A" as different cuvettes.
                int num =
                  System.
                  String.CompareOrdinal(bou, fsharpExpr.bou);
                if (num < 0)
                {
                    return num;
                }
                else
                {
                    if (num > 0) { return num; }
                    {
                        // The supplied comparer orders the temperatures. A comparer with different
                        // floating-point rules can therefore change the result of this overload
                        // while leaving CompareTo(T) unchanged.
                        int num1 =
                          LanguagePrimitives.
                          HashCompare.
                          GenericComparisonWithComparerIntrinsic<global::System.Double>
                          (comp,
                            bov, fsharpExpr.bov);
                        if (num1 < 0)
                        {
                            return num1;
                        }
                        else
                        {
                            if (
                              num1 > 0) { return num1; }
                            {
                                // The mode is compared with the same comparer. For mode
                                // comparisons the result equals that of the mode's typed
                                // CompareTo, because that overload does not consult the comparer.
                                return bow.CompareTo(
                                  fsharpExpr.bow, comp);
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// IStructuralEquatable hash. The temperature hash comes from comp, so the same record
            /// can hash differently under different comparers. The mode hash and the name hash do
            /// not depend on comp.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if ((object)this == null) { return 0; }
                else
                {
                    // The running value starts at 0, so in the first step the shifted terms add
                    // nothing: a calibration-constant mode, whose hash is 0, leaves num at exactly
                    // -1640531527 before the temperature step.
                    int num =
                      0;
                    {
                        // Hash fields are folded from last to first: mode, then temperature, then
                        // cuvette name. Each step adds -1640531527 and the previous value shifted,
                        // num<<6 plus num>>2. Reordering the steps changes every hash value and
                        // breaks any hashes already stored.
                        num =
                          -1640531527
                           +
                            (bow.GetHashCode(comp) +
                             ((num << 6) + (num >> 2)));
                        // The previous num feeds both num << 6 and num >> 2. Because num is an
                        // int, >> is an arithmetic shift and a negative num stays negative in that
                        // term.
                        num =
                          -1640531527
                           +
                            (LanguagePrimitives.
                            HashCompare.
                            GenericHashWithComparerIntrinsic<global::System.Double>
                            (comp,
                              bov) + ((num << 6) + (num >> 2)));
                        // A null cuvette name hashes as 0 rather than throwing. Only the name uses
                        // its own GetHashCode; the other fields go through comp.
                        return -1640531527 +
                            ((
                            (object
                            )bou ==
                            null ? 0 :
                            ((object)
                            bou).GetHashCode()) +
                             ((num << 6) + (num >> 2)));
                    }
                }
            }
            /// <summary>
            /// Uses the generic equality comparer, so GetHashCode agrees with Equals for equal
            /// records. Both paths hash a NaN temperature the same way.
            /// </summary>
            [CompilerGenerated, DebuggerNonUserCode]
            public sealed override
            int GetHashCode() => GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.
              GenericEqualityComparer);
            /// <summary>
            /// Structural equality. The fields are checked in the order name, temperature, mode,
            /// and the first mismatch returns false without reading the rest.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                // The same reference is equal at once, even with a NaN temperature. The plain ==
                // used below would otherwise reject it.
                if ((object)this == obj)
                {
                    return true;
                }

                if ((object)this == null)
                {
                    return false;
                }

                // Any object that is not a CuvetteCalParameters, null included, is unequal rather
                // than throwing.
                global::TORRETO.FablePoc.WebGateway.Shared.
                CuvetteCalParameters fsharpExpr = obj as
                  global::
                  TORRETO.FablePoc.WebGateway.Shared.
                  CuvetteCalParameters;
                // A null result from the as-cast covers both a null argument and an argument of
                // another type.
                if ((object)fsharpExpr != null)
                {
                    // Names are compared ordinally and case-sensitively. Two null names count as
                    // equal.
                    if (System.String.Equals(bou, fsharpExpr.bou))
                    {
                        // This overload uses plain == on the doubles, so NaN never equals NaN
                        // here. A record with a NaN temperature can be equal through Equals(T) yet
                        // unequal through this structural overload.
                        if (bov == fsharpExpr.bov)
                        {
                            // Only the mode step receives comp. Names and temperatures are matched
                            // without it.
                            return bow.Equals((object)
                              fsharpExpr.bow, comp);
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
            /// <summary>
            /// Typed equality for IEquatable&lt;T&gt;. It checks the fields in the same order as
            /// the structural overload but uses the NaN-aware temperature test below.
            /// </summary>
            public bool Equals(
              global::TORRETO.FablePoc.WebGateway.Shared.
              CuvetteCalParameters
              obj)
            {
                if ((object)this == (object)obj)
                {
                    return true;
                }

                if ((object)this == null)
                {
                    return false;
                }

                // A null argument is unequal to any instance and does not throw.
                if ((object)obj != null)
                {
                    // The static String.Equals is ordinal and case-sensitive, so "Cuv1" and "cuv1"
                    // are different names.
                    if (System.String.Equals(bou, obj.bou))
                    {
                        global::System.Double num = bov;
                        global::System.Double num1 =
                          obj
                          .bov;
                        // Doubles are equal here when they compare equal or when both are NaN, so
                        // a record holding NaN equals itself. For example, NaN against NaN passes,
                        // while NaN against 1.0 and 0.0 against NaN both fail.
                        if ((
                          num == num1
                          ? true
                          : num != num
                          ? !(num1 ==
                            num1)
                          : false))
                        {
                            // The mode's typed Equals runs last. A solvent offset never equals a
                            // calibration constant, and two solvent offsets are equal only when
                            // their names match.
                            return bow.Equals(obj.bow);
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
            /// <summary>
            /// Object override used by hashed collections and by default equality. It pairs with
            /// the GetHashCode override above.
            /// </summary>
            [CompilerGenerated, DebuggerNonUserCode]
            public sealed override
            bool Equals(object obj)
            {
                // Goes through Equals(T), so the NaN-equal rule applies to this path and to
                // collections that use it.
                global::TORRETO.FablePoc.WebGateway.Shared.
                CuvetteCalParameters fsharpExpr = obj as
                  global::
                  TORRETO.FablePoc.WebGateway.Shared.
                  CuvetteCalParameters;
                // A failed cast, whether from null or another type, gives false, so this override
                // never throws.
                if ((object)
                  fsharpExpr != null)
                {
                    return
                      Equals(fsharpExpr);
                }
                else
                {
                    return
                      false;
                }
            }

        }
        public abstract partial class CuvetteCalMode: IEquatable<global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode>, IStructuralEquatable, IComparable<global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Shown by DebuggerDisplay. The %+0.8A format limits the printed depth.
            /// </summary>
            [SpecialName, DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                // Each call creates and invokes a new format object. Only the debugger calls this
                // member, through the attribute on each case class.
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc
                  <
                  global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode,
                  global::System.String>>(new global::Microsoft.FSharp.Core.
                  PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc
                  <
                  global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode,
                  global::System.String>,
                  global::Microsoft.FSharp.Core.Unit,
                  global::System.String,
                  global::System.String, global::System.String>("%+0.8A")).Invoke(this);
            }
            /// <summary>
            /// Uses %+A without the 0.8 modifier that the debugger display adds.
            /// </summary>
            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode, string>>(new PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode, string>, Unit, string, string, global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode>("%+A")).Invoke(this);
            /// <summary>
            /// The case that carries data. Its one field is mapped as field 0 of case 1, which
            /// matches the case index 1 that the comparison and hash members give SolventOffset.
            /// The debugger shows it through the xw proxy.
            /// </summary>
            [Serializable, SpecialName]
            [DebuggerTypeProxy(typeof(global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.xw))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class SolventOffset : global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode
            {
                /// <summary>
                /// May be null. Ordinal comparison, String.Equals and the hash each accept a null
                /// name: a null name sorts first, equals only another null name, and adds 0 to the
                /// hash.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string _solventName;
                /// <summary>
                /// Public read-only access to the solvent name. Outside code can read the name but,
                /// with the internal constructor, cannot create a SolventOffset directly.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public string solventName
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _solventName;
                    }
                }
                /// <summary>
                /// The constructor is internal, so outside code cannot create SolventOffset
                /// directly and the name may be null.
                /// </summary>
                [DebuggerNonUserCode]
                internal SolventOffset(string _solventName) : base()
                {
                    this._solventName = _solventName;
                }
            }
            /// <summary>
            /// The case with no fields. Both the class and its constructor are internal. Every
            /// member here identifies it only by its not being a SolventOffset.
            /// </summary>
            [Serializable, SpecialName]
            [DebuggerTypeProxy(typeof(global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.xv))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class _CalibrationConstant : global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode
            {
                [DebuggerNonUserCode]
                internal _CalibrationConstant() : base()
                {
                }
            }
            /// <summary>
            /// Debugger proxy named in the DebuggerTypeProxy attribute of _CalibrationConstant. It
            /// keeps the instance in a hidden field and exposes nothing, since that case has no
            /// data.
            /// </summary>
            [SpecialName]
            internal class xv
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode._CalibrationConstant _obj;
                [DebuggerNonUserCode]
                public xv(global::TORRETO.FablePoc.WebGateway.Shared.
                  CuvetteCalMode._CalibrationConstant obj)
                {
                    _obj = obj;
                }
            }
            /// <summary>
            /// Debugger proxy named in the DebuggerTypeProxy attribute of SolventOffset. It holds
            /// the instance and shows its name through the property below, while the wrapped
            /// reference stays hidden.
            /// </summary>
            [SpecialName]
            internal class xw
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset _obj;
                [DebuggerNonUserCode]
                public xw(global::TORRETO.FablePoc.WebGateway.Shared.
                  CuvetteCalMode.SolventOffset obj)
                {
                    _obj = obj;
                }
                /// <summary>
                /// Reads the wrapped instance's backing field directly, so the debugger shows a
                /// null name as null.
                /// </summary>
                [CompilationMapping
                  (SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public string solventName
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.
                          _solventName;
                    }
                }
            }
            /// <summary>
            /// Typed ordering. The case decides first, and only two solvent offsets go on to
            /// compare names.
            /// </summary>
            public int CompareTo(global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode obj)
            {
                if ((object)this == (object)obj) { return 0; }
                if ((object)this == null) { return -1; }
                if ((object)obj == null) { return 1; }
                // The case index is 1 for SolventOffset and 0 otherwise, so any calibration
                // constant sorts before any solvent offset. The difference num - num2 is always
                // -1, 0 or 1.
                int num = ((object)this) is global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset ? 1 : 0;
                int num2 = ((object)obj) is global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset ? 1 : 0;
                // Equal indexes mean both are solvent offsets or both are not, so the comparison
                // moves to the case's data.
                if (num == num2)
                {
                    // Only this's case needs testing, because num == num2 guarantees that obj is
                    // the same case.
                    if (((object)this) is global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset)
                    {
                        global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset fsharpExpr = (global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset)this;
                        global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset fsharpExpr2 = (global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset)obj;
                        IComparer genericComparer = LanguagePrimitives.GenericComparer;
                        // Two solvent offsets order by name, ordinal and case-sensitive. A null
                        // name sorts before any non-null name.
                        return System.String.CompareOrdinal(fsharpExpr._solventName, fsharpExpr2._solventName);
                    }
                    else
                    {
                        // All calibration-constant instances compare as equal, whatever their
                        // references are.
                        return 0;
                    }
                }
                else
                {
                    // Reached only when the cases differ. A SolventOffset against a calibration
                    // constant gives 1 - 0 = 1, and the reverse gives 0 - 1 = -1.
                    return num - num2;
                }
            }
            /// <summary>
            /// A non-null argument of another type throws InvalidCastException.
            /// </summary>
            public int CompareTo(object obj) => CompareTo((global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode)obj);
            /// <summary>
            /// IStructuralComparable entry point. It gives the same ordering as the typed overload,
            /// because the comparer argument is not consulted and names go through ordinal
            /// comparison.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                if (ReferenceEquals(this, obj))
                {
                    return 0;
                }

                if (ReferenceEquals(this, null))
                {
                    return -1;
                }

                // The cast comes before the null test: a wrong type throws, and null returns 1.
                global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode fsharpExpr = (global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode)obj;
                if (ReferenceEquals((global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode)obj, null)) { return 1; }
                // The case index is computed the same way as in the typed overload, so both
                // overloads agree on case order.
                int num = ((object)this) is global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset ? 1 : 0;
                int num2 = ((object)fsharpExpr) is global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset ? 1 : 0;
                if (num == num2)
                {
                    if (((object)this) is global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset)
                    {
                        global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset fsharpExpr3 = (global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset)this;
                        global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset fsharpExpr4 = (global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset)fsharpExpr;
                        return System.String.CompareOrdinal(fsharpExpr3._solventName, fsharpExpr4._solventName);
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return num - num2;
                }
            }
            /// <summary>
            /// Structural hash for both cases. It does not consult comp, so it matches
            /// GetHashCode(). Equal solvent offsets hash alike because equal names give equal
            /// string hashes.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if ((object)this == null) { return 0; }
                int num = 0;
                // For a SolventOffset with a null name the result is -1640531527 + 0 + 64 =
                // -1640531463. Any non-null name adds its string hash to the same base.
                if (((object)this) is global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset)
                {
                    global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset solventOffset = (global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset)this;
                    num = 1;
                    // With num set to 1, the mixing term (1<<6)+(1>>2) is 64. So the hash is
                    // -1640531527 + nameHash + 64, and a null name contributes 0.
                    return -1640531527 + (((object)solventOffset._solventName == null ? 0 : ((object)solventOffset._solventName).GetHashCode()) + ((num << 6) + (num >> 2)));
                }
                else
                {
                    global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode fsharpExpr = (global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode)this;
                    // This branch is reached only for non-SolventOffset instances, so it always
                    // returns 0. Every calibration constant therefore hashes to 0.
                    return ((object)fsharpExpr) is global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset ? 1 : 0;
                }
            }
            /// <summary>
            /// The default override passes the generic equality comparer, and because that comparer
            /// is ignored the result is the same as the structural hash.
            /// </summary>
            [CompilerGenerated, DebuggerNonUserCode]
            public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            /// <summary>
            /// Structural equality. It gives the same result as Equals(T), because comp is not
            /// consulted at any step.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if ((object)this == obj)
                {
                    return true;
                }

                if ((object)this == null)
                {
                    return false;
                }

                // A value that is not a CuvetteCalMode, null included, yields false.
                global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode fsharpExpr = obj as global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode;
                if ((object)fsharpExpr != null)
                {
                    int num = ((object)this) is global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset ? 1 : 0;
                    int num2 = ((object)fsharpExpr) is global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset ? 1 : 0;
                    // Different cases are unequal at once, which keeps equality in line with the
                    // case-first ordering above.
                    if (num == num2)
                    {
                        if (((object)this) is global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset)
                        {
                            global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset fsharpExpr2 = (global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset)this;
                            global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset fsharpExpr3 = (global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset)fsharpExpr;
                            // Solvent names match ordinally. Two null names are equal.
                            return System.String.Equals(fsharpExpr2._solventName, fsharpExpr3._solventName);
                        }
                        else
                        {
                            // Calibration constants carry no fields, so any two are equal.
                            return true;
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
            /// <summary>
            /// Typed equality. The cases must match, and then two solvent offsets must have
            /// ordinally equal names. A null argument gives false.
            /// </summary>
            public bool Equals(global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode obj)
            {
                if ((object)this == (object)obj) { return true; }
                if ((object)this == null) { return false; }
                if ((object)obj != null)
                {
                    int num = ((object)this) is global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset ? 1 : 0;
                    int num2 = ((object)obj) is global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset ? 1 : 0;
                    // A solvent offset and a calibration constant are never equal, even when the
                    // name is null.
                    if (num == num2)
                    {
                        if (((object)this) is global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset)
                        {
                            global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset fsharpExpr = (global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset)this;
                            global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset fsharpExpr2 = (global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode.SolventOffset)obj;
                            return System.String.Equals(fsharpExpr._solventName, fsharpExpr2._solventName);
                        }
                        else
                        {
                            return true;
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
            /// <summary>
            /// Forwards to the typed overload after an as-cast, so any argument that is not a
            /// CuvetteCalMode, null included, is unequal.
            /// </summary>
            [CompilerGenerated, DebuggerNonUserCode]
            public sealed override bool Equals(object obj)
            {
                global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode fsharpExpr = obj as global::TORRETO.FablePoc.WebGateway.Shared.CuvetteCalMode;
                if ((object)fsharpExpr != null)
                {
                    return Equals(fsharpExpr);
                }
                return false;
            }
        }
        /// <summary>
        /// Each case is a shared singleton with a fixed tag: SetAndWait is 0, SetButDontWait is 1
        /// and CurrentTemperature is 2. Equality, hashing and ordering all depend only on the tag,
        /// so renumbering changes sort order and stored hashes.
        /// </summary>
        [Serializable, CompilationMapping(SourceConstructFlags.SumType)]
        [StructLayout(LayoutKind.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public sealed class TemperatureLock : IEquatable<global::TORRETO.FablePoc.WebGateway.Shared.TemperatureLock>, IStructuralEquatable, IComparable<global::TORRETO.FablePoc.WebGateway.Shared.TemperatureLock>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Public constants for the tag values, so code that switches on Tag can use names
            /// instead of literals. They must stay in step with the numbers passed to the
            /// constructor for the three shared instances.
            /// </summary>
            public static class Tags { public const int SetAndWait = 0; public const int SetButDontWait = 1; public const int CurrentTemperature = 2; }
            /// <summary>
            /// The only state of a TemperatureLock. Every comparison, equality and hash member
            /// reads only this value.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;
            /// <summary>
            /// Singletons are created once at type initialisation. Reference equality between
            /// same-case values holds only while new instances are not created through the internal
            /// constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly global::TORRETO.FablePoc.WebGateway.Shared.TemperatureLock _unique_SetAndWait = new global::TORRETO.FablePoc.WebGateway.Shared.TemperatureLock(0);
            /// <summary>
            /// Returns the shared tag-0 instance, so repeated reads give the same reference and the
            /// identity shortcuts in Equals and CompareTo apply.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static global::TORRETO.FablePoc.WebGateway.Shared.TemperatureLock SetAndWait
            {
                [DebuggerNonUserCode]
                get
                {
                    return _unique_SetAndWait;
                }
            }
            /// <summary>
            /// One of three tests that each compare Tag with a fixed number. For the shared
            /// instances exactly one of them is true.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsSetAndWait
            {
                [DebuggerNonUserCode]
                get
                {
                    // Reads Tag rather than checking for the singleton, so instances made with the
                    // internal constructor still test correctly.
                    return Tag == 0;
                }
            }
            /// <summary>
            /// Shared tag-1 instance, created once in the static initialiser.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly global::TORRETO.FablePoc.WebGateway.Shared.TemperatureLock _unique_SetButDontWait = new global::TORRETO.FablePoc.WebGateway.Shared.TemperatureLock(1);
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static global::TORRETO.FablePoc.WebGateway.Shared.TemperatureLock SetButDontWait
            {
                [DebuggerNonUserCode]
                get
                {
                    return _unique_SetButDontWait;
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsSetButDontWait
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 1;
                }
            }
            /// <summary>
            /// Shared tag-2 instance, created once in the static initialiser like the other two.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly global::TORRETO.FablePoc.WebGateway.Shared.TemperatureLock _unique_CurrentTemperature = new global::TORRETO.FablePoc.WebGateway.Shared.TemperatureLock(2);
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static global::TORRETO.FablePoc.WebGateway.Shared.TemperatureLock CurrentTemperature
            {
                [DebuggerNonUserCode]
                get
                {
                    return _unique_CurrentTemperature;
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsCurrentTemperature
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 2;
                }
            }

            /// <summary>
            /// Exposes the raw tag. The Is* properties are built on it, and the Tags constants name
            /// its values.
            /// </summary>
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
            /// The tag is not range-checked. Values outside 0 to 2 would still compare and hash,
            /// but would match no Is* property.
            /// </summary>
            [DebuggerNonUserCode]
            internal TemperatureLock(int _tag) : base()
            {
                this._tag = _tag;
            }
            /// <summary>
            /// Used by DebuggerDisplay. It prints the case name through %+0.8A.
            /// </summary>
            [SpecialName, DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc
                  <
                  global::TORRETO.FablePoc.WebGateway.Shared.TemperatureLock,
                  global::System.String>>(new global::Microsoft.FSharp.Core.
                  PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc
                  <
                  global::TORRETO.FablePoc.WebGateway.Shared.TemperatureLock,
                  global::System.String>,
                  global::Microsoft.FSharp.Core.Unit,
                  global::System.String,
                  global::System.String, global::System.String>("%+0.8A")).Invoke(this);
            }
            /// <summary>
            /// Formats through %+A, without the depth modifier that the debugger display uses.
            /// </summary>
            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.FablePoc.WebGateway.Shared.TemperatureLock, string>>(new PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.FablePoc.WebGateway.Shared.TemperatureLock, string>, Unit, string, string, global::TORRETO.FablePoc.WebGateway.Shared.TemperatureLock>("%+A")).Invoke(this);
            /// <summary>
            /// Typed ordering by tag alone. Reference identity short-circuits to 0, and a null
            /// argument returns 1.
            /// </summary>
            public int CompareTo(global::TORRETO.FablePoc.WebGateway.Shared.TemperatureLock obj)
            {
                if ((object)this == (object)obj) { return 0; }
                if ((object)this == null) { return -1; }
                if ((object)obj == null) { return 1; }
                // For SetAndWait against CurrentTemperature, tag is 0 and tag2 is 2, so the result
                // is -2. Reversed, it is 2.
                int tag = _tag;
                int tag2 = obj._tag;
                // Equal tags compare as 0 even for distinct instances made with the internal
                // constructor.
                if (tag == tag2) { return 0; }
                // Tags 0 to 2 make the difference range from -2 to 2. This means SetAndWait <
                // SetButDontWait < CurrentTemperature, and callers should test the sign, not exact
                // values.
                return tag - tag2;
            }
            /// <summary>
            /// A wrong non-null type throws InvalidCastException, while null compares as less.
            /// </summary>
            public int CompareTo(object obj) => CompareTo((global::TORRETO.FablePoc.WebGateway.Shared.TemperatureLock)obj);
            /// <summary>
            /// IStructuralComparable entry point. It orders by tag exactly like the typed overload,
            /// and comp is not consulted.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                if (ReferenceEquals(this, obj))
                {
                    return 0;
                }

                if (ReferenceEquals(this, null))
                {
                    return -1;
                }

                // The cast comes before the null test: a wrong type throws, and null returns 1.
                global::TORRETO.FablePoc.WebGateway.Shared.TemperatureLock fsharpExpr = (global::TORRETO.FablePoc.WebGateway.Shared.TemperatureLock)obj;
                if (ReferenceEquals((global::TORRETO.FablePoc.WebGateway.Shared.TemperatureLock)obj, null)) { return 1; }
                // Reaching this line means the cast succeeded and the argument is non-null, so
                // reading its tag cannot throw.
                int tag = _tag;
                int tag2 = fsharpExpr._tag;
                if (tag == tag2) { return 0; }
                return tag - tag2;
            }
            /// <summary>
            /// Structural hash. Since equality is also decided by tag alone, equal instances always
            /// share a hash.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if ((object)this == null) { return 0; }
                int tag = _tag;
                // The hash is the tag itself, 0, 1 or 2. It never depends on comp.
                return tag;
            }
            /// <summary>
            /// The default override hands on the generic comparer, which the tag hash ignores, so
            /// both hash paths agree.
            /// </summary>
            [CompilerGenerated, DebuggerNonUserCode]
            public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            /// <summary>
            /// Structural equality that does not consult comp, so it gives the same result as the
            /// typed overload.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if ((object)this == obj)
                {
                    return true;
                }

                if ((object)this == null)
                {
                    return false;
                }

                // Any non-TemperatureLock object, null included, is unequal.
                global::TORRETO.FablePoc.WebGateway.Shared.TemperatureLock fsharpExpr = obj as global::TORRETO.FablePoc.WebGateway.Shared.TemperatureLock;
                if ((object)fsharpExpr != null)
                {
                    int tag = _tag;
                    int tag2 = fsharpExpr._tag;
                    // Instances are equal by tag alone, not by reference.
                    return tag == tag2;
                }
                return false;
            }
            /// <summary>
            /// Typed equality by tag. Two distinct instances with the same tag are equal, and a
            /// null argument is not.
            /// </summary>
            public bool Equals(global::TORRETO.FablePoc.WebGateway.Shared.TemperatureLock obj)
            {
                if ((object)this == (object)obj) { return true; }
                if ((object)this == null) { return false; }
                if ((object)obj != null)
                {
                    int tag = _tag;
                    int tag2 = obj._tag;
                    return tag == tag2;
                }
                return false;
            }
            /// <summary>
            /// Forwards to the typed overload after an as-cast. Arguments of other types and null
            /// give false without throwing.
            /// </summary>
            [CompilerGenerated, DebuggerNonUserCode]
            public sealed override bool Equals(object obj)
            {
                global::TORRETO.FablePoc.WebGateway.Shared.TemperatureLock fsharpExpr = obj as global::TORRETO.FablePoc.WebGateway.Shared.TemperatureLock;
                if ((object)fsharpExpr != null)
                {
                    return Equals(fsharpExpr);
                }
                return false;
            }
        }

        [Serializable, CompilationMapping(SourceConstructFlags.SumType)]
        [StructLayout(LayoutKind.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public sealed partial class
          WellCount
          : IEquatable<global::TORRETO.FablePoc.WebGateway.Shared.
          WellCount>,
          IStructuralEquatable,
          IComparable<global::TORRETO.FablePoc.WebGateway.Shared.
          WellCount>,
          IComparable, IStructuralComparable
        {
            /// <summary>
            /// Holds the case index for WellCount. Any equality, ordering or hashing for it would
            /// be keyed on this value.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

        }
    }
}
