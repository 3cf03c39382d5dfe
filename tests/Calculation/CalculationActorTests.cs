using System;
using System.Linq;
using System.Threading.Tasks;
using Akka.Actor;
using TORRETO.DynamoCore.Calculation;
using Xunit;
using static Akkling.ActorRefs;
using static TORRETO.DynamoCore.Calculation.CalculationTypes;

namespace TORRETO.Tests.Calculation
{
    public class CalculationActorTests
    {
        /// <summary>Hands the first message it gets to the test.</summary>
        private sealed class Sink : UntypedActor
        {
            private readonly TaskCompletionSource<object> received;
            public Sink(TaskCompletionSource<object> received) => this.received = received;
            /// <summary>
            /// TrySetResult keeps only the first message; later ones are ignored.
            /// </summary>
            protected override void OnReceive(object message) => received.TrySetResult(message);
        }

        // Toluene's Rayleigh ratio at 658 nm over the mean normalized toluene signal (0.5).
        static readonly double Expected = 1.3522e-5 * Math.Pow(633.0 / 658.0, 4.17) / 0.5;

        [Fact]
        public async Task CalculationActorAnswersACuvetteCalibrationRequest()
        {
            using var system = ActorSystem.Create("calculation-test");
            var received = new TaskCompletionSource<object>();
            var recv = new TypedActorRef<CalculationResultMsg<Cuvette.CalibrationResult>>(system.ActorOf(Props.Create(() => new Sink(received))));
            // Scatter 1.0 over laser monitor 2.0 gives 0.5 at every point, the mean used in
            // Expected.
            var info = new Cuvette.CalibrationInfo(658.0, new[] { 1.0, 1.0, 1.0 }, new[] { 2.0, 2.0, 2.0 }, 0.0, recv);

            CalculationActor.start(system).Tell(startCalculation(recv, 7UL, CalculationTypes.Calculation.NewCuvetteCalibration(info)), ActorRefs.NoSender);

            // WhenAny returns the delay task if no reply comes within 10 s, and then Assert.Same
            // fails.
            Assert.Same(received.Task, await Task.WhenAny(received.Task, Task.Delay(TimeSpan.FromSeconds(10))));
            var reply = Assert.IsType<CalculationResultMsg<Cuvette.CalibrationResult>>(received.Task.Result);
            // The reply carries the id of the request, 7.
            Assert.Equal(7UL, reply.id.index);
            var result = Assert.IsType<CalculationResult<Cuvette.CalibrationResult>.Success>(reply.result).Item;
            Assert.True(result.IsCalibrationConstant);
            Assert.Equal(Expected, ((Cuvette.CalibrationResult.CalibrationConstant)result).Item.ResultValue, 12);
        }

        // A running calculation ends as Success, as Failed when it throws, or as Cancelled when a
        // Cancel for its id comes first.
        [Theory]
        [InlineData("finish", "Success")]
        [InlineData("throw", "Failed")]
        [InlineData("cancel", "Cancelled")]
        public async Task CalculationsEndInSuccessFailureOrCancellation(string how, string expected)
        {
            using var system = ActorSystem.Create("calculation-test");
            var received = new TaskCompletionSource<object>();
            var recv = new TypedActorRef<CalculationResultMsg<string>>(system.ActorOf(Props.Create(() => new Sink(received))));
            // Two participants, the calculation and the test. The test signals to let the
            // calculation finish. For a cancel, it only waits until the calculation stands at the
            // barrier.
            var barrier = new System.Threading.Barrier(2);
            var info = new TestCalcs.Info(barrier, "done", recv);
            var calc = CalculationActor.start(system);

            calc.Tell(startCalculation(recv, 1UL, how == "throw" ? CalculationTypes.Calculation.NewTestExc(info) : CalculationTypes.Calculation.NewTestCalc(info)), ActorRefs.NoSender);
            if (how == "cancel") // once the calculation waits (a Cancel before its task reads the token makes it fail on the disposed source)
            {
                // One participant remaining means the calculation is already waiting at the
                // barrier.
                System.Threading.SpinWait.SpinUntil(() => barrier.ParticipantsRemaining == 1, TimeSpan.FromSeconds(10));
                calc.Tell(cancelCalculation(recv, 1UL), ActorRefs.NoSender);
            }
            else
                barrier.SignalAndWait(TimeSpan.FromSeconds(10));

            Assert.Same(received.Task, await Task.WhenAny(received.Task, Task.Delay(TimeSpan.FromSeconds(10))));
            var result = Assert.IsType<CalculationResultMsg<string>>(received.Task.Result).result;
            Assert.Equal(expected, result.IsSuccess ? "Success" : result.IsFailed ? "Failed" : "Cancelled");
            if (result is CalculationResult<string>.Success success)
                Assert.Equal("done", success.Item);
        }

        // Normalization, despiking and the toluene table each reject bad input with their own
        // error; a lone spike is dropped by despiking and leaves the constant unchanged.
        [Theory]
        [InlineData("ok", null)]
        [InlineData("spike", null)]
        [InlineData("mismatch", "SizeMismatch")]
        [InlineData("empty", "NoData")]
        [InlineData("dark", "ZeroLaserMonitor")]
        [InlineData("uv", "OutOfTolueneLimit")]
        public void CuvetteCalibrationRules(string input, string error)
        {
            double[] ls = input switch
            {
                "spike" => new[] { 1.0, 1.0, 1.02, 0.98, 1.0, 40.0 },
                "empty" => new double[0],
                _ => new[] { 1.0, 1.0, 1.02, 0.98, 1.0 },
            };
            double[] lm = input switch
            {
                "mismatch" => Enumerable.Repeat(2.0, ls.Length + 1).ToArray(),
                "dark" => ls.Select((_, i) => i == 0 ? 0.0 : 2.0).ToArray(),
                _ => Enumerable.Repeat(2.0, ls.Length).ToArray(),
            };
            // 300 nm lies outside the toluene table's limits.
            var info = new Cuvette.CalibrationInfo(input == "uv" ? 300.0 : 658.0, ls, lm, 3.0, null);

            var result = ((Cuvette.CalibrationResult.CalibrationConstant)CuvetteCalculations.calculateCuvetteCalibration(info)).Item;

            if (error == null)
                Assert.Equal(Expected, result.ResultValue, 12);
            else
                Assert.Equal(error, result.ErrorValue.Tag switch { 0 => "NoData", 1 => "ZeroLaserMonitor", 2 => "SizeMismatch", 3 => "OutOfTolueneLimit", _ => "other" });
        }
    }
}
