/*
 * Starts up to three optional child actors for one slice mapping, strictly one after another, as a
 * chain of F# function objects. CreateFirstChildStep looks at mals, CreateSecondChildStep at
 * pressurization and CreateThirdChildStep at hplcConnect. Each step either starts a child with
 * createChild or yields an immediate Ok, then binds that UnitResult to a continuation so that Ok
 * moves on and an error message ends the chain as a failed SliceResult. Every step hands the same
 * captured values to the next one. The error classes hold no state and are reached through a
 * static Instance.
 */
using System;
using Akka.Actor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using SliceMapping = TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SliceMapping;
using SliceMappingInfo = TORRETO.DynamoCore.Instrument.Data.DataMapping.SliceMappingInfo;
using Reading = TORRETO.DynamoCore.Instrument.Data.Readings.Reading;
using DaemonType = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType;
using StreamSubscriber = Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>;
using CreatedStreams = TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>>;
using UnitResult = Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, string>;
using SliceResult = Microsoft.FSharp.Core.FSharpResult<TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SliceMapping, string>;
using UnitAction = WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, string>, WAkka.Simple.SimpleExtra>;
using SliceAction = WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.FSharpResult<TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SliceMapping, string>, WAkka.Simple.SimpleExtra>;

namespace TORRETO.DynamoCore.Instrument.Info
{
    public static partial class InstrumentInfoActor
    {
        internal static partial class Internal
        {
            // Third step: optionally starts the third child, then continues with the next step.
            [Serializable]
            internal sealed class CreateThirdChildStep : FSharpFunc<Unit, SliceAction>
            {
                /// <summary>
                /// Captured state of the chain. The child started here gets dataRecv,
                /// mainStreamsOnly, log and sliceMapping. mapping and streams are only carried
                /// forward to the step that follows.
                /// </summary>
                public SliceMappingInfo mapping;
                public Akkling.ActorRefs.IActorRef<Reading> dataRecv;
                public FSharpMap<DaemonType, CreatedStreams> streams;
                public FSharpMap<DaemonType, StreamSubscriber> mainStreamsOnly;
                public WAkka.Common.Logger log;
                public SliceMapping sliceMapping;

                internal CreateThirdChildStep(SliceMappingInfo mapping, Akkling.ActorRefs.IActorRef<Reading> dataRecv, FSharpMap<DaemonType, CreatedStreams> streams, FSharpMap<DaemonType, StreamSubscriber> mainStreamsOnly, WAkka.Common.Logger log, SliceMapping sliceMapping)
                {
                    this.mapping = mapping;
                    this.dataRecv = dataRecv;
                    this.streams = streams;
                    this.mainStreamsOnly = mainStreamsOnly;
                    this.log = log;
                    this.sliceMapping = sliceMapping;
                }

                /// <summary>
                /// Runs only after the second step's child start returned Ok; the Unit argument is
                /// that Ok value. The returned SliceAction is the optional child start bound to
                /// what follows, so the child's Unit outcome never reaches the caller directly.
                /// </summary>
                public override SliceAction Invoke(Unit unitArg)
                {
                    UnitAction childAction;
                    // A null hplcConnect means no such child is wanted. The step then yields Ok at
                    // once, so the bind below runs in the same way whether or not a child was
                    // started.
                    if (sliceMapping.hplcConnect != null)
                    {
                        childAction = WAkka.Common.CommonActions.createChild<UnitResult, WAkka.Simple.SimpleExtra>(new ct(dataRecv, mainStreamsOnly, log, sliceMapping));
                    }
                    else
                    {
                        // F# represents the unit value as null in .NET, so NewOk(null) is Ok(()).
                        childAction = WAkka.Simple.actor.Return<UnitResult, WAkka.Simple.SimpleExtra>(UnitResult.NewOk(null));
                    }
                    // Unlike the earlier steps, the step after this one is built without
                    // mainStreamsOnly.
                    FSharpFunc<Unit, SliceAction> next = new cy(mapping, dataRecv, streams, log, sliceMapping);
                    FSharpFunc<string, SliceAction> onError = cz.bha;
                    // The result of childAction is fed to the continuation built from next and
                    // onError.
                    return WAkka.Common.CommonActions.bindBase<UnitResult, SliceResult, WAkka.Simple.SimpleExtra>(new da(next, onError), childAction);
                }
            }

            // Turns an error message into a failed result.
            [Serializable]
            internal sealed class ThirdChildError : FSharpFunc<string, SliceAction>
            {
                internal ThirdChildError()
                {
                }

