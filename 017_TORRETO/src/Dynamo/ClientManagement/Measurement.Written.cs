using System;
using Akka.Actor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Akkling.ActorRefs;
using static WAkka.Simple;
using Simple = WAkka.Simple;
using ClientMsg = TORRETO.FablePoc.WebGateway.Shared.ClientMsg;
using UserCuvetteParameters = TORRETO.FablePoc.WebGateway.Shared.UserCuvetteParameters;
using CollectionMsg = TORRETO.DynamoCore.Collection.MeasurementTypes.CollectionMsg;
using MeasurementParameters = TORRETO.DynamoCore.Collection.MeasurementTypes.MeasurementParameters;
using Cancel = TORRETO.DynamoCore.Collection.Workflow.Cancel;
using Cuvette = TORRETO.DynamoCore.Common.Cuvettes.Cuvette;
using Solvent = TORRETO.DynamoCore.Common.Solvents.Solvent;
using ElsParameters = TORRETO.DynamoCore.Common.UserParameters.ElsParameters;
using SlsParameters = TORRETO.DynamoCore.Common.UserParameters.SlsParameters;
using DlsConstants = TORRETO.DynamoCore.Instrument.InstrumentConstants.DlsConstants;
using SlsConstants = TORRETO.DynamoCore.Instrument.InstrumentConstants.SlsConstants;

namespace TORRETO.Dynamo.ClientManagement
{
    /// <summary>
    /// {| cuvette; dlsConsts; elsPs; inst; slsConsts; slsPs; solvent |}: what a cuvette measurement
    /// is set up with (F# anonymous record).
    /// </summary>
    [Serializable]
    internal sealed class CuvetteSetup<a, b, c, d, e, f, g> : TORRETO.Dynamo.Management.AnonymousRecord
    {
        /// <summary>
        /// Keep the parameter order equal to the property order and to Fields; Fields is built in
        /// this same alphabetical order.
        /// </summary>
        internal CuvetteSetup(a cuvette, b dlsConsts, c elsPs, d inst, e slsConsts, f slsPs, g solvent)
        {
            this.cuvette = cuvette; this.dlsConsts = dlsConsts; this.elsPs = elsPs; this.inst = inst; this.slsConsts = slsConsts; this.slsPs = slsPs; this.solvent = solvent;
        }
        internal a cuvette { get; }
        internal b dlsConsts { get; }
        internal c elsPs { get; }
        internal d inst { get; }
        internal e slsConsts { get; }
        internal f slsPs { get; }
        internal g solvent { get; }
        /// <summary>
        /// Fields holds the values in declaration order, the order the AnonymousRecord base gets
        /// them in.
        /// </summary>
        protected override object[] Fields => new object[] { cuvette, dlsConsts, elsPs, inst, slsConsts, slsPs, solvent };
    }

    /// <summary>
    /// Written for the build: the start of a cuvette measurement, its message loop and its main
    /// callback, in the shape of WorkflowActors.
    /// </summary>
    internal static partial class Measurement
    {
        /// <summary>
        /// Shared by the cancel channel, main, the dispatchers and MeasurementParameters, so
        /// clientId and index must not repeat while a run is active.
        /// </summary>
        internal static string actorName(Args args) => $"measurement-{args.clientId}-{args.index}";

        /// <summary>The dispatcher that turns the measurement's messages into ClientMsg for dispatch.</summary>
        internal static IActorRef<CollectionMsg> spawnDispatcher(IActorRefFactory parent, Args args, MeasurementParameters calPs, int index, FSharpFunc<ClientMsg, Unit> dispatch, IActorRef<object> main) =>
            WorkflowActors.spawnDispatcher<CollectionMsg>(parent, actorName(args), index,
                Simple.Actions.Receive.HandleMessages<CollectionMsg, Unit>(handleMessages(args, dispatch, calPs.userParameters, NLog.LogManager.GetLogger("TORRETO.Dynamo.ClientManagement.Measurement"), FSharpList<TORRETO.DynamoCore.Common.Measurements.Measurement>.Empty)),
                new MainCallback(main));

