/*
 * Builds the WAkka actions that produce a slice mapping result for the instrument info workflow.
 * GetSliceMapping, given a logger, collects slices for the needed daemons, maps them into slice
 * elements and passes the outcome to HandleMappingResult along with infoRecv. createChannels
 * optionally spawns a child that sets up channel children, then turns that child's unit result
 * into a slice mapping result.
 */
using Akka.Actor;
using static Akkling.ActorRefs;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using WAkka.Common;
using static WAkka.Simple;
using TORRETO.DynamoCore.Daemon.DaemonActions;
using static TORRETO.DynamoCore.Instrument.Data.DataMapping;
using static WAkka.Common.CommonActions;
using SliceMapping = TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SliceMapping;
using DaemonType = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType;
using SliceElement = TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement;
using Reading = TORRETO.DynamoCore.Instrument.Data.Readings.Reading;
using StreamMap = Microsoft.FSharp.Collections.FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>>>;
using InfoAction = WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.FSharpResult<TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SliceMapping, string>, WAkka.Simple.SimpleExtra>;

namespace TORRETO.DynamoCore.Instrument.Info
{
    public static partial class InstrumentInfoActor
    {
        internal static partial class Internal
        {
          //---------------------------------------------------------------------------------------------------------------
          internal sealed partial class GetSliceMapping : FSharpFunc<Logger, InfoAction>
          {
            /// <summary>
            /// The workflow is composed as actions rather than run here; nothing executes until the
            /// returned InfoAction is run by the actor.
            /// </summary>
            public override InfoAction Invoke(Logger log)
            {
              log.Debug("Running get-info workflow");
              // Collection starts from an empty daemon-type-to-slice-elements map, and the set of
              // needed daemons is passed as a list.
              var slices = collectSlices(controls, SetModule.ToList(mapping.NeededDaemons),
                MapModule.Empty<DaemonType, SliceElement[]>());
              // MapSliceElements is bound onto the collected slices, so mapping begins only after
              // collection completes.
              var sliceMappingAction = RunActions.bindAction(new MapSliceElements(mapping, log), slices);
              // The combined action runs under the StashAll policy, and its result is then handed
              // to HandleMappingResult.
              return bindBase(new HandleMappingResult(infoRecv, log),
                RunActions.runActions(StashAll.Instance, sliceMappingAction));
            }
          }

          //---------------------------------------------------------------------------------------------------------------

          //create the children if they are supposed to exist
          internal static InfoAction createChannels(
            SliceMappingInfo mapping, 
            IActorRef<Reading> dataRecv, 
            StreamMap streams, 
            Logger log, 
            SliceMapping sliceMapping)
          {
            // When mapping.dcl is null, no child is created and Ok is returned at once, so the
            // success path below still yields the slice mapping.
            ActionBase<FSharpResult<Unit, string>, SimpleExtra> children =
              mapping.dcl != null ?
                createChild<FSharpResult<Unit, string>, SimpleExtra>(
                  FuncConvert.FromFunc<IActorRefFactory, FSharpResult<Unit, string>>(
                    parent => createChannelChildren(parent, mapping, dataRecv, streams, log))) :
                actor.Return<FSharpResult<Unit, string>, SimpleExtra>(FSharpResult<Unit, string>.NewOk(null));

            // Either turns the child's Ok into Ok of the given sliceMapping and keeps an Error
            // string unchanged, so callers see a single result type.
            return bindBase(
              FuncConvert.FromFunc<FSharpResult<Unit, string>, InfoAction>(result =>
                FsToolkit.ErrorHandling.Result.either<Unit, InfoAction, string>(
                  FuncConvert.FromFunc<Unit, InfoAction>(_ =>
                    actor.Return<FSharpResult<SliceMapping, string>, SimpleExtra>(
                      FSharpResult<SliceMapping, string>.NewOk(sliceMapping))),
                  FuncConvert.FromFunc<string, InfoAction>(error =>
                    actor.Return<FSharpResult<SliceMapping, string>, SimpleExtra>(
                      FSharpResult<SliceMapping, string>.NewError(error))),
                  result)),
              children);
          }
        }
        //---------------------------------------------------------------------------------------------------------------
    }
}
