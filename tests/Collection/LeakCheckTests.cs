using System;
using System.Linq;
using TORRETO.DynamoCore.Collection;
using Xunit;
using InstrumentType = TORRETO.DynamoCore.Instrument.Info.Types.InstrumentType;

namespace TORRETO.Tests.Collection
{
    /// <summary>
    /// The leak check (LeakCheckWorkflow.start): the cell is pressurized, the pressure readings the
    /// pressurization daemon streams are watched for the leak-check time and the pressure change
    /// decides the result.
    /// </summary>
    public class LeakCheckTests
    {
        private static LeakCheckTypes.LeakCheckParameters Parameters(FakeInstrument inst) =>
            new LeakCheckTypes.LeakCheckParameters("lc1", inst.Actions, inst.Data.sub, inst.Data.pub,
                TORRETO.DynamoCore.Calculation.CalculationActor.start(inst.System), inst.StateStream.sub, InstrumentType.ZetaStar);

        private static System.Collections.Generic.List<object> Run(FakeInstrument inst, Action<Akkling.ActorRefs.IActorRef<Workflow.Cancel>> meanwhile = null)
        {
            var (recv, got) = Inbox.Start<LeakCheckTypes.LeakCheckMsg>(inst.System);
            var cancel = LeakCheckWorkflow.start(inst.System, Parameters(inst), recv);
            meanwhile?.Invoke(cancel);
            return MeasurementTests.UntilEnd(got, m => m is LeakCheckTypes.LeakCheckMsg l && (l.IsFinishedLeakCheck || l.IsFailure));
        }

        /// <summary>A steady pressure over the leak-check time passes; the cell is vented afterwards.</summary>
        [Fact]
        public void Steady_pressure_passes_the_leak_check()
        {
            using var inst = new FakeInstrument("leak-check");

            var msgs = Run(inst);

            var result = Assert.Single(msgs.OfType<LeakCheckTypes.LeakCheckMsg.GotLeakCheck>()).Item;
            Assert.True(result is LeakCheckTypes.LeakCheckResult.Success, result.ToString());
            Assert.True(((LeakCheckTypes.LeakCheckMsg)msgs.Last()).IsFinishedLeakCheck);
            Assert.Contains(msgs, m => m is LeakCheckTypes.LeakCheckMsg l && l.IsRunningLeakCheck);
        }

        /// <summary>
        /// A pressure falling by more than the drop threshold is a leak: PressureLow, its percent change
        /// the percent of start pressure lost (positive, as 013's GetPercentChange), and the leak alarm is set.
        /// </summary>
        [Fact]
        public void Falling_pressure_is_reported_as_a_leak()
        {
            using var inst = new FakeInstrument("leak-check-low");
            inst.PressureDrift = -1000.0;

            var msgs = Run(inst);

            var result = Assert.Single(msgs.OfType<LeakCheckTypes.LeakCheckMsg.GotLeakCheck>()).Item;
            Assert.True(result is LeakCheckTypes.LeakCheckResult.PressureLow, result.ToString());
            Assert.True(((LeakCheckTypes.LeakCheckResult.PressureLow)result).Item.percentChange > 0, result.ToString());
            Assert.True(inst.Log.Has("SetLeakAlarm"));
        }

        /// <summary>A cancel while the cell is being pressurized ends the check as Cancelled.</summary>
        [Fact]
        public void Cancelled_leak_check_reports_cancelled()
        {
            using var inst = new FakeInstrument("leak-check-cancel");
            inst.PressurizationSeconds = 60.0;

            var msgs = Run(inst, cancel =>
            {
                var deadline = DateTime.UtcNow + MeasurementTests.Wait;
                while (!inst.Log.Has("SetPressureState") && DateTime.UtcNow < deadline) System.Threading.Thread.Sleep(50);
                cancel.Tell(Workflow.Cancel.Instance, Akka.Actor.ActorRefs.NoSender);
            });

            Assert.True(((LeakCheckTypes.LeakCheckMsg.Failure)msgs.Last()).Item.IsCancelled);
        }
    }
}
