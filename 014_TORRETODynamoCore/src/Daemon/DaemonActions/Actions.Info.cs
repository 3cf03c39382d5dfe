/*
 * Builds daemon query actions: each public method sends one command to the daemon through
 * Internal.implementCmdAction and hands it a decoder that turns the reply text into a typed value
 * or an error string. Most decoders go through Internal.splitResults to get a key/value map, then
 * Internal.getResult with a parser function to pick one entry. The shared parser delegates
 * (someText, parseFloatFunc, parseIntFunc) are built once and reused by every getter. Enumerated
 * replies are read as ints and mapped to union cases, and multi-field replies are decoded field by
 * field, stopping at the first field that fails.
 */
using System;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Instrument;
using ControlMsg = TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg;
using IDaemon = Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>;

namespace TORRETO.DynamoCore.Daemon.DaemonActions
{
    /// <summary>
    /// Members of Actions that the Instrument Info part calls (instrument definitions, Triggers,
    /// DefUtils) but that no piece of Actions held. Written from those callers by the Info helper
    /// (requests in /work/notes/014-info.md; nobody answered, and Actions.Control.cs did the same for
    /// Control). Every action sends one command to the daemon and decodes the "key=value" reply
    /// (keys matched case-insensitively, see daemon-protocol.md); a reply without the key, or with a
    /// value that does not parse, makes the action fail with a DecodeError.
    /// </summary>
    public static partial class Actions
    {
        /// <summary>
        /// Parses <paramref name="value"/>; a value that does not parse makes the action fail with a
        /// DecodeError naming <paramref name="name"/>.
        /// </summary>
        public static Types.Action<c> parseValueAction<a, b, c>(a name, FSharpFunc<b, FSharpOption<c>> parse, b value)
        {
            // F# represents None as null, so the null check below is how a failed parse is
            // detected; for example name "Gain" with an int parser and value "abc" gives a
            // DecodeError reading Failed to parse Gain from "abc".
            FSharpOption<c> parsed = parse.Invoke(value);
            if (parsed == null)
            {
                return Types.Action<c>.NewError(Types.ActionError.NewDecodeError($"Failed to parse {name} from \"{value}\""));
            }
            // Only reached when the parser returned Some, so parsed.Value cannot throw here.
            return Types.Action<c>.NewDone(parsed.Value);
        }

        internal static partial class Internal
        {
            /// <summary>The parsed value, or <paramref name="defaultValue"/> when it does not parse.</summary>
            internal static b parseWithDefault<a, b>(FSharpFunc<a, FSharpOption<b>> parse, b defaultValue, a value)
            {
                // Same None-as-null test as parseValueAction, but a failure falls back to the
                // caller's default instead of an error; parsing "x" as an int with default 0
                // yields 0.
                FSharpOption<b> parsed = parse.Invoke(value);
                return parsed == null ? defaultValue : parsed.Value;
            }

            /// <summary>Sends <paramref name="cmd"/> and reads the value under <paramref name="key"/>.</summary>
            internal static Types.Action<T> getValue<T>(IDaemon daemon, string cmd, string key, FSharpFunc<string, FSharpOption<T>> parse)
            {
                // The reply key is passed in both name positions of getResult, whereas the
                // multi-field decoders below pass a separate lowercase description as the second
                // one.
                return implementCmdAction<T>(daemon, cmd,
                    FuncConvert.FromFunc<string, FSharpResult<T, string>>(results => getResult<string, T>(parse, key, key, splitResults(results))));
            }

            /// <summary>
            /// Always returns Some, so a getter using it can only fail when the key is absent from
            /// the reply, never on the value itself.
            /// </summary>
            internal static readonly FSharpFunc<string, FSharpOption<string>> someText =
                FuncConvert.FromFunc<string, FSharpOption<string>>(s => FSharpOption<string>.Some(s));

            /// <summary>
            /// Wraps parseFloat once as an F# function value so every float getter shares one
            /// delegate instead of allocating a new one per call.
            /// </summary>
            internal static readonly FSharpFunc<string, FSharpOption<double>> parseFloatFunc =
                FuncConvert.FromFunc<string, FSharpOption<double>>(s => parseFloat(s));

            /// <summary>
            /// Shared int parser, used by getIntValue and by every decoder that reads numeric
            /// fields.
            /// </summary>
            internal static readonly FSharpFunc<string, FSharpOption<int>> parseIntFunc =
                FuncConvert.FromFunc<string, FSharpOption<int>>(s => parseInt(s));

