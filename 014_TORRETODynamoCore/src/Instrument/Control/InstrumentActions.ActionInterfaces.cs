/*
 * Defines the action interfaces that instrument features expose, each returning Types.Action
 * values, plus default implementations that turn calls into daemon text commands through
 * implementCmdAction. Reply handling is done by single-instance FSharpFunc objects: some discard
 * the reply and return Ok unit, while others split the reply, read one number and convert it. The
 * attenuation target and threshold setters chain each command with a continuation that sends
 * AutoAttenuationConfigChange to a state tracker actor. Lockout acquisition sends a request to the
 * instrument control actor and then waits for the LockoutResult reply. The back panel defaults
 * check the instrument's capabilities before any command is sent.
 */
namespace TORRETO.DynamoCore.Instrument.Control
{
    using System;
    using static Akkling.ActorRefs;
    using TORRETO.FsUtilities;
    using TORRETO.DynamoCore.Daemon.DaemonActions;
    using static TORRETO.DynamoCore.Daemon.Control.DaemonControl;
    using Microsoft.FSharp.Core;

    using static TORRETO.DynamoCore.Daemon.DaemonActions.Actions;
    using static TORRETO.DynamoCore.Daemon.DaemonTypes;

    public static partial class InstrumentActions
    {
        internal static partial class Implementations
        {
            internal sealed partial class ParseUnitResult : FSharpFunc<string, FSharpResult<Unit, string>>
            {
                /// <summary>
                /// Set once by the static constructor; the class has no fields, so one shared
                /// instance serves every caller.
                /// </summary>
                internal static readonly Implementations.ParseUnitResult Instance;

                static ParseUnitResult()
                {
                    Implementations.ParseUnitResult.Instance = new Implementations.ParseUnitResult();
                }

                // Written from its caller setSwitch: the reply is not inspected, as in the daemon's
                // own Actions.Common.setSwitch.
                public override FSharpResult<Unit, string> Invoke(string results)
                {
                    // F# represents its unit value as null in .NET, so this is Ok carrying unit;
                    // any reply text, including an empty one, counts as success.
                    return FSharpResult<Unit, string>.NewOk(null);
                }
            }
            [Serializable]
            internal sealed class ParseIntOption : FSharpFunc<string, FSharpOption<int>>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal ParseIntOption()
                {
                }
                /// <summary>
                /// Wraps Internal.parseInt in a function object so that getResult can take it as
                /// the parser for one field of a reply.
                /// </summary>
                public override FSharpOption<int> Invoke(string s)
                {
                    return Internal.parseInt(s);
                }

                /// <summary>
                /// Used by ParseAcquireImageStatus when reading the job number from an
                /// AcquireWellImage reply.
                /// </summary>
                internal static readonly Implementations.ParseIntOption Instance;

                static ParseIntOption()
                {
                    Implementations.ParseIntOption.Instance = new Implementations.ParseIntOption();
                }
            }
            [Serializable]
            internal sealed class ParseAcquireImageStatus : FSharpFunc<string, FSharpResult<AcquireImageStatus, string>>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal ParseAcquireImageStatus()
                {
                }
                /// <summary>
                /// Splits the reply into fields, reads one int through getResult and
                /// ParseIntOption, then maps that int to an AcquireImageStatus.
                /// </summary>
                public override FSharpResult<AcquireImageStatus, string> Invoke(string ret)
                {
                    FSharpResult<int, string> fsharpResult;
                    // getResult takes the parser, a text describing the expected value and the
                    // command name, along with the split fields; an Error result ends parsing
                    // here.
                    if ((fsharpResult = Internal.getResult<string,int>(Implementations.ParseIntOption.Instance, "job number of image, or neg value for error",
                        "AcquireWellImage", Internal.splitResults(ret))).IsError)
                    {
                        // The error has to be rewrapped because the Ok type changes from int to
                        // AcquireImageStatus; the message string is passed through unchanged.
                        return FSharpResult<AcquireImageStatus, string>.NewError(fsharpResult.ErrorValue);
                    }
                    int jobNumber = fsharpResult.ResultValue;
                    // Any int reaches parseAcquireImageStatus, negative ones included, so how a
                    // job number maps to a status is decided there and not in this class.
                    return FSharpResult<AcquireImageStatus, string>.NewOk(Implementations.parseAcquireImageStatus(jobNumber));
                }

