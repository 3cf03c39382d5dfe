/*
 * Implements the instrument's ELS actions as a chain of F# continuation objects, each built by
 * RunActions.bindAction so that one step's result feeds the next. A started measurement first
 * obtains its own actor reference and creates a collector actor through makeCollection. It then
 * waits for that collector's Started message, sends the switching-frequency, field and
 * StartMeasurement commands in turn, and finally queries the frequency info. The caller receives
 * that frequency info paired with a function that tells the collector to cancel. Stop,
 * frequency-query and conductivity commands go straight through implementCmdAction with a response
 * parser, and the conductivity result is also paired with a cancel function.
 */
using System;
using System.Diagnostics;
using static Akkling.ActorRefs;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static TORRETO.DynamoCore.Instrument.Data.Els;
using ActorCell = Akka.Actor.ActorCell;
using Actions = TORRETO.DynamoCore.Daemon.DaemonActions.Actions;
using Internal = TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Internal;
using RunActions = TORRETO.DynamoCore.Daemon.DaemonActions.RunActions;

namespace TORRETO.DynamoCore.Instrument.Control
{
    using static TORRETO.DynamoCore.Daemon.DaemonActions.Types;

    public static partial class InstrumentActions
    {
        internal static partial class Implementations
        {
            internal partial class ElsDefault : IElsActions
            {
                /// <summary>
                /// Binds the current actor's own reference, fetched as IActorRef&lt;Started&gt;
                /// through WAkka, into NoFieldCollection, so the collector can report back to this
                /// actor.
                /// </summary>
                Action<Tuple<ElsFrequencyInfo, FSharpFunc<Unit, Unit>>> IElsActions.StartNoFieldMeasurement(NoFieldMeasurementParameters parameters) => RunActions.bindAction<IActorRef<Data.Els.Started>, Tuple<ElsFrequencyInfo, FSharpFunc<Unit, Unit>>>(
            new NoFieldCollection(this, parameters), TORRETO.DynamoCore.Daemon.DaemonActions.Actions.withWAkka(WAkka.Common.CommonActions.getActor<TORRETO.DynamoCore.Instrument.Data.Els.Started, WAkka.Simple.SimpleExtra>()));

                /// <summary>
                /// Sends the StopMeasurement command to the daemon; StopMeasurementResponse parses
                /// the reply into the bool result.
                /// </summary>
                Action<bool> IElsActions.StopMeasurement() => implementCmdAction<bool>(instControl, daemon, "StopMeasurement", StopMeasurementResponse.Instance);

                /// <summary>
                /// Runs the GetELSFrequencyInfo command, parses the reply with
                /// FrequencyInfoResponse bound to this instance, and then passes the parsed info
                /// through FrequencyInfoDone. GetFrequencies uses it as the last step of a
                /// measurement start.
                /// </summary>
                internal Action<ElsFrequencyInfo> getELSFrequencies() => RunActions.bindAction(FrequencyInfoDone.Instance, implementCmdAction<ElsFrequencyInfo>(instControl, daemon, "GetELSFrequencyInfo", new FrequencyInfoResponse(this)));
            }

            /// <summary>
            /// Adapts the two-argument start function to an F# curried function object, so it can
            /// be stored and called like any other collector factory taking actor parameters and an
            /// optional E-field frequency.
            /// </summary>
            [Serializable]
            internal sealed class StartCollector : OptimizedClosures.FSharpFunc<Data.Els.ActorParams, FSharpOption<double>, IActorRef<Cancel>>
            {
                /// <summary>
                /// A shared instance, since the closure captures nothing.
                /// </summary>
                internal static readonly StartCollector Instance = new StartCollector();

                [DebuggerNonUserCode]
                internal StartCollector()
                {
                }

                public override IActorRef<Cancel> Invoke(ActorParams ps, FSharpOption<double> eFieldFreq)
                {
                    return start(ps, eFieldFreq);
                }
            }
            /// <summary>
            /// Response check for a named command: it reads the Success entry of the reply and
            /// turns it into a unit result or an error message.
            /// </summary>
            [Serializable]
            internal sealed class CheckCommandSuccess : FSharpFunc<string, FSharpResult<Unit, string>>
            {
                /// <summary>
                /// Command name handed to checkCommandResult along with the parsed flag.
                /// </summary>
                public string cmd;

