using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Akka.Actor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.AkkaUtilities;
using TORRETO.DynamoCore.Daemon;
using TORRETO.DynamoCore.Instrument;
using TORRETO.DynamoCore.Instrument.Control;
using TORRETO.DynamoCore.Instrument.Data;
using TORRETO.DynamoCore.Instrument.State;
using static Akkling.ActorRefs;

namespace TORRETO.Tests.Collection
{
    using Types = TORRETO.DynamoCore.Daemon.DaemonActions.Types;
    using IA = TORRETO.DynamoCore.Instrument.Control.InstrumentActions;

    /// <summary>
    /// The instrument as the collection programs see it: its daemon actions (answered at once,
    /// each one changing the instrument's state the way the device would, or failing when the test
    /// says so), its state stream and its data stream (readings the daemon hands in while a
    /// collection runs).
    /// </summary>
    internal sealed class FakeInstrument : IDisposable
    {
        internal readonly ActorSystem System;
        internal readonly PubSub.PubSubSystem<Readings.Reading> Data;
        internal readonly PubSub.PubSubSystem<StateActor.StateUpdate> StateStream;
        internal readonly IA.Actions Actions;
        internal readonly Calls Log = new Calls();
        /// <summary>
        /// Guards every state field and the failing set. Action bodies, Change and the FakeState
        /// snapshot all run under it, so a published state never mixes values from before and after
        /// a change.
        /// </summary>
        private readonly object gate = new object();
        private readonly Timer streamer;
        private readonly HashSet<string> failing = new HashSet<string>();

        // The instrument state (changed by the actions, read through Snapshot).
        internal bool Hold, DoorClosed = true, LaserOn, Dither, ConstantCurrent, TempLocked = true, Integrating;
        internal double Target = 25.0, Temperature = 25.0, AttLevel = 100.0, LaserPower = 100.0, IntegrationTime = 1.0;
        internal Messages.AutoAttenuationState AutoAtt = Messages.AutoAttenuationState.NotRunning;
        internal DaemonTypes.AutoAttenuationOverride AAOverride = DaemonTypes.AutoAttenuationOverride.DlsOnly;
        internal DaemonTypes.DlsAngle Angle = DaemonTypes.DlsAngle.Normal;
        internal DaemonTypes.PressureState Pressure = DaemonTypes.PressureState.Load;
        /// <summary>
        /// PressureMbar changes only while in LeakCheck, by PressureDrift times the time since the
        /// last tick. For example, -10 mbar/s at 100 ms ticks loses 1 mbar per tick.
        /// </summary>
        internal double PressureMbar = 3000.0, PressureDrift; // drift in mbar per second of the leak-check phase
        private DateTime lastTick = DateTime.UtcNow;
        /// <summary>
        /// These are published as the pressurization durations. A leak check of 0.01 min lasts 0.6
        /// s, which keeps pressurization tests short.
        /// </summary>
        internal double EquilibrationMinutes = 0.0, LeakCheckMinutes = 0.01, PressurizationSeconds = 0.2, DropThreshold = 0.05;
        internal PlateTypes.Position Well = new PlateTypes.Position(0, 0);
        internal bool StageMoving, StageStuck;
        internal CuvetteId.yz Cuvette = CuvetteId.yz.PEEKZetaCell;
        private int elsIntervals;

        /// <summary>The correlator's delay times (ns) and the DLS constants that carry them.</summary>
        internal static readonly double[] DelaysNs = Enumerable.Range(0, 100).Select(i => 100.0 * Math.Pow(1.15, i)).ToArray();
        internal static InstrumentConstants.DlsConstants DlsConstants() =>
            new InstrumentConstants.DlsConstants(InstrumentConstants.DlsAngles.NewSingle(90.0), DelaysNs, 0.1);

