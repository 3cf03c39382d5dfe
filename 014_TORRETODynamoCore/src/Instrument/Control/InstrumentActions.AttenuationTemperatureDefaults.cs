/*
 * Builds an instrument's action objects for attenuation, temperature, correlator, nitrogen purge
 * and ELS measurements. Most of them turn a call into a daemon command string and pass it, with a
 * reply parser, to implementCmdAction, using the instrument control and daemon actor references
 * they hold. The parsers are small FSharpFunc subclasses: several split the daemon reply with
 * splitResults and read one key with getResult, while others ignore the reply text and return a
 * fixed Ok. A reply to an attenuation override command is read first under the long mode-list key
 * and then, if that fails, under "Success", and the decoded mode is checked against the requested
 * one. The Make factories wrap each object in Some, and the ELS actions first obtain an actor and
 * hand it on through bindAction.
 */
using System;
using System.Text;
using System.Globalization;
using Akka.Actor;
using FsToolkit.ErrorHandling;
using Microsoft.FSharp.Core;
using static Akkling.ActorRefs;
using DaemonActions = TORRETO.DynamoCore.Daemon.DaemonActions;
using ControlMsg = TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg;
using AutoAttenuationOverride = TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride;
using DataStreamer = TORRETO.DynamoCore.Daemon.Streaming.DataStreamer;
using PubSub = TORRETO.AkkaUtilities.PubSub;
using InstrumentControlMsg = TORRETO.DynamoCore.Instrument.Control.InstrumentControl.Internal.InstrumentControlMsg;
using ElsMapping = TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.ElsMapping;
using ActorParams = TORRETO.DynamoCore.Instrument.Data.Els.ActorParams;
using Cancel = TORRETO.DynamoCore.Instrument.Data.Els.Cancel;
using Started = TORRETO.DynamoCore.Instrument.Data.Els.Started;
using CommonActions = WAkka.Common.CommonActions;
using SimpleExtra = WAkka.Simple.SimpleExtra;



namespace TORRETO.DynamoCore.Instrument.Control
{
    public static partial class InstrumentActions
    {
        internal static partial class Implementations
        {
            internal sealed partial class ParseSuccessFallback : FSharpFunc<string, FSharpResult<int, string>>
            {
                /// <summary>
                /// The whole daemon reply, kept so that Invoke can search it a second time under a
                /// different key.
                /// </summary>
                public string results { get; set; }

                internal ParseSuccessFallback(string results)
                {
                    this.results = results;
                }

                /// <summary>
                /// Used as the Error branch of Result.either in VerifyOverrideMode, so its argument
                /// is the error text of the first lookup. That text is ignored, and the stored
                /// reply is searched again for an integer under "Success", with "AAOverride" as the
                /// third argument to getResult. Whatever this lookup returns, Ok or Error, becomes
                /// the result of the whole two-step lookup.
                /// </summary>
                public override FSharpResult<int, string> Invoke(string _)
                {
                    FSharpFunc<string, FSharpOption<int>> parse = ParseSuccessInt.Instance;
                    string key = "Success";
                    string payload = "AAOverride";
                    string source = this.results;

                    return DaemonActions.Actions.Internal.getResult(parse, key, payload, DaemonActions.Actions.Internal.splitResults(source));
                }
            }

            internal sealed class ParseOverrideInt : FSharpFunc<string, FSharpOption<int>>
            {
                /// <summary>
                /// A single shared instance; the parser has no fields, so one object serves every
                /// lookup.
                /// </summary>
                internal static readonly ParseOverrideInt Instance = new ParseOverrideInt();
                
                internal ParseOverrideInt(){}
                /// <summary>
                /// Reads the text found under the mode-list key as an integer through parseInt;
                /// getResult receives whatever option this returns.
                /// </summary>
                public override FSharpOption<int> Invoke(string s)
                {
                    return DaemonActions.Actions.Internal.parseInt(s);
                }
            }

