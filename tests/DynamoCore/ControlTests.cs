using System;
using System.Collections.Concurrent;
using System.Linq;
using Akka.Actor;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Daemon.Control;
using TORRETO.DynamoCore.Daemon.DaemonActions;
using TORRETO.DynamoCore.Instrument.Control;
using TORRETO.FsUtilities;
using Xunit;
using static Akkling.ActorRefs;
using Types = TORRETO.DynamoCore.Daemon.DaemonActions.Types;

namespace TORRETO.Tests.DynamoCore
{
    using Common = TORRETO.DynamoCore.Daemon.Control.Common;
    using Internal = TORRETO.DynamoCore.Instrument.Control.InstrumentControl.Internal;

    /// <summary>
    /// The instrument control actions against a control daemon on 127.0.0.1: each sends its
    /// command through the lockout actor and the daemon connection and decodes the answer.
    /// </summary>
    public class ControlTests
    {
        private static readonly TimeSpan wait = TimeSpan.FromSeconds(15);

        /// <summary>
        /// A fake daemon that records every line it receives. It answers help and GetCtrlClients
        /// itself and passes any other command to the test's answer function.
        /// </summary>
        private sealed class Instrument : IDisposable
        {
            public readonly ConcurrentQueue<string> Lines = new ConcurrentQueue<string>();
            public readonly FakeDaemon Daemon;
            public readonly ActorSystem System;
            public readonly IActorRef<DaemonControl.ControlMsg> Control;
            public readonly IActorRef<Internal.InstrumentControlMsg> Lockout;
            public readonly BlockingCollection<object> Statuses;
            public volatile bool Locked;

            public Instrument(string name, Internal.LockoutType lockoutType, Func<Instrument, string, string> answer)
            {
                Daemon = new FakeDaemon(line =>
                {
                    Lines.Enqueue(line);
                    if (line == "help")
                        return "SetTemperature 1 sets a temperature\r\nSetLaserPower 1 sets the laser power";
                    // Reports the client "touch" as holding control only after Locked is set;
                    // otherwise the list is empty.
                    if (line == "GetCtrlClients")
                        return Locked ? "Control Clients=10.0.0.1|1|touch" : "Control Clients=";
                    return answer(this, line);
                });
                System = ActorSystem.Create(name);
                var (states, _) = Collector.Start(System);
                IActorRef statusRef;
                (statusRef, Statuses) = Collector.Start(System);
                // The client name "touch" here must match both the lockout parameters and the
                // GetCtrlClients answer above.
                Control = DaemonControl.start(System, new EndPoint.HostPort("127.0.0.1", Daemon.Port), "touch", new TypedActorRef<Common.ConnectionState>(states));
                Lockout = Internal.start(new Internal.Parameters(lockoutType, System, "inst", "touch", "session1", Control,
                    new TypedActorRef<InstrumentControl.LockoutStatus>(statusRef)));
            }

            /// <summary>
            /// Each call gets its own collector, so a result left over from an earlier action is
            /// never taken for this one.
            /// </summary>
            public Types.ActionResult<T> Run<T>(Types.Action<T> action)
            {
                var (resultsRef, results) = Collector.Start(System);
                RunActions.runActionsNewActor(System, null, RunActions.sendResultTo(new TypedActorRef<Types.ActionResult<T>>(resultsRef)), action);
                return (Types.ActionResult<T>)results.Take(wait);
            }

            public void Dispose()
            {
                System.Dispose();
                Daemon.Dispose();
            }
        }

        [Fact]
        public void SetTemperatureSendsTheCommandAndReturnsTheTemperatureSet()
        {
            using var inst = new Instrument("control-temperature", Internal.LockoutType.ControlCommand,
                (_, line) => line.StartsWith("SetTemperature") ? "Success=1\r\nTemperature Set=25.5" : "");
            var temperature = InstrumentActions.Implementations.TemperatureDefault.Make(inst.Lockout, inst.Control, 0, null).Value;

            var result = inst.Run(temperature.SetTemperatureAndRampRate(25.5, 1.0));

            Assert.Equal(25.5, Assert.IsType<Types.ActionResult<double>.Success>(result).Item);
            // Channel 0 comes from Make. A ramp rate of 1.0 is sent as "1".
            Assert.Contains("SetTemperature 0 25.5 1", inst.Lines);
        }

        [Fact]
        public void SetTemperatureSendsAndReadsDotDecimalsUnderACommaCulture()
        {
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            // de-DE writes decimals with a comma. The command and the parsed answer must still use
            // a dot. The previous culture is restored in finally so later tests on this thread are
            // unaffected.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                using var inst = new Instrument("control-temperature-culture", Internal.LockoutType.ControlCommand,
                    (_, line) => line.StartsWith("SetTemperature") ? "Success=1\r\nTemperature Set=25.5" : "");
                var temperature = InstrumentActions.Implementations.TemperatureDefault.Make(inst.Lockout, inst.Control, 0, null).Value;

