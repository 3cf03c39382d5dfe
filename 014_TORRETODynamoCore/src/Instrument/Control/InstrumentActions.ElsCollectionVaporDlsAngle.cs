/*
 * Builds the step chains that start ELS data collections, plus the vapor-sensitivity and
 * DLS-switch commands, as F# function objects that are linked with bindAction. For a conductivity
 * or no-field run, the chain creates a collection actor through ElsDefault.makeCollection and
 * waits up to five seconds for a Started message carrying the run's name. If none arrives, it
 * sends that actor Cancel and yields a Timeout error; otherwise it moves on to the next command.
 * The no-field path then sends StartNoFieldMeasurement, fetches frequency info, and returns it
 * paired with a cancel function bound to the same collection actor. Small response parsers turn
 * the instrument's text replies into Result values, and the vapor and DLS classes map a union tag
 * to a number and send one formatted command through implementCmdAction.
 */
using Microsoft.FSharp.Core;
using CancelFunc = Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;
using ControlMsg = TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg;
using DaemonActions = TORRETO.DynamoCore.Daemon.DaemonActions;
using Types = TORRETO.DynamoCore.Daemon.DaemonActions.Types;
using Els = TORRETO.DynamoCore.Instrument.Data.Els;
using VaporSensitivity = TORRETO.DynamoCore.Daemon.DaemonTypes.VaporSensitivity;
using DlsAngle = TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle;

namespace TORRETO.DynamoCore.Instrument.Control
{
    public static partial class InstrumentActions
    {
        internal static partial class Implementations
        {
            [global::System.Serializable]
            internal sealed partial class ConductivityStartCheck : FSharpFunc<FSharpOption<Els.Started>, Types.Action<System.Tuple<bool, CancelFunc>>>
            {
                /// <summary>
                /// The ElsDefault instance shared along the chain; it is handed on unchanged to
                /// MeasureConductivityCommand.
                /// </summary>
                public ElsDefault @this;

                /// <summary>
                /// Cancel-only handle to the collection actor created in ConductivityCollection,
                /// kept so the timeout branch can cancel it and so the measurement step receives
                /// it.
                /// </summary>
                public Akkling.ActorRefs.IActorRef<Els.Cancel> collAct;

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal ConductivityStartCheck(ElsDefault @this, Akkling.ActorRefs.IActorRef<Els.Cancel> collAct)
                {
                    this.@this = @this;
                    this.collAct = collAct;
                }

                /// <summary>
                /// Receives the outcome of the Started wait. None, which F# represents as null,
                /// means no Started with a matching name arrived within the five-second limit.
                /// </summary>
                public override Types.Action<System.Tuple<bool, CancelFunc>> Invoke(FSharpOption<Els.Started> first)
                {
                    // The next step is built before the branch in both cases; what runs after
                    // depends on what bindAction does with started.
                    MeasureConductivityCommand next = new MeasureConductivityCommand(this.@this, collAct);
                    Types.Action<Unit> started;
                    if (first == null)
                    {
                        // On timeout the collection actor is sent Cancel before the error is
                        // returned. The sender is the current actor when this runs inside one,
                        // otherwise no sender.
                        collAct.Tell(Els.Cancel.Instance, global::Akka.Actor.ActorCell.GetCurrentSelfOrNoSender());
                        // Timeout is the error carried forward in place of the unit result.
                        started = Types.Action<Unit>.NewError(Types.ActionError.Timeout);
                    }
                    else
                    {
                        // A matching Started arrived, so the step resolves to Done with unit and
                        // the chain may continue.
                        started = Types.Action<Unit>.NewDone(default(Unit));
                    }

                    // Chains started into next, so the conductivity measurement follows a
                    // confirmed start, and bindAction receives the Timeout error otherwise.
                    return DaemonActions.RunActions.bindAction<Unit, System.Tuple<bool, CancelFunc>>(next, started);
                }
            }

