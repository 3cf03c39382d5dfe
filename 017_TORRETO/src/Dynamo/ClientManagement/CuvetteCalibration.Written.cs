using System;
using Akka.Actor;
using Microsoft.FSharp.Core;
using static Akkling.ActorRefs;
using static WAkka.Simple;
using Simple = WAkka.Simple;
using ClientMsg = TORRETO.FablePoc.WebGateway.Shared.ClientMsg;
using CalibrationMsg = TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg;
using CalibrationParameters = TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationParameters;
using CalibrationError = TORRETO.FablePoc.WebGateway.Shared.CalibrationError;
using Cuvette = TORRETO.DynamoCore.Common.Cuvettes.Cuvette;

namespace TORRETO.Dynamo.ClientManagement
{
    /// <summary>
    /// Written for the build: the start of a cuvette calibration once its checks passed (awp), its
    /// message loop and its main callback, in the shape of WorkflowActors.
    /// </summary>
    internal static partial class CuvetteCalibration
    {
        /// <summary>How long the calibration collects data (seconds).</summary>
        internal const double collectTime = 30.0;

        /// <summary>
        /// The client id and the index keep calibration actor names distinct under the same parent.
        /// </summary>
        internal static string actorName(Args args) => $"cuvette-calibration-{args._clientId}-{args._index}";

        internal static IActorRef<CalibrationMsg> spawnDispatcher(IActorRefFactory parent, Args args, Cuvette cuvette, int index, FSharpFunc<ClientMsg, Unit> dispatch, IActorRef<object> main) =>
            WorkflowActors.spawnDispatcher<CalibrationMsg>(parent, actorName(args), index,
                Simple.Actions.Receive.HandleMessages<CalibrationMsg, Unit>(handleCalibrationMsg(args, dispatch, cuvette, NLog.LogManager.GetLogger("TORRETO.Dynamo.ClientManagement.CuvetteCalibration"), null)),
                new MainActorAction(main));

        internal static FSharpResult<IActorRef<Types.WorkflowMsg>, string> awp(Args args, FSharpResult<Tuple<double, Cuvette>, Tuple<string, CalibrationError>> checkResult, Unit unitVar)
        {
            // checkResult must be Ok. ResultValue is read without looking at the case, so this
            // runs only after the checks have passed.
            var (wavelength, cuvette) = checkResult.ResultValue;
            var si = args._instrument.selected;
            // The checked wavelength and collectTime (30 s) go into the parameters. The cuvette
            // itself goes to the dispatcher and the actor body, not into the parameters.
            var calPs = new CalibrationParameters(actorName(args), wavelength, args._temperature, collectTime, si.actions, si.data, si.dataPub, si.state, args._calcActor, args._mode, si.info.instrumentType);
            var ps = WorkflowActors.cancelChannel(args._parent, actorName(args));
            var main = WorkflowActors.spawnMain<CalibrationMsg>(args._parent, actorName(args), ps,
                (self, f) => spawnDispatcher(f, args, cuvette, 1, args._dispatch, self),
                recv => FSharpFunc<IActorRefFactory, CalibrationParameters>.InvokeFast(args._startCal, args._parent, calPs, recv),
                first => new CalibrationActorBody(args, cuvette, ps, first));
            return FSharpResult<IActorRef<Types.WorkflowMsg>, string>.NewOk(main.Retype<Types.WorkflowMsg>());
        }

        internal sealed partial class ActorMsgHandler<TMsg>
        {
            public override Simple.Actions.HandleMessagesResult<TMsg, Unit> Invoke(object msg) =>
                WorkflowActors.step<CalibrationMsg, TMsg>(msg, this.ps, this.curDispatcher, dispatch =>
                {
                    // As in the conductivity loop, the next dispatcher is spawned with index + 1
                    // before the current one is stopped. The specialised handler then resumes with
                    // that index and that dispatcher.
                    var next = spawnDispatcher(this.args._parent, this.args, this.cuvette, this.index + 1, dispatch, WorkflowActors.currentMain());
                    WorkflowActors.stopDispatcher(this.curDispatcher);
                    return Simple.Actions.HandleMessagesResult<TMsg, Unit>.NewContinueWith(WorkflowActors.typed(
                        ((FSharpFunc<int, FSharpFunc<IActorRef<CalibrationMsg>, FSharpFunc<object, Simple.Actions.HandleMessagesResult<TMsg, Unit>>>>)this.handle.Specialize<TMsg>()).Invoke(this.index + 1).Invoke(next)));
                });
        }

