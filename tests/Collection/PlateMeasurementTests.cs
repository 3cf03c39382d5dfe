using System;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Collection;
using TORRETO.DynamoCore.Common;
using TORRETO.DynamoCore.Instrument;
using Xunit;

namespace TORRETO.Tests.Collection
{
    /// <summary>
    /// The plate measurement (PlateMeasurementWorkflow.start): scan by scan the stage visits each
    /// well of the plate, the DLS acquisitions there are collected and every well's measurement
    /// is calculated and reported.
    /// </summary>
    public class PlateMeasurementTests
    {
        /// <summary>
        /// Two neighbouring wells. Both differ from the (5, 5) the stuck-stage test leaves the
        /// stage at.
        /// </summary>
        private static readonly PlateTypes.Position A1 = new PlateTypes.Position(0, 0), A2 = new PlateTypes.Position(0, 1);

        /// <summary>
        /// Starts a two-well plate measurement, water and no SLS in each well, with an Inbox as
        /// receiver. It runs meanwhile with the cancel ref, then collects until Finished or a
        /// Failure.
        /// </summary>
        private static System.Collections.Generic.List<object> Run(FakeInstrument inst, Action<Akkling.ActorRefs.IActorRef<Workflow.Cancel>> meanwhile = null)
        {
            var wells = ListModule.OfArray(new[]
            {
                new UserParameters.WellParameters(A1, Solvents.water, UserParameters.SlsParameters.NoSls),
                new UserParameters.WellParameters(A2, Solvents.water, UserParameters.SlsParameters.NoSls),
            });
            // With these parameters the measurement test expects two acquisitions per well.
            var user = new UserParameters.PlateUserParameters(1, 2, 1, 0.1, UserParameters.TemperatureRamp.FixedTemp, 25.0, false, false, false, 0.0, 0.0,
                null, null, false, true, null, null, PlateTypes.WellCount.W96, ListModule.OfArray(new[] { A1, A2 }), wells, null,
                UserParameters.Workflow.Size, UserParameters.WellSealant.NoSealant, null, FSharpList<Plates.Plate>.Empty,
                FSharpList<UserParameters.Samples.Sample>.Empty, FSharpList<Solvents.Solvent>.Empty, FSharpList<UserParameters.UserDefinedParam>.Empty);
            var ps = new PlateMeasurementTypes.PlateMeasurementParameters("p1", user, 658.0, FakeInstrument.DlsConstants(), inst.Actions,
                inst.Data.sub, inst.Data.pub, inst.StateStream.sub, TORRETO.DynamoCore.Calculation.CalculationActor.start(inst.System), null);
            var (recv, got) = Inbox.Start<PlateMeasurementTypes.CollectionMsg>(inst.System);
            var cancel = PlateMeasurementWorkflow.start(inst.System, ps, recv);
            meanwhile?.Invoke(cancel);
            return MeasurementTests.UntilEnd(got, m => m is PlateMeasurementTypes.CollectionMsg c && (c.IsFinished || c.IsFailure));
        }

        [Fact]
        public void Plate_measurement_measures_every_well()
        {
            using var inst = new FakeInstrument("plate");

            var msgs = Run(inst);

            var measured = msgs.OfType<PlateMeasurementTypes.CollectionMsg.GotMeasurement>().Select(m => m.item.measurement).ToList();
            Assert.Equal(2, measured.Count);
            Assert.All(measured, m => Assert.Equal(2, m.acqs.Length));
            // Sorted before comparing, so the order in which wells report is not checked.
            Assert.Equal(new[] { A1, A2 }, measured.Select(m => m.plateCollectionInfo.Value.well).OrderBy(w => w));
            Assert.True(((PlateMeasurementTypes.CollectionMsg)msgs.Last()).IsFinished);
        }
    
        /// <summary>A stage that does not reach a well fails the plate measurement with MoveToWellFailed.</summary>
        [Fact]
        public void Stage_not_at_the_well_fails_the_plate_measurement()
        {
            using var inst = new FakeInstrument("plate-stuck");
            // A stuck stage keeps Well at (5, 5), so GetWellPosition never reports A1 or A2.
            // Change publishes the position before the run starts.
            inst.Change(() => { inst.StageStuck = true; inst.Well = new PlateTypes.Position(5, 5); });

            var msgs = Run(inst);

            Assert.True(((PlateMeasurementTypes.CollectionMsg.Failure)msgs.Last()).Item.IsMoveToWellFailed);
            // The failure comes before any well's measurement is reported.
            Assert.Empty(msgs.OfType<PlateMeasurementTypes.CollectionMsg.GotMeasurement>());
        }

        /// <summary>A cancel while a well is being measured ends the plate measurement as Cancelled.</summary>
        [Fact]
        public void Cancelled_plate_measurement_reports_cancelled()
        {
            using var inst = new FakeInstrument("plate-cancel");
            // Hold is not in the published state, so setting it directly is enough. Without
            // readings no acquisition completes, and the cancel lands while a well is being
            // measured.
            inst.Hold = true;

            var msgs = Run(inst, cancel =>
            {
                var deadline = DateTime.UtcNow + MeasurementTests.Wait;
                while (!inst.Log.Has("RestartIntegration") && DateTime.UtcNow < deadline) System.Threading.Thread.Sleep(50);
                cancel.Tell(Workflow.Cancel.Instance, Akka.Actor.ActorRefs.NoSender);
            });

            Assert.True(((PlateMeasurementTypes.CollectionMsg.Failure)msgs.Last()).Item.IsCancelled);
        }
    }
}