            /// <summary>
            /// Predicate for the Started wait. string.Equals on two strings is ordinal and
            /// case-sensitive, so a Started for a run named "Run1" does not match parameters.name
            /// "run1".
            /// </summary>
            [global::System.Serializable]
            internal sealed class ConductivityStartedFilter : FSharpFunc<Els.Started, bool>
            {
                /// <summary>
                /// Only the name member is read here.
                /// </summary>
                public ConductivityParameters parameters;

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal ConductivityStartedFilter(ConductivityParameters parameters)
                {
                    this.parameters = parameters;
                }

                public override bool Invoke(Els.Started msg)
                {
                    return string.Equals(msg.name, parameters.name);
                }
            }

            [global::System.Serializable]
            internal sealed partial class ConductivityCollection : FSharpFunc<Akkling.ActorRefs.IActorRef<Els.Started>, Types.Action<System.Tuple<bool, CancelFunc>>>
            {
                /// <summary>
                /// Supplies actorParent, elsMapping, dataSub and makeCollection for the new
                /// collection actor.
                /// </summary>
                public ElsDefault @this;

                /// <summary>
                /// Run settings: name tags the actor and filters its Started message, and errorRecv
                /// and dataRecv go into the actor parameters.
                /// </summary>
                public ConductivityParameters parameters;

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal ConductivityCollection(ElsDefault @this, ConductivityParameters parameters)
                {
                    this.@this = @this;
                    this.parameters = parameters;
                }

                /// <summary>
                /// Runs with a reference to the current actor typed for Started messages. That
                /// reference is stored in the collection actor's parameters next to the error and
                /// data receivers.
                /// </summary>
                public override Types.Action<System.Tuple<bool, CancelFunc>> Invoke(Akkling.ActorRefs.IActorRef<Els.Started> self)
                {
                    // This collection is created with a fixed count of 1. The no-field collection
                    // passes parameters.numIntervals instead.
                    Els.ActorParams actorParams = new Els.ActorParams(this.@this.actorParent, parameters.name, this.@this.elsMapping, 1, this.@this.dataSub, self, parameters.errorRecv, parameters.dataRecv);
                    // makeCollection takes the parameters and an optional double. InvokeFast
                    // applies both arguments in one call, and None leaves the double unset.
                    Akkling.ActorRefs.IActorRef<Els.Cancel> collAct = FSharpFunc<Els.ActorParams, FSharpOption<double>>.InvokeFast<Akkling.ActorRefs.IActorRef<Els.Cancel>>(this.@this.makeCollection, actorParams, FSharpOption<double>.None);
                    // The collection actor must be created before this wait, or its Started
                    // message could arrive with no one listening. Only a Started whose cxj equals
                    // parameters.name ends the wait. Any other message is stashed rather than
                    // dropped, so it is still handled after this step.
                    Types.Action<FSharpOption<Els.Started>> waitForStart = DaemonActions.Actions.withWAkka<FSharpOption<Els.Started>>(
                        global::WAkka.Simple.Actions.Receive.FilterOnly<Els.Started>(
                            System.TimeSpan.FromSeconds(5.0),
                            new ConductivityStartedFilter(parameters),
                            FSharpOption<global::WAkka.Simple.Actions.IOtherMsgStrategy>.Some(global::WAkka.Simple.Actions.stashOthers)));
                    // The check step gets collAct so it can cancel this actor on timeout or pass
                    // it on to the measurement command.
                    return DaemonActions.RunActions.bindAction<FSharpOption<Els.Started>, System.Tuple<bool, CancelFunc>>(new ConductivityStartCheck(this.@this, collAct), waitForStart);
                }
            }

            /// <summary>
            /// Parses the reply to a no-field start command. The Success field is read as a bool; a
            /// parse failure returns getResult's error, and a parsed value is judged by
            /// checkCommandResult together with cmd.
            /// </summary>
            [global::System.Serializable]
            internal sealed class NoFieldStartResponse : FSharpFunc<string, FSharpResult<Unit, string>>
            {
                /// <summary>
                /// Command text, given to checkCommandResult alongside the parsed flag.
                /// </summary>
                public string cmd;

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal NoFieldStartResponse(string cmd)
                {
                    this.cmd = cmd;
                }

