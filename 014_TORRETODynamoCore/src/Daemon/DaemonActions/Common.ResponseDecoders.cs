using System;
using static Akkling.ActorRefs;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using static TORRETO.DynamoCore.Daemon.Control.DaemonControl;
using static TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Internal;

namespace TORRETO.DynamoCore.Daemon.DaemonActions
{
    /// <summary>
    /// Module containing implementations of some core daemon functions.
    /// </summary>
    public static partial class Actions
    {
        public static partial class Common
        {

            /// <summary>
            /// Decode a string response and process the results using a static 'processor' function.
            /// </summary>
            /// <param name="decodeResults"></param>
            /// <returns></returns>
            public static FSharpFunc<string, Types.Action<T>> decode<T>(FSharpFunc<string, FSharpResult<T, string>> decodeResults)
            {
                // Any error string from the decoder passes through convertDecodeResult, so every
                // decoder built here reports failure the same way.
                return FuncConvert.FromFunc<string, Types.Action<T>>(results => convertDecodeResult(decodeResults.Invoke(results)));
            }

            /// <summary>
            /// Decodes a positive out of the daemon.  I.e. something is done
            /// </summary>
            public static FSharpFunc<string, Types.Action<string>> positive
            {
                get
                {
                    // Wraps the raw text as Done without inspecting it, so empty text is also
                    // reported as done.
                    return FuncConvert.FromFunc<string, Types.Action<string>>(Item => Types.Action<string>.NewDone(Item));
                }

            }

            /// <summary>
            /// Decode a boolean out of the daemon - "true" = true, "false" = false
            /// </summary>
            public static FSharpFunc<string, Types.Action<bool>> parseBool
            {
                get
                {
                    // Reads the "Result" entry from the split reply and parses it with
                    // Internal.parseBool.
                    return FuncConvert.FromFunc<string, Types.Action<bool>>(results =>
                     convertDecodeResult(
                       getResult(
                           Internal.parseBool, "Result", "result", Internal.splitResults(results))));
                }

            }

            /// <summary>
            /// Decodes a done out of the daemon.  I.e. something is done
            /// Backward compatibility - redirected to positive.
            /// </summary>
            public static FSharpFunc<string, Types.Action<string>> done
            {
                get
                {
                    // Shares the exact decoder returned by positive, so any change there changes
                    // done as well.
                    return positive;
                }

            }
            /// <summary>
            /// Wraps a string from the daemon in Some
            /// </summary>
            public static FSharpFunc<string, FSharpOption<string>> some
            {
                get
                {
                    return FuncConvert.FromFunc<string, FSharpOption<string>>(Value => FSharpOption<string>.Some(Value));
                }
            }

            /// <summary>
            /// Decode a list of strings separated by new lines from the daemon
            /// </summary>
            public static FSharpFunc<string, Types.Action<string[]>> toLines
            {
                get
                {
                    return FuncConvert.FromFunc<string, Types.Action<string[]>>(results => convertDecodeResult(
                        splitResults(results)
                        ));
                }

            }

            /// <summary>
            /// Decodes some quoted string thing
            /// </summary>
            public static FSharpFunc<string, Types.Action<string>> decodeSomeQuotedString
            {
                get
                {
                    return positive;
                }

            }

            public static FSharpFunc<string, Types.Action<bool>> verifySwitchState(string @switch)
            {
                // The switch name is captured when the decoder is built, so one decoder checks
                // only that switch.
                return FuncConvert.FromFunc<string, Types.Action<bool>>(results => convertDecodeResult(
                        handleSetSwitchResponse(@switch, results)
                        ));
            }

            /// <summary>
            /// Decodes a positive out of the daemon.  I.e. something is done
            /// </summary>
            public static FSharpFunc<string, Types.Action<string>> decodeSomeString
            {
                get
                {
                    return positive;
                }
            }

            /// <summary>
            /// Ignores the daemon's response and reports success
            /// </summary>
            public static FSharpFunc<string, Types.Action<Unit>> ignoreResults
            {
                get
                {
                    // Reports Ok whatever the text is, including an empty or error reply.
                    return FuncConvert.FromFunc<string, Types.Action<Unit>>(results => convertDecodeResult(FSharpResult<Unit, string>.NewOk(null)));
                }
            }

