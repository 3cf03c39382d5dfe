// The body of the results rehydration actor's start continuation, which no file of the repo
// holds, written from its callers (see README).
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static WAkka.Common.CommonActions;
using Logger = WAkka.Common.Logger;
using ESExtra = WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>;
using CalcMeasurement = TORRETO.DynamoCore.Calculation.CalculationTypes.Measurement;
using InstrumentDaemonControls = TORRETO.DynamoCore.Collection.InstrumentDaemonControls;

namespace TORRETO.Dynamo.Management.Storage
{
    public static partial class ResultsRehydrationActor
    {
        /// <summary>The calculation's ELS field mode in the stored measurement shape; the amplitude is kept.</summary>
        internal static TORRETO.DynamoCore.Common.Measurements.ElsEFieldMode toMeasurementEFieldMode(CalcMeasurement.ElsEFieldMode eFieldMode) =>
            eFieldMode is CalcMeasurement.ElsEFieldMode.ConstantVoltage voltage
                ? TORRETO.DynamoCore.Common.Measurements.ElsEFieldMode.NewConstantVoltage(voltage.voltageAmplitude)
                : TORRETO.DynamoCore.Common.Measurements.ElsEFieldMode.NewConstantCurrent(((CalcMeasurement.ElsEFieldMode.ConstantCurrent)eFieldMode).currentAmplitude);

        internal static partial class Private
        {
            private static object[] restOf(State s) => new object[] { s._calcActor, s._calcInfo, s._noOfMeasurementsToCalc, s._measurements };

            /// <summary>State ordering after recv, progress and pause actor (c is the last result): the other fields in turn.</summary>
            internal static int compareRemaining(State x, State y, int c, Unit _) =>
                compareRemainingWith(LanguagePrimitives.GenericComparer, x, y, c, _);

            internal static int compareRemainingWith(System.Collections.IComparer comp, State x, State y, int c, Unit _)
            {
                if (c != 0) return c;
                object[] xs = restOf(x), ys = restOf(y);
                for (int i = 0; i < xs.Length && c == 0; i++)
                    c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, xs[i], ys[i]);
                return c;
            }
        }

        internal sealed partial class StartContinuation
        {
            /// <summary>
            /// Each stored measurement becomes a calculation request with the experiment's
            /// instrument constants, sample and parameters; the instrument's data stream timeout
            /// monitoring is paused while the calculations run.
            /// </summary>
            public override ActionBase<Unit, ESExtra> Invoke(Logger log)
            {
                var calcInfo = ListModule.OfSeq(rehydrationInfo.measurements.Select((meas, index) => new CalcMeasurement.MeasurementInfo(
                    index,
                    rehydrationInfo.wavelength,
                    TORRETO.DynamoCore.Common.SampleContainer.Container.NewCuvetteType(rehydrationInfo.cuvette),
                    rehydrationInfo.solvent,
                    new CalcMeasurement.DlsInfo(rehydrationInfo.dlsConstants, meas.acqs),
                    rehydrationInfo.slsParameters,
                    meas.elsData == null ? null : tryGetElsInfo(rehydrationInfo, log, meas.elsData.Value),
                    meas.pressurizationData)));
                if (progressRecv != null)
                {
                    progressRecv.Value.Tell(ResultsRehydrationProgress.RehydrationStart, Akka.Actor.ActorRefs.NoSender);
                }
                return bindBase(
                    Fn((Akkling.ActorRefs.IActorRef<object> pauseTimeoutActor) => startCalculations(calcActor, recv, progressRecv, self, log, calcInfo, pauseTimeoutActor)),
                    InstrumentDaemonControls.pauseDataStreamTimeoutMonitoring<object, WAkka.EventSourced.NoSnapshotExtra>(actions.daemons, parent));
            }
        }
    }
}