                public override FSharpResult<Unit, string> Invoke(string response)
                {
                    FSharpResult<bool, string> success = DaemonActions.Actions.Internal.getResult<string, bool>(DaemonActions.Actions.Internal.parseBool, "Success", "start no field success", DaemonActions.Actions.Internal.splitResults(response));
                    // A parse failure returns early with its error, so checkCommandResult only
                    // ever sees a parsed bool.
                    if (success.IsError)
                    {
                        return FSharpResult<Unit, string>.NewError(success.ErrorValue);
                    }

                    return checkCommandResult(cmd, success.ResultValue);
                }
            }

            /// <summary>
            /// Last step of the no-field chain: it wraps the frequency info with a cancel function
            /// tied to the running collection actor.
            /// </summary>
            [global::System.Serializable]
            internal sealed class FrequenciesWithCancel : FSharpFunc<ElsFrequencyInfo, Types.Action<System.Tuple<ElsFrequencyInfo, CancelFunc>>>
            {
                public Akkling.ActorRefs.IActorRef<Els.Cancel> collAct;

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal FrequenciesWithCancel(Akkling.ActorRefs.IActorRef<Els.Cancel> collAct)
                {
                    this.collAct = collAct;
                }

                public override Types.Action<System.Tuple<ElsFrequencyInfo, CancelFunc>> Invoke(ElsFrequencyInfo freqs)
                {
                    // CancelCollection holds the same collAct that the timeout branch cancels
                    // directly.
                    CancelFunc cancel = new CancelCollection(collAct);
                    // Always Done: by this point the start and the frequency request have both
                    // produced values.
                    return Types.Action<System.Tuple<ElsFrequencyInfo, CancelFunc>>.NewDone(new System.Tuple<ElsFrequencyInfo, CancelFunc>(freqs, cancel));
                }
            }

            [global::System.Serializable]
            internal sealed partial class NoFieldFrequencyRequest : FSharpFunc<Unit, Types.Action<System.Tuple<ElsFrequencyInfo, CancelFunc>>>
            {
                public ElsDefault @this;

                /// <summary>
                /// The collection actor, carried through only to build the cancel function at the
                /// end.
                /// </summary>
                public Akkling.ActorRefs.IActorRef<Els.Cancel> collAct;

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal NoFieldFrequencyRequest(ElsDefault @this, Akkling.ActorRefs.IActorRef<Els.Cancel> collAct)
                {
                    this.@this = @this;
                    this.collAct = collAct;
                }

                /// <summary>
                /// started is the unit result of the start command. getELSFrequencies is requested
                /// here and its result is bound into FrequenciesWithCancel.
                /// </summary>
                public override Types.Action<System.Tuple<ElsFrequencyInfo, CancelFunc>> Invoke(Unit started)
                {
                    return DaemonActions.RunActions.bindAction<ElsFrequencyInfo, System.Tuple<ElsFrequencyInfo, CancelFunc>>(new FrequenciesWithCancel(collAct), this.@this.getELSFrequencies());
                }
            }

            [global::System.Serializable]
            internal sealed partial class NoFieldStartCommand : FSharpFunc<Unit, Types.Action<System.Tuple<ElsFrequencyInfo, CancelFunc>>>
            {
                public ElsDefault @this;

                /// <summary>
                /// Supplies intervalLength and numIntervals for the command text.
                /// </summary>
                public NoFieldMeasurementParameters parameters;

                public Akkling.ActorRefs.IActorRef<Els.Cancel> collAct;

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal NoFieldStartCommand(ElsDefault @this, NoFieldMeasurementParameters parameters, Akkling.ActorRefs.IActorRef<Els.Cancel> collAct)
                {
                    this.@this = @this;
                    this.parameters = parameters;
                    this.collAct = collAct;
                }

