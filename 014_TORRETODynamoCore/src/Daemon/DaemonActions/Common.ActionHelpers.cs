using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;

namespace TORRETO.DynamoCore.Daemon.DaemonActions
{
    /// <summary>
    /// Members the other pieces of Actions call but that no piece held, written from their callers.
    /// </summary>
    public static partial class Actions
    {
        /// <summary>
        /// Ascii85 place weights, 85^4 down to 85^0, read by Dls.asc85Exponents.
        /// </summary>
        internal static readonly uint[] dyl = new uint[] { 52200625u, 614125u, 7225u, 85u, 1u };

        /// <summary>
        /// An action done at once with the value (called by the other parts).
        /// </summary>
        public static Types.Action<a> wrapValue<a>(a value) => Types.Action<a>.NewDone(value);

        /// <summary>
        /// An action that fails at once with the error (called by the other parts).
        /// </summary>
        public static Types.Action<a> error<a>(Types.ActionError err) => Types.Action<a>.NewError(err);

        /// <summary>
        /// The action with f applied to its result (called by the other parts).
        /// </summary>
        public static Types.Action<b> mapAction<a, b>(FSharpFunc<a, b> f, Types.Action<a> action) =>
            RunActions.bindAction(FuncConvert.FromFunc<a, Types.Action<b>>(x => Types.Action<b>.NewDone(f.Invoke(x))), action);

        public static partial class Temperature
        {
            /// <summary>
            /// Reads the remaining temperature control fields after the target set point.
            /// </summary>
            internal static FSharpResult<TempCtrlInfo, string> dse(FSharpMap<string, string> resultsMap, double targetSetPoint)
            {
                // The parser wraps Internal.parseFloat, so every field below must hold a number.
                var parse = FuncConvert.FromFunc<string, FSharpOption<double>>(Internal.parseFloat);
                // Fields are read in the order ramp rate, minimum, maximum, lock range. The first
                // one that fails is the error returned, so a reply missing two fields reports only
                // the earlier one.
                var rampRate = Internal.getResult(parse, "RampRate", "Ramp Rate", resultsMap);
                if (rampRate.IsError) return FSharpResult<TempCtrlInfo, string>.NewError(rampRate.ErrorValue);
                var minTemp = Internal.getResult(parse, "MinTemp", "Minimum Temperature", resultsMap);
                if (minTemp.IsError) return FSharpResult<TempCtrlInfo, string>.NewError(minTemp.ErrorValue);
                var maxTemp = Internal.getResult(parse, "MaxTemp", "Maximum Temperature", resultsMap);
                if (maxTemp.IsError) return FSharpResult<TempCtrlInfo, string>.NewError(maxTemp.ErrorValue);
                var lockRange = Internal.getResult(parse, "TempLockRange", "Temperature Lock Range", resultsMap);
                if (lockRange.IsError) return FSharpResult<TempCtrlInfo, string>.NewError(lockRange.ErrorValue);
                // The set point is passed through as given and is not read from this map.
                return FSharpResult<TempCtrlInfo, string>.NewOk(new TempCtrlInfo(targetSetPoint, rampRate.ResultValue, minTemp.ResultValue, maxTemp.ResultValue, lockRange.ResultValue));
            }
        }

        public static partial class Dls
        {
            internal sealed partial class Ascii85CharStep
            {
                public byte lowlimit;
                public byte highLimit;
                public uint n;
                public int i;
            }

            /// <summary>
            /// Throws for a character outside the Ascii85 digit range; asc85Decode turns that into None.
            /// </summary>
            internal static void dtg(byte lowlimit, byte highLimit, byte code)
            {
                // Both limits are inclusive: a code equal to either limit passes.
                if (code < lowlimit || code > highLimit)
                    throw new ArgumentOutOfRangeException(nameof(code), $"'{(char)code}' is not an Ascii85 digit");
            }

