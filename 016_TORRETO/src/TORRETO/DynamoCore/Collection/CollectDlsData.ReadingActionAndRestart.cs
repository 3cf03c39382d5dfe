/*
 * Folds one incoming DLS reading into the collection state and defines small helpers used by the
 * collection workflow. ReadingAction picks a start time and reading list and prepends the
 * translated reading. It then either returns the updated state or, for a finished integration,
 * fetches a logger and passes everything on to vd. RestartResult is a two-case value, either
 * Restarted carrying a State or the data-free AutoAttenuationStarted, whose equality, ordering and
 * hashing compare the case tag first and then the Restarted state. The remaining function objects
 * return unit at once (vh, vj), log a setting and succeed (vi, vk), pass a value through (vl),
 * repeat an auto-attenuation check through getAA and bah (vm), or bump the retry count in
 * AutoLevelingFinalState (vn).
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using WAkka.Common;
using static WAkka.EventSourced;
using static WAkka.Simple;
using TORRETO.DynamoCore.Common;
using TORRETO.DynamoCore.Instrument.Control;
using static TORRETO.DynamoCore.Instrument.Data.Readings;
using TORRETO.DynamoCore.Instrument.State;
using static WAkka.Common.CommonActions;
using MeasurementDlsReading = TORRETO.DynamoCore.Common.Measurements.DlsReading;

namespace TORRETO.DynamoCore.Collection {
  internal static partial class CollectDlsData {
  internal static partial class Private {
  internal sealed partial class
    ReadingAction :
    FSharpFunc<IActorContext, ActionBase<CollectDlsData.Private.State, SimpleExtra>> {
    /// <summary>
    /// Works from the captured reading, state, parameters and aaFailed. The chosen state and start
    /// time go into FSharpRef cells rather than plain locals, so the same cells can be handed to vd
    /// and read there after the logger is fetched.
    /// </summary>
    public override ActionBase<CollectDlsData.Private.State, SimpleExtra> Invoke(
      IActorContext actorCtx) {
    // The default value is only a placeholder; both branches below overwrite it before it is
    // stored or used.
    DateTime startTime = default(DateTime);
    // The cell starts out holding null and is filled in both branches, so any read of
    // state_.contents below always sees a real State.
    FSharpRef<CollectDlsData.Private.State> state_ = new FSharpRef<State>(null);
    FSharpRef<DateTime> startTime_ = new FSharpRef<DateTime>(startTime);
    bool acfIntegrationStart = this.reading.acfIntegrationStart;
    // A null option here is the None case, meaning no start time has been saved yet, which forces
    // the fresh-start branch.
    FSharpOption<DateTime> savedStart = this.state.bap;
    // A saved start time is reused only while the reading does not flag the start of a new
    // integration; otherwise the run is treated as starting fresh.
    if (!acfIntegrationStart && savedStart!=null) {
      startTime = savedStart.Value;
      // The state is kept whole, including its existing reading list, so the new reading is added
      // to the readings of the integration already under way.
      state_.contents = this.state;
      startTime_.contents = startTime;
    } else {
      // The fresh start time comes from the actor context, not from the reading itself.
      startTime = Utilities.getActorTime(actorCtx);
      // A new integration resets the reading list to empty and stamps the start with the current
      // actor time, so readings from the earlier integration are dropped rather than merged.
      state_.contents = new State(this.state.bao, FSharpOption<DateTime>.Some(startTime), FSharpList<MeasurementDlsReading>.Empty,
                                this.state.bar, this.state.bas, this.state.bat, this.state.bau);
    // Both branches set the start-time cell to the same value as startTime, so vd receives the
    // time chosen here whichever branch ran.
    startTime_.contents = startTime; }
    // The translated reading is prepended, so the list holds the newest reading first; anything
    // that needs time order must reverse it.
    FSharpList<MeasurementDlsReading> drs = (FSharpList<MeasurementDlsReading>.Cons(
        translateDlsReading(this.reading), state_.contents.baq));
    // The integration status decides between the two ways out of this method.
    Acf intStatus = this.reading.acf;
    // Only a finished integration carries correlation data and goes on to the logged measurement
    // step; every other status just stores the readings and returns.
    if (intStatus is Acf.IntegrationDone) {
      // The cast cannot fail because the type test just above matched this case.
      Acf.IntegrationDone intReading =
          ((Acf.IntegrationDone)intStatus);
    // The correlation values are the data carried by the finished-integration case and are handed
    // on unchanged to vd.
    double[] correlation = intReading.Item;
    // The new measurement's number is one more than the count already held, so the first
    // measurement is 1, and with three stored the next is 4.
    int acqNum = state_.contents.bas.Length+1;
    // The logger is fetched first and then passed to vd together with the shared refs, so vd sees
    // the state and start time chosen above.
    return CommonActions.bindBase<Logger, CollectDlsData.Private.State, SimpleExtra>(
         new CollectDlsData.Private.vd(this.parameters, this.reading, this.aaFailed, state_, startTime_, drs, correlation, acqNum),
         CommonActions.getLogger<SimpleExtra>()); }
    // The returned state keeps every other field unchanged and replaces only the reading list with
    // the one that includes the new reading.
    return WAkka.Simple.actor.Return<CollectDlsData.Private.State, SimpleExtra>(new State(
                                                                state_.contents.bao,
                                                                state_.contents.bap, drs,
                                                                state_.contents.bar, state_.contents.bas, state_.contents.bat, state_.contents.bau)); }
    }

  /// <summary>
  /// Two-case result. Restarted holds a State, and AutoAttenuationStarted holds nothing.
  /// Comparison, hashing and equality look at the case tag first and only compare states when both
  /// values are Restarted.
  /// </summary>
  [System.Serializable]
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
  [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
  internal abstract class RestartResult : IEquatable<CollectDlsData.Private.RestartResult>,
                                                      System.Collections.IStructuralEquatable, IComparable<CollectDlsData.Private.RestartResult>, IComparable,
                                                      System.Collections.IStructuralComparable {
    /// <summary>
    /// The attenuation case carries no data, so one shared instance serves every use and a type
    /// check is enough to recognise it.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] internal readonly static RestartResult _unique_AutoAttenuationStarted = (RestartResult)new RestartResult._AutoAttenuationStarted();

    /// <summary>
    /// The constructor is internal, so only the nested case classes below derive from this type.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute] internal RestartResult() {
    }
    /// <summary>
    /// Each call wraps the state in a new Restarted object. Two results built from equal states are
    /// still equal under Equals, even though they are distinct objects.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)] internal static RestartResult NewRestarted(State item)
      => (RestartResult) (new RestartResult.Restarted(item));

    /// <summary>
    /// Decided by a type test on the runtime case, not by a stored flag.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCodeAttribute] internal bool IsRestarted {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      get { return this is Private.RestartResult.Restarted; }
    }

    /// <summary>
    /// Always returns the one shared instance from the static field, so callers never allocate a
    /// new attenuation case.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCodeAttribute] internal static Private.RestartResult AutoAttenuationStarted {
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      get { return _unique_AutoAttenuationStarted; }
    }

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCodeAttribute] internal bool IsAutoAttenuationStarted {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      get { return this is Private.RestartResult._AutoAttenuationStarted; }
    }

    /// <summary>
    /// Any value that is not the attenuation case counts as tag 0, and that is exactly the
    /// Restarted case.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCodeAttribute] internal int Tag {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      get {
        // Restarted is tag 0 and AutoAttenuationStarted is tag 1; comparison and hashing rely on
        // this numbering.
        return this is Private.RestartResult._AutoAttenuationStarted? 1: 0; }
    }

    /// <summary>
    /// Used by the DebuggerDisplay attribute on this type, and formats the value with the %+0.8A
    /// pattern for the debugger view.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal object __DebugDisplay() { return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RestartResult, string>>(
                                        new PrintfFormat<FSharpFunc<RestartResult, string>, Unit, string, string, string>("%+0.8A")).Invoke(this); }

    /// <summary>
    /// Formats the whole value, case name and any state, with the %+A pattern.
    /// </summary>
    public override string ToString() { return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RestartResult, string>>(
                                        new PrintfFormat<FSharpFunc<RestartResult, string>, Unit, string, string, Private.RestartResult>("%+A")).Invoke(this); }
    /// <summary>
    /// A null value sorts before any non-null value, and two nulls compare equal. For example,
    /// Restarted against AutoAttenuationStarted gives tag1 0 and tag2 1, so the result is 0 − 1 =
    /// −1.
    /// </summary>
    public int CompareTo(Private.RestartResult obj) { if (this == null) {
                                                       return (obj == null)? 0: -1; }
                                                      else { if (obj == null) {
                                                              return 1; }
                                       // Tags are derived again by type test here instead of
                                       // reading the Tag property, and they give the same numbers.
                                       int tag1 = this is RestartResult._AutoAttenuationStarted? 1: 0;
                                       int tag2 = obj is RestartResult._AutoAttenuationStarted? 1: 0;
                                       // Cases are ordered by tag, so Restarted sorts before
                                       // AutoAttenuationStarted; two Restarted values are compared
                                       // by their states.
                                       return (tag1 == tag2)? this is Restarted? (((RestartResult.Restarted)(this))).item.CompareTo((object)(((RestartResult.Restarted)(obj))).item, LanguagePrimitives.GenericComparer): 0:
                                               tag1 - tag2; }}

    /// <summary>
    /// The cast means any argument that is not a RestartResult throws an InvalidCastException,
    /// while null passes through and is handled by the typed overload.
    /// </summary>
    public int CompareTo(object obj) { return CompareTo((Private.RestartResult) obj); }
    /// <summary>
    /// Same ordering as the typed overload, except that the caller's comparer is passed into the
    /// state comparison instead of the generic comparer.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp) {
      Private.RestartResult obj_ = ((Private.RestartResult)(obj));
      if (this == null) {
        return ((Private.RestartResult)(obj) == null)? 0: -1; }
       else { if ((Private.RestartResult)(obj) == null) {
               return 1; }
      int tag1 = this is RestartResult._AutoAttenuationStarted? 1: 0;
      int tag2 = obj_ is RestartResult._AutoAttenuationStarted? 1: 0;
      // Two attenuation values have the same tag and no data, so they compare as 0.
      return (tag1 == tag2)? this is Restarted? (((RestartResult.Restarted)(this))).item.CompareTo(
                                                          (object)(((RestartResult.Restarted)(obj_))).item, comp): 0: tag1 - tag2; }}

    /// <summary>
    /// A Restarted value hashes to −1640531527 plus its state's hash under the given comparer. For
    /// example, a state hash of 10 gives −1640531517, and the attenuation case gives 1.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp) { if (this != null) {
// num stays 0, so the shifted terms it feeds add nothing to the Restarted hash.
int num = 0;
                                                                     // Only Restarted mixes its state's hash into the
                                                                     // result; the data-free attenuation case always
                                                                     // hashes to 1.
                                                                     return this is Restarted? -1640531527+((((RestartResult.Restarted)(this))).item.GetHashCode(comp)+((num<<6)+(num>>2))): this is RestartResult._AutoAttenuationStarted? 1: 0; }
                                                      // A null instance hashes to 0.
                                                      return 0; }

    /// <summary>
    /// Uses the F# generic equality comparer, so the state's structural hash decides the result for
    /// Restarted values.
    /// </summary>
    public sealed override int GetHashCode() { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
    /// <summary>
    /// Anything that is not a RestartResult, null included, compares unequal to a non-null value
    /// here.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp) { if (this != null) {
Private.RestartResult obj_ = obj as Private.RestartResult;
                                                                 if (obj_ == null) {
                                                                   return false; }
                                                                 int tag1 = this is RestartResult._AutoAttenuationStarted? 1: 0;
                                                                 int tag2 = obj_ is RestartResult._AutoAttenuationStarted? 1: 0;
                                                                 // Values with the same tag are equal when they are
                                                                 // both the attenuation case, or when both are
                                                                 // Restarted and their states are equal under the
                                                                 // given comparer.
                                                                 return (tag1 == tag2)? this is Restarted? (((RestartResult.Restarted)(this))).item.Equals((object)(((RestartResult.Restarted)(obj_))).item, comp): true: false; }
                                                  else { return !(!(ReferenceEquals(obj, null))); }}

    /// <summary>
    /// Unlike the comparer overload, this one compares the two states with their own Equals,
    /// without an outside comparer.
    /// </summary>
    public bool Equals(Private.RestartResult obj) { if (this == null) {
                                                      return (obj == null)? true: false; }
                    else { if (obj == null) {
                          return false; }
                    int tag1 = this is RestartResult._AutoAttenuationStarted? 1: 0;
                    int tag2 = obj is RestartResult._AutoAttenuationStarted? 1: 0;
return (tag1 == tag2)? this is Restarted? (((RestartResult.Restarted)(this))).item.Equals((((RestartResult.Restarted)(obj))).item): true: false; }}

    /// <summary>
    /// Anything that is not a RestartResult, null included, is unequal.
    /// </summary>
    public sealed override bool Equals(object obj) { if (obj is Private.RestartResult) {
                                Private.RestartResult obj_ = ((Private.RestartResult)(obj));
                                return this.Equals(obj_); }
                   return false; }
/// <summary>
/// Case holding the state produced by a restart. The field is readonly and set only in the
/// constructor.
/// </summary>
[System.Serializable][System.Runtime.CompilerServices.SpecialName]
[System.Diagnostics.DebuggerTypeProxyAttribute(typeof(RestartResult.RestartedDebugView))]
[System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    internal class Restarted : Private.RestartResult {
[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly State item;
[System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal Restarted(Private.State item) : base() {
        this.item = item; }

/// <summary>
/// Exposes the carried state; the debugger proxy below shows this same field.
/// </summary>
[CompilationMapping(SourceConstructFlags.Field, 0, 0)]
[System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal Private.State Item {
[System.Diagnostics.DebuggerNonUserCodeAttribute]
      get { return this.item; } }
       }
/// <summary>
/// Data-free case. The shared instance kept in the static field of the base type is the one
/// normally handed out.
/// </summary>
[System.Serializable][System.Runtime.CompilerServices.SpecialName]
[System.Diagnostics.DebuggerTypeProxyAttribute(typeof(RestartResult.AutoAttenuationStartedDebugView))]
[System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    internal class _AutoAttenuationStarted : Private.RestartResult {
[System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal _AutoAttenuationStarted() : base() { }
       }
/// <summary>
/// Debugger proxy that shows a Restarted value as its single Item.
/// </summary>
[System.Runtime.CompilerServices.SpecialName] internal class RestartedDebugView {
[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Private.RestartResult.Restarted _obj;
[System.Diagnostics.DebuggerNonUserCodeAttribute] public RestartedDebugView(Private.RestartResult.Restarted obj) {
this._obj = obj; }

[CompilationMapping(SourceConstructFlags.Field, 0, 0)]
[System.Diagnostics.DebuggerNonUserCodeAttribute] public Private.State Item {
[System.Diagnostics.DebuggerNonUserCodeAttribute]
    get { return this._obj.item; } } }
/// <summary>
/// Debugger proxy for the attenuation case; there is no data to show beyond the wrapped object.
/// </summary>
[System.Runtime.CompilerServices.SpecialName] internal class AutoAttenuationStartedDebugView {
[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Private.RestartResult._AutoAttenuationStarted _obj;
[System.Diagnostics.DebuggerNonUserCodeAttribute] public AutoAttenuationStartedDebugView(Private.RestartResult._AutoAttenuationStarted obj) {
this._obj = obj; } } }
  /// <summary>
  /// Stateless function that ignores its unit argument and yields an event-sourced action that
  /// completes at once with unit.
  /// </summary>
  [System.Serializable]
  internal sealed class
    vh :
    FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>> {

    [System.Diagnostics.DebuggerNonUserCodeAttribute] internal vh() {
    }

    public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(
      Unit _arg1) {
      // Completes immediately with no value; used where a step needs nothing done.
      return WAkka.EventSourced.actor.Return<Unit, EventSourcedExtra<NoSnapshotExtra>>(null);
    }
    /// <summary>
    /// One shared instance is enough because the class holds no fields.
    /// </summary>
    internal static readonly Private.vh _instance = new Private.vh();
}

    /// <summary>
    /// Maps a percentage to Ok of unit after logging it, so it can sit where a step expects a
    /// Result-returning function.
    /// </summary>
    [System.Serializable]
    internal sealed class
      vi :
      FSharpFunc<double, FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>> {

      [System.Diagnostics.DebuggerNonUserCodeAttribute] internal vi() {
      }

      public override FSharpResult<Unit, WorkflowTypes.WorkflowErrorType> Invoke(
        double value) {
        // Logs the laser power setting and always succeeds, so logging never stops the workflow.
        CollectDlsData.Private.log.Info(PrintfModule.PrintFormatToStringThen<string>(
                                    new PrintfFormat<string, Unit, string, string, double>(
                                    "set laser power to %P() percent", new object[] {value}, null))); return FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>.NewOk(null); }

      /// <summary>
      /// Shared instance; the class carries no state.
      /// </summary>
      internal static readonly Private.vi _instance = new Private.vi();
}

    /// <summary>
    /// Does the same as vh, a function from unit to an event-sourced action that completes at once
    /// with unit.
    /// </summary>
    [System.Serializable]
    internal sealed class
      vj :
      FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>> {

      [System.Diagnostics.DebuggerNonUserCodeAttribute] internal vj() {
      }

      public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(
        Unit _arg1) {
        return WAkka.EventSourced.actor.Return<Unit, EventSourcedExtra<NoSnapshotExtra>>(null);
      }
      internal static readonly Private.vj _instance = new Private.vj();
}

      /// <summary>
      /// Maps an attenuation percentage to Ok of unit after logging it.
      /// </summary>
      [System.Serializable]
      internal sealed class
        vk :
        FSharpFunc<double, FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>> {

        [System.Diagnostics.DebuggerNonUserCodeAttribute] internal vk() {
        }

        public override FSharpResult<Unit, WorkflowTypes.WorkflowErrorType> Invoke(
          double value) {
          // Logs the attenuation level setting and always succeeds in the same way as the laser
          // power log.
          CollectDlsData.Private.log.Info(PrintfModule.PrintFormatToStringThen<string>(
                                      new PrintfFormat<string, Unit, string, string, double>(
                                      "set attenuation level to %P() percent", new object[] {value}, null))); return FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>.NewOk(null); }

        internal static readonly Private.vk _instance = new Private.vk();
}

        /// <summary>
        /// Identity into a Result. For example, 42.5 becomes Ok 42.5, and no error is ever
        /// produced.
        /// </summary>
        [System.Serializable]
        internal sealed class
          vl :
          FSharpFunc<double, FSharpResult<double, WorkflowTypes.WorkflowErrorType>> {

          [System.Diagnostics.DebuggerNonUserCodeAttribute] internal vl() {
          }

          public override FSharpResult<double, WorkflowTypes.WorkflowErrorType> Invoke(
            double arg0) {
            // Passes the value through unchanged as a success.
            return FSharpResult<double, WorkflowTypes.WorkflowErrorType>.NewOk(arg0);
          }
          internal static readonly Private.vl _instance = new Private.vl();
}

          /// <summary>
          /// Handles one state-update message by asking getAA whether auto-attenuation is still
          /// settling, and either finishes or continues through bah with the same captured
          /// settings.
          /// </summary>
          [System.Serializable]
          internal sealed class
            vm<a> :
            FSharpFunc<StateActor.StateUpdate, ActionBase<FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>, SimpleExtra>> {
            public WorkflowTypes.Context<a> ctx;
            public InstrumentActions.IAttenuationActions attenuator;
            public bool isDlsEls;
            /// <summary>
            /// Passed unchanged into getAA and bah; vm itself never calls it.
            /// </summary>
            public FSharpFunc<bool, Unit> setAaFailed;
[System.Diagnostics.DebuggerNonUserCodeAttribute] internal vm(WorkflowTypes.Context<a> ctx, InstrumentActions.IAttenuationActions attenuator, bool isDlsEls, FSharpFunc<bool, Unit> setAaFailed) {
              this.ctx = ctx;
              this.attenuator = attenuator;
              this.isDlsEls = isDlsEls;
              this.setAaFailed = setAaFailed;
            }

            public override ActionBase<FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>, SimpleExtra> Invoke(
              StateActor.StateUpdate msg) {
              // getAA reports whether auto-attenuation is still settling; an error ends the wait
              // at once and is passed back to the caller.
              return bindBase(FuncConvert.FromFunc<FSharpResult<bool, WorkflowTypes.WorkflowErrorType>, ActionBase<FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>, SimpleExtra>>(aaResult => {
                        // An error from getAA is wrapped in a new error result of the unit-valued
                        // type and returned without waiting further.
                        if (aaResult.IsError) {
                        WorkflowTypes.WorkflowErrorType e = aaResult.ErrorValue;
                        return WAkka.Simple.actor.Return<FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>, SimpleExtra>(FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>.NewError(e)); }
                   bool waitMore = aaResult.ResultValue;
                   // Once settling is done the wait finishes with success; otherwise waitForDone
                   // is entered again with the same settings, so the wait repeats until getAA
                   // reports done or fails.
                   if (!waitMore) {
                     // The debug line is written only when the wait ends successfully.
                     CollectDlsData.Private.log.Debug("Done waiting for auto-attenuation");
                     return WAkka.Simple.actor.Return<FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>, SimpleExtra>(FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>.NewOk(null)); }
                   // The trailing null is the unit argument for bah. The four captured values are
                   // forwarded as they are, so every repeat uses the same context, attenuator and
                   // flags.
                   return CollectDlsData.Private.bah(this.ctx, this.attenuator, this.isDlsEls, this.setAaFailed, null); }),
                   CollectDlsData.Private.getAA(this.ctx, this.attenuator, msg, this.isDlsEls, this.setAaFailed)); }

          }

          /// <summary>
          /// Function that takes unit and yields a copy of the captured AutoLevelingFinalState with
          /// its ban count raised by one.
          /// </summary>
          [System.Serializable]
          internal sealed class
            vn :
            FSharpFunc<Unit, ActionBase<FSharpResult<Private.AutoLevelingFinalState, string>, EventSourcedExtra<NoSnapshotExtra>>> {
            public TORRETO.DynamoCore.Collection.CollectDlsData.Private.AutoLevelingFinalState autoLevelingFinalState;
[System.Diagnostics.DebuggerNonUserCodeAttribute] internal vn(TORRETO.DynamoCore.Collection.CollectDlsData.Private.AutoLevelingFinalState autoLevelingFinalState) {
              this.autoLevelingFinalState = autoLevelingFinalState; }

            /// <summary>
            /// For example, a state with ban 2 yields one with ban 3. The result is always Ok, so
            /// this action never produces the string error case.
            /// </summary>
            public override ActionBase<FSharpResult<Private.AutoLevelingFinalState, string>, EventSourcedExtra<NoSnapshotExtra>> Invoke(
              Unit _arg4) {
              // Counts one more auto-levelling retry; the other two fields are carried over
              // unchanged.
              return WAkka.EventSourced.actor.Return<FSharpResult<CollectDlsData.Private.AutoLevelingFinalState, string>, EventSourcedExtra<NoSnapshotExtra>>(
                        FSharpResult<CollectDlsData.Private.AutoLevelingFinalState, string>.NewOk(new CollectDlsData.Private.AutoLevelingFinalState(this.autoLevelingFinalState.bal, this.autoLevelingFinalState.bam, this.autoLevelingFinalState.ban+1)));
            }
          }

          [System.Serializable]
          internal sealed partial class
            vo<a> :
            FSharpFunc<Unit, ActionBase<FSharpResult<CollectDlsData.Private.AutoLevelingFinalState, string>, EventSourcedExtra<NoSnapshotExtra>>> {
            /// <summary>
            /// Captures the workflow context, the laser actions and the current
            /// AutoLevelingFinalState for an action that yields either an updated
            /// AutoLevelingFinalState or a string error.
            /// </summary>
            public WorkflowTypes.Context<a> ctx;
            public InstrumentActions.ILaserActions laser;
            public CollectDlsData.Private.AutoLevelingFinalState autoLevelingFinalState;
          }
        }
      }
    }