                /// <summary>
                /// Runs after a confirmed Started, so the instrument command is sent only once the
                /// collection actor has reported in.
                /// </summary>
                public override Types.Action<System.Tuple<ElsFrequencyInfo, CancelFunc>> Invoke(Unit unitVar)
                {
                    // intervalLength is converted with the invariant culture, so the decimal
                    // separator is a period whatever the machine's locale. For example,
                    // intervalLength 0.5 and numIntervals 10 fill the two %P() slots to give
                    // "StartNoFieldMeasurement 0.5 10".
                    string command = PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, System.Tuple<string, uint>>("StartNoFieldMeasurement %P() %P()", new object[] { System.Convert.ToString(parameters.intervalLength, System.Globalization.CultureInfo.InvariantCulture), parameters.numIntervals }, null));
                    // runElsCommandAlt sends the command; its unit result then feeds
                    // NoFieldFrequencyRequest.
                    return DaemonActions.RunActions.bindAction<Unit, System.Tuple<ElsFrequencyInfo, CancelFunc>>(new NoFieldFrequencyRequest(this.@this, collAct), runElsCommandAlt(this.@this, command));
                }
            }

            [global::System.Serializable]
            internal sealed partial class NoFieldStartCheck : FSharpFunc<FSharpOption<Els.Started>, Types.Action<System.Tuple<ElsFrequencyInfo, CancelFunc>>>
            {
                public ElsDefault @this;

                public NoFieldMeasurementParameters parameters;

                public Akkling.ActorRefs.IActorRef<Els.Cancel> collAct;

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal NoFieldStartCheck(ElsDefault @this, NoFieldMeasurementParameters parameters, Akkling.ActorRefs.IActorRef<Els.Cancel> collAct)
                {
                    this.@this = @this;
                    this.parameters = parameters;
                    this.collAct = collAct;
                }

                /// <summary>
                /// Same timeout handling as ConductivityStartCheck, but a confirmed start leads to
                /// the StartNoFieldMeasurement command instead of a conductivity measurement.
                /// </summary>
                public override Types.Action<System.Tuple<ElsFrequencyInfo, CancelFunc>> Invoke(FSharpOption<Els.Started> first)
                {
                    NoFieldStartCommand next = new NoFieldStartCommand(this.@this, parameters, collAct);
                    Types.Action<Unit> started;
                    if (first == null)
                    {
                        // Cancel goes to the actor made in NoFieldCollection before the Timeout
                        // error is returned.
                        collAct.Tell(Els.Cancel.Instance, global::Akka.Actor.ActorCell.GetCurrentSelfOrNoSender());
                        started = Types.Action<Unit>.NewError(Types.ActionError.Timeout);
                    }
                    else
                    {
                        started = Types.Action<Unit>.NewDone(default(Unit));
                    }

                    // On success this chains into the start command; on timeout bindAction
                    // receives the Timeout error.
                    return DaemonActions.RunActions.bindAction<Unit, System.Tuple<ElsFrequencyInfo, CancelFunc>>(next, started);
                }
            }

            /// <summary>
            /// Name predicate for the no-field Started wait, with the same ordinal, case-sensitive
            /// comparison as the conductivity filter.
            /// </summary>
            [global::System.Serializable]
            internal sealed class NoFieldStartedFilter : FSharpFunc<Els.Started, bool>
            {
                public NoFieldMeasurementParameters parameters;

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal NoFieldStartedFilter(NoFieldMeasurementParameters parameters)
                {
                    this.parameters = parameters;
                }

                public override bool Invoke(Els.Started msg)
                {
                    return string.Equals(msg.name, parameters.name);
                }
            }

            [global::System.Serializable]
            internal sealed partial class NoFieldCollection : FSharpFunc<Akkling.ActorRefs.IActorRef<Els.Started>, Types.Action<System.Tuple<ElsFrequencyInfo, CancelFunc>>>
            {
                public ElsDefault @this;