        internal FakeInstrument(string name)
        {
            System = ActorSystem.Create(name);
            Data = PubSub.startPubSubSystemNoInitStateChanges<string, Readings.Reading>(System, FSharpOption<string>.Some("data"), null);
            StateStream = PubSub.startPubSubSystemAlwaysUpdateInitial<string, StateActor.StateUpdate>(System, FSharpOption<string>.Some("state"), null);
            // A null FSharpOption is None, so those action groups are absent from this instrument.
            Actions = new IA.Actions(new Daemons(this), new Lockout(this), Some<IA.ILaserActions>(new Laser(this)), Some<IA.IAttenuationActions>(new Attenuation(this)),
                Some<IA.ITemperatureActions>(new TemperatureActions(this)), Some<IA.ICorrelatorActions>(new Correlator(this)), null, null, null, null, null, null, null, null, null, null,
                Some<IA.IDlsAngleActions>(new DlsAngleActions(this)), Some<IA.IElsActions>(new Els(this)), Some<IA.IPressurizationSystemActions>(new Pressurization(this)),
                Some<IA.IStageSystemActions>(new Stage(this)), null, Some<IA.ICameraActions>(new Camera(this)), Some<IA.IN2Actions>(new N2(this)));
            // Publishes once before the timer starts, so the state stream holds a state before any
            // workflow subscribes.
            Publish();
            // Ticks run on thread-pool threads every 100 ms, starting 100 ms after construction;
            // everything they share with the actions is read under gate.
            streamer = new Timer(_ => Stream(), null, 100, 100);
        }

        private static FSharpOption<T> Some<T>(T x) => FSharpOption<T>.Some(x);

        /// <summary>The named action answers with a daemon error from now on.</summary>
        internal void Fail(string action) { lock (gate) failing.Add(action); }

        /// <summary>
        /// The change runs under gate, and the publish follows after the lock is released; Publish
        /// takes gate itself to snapshot.
        /// </summary>
        internal void Change(Action change) { lock (gate) change(); Publish(); }

        internal void Publish()
        {
            FakeState s;
            // Only the snapshot is taken under the lock; the Tell happens outside it.
            lock (gate) s = new FakeState(this);
            // No change list is sent; the whole state goes with every update.
            StateStream.pub.Tell(new StateActor.StateUpdate(FSharpList<Messages.Change>.Empty, s), ActorRefs.NoSender);
        }

        internal void Reading(Readings.Reading r) => Data.pub.Tell(r, ActorRefs.NoSender);

        /// <summary>What the daemons stream every 100 ms: a finished correlator integration (unless held),
        /// the pressure while pressurized, ELS intervals while an ELS measurement runs.</summary>
        private void Stream()
        {
            // Reading timestamps are seconds since the Unix epoch.
            double now = (DateTime.UtcNow - DateTime.UnixEpoch).TotalSeconds;
            bool integrating, pressurized; int els; double pressure;
            lock (gate)
            {
                integrating = !Hold; pressurized = Pressure.IsPressurize || Pressure.IsLeakCheck;
                // lastTick moves on every tick, also outside LeakCheck, so entering LeakCheck does
                // not count time spent in other states.
                if (Pressure.IsLeakCheck) PressureMbar += PressureDrift * (DateTime.UtcNow - lastTick).TotalSeconds;
                lastTick = DateTime.UtcNow;
                pressure = PressureMbar; els = elsIntervals; if (els > 0) elsIntervals--;
            }
            if (integrating)
            {
                // g2 of 50 nm spheres in water at 90 degrees (decay rate about 1700 / s).
                var acf = DelaysNs.Select(t => 1.0 + 0.8 * Math.Exp(-2.0 * 1700.0 * t * 1e-9)).ToArray();
                // Every tick hands in a finished integration, so acquisitions arrive every 100 ms
                // whatever IntegrationTime says. The SLS part is the same on every reading.
                Reading(Readings.Reading.NewDls(new Readings.DlsReading(now, IntegrationTime, Temperature, null, null, 250000.0, 3000.0, true,
                    Readings.Acf.NewIntegrationDone(acf), FSharpOption<Readings.SlsReading>.Some(new Readings.SlsReading(0.5, 1.0, 1.0)), null, null, null, null, null)));
            }
            if (pressurized)
                Reading(Readings.Reading.NewPressurization(new Readings.PressurizationReading(now, pressure, pressure, 25.0, 25.0, new double[0], 0.0)));
        }

