/*
 * Builds monitors that turn alarm names and slice-element descriptions into checks on instrument
 * data samples, and reports what those checks find as Change lists. The factories implement
 * CreateElement in one of two ways. Alarm-based factories look up bit masks by alarm name and
 * treat a failed lookup as a mask of 0. Slice-based factories look up the position of a named
 * value in the data array and return that lookup's error if the name is absent. The resulting
 * elements read either the alarm bit word or data[index], and small function objects wrap the
 * extracted value as a one-item Change list inside a Done action. Stateful elements return the
 * updated state next to their changes so the caller can carry it into the next check.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using FsToolkit.ErrorHandling;
using TORRETO.DynamoCore.Daemon.DaemonActions;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using static TORRETO.DynamoCore.Instrument.State.Messages;
using TORRETO.FsUtilities;
namespace TORRETO.DynamoCore.Instrument.Info;

using static TORRETO.DynamoCore.Daemon.DaemonActions.Types;

internal static partial class DefUtils
{
    internal static partial class DataMonitoring
    {
        /// <summary>
        /// Wraps a leak result, either None or Some, as a single Leak change in a completed action.
        /// It holds no fields, so the one static chc instance is shared by every leak monitor that
        /// nk builds.
        /// </summary>
        [Serializable]
        internal sealed class nj : FSharpFunc<FSharpOption<LeaksDetected>, Action<FSharpList<Change>>>
        {
            [DebuggerNonUserCode]
            internal nj() : base()
            {
            }

            public override Action<FSharpList<Change>> Invoke(FSharpOption<LeaksDetected> x)
            {
                return Action<FSharpList<Change>>.NewDone(FSharpList<Change>.Cons(Change.NewLeak(x), FSharpList<Change>.Empty));
            }

            internal static readonly DefUtils.DataMonitoring.nj chc = new DefUtils.DataMonitoring.nj();
        }

        /// <summary>
        /// Builds the leak monitor from four alarm masks. getAlarmMask may fail to resolve a name,
        /// but Result.defaultValue turns that failure into a mask of 0 rather than an error, so
        /// this factory returns Ok even when none of the four names exist.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class nk<State> : IDataSliceElementFactory<State> where State : DefUtils.InternalStateElements.ILeakElement<State>
        {
            FSharpResult<IDataSliceMonitorElement<State>, string> IDataSliceElementFactory<State>.CreateElement(string[] alarms, SliceElement[] _sliceElements)
            {
                ulong num = Result.defaultValue<ulong, string>(0UL, getAlarmMask("Leak", alarms));
                ulong num2 = Result.defaultValue<ulong, string>(0UL, getAlarmMask("Front Leak", alarms));
                ulong num3 = Result.defaultValue<ulong, string>(0UL, getAlarmMask("Bench Leak", alarms));
                ulong num4 = Result.defaultValue<ulong, string>(0UL, getAlarmMask("Flow Path Leak", alarms));
                // This is the union of the four masks and is passed to getLeaksDetected together
                // with each mask. For example, masks 4 and 16 with the other two unresolved (0)
                // give a bitMask of 4 | 16 = 20.
                ulong bitMask = num | num2 | num3 | num4;
                return FSharpResult<IDataSliceMonitorElement<State>, string>.NewOk(new DefUtils.DataMonitoring.DataSliceMonitorElementImpl<DefUtils.InternalStateElements.LeakStateElementTag, State, FSharpOption<LeaksDetected>>(DefUtils.DataMonitoring.getLeaksDetected<double[]>(num, num2, num3, num4, bitMask), DefUtils.DataMonitoring.nj.chc));
            }
        }

        /// <summary>
        /// Reads the value at the fixed position index and converts it with
        /// MeasurementUnits.addUnits, ignoring the alarm argument. The index is captured once at
        /// construction, and an index past the end of data throws IndexOutOfRangeException on
        /// Invoke.
        /// </summary>
        [Serializable]
        internal sealed class nl<a> : OptimizedClosures.FSharpFunc<a, double[], double>
        {
            public int index;

            [DebuggerNonUserCode]
            internal nl(int index) : base()
            {
                this.index = index;
            }

            public override double Invoke(a _alarms, double[] data)
            {
                return MeasurementUnits.addUnits(data[index]);
            }
        }

        /// <summary>
        /// Wraps a laser power reading as a single LaserPower change in a completed action. It is
        /// stateless, so it is shared through the static chd instance.
        /// </summary>
        [Serializable]
        internal sealed class nm : FSharpFunc<double, Action<FSharpList<Change>>>
        {
            [DebuggerNonUserCode]
            internal nm() : base()
            {
            }

            public override Action<FSharpList<Change>> Invoke(double x)
            {
                return Action<FSharpList<Change>>.NewDone(FSharpList<Change>.Cons(Change.NewLaserPower(x), FSharpList<Change>.Empty));
            }

            internal static readonly DefUtils.DataMonitoring.nm chd = new DefUtils.DataMonitoring.nm();
        }

        /// <summary>
        /// Resolves the position of "Laser Power" among the slice elements and builds the monitor
        /// from that index. If the lookup fails, its error string is returned unchanged, so this
        /// element can make the whole factory call fail.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class nn<State> : IDataSliceElementFactory<State> where State : DefUtils.InternalStateElements.ILaserPowerStateElement<State>
        {
            FSharpResult<IDataSliceMonitorElement<State>, string> IDataSliceElementFactory<State>.CreateElement(string[] _alarms, SliceElement[] sliceElements)
            {
                FSharpResult<int, string> sliceIndex = DefUtils.getSliceIndex("Laser Power", sliceElements);
                if (sliceIndex.IsOk)
                {
                    int tag = sliceIndex.ResultValue;
                    return FSharpResult<IDataSliceMonitorElement<State>, string>.NewOk(DefUtils.DataMonitoring.laserPowerSliceMonitorElement<State>(tag));
                }

                return FSharpResult<IDataSliceMonitorElement<State>, string>.NewError(sliceIndex.ErrorValue);
            }
        }

        /// <summary>
        /// Has the same shape as nl: it reads data[index] through MeasurementUnits.addUnits,
        /// ignores the alarms, and throws if index lies outside data.
        /// </summary>
        [Serializable]
        internal sealed class no<a> : OptimizedClosures.FSharpFunc<a, double[], double>
        {
            public int index;

            [DebuggerNonUserCode]
            internal no(int index) : base()
            {
                this.index = index;
            }

            public override double Invoke(a _alarms, double[] data)
            {
                return MeasurementUnits.addUnits(data[index]);
            }
        }

        /// <summary>
        /// Wraps an attenuation reading as a single AttenuationLevel change in a completed action.
        /// It is stateless, so it is shared through the static che instance.
        /// </summary>
        [Serializable]
        internal sealed class np : FSharpFunc<double, Action<FSharpList<Change>>>
        {
            [DebuggerNonUserCode]
            internal np() : base()
            {
            }

            public override Action<FSharpList<Change>> Invoke(double x)
            {
                return Action<FSharpList<Change>>.NewDone(FSharpList<Change>.Cons(Change.NewAttenuationLevel(x), FSharpList<Change>.Empty));
            }

            internal static readonly DefUtils.DataMonitoring.np che = new DefUtils.DataMonitoring.np();
        }

        /// <summary>
        /// Follows the same pattern as nn but looks for the "Attenuation" slice name. A missing
        /// name yields the lookup's error instead of an element.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class nq<State> : IDataSliceElementFactory<State> where State : DefUtils.InternalStateElements.IAttenuationLevelElement<State>
        {
            FSharpResult<IDataSliceMonitorElement<State>, string> IDataSliceElementFactory<State>.CreateElement(string[] _alarms, SliceElement[] sliceElements)
            {
                FSharpResult<int, string> sliceIndex = DefUtils.getSliceIndex("Attenuation", sliceElements);
                if (sliceIndex.IsOk)
                {
                    int tag = sliceIndex.ResultValue;
                    return FSharpResult<IDataSliceMonitorElement<State>, string>.NewOk(DefUtils.DataMonitoring.attenuationLevelSliceMonitorElement<State>(tag));
                }

                return FSharpResult<IDataSliceMonitorElement<State>, string>.NewError(sliceIndex.ErrorValue);
            }
        }

        /// <summary>
        /// Checks the N2 pressure against the limit stored in the state and reports a new minimum
        /// temperature only when the pressure moves across that limit.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class nr<State> : IDataSliceMonitorElement<State> where State : DefUtils.InternalStateElements.ITemperatureStateElements<State>
        {
            public int index;

            internal nr(int index)
            {
                this.index = index;
            }

            Action<Tuple<FSharpList<Change>, State>> IDataSliceMonitorElement<State>.Check(bool forceChanges, State state, ulong _alarms, double[] data)
            {
                double pressureAtm = MeasurementUnits.addUnits(data[index]);
                // Both comparisons are strict, so a pressure exactly equal to N2PressureLimit
                // counts as not above it.
                bool newN2PressureIsGreater = pressureAtm > state.N2PressureLimit;
                bool oldN2PressureIsGreater = state.N2Pressure > state.N2PressureLimit;
                // The stored pressure is updated on every check, even when no change is reported,
                // so the next comparison is made against this sample.
                State state1 = state.UpdateN2Pressure(pressureAtm);
                // A change is emitted when forced or when the above-limit flag flips in either
                // direction. getMinTemp reads the updated state1, so it already sees the new
                // pressure. Example with limit 5: old 4 and new 6 give false then true, so a
                // change is emitted; old 6 and new 7 give true both times, so the list is empty.
                FSharpList<Change> changes = (forceChanges || newN2PressureIsGreater != oldN2PressureIsGreater) ? FSharpList<Change>.Cons(Change.NewMinimumTemperature(DefUtils.Triggers.getMinTemp<State>(state1)), FSharpList<Change>.Empty) : FSharpList<Change>.Empty;
                return Action<Tuple<FSharpList<Change>, State>>.NewDone(new Tuple<FSharpList<Change>, State>(changes, state1));
            }
        }

        /// <summary>
        /// Picks the slice name from isNano1, looking for "N2 Pressure" when it is true and "Dry
        /// Gas Pressure" when it is false. Both names feed the same n2PressureSliceMonitorElement,
        /// and a failed lookup returns its error.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class ns<State> : IDataSliceElementFactory<State> where State : DefUtils.InternalStateElements.ITemperatureStateElements<State>
        {
            public bool isNano1;

            internal ns(bool isNano1)
            {
                this.isNano1 = isNano1;
            }

            FSharpResult<IDataSliceMonitorElement<State>, string> IDataSliceElementFactory<State>.CreateElement(string[] _alarms, SliceElement[] sliceElements)
            {
                string key = isNano1 ? "N2 Pressure" : "Dry Gas Pressure";
                FSharpResult<int, string> sliceIndex = DefUtils.getSliceIndex(key, sliceElements);
                if (sliceIndex.IsOk)
                {
                    int tag = sliceIndex.ResultValue;
                    return FSharpResult<IDataSliceMonitorElement<State>, string>.NewOk(DefUtils.DataMonitoring.n2PressureSliceMonitorElement<State>(tag));
                }

                return FSharpResult<IDataSliceMonitorElement<State>, string>.NewError(sliceIndex.ErrorValue);
            }
        }

        /// <summary>
        /// This predicate is true for any nonzero mask. nx uses it to test whether at least one
        /// door alarm name resolved to real bits.
        /// </summary>
        [Serializable]
        internal sealed class nt : FSharpFunc<ulong, bool>
        {
            [DebuggerNonUserCode]
            internal nt() : base()
            {
            }

            public override bool Invoke(ulong y)
            {
                return 0UL != y;
            }

            internal static readonly DefUtils.DataMonitoring.nt chf = new DefUtils.DataMonitoring.nt();
        }

        /// <summary>
        /// Derives the door state from the alarm bit word using five captured masks. The data
        /// argument is ignored.
        /// </summary>
        [Serializable]
        internal sealed class nu<a> : OptimizedClosures.FSharpFunc<ulong, a, PlateTypes.MotorDoorState>
        {
            public ulong doorOpen;
            public ulong doorClosed;
            public ulong doorOpening;
            public ulong doorClosing;
            public ulong doorError;

            [DebuggerNonUserCode]
            internal nu(ulong doorOpen, ulong doorClosed, ulong doorOpening, ulong doorClosing, ulong doorError) : base()
            {
                this.doorOpen = doorOpen;
                this.doorClosed = doorClosed;
                this.doorOpening = doorOpening;
                this.doorClosing = doorClosing;
                this.doorError = doorError;
            }

            public override PlateTypes.MotorDoorState Invoke(ulong alarmBits, a _data)
            {
                // Collects every door state whose mask overlaps alarmBits. A mask of 0 from an
                // unresolved alarm name never matches, because x & 0 is always 0.
                List<PlateTypes.MotorDoorState> aggregation = new List<PlateTypes.MotorDoorState>();
                if ((alarmBits & doorOpen) != 0UL)
                {
                    aggregation.Add(PlateTypes.MotorDoorState.DoorOpen);
                }
                if ((alarmBits & doorClosed) != 0UL)
                {
                    aggregation.Add(PlateTypes.MotorDoorState.DoorClosed);
                }
                if ((alarmBits & doorOpening) != 0UL)
                {
                    aggregation.Add(PlateTypes.MotorDoorState.DoorOpening);
                }
                if ((alarmBits & doorClosing) != 0UL)
                {
                    aggregation.Add(PlateTypes.MotorDoorState.DoorClosing);
                }
                if ((alarmBits & doorError) != 0UL)
                {
                    aggregation.Add(PlateTypes.MotorDoorState.DoorError);
                }
                // Exactly one match returns that state, and zero or several matches return
                // DoorBetween. Example: doorOpen 2, doorClosed 4 and alarmBits 6 give two matches
                // and so DoorBetween, while alarmBits 2 gives DoorOpen. The order of the tests
                // affects only the order of the list, not the result.
                if (aggregation.Count == 1)
                {
                    return aggregation[0];
                }
                return PlateTypes.MotorDoorState.DoorBetween;
            }
        }

        /// <summary>
        /// Wraps a door state as a single MotorDoorState change in a completed action. It is shared
        /// through the static chg instance.
        /// </summary>
        [Serializable]
        internal sealed class nv : FSharpFunc<PlateTypes.MotorDoorState, Action<FSharpList<Change>>>
        {
            [DebuggerNonUserCode]
            internal nv() : base()
            {
            }

            public override Action<FSharpList<Change>> Invoke(PlateTypes.MotorDoorState x)
            {
                return Action<FSharpList<Change>>.NewDone(FSharpList<Change>.Cons(Change.NewMotorDoorState(x), FSharpList<Change>.Empty));
            }

            internal static readonly DefUtils.DataMonitoring.nv chg = new DefUtils.DataMonitoring.nv();
        }

        /// <summary>
        /// Door monitor used when no door alarm resolved. It always reports an empty change list
        /// and returns the incoming state as it is, whatever the alarms and data hold.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class nw<State> : IDataSliceMonitorElement<State> where State : DefUtils.InternalStateElements.IMotorDoorStateElement<State>
        {
            Action<Tuple<FSharpList<Change>, State>> IDataSliceMonitorElement<State>.Check(bool forceChanges, State state, ulong alarms, double[] data)
            {
                FSharpList<Change> value = FSharpList<Change>.Empty;
                return Action<Tuple<FSharpList<Change>, State>>.NewDone(new Tuple<FSharpList<Change>, State>(value, state));
            }
        }

        /// <summary>
        /// Looks up the five door alarm masks, with any unresolved name becoming 0.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class nx<State> : IDataSliceElementFactory<State> where State : DefUtils.InternalStateElements.IMotorDoorStateElement<State>
        {
            FSharpResult<IDataSliceMonitorElement<State>, string> IDataSliceElementFactory<State>.CreateElement(string[] alarms, SliceElement[] _sliceElements)
            {
                ulong num = Result.defaultValue<ulong, string>(0UL, getAlarmMask("Door Open", alarms));
                ulong num2 = Result.defaultValue<ulong, string>(0UL, getAlarmMask("Door Closed", alarms));
                ulong num3 = Result.defaultValue<ulong, string>(0UL, getAlarmMask("Door Opening", alarms));
                ulong num4 = Result.defaultValue<ulong, string>(0UL, getAlarmMask("Door Closing", alarms));
                ulong num5 = Result.defaultValue<ulong, string>(0UL, getAlarmMask("Door Error", alarms));
                // If at least one mask is nonzero, this builds the real monitor from
                // getMotorDoorState and nv; otherwise it falls back to nw. Both branches return
                // Ok, so missing door alarms never make element creation fail.
                if (ListModule.Exists<ulong>(DefUtils.DataMonitoring.nt.chf, FSharpList<ulong>.Cons(num, FSharpList<ulong>.Cons(num2, FSharpList<ulong>.Cons(num3, FSharpList<ulong>.Cons(num4, FSharpList<ulong>.Cons(num5, FSharpList<ulong>.Empty)))))))
                {
                    return FSharpResult<IDataSliceMonitorElement<State>, string>.NewOk(new DefUtils.DataMonitoring.DataSliceMonitorElementImpl<DefUtils.InternalStateElements.MotorDoorStateElementTag, State, PlateTypes.MotorDoorState>(DefUtils.DataMonitoring.getMotorDoorState<double[]>(num, num2, num3, num4, num5), DefUtils.DataMonitoring.nv.chg));
                }

                return FSharpResult<IDataSliceMonitorElement<State>, string>.NewOk(new DefUtils.DataMonitoring.nw<State>());
            }
        }

        /// <summary>
        /// Continuation that appends newChanges after the changes gathered so far, then resumes
        /// combineChangesFrom with the same cellId and the remaining functions in rest. Earlier
        /// changes stay first: [A] followed by [B] gives [A; B].
        /// </summary>
        [Serializable]
        internal sealed class ny<a, c> : FSharpFunc<FSharpList<c>, Action<FSharpList<c>>>
        {
            public a cellId;
            public FSharpList<c> changes;
            public FSharpList<FSharpFunc<a, Action<FSharpList<c>>>> rest;

            [DebuggerNonUserCode]
            internal ny(a cellId, FSharpList<c> changes, FSharpList<FSharpFunc<a, Action<FSharpList<c>>>> rest) : base()
            {
                this.cellId = cellId;
                this.changes = changes;
                this.rest = rest;
            }

            public override Action<FSharpList<c>> Invoke(FSharpList<c> newChanges)
            {
                return DefUtils.DataMonitoring.combineChangesFrom<a, c>(cellId, ListModule.Append(changes, newChanges), rest);
            }
        }

        /// <summary>
        /// Reads data[index] as an integer through a cast, which truncates toward zero, so 3.9
        /// becomes 3 and -3.9 becomes -3. The alarm argument is ignored.
        /// </summary>
        [Serializable]
        internal sealed class nz<a> : OptimizedClosures.FSharpFunc<a, double[], int>
        {
            public int index;

            [DebuggerNonUserCode]
            internal nz(int index) : base()
            {
                this.index = index;
            }

            public override int Invoke(a _alarms, double[] data)
            {
                return (int)data[index];
            }
        }

        /// <summary>
        /// Converts id to a cuvette id with cellIdToCuvetteId and places the resulting CuvetteId
        /// change at the head of otherChanges, so it comes before them.
        /// </summary>
        [Serializable]
        internal sealed class oa : FSharpFunc<FSharpList<Change>, Action<FSharpList<Change>>>
        {
            public int id;

            [DebuggerNonUserCode]
            internal oa(int id) : base()
            {
                this.id = id;
            }

            public override Action<FSharpList<Change>> Invoke(FSharpList<Change> otherChanges)
            {
                Change value = Change.NewCuvetteId(Instrument.State.CuvetteId.cellIdToCuvetteId(id));
                return Action<FSharpList<Change>>.NewDone(FSharpList<Change>.Cons(value, otherChanges));
            }
        }

        /// <summary>
        /// Combines the action that onChange returns for id with oa(id) through
        /// RunActions.bindAction. oa then adds the cuvette change in front of the list it is given.
        /// </summary>
        [Serializable]
        internal sealed class ob : FSharpFunc<int, Action<FSharpList<Change>>>
        {
            public FSharpFunc<int, Action<FSharpList<Change>>> onChange;

            [DebuggerNonUserCode]
            internal ob(FSharpFunc<int, Action<FSharpList<Change>>> onChange) : base()
            {
                this.onChange = onChange;
            }

            public override Action<FSharpList<Change>> Invoke(int id)
            {
                return RunActions.bindAction<FSharpList<Change>, FSharpList<Change>>(new DefUtils.DataMonitoring.oa(id), onChange.Invoke(id));
            }
        }

        /// <summary>
        /// Resolves the "Cell ID" slice position and passes it, with the caller's onChange, to
        /// cellIdSliceMonitorElement. A failed lookup returns its error string instead of an
        /// element.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class oc<State> : IDataSliceElementFactory<State> where State : DefUtils.InternalStateElements.ICellIdElement<State>
        {
            public FSharpFunc<int, Action<FSharpList<Change>>> onChange;

            internal oc(FSharpFunc<int, Action<FSharpList<Change>>> onChange)
            {
                this.onChange = onChange;
            }

            FSharpResult<IDataSliceMonitorElement<State>, string> IDataSliceElementFactory<State>.CreateElement(string[] _alarms, SliceElement[] sliceElements)
            {
                FSharpResult<int, string> sliceIndex = DefUtils.getSliceIndex("Cell ID", sliceElements);
                if (sliceIndex.IsOk)
                {
                    int tag = sliceIndex.ResultValue;
                    return FSharpResult<IDataSliceMonitorElement<State>, string>.NewOk(DefUtils.DataMonitoring.cellIdSliceMonitorElement<State>(onChange, tag));
                }

                return FSharpResult<IDataSliceMonitorElement<State>, string>.NewError(sliceIndex.ErrorValue);
            }
        }

        [Serializable]
        internal sealed partial class od<State> : FSharpFunc<Tuple<FSharpList<Change>, State>, Action<Tuple<FSharpList<Change>, State>>>
        {
            /// <summary>
            /// Captures the three Check arguments, forceChanges, alarms and data, together with a
            /// change list and a list of remaining monitor elements of the same State type.
            /// </summary>
            public bool forceChanges;
            public ulong alarms;
            public double[] data;
            public FSharpList<Change> changes;
            public FSharpList<IDataSliceMonitorElement<State>> rest;

            [DebuggerNonUserCode]
            internal od(bool forceChanges, ulong alarms, double[] data, FSharpList<Change> changes, FSharpList<IDataSliceMonitorElement<State>> rest) : base()
            {
                this.forceChanges = forceChanges;
                this.alarms = alarms;
                this.data = data;
                this.changes = changes;
                this.rest = rest;
            }
        }
    }
}
