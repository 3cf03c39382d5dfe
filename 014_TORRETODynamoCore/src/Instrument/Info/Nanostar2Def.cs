/*
 * Builds an instrument-info action from a map of daemon actor references keyed by DaemonType. The
 * lookups run as a chain: makeGetInfoProgram checks Dls, then RequireNeonDaemon, RequireOsDaemon
 * and RequireWarDaemon each look up one more key and call the next, carrying the references found
 * so far as arguments. The first missing key stops the chain with a MissingDaemon error naming
 * that type. If every key is present, the Dls, neon and OS references are packed into an ls
 * record. makeGetInfoProgram turns an error into a logged Done action and turns success into an
 * action that starts with the neon daemon.
 */
using static Akkling.ActorRefs;
using FsToolkit.ErrorHandling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Daemon.Control;
using TORRETO.DynamoCore.Daemon.DaemonActions;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using static Microsoft.FSharp.Core.PrintfModule;
using DaemonActionTypes = TORRETO.DynamoCore.Daemon.DaemonActions.Types;
using NanostarDaemons = TORRETO.DynamoCore.Instrument.Info.ls<Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>>;

namespace TORRETO.DynamoCore.Instrument.Info
{
    [CompilationMapping(SourceConstructFlags.Module)]
    internal static partial class Nanostar2Def
    {
        /// <summary>
        /// Last link of the chain: it succeeds only if the WAR key is present, and then returns the
        /// three references passed in as an ls record.
        /// </summary>
        internal static FSharpResult<NanostarDaemons, Types.InstrumentConstantsResult> RequireWarDaemon(FSharpMap<DaemonType, IActorRef<DaemonControl.ControlMsg>> daemons, IActorRef<DaemonControl.ControlMsg> dls, IActorRef<DaemonControl.ControlMsg> neon, IActorRef<DaemonControl.ControlMsg> os)
        {
            FSharpResult<IActorRef<DaemonControl.ControlMsg>, Types.InstrumentConstantsResult> result = Result.requireSome<Types.InstrumentConstantsResult, IActorRef<DaemonControl.ControlMsg>>(Types.InstrumentConstantsResult.NewMissingDaemon(DaemonType.WAR), daemons.TryFind(DaemonType.WAR));
            // Tag 0 is Ok on an F# Result, so any other tag means the lookup failed. The error is
            // rewrapped in a new Result because the success type differs.
            if (result.Tag != 0)
            {
                return FSharpResult<NanostarDaemons, Types.InstrumentConstantsResult>.NewError(result.ErrorValue);
            }
            return FSharpResult<NanostarDaemons, Types.InstrumentConstantsResult>.NewOk(new NanostarDaemons(dls, neon, os));
        }

        internal static FSharpResult<NanostarDaemons, Types.InstrumentConstantsResult> RequireOsDaemon(FSharpMap<DaemonType, IActorRef<DaemonControl.ControlMsg>> daemons, IActorRef<DaemonControl.ControlMsg> dls, IActorRef<DaemonControl.ControlMsg> neon)
        {
            FSharpResult<IActorRef<DaemonControl.ControlMsg>, Types.InstrumentConstantsResult> result = Result.requireSome<Types.InstrumentConstantsResult, IActorRef<DaemonControl.ControlMsg>>(Types.InstrumentConstantsResult.NewMissingDaemon(DaemonType.OS), daemons.TryFind(DaemonType.OS));
            if (result.Tag != 0)
            {
                return FSharpResult<NanostarDaemons, Types.InstrumentConstantsResult>.NewError(result.ErrorValue);
            }
            // The OS reference found here becomes the last argument of the next link.
            return RequireWarDaemon(daemons, dls, neon, result.ResultValue);
        }

        internal static FSharpResult<NanostarDaemons, Types.InstrumentConstantsResult> RequireNeonDaemon(FSharpMap<DaemonType, IActorRef<DaemonControl.ControlMsg>> daemons, IActorRef<DaemonControl.ControlMsg> dls)
        {
            FSharpResult<IActorRef<DaemonControl.ControlMsg>, Types.InstrumentConstantsResult> result = Result.requireSome<Types.InstrumentConstantsResult, IActorRef<DaemonControl.ControlMsg>>(Types.InstrumentConstantsResult.NewMissingDaemon(DaemonType.Nanostar2Neon), daemons.TryFind(DaemonType.Nanostar2Neon));
            if (result.Tag != 0)
            {
                return FSharpResult<NanostarDaemons, Types.InstrumentConstantsResult>.NewError(result.ErrorValue);
            }
            // The neon reference found here is passed on as the second argument, after dls.
            return RequireOsDaemon(daemons, dls, result.ResultValue);
        }

        internal static DaemonActionTypes.Action<Types.InstrumentConstantsResult> makeGetInfoProgram(FSharpMap<DaemonType, IActorRef<DaemonControl.ControlMsg>> daemons)
        {
            FSharpResult<IActorRef<DaemonControl.ControlMsg>, Types.InstrumentConstantsResult> dlsResult = Result.requireSome<Types.InstrumentConstantsResult, IActorRef<DaemonControl.ControlMsg>>(Types.InstrumentConstantsResult.NewMissingDaemon(DaemonType.Dls), daemons.TryFind(DaemonType.Dls));
            // Dls is checked before the rest, so if both Dls and OS are missing, the error names
            // Dls, not OS.
            FSharpResult<NanostarDaemons, Types.InstrumentConstantsResult> result = dlsResult.Tag != 0
                ? FSharpResult<NanostarDaemons, Types.InstrumentConstantsResult>.NewError(dlsResult.ErrorValue)
                : RequireNeonDaemon(daemons, dlsResult.ResultValue);
            if (result.Tag != 0)
            {
                // A missing daemon does not throw. The code logs it and returns a finished action
                // whose value is the MissingDaemon result, so callers see the error through the
                // action itself.
                Types.InstrumentConstantsResult missing = result.ErrorValue;
                Nanostar2Def.Consts.log.Error(PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Types.InstrumentConstantsResult>("Couldn't find daemon: %P()", new object[] {
                    missing
                }, null)));
                return DaemonActionTypes.Action<Types.InstrumentConstantsResult>.NewDone(missing);
            }
            NanostarDaemons found = result.ResultValue;
            // The info request goes to the neon daemon. A GetAngleMotorPosition built from all
            // found references is bound as the continuation of that step.
            return RunActions.bindAction<Actions.Common.InstrumentInfo, Types.InstrumentConstantsResult>(new Nanostar2Def.GetAngleMotorPosition(found), Actions.Common.getInstrumentInfo(found.neon));
        }
    }

    /// <summary>
    /// Immutable holder of the three daemon references, with type parameters in the order dls,
    /// neon, os. All three are set once in the constructor.
    /// </summary>
    internal sealed class ls<a, b, c>
    {
        public ls(a dls, b neon, c os)
        {
            this.dls = dls;
            this.neon = neon;
            this.os = os;
        }

        public a dls { get; }

        public b neon { get; }

        public c os { get; }
    }
}