        public void Dispose()
        {
            // The timer is stopped before the actor system goes; a tick already running may still
            // finish.
            streamer.Dispose();
            System.Dispose();
        }

        /// <summary>A daemon action: runs the change when the action runs, publishes the new state (when
        /// the action changes it), then answers with its value, or with a command error when the test
        /// made it fail.</summary>
        internal Types.Action<T> Act<T>(string name, Func<T> run, bool changesState = true) =>
            Types.Action<T>.NewSetTimeout(TimeSpan.FromSeconds(5), FuncConvert.FromFunc<TimeSpan, Types.Action<T>>(_ =>
            {
                // Logged before the fail check, so Log.Has also sees calls that failed.
                Log.Add(name);
                bool fail;
                lock (gate) fail = failing.Contains(name);
                // Matching uses the logged name, for example "SetTemperature", not the interface
                // method name.
                if (fail) return Types.Action<T>.NewError(Types.ActionError.NewCommandError($"{name} failed"));
                T res;
                lock (gate) res = run();
                // Publishing happens after gate is released. Actions with changesState false
                // publish nothing.
                if (changesState) Publish();
                return Types.Action<T>.NewDone(res);
            }));

        internal sealed class Calls
        {
            private readonly ConcurrentQueue<string> calls = new ConcurrentQueue<string>();
            internal void Add(string c) => calls.Enqueue(c);
            /// <summary>
            /// Enumerating a ConcurrentQueue works on a snapshot, so this may run while actions are
            /// being logged.
            /// </summary>
            internal bool Has(string c) => calls.Contains(c);
            public override string ToString() => string.Join(", ", calls);
        }