                internal static readonly Implementations.ParseAcquireImageStatus Instance;
                static ParseAcquireImageStatus()
                {
                    Implementations.ParseAcquireImageStatus.Instance = new Implementations.ParseAcquireImageStatus();
                }
            }
            /// <summary>
            /// Reply handler for commands whose answer does not matter; each closed generic type,
            /// such as IgnoreToOk&lt;string, string&gt;, gets its own static Instance on first use.
            /// </summary>
            [Serializable]
            internal sealed class IgnoreToOk<TArg, TError> : FSharpFunc<TArg, FSharpResult<Unit, TError>>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal IgnoreToOk()
                {
                }
                public override FSharpResult<Unit, TError> Invoke(TArg unused)
                {
                    // Returns Ok unit whatever the argument is, null included, so a command built
                    // with this handler never fails because of its reply text.
                    return FSharpResult<Unit, TError>.NewOk(null);
                }
                internal static readonly Implementations.IgnoreToOk<TArg, TError> Instance;
                static IgnoreToOk()
                {
                    Implementations.IgnoreToOk<TArg, TError>.Instance = new Implementations.IgnoreToOk<TArg, TError>();
                }
            }
            /// <summary>
            /// Behaves exactly like IgnoreToOk but is a distinct type, so it keeps its own static
            /// Instance for each set of type arguments.
            /// </summary>
            [Serializable]
            internal sealed class IgnoreToOk2<TArg, TError> : FSharpFunc<TArg, FSharpResult<Unit, TError>>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal IgnoreToOk2()
                {
                }
                public override FSharpResult<Unit, TError> Invoke(TArg unused)
                {
                    return FSharpResult<Unit, TError>.NewOk(null);
                }

                internal static readonly IgnoreToOk2<TArg, TError> Instance;
                static IgnoreToOk2()
                {
                    IgnoreToOk2<TArg, TError>.Instance = new IgnoreToOk2<TArg, TError>();
                }
            }
            /// <summary>
            /// Builds the attenuation commands: a level setter whose reply is parsed back into a
            /// number, and four auto attenuation setters that notify a state tracker after their
            /// command.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Module)]
            internal static class AttenuationCommon
            {
                /// <summary>
                /// The caller's level is divided by 100 and has its units stripped before it goes
                /// into the command, and ParseLevelSet multiplies the reply by 100, so the result
                /// comes back on the caller's scale; for example, 40 is sent as "SetAttenuation
                /// 0.4", and a reply of 0.4 gives 40.
                /// </summary>
                [CompilationArgumentCounts(new int[]{1, 1, 1})]
                internal static Types.Action<double> setLevel(IActorRef<InstrumentControl.Internal.InstrumentControlMsg> instControl, IActorRef<ControlMsg> daemon, double level)
                {
                    // The value is converted to text with the invariant culture, so the command
                    // always uses a decimal point, even where the local culture would write 0,4.
                    return implementCmdAction<double>((instControl), (daemon),
                        PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, string>("SetAttenuation %P()", new object[] { Convert.ToString(MeasurementUnits.stripUnits(level * 0.01), System.Globalization.CultureInfo.InvariantCulture) }, null)),
                        ParseLevelSet.Instance);
                }

                // Written from their callers (the attenuation implementations): each auto
                // attenuation setting is sent, its reply is not inspected, and the state tracker is
                // told through TrackedAction1..4.
                internal static Types.Action<Unit> setLowerTarget(IActorRef<InstrumentControl.Internal.InstrumentControlMsg> instControl, IActorRef<ControlMsg> daemon, IActorRef<CommandSent> stateTracker, int value)
                {
                    // bindAction runs the command action first and passes its unit result to
                    // TrackedAction1, so the tracker message follows the command; the reply text
                    // itself is discarded by IgnoreToOk.
                    return RunActions.bindAction<Unit, Unit>(new TrackedAction1(stateTracker),
                        implementCmdAction<Unit>(instControl, daemon, $"SetAALowerTarget {value}", IgnoreToOk<string, string>.Instance));
                }

                internal static Types.Action<Unit> setLowerThreshold(IActorRef<InstrumentControl.Internal.InstrumentControlMsg> instControl, IActorRef<ControlMsg> daemon, IActorRef<CommandSent> stateTracker, int value)
                {
                    // Same shape as setLowerTarget, with only the command name and the
                    // continuation changed; all four setters send the same
                    // AutoAttenuationConfigChange message, so the tracker cannot tell which
                    // setting changed.
                    return RunActions.bindAction<Unit, Unit>(new TrackedAction2(stateTracker),
                        implementCmdAction<Unit>(instControl, daemon, $"SetAALowerThreshold {value}", IgnoreToOk<string, string>.Instance));
                }

                internal static Types.Action<Unit> setUpperTarget(IActorRef<InstrumentControl.Internal.InstrumentControlMsg> instControl, IActorRef<ControlMsg> daemon, IActorRef<CommandSent> stateTracker, int value)
                {
                    // Pairs the SetAAUpperTarget command with TrackedAction3 in the same
                    // command-then-notify order.
                    return RunActions.bindAction<Unit, Unit>(new TrackedAction3(stateTracker),
                        implementCmdAction<Unit>(instControl, daemon, $"SetAAUpperTarget {value}", IgnoreToOk<string, string>.Instance));
                }

                internal static Types.Action<Unit> setUpperThreshold(IActorRef<InstrumentControl.Internal.InstrumentControlMsg> instControl, IActorRef<ControlMsg> daemon, IActorRef<CommandSent> stateTracker, int value)
                {
                    // Pairs the SetAAUpperThreshold command with TrackedAction4 in the same
                    // command-then-notify order.
                    return RunActions.bindAction<Unit, Unit>(new TrackedAction4(stateTracker),
                        implementCmdAction<Unit>(instControl, daemon, $"SetAAUpperThreshold {value}", IgnoreToOk<string, string>.Instance));
                }
                /// <summary>
                /// Wraps Internal.parseFloat as a function object so that ParseLevelSet can pass it
                /// to getResult.
                /// </summary>
                [Serializable]
                internal sealed class ParseFloatOption : FSharpFunc<string, FSharpOption<double>>
                {
                    [System.Diagnostics.DebuggerNonUserCode]
                    internal ParseFloatOption()
                    {
                    }
                    public override FSharpOption<double> Invoke(string s)
                    {
                        return Internal.parseFloat(s);
                    }
                    internal static readonly ParseFloatOption Instance;
                    static ParseFloatOption()
                    {
                        ParseFloatOption.Instance = new ParseFloatOption();
                    }
                }
                [Serializable]
                internal sealed class ParseLevelSet : FSharpFunc<string, FSharpResult<double, string>>
                {
                    [System.Diagnostics.DebuggerNonUserCode]
                    internal ParseLevelSet()
                    {
                    }
                    /// <summary>
                    /// Reads one float from the split reply and scales it by 100, the reverse of
                    /// the 0.01 factor applied in setLevel.
                    /// </summary>
                    public override FSharpResult<double, string> Invoke(string results)
                    {
                        FSharpResult<double, string> fsharpResult;
                        // The two strings are the labels getResult receives for the expected value
                        // and the command; a missing or unparsable field yields an Error.
                        if ((fsharpResult = Internal.getResult<string,double>(ParseFloatOption.Instance,
                            "Value set", 
                            "level set", 
                            Internal.splitResults(results))).IsError) 
                        {
                            // The error string is rewrapped into the double result type unchanged.
                            return FSharpResult<double, string>.NewError(fsharpResult.ErrorValue);
                        }
                        double levelSet = fsharpResult.ResultValue;
                        // For example, a reply of 0.25 gives 25.0; because of floating point
                        // rounding, the returned level can differ from the requested one in its
                        // last digits.
                        return FSharpResult<double, string>.NewOk(levelSet * 100.0);
                    }
                    internal static readonly Implementations.AttenuationCommon.ParseLevelSet Instance;
                    static ParseLevelSet()
                    {
                        Implementations.AttenuationCommon.ParseLevelSet.Instance = new Implementations.AttenuationCommon.ParseLevelSet();
                    }
                }
                /// <summary>
                /// Final continuation of TrackedAction1: finishes the chain with Done carrying
                /// unit, so the setter's result is always unit.
                /// </summary>
                [Serializable]
                internal sealed class NoTrackerDone1 : FSharpFunc<Unit, Types.Action<Unit>>
                {
                    [System.Diagnostics.DebuggerNonUserCode]
                    internal NoTrackerDone1()
                    {
                    }
                    public override Types.Action<Unit> Invoke(Unit unused)
                    {
                        return Types.Action<Unit>.NewDone(null);
                    }
                    internal static readonly Implementations.AttenuationCommon.NoTrackerDone1 Instance;
                    static NoTrackerDone1()
                    {
                        Implementations.AttenuationCommon.NoTrackerDone1.Instance = new Implementations.AttenuationCommon.NoTrackerDone1();
                    }
                }
                /// <summary>
                /// Continuation used by setLowerTarget; it keeps the tracker reference passed to
                /// that setter.
                /// </summary>
                [Serializable]
                internal sealed class TrackedAction1 : FSharpFunc<Unit, Types.Action<Unit>>
                {
                    public IActorRef<CommandSent> stateTracker;
                    [System.Diagnostics.DebuggerNonUserCode]
                    internal TrackedAction1(IActorRef<CommandSent> stateTracker)
                    {
                        this.stateTracker = stateTracker;
                    }

                    // Written from the names of the pair: tells the state tracker that the auto
                    // attenuation settings changed, then finishes through NoTrackerDone1.
                    public override Types.Action<Unit> Invoke(Unit unused)
                    {
                        // withWAkka converts the WAkka send into a Types.Action, so that
                        // bindAction can follow it with NoTrackerDone1.
                        return RunActions.bindAction<Unit, Unit>(NoTrackerDone1.Instance,
                            TORRETO.DynamoCore.Daemon.DaemonActions.Actions.withWAkka<Unit>(WAkka.Common.CommonActions.send<CommandSent, WAkka.Simple.SimpleExtra>(stateTracker, CommandSent.AutoAttenuationConfigChange)));
                    }
                }
                /// <summary>
                /// NoTrackerDone2, NoTrackerDone3 and NoTrackerDone4 repeat NoTrackerDone1 exactly;
                /// each only ends its own tracker chain.
                /// </summary>
                [Serializable]
                internal sealed class NoTrackerDone2 : FSharpFunc<Unit, Types.Action<Unit>>
                {
                    [System.Diagnostics.DebuggerNonUserCode]
                    internal NoTrackerDone2()
                    {
                    }
                    public override Types.Action<Unit> Invoke(Unit unused)
                    {
                        return Types.Action<Unit>.NewDone(null);
                    }
                    internal static readonly Implementations.AttenuationCommon.NoTrackerDone2 Instance;
                    static NoTrackerDone2()
                    {
                        Implementations.AttenuationCommon.NoTrackerDone2.Instance = new Implementations.AttenuationCommon.NoTrackerDone2();
                    }
                }
                /// <summary>
                /// Continuation used by setLowerThreshold; a change to the tracker message has to
                /// be made in all four TrackedAction classes to keep them in step.
                /// </summary>
                [Serializable]
                internal sealed class TrackedAction2 : FSharpFunc<Unit, Types.Action<Unit>>
                {
                    public IActorRef<CommandSent> stateTracker;
                    [System.Diagnostics.DebuggerNonUserCode]
                    internal TrackedAction2(IActorRef<CommandSent> stateTracker)
                    {
                        this.stateTracker = stateTracker;
                    }

                    // Written from the names of the pair: tells the state tracker that the auto
                    // attenuation settings changed, then finishes through NoTrackerDone2.
                    public override Types.Action<Unit> Invoke(Unit unused)
                    {
                        return RunActions.bindAction<Unit, Unit>(NoTrackerDone2.Instance,
                            TORRETO.DynamoCore.Daemon.DaemonActions.Actions.withWAkka<Unit>(WAkka.Common.CommonActions.send<CommandSent, WAkka.Simple.SimpleExtra>(stateTracker, CommandSent.AutoAttenuationConfigChange)));
                    }
                }
                [Serializable]
                internal sealed class NoTrackerDone3 : FSharpFunc<Unit, Types.Action<Unit>>
                {
                    [System.Diagnostics.DebuggerNonUserCode]
                    internal NoTrackerDone3()
                    {
                    }
                    public override Types.Action<Unit> Invoke(Unit unused)
                    {
                        return Types.Action<Unit>.NewDone(null);
                    }
                    internal static readonly Implementations.AttenuationCommon.NoTrackerDone3 Instance;
                    static NoTrackerDone3()
                    {
                        Implementations.AttenuationCommon.NoTrackerDone3.Instance = new Implementations.AttenuationCommon.NoTrackerDone3();
                    }
                }
                /// <summary>
                /// Continuation used by setUpperTarget; it sends the same message as the other
                /// three.
                /// </summary>
                [Serializable]
                internal sealed class TrackedAction3 : FSharpFunc<Unit, Types.Action<Unit>>
                {
                    public IActorRef<CommandSent> stateTracker;
                    [System.Diagnostics.DebuggerNonUserCode]
                    internal TrackedAction3(IActorRef<CommandSent> stateTracker)
                    {
                        this.stateTracker = stateTracker;
                    }

                    // Written from the names of the pair: tells the state tracker that the auto
                    // attenuation settings changed, then finishes through NoTrackerDone3.
                    public override Types.Action<Unit> Invoke(Unit unused)
                    {
                        return RunActions.bindAction<Unit, Unit>(NoTrackerDone3.Instance,
                            TORRETO.DynamoCore.Daemon.DaemonActions.Actions.withWAkka<Unit>(WAkka.Common.CommonActions.send<CommandSent, WAkka.Simple.SimpleExtra>(stateTracker, CommandSent.AutoAttenuationConfigChange)));
                    }
                }
                /// <summary>
                /// Ends the chain started by TrackedAction4.
                /// </summary>
                [Serializable]
                internal sealed class NoTrackerDone4 : FSharpFunc<Unit, Types.Action<Unit>>
                {
                    [System.Diagnostics.DebuggerNonUserCode]
                    internal NoTrackerDone4()
                    {
                    }
                    public override Types.Action<Unit> Invoke(Unit unused)
                    {
                        return Types.Action<Unit>.NewDone(null);
                    }
                    internal static readonly Implementations.AttenuationCommon.NoTrackerDone4 Instance;
                    static NoTrackerDone4()
                    {
                        Implementations.AttenuationCommon.NoTrackerDone4.Instance = new Implementations.AttenuationCommon.NoTrackerDone4();
                    }
                }
                /// <summary>
                /// Continuation used by setUpperThreshold; it sends the same message as the other
                /// three.
                /// </summary>
                [Serializable]
                internal sealed class TrackedAction4 : FSharpFunc<Unit, Types.Action<Unit>>
                {
                    public IActorRef<CommandSent> stateTracker;
                    [System.Diagnostics.DebuggerNonUserCode]
                    internal TrackedAction4(IActorRef<CommandSent> stateTracker)
                    {
                        this.stateTracker = stateTracker;
                    }

                    // Written from the names of the pair: tells the state tracker that the auto
                    // attenuation settings changed, then finishes through NoTrackerDone4.
                    public override Types.Action<Unit> Invoke(Unit unused)
                    {
                        return RunActions.bindAction<Unit, Unit>(NoTrackerDone4.Instance,
                            TORRETO.DynamoCore.Daemon.DaemonActions.Actions.withWAkka<Unit>(WAkka.Common.CommonActions.send<CommandSent, WAkka.Simple.SimpleExtra>(stateTracker, CommandSent.AutoAttenuationConfigChange)));
                    }
                }
            }
            /// <summary>
            /// Back panel outputs that check the instrument's capabilities held in its fields
            /// before building a daemon command; on a failed check, an error action is returned
            /// instead.
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.ObjectType)]
            internal class BackPanelOutputsDefault : IBackPanelOutputActions
            {
                /// <summary>
                /// Number of analog outputs; the valid indices are 0 to numAnalogOutputs - 1, and
                /// zero or a negative value rejects every index.
                /// </summary>
                internal int numAnalogOutputs;
                internal IActorRef<InstrumentControl.Internal.InstrumentControlMsg> instControl;
                /// <summary>
                /// When false, SetInjectOut returns an error without contacting the daemon.
                /// </summary>
                internal bool hasInjectOut;
                internal IActorRef<ControlMsg> daemon;

                // Written from the interface and the callers: outputs the instrument does not have
                // give a command error without sending anything.
                internal BackPanelOutputsDefault(IActorRef<InstrumentControl.Internal.InstrumentControlMsg> instControl, IActorRef<ControlMsg> daemon, int numAnalogOutputs, bool hasInjectOut)
                {
                    this.numAnalogOutputs = numAnalogOutputs;
                    this.instControl = instControl;
                    this.hasInjectOut = hasInjectOut;
                    this.daemon = daemon;
                }

                /// <summary>
                /// Always returns Some; numOutputs becomes numAnalogOutputs, and supportsQC becomes
                /// hasInjectOut, so the inject output is allowed exactly when supportsQC is true.
                /// </summary>
                internal static FSharpOption<IBackPanelOutputActions> Make(IActorRef<InstrumentControl.Internal.InstrumentControlMsg> instControl, IActorRef<ControlMsg> daemon, int numOutputs, bool supportsQC)
                {
                    return FSharpOption<IBackPanelOutputActions>.Some(new BackPanelOutputsDefault(instControl, daemon, numOutputs, supportsQC));
                }

                Types.Action<Unit> IBackPanelOutputActions.SetAnalogOutput(int output, double value)
                {
                    // With two outputs, indices 0 and 1 pass; 2 or -1 give "Analog output 2 does
                    // not exist" or "Analog output -1 does not exist" as a command error.
                    if (output < 0 || output >= numAnalogOutputs)
                    {
                        return Types.Action<Unit>.NewError(Types.ActionError.NewCommandError($"Analog output {output} does not exist"));
                    }
                    // Invariant formatting keeps the decimal point in any culture, so output 1
                    // with value 2.5 sends "SetAnalogOutput 1 2.5"; the reply is ignored.
                    return implementCmdAction<Unit>(instControl, daemon, FormattableString.Invariant($"SetAnalogOutput {output} {value}"), IgnoreToOk<string, string>.Instance);
                }

                Types.Action<Unit> IBackPanelOutputActions.SetInjectOut(bool value)
                {
                    if (!hasInjectOut)
                    {
                        return Types.Action<Unit>.NewError(Types.ActionError.NewCommandError("Instrument has no inject output"));
                    }
                    // The flag is sent as a digit: true gives "SetInjectOut 1" and false gives
                    // "SetInjectOut 0".
                    return implementCmdAction<Unit>(instControl, daemon, $"SetInjectOut {(value ? 1 : 0)}", IgnoreToOk<string, string>.Instance);
                }
            }
            /// <summary>
            /// Comet control with no capability check; both methods send the same command and
            /// differ only in its argument.
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.ObjectType)]
            internal class CometDefault : ICometActions
            {
                internal IActorRef<InstrumentControl.Internal.InstrumentControlMsg> instControl;
                internal IActorRef<ControlMsg> daemon;

                // Written from the interface and the callers.
                internal CometDefault(IActorRef<InstrumentControl.Internal.InstrumentControlMsg> instControl, IActorRef<ControlMsg> daemon)
                {
                    this.instControl = instControl;
                    this.daemon = daemon;
                }

                /// <summary>
                /// The reply is discarded through IgnoreToOk, so this action fails only if the
                /// command action itself fails.
                /// </summary>
                Types.Action<Unit> ICometActions.Activate() => implementCmdAction<Unit>(instControl, daemon, "ActivateComet 1", IgnoreToOk<string, string>.Instance);

                Types.Action<Unit> ICometActions.Deactivate() => implementCmdAction<Unit>(instControl, daemon, "ActivateComet 0", IgnoreToOk<string, string>.Instance);
            }
            /// <summary>
            /// Written from its callers (the instrument definitions) and IAlarmOutActions: the
            /// alarm output polarity is a switch of the daemon.
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.ObjectType)]
            internal class AlarmOutDefault : IAlarmOutActions
            {
                internal IActorRef<InstrumentControl.Internal.InstrumentControlMsg> instControl;
                internal IActorRef<ControlMsg> daemon;

                internal AlarmOutDefault(IActorRef<InstrumentControl.Internal.InstrumentControlMsg> instControl, IActorRef<ControlMsg> daemon)
                {
                    this.instControl = instControl;
                    this.daemon = daemon;
                }

                /// <summary>
                /// Passes the switch name and the flag to setSwitch; this class adds no check or
                /// conversion of its own.
                /// </summary>
                Types.Action<Unit> IAlarmOutActions.SetAlarmOutActiveLow(bool activeLow) => setSwitch(instControl, daemon, "AlarmOutActiveLow", activeLow);
            }

            /// <summary>
            /// Function from the running actor's own typed reference to a WAkka action; it carries
            /// the lockout object, the owner to record and the force flag.
            /// </summary>
            [Serializable]
            internal sealed class AcquireLockoutClosure : FSharpFunc<IActorRef<InstrumentControl.LockoutResult>, WAkka.Common.CommonActions.ActionBase<InstrumentControl.LockoutResult, WAkka.Simple.SimpleExtra>>
            {
                /// <summary>
                /// Only this object's instControl reference is read, as the target of the lockout
                /// request.
                /// </summary>
                public Implementations.LockoutDefault @this;
                public Akka.Actor.IActorRef owner;
                public bool force;

                internal AcquireLockoutClosure(Implementations.LockoutDefault @this, Akka.Actor.IActorRef owner, bool force)
                {
                    this.@this = @this;
                    this.owner = owner;
                    this.force = force;
                }

                // Written from the fields: asks the lockout actor for the lockout with this
                // actor as the receiver of the answer, then waits for that answer.
                public override WAkka.Common.CommonActions.ActionBase<InstrumentControl.LockoutResult, WAkka.Simple.SimpleExtra> Invoke(IActorRef<InstrumentControl.LockoutResult> self)
                {
                    // bindBase runs the send first and only then, ignoring its unit result, waits
                    // for a LockoutResult; because self is put in the request, the control actor
                    // can address its answer to this actor, and other messages arriving meanwhile
                    // go to the stashOthers strategy.
                    return WAkka.Common.CommonActions.bindBase<Unit, InstrumentControl.LockoutResult, WAkka.Simple.SimpleExtra>(
                        FuncConvert.FromFunc<Unit, WAkka.Common.CommonActions.ActionBase<InstrumentControl.LockoutResult, WAkka.Simple.SimpleExtra>>(_ => WAkka.Simple.Actions.Receive.Only<InstrumentControl.LockoutResult>(FSharpOption<WAkka.Simple.Actions.IOtherMsgStrategy>.Some(WAkka.Simple.Actions.stashOthers))),
                        WAkka.Common.CommonActions.send<InstrumentControl.Internal.InstrumentControlMsg, WAkka.Simple.SimpleExtra>(@this.instControl, InstrumentControl.Internal.InstrumentControlMsg.NewAcquireLockout(force, owner, self)));
                }
            }
        }
        /// <summary>
        /// Implemented in this file by AlarmOutDefault, which maps the flag onto a daemon switch.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface IAlarmOutActions
        {
            Types.Action<Unit> SetAlarmOutActiveLow(bool p0);
        }
        /// <summary>
        /// DlsOnly and AttenuationOverride are options, so callers must check for Some before use;
        /// SetLevel and the four int setters have the same result types as the AttenuationCommon
        /// helpers.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface IAttenuationActions
        {
            Types.Action<bool> EnableAuto(bool p0);
            Types.Action<Unit> TriggerAuto();
            FSharpOption<IAttenuationDlsOnlyActions> DlsOnly { get; }
            FSharpOption<IAttenuationOverrideActions> AttenuationOverride { get; }
            Types.Action<double> SetLevel(double p0);
            Types.Action<Unit> SetLowerTarget(int p0);
            Types.Action<Unit> SetLowerThreshold(int p0);
            Types.Action<Unit> SetUpperTarget(int p0);
            Types.Action<Unit> SetUpperThreshold(int p0);
        }
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface IAttenuationDlsOnlyActions
        {
            Types.Action<Unit> SetDlsOnly(bool p0);
        }
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface IAttenuationOverrideActions
        {
            Types.Action<Unit> SetOverrideMode(AutoAttenuationOverride p0);
        }
        /// <summary>
        /// A single reset action with a unit result.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface IAutoInjectCounterActions
        {
            Types.Action<Unit> Reset();
        }
        /// <summary>
        /// Implemented in this file by BackPanelOutputsDefault, where an invalid index or a missing
        /// inject output gives a command error.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface IBackPanelOutputActions
        {
            [CompilationArgumentCounts(new int[]{1, 1})]
            Types.Action<Unit> SetAnalogOutput(int p0, double p1);
            Types.Action<Unit> SetInjectOut(bool p0);
        }
        /// <summary>
        /// AcquireWellImage has the result type that ParseAcquireImageStatus builds from an
        /// AcquireWellImage reply.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface ICameraActions
        {
            [CompilationArgumentCounts(new int[]{1, 1})]
            Types.Action<Unit> MoveCameraToWell(PlateTypes.WellCount p0, PlateTypes.Position p1);
            [CompilationArgumentCounts(new int[]{1, 1})]
            Types.Action<AcquireImageStatus> AcquireWellImage(PlateTypes.WellCount p0, PlateTypes.Position p1);
            Types.Action<Unit> EnableCameraLight(bool p0);
            Types.Action<Unit> EnableTopLight(bool p0);
        }
        /// <summary>
        /// Implemented in this file by CometDefault.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface ICometActions
        {
            Types.Action<Unit> Activate();
            Types.Action<Unit> Deactivate();
        }
        /// <summary>
        /// SetIntegrationTime returns a double, and RestartIntegration returns a bool.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface ICorrelatorActions
        {
            Types.Action<bool> RestartIntegration();
            Types.Action<double> SetIntegrationTime(double p0);
        }
        /// <summary>
        /// Each member takes a DaemonType to select the daemon; SendAction hands the caller's
        /// function a ControlMsg actor reference of the kind implementCmdAction uses and returns
        /// whatever action that function builds.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface IDaemonActions
        {
            Types.Action<string> SendCommand(DaemonType p0, string p1);
            Types.Action<res> SendAction<res>(DaemonType p0, FSharpFunc<IActorRef<ControlMsg>,Types.Action<res>> p1);
            Types.Action<string[]> GetCommandParameters(DaemonType p0, string p1);
            Types.Action<string> GetParameter(DaemonType p0, string p1);
            Types.Action<string> PauseDataStreamTimeoutMonitoring(TORRETO.DynamoCore.Daemon.Streaming.Types.TimeoutMonitoringPauseMsg p0);
        }
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface IDlsAngleActions
        {
            Types.Action<Unit> SetDlsAngle(TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle p0);
        }
        /// <summary>
        /// StartMeasurement, MeasureConductivity and StartNoFieldMeasurement each return their
        /// result paired with a function taking unit, while StopMeasurement returns only a bool.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface IElsActions
        {
            Types.Action<Tuple<ElsFrequencyInfo,FSharpFunc<Unit, Unit>>> StartMeasurement(ElsMeasurementParameters p0);
            Types.Action<Tuple<bool,FSharpFunc<Unit, Unit>>> MeasureConductivity(ConductivityParameters p0);
            Types.Action<Tuple<ElsFrequencyInfo,FSharpFunc<Unit, Unit>>> StartNoFieldMeasurement(NoFieldMeasurementParameters p0);
            Types.Action<bool> StopMeasurement();
        }
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface IHplcConnectActions
        {
            Types.Action<bool> PerformInjection(string location);
        }
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface IIdleModeActions
        {
            Types.Action<Unit> SetIdleModeAllowed(bool allowed);
        }
        /// <summary>
        /// Dither and ConstantCurrentMode are options that callers must check for Some; SetPower
        /// returns a double.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface ILaserActions
        {
            Types.Action<Unit> Enable(bool p0);
            Types.Action<double> SetPower(double p0);
            FSharpOption<ILaserDitherActions> Dither { get; }
            FSharpOption<ILaserConstantCurrentModeActions> ConstantCurrentMode { get; }
        }
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface ILaserConstantCurrentModeActions
        {
            Types.Action<Unit> SetConstantCurrentMode(bool p0);
        }
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface ILaserDitherActions
        {
            Types.Action<Unit> EnableDither(DitherState p0);
        }
        /// <summary>
        /// AcquireLockout takes an actor reference and a bool, the same types that
        /// AcquireLockoutClosure carries as owner and force; ReleaseLockout takes only the actor
        /// reference.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface ILockoutActions
        {
            [CompilationArgumentCounts(new int[]{1, 1})]
            Types.Action<InstrumentControl.LockoutResult> AcquireLockout(Akka.Actor.IActorRef p0, bool p1);
            Types.Action<Unit> ReleaseLockout(Akka.Actor.IActorRef p0);
        }
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface IMotorDoorActions
        {
            Types.Action<Unit> OpenDoor();
            Types.Action<Unit> CloseDoor();
            Types.Action<Unit> EnableDoorHeater(bool p0);
        }
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface IN2Actions
        {
            Types.Action<Unit> EnableN2Purge(bool enable);
        }
        /// <summary>
        /// SetFlowRatios takes an array, and nothing here fixes its length.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface IObserverHplcActions
        {
            Types.Action<Unit> ConnectHplcServiceToHw(TORRETO.FsUtilities.EndPoint.HostPort p0);
            Types.Action<Unit> EnablePump(PumpPowerState p0);
            Types.Action<Unit> SetFlowRate(double p0);
            Types.Action<Unit> SetFlowRatios(double[] p0);
            Types.Action<Unit> SetHighPressureLimit(double p0);
            Types.Action<Unit> SetLowPressureLimit(double p0);
        }
        /// <summary>
        /// Connect takes a HostPort endpoint, and Disconnect takes no argument.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface IObserverProgressDisplayActions
        {
            Types.Action<Unit> Connect(TORRETO.FsUtilities.EndPoint.HostPort p0);
            Types.Action<Unit> Disconnect();
        }
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface IOpticalFiberActions
        {
            Types.Action<Unit> SetExternal(bool p0);
        }
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface IPressurizationSystemActions
        {
            Types.Action<Unit> SetPressureState(PressureState p0);
            Types.Action<Unit> SetLeakAlarm(bool p0);
            Types.Action<Unit> SetHiResBias(double p0);
        }
        /// <summary>
        /// GetWellPosition takes only the well count, while MoveToWell also takes a position.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface IStageSystemActions
        {
            [CompilationArgumentCounts(new int[]{1, 1})]
            Types.Action<Unit> MoveToWell(PlateTypes.WellCount p0, PlateTypes.Position p1);
            Types.Action<PlateTypes.WellPosition> GetWellPosition(PlateTypes.WellCount p0);
            Types.Action<Unit> SetWellPlateCount(PlateTypes.WellCount p0);
        }
        /// <summary>
        /// Both members take two doubles and return a single double.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface ITemperatureActions
        {
            Types.Action<double> SetTemperatureAndRampRate(double p0, double p1);
            Types.Action<double> SetSystemTemperatureAndRampRate(double p0, double p1);
        }
    }
}
