/*
 * Runs the ZetaStar instrument definitions against a FakeDaemon through a real DaemonControl
 * connection, and feeds the raw alarm tracker DataMsg values directly. The nested Daemon type
 * bundles the fake, an actor system and the control actor; its Run method executes one daemon
 * action and blocks until its ActionResult arrives. Each test lists exactly the answers it
 * supplies, and any command left out gets an !ERR answer, so an unanswered command shows up as an
 * error rather than as a timeout.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Akka.Actor;
using Microsoft.FSharp.Collections;
using TORRETO.DynamoCore.Daemon;
using TORRETO.DynamoCore.Daemon.Control;
using TORRETO.DynamoCore.Daemon.DaemonActions;
using TORRETO.DynamoCore.Daemon.Streaming;
using TORRETO.DynamoCore.Instrument.Info;
using TORRETO.FsUtilities;
using Xunit;
using static Akkling.ActorRefs;
using ActionTypes = TORRETO.DynamoCore.Daemon.DaemonActions.Types;
using Change = TORRETO.DynamoCore.Instrument.State.Messages.Change;
using Monitors = TORRETO.DynamoCore.Instrument.State.Monitors;

namespace TORRETO.Tests.DynamoCore
{
    using Common = TORRETO.DynamoCore.Daemon.Control.Common;
    using InfoTypes = TORRETO.DynamoCore.Instrument.Info.Types;

    /// <summary>
    /// The instrument definitions (Info) against a control daemon on 127.0.0.1: the constants
    /// program and the trigger handlers read the daemon's answers into constants and state; the
    /// raw alarm tracker turns a daemon's alarm stream into alarm updates.
    /// </summary>
    public class InfoDefinitionTests
    {
        private static readonly TimeSpan wait = TimeSpan.FromSeconds(15);

        /// <summary>A daemon answering "GetParameter name" from a table and other commands from a second one.</summary>
        private sealed class Daemon : IDisposable
        {
            public readonly FakeDaemon Fake;
            public readonly ActorSystem System;
            public readonly IActorRef<DaemonControl.ControlMsg> Control;

            /// <summary>
            /// Answers help with a listing naming GetInstrumentInfo. GetParameter X gets X=value
            /// from the table, or !ERR Unknown parameter X when the table lacks it. Anything else
            /// goes through other, where a null return becomes !ERR Command not found, so the tests
            /// write _ =&gt; null for every command they do not answer.
            /// </summary>
            public Daemon(string name, Dictionary<string, string> parameters, Func<string, string> other)
            {
                Fake = new FakeDaemon(line =>
                {
                    if (line == "help") return "GetInstrumentInfo 0 instrument info";
                    if (line.StartsWith("GetParameter "))
                    {
                        // The rest of the line, spaces included, is the parameter name, so
                        // GetParameter DLS Detector Angles looks up DLS Detector Angles.
                        string p = line.Substring("GetParameter ".Length);
                        return parameters.TryGetValue(p, out var v) ? $"{p}={v}" : "!ERR Unknown parameter " + p;
                    }
                    return other(line) ?? "!ERR Command not found";
                });
                System = ActorSystem.Create(name);
                var (states, _) = Collector.Start(System);
                // The connection-state messages go to a collector that nothing reads.
                Control = DaemonControl.start(System, new EndPoint.HostPort("127.0.0.1", Fake.Port), "touch", new TypedActorRef<Common.ConnectionState>(states));
            }

            /// <summary>
            /// A new collector per call keeps each result apart from earlier runs. A failing action
            /// still comes back as an ActionResult; Take throws only if no result arrives within
            /// the wait.
            /// </summary>
            public ActionTypes.ActionResult<T> Run<T>(ActionTypes.Action<T> action)
            {
                var (resultsRef, results) = Collector.Start(System);
                RunActions.runActionsNewActor(System, null, RunActions.sendResultTo(new TypedActorRef<ActionTypes.ActionResult<T>>(resultsRef)), action);
                return (ActionTypes.ActionResult<T>)results.Take(wait);
            }

            public void Dispose()
            {
                System.Dispose();
                Fake.Dispose();
            }
        }

        /// <summary>
        /// Fails the test unless the result is the Success case, then returns its value.
        /// </summary>
        private static T Success<T>(ActionTypes.ActionResult<T> result) =>
            Assert.IsType<ActionTypes.ActionResult<T>.Success>(result).Item;

        [Fact]
        public void ZetaStarConstantsAreReadFromTheDaemonAnswers()
        {
            var parameters = new Dictionary<string, string>
            {
                ["DetectorAngle"] = "90", ["DLS Detector Angles"] = "13,173", ["SerialNumber"] = "ZS-0042",
                ["Optical Bench Serial Number"] = "OB-7", ["Production Model"] = "ZS-1", ["FanControlEnabled"] = "1",
                ["FanControlViewEnabled"] = "0", ["LowConductivityThreshold"] = "0.2",
            };
            // Each answer is one or more name=value lines joined by CRLF; the expected constants
            // below are traced from these values.
            using var daemon = new Daemon("info-constants", parameters, line => line switch
            {
                "GetInstrumentInfo" => "type=23\r\nFrequency (Hz)=10\r\nData Port=2001\r\nNext Command Port=0\r\nModel=ZetaStar\r\nwavelength=633",
                "GetTerms" => "Delay time list (ASC85)=",
                "GetCollectionInterval" => "Collection Interval=0.5",
                "GetFirmwareVersion" => "Firmware Version=4.1",
                "GetComputerName" => "Computer Name=zs-pc",
                "GetAutoAttenuationDefaults" => "Lower Target=100\r\nLower Threshold=50\r\nUpper Target=800\r\nUpper Threshold=900",
                "GetELSDetectorAngles" => "pitch angle=15\r\nyaw angle=2",
                "GetDDSFrequency 0" => "DDS Frequency=80000000",
                "GetDDSFrequency 1" => "DDS Frequency=80008300",
                _ => null,
            });
            // Every daemon type maps to the same control actor, so all four reach one fake and one
            // answer table.
            var daemons = MapModule.OfSeq(new[] { DaemonTypes.DaemonType.ZetaStarNeon, DaemonTypes.DaemonType.Dls, DaemonTypes.DaemonType.OS, DaemonTypes.DaemonType.WAR }
                .Select(t => Tuple.Create(t, daemon.Control)));

            // GetConstants builds a daemon action; Run executes it, and Success unwraps the action
            // result before the constants result itself is examined.
            var result = Success(daemon.Run(ZetaStarDef.zetaStar.GetConstants(daemons)));

            var info = Assert.IsType<InfoTypes.InstrumentConstantsResult.GotConstants>(result).Item;
            Assert.Equal("ZS-0042", info.serialNumber);
            // 633 comes from the wavelength line of the GetInstrumentInfo answer; the next test
            // leaves that line out.
            Assert.Equal(633.0, info.laser.Value.wavelength);
            // DLS Detector Angles=13,173 is read as two angles, so the scattering angle is the
            // Multiple case: 13 for Normal and 173 for Backscatter.
            var angles = Assert.IsType<TORRETO.DynamoCore.Instrument.InstrumentConstants.DlsAngles.Multiple>(info.dlsConstants.Value.scatteringAngle).Item;
            Assert.Equal(13.0, angles[DaemonTypes.DlsAngle.Normal]);
            Assert.Equal(173.0, angles[DaemonTypes.DlsAngle.Backscatter]);
            // The electrode constant is the distance of the two DDS frequencies.
            Assert.Equal(8300.0, info.elsConstants.Value.centerFrequency);
            // Lower Target=100 comes from the GetAutoAttenuationDefaults answer.
            Assert.Equal(100, info.attenuationDefaults.Value.lowerTarget);
        }

        [Fact]
        public void ConstantsWithoutAWavelengthEndAsMissingWavelength()
        {
            // Only GetInstrumentInfo is answered, without a wavelength line, and the parameter
            // table is empty.
            using var daemon = new Daemon("info-nowavelength", new Dictionary<string, string>(), line => line == "GetInstrumentInfo"
                ? "type=23\r\nFrequency (Hz)=10\r\nData Port=2001\r\nNext Command Port=0\r\nModel=ZetaStar" : null);
            var daemons = MapModule.OfSeq(new[] { DaemonTypes.DaemonType.ZetaStarNeon, DaemonTypes.DaemonType.Dls, DaemonTypes.DaemonType.OS, DaemonTypes.DaemonType.WAR }
                .Select(t => Tuple.Create(t, daemon.Control)));

            var result = Success(daemon.Run(ZetaStarDef.zetaStar.GetConstants(daemons)));

            // The action itself succeeds; the missing wavelength is reported as the
            // MissingWavelength case of the constants result, not as a failed action.
            Assert.True(result.IsMissingWavelength);
        }

        [Fact]
        public void ParametersUpdatedTriggerReadsTheNeonSettingsIntoItsState()
        {
            var parameters = new Dictionary<string, string>
            {
                ["N2PressureLimit"] = "35", ["ColdRoom"] = "0", ["CollectionLockout"] = "0", ["USBExportLockout"] = "1",
            };
            // Switch names with spaces are sent in double quotes, so the keys below hold the
            // quotes exactly.
            using var daemon = new Daemon("info-trigger", parameters, line => line switch
            {
                "GetTemperatureSetPoint 0" => "Temperature (C)=37.5\r\nRamp rate (C/min)=2",
                "GetSwitch \"Laser Dither\"" => "Switch State=1",
                "GetSwitch \"Constant Current Mode\"" => "Switch State=0",
                "GetSwitch \"AlarmOutActiveLow\"" => "Switch State=1",
                "GetTempCtrlInfo 0" => "TargetSetPoint=37.5\r\nRampRate=2\r\nMinTemp=2\r\nMaxTemp=90\r\nTempLockRange=0.1",
                "GetAutoAttenuationConfig" => "Lower Target=100\r\nLower Threshold=50\r\nUpper Target=800\r\nUpper Threshold=900",
                "GetConfiguration" => "Configuration={}",
                "GetAAOverride" => "0 for NoOverride, 1 for SLSDLS, 2 for DLSonly, 3 for ELSDLS=2",
                "GetVaporSensitivityLevel" => "VaporSensitivityLevel=2",
                "GetSwitchList" => "Switch Names=Laser Dither,Constant Current Mode,AlarmOutActiveLow",
                "GetDLSSwitchState" => "DLSSwitchState=2",
                _ => null,
            });
            // The monitor needs only the control actor; its Handler is a daemon action whose
            // result is then applied to a state.
            Monitors.IAlarmTriggerMonitor<object, ZetaStarDef.InternalStateNeon, object> monitor =
                new ZetaStarDef.ParametersUpdatedMonitor<object, object> { control = daemon.Control };

            // The update is applied to the default Neon state, so the reported changes are
            // measured against Default.
            var update = Success(daemon.Run(monitor.Handler)).Update(false, ZetaStarDef.InternalStateNeon.Default);

            // An Error result fails here, with its error text as the message.
            Assert.True(update.IsOk, update.IsOk ? "" : update.ErrorValue);
            var (changes, state) = update.ResultValue;
            Assert.Equal(37.5, state.temperatureTarget);
            // Switch State=1 for Laser Dither reads as true.
            Assert.True(state.laserDither);
            // MaxTemp=90 comes from the GetTempCtrlInfo 0 answer.
            Assert.Equal(90.0, state.tempInfo.maxTemp);
            // DLSSwitchState=2 maps to Backscatter.
            Assert.Equal(DaemonTypes.DlsAngle.Backscatter, state.dlsAngle);
            // The override answer's value 2 maps to DlsOnly, matching the text 2 for DLSonly in
            // its own key.
            Assert.Equal(DaemonTypes.AutoAttenuationOverride.DlsOnly, state.aaOverride);
            // Only what changed from the default state is reported, e.g. the dither switched on.
            Assert.Contains(changes, c => c.Equals(Change.NewLaserDitherEnabled(true)));
            // Constant Current Mode answers Switch State=0, which gives false; the default state
            // already holds false, so no change is reported for it.
            Assert.DoesNotContain(changes, c => c.Equals(Change.NewConstantCurrentMode(false)));
        }

        [Fact]
        public void ColdRoomKeepsTheMinimumTemperatureWithoutN2AtAnyN2Pressure()
        {
            // Typed as the temperature-elements interface so the Update methods can be chained;
            // each returns a new state, which is assigned back.
            DefUtils.InternalStateElements.ITemperatureStateElements<ZetaStarDef.InternalStateNeon> state = ZetaStarDef.InternalStateNeon.Default;
            // The -10 here is the control-info minimum that getMinTemp returns below, while the
            // cold room is off.
            state = state.UpdateTempInfo(new DaemonTypes.TempCtrlInfo(25.0, 1.0, -10.0, 90.0, 0.1));
            // 35 puts the N2 pressure above its limit.
            state = state.UpdateN2Pressure(35.0);
            // N2 above its limit (20) outside the cold room: the lower minimum of the control info.
            Assert.Equal(-10.0, DefUtils.Triggers.getMinTemp((ZetaStarDef.InternalStateNeon)state));
            state = state.UpdateColdRoom(true);
            // Setting the cold room alone, with N2 still at 35, moves the minimum from -10 to 20.
            Assert.Equal(20.0, DefUtils.Triggers.getMinTemp((ZetaStarDef.InternalStateNeon)state));
        }

        [Fact]
        public void AFailingDaemonReadFailsTheTriggerInsteadOfUpdatingTheState()
        {
            // No command other than help is answered: every GetParameter gets an unknown-parameter
            // error and every other command gets !ERR Command not found.
            using var daemon = new Daemon("info-trigger-error", new Dictionary<string, string>(), _ => null);
            Monitors.IAlarmTriggerMonitor<object, ZetaStarDef.InternalStateWAR, object> monitor =
                new ZetaStarDef.WarParametersMonitor<object, object> { control = daemon.Control };

            // Run still returns, because the failure comes back as a non-Success ActionResult
            // rather than as no message.
            Assert.False(daemon.Run(monitor.Handler).IsSuccess);
        }

        [Fact]
        public void RawAlarmTrackerReportsTheAlarmsOnAtStartThenEachAlarmSlice()
        {
            using var system = ActorSystem.Create("info-alarms");
            var (recvRef, got) = Collector.Start(system);
            var tracker = RawAlarmTracker.start(system, DaemonTypes.DaemonType.ZetaStarNeon, new TypedActorRef<InfoTypes.RawAlarmUpdate>(recvRef));
            var data = Slices.SlicePayload.NewData(new Slices.DataSlice(new[] { 1.0 }));

            // 0b101 sets bits 0 and 2; on the first slice each set bit is reported as on, giving
            // (0, true) and (2, true).
            tracker.Tell(new DataStreamer.DataMsg(DaemonTypes.DaemonType.ZetaStarNeon, new Slices.Slice(0.0, 0b101UL, data)), ActorRefs.NoSender);
            // The same bits again produce no update, which the final 300 ms check confirms.
            tracker.Tell(new DataStreamer.DataMsg(DaemonTypes.DaemonType.ZetaStarNeon, new Slices.Slice(0.1, 0b101UL, data)), ActorRefs.NoSender);
            // The alarm slice for alarm 2 with false gives the third update, (2, false); the bits
            // 0b001 agree with it.
            tracker.Tell(new DataStreamer.DataMsg(DaemonTypes.DaemonType.ZetaStarNeon,
                new Slices.Slice(0.2, 0b001UL, Slices.SlicePayload.NewAlarm(new Slices.AlarmSlice(2, false)))), ActorRefs.NoSender);

            var updates = Enumerable.Range(0, 3).Select(_ => (InfoTypes.RawAlarmUpdate)got.Take(wait)).ToList();
            Assert.Equal(new[] { (0, true), (2, true), (2, false) }, updates.Select(u => (u.alarmId, u.active)));
            Assert.All(updates, u => Assert.Equal(DaemonTypes.DaemonType.ZetaStarNeon, u.daemon));
            // Nothing follows the three updates, so a repeated alarm mask is not reported again.
            Assert.False(got.TryTake(out _, TimeSpan.FromMilliseconds(300)));
        }
    }
}
