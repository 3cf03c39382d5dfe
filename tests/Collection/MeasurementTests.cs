/*
 * Runs the DLS measurement workflow against a FakeInstrument and checks what it reports and which
 * commands it sends. Each test starts a workflow with Parameters and points its reports at an
 * Inbox, whose BlockingCollection UntilEnd drains until Finished or Failure. The test then
 * inspects those messages or the fake's command log. Where a test must act mid-run, it polls
 * inst.Log for a command name, then cancels or changes the fake's state through inst.Change. Wait
 * and UntilEnd are also used by the leak-check tests.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Collection;
using TORRETO.DynamoCore.Common;
using TORRETO.DynamoCore.Instrument;
using TORRETO.DynamoCore.Instrument.State;
using Xunit;

namespace TORRETO.Tests.Collection
{
    /// <summary>
    /// The DLS measurement (MeasurementWorkflow.start) on the instrument's readings: it sets the
    /// instrument up, collects the acquisitions, has them calculated and reports the measurement.
    /// </summary>
    public class MeasurementTests
    {
        /// <summary>
        /// The timeout for each single message in UntilEnd and the deadline of the polling loops
        /// here and in the leak-check tests.
        /// </summary>
        internal static readonly TimeSpan Wait = TimeSpan.FromSeconds(90); // above the stage waits (2 x 30 s)

        /// <summary>
        /// Without ELS parameters the cuvette is the default disposable one and the ELS constants
        /// are None. With them, the defaultPeekZeta cuvette and fixed ELS constants are used. A
        /// null passed for an F# option parameter is None.
        /// </summary>
        private static MeasurementTypes.MeasurementParameters Parameters(FakeInstrument inst, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationMsg> calc,
            FSharpOption<UserParameters.ElsParameters> els = null) =>
            new MeasurementTypes.MeasurementParameters("m1",
                new UserParameters.CuvetteUserParameters(1, 3, 0.1, 25.0, UserParameters.TemperatureLock.SetButDontWait, false, 0.0,
                    Solvents.water, els == null ? Cuvettes.defaultDisposable : Cuvettes.defaultPeekZeta, UserParameters.SlsParameters.NoSls, null, false, els),
                658.0, FakeInstrument.DlsConstants(), els == null ? null : FSharpOption<InstrumentConstants.ElsConstants>.Some(new InstrumentConstants.ElsConstants(0.0, 17.0, 80.0, 0.05)),
                inst.Actions, inst.Data.sub, inst.Data.pub, inst.StateStream.sub, calc, null);

        /// <summary>Takes messages until the end one (Finished or Failure), returning all.</summary>
        internal static System.Collections.Generic.List<object> UntilEnd(BlockingCollection<object> got, Func<object, bool> isEnd)
        {
            var all = new System.Collections.Generic.List<object>();
            // Wait applies to each take, not to the whole run, so a workflow that keeps reporting
            // can run longer overall. The end message is included in the returned list.
            while (got.TryTake(out var m, Wait))
            {
                all.Add(m);
                if (isEnd(m)) return all;
            }
            // The type names of the messages received so far show how far the workflow got before
            // it went quiet.
            throw new TimeoutException("no end: " + string.Join(", ", all.Select(x => x.GetType().Name)));
        }

        [Fact]
        public void Measurement_collects_the_acquisitions_and_reports_the_measurement()
        {
            using var inst = new FakeInstrument("dls-measurement");
            // The calculation actor is passed into the parameters, and the cumulants result
            // asserted below comes back inside the measurement.
            var calc = TORRETO.DynamoCore.Calculation.CalculationActor.start(inst.System);
            // Inbox.Start gives an actor ref for the workflow to report to, and the collection
            // that its messages are queued in.
            var (recv, got) = Inbox.Start<MeasurementTypes.CollectionMsg>(inst.System);

            // The cancel ref returned by start is not needed in this test.
            MeasurementWorkflow.start(inst.System, Parameters(inst, calc), recv);

            var msgs = UntilEnd(got, m => m is MeasurementTypes.CollectionMsg c && (c.IsFinished || c.IsFailure));
            var measurement = Assert.Single(msgs.OfType<MeasurementTypes.CollectionMsg.GotMeasurement>()).Item;
            Assert.Equal(3, measurement.acqs.Length);
            // cumulants is an F# Result, and its printed form becomes the failure message when it
            // is an Error.
            Assert.True(measurement.cumulants.IsOk, measurement.cumulants.ToString());
            Assert.True(((MeasurementTypes.CollectionMsg)msgs.Last()).IsFinished);
            Assert.True(inst.LaserOn);
        }
    
        /// <summary>
        /// A cancel while the acquisitions are being collected stops the measurement; the DLS
        /// workflow reports a cancel as Finished (its start passes WorkflowFinished for a cancel),
        /// with no measurement when none was complete.
        /// </summary>
        [Fact]
        public void Cancelled_measurement_finishes_without_a_measurement()
        {
            using var inst = new FakeInstrument("dls-cancel");
            inst.Hold = true;
            var (recv, got) = Inbox.Start<MeasurementTypes.CollectionMsg>(inst.System);

            var cancel = MeasurementWorkflow.start(inst.System, Parameters(inst, TORRETO.DynamoCore.Calculation.CalculationActor.start(inst.System)), recv);
            // RestartIntegration in the log shows the acquisitions are under way. If it never
            // appears, the loop stops at the deadline, the cancel is sent anyway, and the asserts
            // decide.
            var deadline = DateTime.UtcNow + Wait;
            while (!inst.Log.Has("RestartIntegration") && DateTime.UtcNow < deadline) System.Threading.Thread.Sleep(50);
            // NoSender is used because no reply to the cancel is read.
            cancel.Tell(Workflow.Cancel.Instance, Akka.Actor.ActorRefs.NoSender);

            var msgs = UntilEnd(got, m => m is MeasurementTypes.CollectionMsg c && (c.IsFinished || c.IsFailure));
            Assert.True(((MeasurementTypes.CollectionMsg)msgs.Last()).IsFinished);
            Assert.Empty(msgs.OfType<MeasurementTypes.CollectionMsg.GotMeasurement>());
        }

        /// <summary>With the sample door open the measurement does not start: it fails with DoorOpen.</summary>
        [Fact]
        public void Open_door_fails_the_measurement()
        {
            using var inst = new FakeInstrument("dls-door");
            // The door is opened through Change before the workflow starts, so it is already open
            // when the workflow begins.
            inst.Change(() => inst.DoorClosed = false);
            var (recv, got) = Inbox.Start<MeasurementTypes.CollectionMsg>(inst.System);

            MeasurementWorkflow.start(inst.System, Parameters(inst, TORRETO.DynamoCore.Calculation.CalculationActor.start(inst.System)), recv);

            var last = (MeasurementTypes.CollectionMsg)UntilEnd(got, m => m is MeasurementTypes.CollectionMsg c && (c.IsFinished || c.IsFailure)).Last();
            // The Failure case carries a reason union, and the cast throws if the end message was
            // Finished instead.
            Assert.True(((MeasurementTypes.CollectionMsg.Failure)last).Item.IsDoorOpen);
        }
    
        /// <summary>
        /// With ELS parameters the measurement also measures the conductivity and the mobility
        /// intervals of the ELS daemon; the measurement carries the ELS results.
        /// </summary>
        [Fact]
        public void Measurement_with_els_collects_the_mobility_intervals()
        {
            using var inst = new FakeInstrument("dls-els");
            var calc = TORRETO.DynamoCore.Calculation.CalculationActor.start(inst.System);
            var (recv, got) = Inbox.Start<MeasurementTypes.CollectionMsg>(inst.System);
            var els = new UserParameters.ElsParameters(UserParameters.ZetaPotentialModel.Smoluchowski, 0.01, false, 50.0, 10.0, 4.0, false, 0.05, 0.5,
                UserParameters.ElsAdaptiveFieldStrength.Medium, 10.0, 9.0);

            // Some(els) also switches Parameters to the defaultPeekZeta cuvette and the ELS
            // constants.
            MeasurementWorkflow.start(inst.System, Parameters(inst, calc, FSharpOption<UserParameters.ElsParameters>.Some(els)), recv);

            var msgs = UntilEnd(got, m => m is MeasurementTypes.CollectionMsg c && (c.IsFinished || c.IsFailure));
            var measurement = Assert.Single(msgs.OfType<MeasurementTypes.CollectionMsg.GotMeasurement>()).Item;
            Assert.NotNull(measurement.els);
            // The log confirms that the fake received both the conductivity command and the ELS
            // start command.
            Assert.True(inst.Log.Has("MeasureConductivity") && inst.Log.Has("ElsStartMeasurement"));
        }

        /// <summary>
        /// When auto attenuation reports Failed while a DLS/ELS collection runs, the failure is
        /// handled: the attenuation is set to 100 before the integration is restarted.
        /// </summary>
        [Fact]
        public void Failed_auto_attenuation_in_a_dls_els_collection_sets_the_attenuation_to_100()
        {
            using var inst = new FakeInstrument("dls-els-aa-failed");
            inst.Hold = true;
            // The reports are not read; the test watches the fake's attenuation level instead.
            var (recv, _) = Inbox.Start<MeasurementTypes.CollectionMsg>(inst.System);
            var els = new UserParameters.ElsParameters(UserParameters.ZetaPotentialModel.Smoluchowski, 0.01, false, 50.0, 10.0, 4.0, false, 0.05, 0.5,
                UserParameters.ElsAdaptiveFieldStrength.Medium, 10.0, 9.0);

            MeasurementWorkflow.start(inst.System, Parameters(inst, TORRETO.DynamoCore.Calculation.CalculationActor.start(inst.System), FSharpOption<UserParameters.ElsParameters>.Some(els)), recv);
            // Waits for the integration to start, so that the failure arrives while the collection
            // runs.
            var deadline = DateTime.UtcNow + Wait;
            while (!inst.Log.Has("RestartIntegration") && DateTime.UtcNow < deadline) System.Threading.Thread.Sleep(50);
            // 40 differs from 100, so a level of 100 afterwards shows that the workflow set it.
            // The level and the Failed state are set in the same Change call.
            inst.Change(() => { inst.AttLevel = 40.0; inst.AutoAtt = Messages.AutoAttenuationState.Failed; });

            // Uses a separate 10 s deadline. The loop also ends on timeout, and the Assert then
            // reports the level reached.
            deadline = DateTime.UtcNow + TimeSpan.FromSeconds(10);
            while (inst.AttLevel != 100.0 && DateTime.UtcNow < deadline) System.Threading.Thread.Sleep(50);
            Assert.Equal(100.0, inst.AttLevel);
        }
    }
}
