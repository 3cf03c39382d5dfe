using System;
using Akka.Actor;
using Microsoft.FSharp.Core;
using static Akkling.ActorRefs;
using static WAkka.Simple.Actions;
using Receive = WAkka.Simple.Actions.Receive;
using static TORRETO.AkkaUtilities.PubSub;
using static TORRETO.FablePoc.WebGateway.Shared;
using Cancel = TORRETO.DynamoCore.Collection.Workflow.Cancel;
using DlsConstants = TORRETO.DynamoCore.Instrument.InstrumentConstants.DlsConstants;
using Instrument = TORRETO.Dynamo.ClientManagement.Types.Instrument;
using Solvent = TORRETO.DynamoCore.Common.Solvents.Solvent;
using PlateQuickMeasurementMsg = TORRETO.DynamoCore.Collection.PlateQuickMeasurementTypes.PlateQuickMeasurementMsg;
using PlateQuickMeasurementParameters = TORRETO.DynamoCore.Collection.PlateQuickMeasurementTypes.PlateQuickMeasurementParameters;
using UserPlateQuickMeasurementParameters = TORRETO.DynamoCore.Common.UserParameters.PlateQuickMeasurementParameters;

namespace TORRETO.Dynamo.ClientManagement;

/// <summary>
/// {| dlsConsts; inst; solvent |}: what a plate quick measurement is set up with (F# anonymous
/// record).
/// </summary>
[Serializable]
internal sealed class InstrumentSetup<a, b, c> : TORRETO.Dynamo.Management.AnonymousRecord
{
    /// <summary>
    /// Parameters and properties share one order (dlsConsts, inst, solvent); keep Fields below in
    /// that same order.
    /// </summary>
    internal InstrumentSetup(a dlsConsts, b inst, c solvent) { this.dlsConsts = dlsConsts; this.inst = inst; this.solvent = solvent; }
    internal a dlsConsts { get; }
    internal b inst { get; }
    internal c solvent { get; }
    protected override object[] Fields => new object[] { dlsConsts, inst, solvent };
}

/// <summary>
/// Written for the build: the run of a plate quick measurement once its setup is confirmed and
/// its message loop, in the shape of WorkflowActors.
/// </summary>
public static partial class PlateQuickMeasurement
{
    /// <summary>
    /// One name per client and run index, e.g. clientId 3 and index 2 give
    /// "plate-quick-measurement-3-2"; a second run under the same client and index would ask for a
    /// name already in use.
    /// </summary>
    internal static string actorName(Args args) => $"plate-quick-measurement-{args.clientId}-{args.index}";

    private static IActorRef<PlateQuickMeasurementMsg> spawnDispatcher(IActorRefFactory parent, Args args, int index, FSharpFunc<ClientMsg, Unit> dispatch, IActorRef<object> main) =>
        WorkflowActors.spawnDispatcher<PlateQuickMeasurementMsg>(parent, actorName(args), index,
            Receive.HandleMessages<PlateQuickMeasurementMsg, Unit>(handleMsg(dispatch, NLog.LogManager.GetLogger("TORRETO.Dynamo.ClientManagement.PlateQuickMeasurement"), null)),
            FuncConvert.FromFunc((Unit _) =>
            {
                // When the dispatcher's end callback runs, the main actor is told to stop, with no
                // sender.
                main.Tell(TORRETO.Dynamo.ClientManagement.Types.WorkflowMsg.Stop, Akka.Actor.ActorRefs.NoSender);
                return (Unit)null;
            }));

    private static FSharpResult<IActorRef<tmsg>, string> runPlateQuickMeasurement<tmsg>(Args args, FSharpResult<InstrumentSetup<DlsConstants, Instrument, Solvent>, string> confirmed, Unit unitVar)
    {
        // Only called with a confirmed Ok setup; no Error case is handled here.
        var setup = confirmed.ResultValue;
        var si = setup.inst.selected;
        var userPs = new UserPlateQuickMeasurementParameters(PlateCommon.translateWellCountToBackEnd(args.wellCount), Router.toPosition(args.wellSelection), setup.solvent,
            args.acquisitionTime, args.numberOfAcquisitions, args.autoAttenuationEnabled, args.laserPower, args.attenuationLevel, args.n2AlwaysOn);
        var constants = si.info.constants;
        // Without laser constants the wavelength is passed as 0.0.
        var qPs = new PlateQuickMeasurementParameters(actorName(args), userPs, constants.laser != null ? constants.laser.Value.wavelength : 0.0, setup.dlsConsts, si.actions,
            si.data, si.dataPub, si.state, args.calcActor, si.info.capabilities);
        var ps = WorkflowActors.cancelChannel(args.parent, actorName(args));
        var main = WorkflowActors.spawnMain<PlateQuickMeasurementMsg>(args.parent, actorName(args), ps,
            (self, f) => spawnDispatcher(f, args, 1, args.dispatch, self),
            recv => FSharpFunc<IActorRefFactory, PlateQuickMeasurementParameters>.InvokeFast(args.startPlateQuickMeasurement, args.parent, qPs, recv),
            first => FuncConvert.FromFunc((WAkka.Common.Logger logger) => Receive.HandleMessages<object, Unit>(saveActor<object>(args, ps, logger, 1, first))));
        return FSharpResult<IActorRef<tmsg>, string>.NewOk(main.Retype<tmsg>());
    }

    private sealed partial class SaveActorClosure<tmsg>
    {
        public override HandleMessagesResult<tmsg, Unit> Invoke(object msg) =>
            WorkflowActors.step<PlateQuickMeasurementMsg, tmsg>(msg, this.ps, this.curDispatcher, dispatch =>
            {
                // The next dispatcher is spawned before the current one is stopped, so a
                // dispatcher is in place through the swap.
                var next = spawnDispatcher(this.args.parent, this.args, this.index + 1, dispatch, WorkflowActors.currentMain());
                WorkflowActors.stopDispatcher(this.curDispatcher);
                // The handler continues with the new index and dispatcher; the next swap counts on
                // both.
                return HandleMessagesResult<tmsg, Unit>.NewContinueWith(WorkflowActors.typed(
                    ((FSharpFunc<int, FSharpFunc<IActorRef<PlateQuickMeasurementMsg>, FSharpFunc<object, HandleMessagesResult<tmsg, Unit>>>>)this.handle.Specialize<tmsg>()).Invoke(this.index + 1).Invoke(next)));
            });
    }
}