            /// <summary>
            /// Written from its caller VerifyOverrideMode: a successful lookup stays as it is.
            /// </summary>
            internal sealed class OkInt : FSharpFunc<int, FSharpResult<int, string>>
            {
                /// <summary>
                /// A single shared instance, used as the Ok branch of Result.either so that a value
                /// found by the first lookup passes through unchanged.
                /// </summary>
                internal static readonly OkInt Instance = new OkInt();
                internal OkInt(){}
                public override FSharpResult<int, string> Invoke(int i)
                {
                    return FSharpResult<int, string>.NewOk(i);
                }
            }

            internal sealed class VerifyOverrideMode : FSharpFunc<string, FSharpResult<Unit, string>>
            {
                /// <summary>
                /// The override that was requested, kept so that the mode reported in the reply can
                /// be checked against it.
                /// </summary>
                public AutoAttenuationOverride mode { get; set; }
                internal VerifyOverrideMode(AutoAttenuationOverride mode)
                {
                    this.mode = mode;
                }
                /// <summary>
                /// Two lookups are tried in order: first the integer under the key that lists the
                /// four mode numbers, and only if that fails, the integer under "Success". Any
                /// error at either step ends the check with that error's message, and no mode
                /// comparison is made.
                /// </summary>
                public override FSharpResult<Unit, string> Invoke(string results)
                {
                   // Result.either maps Ok through OkInt and Error through ParseSuccessFallback.
                   // The outcome is the first lookup's integer if it found one, otherwise whatever
                   // the "Success" lookup yields.
                   FSharpResult<int, string> result = Result.either<int, FSharpResult<int, string>, string>(OkInt.Instance, 
                       new ParseSuccessFallback(results), DaemonActions.Actions.Internal.getResult(ParseOverrideInt.Instance, "0 for NoOverride, 1 for SLSDLS, 2 for DLSonly, 3 for ELSDLS", "AAOverride", 
                           DaemonActions.Actions.Internal.splitResults(results)));
                   FSharpResult<AutoAttenuationOverride, string> overrideResult;

                   // An error keeps its message and only changes its result type, so the later
                   // branch can return it as a Unit error.
                   if (result.Tag == FSharpResult<int, string>.Tags.Error)
                   {
                       overrideResult = FSharpResult<AutoAttenuationOverride, string>.NewError(result.ErrorValue);
                   }
                   else
                   {
                       int i = result.ResultValue;
                       // The reported integer is converted to an AutoAttenuationOverride by
                       // decToEnum before the comparison.
                       overrideResult = FSharpResult<AutoAttenuationOverride, string>.NewOk(InstrumentActions.Implementations.decToEnum(i));
                   }

                   if (overrideResult.Tag == FSharpResult<AutoAttenuationOverride, string>.Tags.Error)
                   {
                       return FSharpResult<Unit, string>.NewError(overrideResult.ErrorValue);
                   }
                   else
                   {
                       // The requested mode and the decoded reported mode both go to
                       // optValidateAutoAttenuation, and its Unit-or-error result is the result of
                       // the command.
                       return InstrumentActions.Implementations.optValidateAutoAttenuation(this.mode, overrideResult.ResultValue);
                   }
                }
            }

            /// <summary>
            /// Override actions tied to one AttenuationDefault; they read its instControl and
            /// daemon references on every call rather than copying them at construction.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Closure)]
            internal sealed class AttenuationOverrideActions : InstrumentActions.IAttenuationOverrideActions
            {
                public AttenuationDefault @this { get; set; }

                internal AttenuationOverrideActions(AttenuationDefault @this)
                {
                    this.@this = @this;
                }
                