            /// <summary>Sends <paramref name="cmd"/>; the int under <paramref name="key"/> is mapped by <paramref name="ofInt"/>.</summary>
            internal static Types.Action<T> getIntValue<T>(IDaemon daemon, string cmd, string key, Func<int, T> ofInt)
            {
                // Like getValue, but the int is parsed first and only then mapped by ofInt, so
                // ofInt is never called when the key is missing or the value is not an int.
                return implementCmdAction<T>(daemon, cmd,
                    FuncConvert.FromFunc<string, FSharpResult<T, string>>(results =>
                    {
                        FSharpResult<int, string> i = getResult<string, int>(parseIntFunc, key, key, splitResults(results));
                        // The error string is carried across unchanged; only the Ok type changes
                        // from int to T.
                        return i.IsError ? FSharpResult<T, string>.NewError(i.ErrorValue) : FSharpResult<T, string>.NewOk(ofInt(i.ResultValue));
                    }));
            }
        }

        public static partial class Common
        {
            /// <summary>"GetParameter name"; the raw text under the parameter's name.</summary>
            public static Types.Action<string> getParameter(IDaemon daemon, string name)
            {
                // The same name is used as the command argument and as the reply key, so
                // getParameter "LeakCheckDuration" sends GetParameter LeakCheckDuration and reads
                // the LeakCheckDuration entry.
                return Internal.getValue(daemon, "GetParameter " + name, name, Internal.someText);
            }

            /// <summary>GetSwitch "name"; the state under "Switch State" (0/1).</summary>
            public static Types.Action<bool> getSwitch(IDaemon daemon, string name)
            {
                // Unlike GetParameter, the switch name is wrapped in double quotes inside the
                // command, and the reply is read under a fixed key rather than under the name.
                return Internal.getValue(daemon, $"GetSwitch \"{name}\"", "Switch State", Internal.parseBool);
            }

            public static Types.Action<string> getComputerName(IDaemon daemon)
            {
                // The value is returned as raw text; the only failure is a reply without the
                // Computer Name key.
                return Internal.getValue(daemon, "GetComputerName", "Computer Name", Internal.someText);
            }

            public static Types.Action<string> getFirmwareVersion(IDaemon daemon)
            {
                // Returned unparsed, so any version format the daemon sends is accepted as long as
                // the key is present.
                return Internal.getValue(daemon, "GetFirmwareVersion", "Firmware Version", Internal.someText);
            }

            /// <summary>The time between correlation functions (s).</summary>
            public static Types.Action<double> getCollectionInterval(IDaemon daemon)
            {
                // Parsed with the shared float parser; a non-numeric value fails the action rather
                // than producing a default.
                return Internal.getValue(daemon, "GetCollectionInterval", "Collection Interval", Internal.parseFloatFunc);
            }
        }

        public static partial class Temperature
        {
            /// <summary>"GetTempCtrlInfo index": TargetSetPoint, RampRate, MinTemp, MaxTemp, TempLockRange.</summary>
            public static Types.Action<DaemonTypes.TempCtrlInfo> getControlInfo<a>(IDaemon daemon, a cellTemperatureIndex)
            {
                // The index is generic and only formatted into the command text, so any value
                // whose string form the daemon accepts can be passed; the reply fields are left to
                // decodeTempCtrlInfo.
                return Internal.implementCmdAction<DaemonTypes.TempCtrlInfo>(daemon, $"GetTempCtrlInfo {cellTemperatureIndex}",
                    FuncConvert.FromFunc<string, FSharpResult<DaemonTypes.TempCtrlInfo, string>>(decodeTempCtrlInfo));
            }

            /// <summary>"GetTemperatureSetPoint index": "Temperature (C)" and "Ramp rate (C/min)".</summary>
            public static Types.Action<DaemonTypes.TemperatureResult> getSetPoint(IDaemon daemon, int index)
            {
                // Takes an int index, unlike getControlInfo, and delegates all field reading to
                // decodeTemperatureResult.
                return Internal.implementCmdAction<DaemonTypes.TemperatureResult>(daemon, $"GetTemperatureSetPoint {index}",
                    FuncConvert.FromFunc<string, FSharpResult<DaemonTypes.TemperatureResult, string>>(decodeTemperatureResult));
            }
        }

        public static partial class Dls
        {
            public static Types.Action<double> getIntegrationTime(IDaemon daemon)
            {
                // Same pattern as getCollectionInterval: one float under a fixed key, failing if
                // it is absent or not numeric.
                return Internal.getValue(daemon, "GetIntegrationTime", "Integration Time", Internal.parseFloatFunc);
            }
        }

