/*
 * Runs one cuvette calibration data collection as a chain of actor actions. It subscribes the
 * running actor to a reading publisher, takes the first DLS reading's time as the start, then
 * keeps receiving readings until the elapsed time reaches the configured collection time. Each
 * step is a small FSharpFunc class that takes the previous action's result and returns the next
 * action, joined with CommonActions.bindBase: collectData → SubscribeReadings → AwaitFirstSlice →
 * OnFirstSlice → StartCollection → collectReadings, which loops through OnReading and
 * OnDataMsgResult. The loop state (start time, last progress, kept readings) lives in each new
 * step object's fields, and the readings list grows by prepending rather than in place. Progress
 * percentages go to the progress receiver, and the finished result is two arrays, SLS intensities
 * and laser-monitor values, ordered oldest first.
 */
using Akkling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using NLog;
using Logger = NLog.Logger;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WAkka.Common;
using TORRETO.AkkaUtilities;
using static TORRETO.DynamoCore.Instrument.Data.Readings;
using static Akkling.ActorRefs;
using static WAkka.EventSourced;
using static WAkka.Simple;

namespace TORRETO.DynamoCore.Collection
{
  /// <summary>
  /// Each nested sealed FSharpFunc class is one continuation in the workflow, carrying in public
  /// fields the values it needs from the step that built it.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Module)]
  internal static class CollectCuvetteData
  {
    /// <summary>
    /// Waits for the next Reading message and passes it to SlsPairFromReading. A DLS reading yields
    /// Some(dls, sls) when it carries SLS data or None when it does not. Any non-DLS reading is
    /// skipped by calling this method again, which waits for another message. The Unit argument is
    /// ignored, and callers pass null.
    /// </summary>
    internal static CommonActions.ActionBase<FSharpOption<Tuple<DlsReading, SlsReading>>, SimpleExtra> receiveSlsReading(Unit unitVar0) => CommonActions.bindBase<Reading, FSharpOption<Tuple<DlsReading, SlsReading>>, SimpleExtra>(CollectCuvetteData.SlsPairFromReading.Instance, WAkka.Simple.Actions.Receive.Only<Reading>(null));

    /// <summary>
    /// One round of the collection loop. start is the DLS time of the first slice, progress is the
    /// last percentage reported (0 at first), and readings holds the kept samples, newest first.
    /// Receives one reading, classifies it with OnReading, passes that DataMsgResult through
    /// persistAction, then lets OnDataMsgResult recurse with updated state, return the finished
    /// data or stop.
    /// </summary>
    internal static CommonActions.ActionBase<CalibrationTypes.CalibrationCollectionData, EventSourcedExtra<NoSnapshotExtra>> collectReadings<T>(
      IActorRef<CuvetteCalibrationTypes.CalibrationMsg> progressRecv,
      CuvetteCalibrationTypes.CalibrationParameters parameters,
      WorkflowTypes.Context<T> ctx,
      double start,
      int progress,
      FSharpList<CollectCuvetteData.Private.CalData> readings)
    {
      // Read from the inside out. receiveSlsReading runs first, and OnReading turns its result
      // into a DataMsgResult. persistAction lifts that SimpleExtra action into an
      // EventSourcedExtra one, and OnDataMsgResult continues from the DataMsgResult. Both
      // continuation objects get the same state snapshot.
      return CommonActions.bindBase<CollectCuvetteData.Private.DataMsgResult, CalibrationTypes.CalibrationCollectionData, EventSourcedExtra<NoSnapshotExtra>>(new CollectCuvetteData.OnDataMsgResult<T>(progressRecv, parameters, ctx, start, progress, readings), WorkflowTypes.persistAction<T, CollectCuvetteData.Private.DataMsgResult>(ctx, CommonActions.bindBase<FSharpOption<Tuple<DlsReading, SlsReading>>, CollectCuvetteData.Private.DataMsgResult, SimpleExtra>(new CollectCuvetteData.OnReading<T>(progressRecv, parameters, ctx, start, progress, readings), CollectCuvetteData.receiveSlsReading(null))));
    }

    /// <summary>
    /// Entry point: returns the whole collection as one event-sourced action whose result is the
    /// CalibrationCollectionData built from the kept readings. It first obtains the running actor's
    /// own reference, which SubscribeReadings needs in order to register for readings.
    /// </summary>
    internal static CommonActions.ActionBase<CalibrationTypes.CalibrationCollectionData, EventSourcedExtra<NoSnapshotExtra>> collectData<T>(
      WorkflowTypes.Context<T> ctx,
      CuvetteCalibrationTypes.CalibrationParameters parameters,
      IActorRef<CuvetteCalibrationTypes.CalibrationMsg> progressRecv)
    {
      return CommonActions.bindBase<IActorRef<object>, CalibrationTypes.CalibrationCollectionData, EventSourcedExtra<NoSnapshotExtra>>(new CollectCuvetteData.SubscribeReadings<T>(ctx, parameters, progressRecv), CommonActions.getActor<object, EventSourcedExtra<NoSnapshotExtra>>());
    }

    /// <summary>
    /// Continuation for receiveSlsReading. It holds no state, so the single Instance below serves
    /// every receive.
    /// </summary>
    [Serializable]
    internal sealed class SlsPairFromReading : FSharpFunc<Reading, CommonActions.ActionBase<FSharpOption<Tuple<DlsReading, SlsReading>>, SimpleExtra>>
    {
      internal static readonly CollectCuvetteData.SlsPairFromReading Instance = new CollectCuvetteData.SlsPairFromReading();

      [DebuggerNonUserCode]
      internal SlsPairFromReading()
      {
      }

      public override CommonActions.ActionBase<FSharpOption<Tuple<DlsReading, SlsReading>>, SimpleExtra> Invoke(
        Reading reading)
      {
        // Only DLS readings are examined. Any other Reading case falls through to the recursive
        // receive at the end and is discarded.
        if (reading.IsDls)
        {
          Reading.Dls dls = (Reading.Dls) reading;
          DlsReading dlsReading = dls.Item;
          FSharpOption<SlsReading> sls = dlsReading.sls;
          // A DLS reading whose sls option is None gives None. Callers treat this as a missing-SLS
          // error, not as a reading to skip.
          FSharpOption<Tuple<DlsReading, SlsReading>> result = sls != null ? FSharpOption<Tuple<DlsReading, SlsReading>>.Some(new Tuple<DlsReading, SlsReading>(dlsReading, sls.Value)) : null;
          return WAkka.Simple.actor.Return<FSharpOption<Tuple<DlsReading, SlsReading>>, SimpleExtra>(result);
        }
        // Recursing into receiveSlsReading waits for the next message, so a run of non-DLS
        // readings only delays the result.
        return CollectCuvetteData.receiveSlsReading(null);
      }
    }