        /// <summary>
        /// An immutable copy of the instrument taken under gate. Update returns None, so a workflow
        /// only sees changes through the next published snapshot.
        /// </summary>
        private sealed class FakeState : State.IState, State.IDoorState, State.ILaserState, State.ITemperatureState, State.IAttenuationState,
            State.ICorrelatorState, State.IDlsAngleState, State.ICuvetteState, State.IElectrodeState, State.IElsDetectorState,
            State.IPressurizationState, State.IStageState
        {
            private readonly bool door, laser, dither, cc, locked, moving;
            private readonly double target, level, power, integration, pEq, pLeak, pDur, pDrop;
            private readonly Messages.AutoAttenuationState aa;
            private readonly DaemonTypes.AutoAttenuationOverride aaOverride;
            private readonly DaemonTypes.DlsAngle angle;
            private readonly DaemonTypes.PressureState pressure;
            private readonly CuvetteId.yz cuvette;
            private readonly PlateTypes.Position well;

            internal FakeState(FakeInstrument i)
            {
                door = i.DoorClosed; laser = i.LaserOn; dither = i.Dither; cc = i.ConstantCurrent; locked = i.TempLocked; moving = i.StageMoving;
                target = i.Target; level = i.AttLevel; power = i.LaserPower; integration = i.IntegrationTime;
                pEq = i.EquilibrationMinutes; pLeak = i.LeakCheckMinutes; pDur = i.PressurizationSeconds; pDrop = i.DropThreshold;
                aa = i.AutoAtt; aaOverride = i.AAOverride; angle = i.Angle; pressure = i.Pressure; cuvette = i.Cuvette; well = i.Well;
            }

            public FSharpOption<State.IState> Update(Messages.Change p0) => null;
            bool State.IDoorState.Closed => door;
            bool State.ILaserState.Enabled => laser;
            double State.ILaserState.Power => power;
            bool State.ILaserState.DitherEnabled => dither;
            bool State.ILaserState.ConstantCurrentMode => cc;
            double State.ITemperatureState.Target => target;
            /// <summary>
            /// Values not held on FakeInstrument are fixed here, and no test can change them.
            /// </summary>
            double State.ITemperatureState.RampRate => 5.0;
            bool State.ITemperatureState.Locked => locked;
            double State.ITemperatureState.Minimum => 0.0;
            double State.ITemperatureState.Maximum => 120.0;
            double State.ITemperatureState.LockRange => 0.1;
            Messages.AutoAttenuationState State.IAttenuationState.AutoAttenuationState => aa;
            double State.IAttenuationState.Level => level;
            int State.IAttenuationState.LowerTarget => 100;
            int State.IAttenuationState.LowerThreshold => 50;
            int State.IAttenuationState.UpperTarget => 500;
            int State.IAttenuationState.UpperThreshold => 1000;
            DaemonTypes.AutoAttenuationOverride State.IAttenuationState.AAOverride => aaOverride;
            double State.ICorrelatorState.IntegrationTime => integration;
            DaemonTypes.DlsAngle State.IDlsAngleState.State => angle;
            CuvetteId.yz State.ICuvetteState.CuvetteId => cuvette;
            double State.IElectrodeState.Distance => 0.4;
            double State.IElectrodeState.Area => 0.2;
            double State.IElectrodeState.PhaseFactor => 1.0;
            bool State.IElsDetectorState.IsSaturated => false;
            DaemonTypes.PressureState State.IPressurizationState.State => pressure;
            bool State.IPressurizationState.IsHardwarePresent => true;
            double State.IPressurizationState.PressurizationDuration => pDur;
            double State.IPressurizationState.EquilibrationDuration => pEq;
            double State.IPressurizationState.LeakCheckDuration => pLeak;
            double State.IPressurizationState.PressureDropThreshold => pDrop;
            double State.IPressurizationState.HiResBias => 0.5;
            bool State.IPressurizationState.Locked => false;
            PlateTypes.WellCount State.IStageState.WellCount => PlateTypes.WellCount.W96;
            PlateTypes.WellPosition State.IStageState.WellPosition => null;
            bool State.IStageState.StageMoving => moving;
            PlateTypes.WellPosition State.IStageState.CameraPosition => null;
        }

        private sealed class Daemons : IA.IDaemonActions
        {
            private readonly FakeInstrument i;
            internal Daemons(FakeInstrument i) => this.i = i;
            public Types.Action<string> SendCommand(DaemonTypes.DaemonType p0, string p1) => i.Act("SendCommand", () => "Success=1");
            /// <summary>
            /// These throw at call time instead of answering with an action error.
            /// </summary>
            public Types.Action<res> SendAction<res>(DaemonTypes.DaemonType p0, FSharpFunc<IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>, Types.Action<res>> p1) => throw new NotSupportedException();
            public Types.Action<string[]> GetCommandParameters(DaemonTypes.DaemonType p0, string p1) => i.Act("GetCommandParameters", () => new string[0]);
            public Types.Action<string> GetParameter(DaemonTypes.DaemonType p0, string p1) => i.Act("GetParameter", () => "");
            public Types.Action<string> PauseDataStreamTimeoutMonitoring(TORRETO.DynamoCore.Daemon.Streaming.Types.TimeoutMonitoringPauseMsg p0) => i.Act("PauseDataStreamTimeoutMonitoring", () => "Success=1");
        }

        private sealed class Lockout : IA.ILockoutActions
        {
            private readonly FakeInstrument i;
            internal Lockout(FakeInstrument i) => this.i = i;
            /// <summary>
            /// The lockout is always obtained unless the test makes AcquireLockout fail.
            /// </summary>
            public Types.Action<InstrumentControl.LockoutResult> AcquireLockout(Akka.Actor.IActorRef p0, bool p1) => i.Act("AcquireLockout", () => InstrumentControl.LockoutResult.Obtained);
            public Types.Action<Unit> ReleaseLockout(Akka.Actor.IActorRef p0) => i.Act<Unit>("ReleaseLockout", () => null);
        }