                /// <summary>
                /// The mode is turned into its command number: NoOverride 0, SlsDls 1, DlsOnly 2
                /// and Els 3. An Other case sends the number it carries. For example, DlsOnly sends
                /// "SetAAOverride 2".
                /// </summary>
                DaemonActions.Types.Action<Unit>  InstrumentActions.IAttenuationOverrideActions.SetOverrideMode(AutoAttenuationOverride mode)
                {
                    AutoAttenuationOverride obj = mode;
                    int obj2;
                    
                    switch (obj.Tag)
                    {
                        case 0: // NoOverride
                            obj2 = 0;
                            break;
                        case 1: // SlsDls
                            obj2 = 1;
                            break;
                        case 2: // DlsOnly
                            obj2 = 2;
                            break;
                        case 3: // Els
                            obj2 = 3;
                            break;
                        default:
                            // The number carried by Other is sent as it is, so values outside 0 to
                            // 3 reach the daemon unchanged.
                            obj2 = ((AutoAttenuationOverride.Other)obj).item;
                            break;
                    }
                    int a = obj2;
                    IActorRef<InstrumentControlMsg> instControl = this.@this.instControl;
                    IActorRef<ControlMsg> daemon = this.@this.daemon;

                    // VerifyOverrideMode checks the reply against the same mode value. The action
                    // fails if no integer can be read under either key, or if
                    // optValidateAutoAttenuation rejects the pair.
                    return InstrumentActions.Implementations.implementCmdAction(instControl, daemon, $"SetAAOverride {a}", new VerifyOverrideMode(mode));
                }
            }

            /// <summary>
            /// Parser for the integer under "Success", shared by ParseSuccessFallback and
            /// ParseSetOverrideResult.
            /// </summary>
            internal sealed class ParseSuccessInt : FSharpFunc<string, FSharpOption<int>>
            {
                internal static readonly ParseSuccessInt Instance = new ParseSuccessInt();
                internal ParseSuccessInt(){}
                public override FSharpOption<int> Invoke(string s)
                {
                    return DaemonActions.Actions.Internal.parseInt(s);
                }
            }

            internal sealed class ParseSetOverrideResult : FSharpFunc<string, FSharpResult<AutoAttenuationOverride, string>>
            {
                internal static readonly ParseSetOverrideResult Instance = new ParseSetOverrideResult();
                internal ParseSetOverrideResult(){}
                /// <summary>
                /// Only the "Success" key is read here, and the mode is not compared with a
                /// requested one. The integer is decoded by parseAutoAttenuationResult, whose
                /// Result is returned as it is.
                /// </summary>
                public override FSharpResult<AutoAttenuationOverride, string> Invoke(string results)
                {
                    FSharpResult<int, string> result = DaemonActions.Actions.Internal.getResult(ParseSuccessInt.Instance, "Success", "AAOverride", 
                        DaemonActions.Actions.Internal.splitResults(results));

                    if (result.Tag == FSharpResult<int, string>.Tags.Error)
                    {
                        // A failed lookup keeps its message and only changes its result type.
                        return FSharpResult<AutoAttenuationOverride, string>.NewError(result.ErrorValue);
                    }
                    else
                    {
                        return InstrumentActions.Implementations.parseAutoAttenuationResult(result.ResultValue);
                    }
                }
            }

            /// <summary>
            /// DLS-only actions tied to one AttenuationDefault; like the override actions, they
            /// read its instControl and daemon references on every call.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Closure)]
            internal sealed class AttenuationDlsOnlyActions : InstrumentActions.IAttenuationDlsOnlyActions
            {
                public AttenuationDefault @this { get; set; }

                internal AttenuationDlsOnlyActions(AttenuationDefault @this)
                {
                    this.@this = @this;
                }
                
                /// <summary>
                /// True selects DlsOnly and false selects SlsDls, so the command sent is
                /// "SetAAOverride 2" or "SetAAOverride 1". Of the switch below, only those two
                /// cases are reached from this method.
                /// </summary>
                DaemonActions.Types.Action<Unit> InstrumentActions.IAttenuationDlsOnlyActions.SetDlsOnly(bool dlsOnly)
                {
                    AutoAttenuationOverride a = dlsOnly == true ? AutoAttenuationOverride.DlsOnly : AutoAttenuationOverride.SlsDls;
                    AutoAttenuationOverride obj = a;
                    
                    int obj2;
                    switch (obj.Tag)
                    {
                        case 0: // NoOverride
                            obj2 = 0;
                            break;
                        case 1: // SlsDls
                            obj2 = 1;
                            break;
                        case 2: // DlsOnly
                            obj2 = 2;
                            break;
                        case 3: // Els
                            obj2 = 3;
                            break;
                        default:
                            obj2 = ((AutoAttenuationOverride.Other)obj).item;
                            break;
                    }
                    int b = obj2;
                    IActorRef<InstrumentControlMsg> instControl = this.@this.instControl;
                    IActorRef<ControlMsg> daemon = this.@this.daemon;
                    // ParseSetOverrideResult reads the reply into the reported override, which is
                    // not compared with the value that was sent.
                    DaemonActions.Types.Action<AutoAttenuationOverride> ret = 
                        InstrumentActions.Implementations.implementCmdAction(instControl, daemon, $"SetAAOverride {b}", InstrumentActions.Implementations.ParseSetOverrideResult.Instance);

                    // ignoreResult turns the override-valued action into a Unit action, as the
                    // DLS-only interface requires.
                    return DaemonActions.Actions.ignoreResult(ret);
                }
            }