            internal sealed partial class FirstSettingResult
            {
                /// <summary>
                /// The reply is split into a key/value map and its "Result" entry is parsed;
                /// SecondSettingResult does the same lookup.
                /// </summary>
                public override FSharpResult<double, string> Invoke(string results) =>
                    Internal.getResult(this.parse, "Result", "result", Internal.splitResults(results));
            }

            internal sealed partial class SecondSettingResult
            {
                public override FSharpResult<double, string> Invoke(string results) =>
                    Internal.getResult(this.parse, "Result", "result", Internal.splitResults(results));
            }
        }

        public static partial class Common
        {
            internal sealed partial class ParseStringResult1
            {
                /// <summary>
                /// This is the same "Result" lookup as the other single-result parsers, differing
                /// only in what this.parse accepts.
                /// </summary>
                public override FSharpResult<string, string> Invoke(string results) =>
                    Internal.getResult(this.parse, "Result", "result", Internal.splitResults(results));
            }

            internal sealed partial class ParseStringResult2
            {
                public override FSharpResult<string, string> Invoke(string results) =>
                    Internal.getResult(this.parse, "Result", "result", Internal.splitResults(results));
            }

            internal sealed partial class ParseFloatResult
            {
                public override FSharpResult<double, string> Invoke(string results) =>
                    Internal.getResult(this.parse, "Result", "result", Internal.splitResults(results));
            }

            internal sealed partial class ParseNamedStringResult
            {
                /// <summary>
                /// The reply carries the value under the name asked for.
                /// </summary>
                public override FSharpResult<string, string> Invoke(string results) =>
                    Internal.getResult(this.parse, this.name, this.name, Internal.splitResults(results));
            }

            /// <summary>
            /// Drops the ("", "") pairs that toCommandDescriptions makes of lines it can't read.
            /// </summary>
            [Serializable]
            internal sealed class anz : FSharpFunc<Tuple<string, string>, bool>
            {
                /// <summary>
                /// Only the key is checked, so a pair with a nonempty key and an empty value is
                /// kept.
                /// </summary>
                public override bool Invoke(Tuple<string, string> t) => t.Item1.Length > 0;
                /// <summary>
                /// The filter holds no state, so one shared instance serves every call.
                /// </summary>
                internal static readonly anz dva = new anz();
            }

            [Serializable]
            internal sealed class aoa : FSharpFunc<string, Types.Action<CommandDescription[]>>
            {
                /// <summary>
                /// Decoding waits until the reply arrives; the shared instance holds no state.
                /// </summary>
                public override Types.Action<CommandDescription[]> Invoke(string results) => Internal.convertDecodeResult(toCommandDescriptions(results));
                internal static readonly aoa dvb = new aoa();
            }

            /// <summary>
            /// First and last marker lines of a list reply; splitResults keeps the lines between them.
            /// </summary>
            [Serializable]
            internal sealed class aoc : FSharpFunc<string, bool>
            {
                /// <summary>
                /// Case is ignored, but the whole line must be the word: " begin" with a leading
                /// space does not match.
                /// </summary>
                public override bool Invoke(string line) => string.Equals(line, "begin", StringComparison.OrdinalIgnoreCase);
                internal static readonly aoc dvd = new aoc();
            }

            [Serializable]
            internal sealed class aod : FSharpFunc<string, bool>
            {
                /// <summary>
                /// The end marker follows the same rule as the begin marker: the whole line, in any
                /// case.
                /// </summary>
                public override bool Invoke(string line) => string.Equals(line, "end", StringComparison.OrdinalIgnoreCase);
                internal static readonly aod dve = new aod();
            }

            [Serializable]
            internal sealed class apw : FSharpFunc<string, Types.Action<string[]>>
            {
                /// <summary>
                /// The switch list is decoded only when the reply arrives, through the same
                /// conversion as the other list replies.
                /// </summary>
                public override Types.Action<string[]> Invoke(string results) => Internal.convertDecodeResult(handleGetSwitchListResponse(results));
                internal static readonly apw dwt = new apw();
            }