                [DebuggerNonUserCode]
                internal CheckCommandSuccess(string cmd)
                {
                    this.cmd = cmd;
                }

                public override FSharpResult<Unit, string> Invoke(string response)
                {
                    // splitResults turns the raw reply into a key/value map; getResult then looks
                    // up the Success key and parses it with parseBool, using "success" as the
                    // label.
                    FSharpResult<bool, string> fSharpResult = Internal.getResult<string, bool>(Internal.parseBool, "Success", "success", Internal.splitResults(response));
                    // A missing or unparsable Success entry is passed on as the same error text,
                    // so checkCommandResult only ever sees a real bool.
                    if (fSharpResult.IsError)
                    {
                        return FSharpResult<Unit, string>.NewError(fSharpResult.ErrorValue);
                    }
                    // checkCommandResult decides from the command name and the flag whether the
                    // command counts as having succeeded.
                    return checkCommandResult(cmd, fSharpResult.ResultValue);
                }
            }
            /// <summary>
            /// Cancel function handed to the caller of a started measurement; calling it tells the
            /// collector actor to cancel.
            /// </summary>
            [Serializable]
            internal sealed class CancelCollection : FSharpFunc<Unit, Unit>
            {
                /// <summary>
                /// Collector actor created for this measurement; it accepts Cancel messages.
                /// </summary>
                public IActorRef<Cancel> collAct;

                [DebuggerNonUserCode]
                internal CancelCollection(IActorRef<Cancel> collAct)
                {
                    this.collAct = collAct;
                }

                public override Unit Invoke(Unit unit)
                {
                    Cancel cancel = Cancel.Instance;
                    // Uses the current actor as sender when called inside an actor, and no sender
                    // otherwise, so the call also works from outside an actor context.
                    collAct.Tell(cancel, ActorCell.GetCurrentSelfOrNoSender());
                    // F# represents the unit value as null in .NET, so returning null completes
                    // the unit-returning function.
                    return null;
                }
            }
            /// <summary>
            /// Last continuation of a measurement start: it pairs the queried frequency info with a
            /// CancelCollection for the same collector and completes with that tuple.
            /// </summary>
            [Serializable]
            internal sealed class AttachCancel : FSharpFunc<ElsFrequencyInfo, Action<Tuple<ElsFrequencyInfo, FSharpFunc<Unit, Unit>>>>
            {
                public IActorRef<Cancel> collAct;

                [DebuggerNonUserCode]
                internal AttachCancel(IActorRef<Cancel> collAct)
                {
                    this.collAct = collAct;
                }

                public override Action<Tuple<ElsFrequencyInfo, FSharpFunc<Unit, Unit>>> Invoke(ElsFrequencyInfo freqs)
                {
                    FSharpFunc<Unit, Unit> item = new CancelCollection(collAct);
                    return Action<Tuple<ElsFrequencyInfo, FSharpFunc<Unit, Unit>>>.NewDone(new Tuple<ElsFrequencyInfo, FSharpFunc<Unit, Unit>>(freqs, item));
                }
            }
            /// <summary>
            /// Continuation run once StartMeasurement has succeeded; it queries the frequency info
            /// and hands the result on to AttachCancel.
            /// </summary>
            [Serializable]
            internal sealed class GetFrequencies : FSharpFunc<Unit, Action<Tuple<ElsFrequencyInfo, FSharpFunc<Unit, Unit>>>>
            {
                public ElsDefault @this;
                public IActorRef<Cancel> collAct;

                [DebuggerNonUserCode]
                internal GetFrequencies(ElsDefault @this, IActorRef<Cancel> collAct)
                {
                    this.@this = @this;
                    this.collAct = collAct;
                }

                public override Action<Tuple<ElsFrequencyInfo, FSharpFunc<Unit, Unit>>> Invoke(Unit unit)
                {
                    // getELSFrequencies is called here rather than when the object is built, so
                    // the query command is only sent after the start command has finished.
                    return RunActions.bindAction<ElsFrequencyInfo, Tuple<ElsFrequencyInfo, FSharpFunc<Unit, Unit>>>(new AttachCancel(collAct), @this.getELSFrequencies());
                }
            }
            /// <summary>
            /// Sends StartMeasurement with the interval length and interval count, then continues
            /// with GetFrequencies.
            /// </summary>
            [Serializable]
            internal sealed class StartMeasurementCommand : FSharpFunc<Unit, Action<Tuple<ElsFrequencyInfo, FSharpFunc<Unit, Unit>>>>
            {
                public ElsDefault @this;
                public ElsMeasurementParameters parameters;

