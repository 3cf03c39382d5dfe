/*
 * Holds the value types that describe one conductivity run. ConductivityParameters is a record
 * that bundles an id, an actions value, four actor references and the instrument descriptors.
 * ConductivityWarning, ConductivityResult, ConductivityError and ConductivityMsg are unions of
 * cases, and ConductivityCollectionResult wraps one result. Each type brings its own structural
 * equality and hashing, and all but the parameter record also define an ordering. The outer types
 * pass work down to the inner ones: ConductivityMsg reaches ConductivityResult or
 * ConductivityError, ConductivityResult reaches ConductivityWarning, and that reaches its
 * CuvetteId.yz item. Hashes fold each field into an accumulator with shifts and a fixed constant,
 * and orderings compare case tags before payloads.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using TORRETO.DynamoCore.Calculation;
using TORRETO.DynamoCore.Instrument;
using TORRETO.DynamoCore.Instrument.Control;
using TORRETO.DynamoCore.Instrument.Data;
using TORRETO.DynamoCore.Instrument.Info;
using TORRETO.DynamoCore.Instrument.State;
using Microsoft.FSharp.Core;
using static Akkling.ActorRefs;

namespace TORRETO.DynamoCore.Collection
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class ConductivityTypes
    {
        /// <summary>
        /// Folds the nine fields into one int, starting from 0 and taking elsConstants first and id
        /// last. Each step adds the field's hash to the accumulator shifted left by 6 plus the
        /// accumulator shifted right by 2, then adds the fixed constant. Since the shifts depend on
        /// earlier steps, reordering the lines changes every hash value while leaving equality
        /// untouched.
        /// </summary>
        internal static int HashParameters(IEqualityComparer comp, ConductivityParameters @this, Unit unitVar)
        {
            int hash = 0;
            // With hash = 0 both shift terms are 0, so after this step hash is just the constant
            // plus the hash of the option. An absent (None) option still goes through the generic
            // hash path.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._elsConstants) + ((hash << 6) + (hash >> 2)));
            // _instrumentCapabilities, _instrumentType and _actions are called directly, so each
            // must be non-null, or hashing throws NullReferenceException.
            hash = -1640531527 + (@this._instrumentCapabilities.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (@this._instrumentType.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            // The two actor-reference fields and the calculation reference are hashed through the
            // comparer passed in, so the caller's comparer decides how references contribute.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._state) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._calculation) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._dataPub) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._data) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (@this._actions.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            // id is the only field with an explicit null guard: a null id contributes 0 instead of
            // throwing.
            hash = -1640531527 + ((object.Equals(@this._id, null) ? 0 : @this._id.GetHashCode()) + ((hash << 6) + (hash >> 2)));
            // GetHashCode() and GetHashCode(comp) both end here, so equal records under
            // EqualsParameters must hash alike through these same nine fields.
            return hash;
        }

        internal static bool EqualsParameters(ConductivityParameters @this, ConductivityParameters obj, Unit unitVar) => obj != null && (string.Equals(@this._id, obj._id) && (@this._actions.Equals(obj._actions) && (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this._data, obj._data) && (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this._dataPub, obj._dataPub) && (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this._calculation, obj._calculation) && (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this._state, obj._state) && (@this._instrumentType.Equals(obj._instrumentType) && (@this._instrumentCapabilities.Equals(obj._instrumentCapabilities) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this._elsConstants, obj._elsConstants)))))))));

        /// <summary>
        /// A record passed around as one value: a string id, an InstrumentActions.Actions value,
        /// four typed actor references, the instrument type and capabilities, and optional
        /// ElsConstants. It has equality and hashing but no ordering, so it can be used as a
        /// dictionary key but not sorted.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class ConductivityParameters : IEquatable<ConductivityParameters>, IStructuralEquatable
        {
            /// <summary>
            /// Compared with ordinal string equality, used as the middle of ActorName, and the one
            /// field whose null value hashing tolerates.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string _id;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal InstrumentActions.Actions _actions;

            /// <summary>
            /// Accepts Subscribe&lt;Readings.Reading&gt; messages. It is kept apart from _dataPub,
            /// whose actor takes Readings.Reading values themselves.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<Readings.Reading>> _data;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IActorRef<Readings.Reading> _dataPub;

            /// <summary>
            /// Actor reference typed to CalculationTypes.CalculationMsg; it takes part in equality
            /// and hashing like the other references.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IActorRef<CalculationTypes.CalculationMsg> _calculation;

            /// <summary>
            /// Accepts Subscribe&lt;StateActor.StateUpdate&gt; messages, typed separately from the
            /// data subscription so the two cannot be swapped by mistake.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>> _state;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Types.InstrumentType _instrumentType;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Types.InstrumentCapabilities _instrumentCapabilities;

            /// <summary>
            /// Optional constants: None means the record carries no ElsConstants. Both None and
            /// Some take part in equality and hashing.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpOption<InstrumentConstants.ElsConstants> _elsConstants;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public string id => _id;

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public InstrumentActions.Actions actions => _actions;

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<Readings.Reading>> data => _data;

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public IActorRef<Readings.Reading> dataPub => _dataPub;

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public IActorRef<CalculationTypes.CalculationMsg> calculation => _calculation;

            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>> state => _state;

            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public Types.InstrumentType instrumentType => _instrumentType;

            [CompilationMapping(SourceConstructFlags.Field, 7)]
            public Types.InstrumentCapabilities instrumentCapabilities => _instrumentCapabilities;

            [CompilationMapping(SourceConstructFlags.Field, 8)]
            public FSharpOption<InstrumentConstants.ElsConstants> elsConstants => _elsConstants;

            /// <summary>
            /// Stores each argument as given with no checks. A null actions, instrumentType or
            /// instrumentCapabilities only shows up later, when the record is hashed or compared.
            /// </summary>
            public ConductivityParameters(string id, InstrumentActions.Actions actions, IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<Readings.Reading>> data, IActorRef<Readings.Reading> dataPub, IActorRef<CalculationTypes.CalculationMsg> calculation, IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>> state, Types.InstrumentType instrumentType, Types.InstrumentCapabilities instrumentCapabilities, FSharpOption<InstrumentConstants.ElsConstants> elsConstants)
            {
                this._id = id;
                this._actions = actions;
                this._data = data;
                this._dataPub = dataPub;
                this._calculation = calculation;
                this._state = state;
                this._instrumentType = instrumentType;
                this._instrumentCapabilities = instrumentCapabilities;
                this._elsConstants = elsConstants;
            }

            /// <summary>
            /// Formats the whole record with the %+A structured printer through
            /// PrintFormatToString; the text is for display and logs, not for parsing back.
            /// </summary>
            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ConductivityParameters, string>, Unit, string, string, ConductivityParameters>("%+A")).Invoke(this);

            /// <summary>
            /// Passes the supplied comparer to HashParameters; the parameterless GetHashCode below
            /// supplies the generic equality comparer.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) => this != null ? HashParameters(comp, this, null) : 0;

            public override sealed int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// Accepts any object. A null or non-ConductivityParameters argument yields false
            /// rather than throwing.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this == null)
                    return obj == null;
                ConductivityParameters second = obj as ConductivityParameters;
                // The comparer argument is not forwarded: after the id check EqualsParameters does
                // the field comparison, so this overload agrees with the typed Equals.
                return second != null && (string.Equals(this._id, second._id) && EqualsParameters(this, second, null));
            }

            /// <summary>
            /// Interpolates _id and suffix into the pattern "conductivity-%P()-%P()". For example,
            /// id "c1" with suffix "run" gives "conductivity-c1-run". Records with the same id and
            /// suffix produce the same name whatever their other fields hold.
            /// </summary>
            public string ActorName<TSuffix>(TSuffix suffix) => PrintfModule.PrintFormatToStringThen(new PrintfFormat<string, Unit, string, string, Tuple<string, TSuffix>>("conductivity-%P()-%P()", new object[] { _id, suffix }, null));

            /// <summary>
            /// A null obj reaches EqualsParameters, which returns false for it.
            /// </summary>
            public bool Equals(ConductivityParameters obj) => this != null ? EqualsParameters(this, obj, null) : obj == null;

            /// <summary>
            /// Overrides object.Equals with an as-cast, so null or any other type gives false
            /// before the typed Equals runs.
            /// </summary>
            public override sealed bool Equals(object obj)
            {
                ConductivityParameters conductivityParameters = obj as ConductivityParameters;
                return conductivityParameters != null && Equals(conductivityParameters);
            }
        }

        /// <summary>
        /// A single-case union wrapping one CuvetteId.yz value; the case is created by
        /// NewConductivityTooLowForCuvetteWarning. Tag is fixed at 0, so equality, ordering and
        /// hashing are those of the wrapped item alone.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class ConductivityWarning : IEquatable<ConductivityWarning>, IStructuralEquatable, IComparable<ConductivityWarning>, IComparable, IStructuralComparable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly CuvetteId.yz item;

            /// <summary>
            /// Only public way to build a warning from outside the assembly, since the constructor
            /// below is internal.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static ConductivityWarning NewConductivityTooLowForCuvetteWarning(CuvetteId.yz item) => new ConductivityWarning(item);

            [DebuggerNonUserCode]
            internal ConductivityWarning(CuvetteId.yz item) => this.item = item;

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public CuvetteId.yz Item => this.item;

            /// <summary>
            /// Constant 0 because there is only one case. ConductivityResult and ConductivityMsg
            /// compare payloads without ever branching on it.
            /// </summary>
            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag => 0;

            /// <summary>
            /// Used by the DebuggerDisplay attribute on the class to render the value in debugger
            /// windows.
            /// </summary>
            [SpecialName, DebuggerNonUserCode]
            internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ConductivityWarning, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ConductivityWarning, string>, Unit, string, string, ConductivityWarning>("%+A")).Invoke(this);

            /// <summary>
            /// Orders null before any instance and treats two nulls as equal. Otherwise it uses the
            /// item's structural CompareTo with the generic comparer, so warnings sort exactly as
            /// their items do. The item must be non-null.
            /// </summary>
            public int CompareTo(ConductivityWarning obj) => this == null ? (obj == null ? 0 : -1) : (obj != null ? item.CompareTo((object) obj.item, LanguagePrimitives.GenericComparer) : 1);

            /// <summary>
            /// Casts obj directly, so an argument of another type throws InvalidCastException. A
            /// null argument casts fine and compares as smaller, returning 1.
            /// </summary>
            public int CompareTo(object obj) => CompareTo((ConductivityWarning) obj);

            /// <summary>
            /// Same ordering as the typed CompareTo, but the supplied comparer is passed to the
            /// item's comparison.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) => this == null ? ((ConductivityWarning) obj == null ? 0 : -1) : ((ConductivityWarning) obj != null ? item.CompareTo((object) ((ConductivityWarning) obj).item, comp) : 1);

            /// <summary>
            /// The accumulator starts at 0, so the shift terms vanish and the hash is the constant
            /// plus the item's hash. An item hashing to 10 gives -1640531517.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) => this == null ? 0 : -1640531527 + (item.GetHashCode(comp) + ((0 << 6) + (0 >> 2)));

            public override sealed int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// The is-test makes null or foreign objects return false; matching warnings compare
            /// their items with the supplied comparer.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp) => this == null ? obj == null : obj is ConductivityWarning && item.Equals((object) ((ConductivityWarning) obj).item, comp);

            /// <summary>
            /// Compares items through their plain Equals, without a comparer, and treats a null
            /// argument as unequal.
            /// </summary>
            public bool Equals(ConductivityWarning obj) => this == null ? obj == null : (obj != null && item.Equals(obj.item));

            public override sealed bool Equals(object obj) => obj is ConductivityWarning && Equals((ConductivityWarning) obj);
        }

        /// <summary>
        /// A two-case union for a measured value: Success holds a double, and SuccessWithWarning
        /// holds a double and a ConductivityWarning. Because Tag is 0 for Success and 1 for
        /// SuccessWithWarning, every Success sorts before every SuccessWithWarning whatever the
        /// numbers.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract class ConductivityResult : IEquatable<ConductivityResult>, IStructuralEquatable, IComparable<ConductivityResult>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Creates case 0. The payload double is stored as given, and NaN and infinities are
            /// accepted.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static ConductivityResult NewSuccess(double _result) => new Success(_result);

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsSuccess => this is Success;

            /// <summary>
            /// Creates case 1. The warning must be non-null, because comparison, equality and
            /// hashing call methods on it directly.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static ConductivityResult NewSuccessWithWarning(double _result, ConductivityWarning _warning) => new SuccessWithWarning(_result, _warning);

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsSuccessWithWarning => this is SuccessWithWarning;

            /// <summary>
            /// Derived from the runtime type rather than a stored field: SuccessWithWarning gives
            /// 1, and any other instance gives 0.
            /// </summary>
            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag => this is SuccessWithWarning ? 1 : 0;

            /// <summary>
            /// Used by the DebuggerDisplay attribute that the class and both cases carry.
            /// </summary>
            [SpecialName, DebuggerNonUserCode]
            internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ConductivityResult, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ConductivityResult, string>, Unit, string, string, ConductivityResult>("%+A")).Invoke(this);

            /// <summary>
            /// Null sorts first. Differing tags return their difference, so Success against
            /// SuccessWithWarning returns 0 - 1 = -1. Within a case the doubles are compared, and
            /// for SuccessWithWarning a tie on the value falls through to the warnings.
            /// </summary>
            public int CompareTo(ConductivityResult obj)
            {
                if (this == null)
                    return obj != null ? -1 : 0;
                if (obj == null)
                    return 1;
                int tag = this.Tag;
                int y = obj.Tag;
                if (tag != y)
                    return tag - y;
                if (this is Success)
                {
                    Success success1 = (Success)this;
                    Success success2 = (Success)obj;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    double num1 = success1._result;
                    double num2 = success2._result;
                    // The <, > and == tests settle every ordinary pair. For example, 1.5 against
                    // 2.0 returns -1 here.
                    if (num1 < num2)
                        return -1;
                    if (num1 > num2)
                        return 1;
                    // All three tests fail only when a NaN is involved, and then the generic
                    // comparer decides the order.
                    return num1 == num2 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, num1, num2);
                }
                SuccessWithWarning successWithWarning1 = (SuccessWithWarning)this;
                SuccessWithWarning successWithWarning2 = (SuccessWithWarning)obj;
                IComparer genericComparer1 = LanguagePrimitives.GenericComparer;
                double num3 = successWithWarning1._result;
                double num4 = successWithWarning2._result;
                int num5;
                if (num3 < num4)
                    num5 = -1;
                else if (num3 > num4)
                    num5 = 1;
                else
                    num5 = num3 == num4 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer1, num3, num4);
                // A nonzero value comparison decides the order outright. For example, 3.0 against
                // 2.0 returns 1 without looking at the warnings.
                int num6 = num5;
                if (num6 != 0)
                    return num6;
                IComparer genericComparer2 = LanguagePrimitives.GenericComparer;
                ConductivityWarning warning1 = successWithWarning1._warning;
                ConductivityWarning warning2 = successWithWarning2._warning;
                // Equal values leave the order to ConductivityWarning and hence to the
                // CuvetteId.yz items.
                return warning1.CompareTo((object) warning2, genericComparer2);
            }

            /// <summary>
            /// A direct cast: a non-ConductivityResult argument throws InvalidCastException, and a
            /// null one compares as smaller.
            /// </summary>
            public int CompareTo(object obj) => CompareTo((ConductivityResult) obj);

            /// <summary>
            /// Follows the same steps as the typed CompareTo, but the supplied comparer handles the
            /// NaN cases and is passed on to the warning comparison.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                // The cast runs before the null checks, so an argument of a foreign type throws
                // before anything is compared.
                ConductivityResult result = (ConductivityResult) obj;
                if (this == null)
                    return (ConductivityResult) obj != null ? -1 : 0;
                if ((ConductivityResult) obj == null)
                    return 1;
                int tag = this.Tag;
                int y = result.Tag;
                if (tag != y)
                    return tag - y;
                if (this is Success)
                {
                    Success success1 = (Success)this;
                    Success success2 = (Success)result;
                    double num1 = success1._result;
                    double num2 = success2._result;
                    if (num1 < num2)
                        return -1;
                    if (num1 > num2)
                        return 1;
                    return num1 == num2 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, num1, num2);
                }
                SuccessWithWarning successWithWarning1 = (SuccessWithWarning)this;
                SuccessWithWarning successWithWarning2 = (SuccessWithWarning)result;
                double num3 = successWithWarning1._result;
                double num4 = successWithWarning2._result;
                int num5;
                if (num3 < num4)
                    num5 = -1;
                else if (num3 > num4)
                    num5 = 1;
                else
                    num5 = num3 == num4 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, num3, num4);
                int num6 = num5;
                if (num6 != 0)
                    return num6;
                ConductivityWarning warning1 = successWithWarning1._warning;
                ConductivityWarning warning2 = successWithWarning2._warning;
                return warning1.CompareTo((object) warning2, comp);
            }

            /// <summary>
            /// Success mixes only the value's hash into a zero accumulator. SuccessWithWarning
            /// starts the accumulator at 1, then folds in the warning and then the value.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this == null)
                    return 0;
                if (this is Success)
                {
                    // The shift terms are 0 here, so the hash is the constant plus the comparer's
                    // hash of the double.
                    return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((Success)this)._result) + ((0 << 6) + (0 >> 2)));
                }
                SuccessWithWarning successWithWarning = (SuccessWithWarning)this;
                // Starting at 1 puts (1 << 6) + (1 >> 2) = 64 into the first step, so after it
                // hash = constant + warningHash + 64.
                int hash = 1;
                hash = -1640531527 + (successWithWarning._warning.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, successWithWarning._result) + ((hash << 6) + (hash >> 2)));
                return hash;
            }

            public override sealed int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// Tags must match first. Success values are compared with ==, so under this overload a
            /// NaN value never equals a NaN value, unlike the typed Equals below.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this == null)
                    return obj == null;
                ConductivityResult conductivityResult = obj as ConductivityResult;
                if (conductivityResult == null)
                    return false;
                int tag1 = this.Tag;
                int tag2 = conductivityResult.Tag;
                if (tag1 != tag2)
                    return false;
                if (this is Success)
                {
                    Success success1 = (Success)this;
                    Success success2 = (Success)conductivityResult;
                    return success1._result == success2._result;
                }
                SuccessWithWarning successWithWarning1 = (SuccessWithWarning)this;
                SuccessWithWarning successWithWarning2 = (SuccessWithWarning)conductivityResult;
                // SuccessWithWarning needs an exactly equal value before its warnings are compared
                // with the supplied comparer.
                if (successWithWarning1._result != successWithWarning2._result)
                    return false;
                ConductivityWarning warning1 = successWithWarning1._warning;
                ConductivityWarning warning2 = successWithWarning2._warning;
                return warning1.Equals((object) warning2, comp);
            }

            /// <summary>
            /// Same tag-then-payload steps as the comparer overload, but two NaN values count as
            /// equal. That keeps x.Equals(x) true when the value is NaN.
            /// </summary>
            public bool Equals(ConductivityResult obj)
            {
                if (this == null)
                    return obj == null;
                if (obj == null)
                    return false;
                int tag1 = this.Tag;
                int tag2 = obj.Tag;
                if (tag1 != tag2)
                    return false;
                if (this is Success)
                {
                    Success success1 = (Success)this;
                    Success success2 = (Success)obj;
                    return success1._result == success2._result || (double.IsNaN(success1._result) && double.IsNaN(success2._result));
                }
                SuccessWithWarning successWithWarning1 = (SuccessWithWarning)this;
                SuccessWithWarning successWithWarning2 = (SuccessWithWarning)obj;
                // Returns false only when the values differ and are not both NaN; otherwise the
                // warnings decide through their typed Equals.
                if (successWithWarning1._result != successWithWarning2._result && !(double.IsNaN(successWithWarning1._result) && double.IsNaN(successWithWarning2._result)))
                    return false;
                ConductivityWarning warning = successWithWarning1._warning;
                return warning.Equals(successWithWarning2._warning);
            }

            public override sealed bool Equals(object obj)
            {
                ConductivityResult conductivityResult = obj as ConductivityResult;
                return conductivityResult != null && Equals(conductivityResult);
            }

            /// <summary>
            /// Internal, so no type outside the assembly can add a case by deriving from
            /// ConductivityResult.
            /// </summary>
            [DebuggerNonUserCode]
            internal ConductivityResult()
            {
            }

            /// <summary>
            /// Case 0. Tag recognises it by its runtime type, so it needs no stored tag field.
            /// </summary>
            [Serializable, DebuggerTypeProxy(typeof (ConductivityResult.SuccessDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
            [SpecialName]
            public class Success : ConductivityResult
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly double _result;

                [DebuggerNonUserCode]
                internal Success(double _result) : base()
                {
                    this._result = _result;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                public double result => _result;
            }

            /// <summary>
            /// Case 1: a value together with the warning that was raised with it. Both fields are
            /// readonly and set only by the internal constructor.
            /// </summary>
            [Serializable, DebuggerTypeProxy(typeof (ConductivityResult.SuccessWithWarningDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
            [SpecialName]
            public class SuccessWithWarning : ConductivityResult
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly double _result;
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly ConductivityWarning _warning;

                [DebuggerNonUserCode]
                internal SuccessWithWarning(double _result, ConductivityWarning _warning) : base()
                {
                    this._result = _result;
                    this._warning = _warning;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                public double result => _result;

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                public ConductivityWarning warning => _warning;
            }

            /// <summary>
            /// Debugger proxy named by Success's DebuggerTypeProxy attribute. It shows the hidden
            /// _result as a "result" row.
            /// </summary>
            [SpecialName]
            internal class SuccessDebugView
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal ConductivityResult.Success _obj;

                [DebuggerNonUserCode]
                public SuccessDebugView(ConductivityResult.Success obj) => _obj = obj;

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                public double result => _obj._result;
            }

            /// <summary>
            /// Debugger proxy for SuccessWithWarning that shows both hidden fields as rows.
            /// </summary>
            [SpecialName]
            internal class SuccessWithWarningDebugView
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal ConductivityResult.SuccessWithWarning _obj;

                [DebuggerNonUserCode]
                public SuccessWithWarningDebugView(ConductivityResult.SuccessWithWarning obj) => _obj = obj;

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                public double result => _obj._result;

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                public ConductivityWarning warning => _obj._warning;
            }
        }

        /// <summary>
        /// A six-case union of failure reasons. Cases 0 to 3 and case 5 carry no data, and their
        /// static properties always return one shared instance each. Case 4, WorkflowError, is a
        /// subclass that carries a message string. The stored _tag drives equality, ordering and
        /// hashing.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public class ConductivityError : IEquatable<ConductivityError>, IStructuralEquatable, IComparable<ConductivityError>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Set once by the constructor; the Is... properties and Tag read this field rather
            /// than testing the runtime type.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly int _tag;
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal static readonly ConductivityError _unique_Cancelled = new ConductivityError(0);
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal static readonly ConductivityError _unique_StateSetError = new ConductivityError(1);
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal static readonly ConductivityError _unique_StateChangedError = new ConductivityError(2);
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal static readonly ConductivityError _unique_DoorOpen = new ConductivityError(3);
            /// <summary>
            /// There is no singleton for tag 4, because NewWorkflowError builds a new WorkflowError
            /// for each message and passes 4 to the base constructor.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal static readonly ConductivityError _unique_LockoutFailed = new ConductivityError(5);

            [DebuggerNonUserCode]
            internal ConductivityError(int _tag) => this._tag = _tag;

            /// <summary>
            /// Returns the shared instance, so reference equality with another Cancelled also
            /// holds.
            /// </summary>
            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static ConductivityError Cancelled
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get => ConductivityError._unique_Cancelled;
            }

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsCancelled => this.Tag == 0;

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static ConductivityError StateSetError
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get => ConductivityError._unique_StateSetError;
            }

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsStateSetError => this.Tag == 1;

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static ConductivityError StateChangedError
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get => ConductivityError._unique_StateChangedError;
            }

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsStateChangedError => this.Tag == 2;

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static ConductivityError DoorOpen
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
                get => ConductivityError._unique_DoorOpen;
            }

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsDoorOpen => this.Tag == 3;

            /// <summary>
            /// Allocates a new WorkflowError on each call. A null message is allowed: hashing maps
            /// it to 0, ordinal comparison sorts it first, and two null messages are equal.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            public static ConductivityError NewWorkflowError(string item) => new WorkflowError(item);

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsWorkflowError => this.Tag == 4;

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static ConductivityError LockoutFailed
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
                get => ConductivityError._unique_LockoutFailed;
            }

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsLockoutFailed => this.Tag == 5;

            /// <summary>
            /// Reads the stored tag. The values are 0 Cancelled, 1 StateSetError, 2
            /// StateChangedError, 3 DoorOpen, 4 WorkflowError and 5 LockoutFailed.
            /// </summary>
            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag => this._tag;

            [SpecialName, DebuggerNonUserCode]
            internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ConductivityError, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ConductivityError, string>, Unit, string, string, ConductivityError>("%+A")).Invoke(this);

            /// <summary>
            /// Compares the tag difference first, so Cancelled against LockoutFailed returns 0 - 5
            /// = -5. Among equal tags only WorkflowError looks further, comparing messages with
            /// string.CompareOrdinal, so "B" sorts before "a".
            /// </summary>
            public int CompareTo(ConductivityError obj)
            {
                if (this == null)
                    return obj != null ? -1 : 0;
                if (obj == null)
                    return 1;
                int num = this._tag;
                int tag = obj._tag;
                if (num != tag)
                    return num - tag;
                if (this.Tag == 4)
                {
                    WorkflowError workflowError1 = (WorkflowError)this;
                    WorkflowError workflowError2 = (WorkflowError)obj;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    string str1 = workflowError1.item;
                    string str2 = workflowError2.item;
                    return string.CompareOrdinal(str1, str2);
                }
                // Cases without data and with equal tags are the same reason, so they compare as
                // equal.
                return 0;
            }

            public int CompareTo(object obj) => CompareTo((ConductivityError) obj);

            /// <summary>
            /// Gives the same ordering as the typed CompareTo. The cast happens first, so a
            /// non-ConductivityError argument throws InvalidCastException.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                ConductivityError conductivityError = (ConductivityError) obj;
                if (this == null)
                    return (ConductivityError) obj == null ? 0 : -1;
                if ((ConductivityError) obj == null)
                    return 1;
                int num = this._tag;
                int tag = conductivityError._tag;
                if (num != tag)
                    return num - tag;
                if (this.Tag != 4)
                    return 0;
                WorkflowError workflowError1 = (WorkflowError)this;
                WorkflowError workflowError2 = (WorkflowError)conductivityError;
                string str1 = workflowError1.item;
                string str2 = workflowError2.item;
                return string.CompareOrdinal(str1, str2);
            }

            /// <summary>
            /// Cases without data hash to their tag, so DoorOpen gives 3 and LockoutFailed gives 5.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this == null)
                    return 0;
                if (this.Tag != 4)
                    return this._tag;
                WorkflowError workflowError = (WorkflowError)this;
                // (4 << 6) + (4 >> 2) = 257, so a WorkflowError hashes to the constant plus its
                // message hash plus 257, with a null message counting as 0.
                return -1640531527 + ((object.Equals(workflowError.item, null) ? 0 : workflowError.item.GetHashCode()) + ((4 << 6) + (4 >> 2)));
            }

            public override sealed int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// Equal tags settle the cases without data. A WorkflowError also needs messages that
            /// are equal by ordinal comparison.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this == null)
                    return obj == null;
                ConductivityError conductivityError = obj as ConductivityError;
                if (conductivityError == null)
                    return false;
                int num = this._tag;
                int tag = conductivityError._tag;
                if (num != tag)
                    return false;
                if (this.Tag != 4)
                    return true;
                WorkflowError workflowError1 = (WorkflowError)this;
                WorkflowError workflowError2 = (WorkflowError)conductivityError;
                string item1 = workflowError1.item;
                string item2 = workflowError2.item;
                return string.Equals(item1, item2);
            }

            /// <summary>
            /// Typed form of the same rule: tag first, then ordinal message equality for
            /// WorkflowError only.
            /// </summary>
            public bool Equals(ConductivityError obj)
            {
                if (this == null)
                    return obj == null;
                if (obj == null)
                    return false;
                int num = this._tag;
                int tag = obj._tag;
                if (num != tag)
                    return false;
                if (this.Tag != 4)
                    return true;
                WorkflowError workflowError1 = (WorkflowError)this;
                WorkflowError workflowError2 = (WorkflowError)obj;
                string item1 = workflowError1.item;
                string item2 = workflowError2.item;
                return string.Equals(item1, item2);
            }

            public override sealed bool Equals(object obj)
            {
                ConductivityError conductivityError = obj as ConductivityError;
                return conductivityError != null && Equals(conductivityError);
            }

            /// <summary>
            /// Case 4. The base constructor receives 4 so that the shared tag-based logic applies
            /// to it.
            /// </summary>
            [Serializable, DebuggerTypeProxy(typeof (ConductivityError.WorkflowErrorDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
            [SpecialName]
            public class WorkflowError : ConductivityError
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly string item;

                [DebuggerNonUserCode]
                internal WorkflowError(string item) : base(4)
                {
                    this.item = item;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                public string Item => item;
            }

            /// <summary>
            /// Debugger proxy that shows a WorkflowError's message as an "Item" row.
            /// </summary>
            [SpecialName]
            internal class WorkflowErrorDebugView
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal ConductivityError.WorkflowError _obj;

                [DebuggerNonUserCode]
                public WorkflowErrorDebugView(ConductivityError.WorkflowError obj) => _obj = obj;

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                public string Item => _obj.item;
            }
        }

        /// <summary>
        /// A five-case union of progress messages. SettingInstrumentParameters (0),
        /// CollectingConductivity (1) and FinishedConductivity (3) are shared instances.
        /// GotConductivity (2) carries a ConductivityResult, and Failure (4) carries a
        /// ConductivityError. The tag numbers fix the order in which messages sort by case.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public class ConductivityMsg : IEquatable<ConductivityMsg>, IStructuralEquatable, IComparable<ConductivityMsg>, IComparable, IStructuralComparable
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly int _tag;
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal static readonly ConductivityMsg _unique_SettingInstrumentParameters = new ConductivityMsg(0);
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal static readonly ConductivityMsg _unique_CollectingConductivity = new ConductivityMsg(1);
            /// <summary>
            /// There is no singleton for tag 2, because GotConductivity wraps a value;
            /// FinishedConductivity keeps tag 3 after it.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal static readonly ConductivityMsg _unique_FinishedConductivity = new ConductivityMsg(3);

            [DebuggerNonUserCode]
            internal ConductivityMsg(int _tag) => this._tag = _tag;

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static ConductivityMsg SettingInstrumentParameters
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get => ConductivityMsg._unique_SettingInstrumentParameters;
            }

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsSettingInstrumentParameters => this.Tag == 0;

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static ConductivityMsg CollectingConductivity
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get => ConductivityMsg._unique_CollectingConductivity;
            }

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsCollectingConductivity => this.Tag == 1;

            /// <summary>
            /// The item must be non-null, because equality, ordering and hashing call methods on it
            /// directly.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            public static ConductivityMsg NewGotConductivity(ConductivityResult item) => new GotConductivity(item);

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsGotConductivity => this.Tag == 2;

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static ConductivityMsg FinishedConductivity
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
                get => ConductivityMsg._unique_FinishedConductivity;
            }

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsFinishedConductivity => this.Tag == 3;

            /// <summary>
            /// Wraps one ConductivityError with tag 4; like GotConductivity, a new instance is made
            /// on each call.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            public static ConductivityMsg NewFailure(ConductivityError item) => new Failure(item);

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsFailure => this.Tag == 4;

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag => this._tag;

            [SpecialName, DebuggerNonUserCode]
            internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ConductivityMsg, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ConductivityMsg, string>, Unit, string, string, ConductivityMsg>("%+A")).Invoke(this);

            /// <summary>
            /// Once tags agree, the cases without data compare equal. GotConductivity uses
            /// ConductivityResult.CompareTo and Failure uses ConductivityError.CompareTo, each
            /// given the generic comparer. Across cases a Failure sorts after FinishedConductivity,
            /// since 4 - 3 = 1.
            /// </summary>
            public int CompareTo(ConductivityMsg obj)
            {
                if (this == null)
                    return obj != null ? -1 : 0;
                if (obj == null)
                    return 1;
                int num = this._tag;
                int tag = obj._tag;
                if (num != tag)
                    return num - tag;
                switch (this.Tag)
                {
                    case 0:
                    case 1:
                    case 3:
                        return 0;
                    case 2:
                        ConductivityMsg.GotConductivity gotConductivity1 = (ConductivityMsg.GotConductivity) this;
                        ConductivityMsg.GotConductivity gotConductivity2 = (ConductivityMsg.GotConductivity) obj;
                        IComparer genericComparer1 = LanguagePrimitives.GenericComparer;
                        ConductivityResult conductivityResult1 = gotConductivity1.item;
                        ConductivityResult conductivityResult2 = gotConductivity2.item;
                        return conductivityResult1.CompareTo((object) conductivityResult2, genericComparer1);
                    case 4:
                        ConductivityMsg.Failure failure1 = (ConductivityMsg.Failure) this;
                        ConductivityMsg.Failure failure2 = (ConductivityMsg.Failure) obj;
                        IComparer genericComparer2 = LanguagePrimitives.GenericComparer;
                        ConductivityError conductivityError1 = failure1.item;
                        ConductivityError conductivityError2 = failure2.item;
                        return conductivityError1.CompareTo((object) conductivityError2, genericComparer2);
                    // Reached only for a tag outside 0 to 4, which no factory or shared instance
                    // here produces.
                    default:
                        return 0;
                }
            }

            public int CompareTo(object obj) => CompareTo((ConductivityMsg) obj);

            /// <summary>
            /// Same case order as the typed CompareTo, but the supplied comparer goes to the
            /// payload comparison. The cast runs first, so a foreign argument throws
            /// InvalidCastException.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                ConductivityMsg conductivityMsg = (ConductivityMsg) obj;
                if (this == null)
                    return (ConductivityMsg) obj == null ? 0 : -1;
                if ((ConductivityMsg) obj == null)
                    return 1;
                int num = this._tag;
                int tag = conductivityMsg._tag;
                if (num != tag)
                    return num - tag;
                switch (this.Tag)
                {
                    case 0:
                    case 1:
                    case 3:
                        return 0;
                    case 2:
                        ConductivityMsg.GotConductivity gotConductivity1 = (ConductivityMsg.GotConductivity) this;
                        ConductivityMsg.GotConductivity gotConductivity2 = (ConductivityMsg.GotConductivity) conductivityMsg;
                        ConductivityResult conductivityResult1 = gotConductivity1.item;
                        ConductivityResult conductivityResult2 = gotConductivity2.item;
                        return conductivityResult1.CompareTo((object) conductivityResult2, comp);
                    case 4:
                        ConductivityMsg.Failure failure1 = (ConductivityMsg.Failure) this;
                        ConductivityMsg.Failure failure2 = (ConductivityMsg.Failure) conductivityMsg;
                        ConductivityError conductivityError1 = failure1.item;
                        ConductivityError conductivityError2 = failure2.item;
                        return conductivityError1.CompareTo((object) conductivityError2, comp);
                    default:
                        return 0;
                }
            }

            /// <summary>
            /// Cases without data hash to their tag (0, 1 or 3). Cases that carry data add their
            /// payload's hash and a tag-based offset to the constant.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this == null)
                    return 0;
                switch (this.Tag)
                {
                    case 0:
                    case 1:
                    case 3:
                        return this._tag;
                    case 2:
                        // (2 << 6) + (2 >> 2) = 128, so GotConductivity hashes to the constant
                        // plus the result's hash plus 128.
                        return -1640531527 + (((ConductivityMsg.GotConductivity) this).item.GetHashCode(comp) + ((2 << 6) + (2 >> 2)));
                    case 4:
                        // Adds 257. For example, a Failure wrapping DoorOpen, whose hash is 3,
                        // gives -1640531527 + 3 + 257 = -1640531267.
                        return -1640531527 + (((ConductivityMsg.Failure) this).item.GetHashCode(comp) + ((4 << 6) + (4 >> 2)));
                    default:
                        return this._tag;
                }
            }

            public override sealed int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// Passes the comparer to the payload's Equals(object, comp). So a GotConductivity
            /// holding a NaN Success is unequal to an identical one here but equal under the typed
            /// Equals.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this == null)
                    return obj == null;
                ConductivityMsg conductivityMsg = obj as ConductivityMsg;
                if (conductivityMsg == null)
                    return false;
                int num = this._tag;
                int tag = conductivityMsg._tag;
                if (num != tag)
                    return false;
                switch (this.Tag)
                {
                    case 0:
                    case 1:
                    case 3:
                        return true;
                    case 2:
                        ConductivityMsg.GotConductivity gotConductivity1 = (ConductivityMsg.GotConductivity) this;
                        ConductivityMsg.GotConductivity gotConductivity2 = (ConductivityMsg.GotConductivity) conductivityMsg;
                        ConductivityResult conductivityResult1 = gotConductivity1.item;
                        ConductivityResult conductivityResult2 = gotConductivity2.item;
                        return conductivityResult1.Equals((object) conductivityResult2, comp);
                    case 4:
                        ConductivityMsg.Failure failure1 = (ConductivityMsg.Failure) this;
                        ConductivityMsg.Failure failure2 = (ConductivityMsg.Failure) conductivityMsg;
                        ConductivityError conductivityError1 = failure1.item;
                        ConductivityError conductivityError2 = failure2.item;
                        return conductivityError1.Equals((object) conductivityError2, comp);
                    default:
                        return true;
                }
            }

            /// <summary>
            /// Uses the payloads' typed Equals, so NaN values inside GotConductivity count as equal
            /// here.
            /// </summary>
            public bool Equals(ConductivityMsg obj)
            {
                if (this == null)
                    return obj == null;
                if (obj == null)
                    return false;
                int num = this._tag;
                int tag = obj._tag;
                if (num != tag)
                    return false;
                switch (this.Tag)
                {
                    case 0:
                    case 1:
                    case 3:
                        return true;
                    case 2:
                        ConductivityMsg.GotConductivity gotConductivity1 = (ConductivityMsg.GotConductivity) this;
                        ConductivityMsg.GotConductivity gotConductivity2 = (ConductivityMsg.GotConductivity) obj;
                        return gotConductivity1.item.Equals(gotConductivity2.item);
                    case 4:
                        ConductivityMsg.Failure failure1 = (ConductivityMsg.Failure) this;
                        ConductivityMsg.Failure failure2 = (ConductivityMsg.Failure) obj;
                        return failure1.item.Equals(failure2.item);
                    default:
                        return true;
                }
            }

            public override sealed bool Equals(object obj)
            {
                ConductivityMsg conductivityMsg = obj as ConductivityMsg;
                return conductivityMsg != null && Equals(conductivityMsg);
            }

            /// <summary>
            /// Case 2, holding the ConductivityResult that the message carries.
            /// </summary>
            [Serializable, DebuggerTypeProxy(typeof (ConductivityMsg.GotConductivityDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
            [SpecialName]
            public class GotConductivity : ConductivityMsg
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly ConductivityResult item;

                [DebuggerNonUserCode]
                internal GotConductivity(ConductivityResult item) : base(2)
                {
                    this.item = item;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                public ConductivityResult Item => item;
            }

            /// <summary>
            /// Case 4, holding the ConductivityError that ended the run.
            /// </summary>
            [Serializable, DebuggerTypeProxy(typeof (ConductivityMsg.FailureDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
            [SpecialName]
            public class Failure : ConductivityMsg
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly ConductivityError item;

                [DebuggerNonUserCode]
                internal Failure(ConductivityError item) : base(4)
                {
                    this.item = item;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                public ConductivityError Item => item;
            }

            [SpecialName]
            internal class GotConductivityDebugView
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal ConductivityMsg.GotConductivity _obj;

                [DebuggerNonUserCode]
                public GotConductivityDebugView(ConductivityMsg.GotConductivity obj) => _obj = obj;

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                public ConductivityResult Item => _obj.item;
            }

            [SpecialName]
            internal class FailureDebugView
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal ConductivityMsg.Failure _obj;

                [DebuggerNonUserCode]
                public FailureDebugView(ConductivityMsg.Failure obj) => _obj = obj;

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                public ConductivityError Item => _obj.item;
            }
        }

        /// <summary>
        /// A single-field record wrapping one ConductivityResult. Comparison, equality and hashing
        /// all go straight to that result, so _data must be non-null for them.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class ConductivityCollectionResult : IEquatable<ConductivityCollectionResult>, IStructuralEquatable, IComparable<ConductivityCollectionResult>, IComparable, IStructuralComparable
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal ConductivityResult _data;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public ConductivityResult data => _data;

            /// <summary>
            /// Stores the result as given with no null check.
            /// </summary>
            public ConductivityCollectionResult(ConductivityResult data) => _data = data;

            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ConductivityCollectionResult, string>, Unit, string, string, ConductivityCollectionResult>("%+A")).Invoke(this);

            /// <summary>
            /// Null sorts first. Otherwise result order applies: a wrapper of Success 1.0 precedes
            /// one of Success 2.0, and any Success wrapper precedes any SuccessWithWarning wrapper.
            /// </summary>
            public int CompareTo(ConductivityCollectionResult obj) => this == null ? (obj == null ? 0 : -1) : (obj != null ? _data.CompareTo((object) obj._data, LanguagePrimitives.GenericComparer) : 1);

            public int CompareTo(object obj) => CompareTo((ConductivityCollectionResult) obj);

            /// <summary>
            /// Same as the typed CompareTo, with the supplied comparer passed to the result; a
            /// foreign argument throws InvalidCastException at the cast.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) => this == null ? ((ConductivityCollectionResult) obj == null ? 0 : -1) : ((ConductivityCollectionResult) obj != null ? _data.CompareTo((object) ((ConductivityCollectionResult) obj)._data, comp) : 1);

            /// <summary>
            /// The accumulator is zero, so the hash is the constant plus the result's hash. A
            /// Success wrapper therefore gives the constant plus (the constant plus the value's
            /// hash).
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) => this == null ? 0 : -1640531527 + (_data.GetHashCode(comp) + ((0 << 6) + (0 >> 2)));

            public override sealed int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// The comparer overload inherits ConductivityResult's == comparison, so wrappers of
            /// NaN values are unequal here.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp) => this == null ? obj == null : obj is ConductivityCollectionResult && _data.Equals((object) ((ConductivityCollectionResult) obj)._data, comp);

            /// <summary>
            /// The typed overload inherits the NaN-equal rule, so a wrapper of a NaN Success equals
            /// an identical one.
            /// </summary>
            public bool Equals(ConductivityCollectionResult obj) => this == null ? obj == null : (obj != null && _data.Equals(obj._data));

            public override sealed bool Equals(object obj) => obj is ConductivityCollectionResult && Equals((ConductivityCollectionResult) obj);
        }
    }
}
