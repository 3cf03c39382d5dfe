using System;
using System.Linq;
using TORRETO.DynamoCore.Collection;
using TORRETO.DynamoCore.Instrument.State;
using Xunit;
using InstrumentType = TORRETO.DynamoCore.Instrument.Info.Types.InstrumentType;

namespace TORRETO.Tests.Collection
{
    /// <summary>
    /// The cuvette calibration (CuvetteCalibrationWorkflow.start): with a reusable cuvette in
    /// place, the SLS signals the daemon streams for the collect time are calculated into the
    /// calibration constant.
    /// </summary>
    public class CuvetteCalibrationTests
    {
        /// <summary>
        /// Starts the calibration on the given instrument with an Inbox as receiver. It runs
        /// meanwhile on the test thread with the cancel ref, then collects messages until
        /// WorkflowFinished or a Failure arrives.
        /// </summary>
        private static System.Collections.Generic.List<object> Run(FakeInstrument inst, Action<Akkling.ActorRefs.IActorRef<Workflow.Cancel>> meanwhile = null)
        {
            var ps = new CuvetteCalibrationTypes.CalibrationParameters("cal1", 658.0, 25.0, 1.0, inst.Actions, inst.Data.sub, inst.Data.pub,
                inst.StateStream.sub, TORRETO.DynamoCore.Calculation.CalculationActor.start(inst.System), CalibrationTypes.CalibrationMode.CalConst, InstrumentType.ZetaStar);
            var (recv, got) = Inbox.Start<CuvetteCalibrationTypes.CalibrationMsg>(inst.System);
            var cancel = CuvetteCalibrationWorkflow.start(inst.System, ps, recv);
            // meanwhile runs before UntilEnd starts taking, so the Inbox's collection holds
            // whatever the workflow sends meanwhile and the list still starts at the first
            // message.
            meanwhile?.Invoke(cancel);
            return MeasurementTests.UntilEnd(got, m => m is CuvetteCalibrationTypes.CalibrationMsg c && (c.IsWorkflowFinished || c.IsFailure));
        }

        [Fact]
        public void Calibration_collects_the_sls_signals_and_reports_the_constant()
        {
            using var inst = new FakeInstrument("calibration");
            // Set through Change so the new cuvette is published on the state stream. A plain
            // assignment would not be seen until the next Publish.
            inst.Change(() => inst.Cuvette = CuvetteId.yz.MelsaliaQuartz);

            var msgs = Run(inst);

            var constant = Assert.Single(msgs.OfType<CuvetteCalibrationTypes.CalibrationMsg.GotCalConst>()).Item;
            // The fake hands in the same SLS reading every tick, so only the sign of the constant
            // is checked, not its value.
            Assert.True(constant > 0.0);
            Assert.True(((CuvetteCalibrationTypes.CalibrationMsg)msgs.Last()).IsWorkflowFinished);
        }

        /// <summary>A disposable cuvette cannot be calibrated: the workflow fails with NonCalibratableCuvette.</summary>
        [Fact]
        public void Disposable_cuvette_cannot_be_calibrated()
        {
            using var inst = new FakeInstrument("calibration-disposable");
            inst.Change(() => inst.Cuvette = CuvetteId.yz.MelsaliaDisposable);

            var msgs = Run(inst);

            Assert.True(((CuvetteCalibrationTypes.CalibrationMsg.Failure)msgs.Last()).Item.IsNonCalibratableCuvette);
        }

        /// <summary>A cancel while waiting for the SLS signals ends the calibration as Cancelled.</summary>
        [Fact]
        public void Cancelled_calibration_reports_cancelled()
        {
            using var inst = new FakeInstrument("calibration-cancel");
            // Hold stops the fake's DLS readings, which carry the SLS reading, so the calibration
            // waits for signals until the cancel.
            inst.Change(() => { inst.Cuvette = CuvetteId.yz.MelsaliaQuartz; inst.Hold = true; });

            var msgs = Run(inst, cancel =>
            {
                // Waiting for SetTemperature, bounded by MeasurementTests.Wait, and then 1.5 s
                // more lets the workflow get from the temperature step to waiting for signals
                // before the cancel is sent.
                var deadline = DateTime.UtcNow + MeasurementTests.Wait;
                while (!inst.Log.Has("SetTemperature") && DateTime.UtcNow < deadline) System.Threading.Thread.Sleep(50);
                System.Threading.Thread.Sleep(1500);
                cancel.Tell(Workflow.Cancel.Instance, Akka.Actor.ActorRefs.NoSender);
            });

            Assert.True(((CuvetteCalibrationTypes.CalibrationMsg.Failure)msgs.Last()).Item.IsCancelled);
        }
    }
}