            [Serializable]
            internal sealed class apy : FSharpFunc<bool, FSharpResult<bool, string>>
            {
                /// <summary>
                /// A state already read is wrapped as Ok; this step never yields an error.
                /// </summary>
                public override FSharpResult<bool, string> Invoke(bool state) => FSharpResult<bool, string>.NewOk(state);
                internal static readonly apy dwv = new apy();
            }

            /// <summary>
            /// Without a "Switch State" entry the state is read from the entry named after the switch.
            /// </summary>
            [Serializable]
            internal sealed class apz : FSharpFunc<string, FSharpResult<bool, string>>
            {
                public string @switch;
                public FSharpMap<string, string> parsedResults;

                internal apz(string @switch, FSharpMap<string, string> parsedResults)
                {
                    this.@switch = @switch;
                    this.parsedResults = parsedResults;
                }

                /// <summary>
                /// The error from the first lookup is dropped, and the fallback lookup's result
                /// stands, whether success or its own error.
                /// </summary>
                public override FSharpResult<bool, string> Invoke(string error) =>
                    Internal.getResult(Internal.parseBool, this.@switch, this.@switch, this.parsedResults);
            }

            [Serializable]
            internal sealed class aqp : OptimizedClosures.FSharpFunc<int, string, Alarm>
            {
                /// <summary>
                /// The four masks are fixed when the closure is built, so one instance applies the
                /// same masks to every alarm in a reply.
                /// </summary>
                public ulong criticalBitmask;
                public ulong majorBitmask;
                public ulong minorBitmask;
                public ulong informationalBitmask;

                internal aqp(ulong criticalBitmask, ulong majorBitmask, ulong minorBitmask, ulong informationalBitmask)
                {
                    this.criticalBitmask = criticalBitmask;
                    this.majorBitmask = majorBitmask;
                    this.minorBitmask = minorBitmask;
                    this.informationalBitmask = informationalBitmask;
                }

                /// <summary>
                /// i and name vary per alarm; fromExtract gets the same four masks each time.
                /// </summary>
                public override Alarm Invoke(int i, string name) =>
                    fromExtract(i, name, this.criticalBitmask, this.majorBitmask, this.minorBitmask, this.informationalBitmask);
            }

            [Serializable]
            internal sealed class aqq : FSharpFunc<string, Types.Action<Alarm[]>>
            {
                public override Types.Action<Alarm[]> Invoke(string results) => Internal.convertDecodeResult(handleGetAlarmsResponse(results));
                internal static readonly aqq dxi = new aqq();
            }

            [Serializable]
            internal sealed class aqs : FSharpFunc<string, Types.Action<Alarm[]>>
            {
                /// <summary>
                /// This decodes exactly as aqq does; the two differ only in where they are used.
                /// </summary>
                public override Types.Action<Alarm[]> Invoke(string results) => Internal.convertDecodeResult(handleGetAlarmsResponse(results));
                internal static readonly aqs dxk = new aqs();
            }
        }

        internal static partial class Internal
        {
            /// <summary>
            /// Parses a value found under a key; a value that doesn't parse is an error naming it.
            /// </summary>
            internal static FSharpResult<TResult, string> parseFound<T, TResult>(FSharpFunc<T, FSharpOption<TResult>> parse, string name, T value)
            {
                // An F# None is null in C#, so a null option means the parse failed. For example,
                // name "Ramp Rate" with value "abc" gives "Failed to parse Ramp Rate: abc".
                var parsed = parse.Invoke(value);
                return parsed != null
                    ? FSharpResult<TResult, string>.NewOk(parsed.Value)
                    : FSharpResult<TResult, string>.NewError($"Failed to parse {name}: {value}");
            }

            /// <summary>
            /// 1 is true and 0 is false; anything else is None.
            /// </summary>
            internal static FSharpOption<bool> toBool(FSharpOption<int> value)
            {
                // A missing number stays missing.
                if (value == null) return null;
                if (value.Value == 1) return FSharpOption<bool>.Some(true);
                if (value.Value == 0) return FSharpOption<bool>.Some(false);
                // Values such as 2 or -1 give None rather than true.
                return null;
            }
        }
    }
}