            /// <summary>
            /// Handle some raw string
            /// </summary>
            public static FSharpFunc<string, Types.Action<string>> someString
            {
                get
                {
                    return positive;
                }
            }
            /// <summary>
            /// Day some entity.  I.e. some disposable type
            /// </summary>
            public static FSharpFunc<string, Types.Action<string>> someEntity
            {
                get
                {
                    return positive;
                }
            }


            /// <summary>
            /// Some string parseable into an integer
            /// </summary>
            public static FSharpFunc<string, Types.Action<string>> someStringParseInt
            {
                get
                {
                    return positive;
                }
            }

            /// <summary>
            /// Some string parseable into a float
            /// </summary>
            public static FSharpFunc<string, FSharpOption<string>> someStringParseFloat { get; } = FuncConvert.FromFunc<string, FSharpOption<string>>(Value => FSharpOption<string>.Some(Value));

            /// <summary>
            /// Some string parseable into a double
            /// </summary>
            public static FSharpFunc<string, FSharpOption<string>> someStringParseDouble { get; } = FuncConvert.FromFunc<string, FSharpOption<string>>(Value => FSharpOption<string>.Some(Value));


            /// <summary>
            /// Some string parseable into bool
            /// </summary>
            public static FSharpFunc<string, FSharpOption<string>> someStringBoolIfExists
            {
                get;
            } = FuncConvert.FromFunc<string, FSharpOption<string>>(Value => FSharpOption<string>.Some(Value));



            /// <summary>
            /// Group of two comma separable floats
            /// </summary>
            public static FSharpFunc<string, FSharpOption<string>> someGroupOf2Floats { get; } = FuncConvert.FromFunc<string, FSharpOption<string>>(Value => FSharpOption<string>.Some(Value));

            /// <summary>
            /// List of comma separable strings
            /// </summary>
            public static FSharpFunc<string, FSharpOption<string>> getListOfStringsCommaSeparated { get; } = FuncConvert.FromFunc<string, FSharpOption<string>>(Value => FSharpOption<string>.Some(Value));


            /// <summary>
            /// Returns a function that changes the ref on every call, so the same ref must not be
            /// shared between unrelated slices.
            /// </summary>
            internal static FSharpFunc<string, SliceElement> formSliceElement(FSharpRef<int> index)
            {
                return FuncConvert.FromFunc<string, SliceElement>(elt =>
                {
                    // Each element is expected as "name=bits*count", and anything after an '@' is
                    // dropped. A text without '=' or '*' throws on the index, and a count that is
                    // not a number throws in ParseInt32.
                    string[] fields = elt.Split('=');
                    string[] subfields = fields[1].Split('@')[0].Split('*');

                    // Trim() added to name as it was coming back with whitespace.
                    int numBitsPerElement = LanguagePrimitives.ParseInt32(subfields[0]);
                    int numElementsPerOffset = LanguagePrimitives.ParseInt32(subfields[1]);
                    // The element starts at the running bit offset held in the shared ref, before
                    // that offset is advanced.
                    var sliceElement = new SliceElement(fields[0].Trim(), numBitsPerElement, numElementsPerOffset, index.contents);
                    // Moves the shared offset past this element. For example, "a=8*4" at offset 0
                    // starts at 0 and leaves 32 for the next element. Elements must be formed in
                    // daemon order, and reusing the same ref carries on counting from where it
                    // stopped.
                    index.contents = index.contents + sliceElement.count * sliceElement.size;
                    return sliceElement;
                });
            }

            /// <summary>
            /// Throws on null; only the empty string counts as empty, so whitespace is kept.
            /// </summary>
            internal static bool isNotEmpty(string s) => s.Length > 0;

            internal static FSharpFunc<SliceElement, bool> isNamed(string name)
            {
                // Ordinal, case-sensitive comparison, and a null name matches only a null name.
                return FuncConvert.FromFunc<SliceElement, bool>(e => string.Equals(e.name, name));
            }