                public IActorRef<Cancel> collAct;

                [DebuggerNonUserCode]
                internal StartMeasurementCommand(ElsDefault @this, ElsMeasurementParameters parameters, IActorRef<Cancel> collAct)
                {
                    this.@this = @this;
                    this.parameters = parameters;
                    this.collAct = collAct;
                }

                public override Action<Tuple<ElsFrequencyInfo, FSharpFunc<Unit, Unit>>> Invoke(Unit unit)
                {
                    // The %P() holes are filled in order from the object array. With
                    // intervalLength 0.5 and numIntervals 10 the command reads "StartMeasurement
                    // 0.5 10". The invariant culture keeps the decimal point as a dot whatever the
                    // host locale.
                    return RunActions.bindAction<Unit, Tuple<ElsFrequencyInfo, FSharpFunc<Unit, Unit>>>(new GetFrequencies(@this, collAct), runElsCommand(@this, PrintfModule.PrintFormatToStringThen<string>(
                        new PrintfFormat<string, Unit, string, string, Tuple<string, uint>>("StartMeasurement %P() %P()", new object[] { Convert.ToString(parameters.intervalLength, System.Globalization.CultureInfo.InvariantCulture), parameters.numIntervals }, null))));
                }
            }
            /// <summary>
            /// Continuation after SetEFieldCurrent that just completes with unit, leaving the real
            /// next step to the outer bind.
            /// </summary>
            [Serializable]
            internal sealed class CurrentSet : FSharpFunc<Unit, Action<Unit>>
            {
                internal static readonly CurrentSet Instance = new CurrentSet();

                [DebuggerNonUserCode]
                internal CurrentSet()
                {
                }

                public override Action<Unit> Invoke(Unit unit)
                {
                    return Action<Unit>.NewDone(null);
                }
            }
            /// <summary>
            /// Continuation after SetEFieldVoltage that just completes with unit, like CurrentSet.
            /// </summary>
            [Serializable]
            internal sealed class VoltageSet : FSharpFunc<Unit, Action<Unit>>
            {
                internal static readonly VoltageSet Instance = new VoltageSet();

                [DebuggerNonUserCode]
                internal VoltageSet()
                {
                }

                public override Action<Unit> Invoke(Unit unit)
                {
                    return Action<Unit>.NewDone(null);
                }
            }
            /// <summary>
            /// Sets the E-field drive according to the measurement's field mode, then runs
            /// StartMeasurementCommand.
            /// </summary>
            [Serializable]
            internal sealed class SetFieldModeCommand : FSharpFunc<Unit, Action<Tuple<ElsFrequencyInfo, FSharpFunc<Unit, Unit>>>>
            {
                public ElsDefault @this;
                public ElsMeasurementParameters parameters;

                public IActorRef<Cancel> collAct;

                [DebuggerNonUserCode]
                internal SetFieldModeCommand(ElsDefault @this, ElsMeasurementParameters parameters, IActorRef<Cancel> collAct)
                {
                    this.@this = @this;
                    this.parameters = parameters;
                    this.collAct = collAct;
                }

