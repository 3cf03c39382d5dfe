// Written for the build: members the calls in ElsReadingActor.cs need and nothing defined.
using System;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

using NLog;

using static Akkling.ActorRefs;
using static TORRETO.AkkaUtilities.PubSub;
using static TORRETO.Analysis.Els;
using static TORRETO.FsUtilities.MeasurementUnits;

using IActorRefFactory = Akka.Actor.IActorRefFactory;
using CommonActions = WAkka.Common.CommonActions;
using Props = WAkka.Common.Props;
using Spawn = WAkka.Spawn;
using SimpleExtra = WAkka.Simple.SimpleExtra;
using Receive = WAkka.Simple.Actions.Receive;
using EsActions = WAkka.EventSourced.Actions;
using NoSnapshotExtra = WAkka.EventSourced.NoSnapshotExtra;
using EsExtra = WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>;
using CalcChildren = System.Tuple<Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading>, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<ElsReadingActor.Private.MobilityCalculatorMsg>>>;

using Viscosity = TORRETO.DynamoCore.Common.Solvents.Viscosity;
using DielectricConstant = TORRETO.DynamoCore.Common.Solvents.DielectricConstant;
using ZetaPotentialModel = TORRETO.DynamoCore.Common.UserParameters.ZetaPotentialModel;
using ElsAdaptiveFieldStrength = TORRETO.DynamoCore.Common.UserParameters.ElsAdaptiveFieldStrength;
using ElsFieldMode = TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ElsFieldMode;
using ElsReading = TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading;

public static partial class ElsReadingActor
{
    internal static partial class Private
    {
        /// <summary>
        /// Starts the calculator child: it runs Run, taking ElsReadings and publishing each
        /// result on calcResPub.
        /// </summary>
        internal static IActorRef<T> startMobilityCalculator<T>(IActorRefFactory parent,
            IActorRef<MobilityCalculatorMsg> calcResPub, AdaptiveElsParameters ps, CalculatedAdaptiveElsParameters calcPs) =>
            Spawn.spawn<T>(parent, Props.Named("mobility-calculator"),
                Spawn.notPersisted(Run<Unit>(calcResPub, ps, calcPs, null)));

        /// <summary>
        /// Standard error of the mean of the shifts (sample standard deviation over the square root
        /// of the count) and that error relative to the absolute mean.
        /// </summary>
        internal static StandardErrorResult calculateStandardError(FSharpList<double> values)
        {
            double[] xs = values.ToArray();
            int n = xs.Length;
            if (n < 2) return new StandardErrorResult(double.PositiveInfinity, double.PositiveInfinity);
            double mean = xs.Average();
            double variance = xs.Sum(x => (x - mean) * (x - mean)) / (n - 1);
            double se = Math.Sqrt(variance) / Math.Sqrt(n);
            return new StandardErrorResult(se, mean == 0.0 ? double.PositiveInfinity : se / Math.Abs(mean));
        }
    }
}
