using System;
using System.Linq;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Collection;
using TORRETO.DynamoCore.Common;
using TORRETO.DynamoCore.Instrument;
using Xunit;
using UserPlateQuick = TORRETO.DynamoCore.Common.UserParameters.PlateQuickMeasurementParameters;

namespace TORRETO.Tests.Collection
{
    /// <summary>
    /// The plate quick measurement (PlateQuickMeasurementWorkflow.start): the stage moves to the
    /// selected well, the DLS acquisitions there are collected and calculated into one measurement.
    /// </summary>
    public class PlateQuickMeasurementTests
    {
        /// <summary>
        /// Starts the quick measurement on well (1, 2) of a 96-well plate. It collects the
        /// workflow's messages until the first finished or failure message. The last message
        /// returned is therefore always the terminal one, which the tests cast.
        /// </summary>
        private static System.Collections.Generic.List<object> Run(FakeInstrument inst, Action<Akkling.ActorRefs.IActorRef<Workflow.Cancel>> meanwhile = null)
        {
            // Position (1, 2) is the well the first test expects the fake stage to end at.
            var user = new UserPlateQuick(PlateTypes.WellCount.W96, new PlateTypes.Position(1, 2), Solvents.water, 0.1, 3, true, null, null, false);
            var ps = new PlateQuickMeasurementTypes.PlateQuickMeasurementParameters("q1", user, 658.0, FakeInstrument.DlsConstants(), inst.Actions,
                inst.Data.sub, inst.Data.pub, inst.StateStream.sub, TORRETO.DynamoCore.Calculation.CalculationActor.start(inst.System), ConductivityTests.NoCapabilities());
            var (recv, got) = Inbox.Start<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg>(inst.System);
            var cancel = PlateQuickMeasurementWorkflow.start(inst.System, ps, recv);
            // Runs on the test thread after start has returned, so the workflow is already under
            // way when a cancel is sent.
            meanwhile?.Invoke(cancel);
            return MeasurementTests.UntilEnd(got, m => m is PlateQuickMeasurementTypes.PlateQuickMeasurementMsg q && (q.IsFinishedPlateQuickMeasurement || q.IsFailure));
        }

        [Fact]
        public void Quick_measurement_measures_the_selected_well()
        {
            using var inst = new FakeInstrument("plate-quick");

            var msgs = Run(inst);

            var measurement = Assert.Single(msgs.OfType<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg.GotMeasurement>()).Item;
            Assert.Equal(3, measurement.acqs.Length);
            Assert.Equal(new PlateTypes.Position(1, 2), inst.Well);
            Assert.True(((PlateQuickMeasurementTypes.PlateQuickMeasurementMsg)msgs.Last()).IsFinishedPlateQuickMeasurement);
        }
    
        /// <summary>A stage that does not reach the selected well fails the measurement with MoveToWellFailed.</summary>
        [Fact]
        public void Stage_not_at_the_well_fails_the_quick_measurement()
        {
            using var inst = new FakeInstrument("plate-quick-stuck");
            // The stage never arrives at the well, so the workflow must fail before any
            // acquisition is collected.
            inst.StageStuck = true;

            var msgs = Run(inst);

            Assert.True(((PlateQuickMeasurementTypes.PlateQuickMeasurementMsg.Failure)msgs.Last()).Item.IsMoveToWellFailed);
            Assert.Empty(msgs.OfType<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg.GotMeasurement>());
        }

        /// <summary>A cancel while the acquisitions are being collected ends the quick measurement as Cancelled.</summary>
        [Fact]
        public void Cancelled_quick_measurement_reports_cancelled()
        {
            using var inst = new FakeInstrument("plate-quick-cancel");
            // Hold keeps the acquisitions from completing, so the cancel lands while they are
            // still being collected.
            inst.Hold = true;

            var msgs = Run(inst, cancel =>
            {
                // Polls for RestartIntegration in the log, which means acquiring has begun. The
                // deadline bounds the wait, and the cancel is sent even if the entry never
                // appears.
                var deadline = DateTime.UtcNow + MeasurementTests.Wait;
                while (!inst.Log.Has("RestartIntegration") && DateTime.UtcNow < deadline) System.Threading.Thread.Sleep(50);
                cancel.Tell(Workflow.Cancel.Instance, Akka.Actor.ActorRefs.NoSender);
            });

            Assert.True(((PlateQuickMeasurementTypes.PlateQuickMeasurementMsg.Failure)msgs.Last()).Item.IsCancelled);
        }
    }
}
