/*
 * Turns each data slice, an alarm bitmask plus an array of doubles, into instrument state changes.
 * Element factories look up alarm bits and slice positions by name in the instrument's alarm list
 * and slice layout, and fail with a message naming the first missing entry. monitorElements runs
 * the factories in order, stops at the first error, and wraps the built elements in a
 * DataSliceMonitor. When a slice is checked, an element reads its value from the alarms and data
 * and compares it with the value held in state. It then yields changes through the chained Action
 * type, and checkMonitorElements carries the changes and the updated state from one element to the
 * next.
 */
using System;
using System.Globalization;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Daemon;
using TORRETO.DynamoCore.Daemon.DaemonActions;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using TORRETO.DynamoCore.Instrument.State;
using static TORRETO.DynamoCore.Instrument.State.Messages;
using static TORRETO.DynamoCore.Instrument.State.Monitors;
using static TORRETO.DynamoCore.Instrument.PlateTypes;

namespace TORRETO.DynamoCore.Instrument.Info
{
  using static TORRETO.DynamoCore.Daemon.DaemonActions.Types;

  internal static partial class DefUtils
  {
    /// <summary>
    /// Builds a one-bit mask from the position of the name in the alarm list. For example, if the
    /// name is at index 3, the mask is 1UL &lt;&lt; 3 = 8.
    /// </summary>
    internal static FSharpResult<ulong, string> getAlarmMask(string name, string[] alarms)
    {
      // The match is ordinal and case-sensitive. TryFindIndex stops at the first match, so with
      // duplicate names the earliest one sets the bit.
      FSharpOption<int> index = ArrayModule.TryFindIndex(FuncConvert.FromFunc<string, bool>(n => string.Equals(n, name)), alarms);
      FSharpOption<ulong> mask = index == null ? null : FSharpOption<ulong>.Some(1UL << index.Value);
      // requireSome turns a missing mask into an Error whose message quotes the name, so callers
      // can pass the failure straight up.
      return FsToolkit.ErrorHandling.Result.requireSome($"'{name}' alarm is missing", mask);
    }

    /// <summary>
    /// The result is the element's own index field, not its position in the array. With duplicate
    /// names the first matching element wins.
    /// </summary>
    internal static FSharpResult<int, string> getSliceIndex(string name, SliceElement[] elems)
    {
      // The names are compared ordinally, the same way getAlarmMask compares them.
      FSharpOption<SliceElement> element = ArrayModule.TryFind(FuncConvert.FromFunc<SliceElement, bool>(e => string.Equals(e.name, name)), elems);
      FSharpOption<int> index = element == null ? null : FSharpOption<int>.Some(element.Value.index);
      return FsToolkit.ErrorHandling.Result.requireSome($"'{name}' slice element is missing", index);
    }