        private sealed class Laser : IA.ILaserActions, IA.ILaserDitherActions, IA.ILaserConstantCurrentModeActions
        {
            private readonly FakeInstrument i;
            internal Laser(FakeInstrument i) => this.i = i;
            public Types.Action<Unit> Enable(bool p0) => i.Act<Unit>("LaserEnable", () => { i.LaserOn = p0; return null; });
            public Types.Action<double> SetPower(double p0) => i.Act("LaserSetPower", () => i.LaserPower = p0);
            /// <summary>
            /// Dither and ConstantCurrentMode are served by this same object.
            /// </summary>
            public FSharpOption<IA.ILaserDitherActions> Dither => Some<IA.ILaserDitherActions>(this);
            public FSharpOption<IA.ILaserConstantCurrentModeActions> ConstantCurrentMode => Some<IA.ILaserConstantCurrentModeActions>(this);
            public Types.Action<Unit> EnableDither(IA.DitherState p0) => i.Act<Unit>("EnableDither", () => null);
            public Types.Action<Unit> SetConstantCurrentMode(bool p0) => i.Act<Unit>("SetConstantCurrentMode", () => { i.ConstantCurrent = p0; return null; });
        }

        private sealed class Attenuation : IA.IAttenuationActions, IA.IAttenuationDlsOnlyActions, IA.IAttenuationOverrideActions
        {
            private readonly FakeInstrument i;
            internal Attenuation(FakeInstrument i) => this.i = i;
            /// <summary>
            /// Enabling sets NotRunning and disabling sets Disabled; the answer echoes the request.
            /// </summary>
            public Types.Action<bool> EnableAuto(bool p0) => i.Act("EnableAuto", () => { i.AutoAtt = p0 ? Messages.AutoAttenuationState.NotRunning : Messages.AutoAttenuationState.Disabled; return p0; });
            public Types.Action<Unit> TriggerAuto() => i.Act<Unit>("TriggerAuto", () => null);
            public FSharpOption<IA.IAttenuationDlsOnlyActions> DlsOnly => Some<IA.IAttenuationDlsOnlyActions>(this);
            public FSharpOption<IA.IAttenuationOverrideActions> AttenuationOverride => Some<IA.IAttenuationOverrideActions>(this);
            public Types.Action<double> SetLevel(double p0) => i.Act("SetLevel", () => i.AttLevel = p0);
            public Types.Action<Unit> SetLowerTarget(int p0) => i.Act<Unit>("SetLowerTarget", () => null);
            public Types.Action<Unit> SetLowerThreshold(int p0) => i.Act<Unit>("SetLowerThreshold", () => null);
            public Types.Action<Unit> SetUpperTarget(int p0) => i.Act<Unit>("SetUpperTarget", () => null);
            public Types.Action<Unit> SetUpperThreshold(int p0) => i.Act<Unit>("SetUpperThreshold", () => null);
            public Types.Action<Unit> SetDlsOnly(bool p0) => i.Act<Unit>("SetDlsOnly", () => null);
            public Types.Action<Unit> SetOverrideMode(DaemonTypes.AutoAttenuationOverride p0) => i.Act<Unit>("SetOverrideMode", () => { i.AAOverride = p0; return null; });
        }

        private sealed class TemperatureActions : IA.ITemperatureActions
        {
            private readonly FakeInstrument i;
            internal TemperatureActions(FakeInstrument i) => this.i = i;
            /// <summary>
            /// The temperature is reached and locked at once; the ramp rate is ignored.
            /// </summary>
            public Types.Action<double> SetTemperatureAndRampRate(double p0, double p1) => i.Act("SetTemperature", () => { i.Target = p0; i.Temperature = p0; i.TempLocked = true; return p0; });
            public Types.Action<double> SetSystemTemperatureAndRampRate(double p0, double p1) => i.Act("SetSystemTemperature", () => p0);
        }

