using System;
using System.Globalization;
using System.Linq;

using static Akkling.ActorRefs;
using FsToolkit.ErrorHandling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.FsUtilities;

using TORRETO.DynamoCore.Daemon.Control;

namespace TORRETO.DynamoCore.Daemon.DaemonActions
{
    public static partial class Actions
    {
        public static partial class Common
        {
            /// ignores the response and finishes the action without a value
            [Serializable]
            internal sealed partial class arl : FSharpFunc<string, Types.Action<Unit>>
            {
                public override Types.Action<Unit> Invoke(string results)
                {
                    return Internal.convertDecodeResult(FSharpResult<Unit, string>.NewOk(null));
                }

                internal static readonly arl Instance = new arl();
            }

            /// finishes the action with the response as it is
            [Serializable]
            internal sealed class DoneWithResponse : FSharpFunc<string, Types.Action<string>>
            {
                internal DoneWithResponse()
                {
                }

                public override Types.Action<string> Invoke(string item)
                {
                    return Types.Action<string>.NewDone(item);
                }

                internal static readonly DoneWithResponse Instance = new DoneWithResponse();
            }
        }

        internal static partial class Internal
        {
            private static readonly FSharpFunc<string, Types.Action<string>> doneAction =
                FSharpFunc<string, Types.Action<string>>.FromConverter(item => Types.Action<string>.NewDone(item));

            private static readonly FSharpFunc<string, FSharpOption<bool>> parseBoolFunc =
                FSharpFunc<string, FSharpOption<bool>>.FromConverter(x => toBool(parseInt(x)));

            /// Utility function that parses ints and returns an option
            internal static FSharpOption<int> parseInt(string s)
            {
                if (int.TryParse(s, out var value))
                {
                    return FSharpOption<int>.Some(value); // Return Some value if parsing succeeded
                }
                return null;
            }

            /// Utility function that parses bool ints and returns an option
            internal static FSharpFunc<string, FSharpOption<bool>> parseBool => parseBoolFunc;

            /// Utility function that parses floats and returns an option
            internal static FSharpOption<double> parseFloat(string s)
            {
                if (double.TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var value))
                {
                    return FSharpOption<double>.Some(MeasurementUnits.addUnits(value));
                }
                return null;
            }

            internal static FSharpMap<string, string> splitResults(string results)
            {
                var pairs = results.Split('\n')
                    // split each line into key value *Type* like a map
                    // "pot_temp=19.23" -> "pot_temp", 19.23
                    .Select(value =>
                    {
                        if (value.Contains("="))
                        {
                            var parts = value.Split(new[] { '=' }, 2);
                            return new Tuple<string, string>(parts[0].ToLower(), parts[1].TrimEnd('\r', '\n'));
                        }
                        return new Tuple<string, string>("", "");
                    })
                    // check that the key is not an empty string
                    .Where(pair => !pair.Item1.Equals(""));
                return MapModule.OfSeq(pairs);
            }

            /// gets a key from the results map and stops if it can't
            internal static FSharpResult<TResult, string> getResult<T, TResult>(
                FSharpFunc<T, FSharpOption<TResult>> parse, // parsing function is passed in
                string key,
                string name,
                FSharpMap<string, T> results)
            {
                var value = Result.requireSome<string, T>(
                    $"Failed to find {name}",
                    MapModule.TryFind(key.ToLower(), results));
                if (value.IsError)
                {
                    return FSharpResult<TResult, string>.NewError(value.ErrorValue);
                }
                return parseFound(parse, name, value.ResultValue);
            }

            /// converts the results of decodeResults in a run action
            internal static Types.Action<T> convertDecodeResult<T>(FSharpResult<T, string> results)
            {
                if (results.IsError)
                {
                    return Types.Action<T>.NewError(Types.ActionError.NewDecodeError(results.ErrorValue));
                }
                return Types.Action<T>.NewDone(results.ResultValue);
            }

            /// sends a command to the Daemon and returns the result
            internal static Types.Action<string> sendCmd(
                IActorRef<DaemonControl.ControlMsg> daemon,
                string cmd)
            {
                return Types.Action<string>.NewSend(cmd, daemon, doneAction);
            }

            /// generic implementation of actions wrapping a command
            internal static Types.Action<T> implementCmdAction<T>(
                IActorRef<DaemonControl.ControlMsg> daemon,
                string cmd, // the command to send
                FSharpFunc<string, FSharpResult<T, string>> decodeResults) // the function to decode the response
            {
                return RunActions.daemonActions.Run(
                    RunActions.daemonActions.Delay<T>(
                        FSharpFunc<Unit, Types.Action<T>>.FromConverter(_ =>
                            RunActions.daemonActions.Bind<string, T>(
                                Types.Action<string>.NewSend(cmd, daemon, doneAction),
                                // pass results to the decode function and make the action
                                // fail if the function fails.
                                FSharpFunc<string, Types.Action<T>>.FromConverter(results =>
                                    RunActions.daemonActions.ReturnFrom<T>(
                                        convertDecodeResult(decodeResults.Invoke(results))))))));
            }
        }
    }
}
