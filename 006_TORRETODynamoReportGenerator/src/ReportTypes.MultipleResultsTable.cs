/*
 * Builds the text cells of particle-size result tables: the formatted values for each
 * regularization range and summary statistics across several measurements. RangeRowsSequence walks
 * a SingleResultTable's ranges and, for each one, materializes the cells produced by
 * RangeRowSequence into a list, so one list is produced per range. MultipleResultsTable serves
 * 1-based lookups of range labels, stat names and statistic strings, turning out-of-range lookups
 * into "N/A". Its statistic methods choose a data list by measurement name, then pick a reducer by
 * statistic name in getDisplayedStatString, which formats the result or gives "-" when the reducer
 * yields nothing. The small FSharpFunc subclasses wrap printf-style formatters so they can be
 * curried one argument at a time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

namespace TORRETO.Dynamo.ReportGenerator
{
    public static partial class ReportTypes
    {
        [Serializable]
        internal sealed class RangeLabelBoundsFormat : FSharpFunc<double, FSharpFunc<double, string>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<double, FSharpFunc<double, string>> format;

            [DebuggerNonUserCode]
            internal RangeLabelBoundsFormat(FSharpFunc<double, FSharpFunc<double, string>> format)
            {
                this.format = format;
            }

            /// <summary>
            /// Applies the lower bound to the held function and wraps the one-argument remainder,
            /// so the upper bound can be supplied by a later call.
            /// </summary>
            public override FSharpFunc<double, string> Invoke(double value)
            {
                FSharpFunc<double, string> applied;
                applied = format.Invoke(value);
                return new ForwardingFormatter(applied);
            }
        }

        [Serializable]
        internal sealed class RangeLabelFormat : FSharpFunc<int, FSharpFunc<double, FSharpFunc<double, string>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, FSharpFunc<double, FSharpFunc<double, string>>> format;

            [DebuggerNonUserCode]
            internal RangeLabelFormat(FSharpFunc<int, FSharpFunc<double, FSharpFunc<double, string>>> format)
            {
                this.format = format;
            }

            /// <summary>
            /// Supplies the integer and returns a RangeLabelBoundsFormat around the remaining
            /// two-double function; InvokeFast on the caller's side feeds all three arguments
            /// through this chain.
            /// </summary>
            public override FSharpFunc<double, FSharpFunc<double, string>> Invoke(int value)
            {
                FSharpFunc<double, FSharpFunc<double, string>> applied;
                applied = format.Invoke(value);
                return new RangeLabelBoundsFormat(applied);
            }
        }

        /// <summary>
        /// Wraps the "%.1f" formatter used for the size cell before it is passed to
        /// Private.formatFloatEx; Invoke forwards the value unchanged.
        /// </summary>
        [Serializable]
        internal sealed class SizeValueFormatter : FSharpFunc<double, string>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<double, string> format;

            [DebuggerNonUserCode]
            internal SizeValueFormatter(FSharpFunc<double, string> format)
            {
                this.format = format;
            }

            public override string Invoke(double value)
            {
                return format.Invoke(value);
            }
        }

        /// <summary>
        /// Wraps the "%.2f" formatter used for the aag cell; it only forwards to the held
        /// formatter.
        /// </summary>
        [Serializable]
        internal sealed class TwoDecimalFormatter : FSharpFunc<double, string>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<double, string> format;

            [DebuggerNonUserCode]
            internal TwoDecimalFormatter(FSharpFunc<double, string> format)
            {
                this.format = format;
            }

            public override string Invoke(double value)
            {
                return format.Invoke(value);
            }
        }

        /// <summary>
        /// Wraps the "%.1f" formatter for the Pc cell, used only when the range's aaj holds an Ok
        /// value.
        /// </summary>
        [Serializable]
        internal sealed class PcValueFormatter : FSharpFunc<double, string>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<double, string> format;

            [DebuggerNonUserCode]
            internal PcValueFormatter(FSharpFunc<double, string> format)
            {
                this.format = format;
            }

            public override string Invoke(double value)
            {
                return format.Invoke(value);
            }
        }

        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed partial class RangeRowSequence : GeneratedSequenceBase<string>
        {
            /// <summary>
            /// Table whose sizeTransform converts the range's size fields before they are printed.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SingleResultTable @this;

            /// <summary>
            /// When false, the row ends after the fifth cell and no Pc column is produced.
            /// </summary>
            public bool hasPc;

            /// <summary>
            /// Range whose fields fill this row's cells.
            /// </summary>
            public Range range;

            /// <summary>
            /// Resume state of the generator: 0 before the first cell, 1 to 5 after each yielded
            /// cell, 6 after handing off the Pc singleton, 7 when finished.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int pc;

            /// <summary>
            /// Cell most recently yielded; returned by LastGenerated and reset to null at the end.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string current;

            /// <summary>
            /// Yields one cell per call in a fixed column order: label, size, aag, aah, aai, then
            /// the Pc cell when hasPc is set. Each yielding step sets pc to the next state before
            /// returning, so the following call resumes at the next column. Returning 1 means
            /// current holds a cell, 2 means next holds a sequence to splice in, and 0 means the
            /// row is finished.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<string> next)
            {
                FSharpFunc<double, string> format;
                switch (pc)
                {
                    case 1:
                        pc = 2;
                        // Size column: the range's aaf run through the table's sizeTransform, then
                        // printed with one decimal via formatFloatEx.
                        double size = @this.sizeTransform(range.aaf);
                        format = PrintfModule.PrintFormatToStringThen<FSharpFunc<double, string>>(new PrintfFormat<FSharpFunc<double, string>, Unit, string, string, double>("%.1f"));
                        current = Private.formatFloatEx(size, new SizeValueFormatter(format));
                        return 1;
                    case 2:
                        pc = 3;
                        format = PrintfModule.PrintFormatToStringThen<FSharpFunc<double, string>>(new PrintfFormat<FSharpFunc<double, string>, Unit, string, string, double>("%.2f"));
                        current = Private.formatFloatEx(range.aag, new TwoDecimalFormatter(format));
                        return 1;
                    case 3:
                        pc = 4;
                        // aah is formatted directly with "%.1f", without going through
                        // formatFloatEx.
                        current = PrintfModule.PrintFormatToStringThen<FSharpFunc<double, string>>(new PrintfFormat<FSharpFunc<double, string>, Unit, string, string, double>("%.1f")).Invoke(range.aah);
                        return 1;
                    case 4:
                        pc = 5;
                        current = PrintfModule.PrintFormatToStringThen<FSharpFunc<double, string>>(new PrintfFormat<FSharpFunc<double, string>, Unit, string, string, double>("%.1f")).Invoke(range.aai);
                        return 1;
                    case 5:
                        // The sixth cell exists only when the table reports Pc data; otherwise the
                        // row stops at five cells.
                        if (hasPc)
                        {
                            FSharpOption<FSharpResult<double, string>> pcResult = range.aaj;
                            pc = 6;
                            IEnumerable<string> values;
                            // A null option means None. Only an Ok result gives a number; None or
                            // an Error result both produce "-", so the column count stays the same
                            // for every range.
                            if (pcResult != null && pcResult.Value.IsOk)
                            {
                                double pcValue = pcResult.Value.ResultValue;
                                format = PrintfModule.PrintFormatToStringThen<FSharpFunc<double, string>>(new PrintfFormat<FSharpFunc<double, string>, Unit, string, string, double>("%.1f"));
                                values = SeqModule.Singleton<string>(Private.formatFloatEx(pcValue, new PcValueFormatter(format)));
                            }
                            else
                            {
                                values = SeqModule.Singleton<string>("-");
                            }

                            // The single Pc cell is handed back as a sequence to splice in; state
                            // 6 then ends the row on the next call.
                            next = values;
                            return 2;
                        }

                        pc = 7;
                        current = null;
                        return 0;
                    // Reached after the spliced Pc cell has been consumed; ends the row.
                    case 6:
                        pc = 7;
                        current = null;
                        return 0;
                    case 7:
                        current = null;
                        return 0;
                    default:
                        // First call (state 0): label cell built from aac and the transformed aad
                        // and aae bounds. For example, aac = 2 with transformed bounds 1 and 10
                        // gives "2 [1 - 10nm]".
                        pc = 1;
                        FSharpFunc<int, FSharpFunc<double, FSharpFunc<double, string>>> labelFormat = PrintfModule.PrintFormatToStringThen<FSharpFunc<int, FSharpFunc<double, FSharpFunc<double, string>>>>(new PrintfFormat<FSharpFunc<int, FSharpFunc<double, FSharpFunc<double, string>>>, Unit, string, string, Tuple<int, double, double>>("%i [%g - %gnm]"));
                        current = FSharpFunc<int, double>.InvokeFast<double, string>(new RangeLabelFormat(labelFormat), range.aac, @this.sizeTransform(range.aad), @this.sizeTransform(range.aae));
                        return 1;
                }
            }

            /// <summary>
            /// Moves straight to the finished state; this generator holds no enumerator or other
            /// resource to release.
            /// </summary>
            public override void Close()
            {
                pc = 7;
            }

            public override bool CheckClose
            {
                get
                {
                    return pc switch
                    {
                        0 => false,
                        1 => false,
                        2 => false,
                        3 => false,
                        4 => false,
                        5 => false,
                        6 => false,
                        _ => false,
                    };
                }
            }

            [DebuggerNonUserCode]
            public override string LastGenerated
            {
                get
                {
                    return current;
                }
            }

            [DebuggerNonUserCode]
            public override IEnumerator<string> GetFreshEnumerator()
            {
                // Each enumeration starts a new instance built from the same table, hasPc flag and
                // range, so the row can be enumerated again from its first cell.
                return new RangeRowSequence(@this, hasPc, range, 0, null);
            }
        }

        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed partial class RangeRowsSequence : GeneratedSequenceBase<FSharpList<string>>
        {
            /// <summary>
            /// Table whose ranges are turned into rows; it is also passed to each RangeRowSequence
            /// for size conversion.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SingleResultTable @this;

            public bool hasPc;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<Range> @enum;

            /// <summary>
            /// 0 = not started, 1 = enumerator created, 2 = a row has been yielded, 3 = finished.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int pc;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<string> current;

            public override int GenerateNext(ref IEnumerable<FSharpList<string>> next)
            {
                // Already finished: stays at the end without touching the disposed enumerator.
                if (pc == 3)
                {
                    current = null;
                    return 0;
                }

                if (pc != 1)
                {
                    if (pc != 2)
                    {
                        // Only the first call (state 0) creates the enumerator; states 1 and 2
                        // reuse the existing one.
                        @enum = ((IEnumerable<Range>)@this.ranges).GetEnumerator();
                        pc = 1;
                    }

                    if (@enum.MoveNext())
                    {
                        Range range = @enum.Current;
                        pc = 2;
                        // The inner generator is consumed at once into an F# list, so each yielded
                        // row is a complete, fixed list of five or six strings.
                        current = SeqModule.ToList<string>(new RangeRowSequence(@this, hasPc, range, 0, null));
                        return 1;
                    }
                }

                // No more ranges: disposes the enumerator and clears it, so a later call or Close
                // does not dispose it again.
                pc = 3;
                LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Range>>(@enum);
                @enum = null;
                pc = 3;
                current = null;
                return 0;
            }

            /// <summary>
            /// Early termination, for example when a consumer stops partway. If the enumerator was
            /// created (any state other than 0), it is disposed. An exception thrown during
            /// disposal is kept and rethrown after the state is set to 3.
            /// </summary>
            public override void Close()
            {
                Exception error = null;
                while (pc != 3)
                {
                    try
                    {
                        if (pc != 0)
                        {
                            pc = 3;
                            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Range>>(@enum);
                        }

                        pc = 3;
                        current = null;
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                }

                if (error != null)
                {
                    throw error;
                }
            }

            /// <summary>
            /// Reports that Close has work to do only while the enumerator may be live (states 1
            /// and 2, or any unknown state).
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    return pc switch
                    {
                        0 => false,
                        1 => true,
                        2 => true,
                        3 => false,
                        _ => true,
                    };
                }
            }

            [DebuggerNonUserCode]
            public override FSharpList<string> LastGenerated
            {
                get
                {
                    return current;
                }
            }

            [DebuggerNonUserCode]
            public override IEnumerator<FSharpList<string>> GetFreshEnumerator()
            {
                // A new instance starts with no enumerator, so every enumeration walks the ranges
                // from the start.
                return new RangeRowsSequence(@this, hasPc, null, 0, null);
            }
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public partial class MultipleResultsTable
        {
            /// <summary>
            /// Passed to sizeTransformFunction and selects how raw sizes are converted for display.
            /// </summary>
            internal bool sizeAsDiameter;

            internal bool hasCumulants;

            internal bool hasTurbidity;

            internal bool hasMw;

            internal bool hasPc;

            internal bool hasZeta;

            /// <summary>
            /// Per-measurement value lists, one per quantity. GetStat reduces each of them to a
            /// single statistic.
            /// </summary>
            internal FSharpList<double> radiusResults;

            internal FSharpList<double> polyDResults;

            internal FSharpList<double> pcResults;

            internal FSharpList<double> mwResults;

            internal FSharpList<double> turbidityResults;

            internal FSharpList<double> zetaMobilityResults;

            internal FSharpList<double> zetaPotentialResults;

            internal FSharpList<double> zetaConductivityResults;

            internal FSharpList<double> zetaEffectiveCharge;

            /// <summary>
            /// All ranges from every measurement; rangesForIndex filters them by range index.
            /// </summary>
            internal FSharpList<Range> ranges;

            /// <summary>
            /// Range indices shown in the table. Public 1-based positions map onto this list, and
            /// its length is the Ranges count.
            /// </summary>
            internal FSharpList<int> rangeIndicies;

            /// <summary>
            /// Statistic names ("Mean", "S", "%S", "Min", "Max" are the ones getDisplayedStatString
            /// accepts), addressed 1-based by GetStatName and the stat methods.
            /// </summary>
            internal FSharpList<string> statNames;

            /// <summary>
            /// Number of distinct range indices in the table, not the total number of Range
            /// entries.
            /// </summary>
            public int Ranges
            {
                get
                {
                    return rangeIndicies.Length;
                }
            }

            public bool HasCumulants => hasCumulants;

            public bool HasTurbidity => hasTurbidity;

            public bool HasMw => hasMw;

            public bool HasZeta => hasZeta;

            public bool HasPc => hasPc;

            /// <summary>
            /// Bounds label for the i-th displayed range (1-based). It uses the first Range
            /// matching that index, so at least one match must exist. For example, rangeIndicies
            /// [3; 5] with i = 1 looks up index 3; transformed bounds 2.5 and 40 give "[2.5 -
            /// 40nm]".
            /// </summary>
            public string ReguRange(int i)
            {
                int range = rangeIndicies[i - 1];
                FSharpList<Range> val = rangesForIndex(range);
                double lower = (this).sizeTransform(val.Head.aad);
                double upper = (this).sizeTransform(val.Head.aae);
                // Curried two-argument formatter; InvokeFast below applies both bounds in one
                // call.
                FSharpFunc<double, FSharpFunc<double, string>> format = PrintfModule.PrintFormatToStringThen<FSharpFunc<double, FSharpFunc<double, string>>>(new PrintfFormat<FSharpFunc<double, FSharpFunc<double, string>>, Unit, string, string, Tuple<double, double>>("[%g - %gnm]"));
                return FSharpFunc<double, double>.InvokeFast<string>(format, lower, upper);
            }

            public int NumStats
            {
                get
                {
                    return statNames.Length;
                }
            }

            /// <summary>
            /// 1-based: n = 1 returns the first name in statNames.
            /// </summary>
            public string GetStatName(int n)
            {
                return statNames[n - 1];
            }

            /// <summary>
            /// Formats statistic n (1-based into statNames) over one whole-measurement quantity
            /// chosen by name. Radius and PolyD use statFormat(1); the remaining named quantities
            /// use statFormat(2), except Pc, which uses statFormat(1).
            /// </summary>
            [CompilationArgumentCounts(new int[] { 1, 1 })]
            public string GetStat(string name, int n)
            {
                string result;
                try
                {
                    FSharpList<double> data;
                    // Radius values are passed as stored, without sizeTransform, unlike the
                    // per-range Radius in GetReguStat.
                    if (string.Equals(name, "Radius"))
                    {
                        data = this.radiusResults;
                        result = (this).getDisplayedStatString(this.statNames[n - 1], statFormat(1), data);
                    }
                    else if (string.Equals(name, "PolyD"))
                    {
                        data = this.polyDResults;
                        result = (this).getDisplayedStatString(this.statNames[n - 1], statFormat(1), data);
                    }
                    else if (string.Equals(name, "Mws"))
                    {
                        data = this.mwResults;
                        result = (this).getDisplayedStatString(this.statNames[n - 1], statFormat(2), data);
                    }
                    else if (string.Equals(name, "Turbidity"))
                    {
                        data = this.turbidityResults;
                        result = (this).getDisplayedStatString(this.statNames[n - 1], statFormat(2), data);
                    }
                    else if (string.Equals(name, "Mobility"))
                    {
                        data = this.zetaMobilityResults;
                        result = (this).getDisplayedStatString(this.statNames[n - 1], statFormat(2), data);
                    }
                    else if (string.Equals(name, "ZetaPotential"))
                    {
                        data = this.zetaPotentialResults;
                        result = (this).getDisplayedStatString(this.statNames[n - 1], statFormat(2), data);
                    }
                    else if (string.Equals(name, "Conductivity"))
                    {
                        data = this.zetaConductivityResults;
                        result = (this).getDisplayedStatString(this.statNames[n - 1], statFormat(2), data);
                    }
                    else if (string.Equals(name, "EffectiveCharge"))
                    {
                        data = this.zetaEffectiveCharge;
                        result = (this).getDisplayedStatString(this.statNames[n - 1], statFormat(2), data);
                    }
                    else if (string.Equals(name, "Pc"))
                    {
                        data = this.pcResults;
                        result = (this).getDisplayedStatString(this.statNames[n - 1], statFormat(1), data);
                    }
                    else
                    {
                        // An unknown quantity name gives an empty cell rather than an error.
                        result = "";
                    }
                }
                catch (Exception ex)
                {
                    // An ArgumentException, such as one from indexing statNames out of range,
                    // becomes "N/A". Other exceptions are rethrown, including the plain Exception
                    // raised for an unrecognized statistic name.
                    ArgumentException indexError = ex as ArgumentException;
                    if (indexError != null)
                    {
                        result = "N/A";
                    }
                    else
                    {
                        throw;
                    }
                }

                return result;
            }

            /// <summary>
            /// Formats statistic n over the values of every Range that shares the range-th
            /// displayed index (both 1-based). The result is one statistic over the matching Range
            /// entries.
            /// </summary>
            [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
            public string GetReguStat(string name, int n, int range)
            {
                string result;
                try
                {
                    // An out-of-range position raises inside the try, so it ends as "N/A" through
                    // the handler below.
                    int i = this.rangeIndicies[range - 1];
                    FSharpList<Range> ranges = (this).rangesForIndex(i);
                    FSharpList<double> data;
                    if (string.Equals(name, "Radius"))
                    {
                        // Radius per range is taken from aaf after sizeTransform, matching the
                        // size column in RangeRowSequence.
                        data = ListModule.Map<Range, double>(FuncConvert.FromFunc<Range, double>(r => sizeTransform(r.aaf)), ranges);
                        result = (this).getDisplayedStatString(this.statNames[n - 1], statFormat(1), data);
                    }
                    else if (string.Equals(name, "PolyD"))
                    {
                        data = ListModule.Map<Range, double>(FuncConvert.FromFunc<Range, double>(r => r.aag), ranges);
                        result = (this).getDisplayedStatString(this.statNames[n - 1], statFormat(2), data);
                    }
                    else if (string.Equals(name, "Intensity"))
                    {
                        data = ListModule.Map<Range, double>(FuncConvert.FromFunc<Range, double>(r => r.aah), ranges);
                        result = (this).getDisplayedStatString(this.statNames[n - 1], statFormat(1), data);
                    }
                    else if (string.Equals(name, "Pc"))
                    {
                        // Keeps only ranges whose aaj is Some Ok. Missing or Error Pc values are
                        // dropped instead of counted, so the statistic covers fewer values, and an
                        // empty list ends as "-".
                        data = ListModule.Choose<Range, double>(FuncConvert.FromFunc<Range, FSharpOption<double>>(r => r.aaj != null && r.aaj.Value.IsOk ? FSharpOption<double>.Some(r.aaj.Value.ResultValue) : null), ranges);
                        result = (this).getDisplayedStatString(this.statNames[n - 1], statFormat(1), data);
                    }
                    else
                    {
                        // Unknown quantity names (including the whole-table names such as Mws)
                        // give an empty string here.
                        result = "";
                    }
                }
                catch (Exception ex)
                {
                    ArgumentException indexError = ex as ArgumentException;
                    if (indexError != null)
                    {
                        result = "N/A";
                    }
                    else
                    {
                        throw;
                    }
                }

                return result;
            }

            /// <summary>
            /// Maps a 1-based display position to its stored range index, with no bounds handling
            /// of its own.
            /// </summary>
            public int GetReguRange(int n)
            {
                return rangeIndicies[n - 1];
            }

            /// <summary>
            /// Number of ranges shown before the table is split. It is 2 when zeta or Pc columns
            /// are present, otherwise 3, and never more than the number of ranges. For example,
            /// with no zeta or Pc and only 2 ranges, the result is Min(3, 2) = 2.
            /// </summary>
            public int SplitAfterRange
            {
                get
                {
                    int x;
                    if (hasZeta || hasPc)
                    {
                        x = 2;
                    }
                    else
                    {
                        x = 3;
                    }

                    return Math.Min(x, rangeIndicies.Length);
                }
            }

            /// <summary>
            /// Converts a stored size using the table's sizeAsDiameter flag. All size cells and
            /// bounds pass through here, or through SingleResultTable's equivalent in the row
            /// generators.
            /// </summary>
            internal double sizeTransform(double size)
            {
                return sizeTransformFunction(sizeAsDiameter, size);
            }

            /// <summary>
            /// Returns every Range that RangeMatchesIndex accepts for index i, keeping their order
            /// in ranges; the list may hold several entries, one per measurement.
            /// </summary>
            internal FSharpList<Range> rangesForIndex(int i)
            {
                return ListModule.Filter<Range>(new RangeMatchesIndex(i), ranges);
            }

            /// <summary>
            /// Chooses a list reducer by exact, case-sensitive statistic name, runs it on data, and
            /// formats the result. When the reducer yields None, the cell is "-". Any other name
            /// throws a plain Exception naming the statistic, which the callers' ArgumentException
            /// handlers do not catch.
            /// </summary>
            [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
            internal string getDisplayedStatString(string statName, FSharpFunc<double, string> formatter, FSharpList<double> data)
            {
                FSharpFunc<FSharpList<double>, FSharpOption<double>> computeStat;
                if (string.Equals(statName, "Mean"))
                {
                    FSharpFunc<double, double> stat = MeanStripUnits.Instance;
                    computeStat = new MeanOfList(new MeanMapOption(stat));
                }
                else if (string.Equals(statName, "S"))
                {
                    FSharpFunc<double, double> stat = StddevStripUnits.Instance;
                    computeStat = new StddevOfList(new StddevMapOption(stat));
                }
                else if (string.Equals(statName, "%S"))
                {
                    FSharpFunc<double, double> stat = PctStddevStripUnits.Instance;
                    computeStat = new PctStddevOfList(new PctStddevMapOption(stat));
                }
                else if (string.Equals(statName, "Min"))
                {
                    FSharpFunc<double, double> stat = MinStripUnits.Instance;
                    computeStat = new MinOfList(new MinMapOption(stat));
                }
                else
                {
                    if (!string.Equals(statName, "Max"))
                    {
                        throw new Exception(PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("Unrecognized statistic: %A")).Invoke(statName));
                    }

                    FSharpFunc<double, double> stat = MaxStripUnits.Instance;
                    computeStat = new MaxOfList(new MaxMapOption(stat));
                }

                // The formatter is applied only when the reducer returns Some, so formatting never
                // sees a missing value.
                return OptionModule.DefaultValue<string>("-", OptionModule.Map<double, string>(formatter, computeStat.Invoke(data)));
            }
        }

        /// <summary>
        /// Predicate over measurements: true when the measurement's cumulants field is present
        /// (non-null).
        /// </summary>
        [Serializable]
        internal sealed class ResultPresentFilter : FSharpFunc<MeasurementResult, bool>
        {
            internal static readonly ResultPresentFilter Instance = new ResultPresentFilter();

            [DebuggerNonUserCode]
            internal ResultPresentFilter()
            {
            }

            public override bool Invoke(MeasurementResult meas)
            {
                return meas.cumulants != null;
            }
        }

        /// <summary>
        /// Predicate over measurements: true when the measurement's turbidity field is present
        /// (non-null).
        /// </summary>
        [Serializable]
        internal sealed class SecondResultPresentFilter : FSharpFunc<MeasurementResult, bool>
        {
            internal static readonly SecondResultPresentFilter Instance = new SecondResultPresentFilter();

            [DebuggerNonUserCode]
            internal SecondResultPresentFilter()
            {
            }

            public override bool Invoke(MeasurementResult meas)
            {
                return meas.turbidity != null;
            }
        }
    }
}
