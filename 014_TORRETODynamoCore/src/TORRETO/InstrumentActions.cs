/*
 * Builds the daemon actions an instrument runs. A command is sent as text through the
 * instrument-control actor to one daemon actor, and the caller waits in its own actor for the
 * matching reply. The reply's outcome becomes a Done or Error action, and an optional decoder
 * turns the reply text into a typed value. sendCommand chains getActor, SendDaemonCommand (send,
 * then await the CommandResult for the same command) and CommandResultToAction. implementCmdAction
 * adds DecodeCommandResult on top, and setSwitch, the ELS runners, GetParameter and
 * GetCommandParameters each supply only a command string and a decoder. DaemonDefault holds the
 * instrument's daemon refs by type and its data-streamer list; pure helpers map integer replies to
 * attenuation modes, image status and well-move results.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using DaemonActions = TORRETO.DynamoCore.Daemon.DaemonActions;
using DaemonTypes = TORRETO.DynamoCore.Daemon.DaemonTypes;
using DaemonCommon = TORRETO.DynamoCore.Daemon.Control.Common;
using CommonActions = WAkka.Common.CommonActions;
using ActionsSimple = WAkka.Simple.Actions;

namespace TORRETO
{
    namespace DynamoCore
    {
        namespace Instrument
        {
            namespace Control
            {
                public static partial class InstrumentActions
                {
                    public sealed partial class Actions : IEquatable<Actions>, System.Collections.IStructuralEquatable
                    {
                        /// <summary>
                        /// Structural equality under a caller-supplied comparer. A null argument is
                        /// unequal. The same comparer is used for each of the seven listed fields
                        /// and is passed on to cre, so a custom comparer governs every comparison
                        /// this method makes.
                        /// </summary>
                        public bool Equals(Actions obj, System.Collections.IEqualityComparer comp)
                        {
                            if (obj is not null)
                            {
                                // Fields are compared in order with the supplied comparer and the
                                // first mismatch returns false, so later fields are not read once
                                // one differs. The remaining fields are left to cre, which runs
                                // only after _daemons through _opticalFiber all match.
                                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _daemons, obj._daemons))
                                {
                                    // Reached only when _daemons matched; each deeper level adds
                                    // one more field that must match.
                                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _lockout, obj._lockout))
                                    {
                                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _laser, obj._laser))
                                        {
                                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _attenuation, obj._attenuation))
                                            {
                                                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _temperature, obj._temperature))
                                                {
                                                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _correlator, obj._correlator))
                                                    {
                                                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _opticalFiber, obj._opticalFiber))
                                                        {
                                                            return cre(this, obj, comp, null);
                                                        }
                                                        else
                                                        {
                                                            return false;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        return false;
                                                    }
                                                }
                                                else
                                                {
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                return false;
                                            }
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        /// <summary>
                        /// Entry point used through IStructuralEquatable. Any argument that is not
                        /// an Actions, null included, fails the type test and is unequal; otherwise
                        /// the typed comparer overload decides.
                        /// </summary>
                        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
                        {
                            if (obj is Actions)
                            {
                                Actions other = (Actions)obj;
                                return Equals(other, comp);
                            }
                            else
                            {
                                return false;
                            }
                        }
                        /// <summary>
                        /// This overload compares only _daemons through _attenuation directly and hands the rest
                        /// to crg without a comparer. It can therefore disagree with the
                        /// comparer-based overload when that comparer is not the default one.
                        /// </summary>
                        public bool Equals(Actions obj)
                        {
                            if (this is not null)
                            {
                                if (obj is not null)
                                {
                                    // GenericEqualityERIntrinsic is F#'s default equality in its
                                    // equivalence-relation form, under which NaN equals NaN, so a
                                    // value always equals itself. A false at any step returns at
                                    // once without reading later fields.
                                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_daemons, obj._daemons))
                                    {
                                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_lockout, obj._lockout))
                                        {
                                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_laser, obj._laser))
                                            {
                                                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_attenuation, obj._attenuation))
                                                {
                                                    return crg(this, obj, null);
                                                }
                                                else
                                                {
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                return false;
                                            }
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return obj is null;
                            }
                        }
                        /// <summary>
                        /// Sealed override of object.Equals, so hash-based collections and any
                        /// caller holding the value as object reach Equals(Actions). A non-Actions
                        /// argument, including null, gives false.
                        /// </summary>
                        public sealed override bool Equals(object obj)
                        {
                            if (obj is Actions)
                            {
                                var other = (Actions)obj;
                                return Equals(other);
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                    internal static partial class Implementations
                    {
                        /// <summary>
                        /// Sends cmd to the given daemon through instControl and yields the reply
                        /// text as an Action&lt;string&gt;. Send failures, timeouts and
                        /// daemon-reported errors surface as the matching ActionError instead of a
                        /// value.
                        /// </summary>
                        internal static TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<string> sendCommand(Akkling.ActorRefs.IActorRef<InstrumentControl.Internal.InstrumentControlMsg> instControl, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> daemon, string cmd)
                        {
                            // Read inside out: getActor supplies this actor's own ref,
                            // SendDaemonCommand uses it as the reply address, withWAkka lifts the
                            // WAkka action into a daemon action, and CommandResultToAction turns
                            // the CommandResult into Done(text) or Error.
                            return
                                DaemonActions.RunActions.bindAction<DaemonCommon.CommandResult, string>(
                                    CommandResultToAction.Instance,
                                    DaemonActions.Actions.withWAkka<DaemonCommon.CommandResult>(
                                        CommonActions.bindBase<Akkling.ActorRefs.IActorRef<DaemonCommon.CommandResult>, DaemonCommon.CommandResult, WAkka.Simple.SimpleExtra>(
                                            new SendDaemonCommand(instControl, daemon, cmd),
                                            CommonActions.getActor<DaemonCommon.CommandResult, WAkka.Simple.SimpleExtra>()
                                        )
                                    )
                                );
                        }
                        /// <summary>
                        /// Lifts a decoder's Result into an action. Ok(v) becomes Done(v), and an
                        /// Error text is wrapped as a DecodeError. This keeps a reply that arrived
                        /// but could not be parsed apart from a failure reported by the daemon,
                        /// which resultToAction maps to CommandError.
                        /// </summary>
                        internal static DaemonActions.Types.Action<a> convertDecodeResult<a>(
                            FSharpResult<a, string> res
                        )
                        {
                            if (res.IsOk)
                            {
                                var value = res.ResultValue;
                                return
                                    DaemonActions.Types.Action<a>.NewDone(
                                        value
                                    );
                            }
                            else
                            {
                                var error = res.ErrorValue;
                                return
                                    DaemonActions.Types.Action<a>.NewError(
                                        DaemonActions.Types.ActionError.NewDecodeError(
                                            error
                                        )
                                    );
                            }
                        }
                        /// <summary>
                        /// The common path for every typed command: the reply text from sendCommand
                        /// is passed to a DecodeCommandResult that wraps decodeResults. Callers
                        /// only choose the command string and how to parse the reply.
                        /// </summary>
                        internal static DaemonActions.Types.Action<a> implementCmdAction<a>(
                            Akkling.ActorRefs.IActorRef<InstrumentControl.Internal.InstrumentControlMsg> instControl,
                            Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> daemon,
                            string cmd,
                            Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpResult<a,string>> decodeResults
                        )
                        {
                                    return
                                        DaemonActions.RunActions.bindAction<string, a>(
                                            new DecodeCommandResult<a>(decodeResults),
                                            sendCommand(
                                                instControl,
                                                daemon,
                                                cmd
                                            )
                                        );
                        }
                        /// <summary>
                        /// Sets a named switch on the daemon. The bool is sent as 1 or 0, so switch
                        /// "Shutter" with true gives the command SetSwitch "Shutter" 1, with the
                        /// name in double quotes.
                        /// </summary>
                        internal static DaemonActions.Types.Action<Microsoft.FSharp.Core.Unit> setSwitch(
                            Akkling.ActorRefs.IActorRef<InstrumentControl.Internal.InstrumentControlMsg> instControl,
                            Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> daemon,
                            string @switch,
                            bool value
                        )
                        {
                            // The %P() placeholders are filled from the object array in order:
                            // first the switch name, then the 0/1 integer.
                            var format =
                                new Microsoft.FSharp.Core.PrintfFormat<string, Unit, string, string, Tuple<string, int>>(
                                    "SetSwitch \"%P()\" %P()",
                                    new object[] { @switch, value ? 1 : 0 },
                                    null);
                            var command =
                                Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(
                                    format);
                            // The reply is decoded by ParseUnitResult into a Unit result, so the
                            // action yields no value, only success or an error.
                            return
                                implementCmdAction<Unit>(
                                    instControl,
                                    daemon,
                                    command,
                                    ParseUnitResult.Instance
                                );
                        }
                        /// <summary>
                        /// Same shape as convertDecodeResult, but an Error text becomes a
                        /// CommandError rather than a DecodeError. Callers pick one or the other
                        /// depending on which kind of failure the result represents.
                        /// </summary>
                        internal static DaemonActions.Types.Action<a> resultToAction<a>(
                            FSharpResult<a, string> res
                        )
                        {
                            if (res.IsOk)
                            {
                                var value = res.ResultValue;
                                return
                                    DaemonActions.Types.Action<a>.NewDone(
                                        value
                                    );
                            }
                            else
                            {
                                var error = res.ErrorValue;
                                return
                                    DaemonActions.Types.Action<a>.NewError(
                                        DaemonActions.Types.ActionError.NewCommandError(
                                            error
                                        )
                                    );
                            }
                        }
                        /// <summary>
                        /// Maps the integer auto-attenuation code to its mode. 0 to 3 are the named
                        /// modes, and any other value is kept as Other(value) instead of failing,
                        /// so 7 gives Other(7).
                        /// </summary>
                        internal static TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride decToEnum(
                            int resIndex
                        )
                        {
                            switch (resIndex)
                            {
                                case 0:
                                    {
                                        return
                                            DaemonTypes.AutoAttenuationOverride.NoOverride;
                                    }
                                case 1:
                                    {
                                        return
                                            DaemonTypes.AutoAttenuationOverride.SlsDls;
                                    }
                                case 2:
                                    {
                                        return
                                            DaemonTypes.AutoAttenuationOverride.DlsOnly;
                                    }
                                case 3:
                                    {
                                        return
                                            DaemonTypes.AutoAttenuationOverride.Els;
                                    }
                                default:
                                    {
                                        return
                                            DaemonTypes.AutoAttenuationOverride.NewOther(
                                                resIndex
                                            );
                                    }
                            }
                        }
                        /// <summary>
                        /// Checks that the mode read back (res) is the one that was requested
                        /// (mode). Equal values give Ok; otherwise the error text names both, for
                        /// example expected = DlsOnly, actual = NoOverride.
                        /// </summary>
                        internal static FSharpResult<Unit, string> optValidateAutoAttenuation(
                            TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride mode,
                            TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride res
                        )
                        {
                            if (res.Equals(mode))
                            {
                                return
                                    FSharpResult<Unit, string>.NewOk(null);
                            }
                            else
                            {
                                return
                                    FSharpResult<Unit, string>.NewError(
                                        PrintfModule.PrintFormatToStringThen<string>(
                                            new PrintfFormat<string, Unit, string, string, Tuple<TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride, TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride>>(
                                                "Wrong AA mode set, expected = %P(), actual = %P()",
                                                new object[] { mode, res },
                                                null
                                            )
                                        )
                                    );
                            }
                        }
                        /// <summary>
                        /// Uses the same 0-to-3 mapping as decToEnum, but an unknown code is an
                        /// Error, so 7 gives "Got unknown value for auto-attenuation override: 7"
                        /// instead of Other(7).
                        /// </summary>
                        internal static FSharpResult<TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride, string> parseAutoAttenuationResult(
                            int res
                        )
                        {
                            switch (res)
                            {
                                case 0:
                                    {
                                        return
                                            FSharpResult<
                                                TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride,
                                                string>.NewOk(
                                                TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride.NoOverride
                                            );
                                    }
                                case 1:
                                    {
                                        return
                                            FSharpResult<
                                                TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride,
                                                string>.NewOk(
                                                TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride.SlsDls
                                            );
                                    }
                                case 2:
                                    {
                                        return
                                            FSharpResult<
                                                TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride,
                                                string>.NewOk(
                                                TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride.DlsOnly
                                            );
                                    }
                                case 3:
                                    {
                                        return
                                            FSharpResult<
                                                TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride,
                                                string>.NewOk(
                                                TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride.Els
                                            );
                                    }
                                default:
                                    {
                                        return
                                            FSharpResult<
                                                TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride,
                                                string>.NewError(
                                                PrintfModule.PrintFormatToStringThen<string>(
                                                    new PrintfFormat<string, Unit, string, string, int>(
                                                        "Got unknown value for auto-attenuation override: %P()",
                                                        new object[] { res },
                                                        null
                                                    )
                                                )
                                            );
                                    }
                            }
                        }
                        /// <summary>
                        /// Runs an ELS command on the daemon held by els and decodes the reply with
                        /// CheckCommandSuccess, built from the command text itself.
                        /// </summary>
                        internal static DaemonActions.Types.Action<Unit> runElsCommand(
                            ElsDefault els,
                            string cmd
                        )
                        {
                            return
                                implementCmdAction<Unit>(
                                    els.instControl,
                                    els.daemon,
                                    cmd,
                                    new CheckCommandSuccess(cmd)
                                );
                        }
                        /// <summary>
                        /// Differs from runElsCommand only in the decoder: the reply goes to
                        /// NoFieldStartResponse, which is also built from the command text.
                        /// </summary>
                        internal static DaemonActions.Types.Action<Unit> runElsCommandAlt(
                            ElsDefault els,
                            string cmd
                        )
                        {
                            return
                                implementCmdAction<Unit>(
                                    els.instControl,
                                    els.daemon,
                                    cmd,
                                    new NoFieldStartResponse(cmd)
                                );
                        }
                        /// <summary>
                        /// Last step of the ELS frequency parse. It reads the length field from the
                        /// same response and combines it with the start and increment already
                        /// found.
                        /// </summary>
                        internal static FSharpResult<ElsFrequencyInfo, string> parseElsFrequencyLength(
                            string response,
                            double start,
                            double increment
                        )
                        {
                            // The response is split into fields by splitResults, and getResult
                            // reads the length with ParseIntValue, so the length must parse as an
                            // integer.
                            var length =
                                DaemonActions.Actions.Internal.getResult<string, int>(
                                    ParseIntValue.Instance,
                                    "Length",
                                    "length",
                                    DaemonActions.Actions.Internal.splitResults(response)
                                );
                            // A missing or unparsable length ends the parse with getResult's error
                            // text, and no ElsFrequencyInfo is built.
                            if (length.IsError)
                            {
                                return
                                    FSharpResult<ElsFrequencyInfo, string>.NewError(
                                        length.ErrorValue
                                    );
                            }
                            // For example, start 1.0, increment 0.5 and length 10 give
                            // ElsFrequencyInfo(1.0, 0.5, 10).
                            return
                                FSharpResult<ElsFrequencyInfo, string>.NewOk(
                                    new ElsFrequencyInfo(start, increment, length.ResultValue)
                                );
                        }
                        /// <summary>
                        /// First step of the ELS frequency parse: read the increment as a float,
                        /// then hand the same response to parseElsFrequencyLength for the length.
                        /// An error at either step stops the chain.
                        /// </summary>
                        internal static FSharpResult<ElsFrequencyInfo, string> parseElsFrequencyIncrement(
                            string response,
                            double start
                        )
                        {
                            var increment =
                                DaemonActions.Actions.Internal.getResult<string, double>(
                                    ParseFloatValue.Instance,
                                    "Increment",
                                    "increment",
                                    DaemonActions.Actions.Internal.splitResults(response)
                                );
                            if (increment.IsError)
                            {
                                return
                                    FSharpResult<ElsFrequencyInfo, string>.NewError(
                                        increment.ErrorValue
                                    );
                            }
                            // The whole response is passed on again, not the remaining fields,
                            // because parseElsFrequencyLength splits it afresh.
                            return parseElsFrequencyLength(response, start, increment.ResultValue);
                        }
                        /// <summary>
                        /// Only a return value of 0 counts as success. Any other value is reported
                        /// with the number, so -2 gives "MoveToWell failed with return value = -2".
                        /// </summary>
                        internal static FSharpResult<Unit, string> checkMoveToWellResult(
                            int res
                        )
                        {
                            if (res == 0)
                            {
                                return
                                    FSharpResult<Unit, string>.NewOk(null);
                            }
                            return
                                FSharpResult<Unit, string>.NewError(
                                    PrintfModule.PrintFormatToStringThen<string>(
                                        new PrintfFormat<string, Unit, string, string, int>(
                                            "MoveToWell failed with return value = %P()",
                                            new object[] { res },
                                            null
                                        )
                                    )
                                );
                        }
                        /// <summary>
                        /// Same rule as checkMoveToWellResult for the camera move: 0 is Ok, and
                        /// anything else is an error text carrying the value.
                        /// </summary>
                        internal static FSharpResult<Unit, string> checkMoveCameraToWellResult(
                            int res
                        )
                        {
                            if (res == 0)
                            {
                                return
                                    FSharpResult<Unit, string>.NewOk(null);
                            }
                            return
                                FSharpResult<Unit, string>.NewError(
                                    PrintfModule.PrintFormatToStringThen<string>(
                                        new PrintfFormat<string, Unit, string, string, int>(
                                            "MoveCameraToWell failed with return value = %P()",
                                            new object[] { res },
                                            null
                                        )
                                    )
                                );
                        }
                        /// <summary>
                        /// Decodes the integer status of an image acquisition. A positive value
                        /// means ready and is kept as the payload of Ready, while -1 to -6 name
                        /// specific busy or fault states.
                        /// </summary>
                        internal static AcquireImageStatus parseAcquireImageStatus(
                            int res
                        )
                        {
                            // Zero is not positive, so it falls through to the switch and ends in
                            // UnknownError(0).
                            if (res > 0)
                            {
                                return AcquireImageStatus.NewReady(res);
                            }
                            switch (res)
                            {
                                case -6:
                                    return AcquireImageStatus.CameraStartingUp;
                                case -5:
                                    return AcquireImageStatus.DoorOpen;
                                case -4:
                                    return AcquireImageStatus.CameraMoving;
                                case -3:
                                    return AcquireImageStatus.ImageAlreadyBeingAcquired;
                                case -2:
                                    return AcquireImageStatus.CameraInactive;
                                case -1:
                                    return AcquireImageStatus.CameraDisabled;
                                // Any value not matched above, such as 0 or -7, is kept in
                                // UnknownError so the caller can still report the raw code.
                                default:
                                    return AcquireImageStatus.NewUnknownError(res);
                            }
                        }
                        /// <summary>
                        /// Returns a shared decoder object of type IgnoreToOk for the given type
                        /// pair, typed as a function from a to a Unit result.
                        /// </summary>
                        internal static FSharpFunc<a, FSharpResult<Unit, b>> unitDecoder<a, b>()
                        {
                            return IgnoreToOk<a, b>.Instance;
                        }
                        /// <summary>
                        /// Same signature as unitDecoder but returns the IgnoreToOk2 instance, so
                        /// the two can give different results for the same input.
                        /// </summary>
                        internal static FSharpFunc<a, FSharpResult<Unit, b>> unitDecoderAlt<a, b>()
                        {
                            return IgnoreToOk2<a, b>.Instance;
                        }
                        /// <summary>
                        /// Turns a CommandResult from the daemon into an Action&lt;string&gt;. Only
                        /// a successful outcome carries the reply text onward.
                        /// </summary>
                        [Serializable]
                        internal sealed class CommandResultToAction : FSharpFunc<DaemonCommon.CommandResult, DaemonActions.Types.Action<string>>
                        {
                            [DebuggerNonUserCode]
                            internal CommandResultToAction()
                            {
                            }
                            /// <summary>
                            /// Dispatch is by the outcome's union tag: 1 is a send failure, 2 a
                            /// timeout and 3 a daemon error with its message. Every other tag is
                            /// treated as CommandSuccess, and its _results text becomes Done.
                            /// </summary>
                            public override DaemonActions.Types.Action<string> Invoke(DaemonCommon.CommandResult res)
                            {
                                var outcome = res.outcome;
                                switch (outcome.Tag)
                                {
                                    case 1:
                                        return
                                            DaemonActions.Types.Action<string>.NewError(
                                                DaemonActions.Types.ActionError.SendError
                                            );
                                    case 2:
                                        return
                                            DaemonActions.Types.Action<string>.NewError(
                                                DaemonActions.Types.ActionError.Timeout
                                            );
                                    case 3:
                                        // The tag check has already established the case, so the
                                        // cast to CommandError gives access to its _errMsg, which
                                        // becomes the CommandError text.
                                        var error = (DaemonCommon.CommandOutcome.CommandError)outcome;
                                        return
                                            DaemonActions.Types.Action<string>.NewError(
                                                DaemonActions.Types.ActionError.NewCommandError(
                                                    error._errMsg
                                                )
                                            );
                                    default:
                                        var success = (DaemonCommon.CommandOutcome.CommandSuccess)outcome;
                                        return
                                            DaemonActions.Types.Action<string>.NewDone(
                                                success._results
                                            );
                                }
                            }
                            /// <summary>
                            /// One shared instance is used, since the converter holds no state.
                            /// </summary>
                            internal static readonly CommandResultToAction Instance = new CommandResultToAction();
                        }
                        /// <summary>
                        /// Receive filter that picks out the reply for one command. It yields Some
                        /// only for a CommandResult whose command text equals cmd exactly (ordinal,
                        /// case-sensitive); any other message or command gives None, which F#
                        /// represents as null.
                        /// </summary>
                        [Serializable]
                        internal sealed class MatchCommandResult : FSharpFunc<object, FSharpOption<DaemonCommon.CommandResult>>
                        {
                            public string cmd;
                            [DebuggerNonUserCode]
                            internal MatchCommandResult(string cmd)
                            {
                                this.cmd = cmd;
                            }
                            public override FSharpOption<DaemonCommon.CommandResult> Invoke(object msg)
                            {
                                var result = msg as DaemonCommon.CommandResult;
                                if (result is object)
                                {
                                    // Matching on the command text keeps a reply to a different
                                    // command from being taken as this command's answer.
                                    if (string.Equals(result.command, cmd))
                                    {
                                        return
                                            FSharpOption<DaemonCommon.CommandResult>.Some(
                                                result
                                            );
                                    }
                                    else
                                    {
                                        return null;
                                    }
                                }
                                else
                                {
                                    return null;
                                }
                            }
                        }
                        /// <summary>
                        /// Builds the receive step that waits for the reply to cmd; the Unit
                        /// argument is the value passed on by the preceding send.
                        /// </summary>
                        [Serializable]
                        internal sealed class AwaitCommandResult : FSharpFunc<Unit, CommonActions.ActionBase<DaemonCommon.CommandResult, WAkka.Simple.SimpleExtra>>
                        {
                            public string cmd;
                            [DebuggerNonUserCode]
                            internal AwaitCommandResult(string cmd)
                            {
                                this.cmd = cmd;
                            }
                            public override CommonActions.ActionBase<DaemonCommon.CommandResult, WAkka.Simple.SimpleExtra> Invoke(Unit unitArg)
                            {
                                // A new MatchCommandResult is built for each wait, so the filter
                                // always carries the command that was just sent.
                                FSharpFunc<object, FSharpOption<DaemonCommon.CommandResult>> filter = new MatchCommandResult(cmd);
                                // Messages that fail the filter are handed to the stashOthers
                                // strategy rather than being treated as the reply.
                                return
                                    ActionsSimple.Receive.Filter<DaemonCommon.CommandResult>(filter, FSharpOption<ActionsSimple.IOtherMsgStrategy>.Some(ActionsSimple.stashOthers));
                            }
                        }
                        /// <summary>
                        /// Sends the command and then waits for its reply. It is built with the
                        /// target actors and command text, and it receives this actor's own ref
                        /// when invoked.
                        /// </summary>
                        [Serializable]
                        internal sealed class SendDaemonCommand : FSharpFunc<Akkling.ActorRefs.IActorRef<DaemonCommon.CommandResult>, CommonActions.ActionBase<DaemonCommon.CommandResult, WAkka.Simple.SimpleExtra>>
                        {
                            public Akkling.ActorRefs.IActorRef<InstrumentControl.Internal.InstrumentControlMsg> instControl;
                            public Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> daemon;
                            public string cmd;
                            [DebuggerNonUserCode]
                            internal SendDaemonCommand(Akkling.ActorRefs.IActorRef<InstrumentControl.Internal.InstrumentControlMsg> instControl, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> daemon, string cmd)
                            {
                                this.instControl = instControl;
                                this.daemon = daemon;
                                this.cmd = cmd;
                            }
                            /// <summary>
                            /// self is the ref of the actor running the action. Sending it inside
                            /// CommandMsg is what routes the daemon's CommandResult back here to be
                            /// awaited.
                            /// </summary>
                            public override CommonActions.ActionBase<DaemonCommon.CommandResult, WAkka.Simple.SimpleExtra> Invoke(Akkling.ActorRefs.IActorRef<DaemonCommon.CommandResult> self)
                            {
                                // No per-call timeout is given, so DefaultArg falls back to
                                // DaemonCommon.defaultCommandTimeout for every command sent this
                                // way.
                                var timeout = FSharpOption<TimeSpan>.None;
                                // The order matters: send runs first, and bindBase then continues
                                // with AwaitCommandResult. The receive filter is set up only after
                                // the message to instControl has gone out, and the wait ends only
                                // on the reply carrying the same command text.
                                return
                                    CommonActions.bindBase<Unit, DaemonCommon.CommandResult, WAkka.Simple.SimpleExtra>(
                                        new AwaitCommandResult(cmd),
                                        CommonActions.send<InstrumentControl.Internal.InstrumentControlMsg, WAkka.Simple.SimpleExtra>(
                                            instControl,
                                            InstrumentControl.Internal.InstrumentControlMsg.NewDaemonCommand(
                                                daemon,
                                                new InstrumentControl.Internal.CommandMsg(
                                                    cmd,
                                                    Operators.DefaultArg(timeout, DaemonCommon.defaultCommandTimeout),
                                                    self
                                                )
                                            )
                                        )
                                    );
                            }
                        }
                        [Serializable]
                        internal sealed partial class DecodeCommandResult<a> : FSharpFunc<string, DaemonActions.Types.Action<a>>
                        {
                            /// <summary>
                            /// Decoder supplied by the caller of implementCmdAction. It maps the
                            /// raw reply text to either a value or an error message.
                            /// </summary>
                            public FSharpFunc<string, FSharpResult<a, string>> decodeResults;
                            [DebuggerNonUserCode]
                            internal DecodeCommandResult(FSharpFunc<string, FSharpResult<a, string>> decodeResults)
                            {
                                this.decodeResults = decodeResults;
                            }
                            // Written from its caller implementCmdAction: the reply is decoded and
                            // a decode failure becomes a DecodeError.
                            public override DaemonActions.Types.Action<a> Invoke(string results)
                            {
                                return convertDecodeResult<a>(decodeResults.Invoke(results));
                            }
                        }
                        [Serializable]
                        internal partial class DaemonDefault : IDaemonActions
                        {
                            /// <summary>
                            /// Data-streamer actors of the instrument. Each one is told about
                            /// pauses of timeout monitoring.
                            /// </summary>
                            internal Microsoft.FSharp.Collections.FSharpList<Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Streaming.Types.DataStreamerCommand>> streamActors;
                            /// <summary>
                            /// Instrument-control actor through which every command in this class
                            /// is sent.
                            /// </summary>
                            internal Akkling.ActorRefs.IActorRef<InstrumentControl.Internal.InstrumentControlMsg> instControl;
                            /// <summary>
                            /// Daemon actors by type. Each command looks up its target here, and a
                            /// missing key means the instrument has no such daemon.
                            /// </summary>
                            internal Microsoft.FSharp.Collections.FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>> daemons;
                            // The constructor and the members up to GetCommandParameters are
                            // written from IDaemonActions and the callers (the instrument
                            // definitions). A daemon type the instrument lacks gives the same
                            // CommandError as GetCommandParameters, and nothing is sent.
                            internal DaemonDefault(Akkling.ActorRefs.IActorRef<InstrumentControl.Internal.InstrumentControlMsg> instControl, Microsoft.FSharp.Collections.FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>> daemons, Microsoft.FSharp.Collections.FSharpList<Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Streaming.Types.DataStreamerCommand>> streamActors)
                            {
                                this.streamActors = streamActors;
                                this.instControl = instControl;
                                this.daemons = daemons;
                            }
                            /// <summary>
                            /// Builds the error action for an absent daemon type. The text contains
                            /// the type, and it is a CommandError so callers see the same kind of
                            /// failure as a daemon-reported error.
                            /// </summary>
                            internal static DaemonActions.Types.Action<b> noDaemon<b>(TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType daemonType)
                            {
                                var message = PrintfModule.PrintFormatToStringThen<string>(
                                    new PrintfFormat<string, Unit, string, string, TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType>(
                                        "Instrument doesn't have a daemon of type %P()",
                                        new object[] { daemonType },
                                        null
                                    ));
                                return DaemonActions.Types.Action<b>.NewError(DaemonActions.Types.ActionError.NewCommandError(message));
                            }
                            TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<string> IDaemonActions.SendCommand(TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType daemonType, string cmd)
                            {
                                var daemon = daemons.TryFind(daemonType);
                                // TryFind returns None (null) when the type is absent. In that
                                // case nothing is sent and the noDaemon error is returned.
                                return daemon != null ? sendCommand(instControl, daemon.Value, cmd) : noDaemon<string>(daemonType);
                            }
                            TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<res> IDaemonActions.SendAction<res>(TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType daemonType, FSharpFunc<Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>, DaemonActions.Types.Action<res>> action)
                            {
                                var daemon = daemons.TryFind(daemonType);
                                // The caller's action is given the daemon ref itself, so it can
                                // build any exchange it needs; it is not run when the type is
                                // absent.
                                return daemon != null ? action.Invoke(daemon.Value) : noDaemon<res>(daemonType);
                            }
                            /// <summary>
                            /// Reads one named parameter. For name "Gain" the command is
                            /// "GetParameter Gain", and the value is taken from the field of that
                            /// name in the split reply.
                            /// </summary>
                            TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<string> IDaemonActions.GetParameter(TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType daemonType, string name)
                            {
                                var daemon = daemons.TryFind(daemonType);
                                if (daemon == null)
                                {
                                    return noDaemon<string>(daemonType);
                                }
                                // The parser given to getResult wraps the field text in Some
                                // unchanged, so the value is returned as raw text. A missing field
                                // is left to getResult's error.
                                return implementCmdAction<string>(instControl, daemon.Value, "GetParameter " + name,
                                    FuncConvert.FromFunc<string, FSharpResult<string, string>>(results =>
                                        DaemonActions.Actions.Internal.getResult<string, string>(
                                            FuncConvert.FromFunc<string, FSharpOption<string>>(v => FSharpOption<string>.Some(v)),
                                            name, name, DaemonActions.Actions.Internal.splitResults(results))));
                            }
                            // Every data streamer of the instrument gets the pause (or resume); the
                            // action is done at once with an empty text.
                            TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<string> IDaemonActions.PauseDataStreamTimeoutMonitoring(TORRETO.DynamoCore.Daemon.Streaming.Types.TimeoutMonitoringPauseMsg msg)
                            {
                                foreach (var streamActor in streamActors)
                                {
                                    // Tell with NoSender is one-way: nothing replies, and the
                                    // action does not wait for the streamers.
                                    streamActor.Tell(TORRETO.DynamoCore.Daemon.Streaming.Types.DataStreamerCommand.NewPauseTimeoutMonitoring(msg), Akka.Actor.ActorRefs.NoSender);
                                }
                                return DaemonActions.Types.Action<string>.NewDone("");
                            }
                            /// <summary>
                            /// Lists the parameter lines of a command's help. The command name goes
                            /// after GetCmdHelp, so "Acquire" gives "GetCmdHelp Acquire", and the
                            /// reply is decoded by zp.ctn.
                            /// </summary>
                            TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<string[]> IDaemonActions.GetCommandParameters(TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType daemonType, string cmd)
                            {
                                var daemon = daemons.TryFind(daemonType);
                                if (daemon != null)
                                {
                                    var command = PrintfModule.PrintFormatToStringThen<string>(
                                        new PrintfFormat<string, Unit, string, string, string>(
                                            "GetCmdHelp %P()",
                                            new object[] { cmd },
                                            null
                                        ));
                                    return
                                        InstrumentActions.Implementations.implementCmdAction<string[]>(
                                            instControl,
                                            daemon.Value,
                                            command,
                                            zp.ctn
                                        );
                                }
                                // Builds the same text as noDaemon inline, so the error matches
                                // the other members for an absent daemon type.
                                var message = PrintfModule.PrintFormatToStringThen<string>(
                                    new PrintfFormat<string, Unit, string, string, TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType>(
                                        "Instrument doesn't have a daemon of type %P()",
                                        new object[] { daemonType },
                                        null
                                    ));
                                return
                                     DaemonActions.Types.Action<string[]>.NewError(
                                        DaemonActions.Types.ActionError.NewCommandError(
                                            message));
                            }
                        }
                        /// <summary>
                        /// Written from its caller GetCommandParameters: the parameter lines of a
                        /// GetCmdHelp reply, without the comment lines (starting with '#') and the
                        /// empty ones.
                        /// </summary>
                        [Serializable]
                        internal sealed class zp : FSharpFunc<string, FSharpResult<string[], string>>
                        {
                            /// <summary>
                            /// Single shared instance, used by GetCommandParameters as its decoder.
                            /// </summary>
                            internal static readonly zp ctn = new zp();
                            /// <summary>
                            /// Never returns an Error: any reply text gives a list of lines, which
                            /// may be empty.
                            /// </summary>
                            public override FSharpResult<string[], string> Invoke(string results)
                            {
                                // The reply is split on '\n' and each line trimmed, which also
                                // drops a trailing '\r'. Because of the trim, an indented "  #
                                // note" still counts as a comment line.
                                var lines = Microsoft.FSharp.Collections.ArrayModule.Map<string, string>(
                                    FuncConvert.FromFunc<string, string>(line => line.Trim()), results.Split('\n'));
                                // Empty lines are dropped before the comment test. For example "#
                                // header\r\n  Exposure \n\nGain" gives ["Exposure", "Gain"].
                                return FSharpResult<string[], string>.NewOk(
                                    Microsoft.FSharp.Collections.ArrayModule.Filter<string>(
                                        FuncConvert.FromFunc<string, bool>(line => line.Length > 0 && !IsCommentLine.Instance.Invoke(line)), lines));
                            }
                        }
                        /// <summary>
                        /// Predicate for comment lines. It is applied after trimming, so only a
                        /// leading '#' on the trimmed text counts.
                        /// </summary>
                        [Serializable]
                        internal sealed class IsCommentLine : FSharpFunc<string, bool>
                        {
                            [DebuggerNonUserCode]
                            internal IsCommentLine()
                            {
                            }
                            public override bool Invoke(string line)
                            {
                                // The char overload is used. An empty string returns false, though
                                // zp removes empty lines before calling this.
                                return line.StartsWith('#');
                            }
                            internal static readonly IsCommentLine Instance = new IsCommentLine();
                        }
                    }
                }
            }
        }
    }
}