                /// <summary>
                /// Supplies name, numIntervals and the error and data receivers for the collection
                /// actor.
                /// </summary>
                public NoFieldMeasurementParameters parameters;

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal NoFieldCollection(ElsDefault @this, NoFieldMeasurementParameters parameters)
                {
                    this.@this = @this;
                    this.parameters = parameters;
                }

                public override Types.Action<System.Tuple<ElsFrequencyInfo, CancelFunc>> Invoke(Akkling.ActorRefs.IActorRef<Els.Started> self)
                {
                    // Unlike the conductivity path, the count given to ActorParams is
                    // parameters.numIntervals, converted from uint to int.
                    Els.ActorParams actorParams = new Els.ActorParams(this.@this.actorParent, parameters.name, this.@this.elsMapping, (int)parameters.numIntervals, this.@this.dataSub, self, parameters.errorRecv, parameters.dataRecv);
                    // Same two-argument call as the conductivity path, with the optional double
                    // left as None.
                    Akkling.ActorRefs.IActorRef<Els.Cancel> collAct = FSharpFunc<Els.ActorParams, FSharpOption<double>>.InvokeFast<Akkling.ActorRefs.IActorRef<Els.Cancel>>(this.@this.makeCollection, actorParams, FSharpOption<double>.None);
                    // The collection actor must be created before this wait, or its Started
                    // message could arrive with no one listening. Only a Started whose cxj equals
                    // parameters.name ends the wait. Any other message is stashed rather than
                    // dropped, so it is still handled after this step.
                    Types.Action<FSharpOption<Els.Started>> waitForStart = DaemonActions.Actions.withWAkka<FSharpOption<Els.Started>>(
                        global::WAkka.Simple.Actions.Receive.FilterOnly<Els.Started>(
                            System.TimeSpan.FromSeconds(5.0),
                            new NoFieldStartedFilter(parameters),
                            FSharpOption<global::WAkka.Simple.Actions.IOtherMsgStrategy>.Some(global::WAkka.Simple.Actions.stashOthers)));
                    // The check step gets parameters and collAct so it can build the start command
                    // or cancel the actor.
                    return DaemonActions.RunActions.bindAction<FSharpOption<Els.Started>, System.Tuple<ElsFrequencyInfo, CancelFunc>>(new NoFieldStartCheck(this.@this, parameters, collAct), waitForStart);
                }
            }

            /// <summary>
            /// Parses a StopMeasurement reply into the Success bool; the label passed to getResult
            /// is "StopMeasurement".
            /// </summary>
            [global::System.Serializable]
            internal sealed class StopMeasurementResponse : FSharpFunc<string, FSharpResult<bool, string>>
            {
                /// <summary>
                /// The class holds no state, so one shared instance serves every call.
                /// </summary>
                internal static readonly StopMeasurementResponse Instance = new StopMeasurementResponse();

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal StopMeasurementResponse()
                {
                }

                public override FSharpResult<bool, string> Invoke(string results)
                {
                    return DaemonActions.Actions.Internal.getResult<string, bool>(DaemonActions.Actions.Internal.parseBool, "Success", "StopMeasurement", DaemonActions.Actions.Internal.splitResults(results));
                }
            }

            /// <summary>
            /// Wraps frequency info that has already been fetched in a Done action without changing
            /// it.
            /// </summary>
            [global::System.Serializable]
            internal sealed class FrequencyInfoDone : FSharpFunc<ElsFrequencyInfo, Types.Action<ElsFrequencyInfo>>
            {
                internal static readonly FrequencyInfoDone Instance = new FrequencyInfoDone();

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal FrequencyInfoDone()
                {
                }

                public override Types.Action<ElsFrequencyInfo> Invoke(ElsFrequencyInfo freqs)
                {
                    return Types.Action<ElsFrequencyInfo>.NewDone(freqs);
                }
            }