        public static class Attenuation
        {
            /// <summary>The four auto attenuation limits, under the names of the SetAA* commands.</summary>
            internal static FSharpResult<DaemonTypes.AutoAttenuationConfig, string> decodeAutoAttenuationConfig(string results)
            {
                // The reply is split once and the same map is reused for all four lookups.
                var map = Internal.splitResults(results);
                // Fields are read in a fixed order and the first failure is returned at once, so a
                // reply missing both targets reports only the lower target.
                var lowerTarget = Internal.getResult<string, int>(Internal.parseIntFunc, "Lower Target", "AA lower target", map);
                if (lowerTarget.IsError) return FSharpResult<DaemonTypes.AutoAttenuationConfig, string>.NewError(lowerTarget.ErrorValue);
                var lowerThreshold = Internal.getResult<string, int>(Internal.parseIntFunc, "Lower Threshold", "AA lower threshold", map);
                if (lowerThreshold.IsError) return FSharpResult<DaemonTypes.AutoAttenuationConfig, string>.NewError(lowerThreshold.ErrorValue);
                var upperTarget = Internal.getResult<string, int>(Internal.parseIntFunc, "Upper Target", "AA upper target", map);
                if (upperTarget.IsError) return FSharpResult<DaemonTypes.AutoAttenuationConfig, string>.NewError(upperTarget.ErrorValue);
                var upperThreshold = Internal.getResult<string, int>(Internal.parseIntFunc, "Upper Threshold", "AA upper threshold", map);
                if (upperThreshold.IsError) return FSharpResult<DaemonTypes.AutoAttenuationConfig, string>.NewError(upperThreshold.ErrorValue);
                // Constructor order is lower target, lower threshold, upper target, upper
                // threshold; swapping these would silently mix limits since all four are ints.
                return FSharpResult<DaemonTypes.AutoAttenuationConfig, string>.NewOk(
                    new DaemonTypes.AutoAttenuationConfig(lowerTarget.ResultValue, lowerThreshold.ResultValue, upperTarget.ResultValue, upperThreshold.ResultValue));
            }

            public static Types.Action<DaemonTypes.AutoAttenuationConfig> getAutoAttenuationConfig(IDaemon daemon)
            {
                // Shares decodeAutoAttenuationConfig with the defaults query, so both replies must
                // use the same four keys.
                return Internal.implementCmdAction<DaemonTypes.AutoAttenuationConfig>(daemon, "GetAutoAttenuationConfig",
                    FuncConvert.FromFunc<string, FSharpResult<DaemonTypes.AutoAttenuationConfig, string>>(decodeAutoAttenuationConfig));
            }

            public static Types.Action<DaemonTypes.AutoAttenuationConfig> getAutoAttenuationDefaults(IDaemon daemon)
            {
                // Only the command differs from getAutoAttenuationConfig; the decoded shape is
                // identical.
                return Internal.implementCmdAction<DaemonTypes.AutoAttenuationConfig>(daemon, "GetAutoAttenuationDefaults",
                    FuncConvert.FromFunc<string, FSharpResult<DaemonTypes.AutoAttenuationConfig, string>>(decodeAutoAttenuationConfig));
            }

            /// <summary>
            /// "GetAAOverride": the code under the key the daemon uses for it (the same key
            /// Control's SetAAOverride check reads); 0 NoOverride, 1 SlsDls, 2 DlsOnly, 3 Els,
            /// any other code Other.
            /// </summary>
            public static Types.Action<DaemonTypes.AutoAttenuationOverride> getAutoAttenuationOverride(IDaemon daemon)
            {
                // The reply key is the whole descriptive sentence, matched as it stands. Codes 0
                // to 3 map to named cases and anything else is kept in Other, so a reply of 7
                // yields Other(7) instead of an error.
                return Internal.getIntValue(daemon, "GetAAOverride", "0 for NoOverride, 1 for SLSDLS, 2 for DLSonly, 3 for ELSDLS", i =>
                    i == 0 ? DaemonTypes.AutoAttenuationOverride.NoOverride
                    : i == 1 ? DaemonTypes.AutoAttenuationOverride.SlsDls
                    : i == 2 ? DaemonTypes.AutoAttenuationOverride.DlsOnly
                    : i == 3 ? DaemonTypes.AutoAttenuationOverride.Els
                    : DaemonTypes.AutoAttenuationOverride.NewOther(i));
            }
        }