            /// <summary>
            /// Attenuation actions of the plate readers. The stateTracker actor is passed only to
            /// the four target and threshold setters, not to SetLevel.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.ObjectType)]
            internal class AttenuationPlateReaderDefault : IAttenuationActions
            {
                /// <summary>
                /// Actor that takes CommandSent messages; it is handed to AttenuationCommon for the
                /// lower and upper target and threshold setters.
                /// </summary>
                internal IActorRef<CommandSent> stateTracker { get; set; }
                internal IActorRef<InstrumentControlMsg> instControl { get; set; }
                internal IActorRef<ControlMsg> daemon { get; set; }

                internal AttenuationPlateReaderDefault(IActorRef<InstrumentControlMsg> instControl, IActorRef<ControlMsg> daemon, IActorRef<CommandSent> stateTracker)
                {
                    this.stateTracker = stateTracker;
                    this.instControl = instControl;
                    this.daemon = daemon;
                }

                // Written from IAttenuationActions: the plate readers have no DLS-only mode and no
                // override (None); the level and auto attenuation settings go through
                // AttenuationCommon.
                FSharpOption<IAttenuationDlsOnlyActions> IAttenuationActions.DlsOnly => null;

                FSharpOption<IAttenuationOverrideActions> IAttenuationActions.AttenuationOverride => null;

                DaemonActions.Types.Action<double> IAttenuationActions.SetLevel(double level) => AttenuationCommon.setLevel(instControl, daemon, level);

                DaemonActions.Types.Action<Unit> IAttenuationActions.SetLowerTarget(int value) => AttenuationCommon.setLowerTarget(instControl, daemon, stateTracker, value);

                DaemonActions.Types.Action<Unit> IAttenuationActions.SetLowerThreshold(int value) => AttenuationCommon.setLowerThreshold(instControl, daemon, stateTracker, value);

                DaemonActions.Types.Action<Unit> IAttenuationActions.SetUpperTarget(int value) => AttenuationCommon.setUpperTarget(instControl, daemon, stateTracker, value);

                DaemonActions.Types.Action<Unit> IAttenuationActions.SetUpperThreshold(int value) => AttenuationCommon.setUpperThreshold(instControl, daemon, stateTracker, value);

                /// <summary>
                /// Sends 1 to enable and 0 to disable. The action's value is the requested flag
                /// echoed by EnableAutoResult, not a value read from the reply.
                /// </summary>
                DaemonActions.Types.Action<bool> IAttenuationActions.EnableAuto(bool enable)
                {
                    return InstrumentActions.Implementations.implementCmdAction(this.instControl, this.daemon, $"EnableAutoAttenuation {(enable == true ? 1 : 0)}", new EnableAutoResult(enable));
                }
                
                /// <summary>
                /// Sends "DoAutoAttenuation" with no arguments, and TriggerAutoResult accepts
                /// whatever reply text it is given.
                /// </summary>
                DaemonActions.Types.Action<Unit> IAttenuationActions.TriggerAuto()
                {
                    return InstrumentActions.Implementations.implementCmdAction(instControl, daemon, "DoAutoAttenuation", InstrumentActions.Implementations.TriggerAutoResult.Instance );
                }
            }

