/*
 * Holds the state that a measurement progress loop carries between messages, plus the closures
 * that advance it. HandleProgress takes one MeasProgress message and the current ProgressState.
 * Depending on the message tag, it either returns a new state directly or first sends a matching
 * CollectionMsg to recv and then returns a state through one of the ReturnState closures.
 * ContinueWithState feeds each resulting state back into ProgressLoop with the same parentRcv,
 * recv and totalItemsPerWell, so only the state changes from one step to the next. For an
 * unrecognised tag, parentRcv is told ProgressStopped and the loop stops. ReportDelayProgress
 * turns elapsed and total delay times into a percentage message for an actor.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Collection{
  /// <summary>Functions for interacting with PlateMeasurementProgram.</summary>
  public static partial class PlateMeasurementProgram{
    internal static partial class Progress{
      internal partial class MeasProgress : global::System.IEquatable<MeasProgress>, global::System.Collections.IStructuralEquatable, global::System.IComparable<MeasProgress>, global::System.IComparable, global::System.Collections.IStructuralComparable{
        /// <summary>
        /// Debugger view for a DelayingBetweenMeasurements message that shows only its progress
        /// value.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class DelayingBetweenMeasurementsDebugView{
          /// <summary>
          /// Hidden from the debugger, so the wrapped message appears only through the progress
          /// property.
          /// </summary>
          [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal DelayingBetweenMeasurements _obj;
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          public DelayingBetweenMeasurementsDebugView(DelayingBetweenMeasurements obj){
            _obj = obj;
          }
          /// <summary>
          /// The mapping marks this as field 0 of union case 8, which is the tag HandleProgress
          /// casts to DelayingBetweenMeasurements; it reads the wrapped message's _progress
          /// directly.
          /// </summary>
          [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 8, 0)]
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          public double progress{
            [DebuggerNonUserCode]
            get{
              return _obj._progress;
            }
          }
        }
      }
      /// <summary>
      /// Immutable record of where the loop is: the current collection info, an item count, the
      /// measurement id and an optional last progress value. Every change builds a new instance;
      /// HandleProgress and the Return closures never mutate one.
      /// </summary>
      [global::System.Serializable]
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType | global::Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
      internal sealed class ProgressState : global::System.IEquatable<ProgressState>, global::System.Collections.IStructuralEquatable, global::System.IComparable<ProgressState>, global::System.IComparable, global::System.Collections.IStructuralComparable{
        /// <summary>
        /// Built as CollectionInfo(measId, measNum, scanNum, well); this argument order is the one
        /// used in Default, MovingToWell and NextMeasurementId below.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal TORRETO.DynamoCore.Common.Plates.CollectionInfo _collectionInfo;
        /// <summary>
        /// Item count within the current well. MovingToWell and StartNewScan reset it to 0, and the
        /// tag 3 handler passes it plus one to ReportMeasurementProgress.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int _numItems;
        /// <summary>
        /// Set together with _collectionInfo's measId in Default and in the NextMeasurementId
        /// handler, so the two normally hold the same id.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int _measurementId;
        /// <summary>
        /// An F# option, where null stands for None; it is None in a fresh state and after moving
        /// to a new well.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::Microsoft.FSharp.Core.FSharpOption<double> _lastProgress;
        /// <summary>
        /// The mapping indices 0 to 3 give the record field order, which matches the constructor
        /// parameters and the order in which Equals compares fields.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        internal TORRETO.DynamoCore.Common.Plates.CollectionInfo collectionInfo{
          [DebuggerNonUserCode]
          get{
            return _collectionInfo;
          }
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        internal int numItems{
          [DebuggerNonUserCode]
          get{
            return _numItems;
          }
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        internal int measurementId{
          [DebuggerNonUserCode]
          get{
            return _measurementId;
          }
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
        internal global::Microsoft.FSharp.Core.FSharpOption<double> lastProgress{
          [DebuggerNonUserCode]
          get{
            return _lastProgress;
          }
        }
        /// <summary>
        /// Stores the four values as given, with no range checks, so negative counts or ids pass
        /// through unchanged.
        /// </summary>
        internal ProgressState(TORRETO.DynamoCore.Common.Plates.CollectionInfo collectionInfo, int numItems, int measurementId, global::Microsoft.FSharp.Core.FSharpOption<double> lastProgress){
          this._collectionInfo = collectionInfo;
          this._numItems = numItems;
          this._measurementId = measurementId;
          this._lastProgress = lastProgress;
        }
        /// <summary>
        /// Uses F# structured printing with %+A, which also shows the non-public fields.
        /// </summary>
        public override string ToString(){
          return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<ProgressState, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Collection.PlateMeasurementProgram.Progress.ProgressState, string>, global::Microsoft.FSharp.Core.Unit, string, string>("%+A")).Invoke(this);
        }
        /// <summary>
        /// For a non-null receiver, the ordering comes from Progress.apw, which receives both
        /// records and a null third argument.
        /// </summary>
        public int CompareTo(ProgressState obj){
          if(this == null){
            return ((object)obj == null) ? 0 : -1;
          }else return Progress.apw(this, obj, null);
        }
        /// <summary>
        /// Casts directly, so a non-ProgressState argument throws InvalidCastException, while null
        /// passes through to the typed overload.
        /// </summary>
        public int CompareTo(object obj){
          var obj2 = (ProgressState)obj;
          return this.CompareTo(obj2);
        }
        /// <summary>
        /// Passes the caller's comparer, the raw object and its cast form to Progress.apx.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp){
          var obj2 = ((ProgressState)obj);
          if(this == null){
            return ((obj2 == null) ? 0 : -1);
          }else return Progress.apx(comp, this, obj, obj2, null);
        }
        /// <summary>
        /// Combines field hashes in reverse declaration order: lastProgress, measurementId,
        /// numItems, then collectionInfo through its comparer-aware hash.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp){
          if(this == null){
            return 0;
          }else{
            var num = 0;
            // Each step adds the constant, the field's hash, and the running value shifted left by
            // 6 plus shifted right by 2. On the first step num is 0, so the result is just the
            // constant plus the hash of _lastProgress. Arithmetic is unchecked, so overflow wraps
            // instead of throwing.
            num = -1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<double>>(comp, this._lastProgress) + ((num << 6) + (num >> 2));
            num = -1640531527 + this._measurementId + ((num << 6) + (num >> 2));
            num = -1640531527 + this._numItems + ((num << 6) + (num >> 2));
            // Because the field order is fixed, two records with the same field values always give
            // the same hash, while swapping numItems and measurementId generally changes it.
            num = -1640531527 + this._collectionInfo.GetHashCode(comp) + ((num << 6) + (num >> 2));
            return num;
          }
        }
        /// <summary>
        /// Hashes with F#'s GenericEqualityComparer, so the result agrees with the comparer-based
        /// GetHashCode and Equals.
        /// </summary>
        public sealed override int GetHashCode(){
          return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Any object that is not a ProgressState, including null, compares unequal. Otherwise
        /// fields are compared in declaration order and the first mismatch returns false.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp){
          if(this == null){
            return (obj == null);
          }else{
            var progressState = obj as ProgressState;
            if(progressState != null){
              // Packs both records' fields into value tuples in the same order, then compares them
              // item by item.
              var tupleStructuralObj = new global::System.ValueTuple<global::TORRETO.DynamoCore.Common.Plates.CollectionInfo, int, int, global::Microsoft.FSharp.Core.FSharpOption<double>>(this._collectionInfo, this._numItems, this._measurementId, this._lastProgress);
              var tupleStructuralObj2 = new global::System.ValueTuple<global::TORRETO.DynamoCore.Common.Plates.CollectionInfo, int, int, global::Microsoft.FSharp.Core.FSharpOption<double>>(progressState._collectionInfo, progressState._numItems, progressState._measurementId, progressState._lastProgress);
              bool flag = tupleStructuralObj.Item1.Equals(tupleStructuralObj2.Item1, comp);
              if(flag){
                flag = (tupleStructuralObj.Item2 == tupleStructuralObj2.Item2);
                if(flag){
                  flag = (tupleStructuralObj.Item3 == tupleStructuralObj2.Item3);
                  if(flag){
                    return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<double>>(comp, tupleStructuralObj.Item4, tupleStructuralObj2.Item4);
                  }
                  return false;
                }
                return false;
              }
              return false;
            }
            return false;
          }
        }
        /// <summary>
        /// CompilationArgumentCounts [1,1] marks this as two curried single arguments in F#. The
        /// state starts a scan with measNum 0, well Position(0,0), no items and no last progress.
        /// For example, Default(3, 7) gives CollectionInfo(7, 0, 3, Position(0,0)), numItems 0,
        /// measurementId 7 and lastProgress None.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] { 1, 1 })]
        internal static ProgressState Default(int scanNum, int measId){
          return new ProgressState(new TORRETO.DynamoCore.Common.Plates.CollectionInfo(measId, 0, scanNum, new TORRETO.DynamoCore.Instrument.PlateTypes.Position(0, 0)), 0, measId, null);
        }
        /// <summary>
        /// Same field-by-field order as the comparer overload, but lastProgress is compared with ER
        /// equality, so Some nan equals Some nan here. The comparer overload leaves that decision
        /// to its comparer.
        /// </summary>
        public bool Equals(ProgressState obj){
          if(this == null){
            return obj == null;
          }else if(obj != null){
            // Converts both records into value tuples of the same four fields before comparing;
            // the conversion only repackages values.
            var tupleStructuralObj = FSharpFunc<Tuple<TORRETO.DynamoCore.Common.Plates.CollectionInfo, int, int, FSharpOption<double>>, ValueTuple<TORRETO.DynamoCore.Common.Plates.CollectionInfo, int, int, FSharpOption<double>>>.FromConverter((Tuple<TORRETO.DynamoCore.Common.Plates.CollectionInfo, int, int, FSharpOption<double>> tuple) => new ValueTuple<TORRETO.DynamoCore.Common.Plates.CollectionInfo, int, int, FSharpOption<double>>(tuple.Item1, tuple.Item2, tuple.Item3, tuple.Item4)).Invoke(new Tuple<TORRETO.DynamoCore.Common.Plates.CollectionInfo, int, int, FSharpOption<double>>(this._collectionInfo, this._numItems, this._measurementId, this._lastProgress));
            var tupleStructuralObj2 = FSharpFunc<Tuple<TORRETO.DynamoCore.Common.Plates.CollectionInfo, int, int, FSharpOption<double>>, ValueTuple<TORRETO.DynamoCore.Common.Plates.CollectionInfo, int, int, FSharpOption<double>>>.FromConverter((Tuple<TORRETO.DynamoCore.Common.Plates.CollectionInfo, int, int, FSharpOption<double>> tuple) => new ValueTuple<TORRETO.DynamoCore.Common.Plates.CollectionInfo, int, int, FSharpOption<double>>(tuple.Item1, tuple.Item2, tuple.Item3, tuple.Item4)).Invoke(new Tuple<TORRETO.DynamoCore.Common.Plates.CollectionInfo, int, int, FSharpOption<double>>(obj._collectionInfo, obj._numItems, obj._measurementId, obj._lastProgress));
            bool flag = tupleStructuralObj.Item1.Equals(tupleStructuralObj2.Item1);
            if(flag){
              flag = (tupleStructuralObj.Item2 == tupleStructuralObj2.Item2);
              if(flag){
                flag = (tupleStructuralObj.Item3 == tupleStructuralObj2.Item3);
                if(flag){
                  // Reached only when collectionInfo, numItems and measurementId all match, so
                  // lastProgress decides the result.
                  return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<double>>(tupleStructuralObj.Item4, tupleStructuralObj2.Item4);
                }
                return false;
              }
              return false;
            }
            return false;
          }else return false;
        }
        /// <summary>
        /// Returns false for null or any other type; otherwise it defers to the typed Equals.
        /// </summary>
        public sealed override bool Equals(object obj){
          var progressState = obj as ProgressState;
          return (progressState != null) && this.Equals(progressState);
        }
      }
      /// <summary>
      /// Continuation that receives each new state and re-enters ProgressLoop. Because parentRcv,
      /// recv and totalItemsPerWell are captured once, they stay fixed for the whole loop. TResult
      /// and TSnapshot pass straight through to ProgressLoop's event-sourced action type.
      /// </summary>
      [global::System.Serializable]
      internal sealed class ContinueWithState<TResult, TSnapshot> : FSharpFunc<PlateMeasurementProgram.Progress.ProgressState, WAkka.Common.CommonActions.ActionBase<TResult, WAkka.EventSourced.EventSourcedExtra<TSnapshot>>>{
        /// <summary>
        /// parentRcv receives ProgressStopped when the loop ends; recv receives the CollectionMsg
        /// updates.
        /// </summary>
        public Akkling.ActorRefs.IActorRef<PlateMeasurementProgram.Progress.ProgressStopped> parentRcv;
        public Akkling.ActorRefs.IActorRef<PlateMeasurementTypes.CollectionMsg> recv;
        /// <summary>
        /// Passed unchanged to ProgressLoop on every iteration and from there to HandleProgress.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public double totalItemsPerWell;
        [DebuggerNonUserCode]
        internal ContinueWithState(Akkling.ActorRefs.IActorRef<PlateMeasurementProgram.Progress.ProgressStopped> parentRcv, Akkling.ActorRefs.IActorRef<PlateMeasurementTypes.CollectionMsg> recv, double totalItemsPerWell){
          this.parentRcv = parentRcv;
          this.recv = recv;
          this.totalItemsPerWell = totalItemsPerWell;
        }
        /// <summary>
        /// Each invocation starts the next loop iteration with the state produced by the previous
        /// message.
        /// </summary>
        public override WAkka.Common.CommonActions.ActionBase<TResult, WAkka.EventSourced.EventSourcedExtra<TSnapshot>> Invoke(PlateMeasurementProgram.Progress.ProgressState newCount) => ProgressLoop<TResult, TSnapshot>(this.parentRcv, this.recv, this.totalItemsPerWell, newCount);
      }
      /// <summary>
      /// Continuation run after MovingToWell has been sent to recv. It yields the state for the new
      /// well.
      /// </summary>
      [global::System.Serializable]
      internal sealed class ReturnStateForWell : FSharpFunc<Microsoft.FSharp.Core.Unit, WAkka.Common.CommonActions.ActionBase<PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra>>{
        public PlateMeasurementProgram.Progress.ProgressState state;
        public TORRETO.DynamoCore.Common.Plates.CollectionInfo newCollectionInfo;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ReturnStateForWell(PlateMeasurementProgram.Progress.ProgressState state, TORRETO.DynamoCore.Common.Plates.CollectionInfo newCollectionInfo){
          this.state = state;
          this.newCollectionInfo = newCollectionInfo;
        }
        /// <summary>
        /// Resets numItems to 0 and lastProgress to None, and keeps the measurement id. For
        /// example, with measurementId 7 and new info (7, 0, 2, well), the result is
        /// ProgressState((7,0,2,well), 0, 7, None).
        /// </summary>
        public override WAkka.Common.CommonActions.ActionBase<PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra> Invoke(Microsoft.FSharp.Core.Unit _arg2) => WAkka.Simple.actor.Return<PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra>(new PlateMeasurementProgram.Progress.ProgressState(this.newCollectionInfo, 0, this.state._measurementId, null));
      }
      /// <summary>
      /// Runs after the laser and attenuation notice is sent and returns the captured state
      /// unchanged, so that message changes nothing in the loop's state.
      /// </summary>
      [global::System.Serializable]
      internal sealed class ReturnStateAfterLaser : FSharpFunc<Microsoft.FSharp.Core.Unit, WAkka.Common.CommonActions.ActionBase<PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra>>{
        public PlateMeasurementProgram.Progress.ProgressState state;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ReturnStateAfterLaser(PlateMeasurementProgram.Progress.ProgressState state) => this.state = state;
        public override WAkka.Common.CommonActions.ActionBase<PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra> Invoke(Microsoft.FSharp.Core.Unit _arg3) => WAkka.Simple.actor.Return<PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra>(this.state);
      }
      /// <summary>
      /// Returns the captured state unchanged after the acquiring-image notice has been sent.
      /// </summary>
      [global::System.Serializable]
      internal sealed class ReturnStateAfterImage : FSharpFunc<Microsoft.FSharp.Core.Unit, WAkka.Common.CommonActions.ActionBase<PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra>>{
        public PlateMeasurementProgram.Progress.ProgressState state;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ReturnStateAfterImage(PlateMeasurementProgram.Progress.ProgressState state) => this.state = state;
        public override WAkka.Common.CommonActions.ActionBase<PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra> Invoke(Microsoft.FSharp.Core.Unit _arg4) => WAkka.Simple.actor.Return<PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra>(this.state);
      }
      /// <summary>
      /// Returns the captured state unchanged after the between-scans delay progress has been sent.
      /// </summary>
      [global::System.Serializable]
      internal sealed class ReturnStateAfterScanDelay : FSharpFunc<Microsoft.FSharp.Core.Unit, WAkka.Common.CommonActions.ActionBase<PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra>>{
        public PlateMeasurementProgram.Progress.ProgressState state;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ReturnStateAfterScanDelay(PlateMeasurementProgram.Progress.ProgressState state) => this.state = state;
        public override WAkka.Common.CommonActions.ActionBase<PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra> Invoke(Microsoft.FSharp.Core.Unit _arg5) => WAkka.Simple.actor.Return<PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra>(this.state);
      }
      /// <summary>
      /// Returns the captured state unchanged after the between-measurements delay progress has
      /// been sent.
      /// </summary>
      [global::System.Serializable]
      internal sealed class ReturnStateAfterMeasurementDelay : FSharpFunc<Microsoft.FSharp.Core.Unit, WAkka.Common.CommonActions.ActionBase<PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra>>{
        public PlateMeasurementProgram.Progress.ProgressState state;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ReturnStateAfterMeasurementDelay(PlateMeasurementProgram.Progress.ProgressState state) => this.state = state;
        public override WAkka.Common.CommonActions.ActionBase<PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra> Invoke(Microsoft.FSharp.Core.Unit _arg6) => WAkka.Simple.actor.Return<PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra>(this.state);
      }
      /// <summary>
      /// Returns the captured state unchanged after the stage-moved notice has been sent.
      /// </summary>
      [global::System.Serializable]
      internal sealed class ReturnStateAfterStageMoved : FSharpFunc<Microsoft.FSharp.Core.Unit, WAkka.Common.CommonActions.ActionBase<PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra>>{
        public PlateMeasurementProgram.Progress.ProgressState state;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ReturnStateAfterStageMoved(PlateMeasurementProgram.Progress.ProgressState state) => this.state = state;
        public override WAkka.Common.CommonActions.ActionBase<PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra> Invoke(Microsoft.FSharp.Core.Unit _arg7) => WAkka.Simple.actor.Return<PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra>(this.state);
      }
      /// <summary>
      /// Continuation run after ProgressStopped has been sent. It ends the loop with a stop action
      /// instead of returning a state.
      /// </summary>
      [global::System.Serializable]
      internal sealed class StopAfterNotify : FSharpFunc<Microsoft.FSharp.Core.Unit, WAkka.Common.CommonActions.ActionBase<PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra>>{
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal StopAfterNotify(){
        }
        /// <summary>
        /// The stop action produces no further ProgressState, so ContinueWithState is not reached
        /// again through this path.
        /// </summary>
        public override WAkka.Common.CommonActions.ActionBase<PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra> Invoke(Microsoft.FSharp.Core.Unit _arg8) => WAkka.Common.CommonActions.stop<PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra>();
        /// <summary>
        /// The closure captures nothing, so one shared instance serves every stop.
        /// </summary>
        internal static readonly PlateMeasurementProgram.Progress.StopAfterNotify Instance = new PlateMeasurementProgram.Progress.StopAfterNotify();
      }
      /// <summary>
      /// One step of the loop, covering a single MeasProgress message and the state captured when
      /// the closure was built.
      /// </summary>
      [global::System.Serializable]
      internal sealed class HandleProgress : FSharpFunc<PlateMeasurementProgram.Progress.MeasProgress, WAkka.Common.CommonActions.ActionBase<PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra>>{
        public Akkling.ActorRefs.IActorRef<PlateMeasurementProgram.Progress.ProgressStopped> parentRcv;
        public Akkling.ActorRefs.IActorRef<PlateMeasurementTypes.CollectionMsg> recv;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public double totalItemsPerWell;
        public PlateMeasurementProgram.Progress.ProgressState state;
        /// <summary>
        /// The state field is the state before this message; every case derives its result from it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal HandleProgress(Akkling.ActorRefs.IActorRef<PlateMeasurementProgram.Progress.ProgressStopped> parentRcv, Akkling.ActorRefs.IActorRef<PlateMeasurementTypes.CollectionMsg> recv, double totalItemsPerWell, PlateMeasurementProgram.Progress.ProgressState state){
          this.parentRcv = parentRcv;
          this.recv = recv;
          this.totalItemsPerWell = totalItemsPerWell;
          this.state = state;
        }
        /// <summary>
        /// Chooses the case by union tag rather than by type test. Tags 0 to 9 are handled, and any
        /// other tag ends the loop.
        /// </summary>
        public override WAkka.Common.CommonActions.ActionBase<PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra> Invoke(PlateMeasurementProgram.Progress.MeasProgress msg){
          int num;
          double progress;
          // Where a case uses bindBase, the send to recv runs first and the Return closure
          // supplies the resulting state afterwards.
          switch(msg.Tag){
            // Tag 0 resets to Default for the message's scan number and keeps the current
            // measurementId. Nothing is sent to recv.
            case 0:
              var startNewScan = (PlateMeasurementProgram.Progress.MeasProgress.StartNewScan)msg;
              num = startNewScan._scanNum;
              return WAkka.Simple.actor.Return<PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra>(PlateMeasurementProgram.Progress.ProgressState.Default(num, this.state._measurementId));
            // Tag 1 keeps measId and scanNum from the current info, resets measNum to 0 and takes
            // the message's well.
            case 1:
              var movingToWell = (PlateMeasurementProgram.Progress.MeasProgress.MovingToWell)msg;
              var well = movingToWell._well;
              var collectionInfo = this.state._collectionInfo;
              // For example, info (7, 4, 2, A) and a move to well B gives (7, 0, 2, B).
              var collectionInfo2 = new TORRETO.DynamoCore.Common.Plates.CollectionInfo(collectionInfo.measId, 0, collectionInfo.scanNum, well);
              // recv is told about the new well before the reset state (count 0, no last progress)
              // becomes current.
              return WAkka.Common.CommonActions.bindBase<Microsoft.FSharp.Core.Unit, PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra>(new PlateMeasurementProgram.Progress.ReturnStateForWell(this.state, collectionInfo2), WAkka.Common.CommonActions.send<PlateMeasurementTypes.CollectionMsg, WAkka.Simple.SimpleExtra>(this.recv, PlateMeasurementTypes.CollectionMsg.NewMovingToWell(collectionInfo2)));
            case 2:
              return WAkka.Common.CommonActions.bindBase<Microsoft.FSharp.Core.Unit, PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra>(new PlateMeasurementProgram.Progress.ReturnStateAfterLaser(this.state), WAkka.Common.CommonActions.send<PlateMeasurementTypes.CollectionMsg, WAkka.Simple.SimpleExtra>(this.recv, PlateMeasurementTypes.CollectionMsg.NewSettingLaserAndAttenuation(this.state._collectionInfo)));
            // Tag 3 reads no payload. It reports with the current measurementId and measNum and
            // numItems plus one; for example, numItems 4 passes 5. Whatever
            // ReportMeasurementProgress returns becomes the next state.
            case 3:
              return WAkka.Simple.actor.Return<PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra>(PlateMeasurementProgram.Progress.ReportMeasurementProgress(this.recv, this.totalItemsPerWell, this.state, this.state._measurementId, this.state._collectionInfo.measNum, this.state._numItems + 1));
            // Tag 4 takes measId and measNum from the message's item instead of the state and
            // passes numItems unchanged.
            case 4:
              var measInfo = (PlateMeasurementProgram.Progress.MeasProgress.MeasInfo)msg;
              var item = measInfo.item;
              var measId = item.measId;
              var measNum = item.measNum;
              return WAkka.Simple.actor.Return<PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra>(PlateMeasurementProgram.Progress.ReportMeasurementProgress(this.recv, this.totalItemsPerWell, this.state, measId, measNum, this.state._numItems));
            // Tag 5 notifies recv that an image is being acquired for the current collection info;
            // the state is unchanged.
            case 5:
              return WAkka.Common.CommonActions.bindBase<Microsoft.FSharp.Core.Unit, PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra>(new PlateMeasurementProgram.Progress.ReturnStateAfterImage(this.state), WAkka.Common.CommonActions.send<PlateMeasurementTypes.CollectionMsg, WAkka.Simple.SimpleExtra>(this.recv, PlateMeasurementTypes.CollectionMsg.NewAcquiringImage(this.state._collectionInfo)));
            // Tag 7 sends only the scan number with the delay progress, not the full collection
            // info.
            case 7:
              progress = ((PlateMeasurementProgram.Progress.MeasProgress.DelayingBetweenScans)msg)._progress;
              return WAkka.Common.CommonActions.bindBase<Microsoft.FSharp.Core.Unit, PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra>(new PlateMeasurementProgram.Progress.ReturnStateAfterScanDelay(this.state), WAkka.Common.CommonActions.send<PlateMeasurementTypes.CollectionMsg, WAkka.Simple.SimpleExtra>(this.recv, PlateMeasurementTypes.CollectionMsg.NewBetweenScansDelayProgress(this.state._collectionInfo.scanNum, progress)));
            // Tag 8 sends the full collection info with the delay progress; the state is
            // unchanged.
            case 8:
              progress = ((PlateMeasurementProgram.Progress.MeasProgress.DelayingBetweenMeasurements)msg)._progress;
              return WAkka.Common.CommonActions.bindBase<Microsoft.FSharp.Core.Unit, PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra>(new PlateMeasurementProgram.Progress.ReturnStateAfterMeasurementDelay(this.state), WAkka.Common.CommonActions.send<PlateMeasurementTypes.CollectionMsg, WAkka.Simple.SimpleExtra>(this.recv, PlateMeasurementTypes.CollectionMsg.NewBetweenMeasurementsDelayProgress(this.state._collectionInfo, progress)));
            // Tag 6 replaces the id in both the collection info and measurementId. It keeps
            // measNum, scanNum, well, numItems and lastProgress, and sends nothing.
            case 6:
              var nextMeasurementId = (PlateMeasurementProgram.Progress.MeasProgress.NextMeasurementId)msg;
              num = nextMeasurementId.item;
              var actor = WAkka.Simple.actor;
              collectionInfo = this.state._collectionInfo;
              // For example, a state with info (7, 3, 2, A) and NextMeasurementId 9 becomes info
              // (9, 3, 2, A) with measurementId 9.
              return actor.Return<PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra>(new PlateMeasurementProgram.Progress.ProgressState(new TORRETO.DynamoCore.Common.Plates.CollectionInfo(num, collectionInfo.measNum, collectionInfo.scanNum, collectionInfo.well), this.state._numItems, num, this.state._lastProgress));
            case 9:
              return WAkka.Common.CommonActions.bindBase<Microsoft.FSharp.Core.Unit, PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra>(new PlateMeasurementProgram.Progress.ReturnStateAfterStageMoved(this.state), WAkka.Common.CommonActions.send<PlateMeasurementTypes.CollectionMsg, WAkka.Simple.SimpleExtra>(this.recv, PlateMeasurementTypes.CollectionMsg.NewStageMovedDuringCollection(this.state._collectionInfo)));
            // Any other tag notifies parentRcv with ProgressStopped, then stops the loop through
            // StopAfterNotify.
            default:
              return WAkka.Common.CommonActions.bindBase<Microsoft.FSharp.Core.Unit, PlateMeasurementProgram.Progress.ProgressState, WAkka.Simple.SimpleExtra>(PlateMeasurementProgram.Progress.StopAfterNotify.Instance, WAkka.Common.CommonActions.send<PlateMeasurementProgram.Progress.ProgressStopped, WAkka.Simple.SimpleExtra>(this.parentRcv, PlateMeasurementProgram.Progress.ProgressStopped.Instance));
          }
        }
      }
      /// <summary>
      /// Event-sourced continuation that ignores its input and returns unit, typed for an actor
      /// without snapshots.
      /// </summary>
      [global::System.Serializable]
      internal sealed class ReturnUnit : FSharpFunc<Microsoft.FSharp.Core.Unit, WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>{
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ReturnUnit(){
        }
        public override WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Microsoft.FSharp.Core.Unit _arg2) => WAkka.EventSourced.actor.Return<Microsoft.FSharp.Core.Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>((Microsoft.FSharp.Core.Unit)null);
        /// <summary>
        /// The closure holds no state, so a single shared instance is reused.
        /// </summary>
        internal static readonly PlateMeasurementProgram.Progress.ReturnUnit Instance = new PlateMeasurementProgram.Progress.ReturnUnit();
      }
      /// <summary>
      /// Two-argument closure that turns delay timing into a percentage, maps it with toMsg and
      /// tells the result to recv.
      /// </summary>
      [global::System.Serializable]
      internal sealed class ReportDelayProgress<T> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<TimeSpan, TimeSpan, Microsoft.FSharp.Core.Unit>{
        public Akkling.ActorRefs.IActorRef<T> recv;
        public FSharpFunc<double, T> toMsg;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ReportDelayProgress(Akkling.ActorRefs.IActorRef<T> recv, FSharpFunc<double, T> toMsg){
          this.recv = recv;
          this.toMsg = toMsg;
        }
        /// <summary>
        /// The percentage is elapsed over duration, times 100. For example, 15 s of 60 s gives
        /// 25.0.
        /// </summary>
        public override Microsoft.FSharp.Core.Unit Invoke(TimeSpan elapsed, TimeSpan duration){
          // Double division never throws. A zero duration gives NaN when elapsed is also zero and
          // infinity otherwise, and the value is not capped at 100.
          double item = elapsed.TotalSeconds / duration.TotalSeconds * 100;
          // The message is told to recv with the current actor as sender when called inside an
          // actor, and with no sender otherwise.
          var arg = this.toMsg.Invoke(item);
          ((Akkling.ActorRefs.ICanTell<T>)this.recv).Tell(arg, Akka.Actor.ActorCell.GetCurrentSelfOrNoSender());
          // null stands for the F# unit value.
          return null;
        }
      }

    }
  }
}