        private sealed class Correlator : IA.ICorrelatorActions
        {
            private readonly FakeInstrument i;
            internal Correlator(FakeInstrument i) => this.i = i;
            /// <summary>
            /// Integrating is not in the published state, hence changesState false. The log entry
            /// is what tests wait on to know an acquisition has started.
            /// </summary>
            public Types.Action<bool> RestartIntegration() => i.Act("RestartIntegration", () => i.Integrating = true, changesState: false);
            public Types.Action<double> SetIntegrationTime(double p0) => i.Act("SetIntegrationTime", () => i.IntegrationTime = p0);
        }

        private sealed class DlsAngleActions : IA.IDlsAngleActions
        {
            private readonly FakeInstrument i;
            internal DlsAngleActions(FakeInstrument i) => this.i = i;
            public Types.Action<Unit> SetDlsAngle(DaemonTypes.DlsAngle p0) => i.Act<Unit>("SetDlsAngle", () => { i.Angle = p0; return null; });
        }

        private sealed class Els : IA.IElsActions
        {
            private readonly FakeInstrument i;
            internal Els(FakeInstrument i) => this.i = i;
            /// <summary>The ELS daemon measures numIntervals intervals and hands in one reading per interval.</summary>
            public Types.Action<Tuple<IA.ElsFrequencyInfo, FSharpFunc<Unit, Unit>>> StartMeasurement(IA.ElsMeasurementParameters p0) =>
                i.Act("ElsStartMeasurement", () =>
                {
                    int n = (int)p0.numIntervals;
                    // The readings follow the action's answer from a background task, one every 50
                    // ms, and go to p0.dataRecv, not the Data stream. The first counts n - 1
                    // intervals left and index 1; the last counts 0 left and index n.
                    global::System.Threading.Tasks.Task.Run(async () =>
                    {
                        for (int k = 1; k <= n; k++)
                        {
                            await global::System.Threading.Tasks.Task.Delay(50);
                            // Doppler spectra with their peak 20 Hz off the centre, the sign following the field.
                            double[] spectrum(double shift) => Enumerable.Range(0, 1000).Select(f => 1.0 + 100.0 * Math.Exp(-Math.Pow(f - 500 - shift, 2) / 8.0)).ToArray();
                            p0.dataRecv.Tell(Readings.Reading.NewEls(new Readings.ElsReading((DateTime.UtcNow - DateTime.UnixEpoch).TotalSeconds, 25.0, 1000.0, 3.0, 10.0,
                                new double[] { 3.0 }, new double[] { 10.0 }, spectrum(20.0), spectrum(-20.0), n - k, 10, 1.0, k)), ActorRefs.NoSender);
                        }
                    });
                    // The returned stop function does nothing, so the task sends its n readings
                    // regardless.
                    return Tuple.Create(new IA.ElsFrequencyInfo(-500.0, 1.0, 1000), FuncConvert.FromAction(() => { }));
                });
            public Types.Action<Tuple<bool, FSharpFunc<Unit, Unit>>> MeasureConductivity(IA.ConductivityParameters p0) =>
                i.Act("MeasureConductivity", () => { if (!i.Hold) p0.dataRecv.Tell(Readings.Reading.NewConductivity(1.2), ActorRefs.NoSender); return Tuple.Create(true, FuncConvert.FromAction(() => { })); });
            public Types.Action<Tuple<IA.ElsFrequencyInfo, FSharpFunc<Unit, Unit>>> StartNoFieldMeasurement(IA.NoFieldMeasurementParameters p0) =>
                i.Act("ElsStartNoFieldMeasurement", () => Tuple.Create(new IA.ElsFrequencyInfo(-500.0, 1.0, 1000), FuncConvert.FromAction(() => { })));
            public Types.Action<bool> StopMeasurement() => i.Act("ElsStopMeasurement", () => true);
        }