            internal sealed class EnableAutoResult : FSharpFunc<string, FSharpResult<bool, string>>
            {
                /// <summary>
                /// The flag that was requested, returned as the result.
                /// </summary>
                public bool enable { get; set; }
                internal EnableAutoResult(bool enable)
                {
                    this.enable = enable;
                }
                /// <summary>
                /// Ignores the reply text and returns the stored flag. For example,
                /// EnableAuto(false) yields Ok false for any reply text this parser receives.
                /// </summary>
                public override FSharpResult<bool, string> Invoke(string _)
                {
                    return FSharpResult<bool, string>.NewOk(this.enable);
                }
            }

            internal sealed class TriggerAutoResult : FSharpFunc<string, FSharpResult<Unit, string>>
            {

                internal static readonly TriggerAutoResult Instance = new TriggerAutoResult();
                internal TriggerAutoResult(){}
                /// <summary>
                /// Returns Ok with null, which is how F# represents the unit value, for any reply
                /// text.
                /// </summary>
                public override FSharpResult<Unit, string> Invoke(string a)
                {
                    return FSharpResult<Unit, string>.NewOk(null);
                }
            }

            [CompilationMapping(SourceConstructFlags.ObjectType)]
            internal partial class TemperatureCommon : ITemperatureActions
            {
                /// <summary>
                /// Channel used by SetSystemTemperatureAndRampRate. None (null) means the
                /// instrument has no system temperature control, and that method then returns a
                /// command error.
                /// </summary>
                internal FSharpOption<int> systemIndex { get; set; }
                internal IActorRef<InstrumentControlMsg> instControl { get; set; }
                internal IActorRef<ControlMsg> daemon { get; set; }
                /// <summary>
                /// Channel used by SetTemperatureAndRampRate as the first command argument.
                /// </summary>
                internal int cellIndex { get; set; }
                /// <summary>
                /// Reply key that holds the temperature that was set; it is fixed per instance by
                /// the constructor.
                /// </summary>
                internal string setTempResultStr { get; set; }

                // Written from its caller Make: the plate readers report the set temperature under
                // "Value Set", the other instruments under "Temperature Set".
                internal TemperatureCommon(IActorRef<InstrumentControlMsg> instControl, IActorRef<ControlMsg> daemon, int cellIndex, bool isPlateReader, FSharpOption<int> systemIndex)
                {
                    this.systemIndex = systemIndex;
                    this.instControl = instControl;
                    this.daemon = daemon;
                    this.cellIndex = cellIndex;
                    this.setTempResultStr = isPlateReader ? "Value Set" : "Temperature Set";
                }
                
                /// <summary>
                /// systemIndex defaults to null, which is F# None, so callers that omit it get no
                /// system temperature control. The result is always Some.
                /// </summary>
                internal static FSharpOption<ITemperatureActions> Make (IActorRef<InstrumentControlMsg> instControl, IActorRef<ControlMsg> daemon,
                    int cellIndex, bool isPlateReader, FSharpOption<int> systemIndex = null)
                {
                    return FSharpOption<ITemperatureActions>.Some(new Implementations.TemperatureCommon(instControl, daemon, cellIndex, isPlateReader, systemIndex));
                }
                
                /// <summary>
                /// Uses the cell index as the channel. For example, cell 1 at 37 with ramp rate 0.5
                /// sends "SetTemperature 1 37 0.5".
                /// </summary>
                DaemonActions.Types.Action<double>  ITemperatureActions.SetTemperatureAndRampRate(double temperature, 
                    double rampRate)
                {
                    int c = this.cellIndex;
                    double b = temperature;
                    double a = rampRate;
                    
                    return this.setTemperature(c, b, a);
                }

                DaemonActions.Types.Action<double> ITemperatureActions.SetSystemTemperatureAndRampRate(double temperature, double rampRate)
                {
                    // A null FSharpOption is None, so this tests for the absence of a system
                    // index.
                    if (this.systemIndex == null)
                    {
                        // The error is returned directly as the action value, so no command
                        // reaches the daemon.
                        return DaemonActions.Types.Action<double>.NewError(DaemonActions.Types.ActionError.NewCommandError("System temperature control is not supported"));
                    }
                    else
                    {
                        // Same command as the cell setter, but the system index is used as the
                        // channel.
                        int index = this.systemIndex.Value;
                        double temperature2 = temperature;
                        double rampRate2 = rampRate;
                        
                        return this.setTemperature(index, temperature2, rampRate2);
                    }
                }
                