                var result = inst.Run(temperature.SetTemperatureAndRampRate(25.5, 0.5));

                Assert.Equal(25.5, Assert.IsType<Types.ActionResult<double>.Success>(result).Item);
                Assert.Contains("SetTemperature 0 25.5 0.5", inst.Lines);
                Assert.Equal(25.5, Actions.Internal.parseFloat("25.5").Value);
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void SetLaserPowerSendsAFractionAndReturnsPercent()
        {
            using var inst = new Instrument("control-laser", Internal.LockoutType.ControlCommand,
                (_, line) => line.StartsWith("SetLaserPower") ? "Success=1\r\nPercentPower Set=0.4" : "");
            InstrumentActions.ILaserActions laser = new InstrumentActions.Implementations.LaserZetaStarDefault(inst.Lockout, inst.Control);

            // SetPower takes a percentage: 40 is sent as the fraction 0.4, and the answered 0.4
            // comes back as 40.
            var result = inst.Run(laser.SetPower(40.0));

            // Compared to 9 decimals because 0.4 scaled to percent is not exact in double.
            Assert.Equal(40.0, Assert.IsType<Types.ActionResult<double>.Success>(result).Item, 9);
            Assert.Contains("SetLaserPower 0.4", inst.Lines);
        }

        [Fact]
        public void DaemonErrorBecomesTheActionsCommandError()
        {
            using var inst = new Instrument("control-error", Internal.LockoutType.ControlCommand,
                (_, line) => line.StartsWith("SetTemperature") ? "!ERR Temperature 99 is outside 0 to 90" : "");
            var temperature = InstrumentActions.Implementations.TemperatureDefault.Make(inst.Lockout, inst.Control, 0, null).Value;

            var result = inst.Run(temperature.SetTemperatureAndRampRate(99.0, 1.0));

            var error = Assert.IsType<Types.ActionError.CommandError>(Assert.IsType<Types.ActionResult<double>.Error>(result).Item);
            Assert.Contains("outside 0 to 90", error.Item);
        }

        [Theory]
        [InlineData(2, true)]
        [InlineData(1, false)]
        public void AutoAttenuationOverrideIsCheckedAgainstTheModeReadBack(int modeReadBack, bool accepted)
        {
            using var inst = new Instrument("control-aa-override-" + modeReadBack, Internal.LockoutType.ControlCommand,
                (_, line) => line.StartsWith("SetAAOverride") ? $"0 for NoOverride, 1 for SLSDLS, 2 for DLSonly, 3 for ELSDLS={modeReadBack}" : "");
            var (tracker, _) = Collector.Start(inst.System);
            var attenuation = InstrumentActions.Implementations.AttenuationDefault.Make(inst.Lockout, inst.Control,
                new TypedActorRef<InstrumentActions.CommandSent>(tracker), false).Value;

            var result = inst.Run(attenuation.AttenuationOverride.Value.SetOverrideMode(TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride.DlsOnly));

            Assert.Contains("SetAAOverride 2", inst.Lines);
            if (accepted)
                Assert.IsType<Types.ActionResult<Unit>.Success>(result);
            else
                Assert.IsType<Types.ActionResult<Unit>.Error>(result);
        }

        [Fact]
        public void LockoutIsTakenWithTheLockoutCommandAndGivenBackOnRelease()
        {
            // The daemon lists this client as holding control once it has taken the lockout.
            using var inst = new Instrument("control-lockout", Internal.LockoutType.LockoutCommand, (i, line) =>
            {
                // Taking the lockout sets Locked, so the next GetCtrlClients reports this client
                // as holding control.
                if (line.StartsWith("SetLockout session1 60"))
                    i.Locked = true;
                return "Success=1";
            });
            InstrumentActions.ILockoutActions lockout = new InstrumentActions.Implementations.LockoutDefault(inst.Lockout);
            var (owner, _) = Collector.Start(inst.System);

            var acquired = inst.Run(lockout.AcquireLockout(owner, false));
            Assert.Equal(InstrumentControl.LockoutResult.Obtained, Assert.IsType<Types.ActionResult<InstrumentControl.LockoutResult>.Success>(acquired).Item);
            // The lockout command carries the session, a 60 and LOCKOUT_CODE; the release sends 0
            // instead of 60.
            Assert.Contains("SetLockout session1 60 LOCKOUT_CODE", inst.Lines);

            inst.Run(lockout.ReleaseLockout(owner));
            // The release command may still be in flight after Run returns, so the test polls for
            // it up to the deadline.
            var deadline = DateTime.UtcNow + wait;
            while (!inst.Lines.Contains("SetLockout session1 0 LOCKOUT_CODE") && DateTime.UtcNow < deadline)
                System.Threading.Thread.Sleep(50);
            Assert.Contains("SetLockout session1 0 LOCKOUT_CODE", inst.Lines);
        }
    }
}