                public override Action<Tuple<ElsFrequencyInfo, FSharpFunc<Unit, Unit>>> Invoke(Unit unit)
                {
                    StartMeasurementCommand startStep = new StartMeasurementCommand(@this, parameters, collAct);
                    Action<Unit> fieldStep;
                    ElsFieldMode fieldMode = parameters.eFieldMode;
                    // Constant voltage sends its voltage amplitude; any other mode takes the else
                    // branch, which casts to ConstantCurrent.
                    if (fieldMode.IsConstantVoltage)
                    {
                        ElsFieldMode.ConstantVoltage constantVoltage = (ElsFieldMode.ConstantVoltage)fieldMode;
                        double voltageAmplitude = constantVoltage._voltageAmplitude;
                        // Formats, for example, amplitude 2.5 as "SetEFieldVoltage 2.5", with the
                        // invariant culture so the decimal point stays a dot.
                        fieldStep = RunActions.bindAction<Unit, Unit>(VoltageSet.Instance, runElsCommand(@this, PrintfModule.PrintFormatToStringThen<string>(
                            new PrintfFormat<string, Unit, string, string, string>("SetEFieldVoltage %P()", new object[] { Convert.ToString(voltageAmplitude, System.Globalization.CultureInfo.InvariantCulture) }, null))));
                    }
                    else
                    {
                        ElsFieldMode.ConstantCurrent constantCurrent = (ElsFieldMode.ConstantCurrent)fieldMode;
                        double currentAmplitude = constantCurrent._currentAmplitude;
                        // Same pattern for current, for example "SetEFieldCurrent 0.01".
                        fieldStep = RunActions.bindAction<Unit, Unit>(CurrentSet.Instance, runElsCommand(@this, PrintfModule.PrintFormatToStringThen<string>(
                            new PrintfFormat<string, Unit, string, string, string>("SetEFieldCurrent %P()", new object[] { Convert.ToString(currentAmplitude, System.Globalization.CultureInfo.InvariantCulture) }, null))));
                    }
                    // The field command runs first and only its completion leads to
                    // StartMeasurement, so the field is configured before measuring begins.
                    return RunActions.bindAction<Unit, Tuple<ElsFrequencyInfo, FSharpFunc<Unit, Unit>>>(startStep, fieldStep);
                }
            }
            /// <summary>
            /// First instrument command after the collector has started: it sets the E-field
            /// switching frequency, then continues with SetFieldModeCommand.
            /// </summary>
            [Serializable]
            internal sealed class SetSwitchingFrequencyCommand : FSharpFunc<Unit, Action<Tuple<ElsFrequencyInfo, FSharpFunc<Unit, Unit>>>>
            {
                public ElsDefault @this;
                public ElsMeasurementParameters parameters;

                public IActorRef<Cancel> collAct;

                [DebuggerNonUserCode]
                internal SetSwitchingFrequencyCommand(ElsDefault @this, ElsMeasurementParameters parameters, IActorRef<Cancel> collAct)
                {
                    this.@this = @this;
                    this.parameters = parameters;
                    this.collAct = collAct;
                }

                public override Action<Tuple<ElsFrequencyInfo, FSharpFunc<Unit, Unit>>> Invoke(Unit unit)
                {
                    // Uses the same eFieldFrequency that StartMeasurementWithActor passed to
                    // makeCollection, so the collector and the instrument work with one frequency
                    // value.
                    return RunActions.bindAction<Unit, Tuple<ElsFrequencyInfo, FSharpFunc<Unit, Unit>>>(
                    new SetFieldModeCommand(@this, parameters, collAct), runElsCommand(@this, PrintfModule.PrintFormatToStringThen<string>(
                    new PrintfFormat<string, Unit, string, string, string>("SetEFieldSwitchingFrequency %P()", new object[] { Convert.ToString(parameters.eFieldFrequency, System.Globalization.CultureInfo.InvariantCulture) }, null))));
                }
            }
            /// <summary>
            /// Handles the result of waiting for the collector's Started message, before any
            /// instrument command is sent.
            /// </summary>
            [Serializable]
            internal sealed class AwaitStarted : FSharpFunc<FSharpOption<Data.Els.Started>, Action<Tuple<ElsFrequencyInfo, FSharpFunc<Unit, Unit>>>>
            {
                public ElsDefault @this;
                public ElsMeasurementParameters parameters;

                public IActorRef<Cancel> collAct;

                [DebuggerNonUserCode]
                internal AwaitStarted(ElsDefault @this, ElsMeasurementParameters parameters, IActorRef<Cancel> collAct)
                {
                    this.@this = @this;
                    this.parameters = parameters;
                    this.collAct = collAct;
                }

