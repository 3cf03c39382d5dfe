/*
 * Provides report helpers: statistics over F# lists, number formatting, enums for report kinds and
 * severities, a section interface, and a moving-average smoother. The list statistics are the
 * largest value as an option, the square root of summed per-item terms taken around a given mean,
 * and that spread as a percentage of the mean's magnitude. RelativeStddev reaches PercentOfMean
 * through OptionModule.Map, so a missing spread stays missing instead of failing.
 * calcSmoothingInterval picks an odd window length from the spacing of delay times.
 * MovingAverageStep turns (start, end, running sum) state into successive averages and relies on
 * its caller to seed the first window's sum. Each function object keeps its inputs in fields set
 * by its constructor.
 */
namespace TORRETO.Dynamo.ReportGenerator
{
    using System;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Linq;
    /******************************************************************************/
    /*       Measurement Data                                                     */
    /******************************************************************************/
    public static partial class ReportTypes
    {
        internal static partial class Private
        {
            /// <summary>
            /// Walks the list once, keeping a running largest, and returns it in Some; an empty
            /// list returns None, which is represented as null. For example, [3; 7; 5] gives Some
            /// 7.
            /// </summary>
            internal static FSharpOption<double> max(FSharpList<double> items)
            {
                if (items.Length > 0)
                {
                    double x;
                    if (items.TailOrNull == null)
                    {
                        throw new global::System.ArgumentException(global::Microsoft.FSharp.Core.LanguagePrimitives.ErrorStrings.InputSequenceEmptyString, "list");
                    }
                    else
                    {
                        FSharpList<double> rest = items.TailOrNull;
                        double current = items.HeadOrDefault;
                        double largest = current;
                        FSharpList<double> next;
                        // The loop stops only on the empty-list node, whose tail is null, so every
                        // element after the head is compared, the last one included. The header
                        // update runs after current is set. A NaN element fails the > test and is
                        // never taken, but a NaN head stays as the starting value.
                        for (FSharpList<double> node = rest; ; largest = (current > largest) ? current : largest)
                        {
                            next = node.TailOrNull;
                            if (next == null)
                            {
                                break;
                            }
                            current = node.HeadOrDefault;
                            node = next;
                        }
                        x = largest;
                    }
                    return FSharpOption<double>.Some(x);
                }
                return null;
            }
            /// <summary>
            /// Zero and magnitudes from 0.01 up to but below 1000 go to fFmt, and the rest use
            /// "0.0e00". For example, 0.00123 gives "1.2e-03", 12345 gives "1.2e04", and 5.5 is
            /// passed to fFmt. NaN fails both comparisons, so it also reaches fFmt.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] { 1, 1 })]
            internal static string formatFloatEx(double value, FSharpFunc<double, string> fFmt)
            {
                // Units are removed first, so the range checks and the formatting both act on the
                // bare number.
                double number = global::TORRETO.FsUtilities.MeasurementUnits.stripUnits(value);
                double magnitude = Math.Abs(number);
                bool scientific;
                // Zero is excluded here, so it goes to fFmt rather than printing as "0.0e00".
                if (magnitude < 0.01 && magnitude != 0.0)
                {
                    scientific = true;
                }
                else
                {
                    scientific = (magnitude >= 1000.0);
                }
                string result;
                if (scientific)
                {
                    // No culture is passed, so the decimal separator follows the current culture.
                    result = number.ToString("0.0e00");
                }
                else
                {
                    result = fFmt.Invoke(number);
                }
                return result;
            }
            /// <summary>
            /// Takes a mean and adds ahv(div, mean, value) for each item, then returns the square
            /// root of the total. items and div are fixed at construction, so one instance can be
            /// applied to several means.
            /// </summary>
            [global::System.Serializable]
            internal sealed class StddevAroundMean : FSharpFunc<double, double>
            {
                public FSharpList<double> items;
                public double div;
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal StddevAroundMean(FSharpList<double> items, double div)
                {
                    this.items = items;
                    this.div = div;
                }
                public override double Invoke(double mean)
                {
                    double x;
                    // Only the empty list has a null tail, so an empty list yields Math.Sqrt(0.0),
                    // which is 0.
                    if (items.TailOrNull == null)
                    {
                        x = 0.0;
                    }
                    else
                    {
                        double sum = 0.0;
                        FSharpList<double> node = items;
                        FSharpList<double> next;
                        // rest stays one node ahead of node. For [a; b], the loop adds a, then b,
                        // and stops when node becomes the empty list and its tail is null.
                        for (FSharpList<double> rest = node.TailOrNull; rest != null; rest = next)
                        {
                            double value = node.HeadOrDefault;
                            sum += ReportTypes.Private.ahv(div, mean, value);
                            node = rest;
                            next = node.TailOrNull;
                        }
                        x = sum;
                    }
                    return Math.Sqrt(x);
                }
            }
            /// <summary>
            /// Divides by the absolute value of the mean, so a negative mean does not flip the
            /// sign. For example, mean -4 and value 2 give 50. A zero mean is screened out before
            /// this runs, in RelativeStddev.
            /// </summary>
            [global::System.Serializable]
            internal sealed class PercentOfMean : FSharpFunc<double, double>
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                public double mean;
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal PercentOfMean(double mean)
                {
                    this.mean = mean;
                }
                public override double Invoke(double value)
                {
                    return value * 100.0 / Math.Abs(mean);
                }
            }
            /// <summary>
            /// Returns stddev(items) as a percentage of |mean|. A NaN or infinite mean returns None
            /// (null). A zero mean returns Some 0 rather than dividing by zero. A None from stddev
            /// passes through the map unchanged.
            /// </summary>
            [global::System.Serializable]
            internal sealed class RelativeStddev : FSharpFunc<double, FSharpOption<double>>
            {
                public FSharpList<double> items;
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal RelativeStddev(FSharpList<double> items)
                {
                    this.items = items;
                }
                public override FSharpOption<double> Invoke(double mean)
                {
                    if (double.IsFinite(mean))
                    {
                        if (mean == 0.0)
                        {
                            return FSharpOption<double>.Some(0.0);
                        }
                        return OptionModule.Map<double, double>(new ReportTypes.Private.PercentOfMean(mean), ReportTypes.Private.stddev(items));
                    }
                    return null;
                }
            }
            [global::System.Serializable]
            internal sealed partial class FloatFormatter1 : FSharpFunc<double, string>
            {
                /// <summary>
                /// Holds the formatting function given to the constructor.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                public FSharpFunc<double, string> format;
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal FloatFormatter1(FSharpFunc<double, string> format)
                {
                    this.format = format;
                }
            }
            [global::System.Serializable]
            internal sealed partial class FloatFormatter2 : FSharpFunc<double, string>
            {
                /// <summary>
                /// Holds the formatting function given to the constructor, as in FloatFormatter1.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                public FSharpFunc<double, string> format;
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal FloatFormatter2(FSharpFunc<double, string> format)
                {
                    this.format = format;
                }
            }
            [global::System.Serializable]
            internal sealed partial class FloatFormatter3 : FSharpFunc<double, string>
            {
                /// <summary>
                /// Holds the formatting function given to the constructor, as in FloatFormatter1.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                public FSharpFunc<double, string> format;
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal FloatFormatter3(FSharpFunc<double, string> format)
                {
                    this.format = format;
                }
            }

        }
        /******************************************************************************/
        /*       Report Types                                                         */
        /******************************************************************************/
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
        [global::System.Serializable]
        public enum ReportType
        {
            /// <summary>
            /// Members take the default values 0 through 8 in order, so inserting or reordering
            /// them changes the numbers any stored values map to.
            /// </summary>
            Size,
            SizeMw,
            Zeta,
            SizeZeta,
            SizePc,
            ZetaPc,
            Timeline,
            Comparison,
            Stability
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
        [global::System.Serializable]
        public enum MeasurementDataSeverity
        {
            /// <summary>
            /// Good is 0, the enum's default, so an unassigned field reads as Good rather than
            /// Unknown.
            /// </summary>
            Good,
            Caution,
            Error,
            Unknown
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
        public interface IReportSection
        {
            int Length
            {
                get;
            }
            string Field(int p0);
        }
        /******************************************************************************/
        /*       Helper Functions for implementation                                  */
        /******************************************************************************/
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
        internal static partial class AcfSmoothing
        {
            /// <summary>
            /// Divides the fixed span 4.8E-07 by the gap between the first two delay times, halves
            /// and floors the result, and returns 1 + 2n, so the length is odd and at least 1.
            /// Delays 0 and 1E-07 give width 4.8, floor(2.4) = 2, and a length of 5. Fewer than two
            /// delays give width 0 and a length of 1.
            /// </summary>
            internal static int calcSmoothingInterval(double[] delayTimes)
            {
                double width;
                if (delayTimes.Length >= 2)
                {
                    // Only the gap between the first two entries is used, so spacing further along
                    // the array has no effect.
                    width = 4.8E-07 / (delayTimes[1] - delayTimes[0]);
                }
                else
                {
                    width = 0.0;
                }
                int count = 1 + 2 * (int)Math.Floor(width * 0.5);
                int result;
                // Decreasing delays make width negative: -4.8 floors to -3 and gives -5, so the
                // length falls back to 1 here.
                if (count > 0)
                {
                    result = count;
                }
                else
                {
                    result = 1;
                }
                return result;
            }
            /// <summary>
            /// Each call returns Some(average, next state), or None to stop, which is the shape an
            /// unfold generator takes. The state's sum must already hold the first window's total,
            /// because this step never computes it from scratch.
            /// </summary>
            [global::System.Serializable]
            internal sealed class MovingAverageStep : FSharpFunc<Tuple<int, int, double>, FSharpOption<Tuple<double, Tuple<int, int, double>>>>
            {
                public double[] src;
                public double intervalF;
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal MovingAverageStep(double[] src, double intervalF)
                {
                    this.src = src;
                    this.intervalF = intervalF;
                }
                public override FSharpOption<Tuple<double, Tuple<int, int, double>>> Invoke(Tuple<int, int, double> tupledArg)
                {
                    int startIndex = tupledArg.Item1;
                    int endIndex = tupledArg.Item2;
                    double sum = tupledArg.Item3;
                    FSharpOption<Tuple<double, Tuple<int, int, double>>> result;
                    if (endIndex < this.src.Length)
                    {
                        // The window is src[start] up to but not including src[end]. The next sum
                        // drops src[start] and adds src[end], so each step costs the same however
                        // wide the window is.
                        double nextSum = sum - this.src[startIndex] + this.src[endIndex];
                        result = FSharpOption<Tuple<double, Tuple<int, int, double>>>.Some(new Tuple<double, Tuple<int, int, double>>(sum / this.intervalF, new Tuple<int, int, double>(startIndex + 1, endIndex + 1, nextSum)));
                    }
                    else
                    {
                        // Once end reaches the array length, the current sum has still not been
                        // emitted, so it is emitted once with start set to -1. The next call then
                        // returns None. For src [1; 2; 3; 4] with intervalF 2 and seed (0, 2, 3),
                        // the outputs are 1.5, 2.5 and 3.5, then None.
                        if (startIndex <= -1)
                        {
                            result = null;
                        }
                        else
                        {
                            result = FSharpOption<Tuple<double, Tuple<int, int, double>>>.Some(new Tuple<double, Tuple<int, int, double>>(sum / this.intervalF, new Tuple<int, int, double>(-1, endIndex, 0.0)));
                        }
                    }
                    return result;
                }
            }

        }
    }

}