                /// <summary>
                /// The three values are formatted with the invariant culture before being appended;
                /// for example index 1, 25.5 and 0.5 give "SetTemperature 1 25.5 0.5" whatever
                /// the current culture is.
                /// </summary>
                internal DaemonActions.Types.Action<double> setTemperature<a, b, c>(a index, b temperature, c rampRate)
                {
                    // The generic arguments are passed to Convert.ToString as object. In this file
                    // they are an int index and double temperature and ramp rate.
                    IActorRef<InstrumentControlMsg> instControl = this.instControl;
                    IActorRef<ControlMsg> daemon = this.daemon;
                    // 25 is only the builder's initial capacity; a longer command makes it grow.
                    StringBuilder sb = new StringBuilder("SetTemperature ",25);
                    sb.Append(Convert.ToString(index, CultureInfo.InvariantCulture));
                    sb.Append(" ");
                    sb.Append(Convert.ToString(temperature, CultureInfo.InvariantCulture));
                    sb.Append(" ");
                    sb.Append(Convert.ToString(rampRate, CultureInfo.InvariantCulture));
                    string command = sb.ToString();
                    // The reply value under setTempResultStr is parsed as a double. The action
                    // yields the temperature the daemon reports as set, not the requested one.
                    FSharpFunc<string, FSharpOption<double>> parse = ParseTemperature.Instance;
                    string key = setTempResultStr;
                    return InstrumentActions.Implementations.implementCmdAction(instControl, daemon, command, new SetTemperatureResult(parse, key));
                }
            }

            /// <summary>
            /// Written from its callers (the instrument definitions): the temperature actions of the
            /// instruments that are not plate readers.
            /// </summary>
            internal static class TemperatureDefault
            {
                internal static FSharpOption<ITemperatureActions> Make(IActorRef<InstrumentControlMsg> instControl, IActorRef<ControlMsg> daemon, int cellIndex, FSharpOption<int> systemIndex)
                {
                    // Passes false for isPlateReader, so these instruments read their replies
                    // under "Temperature Set".
                    return TemperatureCommon.Make(instControl, daemon, cellIndex, false, systemIndex);
                }
            }

            internal sealed class ParseTemperature : FSharpFunc<string, FSharpOption<double>>
            {
                internal static readonly ParseTemperature Instance = new ParseTemperature();
                internal ParseTemperature(){}
                /// <summary>
                /// Reads the reply value as a double through parseFloat.
                /// </summary>
                public override FSharpOption<double> Invoke(string s)
                {
                    return DaemonActions.Actions.Internal.parseFloat(s);
                }
            }

            /// <summary>
            /// Parser of the set-temperature reply. Its key is chosen per instance, because plate
            /// readers and other instruments use different keys.
            /// </summary>
            internal sealed class SetTemperatureResult : FSharpFunc<string, FSharpResult<double, string>>
            {
                public FSharpFunc<string, FSharpOption<double>> parse { get; set; }
                public string key { get; set; }
                /// <summary>
                /// "temperature that was set" is the third argument to getResult; the reply is
                /// split once and searched for this.key.
                /// </summary>
                public override FSharpResult<double, string> Invoke(string results)
                {
                    return DaemonActions.Actions.Internal.getResult(this.parse, this.key, "temperature that was set", 
                        DaemonActions.Actions.Internal.splitResults(results));
                }
                
                internal SetTemperatureResult(FSharpFunc<string, FSharpOption<double>> parse, string key)
                {
                    this.parse = parse;
                    this.key = key;
                }
            }

            /// <summary>
            /// Correlator actions that send integration commands to the daemon through the
            /// instance's two actor references.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.ObjectType)]
            internal class CorrelatorDefault : ICorrelatorActions
            {
                internal IActorRef<InstrumentControlMsg> instControl { get; set; }
                internal IActorRef<ControlMsg> daemon { get; set; }