        public static class Vapor
        {
            /// <summary>"GetVaporSensitivityLevel": 0 Low, 1 Medium, 2 High (the levels SetVaporSensitivityLevel sends).</summary>
            public static Types.Action<DaemonTypes.VaporSensitivity> getSensitivity(IDaemon daemon)
            {
                // Any code other than 1 or 2, including negatives or values above 2, is read as
                // Low; only a missing or non-int value makes the action fail.
                return Internal.getIntValue(daemon, "GetVaporSensitivityLevel", "VaporSensitivityLevel", i =>
                    i == 1 ? DaemonTypes.VaporSensitivity.Medium
                    : i == 2 ? DaemonTypes.VaporSensitivity.High
                    : DaemonTypes.VaporSensitivity.Low);
            }
        }

        public static class DlsAngle
        {
            /// <summary>"GetDLSSwitchState": 0 Normal, 1 ExternalFiber, 2 Backscatter (the states SetDLSSwitchState sends).</summary>
            public static Types.Action<DaemonTypes.DlsAngle> getDlsAngle(IDaemon daemon)
            {
                // As with vapor sensitivity, every code other than 1 or 2 falls back to Normal
                // rather than failing.
                return Internal.getIntValue(daemon, "GetDLSSwitchState", "DLSSwitchState", i =>
                    i == 1 ? DaemonTypes.DlsAngle.ExternalFiber
                    : i == 2 ? DaemonTypes.DlsAngle.Backscatter
                    : DaemonTypes.DlsAngle.Normal);
            }
        }

        public static class IdleMode
        {
            /// <summary>Whether idle mode is allowed: the parameter AllowInstrumentIdleMode sets.</summary>
            public static Types.Action<bool> getAllowed(IDaemon daemon)
            {
                // Reads the parameter directly with the bool parser instead of going through
                // Common.getParameter, which would return raw text.
                return Internal.getValue(daemon, "GetParameter InstrumentIdleModeAllowed", "InstrumentIdleModeAllowed", Internal.parseBool);
            }
        }

        /// <summary>The Atlas pressurization unit's parameters (the durations are raw text; Info parses them).</summary>
        public static class Atlas
        {
            public static Types.Action<bool> getAtlasIsPresentState(IDaemon daemon)
            {
                // Parsed as a bool, so a value the bool parser rejects fails the action.
                return Internal.getValue(daemon, "GetParameter AtlasIsPresent", "AtlasIsPresent", Internal.parseBool);
            }

            public static Types.Action<double> getHiResBias(IDaemon daemon)
            {
                // A float parameter read with the shared float parser under the same name it is
                // requested by.
                return Internal.getValue(daemon, "GetParameter HiResBias", "HiResBias", Internal.parseFloatFunc);
            }

            /// <summary>(sic: the callers' spelling.)</summary>
            public static Types.Action<string> getPressuizationDuration(IDaemon daemon)
            {
                // Returned as raw text through getParameter; no parsing happens here, so a
                // malformed duration is not detected by this action.
                return Common.getParameter(daemon, "PressurizationDuration");
            }

            public static Types.Action<string> getEquilibrationDuration(IDaemon daemon)
            {
                // Raw text like the other durations; only a missing key fails.
                return Common.getParameter(daemon, "EquilibrationDuration");
            }

            public static Types.Action<string> getLeakCheckDuration(IDaemon daemon)
            {
                // Raw text; same behaviour as the other duration getters.
                return Common.getParameter(daemon, "LeakCheckDuration");
            }

            public static Types.Action<string> getPressureDropThreshold(IDaemon daemon)
            {
                // Also returned as text even though the name suggests a number.
                return Common.getParameter(daemon, "PressureDropThreshold");
            }
        }

        /// <summary>The plate reader's stage.</summary>
        public static class Stage
        {
            /// <summary>"GetWellPlateCount": "Well Plate Count" = 96, 384 or 1536.</summary>
            public static Types.Action<PlateTypes.WellCount> getWellPlateCount(IDaemon daemon)
            {
                // Only three plate sizes are accepted: 96, 384 and 1536.
                return Internal.implementCmdAction<PlateTypes.WellCount>(daemon, "GetWellPlateCount",
                    FuncConvert.FromFunc<string, FSharpResult<PlateTypes.WellCount, string>>(results =>
                    {
                        // The int is read first; a missing or non-numeric count returns its error
                        // before the size check.
                        var count = Internal.getResult<string, int>(Internal.parseIntFunc, "Well Plate Count", "well plate count", Internal.splitResults(results));
                        if (count.IsError) return FSharpResult<PlateTypes.WellCount, string>.NewError(count.ErrorValue);
                        switch (count.ResultValue)
                        {
                            case 96: return FSharpResult<PlateTypes.WellCount, string>.NewOk(PlateTypes.WellCount.W96);
                            case 384: return FSharpResult<PlateTypes.WellCount, string>.NewOk(PlateTypes.WellCount.W384);
                            case 1536: return FSharpResult<PlateTypes.WellCount, string>.NewOk(PlateTypes.WellCount.W1536);
                            // A parsable but unsupported count, such as 48, becomes the error
                            // Unknown well plate count 48.
                            default: return FSharpResult<PlateTypes.WellCount, string>.NewError($"Unknown well plate count {count.ResultValue}");
                        }
                    }));
            }

