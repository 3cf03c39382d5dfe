/*
 * Builds daemon actions that send text commands (network config, parameter and switch lists,
 * switch setting, slice description, alarm descriptions, control clients, control take/release) to
 * a daemon actor and turn the string replies into typed values. Each public method returns an
 * Action made from a Send case that holds the command text, the daemon and a completion value,
 * bound to a decoder through RunActions.bindAction. The handle...Response methods split a reply
 * once into a key/value map with splitResults. They then read the required keys in a fixed order,
 * each step passing what it has gathered to the next, and return the first Error from getResult.
 * InstrumentInfo is an immutable record of instrument settings that orders instances by type, then
 * frequency, then the remaining fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Daemon.DaemonActions
{
    public static partial class Actions
    {
        public static partial class Common
        {
            /// <summary>
            /// Last step of the network-config chain: reads the "DHCP enabled" entry through
            /// parseBool and, only on Ok, hands the map with the IP and mask found earlier to
            /// getNetworkConfigurationUnChecked; on Error no config is built.
            /// </summary>
            internal static Microsoft.FSharp.Core.FSharpResult<DaemonTypes.NetworkConfig, string> parseNetworkConfigDhcp(Microsoft.FSharp.Collections.FSharpMap<string, string> resultsMap, string ipAddress, string subnetMask)
            {
                var success = Actions.Internal.getResult<string, bool>(Actions.Internal.parseBool, "DHCP enabled", "dhcp enabled", resultsMap);
                if (!success.IsOk)
                {
                    // The error is re-wrapped because the Ok type differs (bool in, NetworkConfig
                    // out); the message text passes through unchanged.
                    return Microsoft.FSharp.Core.FSharpResult<DaemonTypes.NetworkConfig, string>.NewError(success.ErrorValue);
                }
                bool dhcp = success.ResultValue;
                return Microsoft.FSharp.Core.FSharpResult<DaemonTypes.NetworkConfig, string>.NewOk(Actions.Common.getNetworkConfigurationUnChecked(resultsMap, ipAddress, subnetMask, dhcp));
            }
            /// <summary>
            /// Middle step: looks up "mask" while carrying the caller's IP along, then continues to
            /// the DHCP step, so a reply holding IP and mask but no DHCP entry fails with the DHCP
            /// lookup's error.
            /// </summary>
            internal static Microsoft.FSharp.Core.FSharpResult<DaemonTypes.NetworkConfig, string> parseNetworkConfigMask(Microsoft.FSharp.Collections.FSharpMap<string, string> resultsMap, string ipAddress)
            {
                var success = Actions.Internal.getResult<string, string>(Actions.Common.SomeString5.Instance, "mask", "subnet mask", resultsMap);
                if (!success.IsOk)
                {
                    return Microsoft.FSharp.Core.FSharpResult<DaemonTypes.NetworkConfig, string>.NewError(success.ErrorValue);
                }
                string matchValue = success.ResultValue;
                return Actions.Common.parseNetworkConfigDhcp(resultsMap, ipAddress, matchValue);
            }
            /// <summary>
            /// Entry point for a GetNetConfig reply: the reply is split into a map once and that
            /// map is threaded through three lookups, IP, then mask, then DHCP enabled. Keys are
            /// checked in that order, so when several are missing only the IP error is reported.
            /// </summary>
            internal static Microsoft.FSharp.Core.FSharpResult<DaemonTypes.NetworkConfig, string> handleGetNetworkConfigResponse(string results)
            {
                var resultsMap = Actions.Internal.splitResults(results);
                var success = Actions.Internal.getResult<string, string>(Actions.Common.SomeString4.Instance, "IP", "ip address", resultsMap);
                if (!success.IsOk)
                {
                    return Microsoft.FSharp.Core.FSharpResult<DaemonTypes.NetworkConfig, string>.NewError(success.ErrorValue);
                }
                string ip = success.ResultValue;
                return Actions.Common.parseNetworkConfigMask(resultsMap, ip);
            }
            /// <summary>
            /// Sends "GetNetConfig 0" and binds the string reply through DecodeNetworkConfig,
            /// giving an Action that yields a NetworkConfig.
            /// </summary>
            public static Types.Action<DaemonTypes.NetworkConfig> getNetworkConfig(Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> daemon)
            {
                return RunActions.bindAction<string, DaemonTypes.NetworkConfig>(Actions.Common.DecodeNetworkConfig.Instance, Types.Action<string>.NewSend("GetNetConfig 0", daemon, Actions.Common.DoneString6.Instance));
            }
            /// <summary>
            /// Reads the "Param Names" entry and splits its value into an array;
            /// StringSplitOptions.None keeps empty pieces, so the array length matches the
            /// separator count plus one.
            /// </summary>
            internal static Microsoft.FSharp.Core.FSharpResult<string[], string> handleGetParameterListResponse(string results)
            {
                var parameters = Actions.Internal.splitResults(results);
                var success = Actions.Internal.getResult<string, string>(Actions.Common.SomeString6.Instance, "Param Names", "parameter names", parameters);
                if (!success.IsOk)
                {
                    return Microsoft.FSharp.Core.FSharpResult<string[], string>.NewError(success.ErrorValue);
                }
                string paramNames = success.ResultValue;
                return Microsoft.FSharp.Core.FSharpResult<string[], string>.NewOk(paramNames.Split('=', System.StringSplitOptions.None));
            }
            public static Types.Action<string[]> getParameterList(Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> daemon)
            {
                // Sends "GetParamList" and binds the reply through DecodeStringArray.
                return RunActions.bindAction<string, string[]>(Actions.Common.DecodeStringArray.Instance, Types.Action<string>.NewSend("GetParamList", daemon, Actions.Common.DoneString8.Instance));
            }
            /// <summary>
            /// Reads "Switch Names" and splits it at commas; StringSplitOptions.None keeps empty
            /// pieces, so "A,,B" gives three entries with an empty middle one and an empty value
            /// gives a single empty name.
            /// </summary>
            internal static Microsoft.FSharp.Core.FSharpResult<string[], string> handleGetSwitchListResponse(string results)
            {
                var parameters = Actions.Internal.splitResults(results);
                var success = Actions.Internal.getResult<string, string>(Actions.Common.some, "Switch Names", "switch names", parameters);
                if (!success.IsOk)
                {
                    return Microsoft.FSharp.Core.FSharpResult<string[], string>.NewError(success.ErrorValue);
                }
                string switchNames = success.ResultValue;
                return Microsoft.FSharp.Core.FSharpResult<string[], string>.NewOk(switchNames.Split(",", System.StringSplitOptions.None));
            }
            public static Types.Action<string[]> getSwitchList(Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> daemon)
            {
                // Sends "GetSwitchList"; the reply string goes through Actions.Common.apw.dwt to
                // become the string array.
                return RunActions.bindAction<string, string[]>(Actions.Common.apw.dwt, Types.Action<string>.NewSend("GetSwitchList", daemon, Actions.Common.done));
            }
            /// <summary>
            /// Parses the SetSwitch reply and reads "Switch State" as a bool. Result.either sends
            /// an Ok state to apy.dwv and an Error to an apz built from the switch name and the
            /// whole parsed map; whichever runs gives the result.
            /// </summary>
            internal static Microsoft.FSharp.Core.FSharpResult<bool, string> handleSetSwitchResponse(string @switch, string results)
            {
                var parsedResults = Actions.Internal.splitResults(results);
                return FsToolkit.ErrorHandling.Result.either<bool, Microsoft.FSharp.Core.FSharpResult<bool, string>, string>(Actions.Common.apy.dwv, new Actions.Common.apz(@switch, parsedResults), Actions.Internal.getResult<string, bool>(Actions.Internal.parseBool, "Switch State", "", parsedResults));
            }
            /// <summary>
            /// Builds the command by inserting the switch name in double quotes and the value as 1
            /// or 0, e.g. switch S1 with true gives SetSwitch "S1" 1. The reply is discarded
            /// through ignoreResults, so the action yields unit.
            /// </summary>
            public static Types.Action<Microsoft.FSharp.Core.Unit> setSwitch(Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> daemon, string @switch, bool value)
            {
                var responseType = new Microsoft.FSharp.Core.PrintfFormat<string, Microsoft.FSharp.Core.Unit, string, string, System.Tuple<string, int>>("SetSwitch \"%P()\" %P()", new object[]
                {
                    @switch,
                    value ? 1 : 0
                }, null);
                var cmd = Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(responseType);
                return RunActions.bindAction<string, Microsoft.FSharp.Core.Unit>(Actions.Common.ignoreResults, Types.Action<string>.NewSend(cmd, daemon, Actions.Common.done));
            }
            /// <summary>
            /// Splits a slice description at commas, drops empty pieces through isNotEmpty, and
            /// maps each remaining piece through formSliceElement, which shares one mutable counter
            /// cell that starts at 0. For "a,,b" only "a" and "b" reach formSliceElement. The
            /// result is a lazy sequence, so formSliceElement runs only when it is enumerated. The
            /// counter is created once per call, not once per enumeration, so enumerating the same
            /// sequence again reuses that cell.
            /// </summary>
            internal static IEnumerable<DaemonTypes.SliceElement> splitSliceDescription(string str)
            {
                var counter = new Microsoft.FSharp.Core.FSharpRef<int>(0);
                var makeElement = Actions.Common.formSliceElement(counter);
                var elems = str.Split(',', System.StringSplitOptions.None);
                return Microsoft.FSharp.Collections.SeqModule.Map<string, DaemonTypes.SliceElement>(makeElement, Microsoft.FSharp.Collections.SeqModule.Filter<string>(Microsoft.FSharp.Core.FuncConvert.FromFunc<string, bool>(Actions.Common.isNotEmpty), elems));
            }
            /// <summary>
            /// Reads "Slice Description" and turns the lazy split into an array at once, so the
            /// per-call counter serves exactly one enumeration.
            /// </summary>
            internal static Microsoft.FSharp.Core.FSharpResult<DaemonTypes.SliceElement[], string> handleGetSliceElementsResponse(string results)
            {
                var parsedResults = Actions.Internal.splitResults(results);
                var success = Actions.Internal.getResult<string, string>(Actions.Common.some, "Slice Description", "slice indexes", parsedResults);
                if (!success.IsOk)
                {
                    return Microsoft.FSharp.Core.FSharpResult<DaemonTypes.SliceElement[], string>.NewError(success.ErrorValue);
                }
                string rawSliceIndexString = success.ResultValue;
                return Microsoft.FSharp.Core.FSharpResult<DaemonTypes.SliceElement[], string>.NewOk(Microsoft.FSharp.Collections.SeqModule.ToArray(Actions.Common.splitSliceDescription(rawSliceIndexString)));
            }
            public static Types.Action<DaemonTypes.SliceElement[]> getSliceElements(Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> daemon)
            {
                // Sends "GetSliceDescription" and decodes the reply through toSlice.
                return RunActions.bindAction<string, DaemonTypes.SliceElement[]>(Actions.Common.toSlice, Types.Action<string>.NewSend("GetSliceDescription", daemon, Actions.Common.done));
            }
            /// <summary>
            /// Returns the first element that isNamed(name) accepts, or None; with duplicate names
            /// only the first in sequence order is found.
            /// </summary>
            public static Microsoft.FSharp.Core.FSharpOption<DaemonTypes.SliceElement> getSliceElement(string name, IEnumerable<DaemonTypes.SliceElement> elems)
            {
                return Microsoft.FSharp.Collections.SeqModule.TryFind<DaemonTypes.SliceElement>(Actions.Common.isNamed(name), elems);
            }
            /// <summary>
            /// Maps the lookup to the element's index field and uses -1 as the not-found value,
            /// because the return type is a plain int; callers must check for -1 before using the
            /// result as an index.
            /// </summary>
            public static int getSliceElementIndex(string name, IEnumerable<DaemonTypes.SliceElement> elems)
            {
                var t = getSliceElement(name, elems);
                Microsoft.FSharp.Core.FSharpOption<int> maybeFound;
                // F# None is represented as null, so a non-null option means a match was found.
                if (t != null)
                {
                    var opt = t;
                    var x = opt.Value;
                    maybeFound = Microsoft.FSharp.Core.FSharpOption<int>.Some(x.index);
                }
                else
                {
                    maybeFound = null;
                }
                var matchValue = maybeFound;
                if (matchValue == null)
                {
                    return -1;
                }
                else
                {
                    return matchValue.Value;
                }
            }
            /// <summary>
            /// Parses the informational bitmask text with ParseUInt64, which throws on text that is
            /// not a valid unsigned number rather than returning an Error. It then maps each alarm
            /// name together with its position (names [A,B] give indexes 0 and 1) through an aqp
            /// holding the four bitmasks.
            /// </summary>
            internal static DaemonTypes.Alarm[] makeAlarms(string[] names, ulong criticalBitmask, ulong majorBitmask, ulong minorBitmask, string informational)
            {
                ulong numInformational = Microsoft.FSharp.Core.LanguagePrimitives.ParseUInt64(informational);
                return Microsoft.FSharp.Collections.ArrayModule.MapIndexed<string, DaemonTypes.Alarm>(new Actions.Common.aqp(criticalBitmask, majorBitmask, minorBitmask, numInformational), names);
            }
            /// <summary>
            /// Fourth step of the alarm chain: parses the minor text received from the step before,
            /// then looks up "Bitmask (Informational)" and builds the alarms. Parsing comes before
            /// the lookup, so a malformed minor value throws even when the informational entry is
            /// missing.
            /// </summary>
            internal static Microsoft.FSharp.Core.FSharpResult<DaemonTypes.Alarm[], string> parseAlarmsInformational(Microsoft.FSharp.Collections.FSharpMap<string, string> resultsMap, string[] names, ulong criticalBitmask, ulong majorBitmask, string minor)
            {
                ulong numMinor = Microsoft.FSharp.Core.LanguagePrimitives.ParseUInt64(minor);
                var success = Actions.Internal.getResult<string, string>(Actions.Common.some, "Bitmask (Informational)", "informational bitmask", resultsMap);
                if (!success.IsOk)
                {
                    return Microsoft.FSharp.Core.FSharpResult<DaemonTypes.Alarm[], string>.NewError(success.ErrorValue);
                }
                string informational = success.ResultValue;
                return Microsoft.FSharp.Core.FSharpResult<DaemonTypes.Alarm[], string>.NewOk(Actions.Common.makeAlarms(names, criticalBitmask, majorBitmask, numMinor, informational));
            }
            /// <summary>
            /// Third step: parses the major text and looks up "Bitmask (Minor)", passing it on
            /// still as text. Each step converts the entry found by the step before it, so every
            /// bitmask is parsed exactly once.
            /// </summary>
            internal static Microsoft.FSharp.Core.FSharpResult<DaemonTypes.Alarm[], string> parseAlarmsMinor(Microsoft.FSharp.Collections.FSharpMap<string, string> resultsMap, string[] names, ulong criticalBitmask, string major)
            {
                ulong numMajor = Microsoft.FSharp.Core.LanguagePrimitives.ParseUInt64(major);
                var success = Actions.Internal.getResult<string, string>(Actions.Common.some, "Bitmask (Minor)", "minor bitmask", resultsMap);
                if (!success.IsOk)
                {
                    return Microsoft.FSharp.Core.FSharpResult<DaemonTypes.Alarm[], string>.NewError(success.ErrorValue);
                }
                string minor = success.ResultValue;
                return Actions.Common.parseAlarmsInformational(resultsMap, names, criticalBitmask, numMajor, minor);
            }
            /// <summary>
            /// Second bitmask step: parses the critical text to a ulong and then looks up "Bitmask
            /// (Major)".
            /// </summary>
            internal static Microsoft.FSharp.Core.FSharpResult<DaemonTypes.Alarm[], string> parseAlarmsMajor(Microsoft.FSharp.Collections.FSharpMap<string, string> resultsMap, string[] names, string critical)
            {
                ulong numCritical = Microsoft.FSharp.Core.LanguagePrimitives.ParseUInt64(critical);
                var success = Actions.Internal.getResult<string, string>(Actions.Common.some, "Bitmask (Major)", "major bitmask", resultsMap);
                if (!success.IsOk)
                {
                    return Microsoft.FSharp.Core.FSharpResult<DaemonTypes.Alarm[], string>.NewError(success.ErrorValue);
                }
                string major = success.ResultValue;
                return Actions.Common.parseAlarmsMinor(resultsMap, names, numCritical, major);
            }
            /// <summary>
            /// First bitmask step: splits the alarm names at commas and keeps empty entries, so
            /// every name keeps its position in the list. It then looks up "Bitmask (critical)" and
            /// passes it on unparsed.
            /// </summary>
            internal static Microsoft.FSharp.Core.FSharpResult<DaemonTypes.Alarm[], string> parseAlarmsCritical(Microsoft.FSharp.Collections.FSharpMap<string, string> resultsMap, string alarmNames)
            {
                string[] names = alarmNames.Split(',', System.StringSplitOptions.None);
                var success = Actions.Internal.getResult<string, string>(Actions.Common.some, "Bitmask (critical)", "critical bitmask", resultsMap);
                if (!success.IsOk)
                {
                    return Microsoft.FSharp.Core.FSharpResult<DaemonTypes.Alarm[], string>.NewError(success.ErrorValue);
                }
                string critical = success.ResultValue;
                return Actions.Common.parseAlarmsMajor(resultsMap, names, critical);
            }
            /// <summary>
            /// Entry point for an alarm description reply. It splits the reply once, reads "Alarm
            /// Names", then goes through the critical, major, minor and informational bitmask
            /// lookups in that order, and stops with the first Error.
            /// </summary>
            internal static Microsoft.FSharp.Core.FSharpResult<DaemonTypes.Alarm[], string> handleGetAlarmsResponse(string results)
            {
                var resultsMap = Actions.Internal.splitResults(results);
                var success = Actions.Internal.getResult<string, string>(Actions.Common.some, "Alarm Names", "alarm names", resultsMap);
                if (!success.IsOk)
                {
                    return Microsoft.FSharp.Core.FSharpResult<DaemonTypes.Alarm[], string>.NewError(success.ErrorValue);
                }
                string alarmNames = success.ResultValue;
                return Actions.Common.parseAlarmsCritical(resultsMap, alarmNames);
            }
            public static Types.Action<DaemonTypes.Alarm[]> getAlarms32(Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> daemon)
            {
                // Sends "GetAlarmDescription" and decodes the reply through aqq.dxi.
                return RunActions.bindAction<string, DaemonTypes.Alarm[]>(Actions.Common.aqq.dxi, Types.Action<string>.NewSend("GetAlarmDescription", daemon, Actions.Common.done));
            }
            public static Types.Action<DaemonTypes.Alarm[]> getAlarms64(Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> daemon)
            {
                // Same shape as getAlarms32, but sends "GetAlarmDescription64" and decodes the
                // reply through aqs.dxk.
                return RunActions.bindAction<string, DaemonTypes.Alarm[]>(Actions.Common.aqs.dxk, Types.Action<string>.NewSend("GetAlarmDescription64", daemon, Actions.Common.done));
            }
            public static Types.Action<DaemonTypes.Alarm[]> getAlarms(Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> daemon)
            {
                // Runs listCommands on the daemon first; its CommandDescription array is fed into
                // handleDescribeCmds(daemon), which produces the alarm array.
                return RunActions.bindAction<DaemonTypes.CommandDescription[], DaemonTypes.Alarm[]>(Actions.Common.handleDescribeCmds(daemon), Actions.Common.listCommands(daemon));
            }
            /// <summary>
            /// Splits the client list at commas and keeps only the pieces for which
            /// parseControlClient returns Some, so pieces it rejects, including any empty ones, are
            /// dropped without an error.
            /// </summary>
            internal static DaemonTypes.ControlClient[] parseControlClients(string output)
            {
                return Microsoft.FSharp.Collections.ArrayModule.Choose<string, DaemonTypes.ControlClient>(Microsoft.FSharp.Core.FuncConvert.FromFunc<string, Microsoft.FSharp.Core.FSharpOption<DaemonTypes.ControlClient>>(Actions.Common.parseControlClient), output.Split(',', System.StringSplitOptions.None));
            }
            /// <summary>
            /// Reads "Control Clients" and parses it. A missing entry is the only Error; unparsable
            /// clients are filtered out inside parseControlClients instead.
            /// </summary>
            internal static Microsoft.FSharp.Core.FSharpResult<DaemonTypes.ControlClient[], string> handleGetControlClientsResponse(string results)
            {
                var parsedResults = Actions.Internal.splitResults(results);
                var success = Actions.Internal.getResult<string, string>(Actions.Common.some, "Control Clients", "control clients", parsedResults);
                if (!success.IsOk)
                {
                    return Microsoft.FSharp.Core.FSharpResult<DaemonTypes.ControlClient[], string>.NewError(success.ErrorValue);
                }
                string controlClients = success.ResultValue;
                return Microsoft.FSharp.Core.FSharpResult<DaemonTypes.ControlClient[], string>.NewOk(Actions.Common.parseControlClients(controlClients));
            }
            public static Types.Action<DaemonTypes.ControlClient[]> getControlClients(Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> daemon)
            {
                // Sends "GetCtrlClients" and decodes the reply through toControlClients.
                return RunActions.bindAction<string, DaemonTypes.ControlClient[]>(Actions.Common.toControlClients, Types.Action<string>.NewSend("GetCtrlClients", daemon, Actions.Common.done));
            }
            public static Types.Action<Microsoft.FSharp.Core.Unit> takeControl(Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> daemon)
            {
                // Sends "control 1" and discards the reply through ignoreResults.
                return RunActions.bindAction<string, Microsoft.FSharp.Core.Unit>(Actions.Common.ignoreResults, Types.Action<string>.NewSend("control 1", daemon, Actions.Common.done));
            }
            public static Types.Action<Microsoft.FSharp.Core.Unit> releaseControl(Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> daemon)
            {
                // Counterpart of takeControl that sends "control 0"; the reply is discarded the
                // same way.
                return RunActions.bindAction<string, Microsoft.FSharp.Core.Unit>(Actions.Common.ignoreResults, Types.Action<string>.NewSend("control 0", daemon, Actions.Common.done));
            }
            [Serializable]
            [CompilationMapping(SourceConstructFlags.RecordType)]
            public sealed partial class InstrumentInfo : IEquatable<InstrumentInfo>, System.Collections.IStructuralEquatable, IComparable<InstrumentInfo>, IComparable, System.Collections.IStructuralComparable
            {
                /// <summary>
                /// The backing fields are written only by the constructor, so an instance does not
                /// change once made; the properties below expose them read-only.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal int _instType;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double _frequency;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal int _dataPort;
                /// <summary>
                /// A None port is stored as null, so a missing high-resolution port reads as null
                /// here; the same holds for _wavelength.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Microsoft.FSharp.Core.FSharpOption<int> _highResPort;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal int _nextCommandPort;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Microsoft.FSharp.Core.FSharpOption<double> _wavelength;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal string _model;
               

                /// <summary>
                /// The index in CompilationMapping gives each property's position in the record,
                /// from instType at 0 to model at 6, and F# reflection lists the fields in that
                /// order.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0)]
                public int instType
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _instType;
                    }
                }
                [CompilationMapping(SourceConstructFlags.Field, 1)]
                public double frequency
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _frequency;
                    }
                }
                [CompilationMapping(SourceConstructFlags.Field, 2)]
                public int dataPort
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _dataPort;
                    }
                }
                [CompilationMapping(SourceConstructFlags.Field, 3)]
                public Microsoft.FSharp.Core.FSharpOption<int> highResPort
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _highResPort;
                    }
                }
                [CompilationMapping(SourceConstructFlags.Field, 4)]
                public int nextCommandPort
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _nextCommandPort;
                    }
                }
                [CompilationMapping(SourceConstructFlags.Field, 5)]
                public Microsoft.FSharp.Core.FSharpOption<double> wavelength
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _wavelength;
                    }
                }
                [CompilationMapping(SourceConstructFlags.Field, 6)]
                public string model
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _model;
                    }
                }
                /// <summary>
                /// DynamicDependency keeps the type's public and non-public fields and properties
                /// from being removed by trimming. ToString's %A formatting reads them through
                /// reflection.
                /// </summary>
                [System.Diagnostics.CodeAnalysis.DynamicDependency(
                    System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
                    System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
                    System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
                    System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
                    typeof(Actions.Common.InstrumentInfo))]
                public InstrumentInfo(int instType, double frequency, int dataPort, Microsoft.FSharp.Core.FSharpOption<int> highResPort, int nextCommandPort, Microsoft.FSharp.Core.FSharpOption<double> wavelength, string model)
                {
                    this._instType = instType;
                    this._frequency = frequency;
                    this._dataPort = dataPort;
                    this._highResPort = highResPort;
                    this._nextCommandPort = nextCommandPort;
                    this._wavelength = wavelength;
                    this._model = model;
                }

                public override string ToString()
                {
                    // %+A prints the record in F# structural format with field names and values.
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<InstrumentInfo, string>>(new PrintfFormat<FSharpFunc<InstrumentInfo, string>, Unit, string, string, InstrumentInfo>("%+A")).Invoke(this);
                }
                /// <summary>
                /// Orders by instType, then frequency, then hands the remaining fields to
                /// compareInstrumentInfo. Any instance sorts after null, so x.CompareTo(null)
                /// returns 1.
                /// </summary>
                public int CompareTo(InstrumentInfo obj)
                {
                    if (this != null)
                    {
                        if (obj != null)
                        {
                            int result;
                            IComparer comp = LanguagePrimitives.GenericComparer;

                            int tag = instType;
                            int tag2 = obj.instType;
                            // The explicit three-way test avoids subtraction, so extreme values
                            // such as int.MinValue against 1 cannot overflow into the wrong sign.
                            result = ((tag > tag2) ? 1 : ((tag < tag2) ? -1 : 0));

                            if (result != 0)
                            {
                                return result;
                            }
                            else
                            {
                                comp = LanguagePrimitives.GenericComparer;

                                double frequency = this.frequency;
                                double frequency2 = obj.frequency;

                                int item3;
                                // Ordinary doubles are settled by these three tests, e.g. 10.0
                                // against 12.5 gives -1.
                                if (frequency < frequency2)
                                {
                                    item3 = -1;
                                }
                                else if (frequency > frequency2)
                                {
                                    item3 = 1;
                                }
                                else if (frequency == frequency2)
                                {
                                    item3 = 0;
                                }
                                else
                                {
                                    // Reached only when a NaN makes all three tests false; the
                                    // generic comparer then decides the order.
                                    item3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, frequency, frequency2);
                                }

                                tag = item3;
                                if (tag != 0)
                                {
                                    return tag;
                                }
                                else
                                {
                                    // Equal type and frequency, e.g. both 3 and 10.0, fall through
                                    // to compareInstrumentInfo with a null comparer argument.
                                    return Actions.Common.compareInstrumentInfo(this, obj, null);
                                }
                            }
                        }
                        else
                        {
                            return 1;
                        }
                    }
                    else
                    {
                        if (obj != null)
                            return -1;
                        else
                            return 0;
                    }
                }

                public int CompareTo(object obj)
                {
                    // The cast throws InvalidCastException for objects that are not
                    // InstrumentInfo; a null object casts to null and so compares as 1.
                    return this.CompareTo((InstrumentInfo)obj);
                }
            }
        }
    }
}