                internal CorrelatorDefault(IActorRef<InstrumentControlMsg> instControl, IActorRef<ControlMsg> daemon)
                {
                    this.instControl = instControl;
                    this.daemon = daemon;
                }

                // Written from ICorrelatorActions: the result is the integration time the daemon
                // reports as set.
                DaemonActions.Types.Action<double> ICorrelatorActions.SetIntegrationTime(double time)
                {
                    // FormattableString.Invariant formats the time with the invariant culture, so
                    // 0.25 gives "SetIntegrationTime 0.25" whatever the current culture is. The
                    // reply is read under "Value Set".
                    return InstrumentActions.Implementations.implementCmdAction(instControl, daemon, FormattableString.Invariant($"SetIntegrationTime {time}"), new FloatValueResult(ParseFloatValue.Instance));
                }
                DaemonActions.Types.Action<bool> ICorrelatorActions.RestartIntegration()
                {
                    // Sends "RestartIntegration" with no arguments; the action's value is the
                    // boolean the daemon returns under "Success".
                    return InstrumentActions.Implementations.implementCmdAction(instControl, daemon, "RestartIntegration", InstrumentActions.Implementations.RestartIntegrationResult.Instance);
                }
            }

            internal sealed class RestartIntegrationResult : FSharpFunc<string, FSharpResult<bool, string>>
            {
                internal static readonly RestartIntegrationResult Instance = new RestartIntegrationResult();
                internal RestartIntegrationResult(){}
                public override FSharpResult<bool, string> Invoke(string results)
                {
                    // The value under "Success" is parsed with parseBool, and "RestartIntegration"
                    // is the third argument to getResult.
                    return DaemonActions.Actions.Internal.getResult(DaemonActions.Actions.Internal.parseBool, "Success", "RestartIntegration", 
                        DaemonActions.Actions.Internal.splitResults(results));
                }
            }

            /// <summary>
            /// Reads the value under the fixed key "Value Set"; the parse function is supplied by
            /// the caller.
            /// </summary>
            internal sealed class FloatValueResult : FSharpFunc<string, FSharpResult<double, string>>
            {
                public FSharpFunc<string, FSharpOption<double>> parse { get; set; }
                internal FloatValueResult(FSharpFunc<string, FSharpOption<double>> parse)
                {
                    this.parse = parse;
                }

                // Written from its caller SetIntegrationTime: the value the daemon reports as set.
                public override FSharpResult<double, string> Invoke(string results)
                {
                    return DaemonActions.Actions.Internal.getResult(this.parse, "Value Set", "value set",
                        DaemonActions.Actions.Internal.splitResults(results));
                }
            }

            /// <summary>
            /// Nitrogen purge actions holding the instrument control and daemon references.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.ObjectType)]
            internal class N2Default : IN2Actions
            {
                internal IActorRef<InstrumentControlMsg> instControl { get; set; }
                internal IActorRef<ControlMsg> daemon { get; set; }

                internal N2Default(IActorRef<InstrumentControlMsg> instControl, IActorRef<ControlMsg> daemon)
                {
                    this.instControl = instControl;
                    this.daemon = daemon;
                }
                
                /// <summary>
                /// The first argument is always the literal 1, and the second is 1 to enable or 0
                /// to disable. For example, enable false sends "EnableN2Purge 1 0".
                /// </summary>
                DaemonActions.Types.Action<Unit> IN2Actions.EnableN2Purge(bool enable)
                {
                    return InstrumentActions.Implementations.implementCmdAction(this.instControl, this.daemon, 
                        $"EnableN2Purge {1} {((enable == true ? 1 : 0))}", EnableN2PurgeResult.Instance);
                }
            }

            internal sealed class EnableN2PurgeResult : FSharpFunc<string, FSharpResult<Unit, string>>
            {
                internal static readonly EnableN2PurgeResult Instance = new EnableN2PurgeResult();
                internal EnableN2PurgeResult(){}
                /// <summary>
                /// Any reply text counts as success; nothing is parsed from it.
                /// </summary>
                public override FSharpResult<Unit, string> Invoke(string a)
                {
                    return FSharpResult<Unit, string>.NewOk(null);
                }
            }