    /// <summary>
    /// Continuation after a per-reading DataMsgResult has passed through persistAction. Its fields
    /// are the loop state of the round that produced the result. A fresh instance is built every
    /// round, so this state is never shared between rounds.
    /// </summary>
    [Serializable]
    internal sealed class OnDataMsgResult<T> : FSharpFunc<CollectCuvetteData.Private.DataMsgResult, CommonActions.ActionBase<CalibrationTypes.CalibrationCollectionData, EventSourcedExtra<NoSnapshotExtra>>>
    {
      public IActorRef<CuvetteCalibrationTypes.CalibrationMsg> progressRecv;
      public CuvetteCalibrationTypes.CalibrationParameters parameters;
      public WorkflowTypes.Context<T> ctx;
      public double start;
      public int progress;
      public FSharpList<CollectCuvetteData.Private.CalData> readings;

      [DebuggerNonUserCode]
      internal OnDataMsgResult(
        IActorRef<CuvetteCalibrationTypes.CalibrationMsg> progressRecv,
        CuvetteCalibrationTypes.CalibrationParameters parameters,
        WorkflowTypes.Context<T> ctx,
        double start,
        int progress,
        FSharpList<CollectCuvetteData.Private.CalData> readings)
      {
        this.progressRecv = progressRecv;
        this.parameters = parameters;
        this.ctx = ctx;
        this.start = start;
        this.progress = progress;
        this.readings = readings;
      }

