/*
 * Defines value equality, ordering and hashing for the Experiment type, the two-field
 * MeasurementsQuery record and the six-case ExperimentStoreRequestMsg union, whose cases ask to
 * delete, load or cancel experiment data. Each type offers a plain path (IEquatable, IComparable,
 * GetHashCode()) and a structural path that takes an IComparer or IEqualityComparer. The plain
 * GetHashCode forwards to the structural one with the F# generic equality comparer, so both give
 * the same number. Comparisons are lexicographic: fields are tried in a fixed order and the first
 * nonzero result wins. The union's methods compare case tags first and read case fields only when
 * both tags match, so a MeasurementsQuery inside LoadWellImage is ordered by MeasurementsQuery's
 * own CompareTo.
 */
using Microsoft.FSharp.Collections;

namespace TORRETO.FablePoc.WebGateway
{
    public static partial class Shared
    {
        public sealed partial class Experiment :
        System.IEquatable<Shared.Experiment>, System.Collections.IStructuralEquatable, System.IComparable<Shared.Experiment>, System.IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Orders two Experiment values field by field: can by ordinal string order, then cao,
            /// then cap by time, then caq and car through their structural CompareTo with the same
            /// comparer. The first nonzero result is returned. For example, if can is equal and cao
            /// is 4 here against 7 there, the result is -1 and cap, caq and car are never examined.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                // The cast throws InvalidCastException when obj is some other type; a null obj
                // passes the cast and is handled below.
                Shared.Experiment other = (Shared.Experiment)obj;
                if (this != (object)null)
                {
                    if ((Shared.Experiment)obj != (object)null)
                    {
                        // Ordinal comparison ranks by UTF-16 code unit and ignores culture. It can
                        // return any signed integer, not only -1, 0 or 1, and callers should test
                        // only the sign.
                        int num = string.CompareOrdinal(can, other.can);
                        if (num != 0)
                        {
                            return num;
                        }
                        else
                        {
                            // cao is compared with > and < rather than subtracted, which keeps the
                            // result at -1, 0 or 1 and avoids overflow for extreme values.
                            int num2 = cao > other.cao ? 1 : cao < other.cao ? -1 : 0;
                            if (num2 != 0)
                            {
                                return num2;
                            }
                            else
                            {
                                // DateTime.Compare looks only at ticks, so two values with the
                                // same ticks but a different Kind compare as equal.
                                int num3 = System.DateTime.Compare(cap, other.cap);
                                if (num3 != 0)
                                {
                                    return num3;
                                }
                                else
                                {
                                    // caq and car go through the comparer-taking overload so the
                                    // caller's IComparer reaches these nested structural values;
                                    // car decides only when caq ties.
                                    int num4 = caq.CompareTo((object)other.caq, comp);
                                    return num4 != 0
                                        ? num4
                                        : car.CompareTo((object)other.car, comp);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A non-null instance is greater than null.
                        return 1;
                    }
                }
                else
                {
                    // Null equals null and is less than any instance, matching the 1 returned
                    // above for the reverse order.
                    return (Shared.Experiment)obj == (object)null
                        ? 0
                        : -1;
                }
            }

            /// <summary>
            /// Combines field hashes from last to first: car, caq, cap, cao, can. Each step adds a
            /// fixed constant, the field's hash, and the running value shifted left by 6 plus
            /// shifted right by 2. Arithmetic wraps in C#'s default unchecked context. Every field
            /// that Equals checks feeds the hash, so equal values hash equal.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (this != (object)null)
                {
                    // Starting from zero makes the first step reduce to the constant plus car's
                    // hash, because both shifts of 0 are 0.
                    int num = 0;
                    num = -1640531527 + (car.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (caq.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    // cap is hashed through the F# generic hash with the given comparer, so it
                    // follows the same hashing rules as the structural fields.
                    num = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<
                        System.DateTime>(comp, cap) + ((num << 6) + (num >> 2)));
                    // cao contributes its own value as its hash.
                    num = -1640531527 + (cao + ((num << 6) + (num >> 2)));
                    int num2 = -1640531527;
                    // can may be null. A null string contributes 0 instead of throwing, and a
                    // non-null string's hash comes from string.GetHashCode, not from comp.
                    string obj = can;
                    int num3 = obj == null ? 0 : obj.GetHashCode();
                    return num = num2 + (num3 + ((num << 6) + (num >> 2)));
                }
                else
                {
                    // Returns 0 for the null case so it pairs with Equals, which treats two nulls
                    // as equal.
                    return 0;
                }
            }
            /// <summary>
            /// Routes the ordinary hash through the structural overload with the F# generic
            /// equality comparer, so dictionary keys and structural hashing agree.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(
                    (System.Collections.IEqualityComparer)
                    Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }
            /// <summary>
            /// Structural equality: can, cao and cap are compared directly, and caq and car through
            /// comp, stopping at the first mismatch. Any obj that is not an Experiment, including
            /// null, yields false.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (this != (object)null)
                {
                    if (obj is Shared.Experiment shared)
                    {
                        // string.Equals is ordinal and case-sensitive, and two null strings count
                        // as equal.
                        if (string.Equals(can, shared.can))
                        {
                            if (cao == shared.cao)
                            {
                                // Like Compare, DateTime.Equals checks ticks only.
                                if (System.DateTime.Equals(cap, shared.cap))
                                {
                                    // car is compared only when caq already matched under the same
                                    // comparer.
                                    return
                                        caq.Equals(
                                            (object)shared.caq, comp)
                                        ? car.Equals(
                                            (object)shared.car, comp)
                                        : false;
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
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // A null receiver equals only null.
                    return obj == null;
                }
            }
            /// <summary>
            /// Typed equality used through IEquatable. It checks fields in the same order as the
            /// comparer overload, but caq and car use their own Equals with no comparer passed.
            /// </summary>
            public bool Equals(Shared.Experiment obj)
            {
                if (this != (object)null)
                {
                    // Each field is checked only if all earlier fields matched; a null argument
                    // gives false.
                    return obj != (object)null
                        ? string.Equals(can, obj.can)
                            ? cao == obj.cao
                                ? System.DateTime.Equals(cap, obj.cap)
                                    ? caq.Equals(obj.caq)
                                        ? car.Equals(obj.car)
                                        : false
                                    : false
                                : false
                            : false
                        : false;
                }
                else
                {
                    return obj == null;
                }
            }
            /// <summary>
            /// Accepts only Experiment instances, otherwise returns false, and then defers to the
            /// typed overload.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                return (obj is Shared.Experiment shared)
                    ? Equals(shared)
                    : false;
            }
        }

        /// <summary>
        /// Pairs a scan number with a well position. The CompilationMapping attributes let F#
        /// reflection and printing treat it as a record whose fields are scanNum (index 0) and well
        /// (index 1).
        /// </summary>
        [System.Serializable]
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public sealed class MeasurementsQuery :
          System.IEquatable<Shared.MeasurementsQuery>, System.Collections.IStructuralEquatable, System.IComparable<Shared.MeasurementsQuery>, System.IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Backing fields are internal and hidden from the debugger, so only the scanNum and
            /// well properties show there.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal int _scanNum;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal Shared.Position _well;
            /// <summary>
            /// Stores both arguments as given; no checks are made on either.
            /// </summary>
            public MeasurementsQuery(int scanNum, Shared.Position well)
            {
                _scanNum = scanNum;
                _well = well;
            }
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public int scanNum { get { return _scanNum; } }
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            public Shared.Position well { get { return _well; } }
            /// <summary>
            /// Formats through F# printf with the structured %+A format, so the record prints with
            /// its fields.
            /// </summary>
            public override string ToString()
            {
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<Shared.MeasurementsQuery, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Shared.MeasurementsQuery, string>, Microsoft.FSharp.Core.Unit, string, string, Shared.MeasurementsQuery>("%+A")).Invoke(this);
            }
            /// <summary>
            /// Orders by scanNum, then by well through its IComparable implementation. Example:
            /// scanNum 3 against 5 gives -1 whatever the wells are, while 4 against 4 hands the
            /// decision to the wells. A null argument sorts below this instance.
            /// </summary>
            public int CompareTo(Shared.MeasurementsQuery obj)
            {
                if (this != (object)null)
                {
                    // The pattern variable num captures the scanNum result, so it is returned
                    // unchanged when it is nonzero.
                    return obj != (object)null
                        ? (_scanNum > obj._scanNum
                            ? 1
                            : _scanNum < obj._scanNum
                                ? -1
                                : 0) is var num && num == 0
                            ? ((System.IComparable)_well).CompareTo(
                                obj._well)
                            : num
                        : 1;
                }
                else
                {
                    return (obj == null)
                        ? 0
                        : -1;
                }
            }
            /// <summary>
            /// Non-generic IComparable: casts and forwards. An argument of another type throws
            /// InvalidCastException, and null sorts lowest.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((Shared.MeasurementsQuery)obj);
            }
            /// <summary>
            /// Same ordering as the typed overload, but passes comp on to the well comparison so
            /// the caller's comparer reaches the nested value.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                Shared.MeasurementsQuery other = (Shared.MeasurementsQuery)obj;
                if (this != (object)null)
                {
                    return (Shared.MeasurementsQuery)obj != (object)null
                        ? (_scanNum > other._scanNum
                            ? 1
                            : _scanNum < other._scanNum
                                ? -1
                                : 0) is var num && num == 0
                            ? _well.CompareTo(
                                (object)other._well, comp)
                            : num
                        : 1;
                }
                else
                {
                    // Null compares equal to null and below any instance.
                    return (obj == null)
                        ? 0
                        : -1;
                }
            }
            /// <summary>
            /// Mixes the well hash first and then scanNum, using the same shift-and-add step as
            /// Experiment. Traced: with well hashing to h, the first step gives the constant plus
            /// h. The second step adds the constant, scanNum, and that first result shifted left 6
            /// plus shifted right 2.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (this != (object)null)
                {
                    int num = 0;
                    num = -1640531527 + (_well.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    // scanNum feeds in as its own integer value.
                    num = -1640531527 + (_scanNum + ((num << 6) + (num >> 2)));
                    return num;
                }
                else
                {
                    return 0;
                }
            }
            /// <summary>
            /// Uses the F# generic equality comparer so this hash matches structural hashing of the
            /// same value.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(
                    (System.Collections.IEqualityComparer)
                    Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }
            /// <summary>
            /// Equal when the other object is a MeasurementsQuery with the same scanNum and a well
            /// equal under comp. The well is compared only after scanNum matched.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (this != (object)null)
                {
                    if (obj is Shared.MeasurementsQuery shared)
                    {
                        return
                        _scanNum == shared._scanNum
                            ? _well.Equals(
                                (object)shared._well, comp)
                            : false;
                    }
                    else
                    {
                        // Objects of any other type, and null, are never equal to an instance.
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }
            /// <summary>
            /// Typed equality over the same two fields. It compares well with its own Equals and
            /// passes no comparer.
            /// </summary>
            public bool Equals(Shared.MeasurementsQuery obj)
            {
                if (this != (object)null)
                {
                    return obj != (object)null
                        ? _scanNum == obj._scanNum
                            ? _well.Equals(obj._well)
                            : false
                        : false;
                }
                else
                {
                    return obj == null;
                }
            }
            /// <summary>
            /// Accepts only MeasurementsQuery instances and defers to the typed Equals.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                return (obj is Shared.MeasurementsQuery shared)
                    ? Equals(shared)
                    : false;
            }
        }

        [System.Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto,
          CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
        public abstract partial class ExperimentStoreRequestMsg :
        System.IEquatable<Shared.ExperimentStoreRequestMsg>, System.Collections.IStructuralEquatable, System.IComparable<Shared.ExperimentStoreRequestMsg>, System.IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Integer tag of each case. These values are what Tag returns and what the Is*
            /// properties test, and their order decides how cases of different kinds are ordered by
            /// CompareTo.
            /// </summary>
            public static class Tags { public const int DeleteExperiments = 0; public const int TryAutoDeleteExperiments = 1; public const int LoadExperiment = 2; public const int LoadMeasurements = 3; public const int LoadWellImage = 4; public const int CancelExperimentLoad = 5; }
            /// <summary>
            /// Wraps a list of integers in a DeleteExperiments case.
            /// </summary>
            public static Shared.ExperimentStoreRequestMsg NewDeleteExperiments(FSharpList<int> item)
            {
                return new Shared.ExperimentStoreRequestMsg.DeleteExperiments(item);
            }
            /// <summary>
            /// True when this value was built as DeleteExperiments; each Is* property is a plain
            /// comparison of Tag with its Tags constant.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsDeleteExperiments
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 0;
                }
            }
            /// <summary>
            /// Wraps a list of integers in a TryAutoDeleteExperiments case. It has the same payload
            /// shape as DeleteExperiments but a different tag, so the two never compare equal.
            /// </summary>
            public static Shared.ExperimentStoreRequestMsg NewTryAutoDeleteExperiments(FSharpList<int> item)
            {
                return new Shared.ExperimentStoreRequestMsg.TryAutoDeleteExperiments(item);
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsTryAutoDeleteExperiments
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 1;
                }
            }
            /// <summary>
            /// Builds a LoadExperiment case from an experiment id, an instrument type and a client
            /// id; CompareTo orders these cases by the same three values in that order.
            /// </summary>
            public static Shared.ExperimentStoreRequestMsg
              NewLoadExperiment(int _experimentId, Shared.InstrumentType _instType, int _clientId)
            {
                return new Shared.ExperimentStoreRequestMsg.LoadExperiment(_experimentId, _instType, _clientId);
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsLoadExperiment
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 2;
                }
            }
            /// <summary>
            /// Builds a LoadMeasurements case that carries one experiment id and a list of
            /// MeasurementsQuery values.
            /// </summary>
            public static Shared.ExperimentStoreRequestMsg
              NewLoadMeasurements(int _experimentId, FSharpList<Shared.MeasurementsQuery> _queries)
            {
                return new Shared.ExperimentStoreRequestMsg.LoadMeasurements(_experimentId, _queries);
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsLoadMeasurements
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 3;
                }
            }
            /// <summary>
            /// Builds a LoadWellImage case for a single MeasurementsQuery within an experiment.
            /// </summary>
            public static Shared.ExperimentStoreRequestMsg
              NewLoadWellImage(int _experimentId, Shared.MeasurementsQuery _query)
            {
                return new Shared.ExperimentStoreRequestMsg.LoadWellImage(_experimentId, _query);
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsLoadWellImage
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 4;
                }
            }
            /// <summary>
            /// Builds a CancelExperimentLoad case that carries only an instrument type.
            /// </summary>
            public static Shared.ExperimentStoreRequestMsg NewCancelExperimentLoad(Shared.InstrumentType _instType)
            {
                return new Shared.ExperimentStoreRequestMsg.CancelExperimentLoad(_instType);
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsCancelExperimentLoad
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 5;
                }
            }
            /// <summary>
            /// Case discriminator, read by every Is* property and by CompareTo to choose which case
            /// class to read fields from.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public int Tag
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get
                {
                    return _tag;
                }
            }
            /// <summary>
            /// Set once by the constructor and readonly afterwards, so a value's case never
            /// changes.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly int _tag;
            /// <summary>
            /// Internal, so only code inside this assembly can create instances, through the New*
            /// factories or the nested case classes.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ExperimentStoreRequestMsg(int _tag)
            {
                this._tag = _tag;
            }
            /// <summary>
            /// Produces the text shown by the DebuggerDisplay attribute on the class, using an F#
            /// printf structured format.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal object __DebugDisplay()
            {
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<Shared.ExperimentStoreRequestMsg, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Shared.ExperimentStoreRequestMsg, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
            }
            /// <summary>
            /// Returns the F# structured %+A rendering of whichever case this is.
            /// </summary>
            public override string ToString()
            {
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.
                  PrintFormatToString<
                  Microsoft.FSharp.Core.FSharpFunc<
                  Shared.ExperimentStoreRequestMsg, string>>(
                  new Microsoft.FSharp.Core.PrintfFormat<
                  Microsoft.FSharp.Core.FSharpFunc<
                  Shared.ExperimentStoreRequestMsg, string>,
                  Microsoft.FSharp.Core.Unit,
                  string, string, Shared.ExperimentStoreRequestMsg>("%+A")).Invoke(this);
            }
            /// <summary>
            /// Orders by case first: different tags return the difference of the tags, so
            /// LoadExperiment (2) against CancelExperimentLoad (5) gives -3. Equal tags compare the
            /// case's fields. The two delete cases compare their integer lists through IComparable.
            /// LoadExperiment compares experiment id, then instrument type, then client id.
            /// LoadMeasurements and LoadWellImage compare experiment id, then the query list or
            /// query. CancelExperimentLoad compares instrument type alone. Subtracting tags cannot
            /// overflow because they lie between 0 and 5.
            /// </summary>
            public int CompareTo(Shared.ExperimentStoreRequestMsg obj)
            {
                if (this != (object)null)
                {
                    // Case fields are read only after the tags matched, so both sides are read as
                    // the same case.
                    return obj != (object)null
                        ? _tag == (obj)._tag
                            ? Tag == 0
                                ? ((System.IComparable)((object)((Shared.ExperimentStoreRequestMsg.DeleteExperiments)(object)this).item)).CompareTo(((Shared.ExperimentStoreRequestMsg.DeleteExperiments)(object)obj).item)
                                : Tag == 1
                                    ? ((System.IComparable)((object)((Shared.ExperimentStoreRequestMsg.TryAutoDeleteExperiments)(object)this).item)).CompareTo(((Shared.ExperimentStoreRequestMsg.TryAutoDeleteExperiments)(object)obj).item)
                                    : Tag == 2
                                        ? ((Shared.ExperimentStoreRequestMsg.LoadExperiment)(object)this)._experimentId > ((Shared.ExperimentStoreRequestMsg.LoadExperiment)(object)obj)._experimentId
                                            ? 1
                                            : ((Shared.ExperimentStoreRequestMsg.LoadExperiment)(object)this)._experimentId < ((Shared.ExperimentStoreRequestMsg.LoadExperiment)(object)obj)._experimentId
                                                ? -1
                                                : ((Shared.ExperimentStoreRequestMsg.LoadExperiment)(object)this)._instType.CompareTo(((Shared.ExperimentStoreRequestMsg.LoadExperiment)(object)obj)._instType) is var num25 && num25 == 0
                                                    ? ((Shared.ExperimentStoreRequestMsg.LoadExperiment)(object)this)._clientId > ((Shared.ExperimentStoreRequestMsg.LoadExperiment)(object)obj)._clientId
                                                        ? 1
                                                        : ((Shared.ExperimentStoreRequestMsg.LoadExperiment)(object)this)._clientId < ((Shared.ExperimentStoreRequestMsg.LoadExperiment)(object)obj)._clientId
                                                            ? -1
                                                            : 0
                                                    : num25
                                        : Tag == 3
                                            ? ((Shared.ExperimentStoreRequestMsg.LoadMeasurements)(object)this)._experimentId > ((Shared.ExperimentStoreRequestMsg.LoadMeasurements)(object)obj)._experimentId
                                                ? 1
                                                : ((Shared.ExperimentStoreRequestMsg.LoadMeasurements)(object)this)._experimentId < ((Shared.ExperimentStoreRequestMsg.LoadMeasurements)(object)obj)._experimentId
                                                    ? -1
                                                    : ((System.IComparable)((object)((Shared.ExperimentStoreRequestMsg.LoadMeasurements)(object)this)._queries)).CompareTo(((Shared.ExperimentStoreRequestMsg.LoadMeasurements)(object)obj)._queries)
                                            : Tag == 4
                                                ? ((Shared.ExperimentStoreRequestMsg.LoadWellImage)(object)this)._experimentId > ((Shared.ExperimentStoreRequestMsg.LoadWellImage)(object)obj)._experimentId
                                                    ? 1
                                                    : ((Shared.ExperimentStoreRequestMsg.LoadWellImage)(object)this)._experimentId < ((Shared.ExperimentStoreRequestMsg.LoadWellImage)(object)obj)._experimentId
                                                        ? -1
                                                        : ((System.IComparable)((Shared.ExperimentStoreRequestMsg.LoadWellImage)(object)this)._query).CompareTo(((Shared.ExperimentStoreRequestMsg.LoadWellImage)(object)obj)._query)
                                                : Tag == 5
                                                    ? ((Shared.ExperimentStoreRequestMsg.CancelExperimentLoad)(object)this)._instType.CompareTo(((Shared.ExperimentStoreRequestMsg.CancelExperimentLoad)(object)obj)._instType)
                                                    : 0
                            : _tag - (obj)._tag
                        : 1;
                }
                else
                {
                    // Null equals null and sorts below any request.
                    return (obj == null)
                        ? 0
                        : -1;
                }
            }
            /// <summary>
            /// Casts and forwards to the typed overload; an object of another type throws
            /// InvalidCastException.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((Shared.ExperimentStoreRequestMsg)obj);
            }
            /// <summary>
            /// Same case-then-field order as the typed overload, but each nested list, instrument
            /// type and query comparison receives comp, so a caller-supplied comparer reaches all
            /// nested values. The integer ids are still compared directly with &gt; and &lt;.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                // The cast fails for objects that are not requests before any comparison starts.
                Shared.ExperimentStoreRequestMsg other = (Shared.ExperimentStoreRequestMsg)obj;
                if (this != (object)null)
                {
                    // A null other makes this request greater; differing tags return their
                    // difference, as in the typed overload.
                    return (Shared.ExperimentStoreRequestMsg)obj != (object)null
                        ? _tag == (other)._tag
                            ? Tag == 0
                                ? ((Shared.ExperimentStoreRequestMsg.DeleteExperiments)(object)this).item.CompareTo(
                                    (object)((Shared.ExperimentStoreRequestMsg.DeleteExperiments)(object)other).item, comp)
                                : Tag == 1
                                    ? ((Shared.ExperimentStoreRequestMsg.TryAutoDeleteExperiments)(object)this).item.CompareTo(
                                        (object)((Shared.ExperimentStoreRequestMsg.TryAutoDeleteExperiments)(object)other).item, comp)
                                    : Tag == 2
                                        ? ((Shared.ExperimentStoreRequestMsg.LoadExperiment)(object)this)._experimentId > ((Shared.ExperimentStoreRequestMsg.LoadExperiment)(object)other)._experimentId
                                            ? 1
                                            : ((Shared.ExperimentStoreRequestMsg.LoadExperiment)(object)this)._experimentId < ((Shared.ExperimentStoreRequestMsg.LoadExperiment)(object)other)._experimentId
                                                ? -1
                                                : ((Shared.ExperimentStoreRequestMsg.LoadExperiment)(object)this)._instType.CompareTo(
                                                    (object)((Shared.ExperimentStoreRequestMsg.LoadExperiment)(object)other)._instType, comp) is var num25 && num25 == 0
                                                    ? ((Shared.ExperimentStoreRequestMsg.LoadExperiment)(object)this)._clientId > ((Shared.ExperimentStoreRequestMsg.LoadExperiment)(object)other)._clientId
                                                        ? 1
                                                        : ((Shared.ExperimentStoreRequestMsg.LoadExperiment)(object)this)._clientId < ((Shared.ExperimentStoreRequestMsg.LoadExperiment)(object)other)._clientId
                                                            ? -1
                                                            : 0
                                                    : num25
                                        : Tag == 3
                                            ? ((Shared.ExperimentStoreRequestMsg.LoadMeasurements)(object)this)._experimentId > ((Shared.ExperimentStoreRequestMsg.LoadMeasurements)(object)other)._experimentId
                                                ? 1
                                                : ((Shared.ExperimentStoreRequestMsg.LoadMeasurements)(object)this)._experimentId < ((Shared.ExperimentStoreRequestMsg.LoadMeasurements)(object)other)._experimentId
                                                    ? -1
                                                    : ((Shared.ExperimentStoreRequestMsg.LoadMeasurements)(object)this)._queries.CompareTo(
                                                        (object)((Shared.ExperimentStoreRequestMsg.LoadMeasurements)(object)other)._queries, comp)
                                            : Tag == 4
                                                ? ((Shared.ExperimentStoreRequestMsg.LoadWellImage)(object)this)._experimentId > ((Shared.ExperimentStoreRequestMsg.LoadWellImage)(object)other)._experimentId
                                                    ? 1
                                                    : ((Shared.ExperimentStoreRequestMsg.LoadWellImage)(object)this)._experimentId < ((Shared.ExperimentStoreRequestMsg.LoadWellImage)(object)other)._experimentId
                                                        ? -1
                                                        : ((Shared.ExperimentStoreRequestMsg.LoadWellImage)(object)this)._query.CompareTo(
                                                            (object)((Shared.ExperimentStoreRequestMsg.LoadWellImage)(object)other)._query, comp)
                                                : Tag == 5
                                                    ? ((Shared.ExperimentStoreRequestMsg.CancelExperimentLoad)(object)this)._instType.CompareTo(
                                                        (object)((Shared.ExperimentStoreRequestMsg.CancelExperimentLoad)(object)other)._instType, comp)
                                                    : 0
                            : _tag - (other)._tag
                        : 1;
                }
                else
                {
                    // A null receiver is equal only to null and otherwise less.
                    return (obj == null)
                        ? 0
                        : -1;
                }
            }
        }
    }
}