            /// <summary>
            /// Written from its caller ElsDefault.Make: the logger of the ELS actions.
            /// </summary>
            internal static class ElsDefaultLogger
            {
                /// <summary>
                /// Created once, when the class is first used, and shared by every ElsDefault built
                /// through Make.
                /// </summary>
                internal static readonly NLog.Logger Instance = NLog.LogManager.GetLogger("TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Els");
            }

            [Serializable]
            [CompilationMapping(SourceConstructFlags.ObjectType)]
            internal partial class ElsDefault : IElsActions
            {
                /// <summary>
                /// A curried function from ActorParams and an optional double to a Cancel actor
                /// reference; the constructor always sets it to StartCollector.Instance.
                /// </summary>
                internal FSharpFunc<ActorParams, FSharpFunc<FSharpOption<double>, IActorRef<Cancel>>> makeCollection { get; set; }
                internal IActorRef<InstrumentControlMsg> instControl { get; set; }
                internal ElsMapping elsMapping { get; set; }
                internal IActorRef<PubSub.Subscribe<DataStreamer.DataMsg>> dataSub { get; set; }
                internal IActorRef<ControlMsg> daemon { get; set; }
                /// <summary>
                /// The fields are stored on this instance, and the whole instance is handed to
                /// StartMeasurementWithActor and ConductivityCollection.
                /// </summary>
                internal IActorRefFactory actorParent { get; set; }
                internal NLog.Logger logger { get; set; }

                // Written from its caller Make; the collector actors are started by Els.start.
                internal ElsDefault(IActorRef<InstrumentControlMsg> instControl, IActorRef<ControlMsg> daemon,
                    IActorRef<PubSub.Subscribe<DataStreamer.DataMsg>> dataSub, ElsMapping elsMapping, IActorRefFactory actorParent, NLog.Logger logger)
                {
                    this.makeCollection = StartCollector.Instance;
                    this.instControl = instControl;
                    this.elsMapping = elsMapping;
                    this.dataSub = dataSub;
                    this.daemon = daemon;
                    this.actorParent = actorParent;
                    this.logger = logger;
                }
                /// <summary>
                /// Always returns Some, and every instance gets the shared ElsDefaultLogger.
                /// </summary>
                internal static FSharpOption<IElsActions> Make(IActorRef<InstrumentControlMsg> instControl, IActorRef<ControlMsg> daemon, 
                    IActorRef<PubSub.Subscribe<DataStreamer.DataMsg>> dataSub, ElsMapping elsMapping, IActorRefFactory actorParent)
                {
                    return FSharpOption<IElsActions>.Some(new Implementations.ElsDefault(instControl, daemon, dataSub, elsMapping, actorParent, 
                        ElsDefaultLogger.Instance));
                }
                DaemonActions.Types.Action<Tuple<InstrumentActions.ElsFrequencyInfo, FSharpFunc<Unit, Unit>>>
                    IElsActions.StartMeasurement(InstrumentActions.ElsMeasurementParameters parameters)
                {
                    // The WAkka action from CommonActions.getActor, run through withWAkka,
                    // supplies the Started actor reference. bindAction combines it with
                    // StartMeasurementWithActor, which holds this instance and the parameters. The
                    // value is a pair of ElsFrequencyInfo and a Unit-to-Unit function.
                    return DaemonActions.RunActions.bindAction(new StartMeasurementWithActor(this, parameters), DaemonActions.Actions.withWAkka(CommonActions.getActor<Started, SimpleExtra>()));
                }
                DaemonActions.Types.Action<Tuple<bool, FSharpFunc<Unit, Unit>>>
                    IElsActions.MeasureConductivity(InstrumentActions.ConductivityParameters parameters)
                {
                    // Same pattern as StartMeasurement, with ConductivityCollection as the
                    // continuation; the value pairs a bool with a Unit-to-Unit function.
                    return DaemonActions.RunActions.bindAction(new ConductivityCollection(this, parameters), DaemonActions.Actions.withWAkka(CommonActions.getActor<Started, SimpleExtra>()));
                }
            }
        }
    }
}