                /// <summary>
                /// The message is passed on unchanged as Error. Because the bind calls this instead
                /// of the next step, no later child start or check is reached.
                /// </summary>
                public override SliceAction Invoke(string value)
                {
                    return WAkka.Simple.actor.Return<SliceResult, WAkka.Simple.SimpleExtra>(SliceResult.NewError(value));
                }

                /// <summary>
                /// The class has no fields, so one shared instance serves every chain.
                /// </summary>
                internal static readonly ThirdChildError Instance = new ThirdChildError();
            }

            // Continues with the ok or the error branch of a child start.
            [Serializable]
            internal sealed class ThirdChildBind : FSharpFunc<UnitResult, SliceAction>
            {
                /// <summary>
                /// okF is the next step in the chain; errorF is the shared error class that ends
                /// it.
                /// </summary>
                public FSharpFunc<Unit, SliceAction> okF;
                public FSharpFunc<string, SliceAction> errorF;

                internal ThirdChildBind(FSharpFunc<Unit, SliceAction> okF, FSharpFunc<string, SliceAction> errorF)
                {
                    this.okF = okF;
                    this.errorF = errorF;
                }

                /// <summary>
                /// Result.either runs exactly one branch: Ok(()) calls okF with the unit value, and
                /// Error(msg) calls errorF with msg.
                /// </summary>
                public override SliceAction Invoke(UnitResult x)
                {
                    return FsToolkit.ErrorHandling.Result.either<Unit, SliceAction, string>(okF, errorF, x);
                }
            }

            // Second step: optionally starts the second child, then continues with the third step.
            [Serializable]
            internal sealed class CreateSecondChildStep : FSharpFunc<Unit, SliceAction>
            {
                /// <summary>
                /// Same captured values as the other steps, copied unchanged into
                /// CreateThirdChildStep so that the later children see the same mapping, streams
                /// and logger.
                /// </summary>
                public SliceMappingInfo mapping;
                public Akkling.ActorRefs.IActorRef<Reading> dataRecv;
                public FSharpMap<DaemonType, CreatedStreams> streams;
                public FSharpMap<DaemonType, StreamSubscriber> mainStreamsOnly;
                public WAkka.Common.Logger log;
                public SliceMapping sliceMapping;

                internal CreateSecondChildStep(SliceMappingInfo mapping, Akkling.ActorRefs.IActorRef<Reading> dataRecv, FSharpMap<DaemonType, CreatedStreams> streams, FSharpMap<DaemonType, StreamSubscriber> mainStreamsOnly, WAkka.Common.Logger log, SliceMapping sliceMapping)
                {
                    this.mapping = mapping;
                    this.dataRecv = dataRecv;
                    this.streams = streams;
                    this.mainStreamsOnly = mainStreamsOnly;
                    this.log = log;
                    this.sliceMapping = sliceMapping;
                }

                /// <summary>
                /// Runs only after the first step's child start returned Ok.
                /// </summary>
                public override SliceAction Invoke(Unit unitArg)
                {
                    UnitAction childAction;
                    // A null pressurization skips this child but not the chain: the immediate Ok
                    // below still leads on to the third step.
                    if (sliceMapping.pressurization != null)
                    {
                        childAction = WAkka.Common.CommonActions.createChild<UnitResult, WAkka.Simple.SimpleExtra>(new cr(dataRecv, mainStreamsOnly, log, sliceMapping));
                    }
                    else
                    {
                        childAction = WAkka.Simple.actor.Return<UnitResult, WAkka.Simple.SimpleExtra>(UnitResult.NewOk(null));
                    }
                    // The third step is built here, before this child's result is known; it only
                    // runs if that result is Ok.
                    FSharpFunc<Unit, SliceAction> next = new CreateThirdChildStep(mapping, dataRecv, streams, mainStreamsOnly, log, sliceMapping);
                    // A failure of the pressurization child becomes the chain's Error through
                    // ThirdChildError, so hplcConnect is never checked in that case.
                    FSharpFunc<string, SliceAction> onError = ThirdChildError.Instance;
                    return WAkka.Common.CommonActions.bindBase<UnitResult, SliceResult, WAkka.Simple.SimpleExtra>(new ThirdChildBind(next, onError), childAction);
                }
            }

            // Turns an error message into a failed result.
            [Serializable]
            internal sealed class SecondChildError : FSharpFunc<string, SliceAction>
            {
                internal SecondChildError()
                {
                }

                public override SliceAction Invoke(string value)
                {
                    // The Error text is kept as is; nothing is added to say which child failed.
                    return WAkka.Simple.actor.Return<SliceResult, WAkka.Simple.SimpleExtra>(SliceResult.NewError(value));
                }

                internal static readonly SecondChildError Instance = new SecondChildError();
            }