            /// <summary>
            /// Parser for the Start field of the frequency-info reply. It delegates to parseFloat,
            /// and the option it returns is what getResult receives.
            /// </summary>
            [global::System.Serializable]
            internal sealed class ParseStartValue : FSharpFunc<string, FSharpOption<double>>
            {
                internal static readonly ParseStartValue Instance = new ParseStartValue();

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal ParseStartValue()
                {
                }

                public override FSharpOption<double> Invoke(string s)
                {
                    return DaemonActions.Actions.Internal.parseFloat(s);
                }
            }

            /// <summary>
            /// Same float parsing as ParseStartValue, kept as a separate stateless instance.
            /// </summary>
            [global::System.Serializable]
            internal sealed class ParseFloatValue : FSharpFunc<string, FSharpOption<double>>
            {
                internal static readonly ParseFloatValue Instance = new ParseFloatValue();

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal ParseFloatValue()
                {
                }

                public override FSharpOption<double> Invoke(string s)
                {
                    return DaemonActions.Actions.Internal.parseFloat(s);
                }
            }

            /// <summary>
            /// Integer counterpart of the float parsers, delegating to parseInt.
            /// </summary>
            [global::System.Serializable]
            internal sealed class ParseIntValue : FSharpFunc<string, FSharpOption<int>>
            {
                internal static readonly ParseIntValue Instance = new ParseIntValue();

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal ParseIntValue()
                {
                }

                public override FSharpOption<int> Invoke(string s)
                {
                    return DaemonActions.Actions.Internal.parseInt(s);
                }
            }

            [global::System.Serializable]
            internal sealed partial class FrequencyInfoResponse : FSharpFunc<string, FSharpResult<ElsFrequencyInfo, string>>
            {
                /// <summary>
                /// Read only for its logger. The attribute hides this field from debugger views.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                public ElsDefault @this;

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal FrequencyInfoResponse(ElsDefault @this)
                {
                    this.@this = @this;
                }

                /// <summary>
                /// Logs the raw reply at debug level before parsing, so the text is recorded even
                /// when parsing fails.
                /// </summary>
                public override FSharpResult<ElsFrequencyInfo, string> Invoke(string response)
                {
                    this.@this.logger.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, string>("Got response from GetELSFrequencyInfo: %P()", new object[] { response }, null)));
                    // Start is read first as a float from the split reply, with "start" as the
                    // getResult label.
                    FSharpResult<double, string> start = DaemonActions.Actions.Internal.getResult<string, double>(ParseStartValue.Instance, "Start", "start", DaemonActions.Actions.Internal.splitResults(response));
                    // A missing or unparsable Start returns its error at once, and the rest of the
                    // reply is not parsed.
                    if (start.IsError)
                    {
                        return FSharpResult<ElsFrequencyInfo, string>.NewError(start.ErrorValue);
                    }