                public override Action<Tuple<ElsFrequencyInfo, FSharpFunc<Unit, Unit>>> Invoke(FSharpOption<Data.Els.Started> first)
                {
                    SetSwitchingFrequencyCommand nextStep = new SetSwitchingFrequencyCommand(@this, parameters, collAct);
                    Action<Unit> action;
                    // An empty F# option is null in .NET, which here means no matching Started
                    // arrived within the wait.
                    if (first == null)
                    {
                        // The collector already exists at this point, so it is told to cancel
                        // before the Timeout error is produced.
                        Cancel cancel = Cancel.Instance;
                        collAct.Tell(cancel, ActorCell.GetCurrentSelfOrNoSender());
                        action = Action<Unit>.NewError(ActionError.Timeout);
                    }
                    else { action = Action<Unit>.NewDone(null); }
                    // The Timeout error or Done action is bound to SetSwitchingFrequencyCommand,
                    // so the command chain only follows a Started message.
                    return RunActions.bindAction<Unit, Tuple<ElsFrequencyInfo, FSharpFunc<Unit, Unit>>>(nextStep, action);
                }
            }
            /// <summary>
            /// Filter that accepts only the Started message carrying this measurement's name, so
            /// Started messages for other names do not count.
            /// </summary>
            [Serializable]
            internal sealed class IsOwnStarted : FSharpFunc<Data.Els.Started, bool>
            {
                public ElsMeasurementParameters parameters;

                [DebuggerNonUserCode]
                internal IsOwnStarted(ElsMeasurementParameters parameters)
                {
                    this.parameters = parameters;
                }

                public override bool Invoke(Data.Els.Started msg)
                {
                    // Uses ordinal string comparison, which is case-sensitive.
                    return string.Equals(msg.name, parameters.name);
                }
            }
            /// <summary>
            /// Entry step of a field measurement once the current actor's own reference is known;
            /// it creates the collector and waits for it to report Started.
            /// </summary>
            [Serializable]
            internal sealed class StartMeasurementWithActor : FSharpFunc<IActorRef<Data.Els.Started>, Action<Tuple<ElsFrequencyInfo, FSharpFunc<Unit, Unit>>>>
            {
                public ElsDefault @this;
                public ElsMeasurementParameters parameters;

                [DebuggerNonUserCode]
                internal StartMeasurementWithActor(ElsDefault @this, ElsMeasurementParameters parameters)
                {
                    this.@this = @this;
                    this.parameters = parameters;
                }

                public override Action<Tuple<ElsFrequencyInfo, FSharpFunc<Unit, Unit>>> Invoke(IActorRef<Data.Els.Started> self)
                {
                    // Puts the instance's parent, mapping and data subscription together with the
                    // measurement's name, receivers and self, so the collector's Started message
                    // comes back to this actor; numIntervals is cast from uint to int.
                    ActorParams params_ = new ActorParams(@this.actorParent, parameters.name, @this.elsMapping, (int)parameters.numIntervals, @this.dataSub, self, parameters.errorRecv, parameters.dataRecv);
                    // makeCollection is a two-argument curried function called with InvokeFast;
                    // wrapping the E-field frequency in Some gives the collector the field
                    // frequency, which the no-field path does not do this way.
                    IActorRef<Cancel> item = FSharpFunc<ActorParams, FSharpOption<double>>.InvokeFast<IActorRef<Cancel>>(@this.makeCollection, params_, FSharpOption<double>.Some(parameters.eFieldFrequency));
                    // Waits up to five seconds for a Started that passes IsOwnStarted; other
                    // messages arriving meanwhile are stashed rather than dropped, so they can
                    // still be handled later.
                    return RunActions.bindAction<FSharpOption<Data.Els.Started>, Tuple<ElsFrequencyInfo, FSharpFunc<Unit, Unit>>>(new AwaitStarted(@this, parameters, item), TORRETO.DynamoCore.Daemon.DaemonActions.Actions.withWAkka(WAkka.Simple.Actions.Receive.FilterOnly<Data.Els.Started>(
                        TimeSpan.FromSeconds(5), new IsOwnStarted(parameters), FSharpOption<WAkka.Simple.Actions.IOtherMsgStrategy>.Some(WAkka.Simple.Actions.stashOthers))));
                }
            }
            /// <summary>
            /// Cancel function returned with a conductivity result; it sends Cancel to the
            /// collector the same way as CancelCollection.
            /// </summary>
            [Serializable]
            internal sealed class CancelConductivityCollection : FSharpFunc<Unit, Unit>
            {
                public IActorRef<Cancel> collAct;