            // Continues with the ok or the error branch of a child start.
            [Serializable]
            internal sealed class SecondChildBind : FSharpFunc<UnitResult, SliceAction>
            {
                /// <summary>
                /// okF leads to CreateThirdChildStep and errorF to ThirdChildError when
                /// CreateSecondChildStep builds this bind.
                /// </summary>
                public FSharpFunc<Unit, SliceAction> okF;
                public FSharpFunc<string, SliceAction> errorF;

                internal SecondChildBind(FSharpFunc<Unit, SliceAction> okF, FSharpFunc<string, SliceAction> errorF)
                {
                    this.okF = okF;
                    this.errorF = errorF;
                }

                /// <summary>
                /// If x is Error, okF is skipped and the chain stops here.
                /// </summary>
                public override SliceAction Invoke(UnitResult x)
                {
                    return FsToolkit.ErrorHandling.Result.either<Unit, SliceAction, string>(okF, errorF, x);
                }
            }

            // First step: optionally starts the first child, then continues with the second step.
            [Serializable]
            internal sealed class CreateFirstChildStep : FSharpFunc<Unit, SliceAction>
            {
                /// <summary>
                /// These six values are the whole state of the chain, since each later step
                /// receives them from here.
                /// </summary>
                public SliceMappingInfo mapping;
                public Akkling.ActorRefs.IActorRef<Reading> dataRecv;
                public FSharpMap<DaemonType, CreatedStreams> streams;
                public FSharpMap<DaemonType, StreamSubscriber> mainStreamsOnly;
                public WAkka.Common.Logger log;
                public SliceMapping sliceMapping;

                internal CreateFirstChildStep(SliceMappingInfo mapping, Akkling.ActorRefs.IActorRef<Reading> dataRecv, FSharpMap<DaemonType, CreatedStreams> streams, FSharpMap<DaemonType, StreamSubscriber> mainStreamsOnly, WAkka.Common.Logger log, SliceMapping sliceMapping)
                {
                    this.mapping = mapping;
                    this.dataRecv = dataRecv;
                    this.streams = streams;
                    this.mainStreamsOnly = mainStreamsOnly;
                    this.log = log;
                    this.sliceMapping = sliceMapping;
                }

                /// <summary>
                /// Entry of the chain: invoking it with the unit value yields one action that
                /// covers all three optional child starts and whatever follows them.
                /// </summary>
                public override SliceAction Invoke(Unit unitArg)
                {
                    UnitAction childAction;
                    // For example, with mals set and pressurization and hplcConnect both null,
                    // only this step starts a child. If that child gives Ok, the second and third
                    // steps each yield Ok at once and control reaches the step after the third.
                    if (sliceMapping.mals != null)
                    {
                        childAction = WAkka.Common.CommonActions.createChild<UnitResult, WAkka.Simple.SimpleExtra>(new cq(dataRecv, mainStreamsOnly, log, sliceMapping));
                    }
                    else
                    {
                        childAction = WAkka.Simple.actor.Return<UnitResult, WAkka.Simple.SimpleExtra>(UnitResult.NewOk(null));
                    }
                    // Ok from the mals child leads to the pressurization check, so the order of
                    // the children is fixed as first, second, third.
                    FSharpFunc<Unit, SliceAction> next = new CreateSecondChildStep(mapping, dataRecv, streams, mainStreamsOnly, log, sliceMapping);
                    // A failing mals child ends the chain through SecondChildError before the
                    // pressurization and hplcConnect checks.
                    FSharpFunc<string, SliceAction> onError = SecondChildError.Instance;
                    return WAkka.Common.CommonActions.bindBase<UnitResult, SliceResult, WAkka.Simple.SimpleExtra>(new SecondChildBind(next, onError), childAction);
                }
            }

            // Turns an error message into a failed result.
            [Serializable]
            internal sealed class FirstChildError : FSharpFunc<string, SliceAction>
            {
                internal FirstChildError()
                {
                }

                public override SliceAction Invoke(string value)
                {
                    // Wraps the message as Error so that it has the chain's SliceResult type
                    // instead of the child's UnitResult.
                    return WAkka.Simple.actor.Return<SliceResult, WAkka.Simple.SimpleExtra>(SliceResult.NewError(value));
                }

                internal static readonly FirstChildError Instance = new FirstChildError();
            }

            // Continues with the ok or the error branch of a child start.
            [Serializable]
            internal sealed partial class UnitResultThen : FSharpFunc<UnitResult, SliceAction>
            {
                /// <summary>
                /// Like the other bind types, this holds the two continuations as public fields.
                /// </summary>
                public FSharpFunc<Unit, SliceAction> okF;
                public FSharpFunc<string, SliceAction> errorF;
            }
        }
    }
}
