/*
 * Defines a set of small function objects that turn a list of doubles into an optional statistic,
 * and the two-case ReportTable union that holds either a SingleResultTable or a
 * MultipleResultsTable. Each statistic (mean, standard deviation, percent standard deviation,
 * minimum and maximum) has three classes. An ...OfList class calls the matching Private routine
 * and passes its option result through a stored option-to-option function. A ...MapOption class
 * lifts a double function over an option, and a ...StripUnits singleton applies stripUnits to a
 * double. The types fit so that an OfList can hold a MapOption that holds a StripUnits instance,
 * giving list, then statistic, then unit-free value, while None stays None. ReportTable supplies
 * case tests, printf-based text, and structural equality and hashing over whichever item it wraps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using static Microsoft.FSharp.Core.LanguagePrimitives.HashCompare;
using static Microsoft.FSharp.Core.OptionModule;
using static Microsoft.FSharp.Core.Operators;
using static TORRETO.Dynamo.ReportGenerator.ReportTypes;
using static TORRETO.FsUtilities.MeasurementUnits;

namespace TORRETO.Dynamo.ReportGenerator
{
    public static partial class ReportTypes
    {
        /// <summary>
        /// Predicate closure over Range: it captures an integer when built and, on each call,
        /// reports whether the Range's aac field equals it, so it can be handed to F# list
        /// functions that take a Range-to-bool function.
        /// </summary>
        [Serializable]
        internal sealed class RangeMatchesIndex : FSharpFunc<Range, bool>
        {
            /// <summary>
            /// The captured integer; it is public and not readonly, so changing it after
            /// construction changes the answers of later Invoke calls.
            /// </summary>
            public int i;

            [DebuggerNonUserCode]
            internal RangeMatchesIndex(int i)
            {
                this.i = i;
            }

            public override bool Invoke(Range range)
            {
                // Plain integer equality; for example, with i = 3 a Range whose aac is 3 gives
                // true and any other aac gives false.
                return range.aac == i;
            }
        }

        /// <summary>
        /// Stateless double-to-double function for the mean chain; because it holds nothing, one
        /// shared instance is made in the static constructor and reused.
        /// </summary>
        [Serializable]
        internal sealed class MeanStripUnits : FSharpFunc<double, double>
        {
            /// <summary>
            /// The one shared instance, assigned once by the static constructor before any code can
            /// read it.
            /// </summary>
            internal static readonly MeanStripUnits Instance;

            [DebuggerNonUserCode]
            internal MeanStripUnits()
            {
            }

            public override double Invoke(double value)
            {
                // The value goes straight through stripUnits and nothing else is done to it.
                return stripUnits(value);
            }

            [DebuggerNonUserCode]
            static MeanStripUnits()
            {
                Instance = new MeanStripUnits();
            }
        }

        /// <summary>
        /// Lifts the stored double function over an optional double, so a missing mean stays
        /// missing and a present one is transformed.
        /// </summary>
        [Serializable]
        internal sealed class MeanMapOption : FSharpFunc<FSharpOption<double>, FSharpOption<double>>
        {
            /// <summary>
            /// Double function applied inside the option; it is hidden from debugger views.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<double, double> mapping;

            [DebuggerNonUserCode]
            internal MeanMapOption(FSharpFunc<double, double> mapping)
            {
                this.mapping = mapping;
            }

            public override FSharpOption<double> Invoke(FSharpOption<double> option)
            {
                // Map leaves None as None without calling mapping and turns Some v into
                // Some(mapping v); for example, Some 2.5 with a mapping that returns its input
                // gives Some 2.5.
                return Map(mapping, option);
            }
        }

        /// <summary>
        /// Takes a list of doubles, asks Private.mean for an optional result, then hands that
        /// option to func2. The final value is whatever func2 returns, so func2 decides how a
        /// present or missing mean is post-processed.
        /// </summary>
        [Serializable]
        internal sealed class MeanOfList : FSharpFunc<FSharpList<double>, FSharpOption<double>>
        {
            /// <summary>
            /// Option-to-option step run after the mean; MeanMapOption has exactly this function
            /// type.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<double>, FSharpOption<double>> func2;

            [DebuggerNonUserCode]
            internal MeanOfList(FSharpFunc<FSharpOption<double>, FSharpOption<double>> func2)
            {
                this.func2 = func2;
            }

            public override FSharpOption<double> Invoke(FSharpList<double> x)
            {
                // Private.mean runs first and its option reaches func2 unchanged; how an empty
                // list is treated is decided inside Private.mean, which yields an option rather
                // than a bare double.
                return func2.Invoke(Private.mean(x));
            }
        }

        /// <summary>
        /// Same behaviour as MeanStripUnits, kept as a separate singleton for the standard
        /// deviation chain.
        /// </summary>
        [Serializable]
        internal sealed class StddevStripUnits : FSharpFunc<double, double>
        {
            /// <summary>
            /// Shared instance created once by the static constructor.
            /// </summary>
            internal static readonly StddevStripUnits Instance;

            [DebuggerNonUserCode]
            internal StddevStripUnits()
            {
            }

            public override double Invoke(double value)
            {
                return stripUnits(value);
            }

            [DebuggerNonUserCode]
            static StddevStripUnits()
            {
                Instance = new StddevStripUnits();
            }
        }

        /// <summary>
        /// Behaves exactly like MeanMapOption: None passes through untouched, and Some v becomes
        /// Some of the mapped v.
        /// </summary>
        [Serializable]
        internal sealed class StddevMapOption : FSharpFunc<FSharpOption<double>, FSharpOption<double>>
        {
            /// <summary>
            /// Double function applied to the standard deviation when one is present.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<double, double> mapping;

            [DebuggerNonUserCode]
            internal StddevMapOption(FSharpFunc<double, double> mapping)
            {
                this.mapping = mapping;
            }

            public override FSharpOption<double> Invoke(FSharpOption<double> option)
            {
                return Map(mapping, option);
            }
        }

        /// <summary>
        /// Same flow as MeanOfList, with Private.stddev as the statistic that produces the option.
        /// </summary>
        [Serializable]
        internal sealed class StddevOfList : FSharpFunc<FSharpList<double>, FSharpOption<double>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<double>, FSharpOption<double>> func2;

            [DebuggerNonUserCode]
            internal StddevOfList(FSharpFunc<FSharpOption<double>, FSharpOption<double>> func2)
            {
                this.func2 = func2;
            }

            public override FSharpOption<double> Invoke(FSharpList<double> x)
            {
                // Private.stddev decides when no result exists; func2 then receives either None or
                // Some of the deviation.
                return func2.Invoke(Private.stddev(x));
            }
        }

        /// <summary>
        /// Singleton applying stripUnits for the percent standard deviation chain; it has no state
        /// of its own.
        /// </summary>
        [Serializable]
        internal sealed class PctStddevStripUnits : FSharpFunc<double, double>
        {
            /// <summary>
            /// Shared instance created once by the static constructor.
            /// </summary>
            internal static readonly PctStddevStripUnits Instance;

            [DebuggerNonUserCode]
            internal PctStddevStripUnits()
            {
            }

            public override double Invoke(double value)
            {
                return stripUnits(value);
            }

            [DebuggerNonUserCode]
            static PctStddevStripUnits()
            {
                Instance = new PctStddevStripUnits();
            }
        }

        /// <summary>
        /// Option lifter for the percent standard deviation; a missing value stays missing.
        /// </summary>
        [Serializable]
        internal sealed class PctStddevMapOption : FSharpFunc<FSharpOption<double>, FSharpOption<double>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<double, double> mapping;

            [DebuggerNonUserCode]
            internal PctStddevMapOption(FSharpFunc<double, double> mapping)
            {
                this.mapping = mapping;
            }

            public override FSharpOption<double> Invoke(FSharpOption<double> option)
            {
                return Map(mapping, option);
            }
        }

        /// <summary>
        /// Same flow as MeanOfList, with Private.pct_stddev computing the statistic.
        /// </summary>
        [Serializable]
        internal sealed class PctStddevOfList : FSharpFunc<FSharpList<double>, FSharpOption<double>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<double>, FSharpOption<double>> func2;

            [DebuggerNonUserCode]
            internal PctStddevOfList(FSharpFunc<FSharpOption<double>, FSharpOption<double>> func2)
            {
                this.func2 = func2;
            }

            public override FSharpOption<double> Invoke(FSharpList<double> x)
            {
                // The option from Private.pct_stddev goes to func2 as is; this class adds no
                // checks of its own.
                return func2.Invoke(Private.pct_stddev(x));
            }
        }

        /// <summary>
        /// Singleton applying stripUnits for the minimum chain.
        /// </summary>
        [Serializable]
        internal sealed class MinStripUnits : FSharpFunc<double, double>
        {
            internal static readonly MinStripUnits Instance;

            [DebuggerNonUserCode]
            internal MinStripUnits()
            {
            }

            public override double Invoke(double value)
            {
                return stripUnits(value);
            }

            [DebuggerNonUserCode]
            static MinStripUnits()
            {
                Instance = new MinStripUnits();
            }
        }

        /// <summary>
        /// Option lifter for the minimum; mapping runs only when a minimum is present.
        /// </summary>
        [Serializable]
        internal sealed class MinMapOption : FSharpFunc<FSharpOption<double>, FSharpOption<double>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<double, double> mapping;

            [DebuggerNonUserCode]
            internal MinMapOption(FSharpFunc<double, double> mapping)
            {
                this.mapping = mapping;
            }

            public override FSharpOption<double> Invoke(FSharpOption<double> option)
            {
                return Map(mapping, option);
            }
        }

        /// <summary>
        /// Same flow as MeanOfList, with Private.min computing the smallest value as an option.
        /// </summary>
        [Serializable]
        internal sealed class MinOfList : FSharpFunc<FSharpList<double>, FSharpOption<double>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<double>, FSharpOption<double>> func2;

            [DebuggerNonUserCode]
            internal MinOfList(FSharpFunc<FSharpOption<double>, FSharpOption<double>> func2)
            {
                this.func2 = func2;
            }

            public override FSharpOption<double> Invoke(FSharpList<double> x)
            {
                // Private.min yields the option, so an input with no minimum reaches func2 as None
                // rather than raising here.
                return func2.Invoke(Private.min(x));
            }
        }

        /// <summary>
        /// Singleton applying stripUnits for the maximum chain.
        /// </summary>
        [Serializable]
        internal sealed class MaxStripUnits : FSharpFunc<double, double>
        {
            internal static readonly MaxStripUnits Instance;

            [DebuggerNonUserCode]
            internal MaxStripUnits()
            {
            }

            public override double Invoke(double value)
            {
                return stripUnits(value);
            }

            [DebuggerNonUserCode]
            static MaxStripUnits()
            {
                Instance = new MaxStripUnits();
            }
        }

        /// <summary>
        /// Option lifter for the maximum; mapping runs only when a maximum is present.
        /// </summary>
        [Serializable]
        internal sealed class MaxMapOption : FSharpFunc<FSharpOption<double>, FSharpOption<double>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<double, double> mapping;

            [DebuggerNonUserCode]
            internal MaxMapOption(FSharpFunc<double, double> mapping)
            {
                this.mapping = mapping;
            }

            public override FSharpOption<double> Invoke(FSharpOption<double> option)
            {
                return Map(mapping, option);
            }
        }

        /// <summary>
        /// Same flow as MeanOfList, with Private.max computing the largest value as an option.
        /// </summary>
        [Serializable]
        internal sealed class MaxOfList : FSharpFunc<FSharpList<double>, FSharpOption<double>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<double>, FSharpOption<double>> func2;

            [DebuggerNonUserCode]
            internal MaxOfList(FSharpFunc<FSharpOption<double>, FSharpOption<double>> func2)
            {
                this.func2 = func2;
            }

            public override FSharpOption<double> Invoke(FSharpList<double> x)
            {
                // func2 receives Private.max's option unchanged and its result is returned
                // directly.
                return func2.Invoke(Private.max(x));
            }
        }

        /// <summary>
        /// Abstract base of a two-case union. Its constructor is internal, so code outside the
        /// assembly cannot add cases and builds values only through the NewSingleResultTableCase
        /// and NewMultipleResultsTableCase factories.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract class ReportTable : IEquatable<ReportTable>, IStructuralEquatable
        {
            [DebuggerNonUserCode]
            internal ReportTable()
            {
            }

            /// <summary>
            /// Factory for case 0; it wraps the given table without any check, so a null item is
            /// stored as is.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static ReportTable NewSingleResultTableCase(SingleResultTable item)
            {
                return new SingleResultTableCase(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsSingleResultTableCase
            {
                [DebuggerNonUserCode]
                get
                {
                    // True only for values made by NewSingleResultTableCase.
                    return this is SingleResultTableCase;
                }
            }

            /// <summary>
            /// Factory for case 1; like the other factory, it stores the item without checking it.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static ReportTable NewMultipleResultsTableCase(
                MultipleResultsTable item
            )
            {
                return new MultipleResultsTableCase(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsMultipleResultsTableCase
            {
                [DebuggerNonUserCode]
                get
                {
                    // True only for values made by NewMultipleResultsTableCase.
                    return this is MultipleResultsTableCase;
                }
            }

            /// <summary>
            /// Returns 1 for MultipleResultsTableCase and 0 otherwise, matching the case numbers on
            /// the factories; equality repeats this rule to reject values of different cases.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    int tag;
                    if (this is MultipleResultsTableCase)
                    {
                        tag = 1;
                    }
                    else
                    {
                        tag = 0;
                    }

                    return tag;
                }
            }

            /// <summary>
            /// Text the debugger shows through the DebuggerDisplay attribute; it formats the whole
            /// value with the F# %A printer using the "%+0.8A" format.
            /// </summary>
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return PrintFormatToString<FSharpFunc<ReportTable, string>>(
                    new PrintfFormat<FSharpFunc<ReportTable, string>, Unit, string, string, string>("%+0.8A")
                ).Invoke(this);
            }

            /// <summary>
            /// Formats with "%+A", printing the case name and its item through F# structured
            /// printing.
            /// </summary>
            public override string ToString()
            {
                return PrintFormatToString<FSharpFunc<ReportTable, string>>(
                    new PrintfFormat<FSharpFunc<ReportTable, string>, Unit, string, string, ReportTable>(
                        "%+A")
                ).Invoke(this);
            }

            /// <summary>
            /// Mixes a per-case seed with the item's hash, taken under the given comparer. With the
            /// single case, seed 0 gives (0&lt;&lt;6)+(0&gt;&gt;2) = 0, so the result is
            /// -1640531527 + h(item). With the multiple case, seed 1 gives 64+0 = 64, so the result
            /// is -1640531527 + h(item) + 64.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int hash = 0;
                    SingleResultTableCase singleCase;
                    if (this is SingleResultTableCase)
                    {
                        // The cast follows the type test just above, so it cannot fail here.
                        singleCase = (SingleResultTableCase)(object)this;
                        hash = 0;
                        hash = -1640531527
                            + (GenericHashWithComparerIntrinsic(comp, singleCase.item) + ((hash << 6) + (hash >> 2)));
                        return hash;
                    }
                    else
                    {
                        // Any value that is not the single case is taken as the multiple case;
                        // with only two cases this covers every ReportTable.
                        MultipleResultsTableCase multipleCase = (MultipleResultsTableCase)(object)this;
                        hash = 1;
                        hash = -1640531527 + (GenericHashWithComparerIntrinsic(comp, multipleCase.item)
                                                        + ((hash << 6)
                                                        + (hash >> 2)));
                        return hash;
                    }
                }

                return 0;
            }

            /// <summary>
            /// Delegates to the comparer version with F#'s generic equality comparer, so equal
            /// values under the Equals overloads hash alike.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(GenericEqualityComparer);
            }

            /// <summary>
            /// Structural equality through IStructuralEquatable. A null obj or one that is not a
            /// ReportTable gives false, and differing tags give false. Otherwise the two items are
            /// compared with the supplied comparer, so a custom comparer reaches into the wrapped
            /// tables.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    ReportTable other = obj as ReportTable;
                    if (other != null)
                    {
                        int thisTag;
                        ReportTable self = this;
                        int selfTag;
                        if (self is MultipleResultsTableCase)
                        {
                            selfTag = 1;
                        }
                        else
                        {
                            selfTag = 0;
                        }

                        thisTag = selfTag;
                        int otherTag;
                        ReportTable that = other;
                        int thatTag;
                        if (that is MultipleResultsTableCase)
                        {
                            thatTag = 1;
                        }
                        else
                        {
                            thatTag = 0;
                        }

                        otherTag = thatTag;
                        // Tags are compared first so that the casts of other below always meet the
                        // same case as this.
                        if (thisTag == otherTag)
                        {
                            SingleResultTableCase thisSingle, otherSingle;
                            if (this is SingleResultTableCase)
                            {
                                thisSingle = (SingleResultTableCase)(object)this;
                                // Both sides are known to be the single case here, so the item
                                // fields can be compared directly.
                                otherSingle = (SingleResultTableCase)(object)other;
                                return GenericEqualityWithComparerIntrinsic(comp, thisSingle.item, otherSingle.item);
                            }
                            else
                            {
                                // Same reasoning for the multiple case: matching tags guarantee
                                // both casts hold.
                                MultipleResultsTableCase thisMultiple = (MultipleResultsTableCase)(object)this;
                                MultipleResultsTableCase otherMultiple = (MultipleResultsTableCase)(object)other;
                                return GenericEqualityWithComparerIntrinsic(comp, thisMultiple.item, otherMultiple.item);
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
                    return obj is null;
                }
            }

            /// <summary>
            /// Same steps as the comparer version, but the items are compared with F# generic
            /// equality instead of a supplied comparer; a null obj gives false.
            /// </summary>
            public bool Equals(ReportTable obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int thisTag;
                        ReportTable self = this;
                        int selfTag;
                        if (self is MultipleResultsTableCase)
                        {
                            selfTag = 1;
                        }
                        else
                        {
                            selfTag = 0;
                        }

                        thisTag = selfTag;
                        int otherTag;
                        ReportTable that = obj;
                        int thatTag;
                        if (that is MultipleResultsTableCase)
                        {
                            thatTag = 1;
                        }
                        else
                        {
                            thatTag = 0;
                        }

                        otherTag = thatTag;
                        // A single-result table never equals a multiple-results table, even if
                        // their printed forms were alike.
                        if (thisTag == otherTag)
                        {
                            SingleResultTableCase thisSingle, otherSingle;
                            if (this is SingleResultTableCase)
                            {
                                thisSingle = (SingleResultTableCase)(object)this;
                                otherSingle = (SingleResultTableCase)(object)obj;
                                // Equality of the two wrapped SingleResultTable values decides the
                                // result.
                                return GenericEqualityERIntrinsic(thisSingle.item, otherSingle.item);
                            }
                            else
                            {
                                MultipleResultsTableCase thisMultiple = (MultipleResultsTableCase)(object)this;
                                MultipleResultsTableCase otherMultiple = (MultipleResultsTableCase)(object)obj;
                                // Equality of the two wrapped MultipleResultsTable values decides
                                // the result.
                                return GenericEqualityERIntrinsic(thisMultiple.item, otherMultiple.item);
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
                    return obj is null;
                }
            }

            /// <summary>
            /// Rejects null and any object that is not a ReportTable, then defers to the typed
            /// Equals so both paths give the same answer.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                ReportTable other = obj as ReportTable;
                if (other != null)
                {
                    return Equals(other);
                }
                else
                {
                    return false;
                }
            }

            /// <summary>
            /// Case 0, holding one SingleResultTable; the item is fixed at construction and exposed
            /// read-only through Item.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(SingleResultTableCaseDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class SingleResultTableCase : ReportTable
            {
                /// <summary>
                /// Stored table, read directly by hashing and equality; it is hidden from the
                /// debugger in favour of the Item property.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly SingleResultTable item;

                [DebuggerNonUserCode]
                internal SingleResultTableCase(SingleResultTable item)
                {
                    this.item = item;
                }

                /// <summary>
                /// Public read-only access to the wrapped table; field index 0 of case 0.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public SingleResultTable Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }

            /// <summary>
            /// Case 1, holding one MultipleResultsTable; like case 0, its item is fixed at
            /// construction.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(MultipleResultsTableCaseDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class MultipleResultsTableCase : ReportTable
            {
                /// <summary>
                /// Stored table, read directly by hashing and equality and hidden from the
                /// debugger.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly MultipleResultsTable item;

                [DebuggerNonUserCode]
                internal MultipleResultsTableCase(MultipleResultsTable item)
                {
                    this.item = item;
                }

                /// <summary>
                /// Public read-only access to the wrapped table; field index 0 of case 1.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public MultipleResultsTable Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }

            /// <summary>
            /// Debugger proxy named by DebuggerTypeProxy on SingleResultTableCase; it shows just
            /// the Item property in place of the raw fields.
            /// </summary>
            [SpecialName]
            internal class SingleResultTableCaseDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal SingleResultTableCase _obj;

                [DebuggerNonUserCode]
                public SingleResultTableCaseDebugView(SingleResultTableCase obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public SingleResultTable Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        // Reads the case's field directly, so the view shows the stored table each
                        // time the debugger asks.
                        return _obj.item;
                    }
                }
            }

            /// <summary>
            /// Debugger proxy for MultipleResultsTableCase; like the single-case view, it presents
            /// only Item.
            /// </summary>
            [SpecialName]
            internal class MultipleResultsTableCaseDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal MultipleResultsTableCase _obj;

                [DebuggerNonUserCode]
                public MultipleResultsTableCaseDebugView(MultipleResultsTableCase obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public MultipleResultsTable Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        // Reads the case's readonly field, which cannot change after construction,
                        // so the view always matches the value.
                        return _obj.item;
                    }
                }
            }
        }
    }
}