            /// <summary>
            /// Decode from the daemon a slice
            /// </summary>
            public static FSharpFunc<string, Types.Action<SliceElement[]>> toSlice
            {
                get
                {
                    return FuncConvert.FromFunc<string, Types.Action<SliceElement[]>>(results => convertDecodeResult(handleGetSliceElementsResponse(results)));
                }

            }



            internal static Alarm fromExtract(int i, string name, ulong criticalBitmask, ulong majorBitmask, ulong minorBitmask, ulong informationalBitmask)
            {
                // Shifting a ulong uses only the low six bits of the count, so i must stay within
                // 0..63; for example, i = 3 gives the bit 8.
                var alarmIndexAsBit = (1UL << i);

                string alarmName = name;
                Severity alarmSeverity;
                // Severity is chosen in the order critical, major, minor, informational, so a bit
                // set in several masks takes the highest grade. A bit in none of the masks gives
                // Unset.
                if ((alarmIndexAsBit & criticalBitmask) != 0UL)
                {
                    alarmSeverity = Severity.Critical;
                }
                else if ((alarmIndexAsBit & majorBitmask) != 0UL)
                {
                    alarmSeverity = Severity.Major;
                }
                else if ((alarmIndexAsBit & minorBitmask) != 0UL)
                {
                    alarmSeverity = Severity.Minor;
                }
                else if ((alarmIndexAsBit & informationalBitmask) != 0UL)
                {
                    alarmSeverity = Severity.Informational;
                }
                else
                {
                    alarmSeverity = Severity.Unset;
                }
                var alarm = new Alarm(alarmName, alarmSeverity);
                return alarm;

            }

            // Internal workers
            internal static FSharpFunc<CommandDescription[], Types.Action<Alarm[]>> handleDescribeCmds(IActorRef<ControlMsg> daemon)
            {
                return FuncConvert.FromFunc<CommandDescription[], Types.Action<Alarm[]>>(cmds =>
                {
                    // The 64-bit alarm query is used only when a command named exactly
                    // "GetAlarmDescription64" is listed. The match is ordinal and case-sensitive.
                    // TryFind gives null for None, so any other list falls back to the 32-bit
                    // query.
                    if(ArrayModule.TryFind(FuncConvert.FromFunc<CommandDescription, bool>(cmd => string.Equals(cmd.cmd, "GetAlarmDescription64")), cmds) != null)
                    {
                        return getAlarms64(daemon);
                    }
                    else
                    {
                        return getAlarms32(daemon);
                    }
                });

            }

            /// <summary>
            /// Parse a control client from a "client|level|name" line
            /// </summary>
            internal static FSharpOption<ControlClient> parseControlClient(string controlClient)
            {
                string[] fields = controlClient.Split('|');
                // A line with more or fewer than three '|' fields yields None rather than an
                // error, so callers can skip malformed lines.
                if(fields.Length == 3)
                {
                    string clientId = fields[0];
                    // A level field that is not an integer throws here instead of yielding None.
                    ClientControlLevel level = ClientControlLevel.FromInt(LanguagePrimitives.ParseInt32(fields[1]));
                    // The fields arrive as id|level|name, but the constructor takes name, level,
                    // id.
                    return FSharpOption<ControlClient>.Some(new ControlClient(fields[2], level, clientId));
                }
                return null;
            }

            /// <summary>
            /// Decode from the daemon a list of control clients
            /// </summary>
            public static FSharpFunc<string, Types.Action<ControlClient[]>> toControlClients
            {
                get
                {
                    return FuncConvert.FromFunc<string, Types.Action<ControlClient[]>>(results => convertDecodeResult(handleGetControlClientsResponse(results)));
                }
            }

            /// <summary>
            /// Decode the daemon's answer to a control request
            /// </summary>
            public static FSharpFunc<string, Types.Action<bool>> requestControl
            {
                get
                {
                    // Uses the same boolean parsing as parseBool but reads the "Status" entry,
                    // with "Request Control" passed where parseBool passes "result".
                    return decode(FuncConvert.FromFunc<string, FSharpResult<bool, string>>(results =>
                        getResult(Internal.parseBool, "Status", "Request Control", Internal.splitResults(results))));
                }
            }

        }

    }
}
