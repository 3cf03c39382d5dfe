using System;
using System.Linq;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Collection;
using TORRETO.DynamoCore.Instrument;
using Xunit;
using InstrumentType = TORRETO.DynamoCore.Instrument.Info.Types.InstrumentType;
using InstrumentCapabilities = TORRETO.DynamoCore.Instrument.Info.Types.InstrumentCapabilities;

namespace TORRETO.Tests.Collection
{
    /// <summary>
    /// The conductivity measurement (ConductivityWorkflow.start): the ELS daemon measures the
    /// sample's conductivity and the workflow reports it.
    /// </summary>
    public class ConductivityTests
    {
        /// <summary>
        /// All 22 capabilities are false; the method is internal so other tests can reuse it.
        /// </summary>
        internal static InstrumentCapabilities NoCapabilities() =>
            new InstrumentCapabilities(false, false, false, false, false, false, false, false, false, false, false,
                false, false, false, false, false, false, false, false, false, false, false);

        /// <summary>
        /// Each run gets a new calculation actor on the instrument's own actor system.
        /// </summary>
        private static ConductivityTypes.ConductivityParameters Parameters(FakeInstrument inst) =>
            new ConductivityTypes.ConductivityParameters("c1", inst.Actions, inst.Data.sub, inst.Data.pub,
                TORRETO.DynamoCore.Calculation.CalculationActor.start(inst.System), inst.StateStream.sub, InstrumentType.ZetaStar,
                NoCapabilities(), FSharpOption<InstrumentConstants.ElsConstants>.Some(new InstrumentConstants.ElsConstants(0.0, 17.0, 80.0, 0.05)));

        private static System.Collections.Generic.List<object> Run(FakeInstrument inst)
        {
            var (recv, got) = Inbox.Start<ConductivityTypes.ConductivityMsg>(inst.System);
            ConductivityWorkflow.start(inst.System, Parameters(inst), recv);
            // Both FinishedConductivity and Failure end the workflow, so either one stops the
            // collection.
            return MeasurementTests.UntilEnd(got, m => m is ConductivityTypes.ConductivityMsg c && (c.IsFinishedConductivity || c.IsFailure));
        }

        [Fact]
        public void Conductivity_is_measured_and_reported()
        {
            using var inst = new FakeInstrument("conductivity");

            var msgs = Run(inst);

            var result = Assert.Single(msgs.OfType<ConductivityTypes.ConductivityMsg.GotConductivity>()).Item;
            Assert.True(result.IsSuccess, result.ToString());
            // Finished must come last, after the result.
            Assert.True(((ConductivityTypes.ConductivityMsg)msgs.Last()).IsFinishedConductivity);
        }
    
        /// <summary>A cancel while waiting for the conductivity reading ends the measurement as Cancelled.</summary>
        [Fact]
        public void Cancelled_conductivity_reports_cancelled()
        {
            using var inst = new FakeInstrument("conductivity-cancel");
            inst.Hold = true;
            var (recv, got) = Inbox.Start<ConductivityTypes.ConductivityMsg>(inst.System);

            var cancel = ConductivityWorkflow.start(inst.System, Parameters(inst), recv);
            var deadline = DateTime.UtcNow + MeasurementTests.Wait;
            while (!inst.Log.Has("MeasureConductivity") && DateTime.UtcNow < deadline) System.Threading.Thread.Sleep(50);
            cancel.Tell(Workflow.Cancel.Instance, Akka.Actor.ActorRefs.NoSender);

            var last = MeasurementTests.UntilEnd(got, m => m is ConductivityTypes.ConductivityMsg c && (c.IsFinishedConductivity || c.IsFailure)).Last();
            Assert.True(((ConductivityTypes.ConductivityMsg.Failure)last).Item.IsCancelled);
        }

        /// <summary>A daemon error on the conductivity command fails the measurement with a workflow error.</summary>
        [Fact]
        public void Daemon_error_fails_the_conductivity_measurement()
        {
            using var inst = new FakeInstrument("conductivity-error");
            inst.Fail("MeasureConductivity");

            var msgs = Run(inst);

            Assert.True(((ConductivityTypes.ConductivityMsg.Failure)msgs.Last()).Item.IsWorkflowError);
            // A failed command yields no conductivity result at all, not a failed one.
            Assert.Empty(msgs.OfType<ConductivityTypes.ConductivityMsg.GotConductivity>());
        }
    }
}
