/*
 * Runs an instrument leak check as one event-sourced actor workflow and then turns the collected
 * result into a measurement. `program` chains a series of small function objects through
 * `bindBase`. Each object captures the receiver, the workflow actions and the parameters that
 * later steps need, and builds the next action when the previous one yields its value. The chain
 * runs in a fixed order: check the cuvette, read the pressurization settings, record a start time,
 * watch the door, pressurize, equilibrate, run the leak check, flush, and set the Load state. The
 * result is then published to `collectionDataRecv`. Progress for each timed phase goes to `recv`
 * as a percentage, and `Calculations` pulls the leak check result back out of the published
 * collection data.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Collection{
  /// <summary>
  /// Holds the leak check workflow. Each nested class holds one step of the chain and passes along
  /// only the captured values that the steps after it still read. The final result of `program` is
  /// Unit; the leak check outcome leaves the workflow only as a message to `collectionDataRecv`.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Module)]
  public static class LeakCheckProgram
  {
    /// <summary>
    /// One logger is shared by every step of the workflow, so all log lines from the chain appear
    /// under this class's name.
    /// </summary>
    private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
    /// <summary>
    /// Read-only accessor for the shared logger; every step below logs through `log` rather than
    /// through the field directly.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    internal static NLog.Logger log{
    get{
    return logger;
    }
    }
    /// <summary>
    /// Polls until the pressurization time has passed and yields `Success`, or yields `Failed` if a
    /// workflow termination event arrives first. Each call measures the elapsed time afresh. If
    /// time remains, it sends a progress message and waits up to 2 seconds for a termination event.
    /// On a timeout, `CheckPressurizationTerminated` calls this method again with the same start
    /// time and duration, so progress is reported roughly every 2 seconds until the duration is
    /// reached. `unitVar0` carries no data.
    /// </summary>
    internal static WAkka.Common.CommonActions.ActionBase<LeakCheckProgramWaitResult,WAkka.Simple.SimpleExtra> waitForPressurization(Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv,WorkflowActions.IWorkflowActions wfActions,WAkka.Common.IActorContext actor,DateTime pressuizeStartTime,double pressurizationDurationTime,Unit unitVar0){WAkka.Common.CommonActions.ActionBase<LeakCheckProgramWaitResult,WAkka.Simple.SimpleExtra> waitResult;
    // Elapsed time comes from the actor's clock via `getActorTime`, the same clock used to record
    // `pressuizeStartTime`. Reading both from one source keeps the difference consistent; the
    // result is in seconds to match `pressurizationDurationTime`.
    double elapsedSeconds = TORRETO.DynamoCore.Common.Utilities.getActorTime(actor).Subtract(pressuizeStartTime).TotalSeconds;
    // Reduces to elapsed / duration × 100. For example, with a duration of 300 s and 120 s
    // elapsed: (300 − 120) / 300 × 100 = 60, and 100 − 60 = 40 percent. It is computed before the
    // completion check but only used on the not-yet-done branch.
    var progress = 0.0 + (100.0 - (((pressurizationDurationTime - elapsedSeconds) / pressurizationDurationTime) * 100.0));
    // The `>=` comparison ends the loop on the first poll at or past the duration, so an overshoot
    // of up to one 2-second wait ends the loop normally rather than reporting more than 100
    // percent.
    if(elapsedSeconds >= pressurizationDurationTime){
    waitResult = WAkka.Simple.actor.Return<LeakCheckProgramWaitResult,WAkka.Simple.SimpleExtra>(LeakCheckProgramWaitResult.Success);
    }
    else
    {
      // The progress message is sent only while pressurization is still running; completion itself
      // sends no 100 percent message from here.
      var progressMsg = LeakCheckTypes.LeakCheckMsg.NewPressurizationProgress(progress);
      // `Tell` sends immediately as a side effect while this action is being built, not as a
      // workflow step. The sender is the current actor if there is one, otherwise no sender.
      recv.Tell(progressMsg, Akka.Actor.ActorCell.GetCurrentSelfOrNoSender());
      // Waits up to 2 seconds for any `WorkflowTerminatedEvent`; the filter accepts every such
      // event. The received value is an option: a timeout gives no value and the loop continues,
      // while an event ends the wait with `Failed`, as handled in `CheckPressurizationTerminated`.
      waitResult = WAkka.Common.CommonActions.bindBase(((FSharpFunc<FSharpOption<WorkflowTypes.WorkflowTerminatedEvent<object>>,WAkka.Common.CommonActions.ActionBase<LeakCheckProgramWaitResult,WAkka.Simple.SimpleExtra>>)(new CheckPressurizationTerminated(recv,wfActions,actor,pressuizeStartTime,pressurizationDurationTime))), WAkka.Simple.Actions.Receive.FilterOnly<WorkflowTypes.WorkflowTerminatedEvent<object>>(TimeSpan.FromSeconds(2), (FSharpFunc<WorkflowTypes.WorkflowTerminatedEvent<object>,bool>)AcceptAnyTermination.Instance, null));
    }
    return waitResult;}
    /// <summary>
    /// Entry point of the leak check workflow. It first obtains the actor reference, then hands
    /// control to `StartWorkflow`, which begins the cuvette check and the rest of the chain. The
    /// four arguments are fixed for the whole run and are copied into each step object that needs
    /// them.
    /// </summary>
    [CompilationArgumentCounts(new int[]{1, 1, 1, 1})]
    internal static WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> program(LeakCheckTypes.LeakCheckParameters parameters,Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv,WorkflowActions.IWorkflowActions wfActions,Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv){return WAkka.Common.CommonActions.bindBase(((FSharpFunc<Akkling.ActorRefs.IActorRef<object>,WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>)(new StartWorkflow(parameters,recv,wfActions,collectionDataRecv))), WAkka.Common.CommonActions.getActor<object,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>());}
    /// <summary>
    /// Two-case outcome of the pressurization wait: `Success` with tag 0 and `Failed` with tag 1.
    /// Instances are created only through the two static properties, which return shared
    /// singletons. Equality, hashing and ordering all rest on the integer tag alone.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class LeakCheckProgramWaitResult: IEquatable<LeakCheckProgramWaitResult>, IStructuralEquatable, IComparable<LeakCheckProgramWaitResult>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Case discriminator: 0 means `Success` and 1 means `Failed`. The `Is…` properties and every
      /// comparison read this value.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;
      /// <summary>
      /// Shared singletons, so every `Success` obtained through the property is the same object,
      /// and likewise for `Failed`. Code may therefore compare by reference or by tag with the same
      /// outcome.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly LeakCheckProgramWaitResult _unique_Success = new LeakCheckProgramWaitResult(0);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly LeakCheckProgramWaitResult _unique_Failed = new LeakCheckProgramWaitResult(1);
      /// <summary>
      /// Internal so that outside code cannot create tags other than 0 and 1 and must use the
      /// `Success` and `Failed` properties.
      /// </summary>
      [DebuggerNonUserCode]
      internal LeakCheckProgramWaitResult(int _tag)
      {
      this._tag = _tag;
      }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static LeakCheckProgramWaitResult Success{[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      get
      {
      return LeakCheckProgramWaitResult._unique_Success;
      }
      }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsSuccess{[DebuggerNonUserCode]
      get
      {
      return ((this.Tag == 0));
      }
      }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static LeakCheckProgramWaitResult Failed{[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      get
      {
      return LeakCheckProgramWaitResult._unique_Failed;
      }
      }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsFailed{[DebuggerNonUserCode]
      get
      {
      return ((this.Tag == 1));
      }
      }
      /// <summary>
      /// Exposes the raw case number. The `IsSuccess` and `IsFailed` checks compare this value
      /// against 0 and 1.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public int Tag{[DebuggerNonUserCode]
      get
      {
      return this._tag;
      }
      }
      /// <summary>
      /// Text shown in the debugger, formatted with the `%+0.8A` structured printer; the
      /// `DebuggerDisplay` attribute on the class points here.
      /// </summary>
      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay()
      {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LeakCheckProgramWaitResult,string>>(new PrintfFormat<FSharpFunc<LeakCheckProgramWaitResult,string>,Unit,string,string,string>("%+0.8A")).Invoke(this);}
      /// <summary>
      /// Uses the `%+A` structured printer, so the text is the case name, such as Success or
      /// Failed.
      /// </summary>
      public override string ToString()
      {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LeakCheckProgramWaitResult,string>>(new PrintfFormat<FSharpFunc<LeakCheckProgramWaitResult,string>,Unit,string,string,LeakCheckProgramWaitResult>("%+A")).Invoke(this);}
      /// <summary>
      /// Orders by tag, so `Success` (0) sorts before `Failed` (1). A non-null instance compares
      /// greater than null, and two nulls compare equal.
      /// </summary>
      public int CompareTo(LeakCheckProgramWaitResult obj)
      {
      if(this != null){
      if(obj != null){
      var tag = this._tag;
      var tag2 = obj._tag;
      if(tag == tag2){
      return 0;
      }
      // Returns the raw tag difference rather than −1 or 1. For example, comparing `Success` with
      // `Failed` gives 0 − 1 = −1, and the reverse gives 1; callers should test only the sign.
      return (tag - tag2);
      }
      return 1;
      }
      if(obj == null){
      return 0;
      }
      return -1;
      }
      /// <summary>
      /// Casts the argument directly, so passing an object of any other type throws
      /// `InvalidCastException` instead of returning a value.
      /// </summary>
      public int CompareTo(object obj)
      {
      return this.CompareTo(((LeakCheckProgramWaitResult)obj));}
      /// <summary>
      /// Same ordering as the typed overload; the supplied comparer is not consulted, because the
      /// tag is a plain integer.
      /// </summary>
      public int CompareTo(object obj,IComparer comp)
      {
      var obj2 = ((LeakCheckProgramWaitResult)obj);
      if(this != null){
      if((LeakCheckProgramWaitResult)obj != null){
      var tag = this._tag;
      var tag2 = obj2._tag;
      if(tag == tag2){
      return 0;
      }
      return (tag - tag2);
      }
      return 1;
      }
      if((LeakCheckProgramWaitResult)obj == null){
      return 0;
      }
      return -1;
      }
      /// <summary>
      /// The hash is the tag itself (0 or 1), which keeps it consistent with the tag-based equality
      /// below.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
      if(this != null){
      return this._tag;
      }
      return 0;
      }
      /// <summary>
      /// Delegates to the comparer overload with F#'s generic equality comparer. The result is
      /// still just the tag.
      /// </summary>
      public sealed override int GetHashCode()
      {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Uses `as`, so an argument of another type yields false rather than an exception; otherwise
      /// equality is tag equality.
      /// </summary>
      public bool Equals(object obj,IEqualityComparer comp)
      {
      if(this != null){
      var a = (obj as LeakCheckProgramWaitResult);
      if(a != null){
      var tag = this._tag;
      var tag2 = a._tag;
      return (tag == tag2);
      }
      return false;
      }
      return (obj == null);
      }
      /// <summary>
      /// Typed equality: two non-null values are equal exactly when their tags match.
      /// </summary>
      public bool Equals(LeakCheckProgramWaitResult obj)
      {
      if(this != null){
      if(obj != null){
      var tag = this._tag;
      var tag2 = obj._tag;
      return (tag == tag2);
      }
      return false;
      }
      return (obj == null);
      }
      /// <summary>
      /// Routes object equality through the typed overload; a non-matching type becomes null there
      /// and so compares unequal.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
      return this.Equals(obj as LeakCheckProgramWaitResult);
      }}
    /// <summary>
    /// Final step of the main chain. It discards the Unit produced by the send and ends the
    /// workflow with Unit. A single shared instance is used, since it captures nothing.
    /// </summary>
    [Serializable]
    internal sealed class SendCompleted: FSharpFunc<Unit,WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
    {
      [DebuggerNonUserCode]
      internal SendCompleted(){
      }
      public override WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Unit sent){
      return WAkka.EventSourced.actor.Return<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>((Unit)null);}
      internal static readonly SendCompleted Instance=new SendCompleted();
    }
    /// <summary>
    /// Receives the leak check outcome, whether passed or failed, and sends it to
    /// `collectionDataRecv`. The result is wrapped as a `LeakCheckCollectionResult` inside
    /// `CollectionData`, and both outcome paths from `HandlePressurizationResult` end here.
    /// </summary>
    [Serializable]
    internal sealed class PublishLeakCheckResult: FSharpFunc<LeakCheckTypes.LeakCheckResult,WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
    {
      public Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
      [DebuggerNonUserCode]
      internal PublishLeakCheckResult(Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv){
      this.collectionDataRecv = collectionDataRecv;
      }
      public override WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(LeakCheckTypes.LeakCheckResult result){
      // The nesting LeakCheckResult → LeakCheckCollectionResult → CollectionData → WorkflowData is
      // the same shape that `Calculations.ExtractLeakCheckResult` unwraps. Changing one side
      // requires changing the other. The send runs as a workflow action, and `SendCompleted`
      // follows it.
      return WAkka.Common.CommonActions.bindBase<Unit, Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(((FSharpFunc<Unit,WAkka.Common.CommonActions.ActionBase<Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>)SendCompleted.Instance), WAkka.Common.CommonActions.send<WorkflowTypes.WorkflowData,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(collectionDataRecv, (WorkflowTypes.WorkflowData.NewCollectionData(WorkflowTypes.CollectionData.NewLeakCheckCollectionResult((new LeakCheckTypes.LeakCheckCollectionResult(result)))))));}}
    /// <summary>
    /// Runs after the Load state is set. It ignores the Unit from that state change and yields the
    /// leak check result that was carried through the flush phase.
    /// </summary>
    [Serializable]
    internal sealed class ReturnLeakCheckResult: FSharpFunc<Unit,WAkka.Common.CommonActions.ActionBase<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
    {
      public LeakCheckTypes.LeakCheckResult res;
      [DebuggerNonUserCode]
      internal ReturnLeakCheckResult(LeakCheckTypes.LeakCheckResult res){
      this.res = res;
      }
      public override WAkka.Common.CommonActions.ActionBase<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Unit stateSet){
      return WAkka.EventSourced.actor.Return<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(res);}}
    /// <summary>
    /// Runs when the 10-second flush delay ends. It logs, sets the pressurization state to Load,
    /// and then returns the held result through `ReturnLeakCheckResult`. Setting Load before
    /// returning means the result is published only after the instrument has left the Flush state.
    /// </summary>
    [Serializable]
    internal sealed class SetLoadStateAfterFlush: FSharpFunc<Unit,WAkka.Common.CommonActions.ActionBase<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
    {
      public WorkflowActions.IWorkflowActions wfActions;
      public LeakCheckTypes.LeakCheckResult res;
      [DebuggerNonUserCode]
      internal SetLoadStateAfterFlush(WorkflowActions.IWorkflowActions wfActions,LeakCheckTypes.LeakCheckResult res){
      this.wfActions = wfActions;
      this.res = res;
      }
      public override WAkka.Common.CommonActions.ActionBase<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Unit flushed)
      {
      log.Info("Post Leak Check Flush done. Setting state to Load");
      return WAkka.Common.CommonActions.bindBase(new ReturnLeakCheckResult(res), wfActions.SetState(FSharpList<InstrumentSettings.Settings>.Cons(InstrumentSettings.Settings.NewPressurizationState(TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState.Load),FSharpList<InstrumentSettings.Settings>.Empty)));}}
    /// <summary>
    /// Progress callback handed to `Delay` for the flush phase. It converts elapsed and total time
    /// into a percentage and sends it to `recv` as a flush progress message.
    /// </summary>
    [Serializable]
    internal sealed class ReportFlushProgress: OptimizedClosures.FSharpFunc<TimeSpan,TimeSpan,Unit>
    {
      public Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv;
      [DebuggerNonUserCode]
      internal ReportFlushProgress(Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv){
      this.recv = recv;
      }
      public override Unit Invoke(TimeSpan elapsed,TimeSpan duration){
      // Percentage of the delay completed. For example, 4 s elapsed out of 10 s gives 4 / 10 × 100
      // = 40.
      var elapsed2 = (((elapsed.TotalSeconds / duration.TotalSeconds) * 100.0));
      var flushingProgressReport = LeakCheckTypes.LeakCheckMsg.NewFlushProgress(elapsed2);
      // Sent directly as a side effect each time `Delay` invokes the callback; how often that
      // happens depends on `Delay`.
      recv.Tell(flushingProgressReport, Akka.Actor.ActorCell.GetCurrentSelfOrNoSender());
      return null;}}
    /// <summary>
    /// Runs after the initial 0 percent flush progress message has been sent. It starts a
    /// fixed-length delay with progress reporting and continues to `SetLoadStateAfterFlush` when
    /// the delay ends.
    /// </summary>
    [Serializable]
    internal sealed class WaitForFlush: FSharpFunc<Unit,WAkka.Common.CommonActions.ActionBase<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
    {
      public Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv;
      public WorkflowActions.IWorkflowActions wfActions;
      public LeakCheckTypes.LeakCheckResult res;
      [DebuggerNonUserCode]
      internal WaitForFlush(Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv,WorkflowActions.IWorkflowActions wfActions,LeakCheckTypes.LeakCheckResult res){
      this.recv = recv;
      this.wfActions = wfActions;
      this.res = res;
      }
      public override WAkka.Common.CommonActions.ActionBase<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Unit progressSent)
      {
      var setLoadState = new SetLoadStateAfterFlush(wfActions,res);
      WorkflowActions.IWorkflowActions workflowActions = wfActions;
      // The flush delay is fixed at 10 seconds (10 / 1.0). Unlike the equilibration and
      // pressurization phases, it does not come from the instrument parameters.
      double otherDuration = (((double)(10) / 1.0));
      // `Delay` runs for `otherDuration` seconds while calling `ReportFlushProgress` with elapsed
      // and total time. `setLoadState` is bound after it, so the state changes only once the delay
      // is over.
      var flushMonitor = WAkka.Common.CommonActions.bindBase(setLoadState, workflowActions.Delay(TimeSpan.FromSeconds(otherDuration), new ReportFlushProgress(recv)));
      return flushMonitor;}}
    /// <summary>
    /// Runs after the Flush state has been set. It sends a 0 percent flush progress message so the
    /// receiver sees the phase start before any timed report, then moves on to `WaitForFlush`.
    /// </summary>
    [Serializable]
    internal sealed class StartFlushProgress: FSharpFunc<Unit,WAkka.Common.CommonActions.ActionBase<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
    {
      public Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv;
      public WorkflowActions.IWorkflowActions wfActions;
      public LeakCheckTypes.LeakCheckResult res;
      [DebuggerNonUserCode]
      internal StartFlushProgress(Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv,WorkflowActions.IWorkflowActions wfActions,LeakCheckTypes.LeakCheckResult res){
      this.recv = recv;
      this.wfActions = wfActions;
      this.res = res;
      }
      public override WAkka.Common.CommonActions.ActionBase<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Unit stateSet)
      {
      var flushMonitor = WAkka.Common.CommonActions.bindBase(new WaitForFlush(recv,wfActions,res), WAkka.Common.CommonActions.send<LeakCheckTypes.LeakCheckMsg,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(recv, LeakCheckTypes.LeakCheckMsg.NewFlushProgress(0.0)));
      return flushMonitor;}}
    /// <summary>
    /// Receives the persisted flush start time, logs it, and switches the pressurization state to
    /// Flush. It then continues to `StartFlushProgress` with the leak check result still carried
    /// along.
    /// </summary>
    [Serializable]
    internal sealed class StartFlush: FSharpFunc<DateTime,WAkka.Common.CommonActions.ActionBase<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
    {
      public Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv;
      public WorkflowActions.IWorkflowActions wfActions;
      public LeakCheckTypes.LeakCheckResult res;
      [DebuggerNonUserCode]
      internal StartFlush(Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv,WorkflowActions.IWorkflowActions wfActions,LeakCheckTypes.LeakCheckResult res){
      this.recv = recv;
      this.wfActions = wfActions;
      this.res = res;
      }
      public override WAkka.Common.CommonActions.ActionBase<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(DateTime flushStartTime){
      log.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string,Unit,string,string,DateTime>("Flush start time is %P()",new object[]{flushStartTime},null)));
      // The state list contains a single `PressurizationState` setting, so this change touches
      // only the pressurization mode.
      return WAkka.Common.CommonActions.bindBase(new StartFlushProgress(recv,wfActions,res), wfActions.SetState(FSharpList<InstrumentSettings.Settings>.Cons(InstrumentSettings.Settings.NewPressurizationState(TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState.Flush),FSharpList<InstrumentSettings.Settings>.Empty)));}}
    /// <summary>
    /// Simple-actor action that reads the current actor time. It is wrapped by `persistSimple` in
    /// `FlushAfterLeakCheck` to produce the flush start time.
    /// </summary>
    [Serializable]
    internal sealed class GetFlushStartTime: FSharpFunc<Akkling.ActorRefs.IActorRef<object>,WAkka.Common.CommonActions.ActionBase<DateTime,WAkka.Simple.SimpleExtra>>
    {
      public WAkka.Common.IActorContext actor;
      [DebuggerNonUserCode]
      internal GetFlushStartTime(WAkka.Common.IActorContext actor){
      this.actor = actor;
      }
      public override WAkka.Common.CommonActions.ActionBase<DateTime,WAkka.Simple.SimpleExtra> Invoke(Akkling.ActorRefs.IActorRef<object> self){
      return WAkka.Simple.actor.Return<DateTime,WAkka.Simple.SimpleExtra>(TORRETO.DynamoCore.Common.Utilities.getActorTime(actor));}}
    /// <summary>
    /// Receives the leak check result from `RunLeakCheck` and begins the flush phase. It records a
    /// start time through `persistSimple` and then hands the result to `StartFlush`, so the result
    /// travels through the entire flush before being published.
    /// </summary>
    [Serializable]
    internal sealed class FlushAfterLeakCheck: FSharpFunc<LeakCheckTypes.LeakCheckResult,WAkka.Common.CommonActions.ActionBase<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
    {
      public Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv;
      public WorkflowActions.IWorkflowActions wfActions;
      public WAkka.Common.IActorContext actor;
      [DebuggerNonUserCode]
      internal FlushAfterLeakCheck(Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv,WorkflowActions.IWorkflowActions wfActions,WAkka.Common.IActorContext actor){
      this.recv = recv;
      this.wfActions = wfActions;
      this.actor = actor;
      }
      public override WAkka.Common.CommonActions.ActionBase<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(LeakCheckTypes.LeakCheckResult res)
      {
      log.Info("Finished Leak Check. Changing Pressurization State to Flush");
      // The time is read inside a simple action (`getActor` followed by `GetFlushStartTime`), and
      // `persistSimple` runs that action as one step of the event-sourced workflow.
      return WAkka.Common.CommonActions.bindBase(new StartFlush(recv,wfActions,res), WAkka.EventSourced.Actions.persistSimple<DateTime, WAkka.EventSourced.NoSnapshotExtra>(WAkka.Common.CommonActions.bindBase(new GetFlushStartTime(actor), WAkka.Common.CommonActions.getActor<object,WAkka.Simple.SimpleExtra>())));}}
    /// <summary>
    /// Runs when the thermal equilibration delay ends. It logs, starts the leak check itself
    /// through `wfActions.RunLeakCheck` with both parameter sets and the progress receiver, and
    /// then passes its result to `FlushAfterLeakCheck`.
    /// </summary>
    [Serializable]
    internal sealed class RunLeakCheckAfterEquilibration: FSharpFunc<Unit,WAkka.Common.CommonActions.ActionBase<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
    {
      public LeakCheckTypes.LeakCheckParameters parameters;
      public Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv;
      public WorkflowActions.IWorkflowActions wfActions;
      public LeakCheckTypes.LeakCheckIntrumentParameters instParameters;
      public WAkka.Common.IActorContext actor;
      [DebuggerNonUserCode]
      internal RunLeakCheckAfterEquilibration(LeakCheckTypes.LeakCheckParameters parameters,Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv,WorkflowActions.IWorkflowActions wfActions,LeakCheckTypes.LeakCheckIntrumentParameters instParameters,WAkka.Common.IActorContext actor){
      this.parameters = parameters;
      this.recv = recv;
      this.wfActions = wfActions;
      this.instParameters = instParameters;
      this.actor = actor;
      }
      public override WAkka.Common.CommonActions.ActionBase<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Unit equilibrated)
      {
      log.Info("Thermal Equilibration done.");
      // `recv` is passed to `RunLeakCheck`, so leak check messages during this phase go to the
      // same receiver as the progress reports.
      var result = WAkka.Common.CommonActions.bindBase(new FlushAfterLeakCheck(recv,wfActions,actor), wfActions.RunLeakCheck(parameters, instParameters, recv));
      return result;}}
    /// <summary>
    /// Progress callback for the equilibration delay. It computes the same elapsed / total × 100
    /// percentage as the flush callback but sends it as a thermal equilibration progress message.
    /// </summary>
    [Serializable]
    internal sealed class ReportThermalEquilibrationProgress: OptimizedClosures.FSharpFunc<TimeSpan,TimeSpan,Unit>
    {
      public Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv;
      [DebuggerNonUserCode]
      internal ReportThermalEquilibrationProgress(Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv){
      this.recv = recv;
      }
      public override Unit Invoke(TimeSpan elapsed,TimeSpan duration){
      // For example, 150 s elapsed out of 300 s gives 50.
      var elapsed2 = (((elapsed.TotalSeconds / duration.TotalSeconds) * 100.0));
      var thermalEquilibrationProgressReport = LeakCheckTypes.LeakCheckMsg.NewThermalEquilibrationProgress(elapsed2);
      recv.Tell(thermalEquilibrationProgressReport, Akka.Actor.ActorCell.GetCurrentSelfOrNoSender());
      return null;}}
    /// <summary>
    /// Runs after the 0 percent equilibration message. It waits for the instrument's equilibration
    /// time with progress reporting and then continues to `RunLeakCheckAfterEquilibration`.
    /// </summary>
    [Serializable]
    internal sealed class WaitForThermalEquilibration: FSharpFunc<Unit,WAkka.Common.CommonActions.ActionBase<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
    {
      public LeakCheckTypes.LeakCheckParameters parameters;
      public Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv;
      public WorkflowActions.IWorkflowActions wfActions;
      public LeakCheckTypes.LeakCheckIntrumentParameters instParameters;
      public WAkka.Common.IActorContext actor;
      [DebuggerNonUserCode]
      internal WaitForThermalEquilibration(LeakCheckTypes.LeakCheckParameters parameters,Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv,WorkflowActions.IWorkflowActions wfActions,LeakCheckTypes.LeakCheckIntrumentParameters instParameters,WAkka.Common.IActorContext actor){
      this.parameters = parameters;
      this.recv = recv;
      this.wfActions = wfActions;
      this.instParameters = instParameters;
      this.actor = actor;
      }
      public override WAkka.Common.CommonActions.ActionBase<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Unit progressSent)
      {
      var runLeakCheck = new RunLeakCheckAfterEquilibration(parameters,recv,wfActions,instParameters,actor);
      WorkflowActions.IWorkflowActions workflowActions = wfActions;
      // `equilibrationDuration` is multiplied by 60 to give seconds, so it is in minutes. With the
      // default of 5.0 from `ReadInstrumentParameters`, the wait is 300 seconds.
      double time = ((instParameters.equilibrationDuration * 60.0));
      return WAkka.Common.CommonActions.bindBase(runLeakCheck, workflowActions.Delay(TimeSpan.FromSeconds(time / 1.0), new ReportThermalEquilibrationProgress(recv)));}}
    /// <summary>
    /// Receives the persisted equilibration start time, logs it, sends a 0 percent equilibration
    /// progress message, and then moves on to `WaitForThermalEquilibration`.
    /// </summary>
    [Serializable]
    internal sealed class StartThermalEquilibration: FSharpFunc<DateTime,WAkka.Common.CommonActions.ActionBase<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
    {
      public LeakCheckTypes.LeakCheckParameters parameters;
      public Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv;
      public WorkflowActions.IWorkflowActions wfActions;
      public LeakCheckTypes.LeakCheckIntrumentParameters instParameters;
      public WAkka.Common.IActorContext actor;
      [DebuggerNonUserCode]
      internal StartThermalEquilibration(LeakCheckTypes.LeakCheckParameters parameters,Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv,WorkflowActions.IWorkflowActions wfActions,LeakCheckTypes.LeakCheckIntrumentParameters instParameters,WAkka.Common.IActorContext actor){
      this.parameters = parameters;
      this.recv = recv;
      this.wfActions = wfActions;
      this.instParameters = instParameters;
      this.actor = actor;
      }
      public override WAkka.Common.CommonActions.ActionBase<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(DateTime thermalEquilibrationStartTime){
      log.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string,Unit,string,string,DateTime>("Thermal Equilibration start time is %P()",new object[]{thermalEquilibrationStartTime},null)));
      return WAkka.Common.CommonActions.bindBase(new WaitForThermalEquilibration(parameters,recv,wfActions,instParameters,actor), WAkka.Common.CommonActions.send<LeakCheckTypes.LeakCheckMsg,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(recv, LeakCheckTypes.LeakCheckMsg.NewThermalEquilibrationProgress(0.0)));}}
    /// <summary>
    /// Simple-actor action that reads the actor time, used as the equilibration start time.
    /// </summary>
    [Serializable]
    internal sealed class GetThermalEquilibrationStartTime: FSharpFunc<Akkling.ActorRefs.IActorRef<object>,WAkka.Common.CommonActions.ActionBase<DateTime,WAkka.Simple.SimpleExtra>>
    {
      public WAkka.Common.IActorContext actor;
      [DebuggerNonUserCode]
      internal GetThermalEquilibrationStartTime(WAkka.Common.IActorContext actor){
      this.actor = actor;
      }
      public override WAkka.Common.CommonActions.ActionBase<DateTime,WAkka.Simple.SimpleExtra> Invoke(Akkling.ActorRefs.IActorRef<object> self){
      return WAkka.Simple.actor.Return<DateTime,WAkka.Simple.SimpleExtra>(TORRETO.DynamoCore.Common.Utilities.getActorTime(actor));}}
    /// <summary>
    /// Runs after the state has been set to LeakCheck. It records the equilibration start time
    /// through `persistSimple` and then continues to `StartThermalEquilibration`.
    /// </summary>
    [Serializable]
    internal sealed class BeginThermalEquilibration: FSharpFunc<Unit,WAkka.Common.CommonActions.ActionBase<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
    {
      public LeakCheckTypes.LeakCheckParameters parameters;
      public Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv;
      public WorkflowActions.IWorkflowActions wfActions;
      public LeakCheckTypes.LeakCheckIntrumentParameters instParameters;
      public WAkka.Common.IActorContext actor;
      [DebuggerNonUserCode]
      internal BeginThermalEquilibration(LeakCheckTypes.LeakCheckParameters parameters,Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv,WorkflowActions.IWorkflowActions wfActions,LeakCheckTypes.LeakCheckIntrumentParameters instParameters,WAkka.Common.IActorContext actor){
      this.parameters = parameters;
      this.recv = recv;
      this.wfActions = wfActions;
      this.instParameters = instParameters;
      this.actor = actor;
      }
      public override WAkka.Common.CommonActions.ActionBase<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Unit stateSet){
      // Follows the same pattern as the pressurization and flush phases: read the time inside a
      // simple action, persist it, and pass it on to the phase's start step.
      return WAkka.Common.CommonActions.bindBase(new StartThermalEquilibration(parameters,recv,wfActions,instParameters,actor), WAkka.EventSourced.Actions.persistSimple<DateTime, WAkka.EventSourced.NoSnapshotExtra>(WAkka.Common.CommonActions.bindBase(new GetThermalEquilibrationStartTime(actor), WAkka.Common.CommonActions.getActor<object,WAkka.Simple.SimpleExtra>())));}}
    /// <summary>
    /// Produces the leak check result for a failed pressurization, with a fixed message. It runs
    /// after the state has been set to Flush. A single shared instance is used because it captures
    /// nothing.
    /// </summary>
    [Serializable]
    internal sealed class PressurizationFailedResult: FSharpFunc<Unit,WAkka.Common.CommonActions.ActionBase<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
    {
      [DebuggerNonUserCode]
      internal PressurizationFailedResult(){
      }
      public override WAkka.Common.CommonActions.ActionBase<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Unit stateSet){
      var failed = LeakCheckTypes.LeakCheckResult.NewFailed("Failed to pressurize before leak check");
      return WAkka.EventSourced.actor.Return<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(failed);}
      internal static readonly PressurizationFailedResult Instance=new PressurizationFailedResult();
    }
    /// <summary>
    /// Chooses the rest of the workflow from the pressurization outcome. `Failed` sets the Flush
    /// state and yields a failed result. `Success` sets the LeakCheck state and runs equilibration,
    /// the leak check and the flush. Either branch yields a `LeakCheckResult`, which is then
    /// published.
    /// </summary>
    [Serializable]
    internal sealed class HandlePressurizationResult: FSharpFunc<LeakCheckProgramWaitResult,WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
    {
      public LeakCheckTypes.LeakCheckParameters parameters;
      public Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv;
      public WorkflowActions.IWorkflowActions wfActions;
      public Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
      public LeakCheckTypes.LeakCheckIntrumentParameters instParameters;
      public WAkka.Common.IActorContext actor;
      [DebuggerNonUserCode]
      internal HandlePressurizationResult(LeakCheckTypes.LeakCheckParameters parameters,Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv,WorkflowActions.IWorkflowActions wfActions,Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv,LeakCheckTypes.LeakCheckIntrumentParameters instParameters,WAkka.Common.IActorContext actor){
      this.parameters = parameters;
      this.recv = recv;
      this.wfActions = wfActions;
      this.collectionDataRecv = collectionDataRecv;
      this.instParameters = instParameters;
      this.actor = actor;
      }
      public override WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(LeakCheckProgramWaitResult pressurizationResult){
      var completeLeakCheck = new PublishLeakCheckResult(collectionDataRecv);
      WAkka.Common.CommonActions.ActionBase<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> leakCheckAction;
      // On failure, no equilibration or leak check runs; the state goes straight to Flush and the
      // failed result is built.
      if(pressurizationResult.IsFailed){
      log.Error("Failed to complete pressurization step in leak check");
      leakCheckAction = WAkka.Common.CommonActions.bindBase(PressurizationFailedResult.Instance, wfActions.SetState(FSharpList<InstrumentSettings.Settings>.Cons(InstrumentSettings.Settings.NewPressurizationState(TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState.Flush),FSharpList<InstrumentSettings.Settings>.Empty)));
      }
      else
      {
        log.Info("Completed pressurization for leak check. Switching state from Pressurize to LeakCheck");
        // Setting the LeakCheck state comes before `BeginThermalEquilibration`, so the
        // equilibration delay starts only after the state change has completed.
        leakCheckAction = WAkka.Common.CommonActions.bindBase(new BeginThermalEquilibration(parameters,recv,wfActions,instParameters,actor), wfActions.SetState(FSharpList<InstrumentSettings.Settings>.Cons(InstrumentSettings.Settings.NewPressurizationState(TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState.LeakCheck),FSharpList<InstrumentSettings.Settings>.Empty)));
      }
      // `completeLeakCheck` is bound after both branches. For example, a failed pressurization
      // still sends a `LeakCheckCollectionResult` holding the failure message to
      // `collectionDataRecv`.
      return WAkka.Common.CommonActions.bindBase(completeLeakCheck, leakCheckAction);}}
    /// <summary>
    /// Continuation of the pressurization wait. It receives the optional termination event from the
    /// 2-second receive and either stops with `Failed` or polls again, carrying the original start
    /// time and duration so elapsed time keeps counting from the same start.
    /// </summary>
    [Serializable]
    internal sealed class CheckPressurizationTerminated: FSharpFunc<FSharpOption<WorkflowTypes.WorkflowTerminatedEvent<object>>,WAkka.Common.CommonActions.ActionBase<LeakCheckProgramWaitResult,WAkka.Simple.SimpleExtra>>
    {
      public Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv;
      public WorkflowActions.IWorkflowActions wfActions;
      public WAkka.Common.IActorContext actor;
      public DateTime pressuizeStartTime;
      public double pressurizationDurationTime;
      [DebuggerNonUserCode]
      internal CheckPressurizationTerminated(Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv,WorkflowActions.IWorkflowActions wfActions,WAkka.Common.IActorContext actor,DateTime pressuizeStartTime,double pressurizationDurationTime){
      this.recv = recv;
      this.wfActions = wfActions;
      this.actor = actor;
      this.pressuizeStartTime = pressuizeStartTime;
      this.pressurizationDurationTime = pressurizationDurationTime;
      }
      public override WAkka.Common.CommonActions.ActionBase<LeakCheckProgramWaitResult,WAkka.Simple.SimpleExtra> Invoke(FSharpOption<WorkflowTypes.WorkflowTerminatedEvent<object>> terminated){
      // A value present means a termination event arrived within the 2-second window; the wait
      // then yields `Failed`.
      if(terminated != null){
      _ = wfActions.SetState(FSharpList<InstrumentSettings.Settings>.Cons(InstrumentSettings.Settings.NewPressurizationState(TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState.Flush),FSharpList<InstrumentSettings.Settings>.Empty));
      return WAkka.Simple.actor.Return<LeakCheckProgramWaitResult,WAkka.Simple.SimpleExtra>(LeakCheckProgramWaitResult.Failed);
      }
      // No value means the receive timed out, so the loop runs another poll. The unit argument is
      // passed as null.
      return waitForPressurization(recv,wfActions,actor,pressuizeStartTime,pressurizationDurationTime,null);}}
    /// <summary>
    /// Filter for the pressurization wait that accepts every termination event regardless of its
    /// contents. Any termination therefore ends the wait. It is a single shared instance.
    /// </summary>
    [Serializable]
    internal sealed class AcceptAnyTermination: FSharpFunc<WorkflowTypes.WorkflowTerminatedEvent<object>,bool>
    {
      [DebuggerNonUserCode]
      internal AcceptAnyTermination(){
      }
      public override bool Invoke(WorkflowTypes.WorkflowTerminatedEvent<object> msg){
      return true;}
      internal static readonly AcceptAnyTermination Instance=new AcceptAnyTermination();
    }
    /// <summary>
    /// Runs after the state has been set to Pressurize. It runs the polling wait under
    /// `persistSimple` with the instrument's pressurization duration and passes the outcome to
    /// `HandlePressurizationResult`.
    /// </summary>
    [Serializable]
    internal sealed class RunPressurization: FSharpFunc<Unit,WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
    {
      public LeakCheckTypes.LeakCheckParameters parameters;
      public Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv;
      public WorkflowActions.IWorkflowActions wfActions;
      public Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
      public LeakCheckTypes.LeakCheckIntrumentParameters instParameters;
      public WAkka.Common.IActorContext actor;
      public DateTime pressuizeStartTime;
      [DebuggerNonUserCode]
      internal RunPressurization(LeakCheckTypes.LeakCheckParameters parameters,Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv,WorkflowActions.IWorkflowActions wfActions,Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv,LeakCheckTypes.LeakCheckIntrumentParameters instParameters,WAkka.Common.IActorContext actor,DateTime pressuizeStartTime){
      this.parameters = parameters;
      this.recv = recv;
      this.wfActions = wfActions;
      this.collectionDataRecv = collectionDataRecv;
      this.instParameters = instParameters;
      this.actor = actor;
      this.pressuizeStartTime = pressuizeStartTime;
      }
      public override WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Unit stateSet){
      log.Info("Starting Pressurization");
      // Compared directly against elapsed seconds in `waitForPressurization`, so this value is in
      // seconds; the default from `ReadInstrumentParameters` is 300.0.
      var pressurizationDuration = instParameters.pressurizationDuration;
      var handleResult = new HandlePressurizationResult(parameters,recv,wfActions,collectionDataRecv,instParameters,actor);
      // The whole polling loop, including all its 2-second waits and progress messages, runs as
      // one simple action inside `persistSimple`, and its final `Success` or `Failed` is the
      // persisted value.
      return WAkka.Common.CommonActions.bindBase(handleResult, WAkka.EventSourced.Actions.persistSimple<LeakCheckProgramWaitResult, WAkka.EventSourced.NoSnapshotExtra>(waitForPressurization(recv,wfActions,actor,pressuizeStartTime,pressurizationDuration,null)));}}
    /// <summary>
    /// Runs once door monitoring has started. It sets the pressurization state to Pressurize and
    /// then continues to `RunPressurization`.
    /// </summary>
    [Serializable]
    internal sealed class StartPressurizing: FSharpFunc<Unit,WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
    {
      public LeakCheckTypes.LeakCheckParameters parameters;
      public Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv;
      public WorkflowActions.IWorkflowActions wfActions;
      public Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
      public LeakCheckTypes.LeakCheckIntrumentParameters instParameters;
      public WAkka.Common.IActorContext actor;
      public DateTime pressuizeStartTime;
      [DebuggerNonUserCode]
      internal StartPressurizing(LeakCheckTypes.LeakCheckParameters parameters,Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv,WorkflowActions.IWorkflowActions wfActions,Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv,LeakCheckTypes.LeakCheckIntrumentParameters instParameters,WAkka.Common.IActorContext actor,DateTime pressuizeStartTime){
      this.parameters = parameters;
      this.recv = recv;
      this.wfActions = wfActions;
      this.collectionDataRecv = collectionDataRecv;
      this.instParameters = instParameters;
      this.actor = actor;
      this.pressuizeStartTime = pressuizeStartTime;
      }
      public override WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Unit monitoringStarted){
      log.Info("Started monitoring door");
      // Only the pressurization setting changes here; the door monitoring started in `MonitorDoor`
      // stays in place through the later phases.
      var setStateToPressurizing = wfActions.SetState(FSharpList<InstrumentSettings.Settings>.Cons(InstrumentSettings.Settings.NewPressurizationState(TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState.Pressurize),FSharpList<InstrumentSettings.Settings>.Empty));
      return WAkka.Common.CommonActions.bindBase(new RunPressurization(parameters,recv,wfActions,collectionDataRecv,instParameters,actor,pressuizeStartTime), setStateToPressurizing);}}
    /// <summary>
    /// Receives the persisted pressurization start time, logs it, starts monitoring that the door
    /// stays closed with `DoorOpen` as the error type, and then continues to `StartPressurizing`.
    /// </summary>
    [Serializable]
    internal sealed class MonitorDoor: FSharpFunc<DateTime,WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
    {
      public LeakCheckTypes.LeakCheckParameters parameters;
      public Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv;
      public WorkflowActions.IWorkflowActions wfActions;
      public Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
      public LeakCheckTypes.LeakCheckIntrumentParameters instParameters;
      public WAkka.Common.IActorContext actor;
      [DebuggerNonUserCode]
      internal MonitorDoor(LeakCheckTypes.LeakCheckParameters parameters,Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv,WorkflowActions.IWorkflowActions wfActions,Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv,LeakCheckTypes.LeakCheckIntrumentParameters instParameters,WAkka.Common.IActorContext actor){
      this.parameters = parameters;
      this.recv = recv;
      this.wfActions = wfActions;
      this.collectionDataRecv = collectionDataRecv;
      this.instParameters = instParameters;
      this.actor = actor;
      }
      public override WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(DateTime pressuizeStartTime){
      log.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string,Unit,string,string,DateTime>("Pressurize start time is %P()",new object[]{pressuizeStartTime},null)));
      // Only `DoorClosed(true)` is watched from this point, unlike the door-plus-laser list used
      // in `ResumeStateMonitoring`.
      FSharpList<InstrumentSettings.StateElement> doorClosedState = FSharpList<InstrumentSettings.StateElement>.Cons(InstrumentSettings.StateElement.NewDoorClosed(true),FSharpList<InstrumentSettings.StateElement>.Empty);
      var startMonitorState = wfActions.StartMonitoringState(WorkflowTypes.WorkflowErrorType.DoorOpen, doorClosedState);
      return WAkka.Common.CommonActions.bindBase(new StartPressurizing(parameters,recv,wfActions,collectionDataRecv,instParameters,actor,pressuizeStartTime), startMonitorState);}}
    /// <summary>
    /// Simple-actor action that reads the actor time, used as the pressurization start time that
    /// every poll in `waitForPressurization` measures from.
    /// </summary>
    [Serializable]
    internal sealed class GetPressurizeStartTime: FSharpFunc<Akkling.ActorRefs.IActorRef<object>,WAkka.Common.CommonActions.ActionBase<DateTime,WAkka.Simple.SimpleExtra>>
    {
      public WAkka.Common.IActorContext actor;
      [DebuggerNonUserCode]
      internal GetPressurizeStartTime(WAkka.Common.IActorContext actor){
      this.actor = actor;
      }
      public override WAkka.Common.CommonActions.ActionBase<DateTime,WAkka.Simple.SimpleExtra> Invoke(Akkling.ActorRefs.IActorRef<object> self){
      return WAkka.Simple.actor.Return<DateTime,WAkka.Simple.SimpleExtra>(TORRETO.DynamoCore.Common.Utilities.getActorTime(actor));}}
    /// <summary>
    /// Receives the actor context and records the pressurization start time before anything else in
    /// the pressurization phase. The time is captured before door monitoring and the Pressurize
    /// state change, and the polling loop measures elapsed time from it.
    /// </summary>
    [Serializable]
    internal sealed class RecordPressurizeStartTime: FSharpFunc<WAkka.Common.IActorContext,WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
    {
      public LeakCheckTypes.LeakCheckParameters parameters;
      public Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv;
      public WorkflowActions.IWorkflowActions wfActions;
      public Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
      public LeakCheckTypes.LeakCheckIntrumentParameters instParameters;
      [DebuggerNonUserCode]
      internal RecordPressurizeStartTime(LeakCheckTypes.LeakCheckParameters parameters,Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv,WorkflowActions.IWorkflowActions wfActions,Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv,LeakCheckTypes.LeakCheckIntrumentParameters instParameters){
      this.parameters = parameters;
      this.recv = recv;
      this.wfActions = wfActions;
      this.collectionDataRecv = collectionDataRecv;
      this.instParameters = instParameters;
      }
      public override WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(WAkka.Common.IActorContext actor){
      // The actor context received here is captured into `MonitorDoor` and every later step,
      // because each step that reads the time calls `getActorTime` with it.
      return WAkka.Common.CommonActions.bindBase(new MonitorDoor(parameters,recv,wfActions,collectionDataRecv,instParameters,actor), WAkka.EventSourced.Actions.persistSimple<DateTime, WAkka.EventSourced.NoSnapshotExtra>(WAkka.Common.CommonActions.bindBase(new GetPressurizeStartTime(actor), WAkka.Common.CommonActions.getActor<object,WAkka.Simple.SimpleExtra>())));}}
    /// <summary>
    /// Runs after the cuvette check. It reads the leak check settings from the monitored instrument
    /// state, or uses fixed defaults, then obtains the actor context and continues to
    /// `RecordPressurizeStartTime`.
    /// </summary>
    [Serializable]
    internal sealed class ReadInstrumentParameters: FSharpFunc<Unit,WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
    {
      public LeakCheckTypes.LeakCheckParameters parameters;
      public Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv;
      public WorkflowActions.IWorkflowActions wfActions;
      public Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
      public TORRETO.DynamoCore.Instrument.State.State.IState monitoredState;
      [DebuggerNonUserCode]
      internal ReadInstrumentParameters(LeakCheckTypes.LeakCheckParameters parameters,Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv,WorkflowActions.IWorkflowActions wfActions,Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv,TORRETO.DynamoCore.Instrument.State.State.IState monitoredState){
      this.parameters = parameters;
      this.recv = recv;
      this.wfActions = wfActions;
      this.collectionDataRecv = collectionDataRecv;
      this.monitoredState = monitoredState;
      }
      public override WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Unit unitVar){
      // The monitored state may lack a pressurization section, so the lookup returns an option;
      // null here means none.
      FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IPressurizationState> matchValue = TORRETO.DynamoCore.Instrument.State.State.getPressurizationState.Invoke(monitoredState);
      LeakCheckTypes.LeakCheckIntrumentParameters instParameters;
      if(matchValue != null){
      var pressurizationState = matchValue.Value;
      // Argument order is equilibration duration, leak check duration, pressurization duration,
      // and pressure drop threshold. The default line below uses the same order.
      instParameters = new LeakCheckTypes.LeakCheckIntrumentParameters(pressurizationState.EquilibrationDuration, pressurizationState.LeakCheckDuration, pressurizationState.PressurizationDuration, pressurizationState.PressureDropThreshold);
      }
      else
      {
        // Fallback when no pressurization state exists: equilibration 5.0, leak check 30.0,
        // pressurization 300.0, and threshold 0.05. Given how they are used, equilibration is in
        // minutes (5.0 × 60 = 300 s) and pressurization is in seconds.
        instParameters = new LeakCheckTypes.LeakCheckIntrumentParameters(5.0, 30.0, 300.0, 0.05);
      }
      // The actor context is fetched here and flows into all the timing steps that follow.
      return WAkka.Common.CommonActions.bindBase(new RecordPressurizeStartTime(parameters,recv,wfActions,collectionDataRecv,instParameters), WAkka.Common.CommonActions.unsafeGetActorCtx<WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>());}}
    /// <summary>
    /// Ends the cuvette correction path with Unit once door and laser monitoring has resumed. It is
    /// a single shared instance.
    /// </summary>
    [Serializable]
    internal sealed class MonitoringStarted: FSharpFunc<Unit,WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
    {
      [DebuggerNonUserCode]
      internal MonitoringStarted(){
      }
      public override WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Unit started){
      return WAkka.EventSourced.actor.Return<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>((Unit)null);}
      internal static readonly MonitoringStarted Instance=new MonitoringStarted();
    }
    /// <summary>
    /// Runs once the required cuvette, door and laser state has been reached. It restarts
    /// monitoring that the door stays closed and the laser stays enabled, reporting `DoorOpen` as
    /// the error type.
    /// </summary>
    [Serializable]
    internal sealed class ResumeStateMonitoring: FSharpFunc<Unit,WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
    {
      public WorkflowActions.IWorkflowActions wfActions;
      [DebuggerNonUserCode]
      internal ResumeStateMonitoring(WorkflowActions.IWorkflowActions wfActions){
      this.wfActions = wfActions;
      }
      public override WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Unit stateReached){
      // Monitors exactly the two conditions that `CheckCuvette` stopped before asking for a new
      // cuvette, so monitoring returns to its earlier set.
      return WAkka.Common.CommonActions.bindBase<Unit, Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(((FSharpFunc<Unit,WAkka.Common.CommonActions.ActionBase<Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>)MonitoringStarted.Instance), wfActions.StartMonitoringState(WorkflowTypes.WorkflowErrorType.DoorOpen, FSharpList<InstrumentSettings.StateElement>.Cons(InstrumentSettings.StateElement.NewDoorClosed(true),FSharpList<InstrumentSettings.StateElement>.Cons(InstrumentSettings.StateElement.NewLaserEnabled(true),FSharpList<InstrumentSettings.StateElement>.Empty))));}}
    /// <summary>
    /// Runs after the request for a valid cuvette has been sent. It waits until the instrument
    /// reports the PEEKZetaCell cuvette with the door closed and the laser enabled, then resumes
    /// monitoring.
    /// </summary>
    [Serializable]
    internal sealed class WaitForCuvetteState: FSharpFunc<Unit,WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
    {
      public WorkflowActions.IWorkflowActions wfActions;
      [DebuggerNonUserCode]
      internal WaitForCuvetteState(WorkflowActions.IWorkflowActions wfActions){
      this.wfActions = wfActions;
      }
      public override WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Unit requestSent){
      // All three conditions must hold together. Door and laser monitoring was stopped beforehand,
      // so opening the door to swap the cuvette does not raise a monitoring error during this
      // wait.
      return WAkka.Common.CommonActions.bindBase<Unit, Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(((FSharpFunc<Unit,WAkka.Common.CommonActions.ActionBase<Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>)new ResumeStateMonitoring(wfActions)), wfActions.WaitForState(FSharpList<InstrumentSettings.StateElement>.Cons(InstrumentSettings.StateElement.NewCuvette(TORRETO.DynamoCore.Instrument.State.CuvetteId.yz.PEEKZetaCell),FSharpList<InstrumentSettings.StateElement>.Cons(InstrumentSettings.StateElement.NewDoorClosed(true),FSharpList<InstrumentSettings.StateElement>.Cons(InstrumentSettings.StateElement.NewLaserEnabled(true),FSharpList<InstrumentSettings.StateElement>.Empty)))));}}
    /// <summary>
    /// Runs after door and laser monitoring has been stopped. It sends `WaitForValidCuvette` to
    /// `recv` so the receiver can ask for a cuvette change, then waits for the right state.
    /// </summary>
    [Serializable]
    internal sealed class RequestValidCuvette: FSharpFunc<Unit,WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
    {
      public Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv;
      public WorkflowActions.IWorkflowActions wfActions;
      [DebuggerNonUserCode]
      internal RequestValidCuvette(Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv,WorkflowActions.IWorkflowActions wfActions){
      this.recv = recv;
      this.wfActions = wfActions;
      }
      public override WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Unit monitoringStopped){
      return WAkka.Common.CommonActions.bindBase<Unit, Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(((FSharpFunc<Unit,WAkka.Common.CommonActions.ActionBase<Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>)new WaitForCuvetteState(wfActions)), WAkka.Common.CommonActions.send<LeakCheckTypes.LeakCheckMsg,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(recv, LeakCheckTypes.LeakCheckMsg.WaitForValidCuvette));}}
    /// <summary>
    /// Continuation after `TerminateWorkflow` for a missing cuvette state; it yields Unit. It is a
    /// single shared instance.
    /// </summary>
    [Serializable]
    internal sealed class TerminationCompleted: FSharpFunc<Unit,WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
    {
      [DebuggerNonUserCode]
      internal TerminationCompleted(){
      }
      public override WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Unit terminated){
      return WAkka.EventSourced.actor.Return<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>((Unit)null);}
      internal static readonly TerminationCompleted Instance=new TerminationCompleted();
    }
    /// <summary>
    /// Receives the monitored instrument state and checks the cuvette first. The cuvette check
    /// comes before reading the instrument parameters, and the pressurization chain continues
    /// through `ReadInstrumentParameters` only after it.
    /// </summary>
    [Serializable]
    internal sealed class CheckCuvette: FSharpFunc<TORRETO.DynamoCore.Instrument.State.State.IState,WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
    {
      public LeakCheckTypes.LeakCheckParameters parameters;
      public Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv;
      public WorkflowActions.IWorkflowActions wfActions;
      public Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
      [DebuggerNonUserCode]
      internal CheckCuvette(LeakCheckTypes.LeakCheckParameters parameters,Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv,WorkflowActions.IWorkflowActions wfActions,Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv){
      this.parameters = parameters;
      this.recv = recv;
      this.wfActions = wfActions;
      this.collectionDataRecv = collectionDataRecv;
      }
      public override WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(TORRETO.DynamoCore.Instrument.State.State.IState monitoredState)
      {
      // Built up front from the same monitored state snapshot. It is bound after the cuvette
      // check, so the parameter lookup uses the state read at the start of the workflow.
      var f = new ReadInstrumentParameters(parameters,recv,wfActions,collectionDataRecv,monitoredState);
      FSharpOption<TORRETO.DynamoCore.Instrument.State.State.ICuvetteState> matchValue = TORRETO.DynamoCore.Instrument.State.State.getCuvetteState.Invoke(monitoredState);
      WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> cuvetteCheck;
      if(matchValue != null){
      var value = matchValue.Value;
      var cuvetteId = value.CuvetteId;
      // Any cuvette other than PEEKZetaCell starts the correction path: stop monitoring, request a
      // valid cuvette, wait for it, and resume monitoring.
      if(!cuvetteId.Equals((object)TORRETO.DynamoCore.Instrument.State.CuvetteId.yz.PEEKZetaCell, LanguagePrimitives.GenericEqualityComparer)){
      // Monitoring must stop before the request, because changing the cuvette means opening the
      // door, which the `DoorClosed(true)` monitor would otherwise report.
      var stopMonitoring = wfActions.StopMonitoringState(FSharpList<InstrumentSettings.StateElement>.Cons(InstrumentSettings.StateElement.NewDoorClosed(true),FSharpList<InstrumentSettings.StateElement>.Cons(InstrumentSettings.StateElement.NewLaserEnabled(true),FSharpList<InstrumentSettings.StateElement>.Empty)));
      cuvetteCheck = WAkka.Common.CommonActions.bindBase(new RequestValidCuvette(recv,wfActions), stopMonitoring);
      }
      else
      {
        // The correct cuvette is already present, so this branch does nothing and yields Unit.
        cuvetteCheck = WAkka.EventSourced.actor.Zero<WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>();
      }
      }
      else
      {
        // No cuvette state in the monitored state terminates the workflow with a
        // `StateMissingError` naming the cuvette.
        var terminate = wfActions.TerminateWorkflow<Unit>(WorkflowTypes.WorkflowErrorType.NewStateMissingError("cuvette"));
        cuvetteCheck = WAkka.Common.CommonActions.bindBase(TerminationCompleted.Instance, terminate);
      }
      // All three branches yield Unit, and `ReadInstrumentParameters` is bound after whichever
      // branch ran.
      return WAkka.Common.CommonActions.bindBase(f, cuvetteCheck);}}
    /// <summary>
    /// First step after `program` obtains the actor. It logs the start, fetches the monitored
    /// instrument state, and passes it to `CheckCuvette`.
    /// </summary>
    [Serializable]
    internal sealed class StartWorkflow: FSharpFunc<Akkling.ActorRefs.IActorRef<object>,WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
    {
      public LeakCheckTypes.LeakCheckParameters parameters;
      public Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv;
      public WorkflowActions.IWorkflowActions wfActions;
      public Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
      [DebuggerNonUserCode]
      internal StartWorkflow(LeakCheckTypes.LeakCheckParameters parameters,Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> recv,WorkflowActions.IWorkflowActions wfActions,Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv){
      this.parameters = parameters;
      this.recv = recv;
      this.wfActions = wfActions;
      this.collectionDataRecv = collectionDataRecv;
      }
      public override WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Akkling.ActorRefs.IActorRef<object> self)
      {
      log.Info("Starting leak check workflow");
      // The state is read once here; both the cuvette check and the parameter lookup work from
      // this single snapshot.
      var getState = wfActions.GetMonitoredState();
      return WAkka.Common.CommonActions.bindBase(new CheckCuvette(parameters, recv, wfActions, collectionDataRecv), getState);}}
    /// <summary>
    /// Turns published collection data back into a `LeakCheckResult` for whatever runs measurement
    /// calculations on this workflow's output.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Calculations
    {
      /// <summary>
      /// Obtains the actor and then extracts the leak check result from `collectionData`. No
      /// calculation is applied, so the result returned is the one that `PublishLeakCheckResult`
      /// wrapped.
      /// </summary>
      [CompilationArgumentCounts(new int[]{1, 1, 1})]
      internal static WAkka.Common.CommonActions.ActionBase<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> performCalculations(Akka.Actor.IActorRefFactory _parent,WorkflowActions.IWorkflowActions wfActions,WorkflowTypes.CollectionData collectionData){
      var analysisMonitor = WAkka.Common.CommonActions.bindBase(new ExtractLeakCheckResult(wfActions, collectionData), WAkka.Common.CommonActions.getActor<object,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>());
      return analysisMonitor;}
      /// <summary>
      /// Final step of the calculation chain. It passes the extracted result through unchanged and
      /// is a single shared instance.
      /// </summary>
      [Serializable]
      internal sealed class ReturnMeasurement: FSharpFunc<LeakCheckTypes.LeakCheckResult,WAkka.Common.CommonActions.ActionBase<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
      {
        [DebuggerNonUserCode]
        internal ReturnMeasurement(){
        }
        public override WAkka.Common.CommonActions.ActionBase<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(LeakCheckTypes.LeakCheckResult measurement){
        return WAkka.EventSourced.actor.Return<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(measurement);}
        internal static readonly ReturnMeasurement Instance=new ReturnMeasurement();
      }
      /// <summary>
      /// Checks that the collection data is a leak check result. If it is, it returns the wrapped
      /// result; otherwise it terminates the workflow with `UnexpectedCollectionDataType`.
      /// </summary>
      [Serializable]
      internal sealed class ExtractLeakCheckResult: FSharpFunc<Akkling.ActorRefs.IActorRef<object>,WAkka.Common.CommonActions.ActionBase<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
      {
        public WorkflowActions.IWorkflowActions wfActions;
        public WorkflowTypes.CollectionData collectionData;
        [DebuggerNonUserCode]
        internal ExtractLeakCheckResult(WorkflowActions.IWorkflowActions wfActions,WorkflowTypes.CollectionData collectionData){
        this.wfActions = wfActions;
        this.collectionData = collectionData;
        }
        public override WAkka.Common.CommonActions.ActionBase<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Akkling.ActorRefs.IActorRef<object> self){
        // The cast is reached only when `IsLeakCheckCollectionResult` is true, so it cannot fail.
        // `item.data` undoes the `LeakCheckCollectionResult` wrapping applied in
        // `PublishLeakCheckResult`. Any other case goes to `TerminateWorkflow` instead.
        var calculationAction = WAkka.Common.CommonActions.bindBase(ReturnMeasurement.Instance, collectionData.IsLeakCheckCollectionResult ? WAkka.EventSourced.actor.Return<LeakCheckTypes.LeakCheckResult,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(((WorkflowTypes.CollectionData.LeakCheckCollectionResult)(object)collectionData).item.data) : wfActions.TerminateWorkflow<LeakCheckTypes.LeakCheckResult>(WorkflowTypes.WorkflowErrorType.UnexpectedCollectionDataType));
        return calculationAction;}}
    }
  }
}