    /// <summary>
    /// Returns the default when the option is absent or holds an empty string. Otherwise the text
    /// must parse as a float.
    /// </summary>
    internal static double mapStringWithDefaultFloat(FSharpOption<string> value, double defaultVal)
    {
      if (value == null || string.Equals(value.Value, "")) return defaultVal;
      // Underscores are removed first and the invariant culture is used, so "1_000.5" parses as
      // 1000.5 on any machine. Any other malformed text makes double.Parse throw a
      // FormatException.
      return double.Parse(value.Value?.Replace("_", ""), NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    internal static partial class DataMonitoring
    {
      /// <summary>
      /// The monitor this factory produces ignores every slice and gives back the state unchanged
      /// with no changes.
      /// </summary>
      internal static IDataSliceMonitorFactory<State> noDataMonitoring<State>() => new noDataMonitoringMonitorFactory<State>();

      /// <summary>
      /// The data argument is unused; only the alarm bits decide the result.
      /// </summary>
      internal static FSharpFunc<ulong, FSharpFunc<Data, AutoAttenuationState>>
        getAutoAttenuationState<Data>(ulong autoRunning, ulong autoEnabled, ulong autoFailed)
        => FuncConvert.FromFunc<ulong, Data, AutoAttenuationState>
          ((_alarms, _data) =>
           {
             // The order of the checks sets precedence: the enable bit first, then failed, then
             // running. With enabled=2, failed=4 and running=1, alarms 7 give Failed, alarms 3
             // give Running, and alarms 5 give Disabled because bit 2 is clear.
             if ((_alarms & autoEnabled) == 0) return AutoAttenuationState.Disabled;
             else if ((_alarms & autoFailed) != 0) return AutoAttenuationState.Failed;
             else if ((_alarms & autoRunning) != 0) return AutoAttenuationState.Running;
             return AutoAttenuationState.NotRunning;
           });

      /// <summary>
      /// Wraps the state reader in a generic element whose only change, when one is emitted, is a
      /// single AttenuationAutoState entry.
      /// </summary>
      internal static IDataSliceMonitorElement<State>
        autoAttenuationSliceElementMonitor<State>(ulong autoRunning, ulong autoEnabled, ulong autoFailed)
        where State : InternalStateElements.IAutoAttenuationStateElement<State> => new DataSliceMonitorElementImpl<InternalStateElements.AutoAttenuationStateElementTag, State, AutoAttenuationState>
          (
           getAutoAttenuationState<double[]>(autoRunning, autoEnabled, autoFailed),
           FuncConvert.FromFunc<AutoAttenuationState, Action<FSharpList<Change>>>
             (x => Action<FSharpList<Change>>.NewDone(FSharpList<Change>.Cons(Change.NewAttenuationAutoState(x), FSharpList<Change>.Empty)))
         );

      /// <summary>
      /// This is the last of three lookups, done after "Auto Attenuating" and "Enable Auto
      /// Attenuation" have already been resolved. If "Auto Attenuation Failed" is not in the list,
      /// the whole element fails with that message.
      /// </summary>
      internal static FSharpResult<IDataSliceMonitorElement<State>, string> autoAttenuationFailedSliceElement<State>
        (string[] alarms, ulong autoRunning, ulong autoEnabled)
        where State : InternalStateElements.IAutoAttenuationStateElement<State>
      {
        FSharpResult<ulong, string> autoFailed = getAlarmMask("Auto Attenuation Failed", alarms);
        if (autoFailed.IsError) return FSharpResult<IDataSliceMonitorElement<State>, string>.NewError(autoFailed.ErrorValue);
        return FSharpResult<IDataSliceMonitorElement<State>, string>.NewOk(
          autoAttenuationSliceElementMonitor<State>(autoRunning, autoEnabled, autoFailed.ResultValue));
      }

      /// <summary>
      /// Resolves the enable bit and passes it on to the failed-bit lookup. The first name that is
      /// missing ends the chain with its own error.
      /// </summary>
      internal static FSharpResult<IDataSliceMonitorElement<State>, string> autoAttenuationSliceElement<State>
        (string[] alarms, ulong autoRunning)
        where State : InternalStateElements.IAutoAttenuationStateElement<State>
      {
        FSharpResult<ulong, string> autoEnabled = getAlarmMask("Enable Auto Attenuation", alarms);
        if (autoEnabled.IsError) return FSharpResult<IDataSliceMonitorElement<State>, string>.NewError(autoEnabled.ErrorValue);
        return autoAttenuationFailedSliceElement<State>(alarms, autoRunning, autoEnabled.ResultValue);
      }

      /// <summary>
      /// The factory defers all name lookups until CreateElement is called with the instrument's
      /// alarm list.
      /// </summary>
      internal static IDataSliceElementFactory<State> autoAttenuationState<State>()
        where State : InternalStateElements.IAutoAttenuationStateElement<State> => new autoAttenuationStateMonitorFactory<State>();

      /// <summary>
      /// Returns None when no bit of mask is set, so a slice with no leak yields no value. If a bit
      /// of mask is set but none of the four location bits is, the result is Some with every flag
      /// false.
      /// </summary>
      internal static FSharpFunc<ulong, FSharpFunc<Data, FSharpOption<LeaksDetected>>>
        getLeaksDetected<Data>(ulong chassis, ulong front, ulong bench, ulong flowPath, ulong mask)
        => FuncConvert.FromFunc<ulong, Data, FSharpOption<LeaksDetected>>
          ((_alarms, _data) =>
           {
             if ((_alarms & mask) == 0) return null;
             return FSharpOption<LeaksDetected>.Some(new LeaksDetected((_alarms & chassis) != 0,
                                                                       (_alarms & front) != 0,
                                                                       (_alarms & bench) != 0,
                                                                       (_alarms & flowPath) != 0));
           });

      internal static IDataSliceElementFactory<State> leak<State>()
        where State : InternalStateElements.ILeakElement<State> => new nk<State>();

      internal static FSharpFunc<Data, FSharpFunc<double[], double>> getLaserPower<Data>(int index)
        => new nl<Data>(index);

      /// <summary>
      /// The value comes from getLaserPower with ulong as its first type argument, so the alarms
      /// are passed first. Any change is a single LaserPower entry.
      /// </summary>
      internal static IDataSliceMonitorElement<State>
        laserPowerSliceMonitorElement<State>(int index)
        where State : InternalStateElements.ILaserPowerStateElement<State> => new DataSliceMonitorElementImpl<InternalStateElements.LaserPowerStateElementTag, State, double>
          (
           getLaserPower<ulong>(index),
           FuncConvert.FromFunc<double, Action<FSharpList<Change>>>
             (_x => Action<FSharpList<Change>>.NewDone(FSharpList<Change>.Cons(Change.NewLaserPower(_x),
                                                                               FSharpList<Change>.Empty)))
         );

      internal static IDataSliceElementFactory<State> laserPower<State>()
        where State : InternalStateElements.ILaserPowerStateElement<State> => new nn<State>();

      internal static FSharpFunc<Data, FSharpFunc<double[], double>> getAttenuationLevel<Data>(int index)
        => new no<Data>(index);

      /// <summary>
      /// Built the same way as the laser power element, but any change is a single AttenuationLevel
      /// entry.
      /// </summary>
      internal static
        IDataSliceMonitorElement<State>
        attenuationLevelSliceMonitorElement<State>(int index)
        where State : InternalStateElements.IAttenuationLevelElement<State> => new DataSliceMonitorElementImpl<InternalStateElements.AttenuationLevelStateElementTag, State, double>
          (
           getAttenuationLevel<ulong>(index),
           FuncConvert.FromFunc<double, Action<FSharpList<Change>>>
             (x => Action<FSharpList<Change>>.NewDone(FSharpList<Change>.Cons(Change.NewAttenuationLevel(x),
                                                                              FSharpList<Change>.Empty)))
         );

      internal static IDataSliceElementFactory<State> attenuationLevel<State>()
        where State : InternalStateElements.IAttenuationLevelElement<State> => new nq<State>();

      internal static IDataSliceMonitorElement<State> n2PressureSliceMonitorElement<State>(int index)
        where State : InternalStateElements.ITemperatureStateElements<State> => new nr<State>(index);

      internal static IDataSliceElementFactory<State> n2Pressure<State>
        (bool isNano1)
        where State : InternalStateElements.ITemperatureStateElements<State> => new ns<State>(isNano1);

      internal static FSharpFunc<ulong, FSharpFunc<Data, MotorDoorState>> getMotorDoorState<Data>
        (ulong doorOpen, ulong doorClosed, ulong doorOpening, ulong doorClosing, ulong doorError)
        => new nu<Data>(doorOpen, doorClosed, doorOpening, doorClosing, doorError);

      internal static IDataSliceElementFactory<State> motorDoorState<State>()
        where State : InternalStateElements.IMotorDoorStateElement<State> => new nx<State>();

      internal static FSharpFunc<Data, FSharpFunc<double[], int>> getCellId<Data>(int index)
        => new nz<Data>(index);

      /// <summary>
      /// Unlike the other elements, the change action comes from the caller through onChange, so
      /// what a cell id change produces is set when the element is built.
      /// </summary>
      internal static
        IDataSliceMonitorElement<State> cellIdSliceMonitorElement<State>
        (FSharpFunc<int, Action<FSharpList<Change>>> onChange
        , int index)
        where State : InternalStateElements.ICellIdElement<State> => new DataSliceMonitorElementImpl<InternalStateElements.CellIdStateElementTag, State, int>
          (
           getCellId<ulong>(index),
           new ob(onChange)
         );

      internal static IDataSliceElementFactory<State> cellId<State>
        (FSharpFunc<int, Action<FSharpList<Change>>> onChange)
        where State : InternalStateElements.ICellIdElement<State> => new oc<State>(onChange);

      /// <summary>
      /// Walks the element list by recursion through continuations, not by looping. The while body
      /// always returns on its first pass.
      /// </summary>
      internal static Action<Tuple<FSharpList<Change>, State>> checkMonitorElements<State>
        (bool forceChanges, ulong alarms, double[] data, FSharpList<IDataSliceMonitorElement<State>> elems,
         FSharpList<Change> changes, State state)
      {
        FSharpList<IDataSliceMonitorElement<State>> tail;
        // TailOrNull is null only for the empty list. So the loop body runs whenever at least one
        // element is left.
        while ((tail = elems.TailOrNull) != null)
        {
          IDataSliceMonitorElement<State> h = elems.HeadOrDefault;
          // The head element checks the incoming state. Its resulting changes and state are handed
          // to a continuation that holds the remaining tail, the changes gathered so far and the
          // flags.
          return RunActions.bindAction<Tuple<FSharpList<Change>, State>, Tuple<FSharpList<Change>, State>>(
                                       new od<State>(forceChanges, alarms, data, changes, tail),
                                       h.Check(forceChanges, state, alarms, data));
        }

        // With no elements left, the accumulated changes and the current state are returned as a
        // finished action.
        return Action<Tuple<FSharpList<Change>, State>>.NewDone(new Tuple<FSharpList<Change>, State>(changes, state));
      }

      /// <summary>
      /// Runs every per-cell action on the same cell id, one after another, and gives all their
      /// changes in action order (written from its caller, ZetaStarDef.CombineCellChanges).
      /// </summary>
      internal static Action<FSharpList<c>> combineChanges<a, c>(FSharpList<FSharpFunc<a, Action<FSharpList<c>>>> actions, a cellId)
        => combineChangesFrom<a, c>(cellId, FSharpList<c>.Empty, actions);

      /// <summary>
      /// Follows the same pattern as checkMonitorElements. The head action is invoked with the cell
      /// id, and its result is bound to a continuation that holds the tail and the changes gathered
      /// so far. An empty action list yields the given changes.
      /// </summary>
      internal static Action<FSharpList<c>> combineChangesFrom<a, c>(a cellId, FSharpList<c> changes, FSharpList<FSharpFunc<a, Action<FSharpList<c>>>> actions)
      {
        if (actions.TailOrNull != null)
          return RunActions.bindAction<FSharpList<c>, FSharpList<c>>(new ny<a, c>(cellId, changes, actions.TailOrNull), actions.HeadOrDefault.Invoke(cellId));
        return Action<FSharpList<c>>.NewDone(changes);
      }

      internal static IDataSliceMonitor<State>
        createDataSliceMonitor<State>(FSharpList<IDataSliceMonitorElement<State>> elements)
        => new DataSliceMonitor<State>(elements);

      /// <summary>
      /// output is an accumulator and is normally empty on the first call. Each successful element
      /// is prepended and the list is reversed at the end. For example, factories [f1, f2] give
      /// [e2, e1], which reverses to [e1, e2], so elements keep factory order.
      /// </summary>
      internal static FSharpResult<IDataSliceMonitor<State>, string> monitorElements<State>
        (string[] alarms, SliceElement[] sliceElements,
         FSharpList<IDataSliceElementFactory<State>> input, FSharpList<IDataSliceMonitorElement<State>> output)
      {
        while (input.TailOrNull != null)
        {
          FSharpResult<IDataSliceMonitorElement<State>, string> result = input.HeadOrDefault.CreateElement(alarms, sliceElements);
          // The first factory error is returned at once. Elements already built are discarded, and
          // later factories never run.
          if (result.IsError) return FSharpResult<IDataSliceMonitor<State>, string>.NewError(result.ErrorValue);
          output = FSharpList<IDataSliceMonitorElement<State>>.Cons(result.ResultValue, output);
          input = input.TailOrNull;
        }

        return FSharpResult<IDataSliceMonitor<State>, string>.NewOk(createDataSliceMonitor(ListModule.Reverse(output)));
      }

      internal static IDataSliceMonitorFactory<State>
        monitorDataElements<State>(FSharpList<IDataSliceElementFactory<State>> elements)
        => new DataSliceMonitorFactory<State>(elements);


      [Serializable]
      internal sealed class noDataMonitor<State> : IDataSliceMonitor<State>
      {
        /// <summary>
        /// Every argument, including forceChanges, is ignored. The result is always an empty change
        /// list paired with the state it was given.
        /// </summary>
        Action<Tuple<FSharpList<Change>, State>> IDataSliceMonitor<State>.Monitor(bool forceChanges, ulong alarms,
                                                                                  double[] data, State state)
        {
          FSharpList<Change> changes = FSharpList<Change>.Empty;
          return Action<Tuple<FSharpList<Change>, State>>.NewDone(
                                       new Tuple<FSharpList<Change>, State>(changes, state));
        }
      }

      [Serializable]
      internal sealed class noDataMonitoringMonitorFactory<State> : IDataSliceMonitorFactory<State>
      {
        FSharpResult<IDataSliceMonitor<State>, string>
         IDataSliceMonitorFactory<State>.CreateMonitor(string[] alarms, SliceElement[] sliceElements)
          =>
            FSharpResult<IDataSliceMonitor<State>, string>.NewOk(new noDataMonitor<State>());
      }

      [Serializable]
      internal partial class DataSliceMonitorElementImpl<Tag, State, Value> : IDataSliceMonitorElement<State>
        where State : InternalStateElements.IStateElement<Tag, State, Value>
      {
        /// <summary>
        /// Turns a newly read value into an action that yields the changes to report for it.
        /// </summary>
        internal FSharpFunc<Value, Action<FSharpList<Change>>> makeChange;

        /// <summary>
        /// A curried reader that takes the alarm bitmask first and then the slice data.
        /// </summary>
        internal FSharpFunc<ulong, FSharpFunc<double[], Value>> getValue;

        internal DataSliceMonitorElementImpl(FSharpFunc<ulong, FSharpFunc<double[], Value>> getValue, FSharpFunc<Value, Action<FSharpList<Change>>> makeChange)
        {
          this.getValue = getValue;
          this.makeChange = makeChange;
        }

        Action<Tuple<FSharpList<Change>, State>> IDataSliceMonitorElement<State>.Check(bool forceChanges, State state,
                                                                                       ulong alarms, double[] data)
        {
          // InvokeFast applies both curried arguments in one call.
          Value value = FSharpFunc<ulong, double[]>.InvokeFast(getValue, alarms, data);
          // A value that is unchanged, by F# structural equality against state.Value, produces no
          // changes unless forceChanges is set. For example, a laser power of 5.0 read twice
          // reports nothing the second time.
          Action<FSharpList<Change>> changes =
            !forceChanges && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(value, state.Value)
              ? Action<FSharpList<Change>>.NewDone(FSharpList<Change>.Empty)
              : makeChange.Invoke(value);
          // The state is updated with the new value whether or not any changes were emitted, and
          // it is paired with those changes.
          return RunActions.bindAction(
                                       FuncConvert.FromFunc<FSharpList<Change>, Action<Tuple<FSharpList<Change>, State>>>
                                         (newChanges => Action<Tuple<FSharpList<Change>, State>>.NewDone(
                                            new Tuple<FSharpList<Change>, State>(newChanges, state.Update(value)))),
                                       changes);
        }
      }

      [Serializable]
      internal sealed class autoAttenuationStateMonitorFactory<State> : IDataSliceElementFactory<State>
        where State : InternalStateElements.IAutoAttenuationStateElement<State>
      {
        FSharpResult<IDataSliceMonitorElement<State>, string> IDataSliceElementFactory<State>.CreateElement(string[] alarms, SliceElement[] _sliceElements)
        {
          // "Auto Attenuating" is looked up first. If it is missing, that error is returned before
          // the enable and failed names are checked.
          FSharpResult<ulong, string> autoRunning = getAlarmMask("Auto Attenuating", alarms);
          if (autoRunning.IsError) return FSharpResult<IDataSliceMonitorElement<State>, string>.NewError(autoRunning.ErrorValue);
          return autoAttenuationSliceElement<State>(alarms, autoRunning.ResultValue);
        }
      }
    }
  }
}