        private sealed class Pressurization : IA.IPressurizationSystemActions
        {
            private readonly FakeInstrument i;
            internal Pressurization(FakeInstrument i) => this.i = i;
            /// <summary>
            /// Stream starts sending pressure readings on the next tick after the state becomes
            /// Pressurize or LeakCheck.
            /// </summary>
            public Types.Action<Unit> SetPressureState(DaemonTypes.PressureState p0) => i.Act<Unit>("SetPressureState", () => { i.Pressure = p0; return null; });
            public Types.Action<Unit> SetLeakAlarm(bool p0) => i.Act<Unit>("SetLeakAlarm", () => null);
            public Types.Action<Unit> SetHiResBias(double p0) => i.Act<Unit>("SetHiResBias", () => null);
        }

        private sealed class Stage : IA.IStageSystemActions
        {
            private readonly FakeInstrument i;
            internal Stage(FakeInstrument i) => this.i = i;
            /// <summary>The stage reports moving, and stopped 300 ms later at the well (or where it was, when stuck).</summary>
            public Types.Action<Unit> MoveToWell(PlateTypes.WellCount p0, PlateTypes.Position p1) => i.Act<Unit>("MoveToWell", () =>
            {
                // When stuck, Well keeps its old position, and GetWellPosition reports that
                // position.
                if (!i.StageStuck) i.Well = p1;
                i.StageMoving = true;
                // Act publishes StageMoving true once this body returns. The stop is published 300
                // ms later through Change, from a pool thread.
                global::System.Threading.Tasks.Task.Delay(300).ContinueWith(_ => i.Change(() => i.StageMoving = false));
                return null;
            });
            public Types.Action<PlateTypes.WellPosition> GetWellPosition(PlateTypes.WellCount p0) => i.Act("GetWellPosition", () => PlateTypes.WellPosition.NewAtPosition(i.Well));
            public Types.Action<Unit> SetWellPlateCount(PlateTypes.WellCount p0) => i.Act<Unit>("SetWellPlateCount", () => null);
        }

        private sealed class Camera : IA.ICameraActions
        {
            private readonly FakeInstrument i;
            internal Camera(FakeInstrument i) => this.i = i;
            public Types.Action<Unit> MoveCameraToWell(PlateTypes.WellCount p0, PlateTypes.Position p1) => i.Act<Unit>("MoveCameraToWell", () => null);
            public Types.Action<IA.AcquireImageStatus> AcquireWellImage(PlateTypes.WellCount p0, PlateTypes.Position p1) => throw new NotSupportedException();
            public Types.Action<Unit> EnableCameraLight(bool p0) => i.Act<Unit>("EnableCameraLight", () => null);
            public Types.Action<Unit> EnableTopLight(bool p0) => i.Act<Unit>("EnableTopLight", () => null);
        }

        private sealed class N2 : IA.IN2Actions
        {
            private readonly FakeInstrument i;
            internal N2(FakeInstrument i) => this.i = i;
            public Types.Action<Unit> EnableN2Purge(bool enable) => i.Act<Unit>("EnableN2Purge", () => null);
        }
    }

    /// <summary>An actor that keeps what it gets, for the test to take in order.</summary>
    internal sealed class Inbox : ReceiveActor
    {
        /// <summary>
        /// Every message is added in arrival order, so the test thread can take them blocking.
        /// </summary>
        public Inbox(BlockingCollection<object> got) => ReceiveAny(m => got.Add(m));

        internal static (TypedActorRef<T>, BlockingCollection<object>) Start<T>(ActorSystem system)
        {
            var got = new BlockingCollection<object>();
            // Each call gets its own actor and its own collection.
            return (new TypedActorRef<T>(system.ActorOf(Props.Create(() => new Inbox(got)))), got);
        }
    }
}