        /// <summary>
        /// setupResult must be Ok. The Error case is not handled here: ResultValue is read straight
        /// away.
        /// </summary>
        internal static FSharpResult<Akkling.ActorRefs.IActorRef<TMsg>, string> startMeasurement<TMsg>(UserCuvetteParameters cuvetteParams, Args args,
            FSharpResult<CuvetteSetup<Cuvette, DlsConstants, FSharpOption<ElsParameters>, Types.Instrument, FSharpOption<SlsConstants>, SlsParameters, Solvent>, string> setupResult, Unit unitVar)
        {
            var setup = setupResult.ResultValue;
            var si = setup.inst.selected;
            var userPs = CuvetteUserParamsHandlers.translateUserParamsToBackEnd(new UserParamsTranslationInput(setup.cuvette, setup.elsPs, setup.slsPs, setup.solvent, cuvetteParams));
            var constants = si.info.constants;
            // An instrument without a laser gives a wavelength of 0.0. Capabilities are always
            // passed as Some.
            var calPs = new MeasurementParameters(actorName(args), userPs, constants.laser != null ? constants.laser.Value.wavelength : 0.0, setup.dlsConsts, constants.elsConstants,
                si.actions, si.data, si.dataPub, si.state, args.calcActor, FSharpOption<TORRETO.DynamoCore.Instrument.Info.Types.InstrumentCapabilities>.Some(si.info.capabilities));
            // The cancel channel is created before main, because main and StartActor are both
            // given it.
            var ps = WorkflowActors.cancelChannel(args.parent, actorName(args));
            var main = WorkflowActors.spawnMain<CollectionMsg>(args.parent, actorName(args), ps,
                (self, f) => spawnDispatcher(f, args, calPs, 1, args.dispatch, self),
                recv => FSharpFunc<IActorRefFactory, MeasurementParameters>.InvokeFast(args.startDls, args.parent, calPs, recv),
                first => new StartActor(args, calPs, ps, first));
            // Only Ok is returned. Main is retyped to the TMsg the caller asks for.
            return FSharpResult<Akkling.ActorRefs.IActorRef<TMsg>, string>.NewOk(main.Retype<TMsg>());
        }

        internal sealed partial class MessageLoop<TMsg>
        {
            public override Simple.Actions.HandleMessagesResult<TMsg, Unit> Invoke(object msg) =>
                WorkflowActors.step<CollectionMsg, TMsg>(msg, this.ps, this.curDispatcher, dispatch =>
                {
                    // The same calPs goes to every replacement dispatcher. Only dispatch and the
                    // index change, and the new one exists before the old one is stopped.
                    var next = spawnDispatcher(this.args.parent, this.args, this.calPs, this.index + 1, dispatch, WorkflowActors.currentMain());
                    WorkflowActors.stopDispatcher(this.curDispatcher);
                    return Simple.Actions.HandleMessagesResult<TMsg, Unit>.NewContinueWith(WorkflowActors.typed(
                        ((FSharpFunc<int, FSharpFunc<Akkling.ActorRefs.IActorRef<CollectionMsg>, FSharpFunc<object, Simple.Actions.HandleMessagesResult<TMsg, Unit>>>>)this.handle.Specialize<TMsg>()).Invoke(this.index + 1).Invoke(next)));
                });
        }

        /// <summary>The measurement's dispatcher is done: main stops.</summary>
        internal sealed partial class MainCallback
        {
            /// <summary>
            /// Main can be null here. In that case nothing is sent.
            /// </summary>
            public override Unit Invoke(Unit unitVar)
            {
                if (this.main != null)
                    this.main.Tell(Types.WorkflowMsg.Stop, Akka.Actor.ActorRefs.NoSender);
                return null;
            }
        }
    }
}