        internal sealed partial class MainActorAction
        {
            public override Unit Invoke(Unit unitVar)
            {
                // Ending the dispatcher stops the whole calibration through its main actor. The
                // Stop is sent without a sender.
                this.main.Tell(Types.WorkflowMsg.Stop, Akka.Actor.ActorRefs.NoSender);
                return null;
            }
        }

        internal sealed partial class Args
        {
            /// <summary>
            /// The solvent a SolventOffset calibration is for (the front end's
            /// CuvetteCalMode.SolventOffset solventName); the 016 CalibrationMode does not carry it.
            /// </summary>
            internal string solventName { get; init; } = "";
        }

        /// <summary>The calibration constant was measured: the cuvette keeps it, the client is told.</summary>
        internal static void awj(Args args, FSharpFunc<ClientMsg, Unit> dispatch, Cuvette cuvette, double constant)
        {
            // Only the calibration constant changes, to Some(constant); the solvent offsets and
            // every other field are copied unchanged. The stored cuvette is updated before the
            // client is told the result.
            var updated = new Cuvette(cuvette.Id, cuvette.name, FSharpOption<double>.Some(constant), cuvette.solventOffsets, cuvette.cuvetteId,
                cuvette.cuvetteVolume, cuvette.turbidity, cuvette.serialNumber);
            args._calRecv.Tell(TORRETO.Dynamo.Management.Database.ItemStorageActor.Msg<Cuvette>.NewUpdate(cuvette.Id, updated), Akka.Actor.ActorRefs.NoSender);
            dispatch.Invoke(ClientMsg.NewWorkflowStoreResponse(TORRETO.FablePoc.WebGateway.Shared.WorkflowStoreResponseMsg.NewCuvetteCalibrationState(
                TORRETO.FablePoc.WebGateway.Shared.CalibrationState.NewCalibrationFinished(Common.convWithInfHandling(constant)))));
        }

        /// <summary>
        /// The solvent offset was measured: it replaces the cuvette's offset for the same solvent and
        /// temperature, the client is told.
        /// </summary>
        internal static void awk(Args args, Cuvette cuvette, NLog.Logger logger, double offset, double temperature)
        {
            logger.Info($"Solvent offset for '{args.solventName}' at {temperature} °C: {offset}");
            // A cuvette keeps at most one offset per solvent and temperature. Any matching entry
            // is dropped, the new one is appended at the end, and the others keep their order.
            // Temperatures match only when they are exactly equal. Example: [(A, 20), (B, 20)]
            // with a new A at 20 gives [(B, 20), (A, 20, new)], while a new A at 25 would sit
            // beside A at 20.
            var offsets = Microsoft.FSharp.Collections.ListModule.Filter(
                FuncConvert.FromFunc((TORRETO.DynamoCore.Common.Common.SolventOffset o) => !(o.name == args.solventName && o.temperature == temperature)), cuvette.solventOffsets);
            offsets = Microsoft.FSharp.Collections.ListModule.Append(offsets, Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Common.Common.SolventOffset>.Cons(
                new TORRETO.DynamoCore.Common.Common.SolventOffset(args.solventName, offset, temperature), Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Common.Common.SolventOffset>.Empty));
            // Here the calibration constant is copied unchanged and only the offsets list is new.
            var updated = new Cuvette(cuvette.Id, cuvette.name, cuvette.calibrationConstant, offsets, cuvette.cuvetteId,
                cuvette.cuvetteVolume, cuvette.turbidity, cuvette.serialNumber);
            args._calRecv.Tell(TORRETO.Dynamo.Management.Database.ItemStorageActor.Msg<Cuvette>.NewUpdate(cuvette.Id, updated), Akka.Actor.ActorRefs.NoSender);
            args._dispatch.Invoke(ClientMsg.NewWorkflowStoreResponse(TORRETO.FablePoc.WebGateway.Shared.WorkflowStoreResponseMsg.NewCuvetteCalibrationState(
                TORRETO.FablePoc.WebGateway.Shared.CalibrationState.NewSolventOffsetFinished(Common.convWithInfHandling(offset)))));
        }
    }
}