                    // parseElsFrequencyIncrement receives both the full reply and the start value
                    // to build the rest of the frequency info.
                    return parseElsFrequencyIncrement(response, start.ResultValue);
                }
            }

            [global::System.Serializable]
            internal partial class VaporDefault : IVaporActions
            {
                /// <summary>
                /// Instrument-control actor handed to implementCmdAction together with the daemon
                /// actor.
                /// </summary>
                internal Akkling.ActorRefs.IActorRef<InstrumentControl.Internal.InstrumentControlMsg> instControl;

                internal Akkling.ActorRefs.IActorRef<ControlMsg> daemon;

                internal VaporDefault(Akkling.ActorRefs.IActorRef<InstrumentControl.Internal.InstrumentControlMsg> instControl, Akkling.ActorRefs.IActorRef<ControlMsg> daemon)
                {
                    this.instControl = instControl;
                    this.daemon = daemon;
                }

                /// <summary>
                /// Maps the sensitivity union by tag: tag 1 sends level 1, tag 2 sends level 2, and
                /// any other tag sends level 0. For tag 2 the command becomes
                /// "SetVaporSensitivityLevel 2".
                /// </summary>
                Types.Action<Unit> IVaporActions.SetSensitivityLevel(VaporSensitivity sensitivity)
                {
                    // Fields are copied into locals, then passed with the command text and reply
                    // parser to implementCmdAction.
                    Akkling.ActorRefs.IActorRef<InstrumentControl.Internal.InstrumentControlMsg> forward = instControl;
                    Akkling.ActorRefs.IActorRef<ControlMsg> daemonActor = daemon;
                    string cmd = "SetVaporSensitivityLevel %P()";
                    int level;
                    switch (sensitivity.Tag)
                    {
                        case 1:
                            level = 1;
                            break;
                        case 2:
                            level = 2;
                            break;
                        default:
                            level = 0;
                            break;
                    }

                    // VaporResponse returns Ok for any reply text, so the reply's content is not
                    // checked here.
                    return implementCmdAction<Unit>(forward, daemonActor, PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, int>(cmd, new object[] { level }, null)), VaporResponse.Instance);
                }
            }

            /// <summary>
            /// Reply parser that ignores its input and returns Ok with unit.
            /// </summary>
            [global::System.Serializable]
            internal sealed class VaporResponse : FSharpFunc<string, FSharpResult<Unit, string>>
            {
                internal static readonly VaporResponse Instance = new VaporResponse();

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal VaporResponse()
                {
                }

                public override FSharpResult<Unit, string> Invoke(string a)
                {
                    return FSharpResult<Unit, string>.NewOk(default(Unit));
                }
            }

            [global::System.Serializable]
            internal partial class DlsAngleDefault : IDlsAngleActions
            {
                /// <summary>
                /// Instrument-control actor used as the first argument to implementCmdAction.
                /// </summary>
                internal Akkling.ActorRefs.IActorRef<InstrumentControl.Internal.InstrumentControlMsg> instControl;

                internal Akkling.ActorRefs.IActorRef<ControlMsg> daemon;

                internal DlsAngleDefault(Akkling.ActorRefs.IActorRef<InstrumentControl.Internal.InstrumentControlMsg> instControl, Akkling.ActorRefs.IActorRef<ControlMsg> daemon)
                {
                    this.instControl = instControl;
                    this.daemon = daemon;
                }

                /// <summary>
                /// Maps the angle union by tag in the same way as the vapor level: tags 1 and 2
                /// send themselves, and any other tag sends 0. For tag 1 the command is
                /// "SetDLSSwitchState 1".
                /// </summary>
                Types.Action<Unit> IDlsAngleActions.SetDlsAngle(DlsAngle angle)
                {
                    Akkling.ActorRefs.IActorRef<InstrumentControl.Internal.InstrumentControlMsg> forward = instControl;
                    Akkling.ActorRefs.IActorRef<ControlMsg> daemonActor = daemon;
                    string cmd = "SetDLSSwitchState %P()";
                    int state;
                    switch (angle.Tag)
                    {
                        case 1:
                            state = 1;
                            break;
                        case 2:
                            state = 2;
                            break;
                        default:
                            state = 0;
                            break;
                    }

                    // DlsAngleResponse accepts any reply as success, so only the call's own
                    // outcome decides the result.
                    return implementCmdAction<Unit>(forward, daemonActor, PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, int>(cmd, new object[] { state }, null)), DlsAngleResponse.Instance);
                }
            }

            /// <summary>
            /// Like VaporResponse, returns Ok with unit for any reply text.
            /// </summary>
            [global::System.Serializable]
            internal sealed class DlsAngleResponse : FSharpFunc<string, FSharpResult<Unit, string>>
            {
                internal static readonly DlsAngleResponse Instance = new DlsAngleResponse();

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal DlsAngleResponse()
                {
                }

                public override FSharpResult<Unit, string> Invoke(string a)
                {
                    return FSharpResult<Unit, string>.NewOk(default(Unit));
                }
            }
        }
    }
}