      public override CommonActions.ActionBase<CalibrationTypes.CalibrationCollectionData, EventSourcedExtra<NoSnapshotExtra>> Invoke(
        CollectCuvetteData.Private.DataMsgResult res)
      {
        // Tags follow DataMsgResult.Tags: 0 NoSls, 1 CollectionDone, 2 NewReading, 3 NothingNew.
        switch (res.Tag)
        {
          // OnReading has already sent the SlsMissing workflow error before yielding NoSls. Here
          // the collection is only logged and stopped, and no data is returned.
          case 0:
            CollectCuvetteData.Private.log.Error("Got reading with no SLS data, stopping");
            return CommonActions.stop<CalibrationTypes.CalibrationCollectionData, EventSourcedExtra<NoSnapshotExtra>>();
          case 1:
            // Collection is complete. The data built by BuildCollectionData becomes the result of
            // the whole collectReadings chain, and the loop ends.
            CollectCuvetteData.Private.DataMsgResult.CollectionDone collectionDone = (CollectCuvetteData.Private.DataMsgResult.CollectionDone) res;
            CalibrationTypes.CalibrationCollectionData data = collectionDone._data;
            CollectCuvetteData.Private.log.Info(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, CalibrationTypes.CalibrationCollectionData>("Collection done, data = %P()", new object[1]
            {
              data
            }, null)));
            return WAkka.EventSourced.actor.Return<CalibrationTypes.CalibrationCollectionData, EventSourcedExtra<NoSnapshotExtra>>(data);
          // The reading raised progress to a new percentage below 100, so the reading is kept and
          // the new progress is carried into the next round.
          case 2:
            CollectCuvetteData.Private.DataMsgResult.NewReading newReading = (CollectCuvetteData.Private.DataMsgResult.NewReading) res;
            CollectCuvetteData.Private.CalData reading = newReading._reading;
            int progress = newReading._progress;
            CollectCuvetteData.Private.log.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, int>("Got new reading, progress = %P()", new object[1]
            {
              progress
            }, null)));
            // Cons puts the newest reading at the head, so the list is newest first.
            // BuildCollectionData reverses it before filling the arrays.
            return CollectCuvetteData.collectReadings<T>(this.progressRecv, this.parameters, this.ctx, this.start, progress, FSharpList<CollectCuvetteData.Private.CalData>.Cons(reading, this.readings));
          // NothingNew: the reading did not raise progress. The loop continues with the unchanged
          // progress and list, and that reading is not kept.
          default:
            return CollectCuvetteData.collectReadings<T>(this.progressRecv, this.parameters, this.ctx, this.start, this.progress, this.readings);
        }
      }
    }

    /// <summary>
    /// Runs after the SlsMissing error is sent during the loop. It yields the shared NoSls value,
    /// which OnDataMsgResult turns into a stop.
    /// </summary>
    [Serializable]
    internal sealed class ReturnNoSls : FSharpFunc<Unit, CommonActions.ActionBase<CollectCuvetteData.Private.DataMsgResult, SimpleExtra>>
    {
      internal static readonly CollectCuvetteData.ReturnNoSls Instance = new CollectCuvetteData.ReturnNoSls();

      [DebuggerNonUserCode]
      internal ReturnNoSls()
      {
      }

      public override CommonActions.ActionBase<CollectCuvetteData.Private.DataMsgResult, SimpleExtra> Invoke(
        Unit unitVar)
      {
        // NoSls is a singleton, so no allocation happens here.
        return WAkka.Simple.actor.Return<CollectCuvetteData.Private.DataMsgResult, SimpleExtra>(CollectCuvetteData.Private.DataMsgResult.NoSls);
      }
    }

    /// <summary>
    /// Runs after a progress message is sent. It yields NewReading with the progress and reading
    /// captured when this object was built.
    /// </summary>
    [Serializable]
    internal sealed class ReturnNewReading : FSharpFunc<Unit, CommonActions.ActionBase<CollectCuvetteData.Private.DataMsgResult, SimpleExtra>>
    {
      public int newProgress;
      public CollectCuvetteData.Private.CalData reading;

      [DebuggerNonUserCode]
      internal ReturnNewReading(int newProgress, CollectCuvetteData.Private.CalData reading)
      {
        this.newProgress = newProgress;
        this.reading = reading;
      }

      public override CommonActions.ActionBase<CollectCuvetteData.Private.DataMsgResult, SimpleExtra> Invoke(
        Unit unitVar)
      {
        return WAkka.Simple.actor.Return<CollectCuvetteData.Private.DataMsgResult, SimpleExtra>(CollectCuvetteData.Private.DataMsgResult.NewNewReading(this.newProgress, this.reading));
      }
    }

    /// <summary>
    /// Final step of BuildCollectionData. ls and lm are the same array instances that StoreReading
    /// writes into, so this step must run only after the For loop has filled them. It wraps them in
    /// CalibrationCollectionData without copying.
    /// </summary>
    [Serializable]
    internal sealed class ReturnCollectionDone : FSharpFunc<Unit, CommonActions.ActionBase<CollectCuvetteData.Private.DataMsgResult, SimpleExtra>>
    {
      public double[] ls;
      public double[] lm;

      [DebuggerNonUserCode]
      internal ReturnCollectionDone(double[] ls, double[] lm)
      {
        this.ls = ls;
        this.lm = lm;
      }

      public override CommonActions.ActionBase<CollectCuvetteData.Private.DataMsgResult, SimpleExtra> Invoke(
        Unit unitVar)
      {
        return WAkka.Simple.actor.Return<CollectCuvetteData.Private.DataMsgResult, SimpleExtra>(CollectCuvetteData.Private.DataMsgResult.NewCollectionDone(new CalibrationTypes.CalibrationCollectionData(this.ls, this.lm)));
      }
    }

    /// <summary>
    /// Body of BuildCollectionData's For loop. It writes one reading's SLS intensity into ls and
    /// its laser-monitor value into lm at that reading's index. The reading's time is not stored
    /// anywhere in the result.
    /// </summary>
    [Serializable]
    internal sealed class StoreReading : FSharpFunc<Tuple<int, CollectCuvetteData.Private.CalData>, CommonActions.ActionBase<Unit, SimpleExtra>>
    {
      public double[] ls;
      public double[] lm;

      [DebuggerNonUserCode]
      internal StoreReading(double[] ls, double[] lm)
      {
        this.ls = ls;
        this.lm = lm;
      }

      public override CommonActions.ActionBase<Unit, SimpleExtra> Invoke(Tuple<int, CollectCuvetteData.Private.CalData> indexed)
      {
        CollectCuvetteData.Private.CalData reading = indexed.Item2;
        int index = indexed.Item1;
        // The index comes from SeqModule.Indexed over a list of the same length as both arrays, so
        // it always lies in 0 to Length-1.
        this.ls[index] = reading._intensity;
        this.lm[index] = reading._laserMonitor;
        return WAkka.Simple.actor.Zero<SimpleExtra>();
      }
    }

    /// <summary>
    /// Builds the finished data once progress reaches 100, from the readings kept so far plus the
    /// reading that reached 100. Because the final reading is always added, the arrays have at
    /// least one entry.
    /// </summary>
    [Serializable]
    internal sealed class BuildCollectionData : FSharpFunc<Unit, CommonActions.ActionBase<CollectCuvetteData.Private.DataMsgResult, SimpleExtra>>
    {
      public FSharpList<CollectCuvetteData.Private.CalData> readings;
      public CollectCuvetteData.Private.CalData reading;

      [DebuggerNonUserCode]
      internal BuildCollectionData(FSharpList<CollectCuvetteData.Private.CalData> readings, CollectCuvetteData.Private.CalData reading)
      {
        this.readings = readings;
        this.reading = reading;
      }

      public override CommonActions.ActionBase<CollectCuvetteData.Private.DataMsgResult, SimpleExtra> Invoke(
        Unit unitVar)
      {
        FSharpList<CollectCuvetteData.Private.CalData> list = FSharpList<CollectCuvetteData.Private.CalData>.Cons(this.reading, this.readings);
        // Kept readings carry strictly increasing progress values between 1 and 99, so there are
        // at most 99 of them. With the final reading, the arrays hold at most 100 entries.
        double[] ls = ArrayModule.ZeroCreate<double>(list.Length);
        double[] lm = ArrayModule.ZeroCreate<double>(list.Length);
        // Reversing restores arrival order before indexing. Example: kept r1, r2, r3 and final f
        // give list [f; r3; r2; r1]; reversed and indexed this is (0,r1), (1,r2), (2,r3), (3,f),
        // so ls holds the intensities of r1, r2, r3, f. The For loop runs first, then
        // ReturnCollectionDone yields the filled arrays.
        return CommonActions.bindBase<Unit, CollectCuvetteData.Private.DataMsgResult, SimpleExtra>(new CollectCuvetteData.ReturnCollectionDone(ls, lm), WAkka.Simple.actor.For<Tuple<int, CollectCuvetteData.Private.CalData>>(SeqModule.Indexed<CollectCuvetteData.Private.CalData>(SeqModule.Reverse<CollectCuvetteData.Private.CalData>((IEnumerable<CollectCuvetteData.Private.CalData>) list)), new CollectCuvetteData.StoreReading(ls, lm)));
      }
    }

    /// <summary>
    /// Classifies one received reading against the loop state as missing SLS, a progress step,
    /// completion or nothing new. Before yielding its DataMsgResult, it sends the matching error or
    /// progress message.
    /// </summary>
    [Serializable]
    internal sealed class OnReading<T> : FSharpFunc<FSharpOption<Tuple<DlsReading, SlsReading>>, CommonActions.ActionBase<CollectCuvetteData.Private.DataMsgResult, SimpleExtra>>
    {
      public IActorRef<CuvetteCalibrationTypes.CalibrationMsg> progressRecv;
      public CuvetteCalibrationTypes.CalibrationParameters parameters;
      public WorkflowTypes.Context<T> ctx;
      public double start;
      public int progress;
      public FSharpList<CollectCuvetteData.Private.CalData> readings;

      [DebuggerNonUserCode]
      internal OnReading(
        IActorRef<CuvetteCalibrationTypes.CalibrationMsg> progressRecv,
        CuvetteCalibrationTypes.CalibrationParameters parameters,
        WorkflowTypes.Context<T> ctx,
        double start,
        int progress,
        FSharpList<CollectCuvetteData.Private.CalData> readings)
      {
        this.progressRecv = progressRecv;
        this.parameters = parameters;
        this.ctx = ctx;
        this.start = start;
        this.progress = progress;
        this.readings = readings;
      }

      public override CommonActions.ActionBase<CollectCuvetteData.Private.DataMsgResult, SimpleExtra> Invoke(
        FSharpOption<Tuple<DlsReading, SlsReading>> pair)
      {
        WorkflowTypes.WorkflowErrorType errorType;
        // None means a DLS reading without SLS data. The SlsMissing error goes to
        // ctx.terminatedRecv first, and NoSls is yielded only after that send.
        if (pair == null)
        {
          CollectCuvetteData.ReturnNoSls returnNoSls = CollectCuvetteData.ReturnNoSls.Instance;
          errorType = WorkflowTypes.WorkflowErrorType.SlsMissing;
          return CommonActions.bindBase<Unit, CollectCuvetteData.Private.DataMsgResult, SimpleExtra>(returnNoSls, CommonActions.send<WorkflowTypes.WorkflowTerminatedEvent<T>, SimpleExtra>(this.ctx.terminatedRecv, WorkflowTypes.WorkflowTerminatedEvent<T>.NewWorkflowError(errorType)));
        }
        Tuple<DlsReading, SlsReading> tuple = pair.Value;
        SlsReading slsReading = tuple.Item2;
        DlsReading dlsReading = tuple.Item1;
        // Elapsed time is measured from the first slice's DLS time and is compared against
        // parameters.collectTime.
        double elapsed = dlsReading.time - this.start;
        // Percentage of the collection time used, truncated toward zero by the int cast; the
        // trailing * 1 leaves it unchanged. Example: start 10, collectTime 60, reading at 40.9
        // gives elapsed 30.9, 30.9 / 60 * 100 = 51.5, so progress is 51.
        int newProgress = (int) (elapsed / this.parameters.collectTime * 100.0) * 1;
        // The DLS reading supplies the time. The SLS reading supplies the intensity and
        // laser-monitor values.
        CollectCuvetteData.Private.CalData reading = new CollectCuvetteData.Private.CalData(dlsReading.time, slsReading.slsIntensity, slsReading.laserMonitor);
        // A reading is kept only when it raises the integer progress and stays below 100, so at
        // most one reading per percentage point is stored. Example: with progress 51, a reading at
        // 51.9 percent truncates to 51 again and ends as NothingNew.
        if (newProgress < 100 && newProgress > this.progress)
          return CommonActions.bindBase<Unit, CollectCuvetteData.Private.DataMsgResult, SimpleExtra>(new CollectCuvetteData.ReturnNewReading(newProgress, reading), CommonActions.send<CuvetteCalibrationTypes.CalibrationMsg, SimpleExtra>(this.progressRecv, CuvetteCalibrationTypes.CalibrationMsg.NewProgress(newProgress)));
        // At 100 or above, the message always reports exactly 100, even when a reading overshoots
        // to say 104. BuildCollectionData then ends collection with this reading appended.
        // Otherwise the reading is dropped as NothingNew, including one stamped before start,
        // whose progress is zero or negative.
        return newProgress >= 100 ? CommonActions.bindBase<Unit, CollectCuvetteData.Private.DataMsgResult, SimpleExtra>(new CollectCuvetteData.BuildCollectionData(this.readings, reading), CommonActions.send<CuvetteCalibrationTypes.CalibrationMsg, SimpleExtra>(this.progressRecv, CuvetteCalibrationTypes.CalibrationMsg.NewProgress(100))) : WAkka.Simple.actor.Return<CollectCuvetteData.Private.DataMsgResult, SimpleExtra>(CollectCuvetteData.Private.DataMsgResult.NothingNew);
      }
    }

    /// <summary>
    /// Receives the first slice's time and starts the loop with progress 0 and an empty list. The
    /// first reading itself is never stored.
    /// </summary>
    [Serializable]
    internal sealed class StartCollection<T> : FSharpFunc<double, CommonActions.ActionBase<CalibrationTypes.CalibrationCollectionData, EventSourcedExtra<NoSnapshotExtra>>>
    {
      public WorkflowTypes.Context<T> ctx;
      public CuvetteCalibrationTypes.CalibrationParameters parameters;
      public IActorRef<CuvetteCalibrationTypes.CalibrationMsg> progressRecv;

      [DebuggerNonUserCode]
      internal StartCollection(
        WorkflowTypes.Context<T> ctx,
        CuvetteCalibrationTypes.CalibrationParameters parameters,
        IActorRef<CuvetteCalibrationTypes.CalibrationMsg> progressRecv)
      {
        this.ctx = ctx;
        this.parameters = parameters;
        this.progressRecv = progressRecv;
      }

      public override CommonActions.ActionBase<CalibrationTypes.CalibrationCollectionData, EventSourcedExtra<NoSnapshotExtra>> Invoke(
        double start)
      {
        // Progress 0 means the first reading that is kept must reach at least 1 percent.
        return CollectCuvetteData.collectReadings<T>(this.progressRecv, this.parameters, this.ctx, start, 0, FSharpList<CollectCuvetteData.Private.CalData>.Empty);
      }
    }

    /// <summary>
    /// Continuation after the first-reading result has passed through persistAction. An Error
    /// result logs and stops. An Ok result yields the first slice's time, which StartCollection
    /// then uses as start.
    /// </summary>
    [Serializable]
    internal sealed class OnFirstSlice<T> : FSharpFunc<FSharpResult<CollectCuvetteData.Private.FirstSliceEvent, string>, CommonActions.ActionBase<CalibrationTypes.CalibrationCollectionData, EventSourcedExtra<NoSnapshotExtra>>>
    {
      public WorkflowTypes.Context<T> ctx;
      public CuvetteCalibrationTypes.CalibrationParameters parameters;
      public IActorRef<CuvetteCalibrationTypes.CalibrationMsg> progressRecv;

      [DebuggerNonUserCode]
      internal OnFirstSlice(
        WorkflowTypes.Context<T> ctx,
        CuvetteCalibrationTypes.CalibrationParameters parameters,
        IActorRef<CuvetteCalibrationTypes.CalibrationMsg> progressRecv)
      {
        this.ctx = ctx;
        this.parameters = parameters;
        this.progressRecv = progressRecv;
      }

      public override CommonActions.ActionBase<CalibrationTypes.CalibrationCollectionData, EventSourcedExtra<NoSnapshotExtra>> Invoke(
        FSharpResult<CollectCuvetteData.Private.FirstSliceEvent, string> firstSliceRes)
      {
        // Built before the branch so that both outcomes share one bind with StartCollection.
        CollectCuvetteData.StartCollection<T> startCollection = new CollectCuvetteData.StartCollection<T>(this.ctx, this.parameters, this.progressRecv);
        CommonActions.ActionBase<double, EventSourcedExtra<NoSnapshotExtra>> actionBase;
        // An Error here comes from OnFirstReading's no-SLS path, which has already sent SlsMissing
        // to the workflow's terminated receiver.
        if (firstSliceRes.IsError)
        {
          CollectCuvetteData.Private.log.Error("Got first reading with no SLS data, stopping");
          actionBase = CommonActions.stop<double, EventSourcedExtra<NoSnapshotExtra>>();
        }
        else
        {
          CollectCuvetteData.Private.FirstSliceEvent firstSliceEvent = firstSliceRes.ResultValue;
          CollectCuvetteData.Private.log.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, double>("Got first slice at time %P()", new object[1]
          {
            firstSliceEvent._time
          }, null)));
          actionBase = WAkka.EventSourced.actor.Return<double, EventSourcedExtra<NoSnapshotExtra>>(firstSliceEvent._time);
        }
        // StartCollection receives the double yielded by actionBase as its start time.
        return CommonActions.bindBase<double, CalibrationTypes.CalibrationCollectionData, EventSourcedExtra<NoSnapshotExtra>>(startCollection, actionBase);
      }
    }

    /// <summary>
    /// Runs after the SlsMissing error is sent for the first reading. It yields an Error with a
    /// fixed message, and OnFirstSlice only checks IsError, not the message.
    /// </summary>
    [Serializable]
    internal sealed class ReturnNoSlsError : FSharpFunc<Unit, CommonActions.ActionBase<FSharpResult<CollectCuvetteData.Private.FirstSliceEvent, string>, SimpleExtra>>
    {
      internal static readonly CollectCuvetteData.ReturnNoSlsError Instance = new CollectCuvetteData.ReturnNoSlsError();

      [DebuggerNonUserCode]
      internal ReturnNoSlsError()
      {
      }

      public override CommonActions.ActionBase<FSharpResult<CollectCuvetteData.Private.FirstSliceEvent, string>, SimpleExtra> Invoke(
        Unit unitVar)
      {
        return WAkka.Simple.actor.Return<FSharpResult<CollectCuvetteData.Private.FirstSliceEvent, string>, SimpleExtra>(FSharpResult<CollectCuvetteData.Private.FirstSliceEvent, string>.NewError("no sls"));
      }
    }

    /// <summary>
    /// Runs after progress 0 is sent. It yields an Ok FirstSliceEvent holding the captured DLS
    /// reading's time.
    /// </summary>
    [Serializable]
    internal sealed class ReturnFirstSlice : FSharpFunc<Unit, CommonActions.ActionBase<FSharpResult<CollectCuvetteData.Private.FirstSliceEvent, string>, SimpleExtra>>
    {
      public DlsReading dls;

      [DebuggerNonUserCode]
      internal ReturnFirstSlice(DlsReading dls) => this.dls = dls;

      public override CommonActions.ActionBase<FSharpResult<CollectCuvetteData.Private.FirstSliceEvent, string>, SimpleExtra> Invoke(
        Unit unitVar)
      {
        return WAkka.Simple.actor.Return<FSharpResult<CollectCuvetteData.Private.FirstSliceEvent, string>, SimpleExtra>(FSharpResult<CollectCuvetteData.Private.FirstSliceEvent, string>.NewOk(new CollectCuvetteData.Private.FirstSliceEvent(this.dls.time)));
      }
    }

    /// <summary>
    /// Handles the first receive after subscribing. Missing SLS sends the SlsMissing workflow error
    /// and yields Error. Otherwise it reports progress 0 and yields the reading's time as Ok.
    /// </summary>
    [Serializable]
    internal sealed class OnFirstReading<T> : FSharpFunc<FSharpOption<Tuple<DlsReading, SlsReading>>, CommonActions.ActionBase<FSharpResult<CollectCuvetteData.Private.FirstSliceEvent, string>, SimpleExtra>>
    {
      public WorkflowTypes.Context<T> ctx;
      public IActorRef<CuvetteCalibrationTypes.CalibrationMsg> progressRecv;

      [DebuggerNonUserCode]
      internal OnFirstReading(WorkflowTypes.Context<T> ctx, IActorRef<CuvetteCalibrationTypes.CalibrationMsg> progressRecv)
      {
        this.ctx = ctx;
        this.progressRecv = progressRecv;
      }

      public override CommonActions.ActionBase<FSharpResult<CollectCuvetteData.Private.FirstSliceEvent, string>, SimpleExtra> Invoke(
        FSharpOption<Tuple<DlsReading, SlsReading>> pair)
      {
        WorkflowTypes.WorkflowErrorType errorType;
        if (pair == null)
        {
          CollectCuvetteData.ReturnNoSlsError returnNoSlsError = CollectCuvetteData.ReturnNoSlsError.Instance;
          errorType = WorkflowTypes.WorkflowErrorType.SlsMissing;
          return CommonActions.bindBase<Unit, FSharpResult<CollectCuvetteData.Private.FirstSliceEvent, string>, SimpleExtra>(returnNoSlsError, CommonActions.send<WorkflowTypes.WorkflowTerminatedEvent<T>, SimpleExtra>(this.ctx.terminatedRecv, WorkflowTypes.WorkflowTerminatedEvent<T>.NewWorkflowError(errorType)));
        }
        // The progress 0 message is sent before the result is produced. Only the DLS half of the
        // pair is needed, for its time.
        return CommonActions.bindBase<Unit, FSharpResult<CollectCuvetteData.Private.FirstSliceEvent, string>, SimpleExtra>(new CollectCuvetteData.ReturnFirstSlice(pair.Value.Item1), CommonActions.send<CuvetteCalibrationTypes.CalibrationMsg, SimpleExtra>(this.progressRecv, CuvetteCalibrationTypes.CalibrationMsg.NewProgress(0)));
      }
    }

    /// <summary>
    /// Waits for the first reading after subscribing. The receive and OnFirstReading form one
    /// SimpleExtra action passed through persistAction, and OnFirstSlice continues from its Result.
    /// </summary>
    [Serializable]
    internal sealed class AwaitFirstSlice<T> : FSharpFunc<Unit, CommonActions.ActionBase<CalibrationTypes.CalibrationCollectionData, EventSourcedExtra<NoSnapshotExtra>>>
    {
      public WorkflowTypes.Context<T> ctx;
      public CuvetteCalibrationTypes.CalibrationParameters parameters;
      public IActorRef<CuvetteCalibrationTypes.CalibrationMsg> progressRecv;

      [DebuggerNonUserCode]
      internal AwaitFirstSlice(WorkflowTypes.Context<T> ctx, CuvetteCalibrationTypes.CalibrationParameters parameters, IActorRef<CuvetteCalibrationTypes.CalibrationMsg> progressRecv)
      {
        this.ctx = ctx;
        this.parameters = parameters;
        this.progressRecv = progressRecv;
      }

      public override CommonActions.ActionBase<CalibrationTypes.CalibrationCollectionData, EventSourcedExtra<NoSnapshotExtra>> Invoke(
        Unit unitVar)
      {
        return CommonActions.bindBase<FSharpResult<CollectCuvetteData.Private.FirstSliceEvent, string>, CalibrationTypes.CalibrationCollectionData, EventSourcedExtra<NoSnapshotExtra>>(new CollectCuvetteData.OnFirstSlice<T>(this.ctx, this.parameters, this.progressRecv), WorkflowTypes.persistAction<T, FSharpResult<CollectCuvetteData.Private.FirstSliceEvent, string>>(this.ctx, CommonActions.bindBase<FSharpOption<Tuple<DlsReading, SlsReading>>, FSharpResult<CollectCuvetteData.Private.FirstSliceEvent, string>, SimpleExtra>(new CollectCuvetteData.OnFirstReading<T>(this.ctx, this.progressRecv), CollectCuvetteData.receiveSlsReading(null))));
      }
    }

    /// <summary>
    /// First step once the actor reference is known: logs the start and subscribes before any
    /// reading is awaited.
    /// </summary>
    [Serializable]
    internal sealed class SubscribeReadings<T> : FSharpFunc<IActorRef<object>, CommonActions.ActionBase<CalibrationTypes.CalibrationCollectionData, EventSourcedExtra<NoSnapshotExtra>>>
    {
      public WorkflowTypes.Context<T> ctx;
      public CuvetteCalibrationTypes.CalibrationParameters parameters;
      public IActorRef<CuvetteCalibrationTypes.CalibrationMsg> progressRecv;

      [DebuggerNonUserCode]
      internal SubscribeReadings(WorkflowTypes.Context<T> ctx, CuvetteCalibrationTypes.CalibrationParameters parameters, IActorRef<CuvetteCalibrationTypes.CalibrationMsg> progressRecv)
      {
        this.ctx = ctx;
        this.parameters = parameters;
        this.progressRecv = progressRecv;
      }

      public override CommonActions.ActionBase<CalibrationTypes.CalibrationCollectionData, EventSourcedExtra<NoSnapshotExtra>> Invoke(
        IActorRef<object> self)
      {
        CollectCuvetteData.Private.log.Info("Starting cuvette calibration data collection");
        // Subscribe goes to parameters.readingPublisher with the actor's own reference retyped to
        // accept Reading, so readings can reach this actor's mailbox for receiveSlsReading. The
        // send comes before AwaitFirstSlice, which is bound after it.
        return CommonActions.bindBase<Unit, CalibrationTypes.CalibrationCollectionData, EventSourcedExtra<NoSnapshotExtra>>(new CollectCuvetteData.AwaitFirstSlice<T>(this.ctx, this.parameters, this.progressRecv), CommonActions.send<PubSub.Subscribe<Reading>, EventSourcedExtra<NoSnapshotExtra>>(this.parameters.readingPublisher, PubSub.Subscribe<Reading>.NewSubscribe(self.Retype<Reading>())));
      }
    }

    /// <summary>
    /// Shared logger and the data types passed between the steps above.
    /// </summary>
    [AutoOpen]
    [CompilationMapping(SourceConstructFlags.Module)]
    internal static class Private
    {
      /// <summary>
      /// One logger for the class, created once at type initialisation and read through log by the
      /// steps.
      /// </summary>
      private static readonly Logger logger = LogManager.GetCurrentClassLogger();

      [CompilationMapping(SourceConstructFlags.Value)]
      internal static Logger log
      {
        get
        {
          return logger;
        }
      }

      /// <summary>
      /// Result of the first-reading step: the DLS time of the first slice. Equality, hashing and
      /// ordering all use only that time.
      /// </summary>
      [Serializable]
      [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
      internal sealed class FirstSliceEvent : IEquatable<CollectCuvetteData.Private.FirstSliceEvent>, IStructuralEquatable, IComparable<CollectCuvetteData.Private.FirstSliceEvent>, IComparable, IStructuralComparable
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _time;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        internal double time => this._time;

        internal FirstSliceEvent(double time) => this._time = time;

        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CollectCuvetteData.Private.FirstSliceEvent, string>>(new PrintfFormat<FSharpFunc<CollectCuvetteData.Private.FirstSliceEvent, string>, Unit, string, string, CollectCuvetteData.Private.FirstSliceEvent>("%+A")).Invoke(this);

        /// <summary>
        /// Orders by time, ascending. A null value sorts before a non-null one.
        /// </summary>
        public int CompareTo(CollectCuvetteData.Private.FirstSliceEvent obj)
        {
          if (this == null)
            return obj == null ? 0 : -1;
          if (obj == null)
            return 1;
          IComparer genericComparer = LanguagePrimitives.GenericComparer;
          double num1 = this._time;
          double time = obj._time;
          if (num1 < time)
            return -1;
          if (num1 > time)
            return 1;
          if (num1 == time)
            return 0;
          // Reached only when a time is NaN, since then <, > and == are all false. The generic
          // comparer decides the order.
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, num1, time);
        }

        public int CompareTo(object obj) => this.CompareTo((CollectCuvetteData.Private.FirstSliceEvent) obj);

        /// <summary>
        /// Same ordering as CompareTo above, except that a NaN time is decided by the supplied
        /// comparer.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
          CollectCuvetteData.Private.FirstSliceEvent other = (CollectCuvetteData.Private.FirstSliceEvent) obj;
          if (this == null)
            return other == null ? 0 : -1;
          if (other != null)
          {
            double num1 = this._time;
            double time = other._time;
            if (num1 < time)
              return -1;
            if (num1 > time)
              return 1;
            return num1 == time ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num1, time);
          }
          return 1;
        }

        /// <summary>
        /// With one field the seed num is 0, so the hash is the fixed offset -1640531527 plus the
        /// time's hash under comp.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
          if (this == null)
            return 0;
          int num = 0;
          return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._time) + ((num << 6) + (num >> 2)));
        }

        public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Uses ==, so two events whose times are both NaN are unequal here, unlike in
        /// Equals(FirstSliceEvent) below.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
          if (this == null)
            return obj == null;
          CollectCuvetteData.Private.FirstSliceEvent firstSliceEvent = obj as CollectCuvetteData.Private.FirstSliceEvent;
          return firstSliceEvent != null && this._time == firstSliceEvent._time;
        }

        /// <summary>
        /// Treats two NaN times as equal, because time != time is true only for NaN. Otherwise it
        /// uses plain ==.
        /// </summary>
        public bool Equals(CollectCuvetteData.Private.FirstSliceEvent obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              double time = this._time;
              double num = obj._time;
              return time == num || (time != time && num != num);
            }
            return false;
          }
          return obj == null;
        }

        public override bool Equals(object obj) => !(obj is CollectCuvetteData.Private.FirstSliceEvent firstSliceEvent) ? false : this.Equals(firstSliceEvent);
      }

      /// <summary>
      /// One kept sample: DLS time, SLS intensity and laser-monitor value. Only intensity and
      /// laserMonitor reach the final arrays.
      /// </summary>
      [Serializable]
      [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
      internal sealed class CalData : IEquatable<CollectCuvetteData.Private.CalData>, IStructuralEquatable, IComparable<CollectCuvetteData.Private.CalData>, IComparable, IStructuralComparable
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _time;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _intensity;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _laserMonitor;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        internal double time => this._time;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        internal double intensity => this._intensity;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        internal double laserMonitor => this._laserMonitor;

        internal CalData(double time, double intensity, double laserMonitor)
        {
          this._time = time;
          this._intensity = intensity;
          this._laserMonitor = laserMonitor;
        }

        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CollectCuvetteData.Private.CalData, string>>(new PrintfFormat<FSharpFunc<CollectCuvetteData.Private.CalData, string>, Unit, string, string, CollectCuvetteData.Private.CalData>("%+A")).Invoke(this);

        /// <summary>
        /// Three-way double comparison. The last line is reached only when x or y is NaN, and then
        /// comp decides.
        /// </summary>
        private static int compareDouble(IComparer comp, double x, double y)
        {
          if (x < y)
            return -1;
          if (x > y)
            return 1;
          if (x == y)
            return 0;
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
        }

        /// <summary>
        /// Lexicographic order: time first, then intensity, then laser monitor. A later field
        /// matters only when the earlier ones compare equal.
        /// </summary>
        private static int compareFields(IComparer comp, CollectCuvetteData.Private.CalData x, CollectCuvetteData.Private.CalData y)
        {
          int result = compareDouble(comp, x._time, y._time);
          if (result != 0)
            return result;
          result = compareDouble(comp, x._intensity, y._intensity);
          if (result != 0)
            return result;
          return compareDouble(comp, x._laserMonitor, y._laserMonitor);
        }

        /// <summary>
        /// A non-null record sorts after null, and the generic comparer settles NaN fields.
        /// </summary>
        public int CompareTo(CollectCuvetteData.Private.CalData obj) => this != null ? (obj != null ? compareFields(LanguagePrimitives.GenericComparer, this, obj) : 1) : (obj == null ? 0 : -1);

        public int CompareTo(object obj) => this.CompareTo((CollectCuvetteData.Private.CalData) obj);

        public int CompareTo(object obj, IComparer comp) => this != null ? ((CollectCuvetteData.Private.CalData) obj != null ? compareFields(comp, this, (CollectCuvetteData.Private.CalData) obj) : 1) : ((CollectCuvetteData.Private.CalData) obj == null ? 0 : -1);

        /// <summary>
        /// Fields are folded in reverse order, laser monitor first and time last. Each step adds
        /// the field hash, the running value shifted left 6 and right 2, and a fixed offset.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
          if (this == null)
            return 0;
          int num = 0;
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._laserMonitor) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._intensity) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._time) + ((num << 6) + (num >> 2)));
          return num;
        }

        public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Plain == on each field, so any NaN field makes two records unequal through this
        /// overload.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
          if (this == null)
            return obj == null;
          CollectCuvetteData.Private.CalData calData = obj as CollectCuvetteData.Private.CalData;
          return calData != null && this._time == calData._time && this._intensity == calData._intensity && this._laserMonitor == calData._laserMonitor;
        }

        /// <summary>
        /// Compares field by field in time, intensity, laser-monitor order, treating a pair of NaNs
        /// as equal and stopping at the first mismatch.
        /// </summary>
        public bool Equals(CollectCuvetteData.Private.CalData obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              double time = this._time;
              double num1 = obj._time;
              if (time == num1 || (time != time && num1 != num1))
              {
                double intensity = this._intensity;
                double num2 = obj._intensity;
                if (intensity == num2 || (intensity != intensity && num2 != num2))
                {
                  double laserMonitor = this._laserMonitor;
                  double num3 = obj._laserMonitor;
                  return laserMonitor == num3 || (laserMonitor != laserMonitor && num3 != num3);
                }
                return false;
              }
              return false;
            }
            return false;
          }
          return obj == null;
        }

        public override bool Equals(object obj) => !(obj is CollectCuvetteData.Private.CalData calData) ? false : this.Equals(calData);
      }

      /// <summary>
      /// Outcome of one reading in the collection loop, as a tagged union. NoSls and NothingNew
      /// carry nothing, CollectionDone carries the finished data, and NewReading carries the new
      /// progress and the kept reading.
      /// </summary>
      [Serializable]
      [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
      internal class DataMsgResult : IEquatable<CollectCuvetteData.Private.DataMsgResult>, IStructuralEquatable, IComparable<CollectCuvetteData.Private.DataMsgResult>, IComparable, IStructuralComparable
      {
        /// <summary>
        /// These tag values match the cases OnDataMsgResult switches on.
        /// </summary>
        public static class Tags { public const int NoSls = 0; public const int CollectionDone = 1; public const int NewReading = 2; public const int NothingNew = 3; }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;
        /// <summary>
        /// The two field-less cases are singletons, so NoSls and NothingNew always return these
        /// same instances.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly CollectCuvetteData.Private.DataMsgResult _unique_NoSls = new CollectCuvetteData.Private.DataMsgResult(0);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly CollectCuvetteData.Private.DataMsgResult _unique_NothingNew = new CollectCuvetteData.Private.DataMsgResult(3);

        [DebuggerNonUserCode]
        internal DataMsgResult(int _tag) => this._tag = _tag;

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        internal static CollectCuvetteData.Private.DataMsgResult NoSls => CollectCuvetteData.Private.DataMsgResult._unique_NoSls;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        internal bool IsNoSls => this.Tag == 0;

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        internal static CollectCuvetteData.Private.DataMsgResult NewCollectionDone(CalibrationTypes.CalibrationCollectionData _data) => new CollectCuvetteData.Private.DataMsgResult.CollectionDone(_data);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        internal bool IsCollectionDone => this.Tag == 1;

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        internal static CollectCuvetteData.Private.DataMsgResult NewNewReading(
          int _progress,
          CollectCuvetteData.Private.CalData _reading)
        {
          return new CollectCuvetteData.Private.DataMsgResult.NewReading(_progress, _reading);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        internal bool IsNewReading => this.Tag == 2;

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        internal static CollectCuvetteData.Private.DataMsgResult NothingNew => CollectCuvetteData.Private.DataMsgResult._unique_NothingNew;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsNothingNew => this.Tag == 3;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        internal int Tag => this._tag;

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CollectCuvetteData.Private.DataMsgResult, string>>(new PrintfFormat<FSharpFunc<CollectCuvetteData.Private.DataMsgResult, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

        public override string ToString() => TORRETO.DynamoCore.Collection.Printing.show(this);

        /// <summary>
        /// Different cases order by tag: NoSls &lt; CollectionDone &lt; NewReading &lt; NothingNew.
        /// Matching cases compare their fields, and the field-less cases compare as 0.
        /// </summary>
        public int CompareTo(CollectCuvetteData.Private.DataMsgResult obj)
        {
          if (this == null)
            return obj == null ? 0 : -1;
          if (obj == null)
            return 1;
          int tag1 = this._tag;
          int tag2 = obj._tag;
          if (tag1 != tag2)
            return tag1 - tag2;
          switch (this.Tag)
          {
            case 1:
              CollectCuvetteData.Private.DataMsgResult.CollectionDone collectionDone = (CollectCuvetteData.Private.DataMsgResult.CollectionDone) this;
              CollectCuvetteData.Private.DataMsgResult.CollectionDone other1 = (CollectCuvetteData.Private.DataMsgResult.CollectionDone) obj;
              IComparer genericComparer1 = LanguagePrimitives.GenericComparer;
              CalibrationTypes.CalibrationCollectionData data1 = collectionDone._data;
              CalibrationTypes.CalibrationCollectionData data2 = other1._data;
              return data1.CompareTo((object) data2, genericComparer1);
            case 2:
              CollectCuvetteData.Private.DataMsgResult.NewReading newReading = (CollectCuvetteData.Private.DataMsgResult.NewReading) this;
              CollectCuvetteData.Private.DataMsgResult.NewReading other2 = (CollectCuvetteData.Private.DataMsgResult.NewReading) obj;
              int num1;
              int num2 = newReading._progress;
              int num3 = other2._progress;
              // Sign of the progress difference without subtraction: 1, 0 or -1. Example: 40
              // against 55 gives 0 - 1 = -1. The reading only breaks ties.
              num1 = (num2 > num3 ? 1 : 0) - (num2 < num3 ? 1 : 0);
              if (num1 != 0)
                return num1;
              IComparer genericComparer2 = LanguagePrimitives.GenericComparer;
              CollectCuvetteData.Private.CalData reading1 = newReading._reading;
              CollectCuvetteData.Private.CalData reading2 = other2._reading;
              return reading1.CompareTo((object) reading2, genericComparer2);
            default:
              return 0;
          }
        }

        public int CompareTo(object obj) => this.CompareTo((CollectCuvetteData.Private.DataMsgResult) obj);

        /// <summary>
        /// Same as the CompareTo above, but passes comp down to the field comparisons.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
          CollectCuvetteData.Private.DataMsgResult other = (CollectCuvetteData.Private.DataMsgResult) obj;
          if (this == null)
            return other == null ? 0 : -1;
          if (other == null)
            return 1;
          int tag1 = this._tag;
          int tag2 = other._tag;
          if (tag1 != tag2)
            return tag1 - tag2;
          switch (this.Tag)
          {
            case 1:
              CollectCuvetteData.Private.DataMsgResult.CollectionDone collectionDone = (CollectCuvetteData.Private.DataMsgResult.CollectionDone) this;
              CollectCuvetteData.Private.DataMsgResult.CollectionDone other1 = (CollectCuvetteData.Private.DataMsgResult.CollectionDone) other;
              CalibrationTypes.CalibrationCollectionData data1 = collectionDone._data;
              CalibrationTypes.CalibrationCollectionData data2 = other1._data;
              return data1.CompareTo((object) data2, comp);
            case 2:
              CollectCuvetteData.Private.DataMsgResult.NewReading newReading = (CollectCuvetteData.Private.DataMsgResult.NewReading) this;
              CollectCuvetteData.Private.DataMsgResult.NewReading other2 = (CollectCuvetteData.Private.DataMsgResult.NewReading) other;
              int num1;
              int num2 = newReading._progress;
              int num3 = other2._progress;
              num1 = (num2 > num3 ? 1 : 0) - (num2 < num3 ? 1 : 0);
              if (num1 != 0)
                return num1;
              CollectCuvetteData.Private.CalData reading1 = newReading._reading;
              CollectCuvetteData.Private.CalData reading2 = other2._reading;
              return reading1.CompareTo((object) reading2, comp);
            default:
              return 0;
          }
        }

        /// <summary>
        /// Field-less cases hash to their tag, 0 or 3. CollectionDone mixes the data's structural
        /// hash with seed 1. NewReading mixes the reading's hash with seed 2, then adds the
        /// progress.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
          if (this == null)
            return 0;
          int tag = this.Tag;
          switch (tag)
          {
            case 1:
              CollectCuvetteData.Private.DataMsgResult.CollectionDone collectionDone = (CollectCuvetteData.Private.DataMsgResult.CollectionDone) this;
              int num2 = 1;
              return -1640531527 + (((IStructuralEquatable) collectionDone._data).GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
            case 2:
              CollectCuvetteData.Private.DataMsgResult.NewReading newReading = (CollectCuvetteData.Private.DataMsgResult.NewReading) this;
              int num3 = 2;
              int num4 = -1640531527 + (newReading._reading.GetHashCode(comp) + ((num3 << 6) + (num3 >> 2)));
              int num5 = newReading._progress;
              int num6 = num5 + ((num4 << 6) + (num4 >> 2));
              return -1640531527 + num6;
            default:
              return tag;
          }
        }

        public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// The cases must match first, then fields are compared with comp. A NoSls or NothingNew
        /// value equals any value of the same case.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
          if (this == null)
            return obj == null;
          CollectCuvetteData.Private.DataMsgResult dataMsgResult = obj as CollectCuvetteData.Private.DataMsgResult;
          if (dataMsgResult == null)
            return false;
          int tag1 = this._tag;
          int tag2 = dataMsgResult._tag;
          if (tag1 != tag2)
            return false;
          switch (this.Tag)
          {
            case 1:
              CollectCuvetteData.Private.DataMsgResult.CollectionDone collectionDone = (CollectCuvetteData.Private.DataMsgResult.CollectionDone) this;
              CollectCuvetteData.Private.DataMsgResult.CollectionDone other1 = (CollectCuvetteData.Private.DataMsgResult.CollectionDone) dataMsgResult;
              CalibrationTypes.CalibrationCollectionData data1 = collectionDone._data;
              CalibrationTypes.CalibrationCollectionData data2 = other1._data;
              return data1.Equals((object) data2, comp);
            case 2:
              CollectCuvetteData.Private.DataMsgResult.NewReading newReading = (CollectCuvetteData.Private.DataMsgResult.NewReading) this;
              CollectCuvetteData.Private.DataMsgResult.NewReading other2 = (CollectCuvetteData.Private.DataMsgResult.NewReading) dataMsgResult;
              if (newReading._progress != other2._progress)
                return false;
              CollectCuvetteData.Private.CalData reading1 = newReading._reading;
              CollectCuvetteData.Private.CalData reading2 = other2._reading;
              return reading1.Equals((object) reading2, comp);
            default:
              return true;
          }
        }

        /// <summary>
        /// Like the overload above but uses the fields' own Equals, so for NewReading two NaN
        /// fields in the readings count as equal.
        /// </summary>
        public bool Equals(CollectCuvetteData.Private.DataMsgResult obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              int tag1 = this._tag;
              int tag2 = obj._tag;
              if (tag1 == tag2)
              {
                switch (this.Tag)
                {
                  case 1:
                    return ((CollectCuvetteData.Private.DataMsgResult.CollectionDone) this)._data.Equals(((CollectCuvetteData.Private.DataMsgResult.CollectionDone) obj)._data);
                  case 2:
                    CollectCuvetteData.Private.DataMsgResult.NewReading newReading = (CollectCuvetteData.Private.DataMsgResult.NewReading) this;
                    CollectCuvetteData.Private.DataMsgResult.NewReading other = (CollectCuvetteData.Private.DataMsgResult.NewReading) obj;
                    return newReading._progress == other._progress && newReading._reading.Equals(other._reading);
                  default:
                    return true;
                }
              }
              else
                return false;
            }
            return false;
          }
          return obj == null;
        }

        public override bool Equals(object obj) => !(obj is CollectCuvetteData.Private.DataMsgResult dataMsgResult) ? false : this.Equals(dataMsgResult);

        /// <summary>
        /// Case 1 payload, built through NewCollectionDone with tag 1.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof (CollectCuvetteData.Private.DataMsgResult.CollectionDoneProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [SpecialName]
        internal class CollectionDone : CollectCuvetteData.Private.DataMsgResult
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal readonly CalibrationTypes.CalibrationCollectionData _data;

          [DebuggerNonUserCode]
          internal CollectionDone(CalibrationTypes.CalibrationCollectionData _data)
            : base(1)
          {
            this._data = _data;
          }

          [DebuggerNonUserCode]
          [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
          internal CalibrationTypes.CalibrationCollectionData data => this._data;
        }

        /// <summary>
        /// Case 2 payload. progress is the integer percentage from OnReading, between 1 and 99 when
        /// built there, and reading is the sample it kept.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof (CollectCuvetteData.Private.DataMsgResult.NewReadingProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [SpecialName]
        internal class NewReading : CollectCuvetteData.Private.DataMsgResult
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal readonly int _progress;
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal readonly CollectCuvetteData.Private.CalData _reading;

          [DebuggerNonUserCode]
          internal NewReading(int _progress, CollectCuvetteData.Private.CalData _reading)
            : base(2)
          {
            this._progress = _progress;
            this._reading = _reading;
          }

          [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
          [DebuggerNonUserCode]
          internal int progress => this._progress;

          [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
          [DebuggerNonUserCode]
          internal CollectCuvetteData.Private.CalData reading => this._reading;
        }

        /// <summary>
        /// Debugger views that expose the case fields, referenced by the DebuggerTypeProxy
        /// attributes on CollectionDone and NewReading.
        /// </summary>
        [SpecialName]
        internal class CollectionDoneProxy
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal CollectCuvetteData.Private.DataMsgResult.CollectionDone _obj;

          [DebuggerNonUserCode]
          public CollectionDoneProxy(CollectCuvetteData.Private.DataMsgResult.CollectionDone obj) => this._obj = obj;

          [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
          [DebuggerNonUserCode]
          public CalibrationTypes.CalibrationCollectionData data => this._obj._data;
        }

        [SpecialName]
        internal class NewReadingProxy
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal CollectCuvetteData.Private.DataMsgResult.NewReading _obj;

          [DebuggerNonUserCode]
          public NewReadingProxy(CollectCuvetteData.Private.DataMsgResult.NewReading obj) => this._obj = obj;

          [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
          [DebuggerNonUserCode]
          public int progress => this._obj._progress;

          [DebuggerNonUserCode]
          [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
          public CollectCuvetteData.Private.CalData reading => this._obj._reading;
        }
      }
    }
  }
}