            /// <summary>
            /// The reply read the way Control's StageSystemDefault.GetWellPosition reads it: "Row"
            /// and "Column" (zero based); row -1 is the load/eject position, -2 out of bounds, any
            /// other negative row an error position.
            /// </summary>
            internal static FSharpResult<PlateTypes.WellPosition, string> decodeWellPosition(string results)
            {
                // Row is read before Column because a negative row decides the result without
                // needing a column.
                var map = Internal.splitResults(results);
                var row = Internal.getResult<string, int>(Internal.parseIntFunc, "Row", "well row", map);
                if (row.IsError) return FSharpResult<PlateTypes.WellPosition, string>.NewError(row.ErrorValue);
                // For special positions the Column key is never looked up, so a reply of Row=-1
                // with no Column still succeeds as LoadEject.
                if (row.ResultValue < 0)
                {
                    // -1 and -2 have their own cases; every other negative row, such as -7, maps
                    // to WellPositionError.
                    return FSharpResult<PlateTypes.WellPosition, string>.NewOk(
                        row.ResultValue == -1 ? PlateTypes.WellPosition.LoadEject
                        : row.ResultValue == -2 ? PlateTypes.WellPosition.OutOfBound
                        : PlateTypes.WellPosition.WellPositionError);
                }
                // Only non-negative rows get here; Row=3, Column=5 yields AtPosition(3, 5), while
                // a missing Column fails even though Row was valid.
                var col = Internal.getResult<string, int>(Internal.parseIntFunc, "Column", "well column", map);
                return col.IsError
                    ? FSharpResult<PlateTypes.WellPosition, string>.NewError(col.ErrorValue)
                    : FSharpResult<PlateTypes.WellPosition, string>.NewOk(PlateTypes.WellPosition.NewAtPosition(new PlateTypes.Position(row.ResultValue, col.ResultValue)));
            }

            public static Types.Action<PlateTypes.WellPosition> getWellPosition(IDaemon daemon, PlateTypes.WellCount wellCount)
            {
                // The well count is written into the command with its string conversion, and the
                // reply is decoded with decodeWellPosition.
                return Internal.implementCmdAction<PlateTypes.WellPosition>(daemon, $"GetWellPosition {wellCount}",
                    FuncConvert.FromFunc<string, FSharpResult<PlateTypes.WellPosition, string>>(decodeWellPosition));
            }

            public static Types.Action<PlateTypes.WellPosition> getCameraPosition(IDaemon daemon, PlateTypes.WellCount wellCount)
            {
                // Uses the same decoder as getWellPosition, so both commands must reply with the
                // same Row and Column keys and negative row codes.
                return Internal.implementCmdAction<PlateTypes.WellPosition>(daemon, $"GetCameraPosition {wellCount}",
                    FuncConvert.FromFunc<string, FSharpResult<PlateTypes.WellPosition, string>>(decodeWellPosition));
            }
        }

        public static class HplcConnect
        {
            /// <summary>
            /// "Init": initialises the HPLC Connect daemon before its constants are read; true when
            /// the reply says "Success=1", false for any other reply.
            /// </summary>
            public static Types.Action<bool> Init(IDaemon daemon)
            {
                // Unlike the other getters, this decoder never returns an error, so the action can
                // only fail for reasons outside the reply decoding.
                return Internal.implementCmdAction<bool>(daemon, "Init",
                    FuncConvert.FromFunc<string, FSharpResult<bool, string>>(results =>
                    {
                        // A missing Success key or an unparsable value is not an error here; it
                        // simply counts as false.
                        var ok = Internal.getResult<string, bool>(Internal.parseBool, "Success", "init result", Internal.splitResults(results));
                        // ok.ResultValue is only read when ok.IsOk is true, because &&
                        // short-circuits; Success=0 and a failed lookup both give false.
                        return FSharpResult<bool, string>.NewOk(ok.IsOk && ok.ResultValue);
                    }));
            }
        }
    }
}