                [DebuggerNonUserCode]
                internal CancelConductivityCollection(IActorRef<Cancel> collAct)
                {
                    this.collAct = collAct;
                }

                public override Unit Invoke(Unit unit)
                {
                    Cancel cancel = Cancel.Instance;
                    collAct.Tell(cancel, ActorCell.GetCurrentSelfOrNoSender());
                    return null;
                }
            }
            /// <summary>
            /// Pairs the conductivity flag with a cancel function for the collector and completes
            /// with that tuple.
            /// </summary>
            [Serializable]
            internal sealed class AttachConductivityCancel : FSharpFunc<bool, Action<Tuple<bool, FSharpFunc<Unit, Unit>>>>
            {
                public IActorRef<Cancel> collAct;

                [DebuggerNonUserCode]
                internal AttachConductivityCancel(IActorRef<Cancel> collAct)
                {
                    this.collAct = collAct;
                }

                public override Action<Tuple<bool, FSharpFunc<Unit, Unit>>> Invoke(bool res)
                {
                    FSharpFunc<Unit, Unit> item = new CancelConductivityCollection(collAct);
                    return Action<Tuple<bool, FSharpFunc<Unit, Unit>>>.NewDone(new Tuple<bool, FSharpFunc<Unit, Unit>>(res, item));
                }
            }
            /// <summary>
            /// Accepts any string as is, so getResult returns the raw Success value without parsing
            /// it.
            /// </summary>
            [Serializable]
            internal sealed class SomeValue : FSharpFunc<string, FSharpOption<string>>
            {
                internal static readonly SomeValue Instance = new SomeValue();

                [DebuggerNonUserCode]
                internal SomeValue()
                {
                }

                public override FSharpOption<string> Invoke(string value)
                {
                    return FSharpOption<string>.Some(value);
                }
            }
            /// <summary>
            /// Parses the MeasureConductivity reply into a flag, with no error result.
            /// </summary>
            [Serializable]
            internal sealed class ParseConductivityResponse : FSharpFunc<string, FSharpResult<bool, string>>
            {
                internal static readonly ParseConductivityResponse Instance = new ParseConductivityResponse();

                [DebuggerNonUserCode]
                internal ParseConductivityResponse()
                {
                }

                public override FSharpResult<bool, string> Invoke(string response)
                {
                    FSharpMap<string, string> fSharpMap = Internal.splitResults(response);
                    // Looks up the Success entry as raw text, with "conductivity measurement" as
                    // the label.
                    FSharpResult<string, string> fSharpResult = Internal.getResult<string, string>(SomeValue.Instance, "Success", "conductivity measurement", fSharpMap);
                    if (fSharpResult.IsOk)
                    {
                        string resultValue = fSharpResult.ResultValue;
                        // Only the exact text "1" counts as true; "0", "true" or " 1" all give
                        // false.
                        return FSharpResult<bool, string>.NewOk(string.Equals(resultValue, "1"));
                    }
                    // A failed lookup is turned into Ok(false), so a reply without a usable
                    // Success entry reads as not conducting rather than as an error.
                    return FSharpResult<bool, string>.NewOk(false);
                }
            }
            /// <summary>
            /// Runs the conductivity measurement command for an already-created collector and
            /// returns its result with a cancel function.
            /// </summary>
            [Serializable]
            internal sealed class MeasureConductivityCommand : FSharpFunc<Unit, Action<Tuple<bool, FSharpFunc<Unit, Unit>>>>
            {
                public ElsDefault @this;
                public IActorRef<Cancel> collAct;

                [DebuggerNonUserCode]
                internal MeasureConductivityCommand(ElsDefault @this, IActorRef<Cancel> collAct)
                {
                    this.@this = @this;
                    this.collAct = collAct;
                }

                public override Action<Tuple<bool, FSharpFunc<Unit, Unit>>> Invoke(Unit unit)
                {
                    // The cancel function is only attached after the command reply has been
                    // parsed, so the caller receives the flag and cancel function together.
                    return RunActions.bindAction(new AttachConductivityCancel(collAct), implementCmdAction(@this.instControl, @this.daemon, "MeasureConductivity", ParseConductivityResponse.Instance));
                }
            }
        }
    }
}
