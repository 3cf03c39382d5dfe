// Members of the report generation actor that its callers use but no file of the repo holds,
// written from the callers (see README): start, the bodies of the message handler and its
// continuations, and the per-measurement result of the report.
using System;
using System.IO;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.Dynamo.Management.ReportGeneration
{
    using Cuvettes = global::TORRETO.DynamoCore.Common.Cuvettes;
    using ExportActorRef = global::Akkling.ActorRefs.IActorRef<global::TORRETO.Dynamo.Management.Export.ExportActor.ExportActorMsg>;
    using InstrumentConstants = global::TORRETO.DynamoCore.Instrument.InstrumentConstants;
    using Measurements = global::TORRETO.DynamoCore.Common.Measurements;
    using MsgEffect = global::Akkling.Actors.Effect<global::TORRETO.Dynamo.Management.ReportGeneration.ReportGenerationActor.ReportGenerationActorMsg>;
    using ReportTypes = global::TORRETO.Dynamo.ReportGenerator.ReportTypes;
    using SampleContainers = global::TORRETO.DynamoCore.Common.SampleContainer;

    public static partial class ReportGenerationActor
    {
        /// <summary>
        /// Starts the report generation actor; a GenerateReport message writes the report of an
        /// experiment as reportDir/name.pdf and hands it to the export actor.
        /// </summary>
        public static Akkling.ActorRefs.IActorRef<ReportGenerationActorMsg> start(Akka.Actor.IActorRefFactory parent, string reportDir, ExportActorRef exportActor)
        {
            Directory.CreateDirectory(reportDir);
            return Akkling.Spawn.spawn(parent, "report-generation-actor",
                Akkling.Props.Props<ReportGenerationActorMsg>.Create<Akkling.Actors.FunActor<ReportGenerationActorMsg>, Akkling.Actors.Actor<ReportGenerationActorMsg>, ReportGenerationActorMsg>(new ActorBehavior(reportDir, exportActor)));
        }

        internal static partial class Private
        {
            /// <summary>
            /// The graph of the ELS result: the fitted spectrum over the Doppler shifts.
            /// </summary>
            internal static FSharpOption<ReportTypes.MobilityGraph> convertMobilityGraph(Measurements.ElsResults results) =>
                some(new ReportTypes.MobilityGraph(results.dopplerShift, results.mobilityGraphData, FSharpList<ReportTypes.MobilityDataPoint>.Empty, FSharpList<ReportTypes.MobilityDataPoint>.Empty,
                    results.dopplerShift.Length == 0 ? 0.0 : results.dopplerShift.Max(Math.Abs), results.shift));

            internal static FSharpOption<double> avgPressure(FSharpList<double> pressures, Unit unitVar) =>
                FSharpOption<double>.Some(pressures.Average());

            /// <summary>
            /// The report of a measurement that has no experiment behind it, generated (and not
            /// saved) for a GenerateDummyReport.
            /// </summary>
            internal static ReportGenerationInfo dummyReportInfo() =>
                new ReportGenerationInfo("dummy", "", "", FSharpList<Measurements.Measurement>.Empty, 0.0,
                    new InstrumentConstants.DlsConstants(InstrumentConstants.DlsAngles.NewSingle(90.0), new double[0], 0.0),
                    SampleContainers.Container.NewCuvetteType(Cuvettes.defaultQuartz), global::TORRETO.DynamoCore.Common.Solvents.water,
                    global::TORRETO.DynamoCore.Common.UserParameters.SlsParameters.NoSls, null,
                    global::TORRETO.DynamoCore.Instrument.Info.Types.InstrumentType.Nanostar, "", "", "", 0.0, false, 0, null, false);

            private static FSharpOption<T> some<T>(T value) => FSharpOption<T>.Some(value);

            /// <summary>
            /// The ELS results are in SI units (V and m²/(V s)); the report shows them in the units
            /// of its headings, zeta potential in mV and mobility in µm cm/(V s).
            /// </summary>
            internal const double mVInV = 1000.0;
            internal const double umCmInSquareM = 1e8;

            private static double averageOf(FSharpList<Measurements.DlsAcquisition> acqs, Func<Measurements.DlsAcquisition, double> value) =>
                acqs.IsEmpty ? 0.0 : acqs.Average(value);

            /// <summary>
            /// One range per intensity peak of the regularization; a peak covers the raw data
            /// points from its first index on.
            /// </summary>
            private static ReportTypes.Regularization makeRegularization(Measurements.RegularizationResults regu)
            {
                var ranges = regu.intensityPeaks.Select((peak, i) =>
                {
                    int first = Math.Min(Math.Max(peak.firstRawDataIndex, 0), Math.Max(regu.rawResults.Length - 1, 0));
                    int last = Math.Min(first + Math.Max(peak.numRawDataPoints - 1, 0), Math.Max(regu.rawResults.Length - 1, 0));
                    double low = regu.rawResults.Length == 0 ? peak.radius : regu.rawResults[first].radius;
                    double high = regu.rawResults.Length == 0 ? peak.radius : regu.rawResults[last].radius;
                    return new ReportTypes.Range(i + 1, low, high, peak.radius, peak.pctPolyDisp, peak.pctIntensity, peak.pctMass, peak.particleConcentration);
                });
                return new ReportTypes.Regularization(ListModule.OfSeq(ranges), ListModule.OfSeq(regu.rawResults.Select(p => new ReportTypes.ReguDataPoint(p.radius, p.pctIntensity))));
            }

            /// <summary>
            /// The mean ACF of the measurement's acquisitions over the instrument's delay times.
            /// </summary>
            private static FSharpOption<ReportTypes.AcfGraph> makeAcfGraph(ReportGenerationInfo info, Measurements.Measurement meas)
            {
                double[] delays = info.dlsConstants.delayTimes;
                var acfs = meas.acqs.Select(a => a.acf).Where(a => a.Length > 0).ToArray();
                if (acfs.Length == 0 || delays.Length == 0)
                {
                    return null;
                }
                int n = Math.Min(delays.Length, acfs.Min(a => a.Length));
                var points = Enumerable.Range(0, n).Select(i => new ReportTypes.AcfDataPoint(delays[i], acfs.Average(a => a[i])));
                return some(new ReportTypes.AcfGraph(0.0, ListModule.OfSeq(points)));
            }

            /// <summary>
            /// The report's row of one measurement: its results, the sample shared by the report,
            /// the cuvette it was measured in and, with ELS, the field settings and zeta results.
            /// </summary>
            internal static ReportTypes.MeasurementResult makeMeasurementResult(ReportGenerationInfo info, ReportTypes.Sample sample, Measurements.Measurement meas)
            {
                Cuvettes.Cuvette cuvette = info.sampleContainer is SampleContainers.Container.CuvetteType cuvetteType ? cuvetteType.Item : null;
                FSharpOption<Measurements.ElsDataAndResults> els = meas.els;
                FSharpOption<global::TORRETO.DynamoCore.Common.UserParameters.ElsParameters> elsPs = info.elsParameters;
                FSharpOption<Measurements.ElsResults> elsResults = els != null && els.Value.results.IsOk ? some(els.Value.results.ResultValue) : null;
                FSharpOption<Measurements.ElsEFieldMode> eFieldMode = els?.Value.eFieldMode;
                FSharpOption<double> mobility = elsResults == null ? null : some(elsResults.Value.mobility * umCmInSquareM);

                var cumulants = some(meas.cumulants.IsOk
                    ? FSharpResult<ReportTypes.Cumulants, string>.NewOk(new ReportTypes.Cumulants(meas.cumulants.ResultValue.radius, meas.cumulants.ResultValue.percentPolyD))
                    : FSharpResult<ReportTypes.Cumulants, string>.NewError(meas.cumulants.ErrorValue));
                var zeta = els == null ? null : some(elsResults != null
                    ? FSharpResult<ReportTypes.ZetaPotential, string>.NewOk(new ReportTypes.ZetaPotential(els.Value.conductivity, mobility, some(elsResults.Value.zetaPotential * mVInV), null))
                    : FSharpResult<ReportTypes.ZetaPotential, string>.NewError(els.Value.results.ErrorValue));
                var regularization = some(meas.regularization.IsOk
                    ? FSharpResult<ReportTypes.Regularization, string>.NewOk(makeRegularization(meas.regularization.ResultValue))
                    : FSharpResult<ReportTypes.Regularization, string>.NewError(meas.regularization.ErrorValue));
                string version = global::TORRETO.DynamoCore.Common.Version.DynamoVersion;
                var solventOffset = cuvette == null ? null : ListModule.TryFind(FuncConvert.FromFunc<global::TORRETO.DynamoCore.Common.Common.SolventOffset, bool>(o => o.name == info.solvent.name), cuvette.solventOffsets);

                return new ReportTypes.MeasurementResult(
                    meas.timestamp,
                    cumulants,
                    zeta,
                    regularization,
                    els == null ? null : mobilityGraphFromElsRes(els.Value),
                    els == null ? null : some(els.Value.centerFrequency),
                    makeAcfGraph(info, meas),
                    meas.molarMass.ToOptionResult,
                    meas.particleConcentration.ToOptionResult,
                    some(info.name),
                    version,
                    version,
                    info.firmwareVersion,
                    meas.dataQuality.violations.Select(ToMeasurementDataQuality.Instance.Invoke).ToList(),
                    sample,
                    cuvette == null ? null : some(cuvette.name),
                    cuvette == null ? ReportTypes.CuvetteId.NoCuvette : translateCuvetteId(cuvette.cuvetteId),
                    null,
                    null,
                    averageOf(meas.acqs, a => a.Temperature),
                    averageOf(meas.acqs, a => a.NormalizedDLSIntensity),
                    meas.acqs.IsEmpty ? 0.0 : meas.acqs.Head.instState.laserPower,
                    cuvette == null || cuvette.cuvetteVolume.IsUnknown ? null : some(cuvette.cuvetteVolume.IsTwoMicroLiters ? "2 µL" : "45 µL"),
                    cuvette?.serialNumber,
                    cuvette?.calibrationConstant,
                    FSharpList<double>.Empty,
                    meas.acqs.IsEmpty ? null : some(averageOf(meas.acqs, a => a.NormalizedStaticIntensity)),
                    null,
                    solventOffset == null ? null : some(solventOffset.Value.offset),
                    cuvette?.turbidity == null ? null : some(new ReportTypes.TurbidityCalibration(cuvette.turbidity.Value.slope, cuvette.turbidity.Value.offset, cuvette.turbidity.Value.laserPower)),
                    meas.turbidity.ToOptionResult,
                    elsResults == null ? null : some(elsResults.Value.amplitude),
                    null,
                    elsPs == null || elsPs.Value.useRhFromDlsMeasurement ? null : some(elsPs.Value.rH),
                    elsPs == null ? null : some(elsPs.Value.electricFieldFrequency),
                    eFieldMode == null ? null : some(eFieldMode.Value is Measurements.ElsEFieldMode.ConstantVoltage voltage
                        ? ReportTypes.ElectricFieldMode.NewConstantVoltage(voltage.voltageAmplitude)
                        : ReportTypes.ElectricFieldMode.NewConstantCurrent(((Measurements.ElsEFieldMode.ConstantCurrent)eFieldMode.Value).currentAmplitude)),
                    elsPs == null ? null : some(elsPs.Value.useRhFromDlsMeasurement),
                    eFieldMode?.Value is Measurements.ElsEFieldMode.ConstantVoltage v ? some(v.voltageAmplitude) : null,
                    eFieldMode?.Value is Measurements.ElsEFieldMode.ConstantCurrent c ? some(c.currentAmplitude) : null,
                    elsPs == null ? null : some(elsPs.Value.elsCollectionPeriod),
                    mobility,
                    null);
            }

            /// <summary>
            /// Writes the PDF and hands the experiment to the export actor, which copies it to the
            /// network location when network export is on.
            /// </summary>
            internal sealed partial class ExportReport
            {
                public override MsgEffect Invoke(Unit unitVar)
                {
                    File.WriteAllBytes(reportFile, bytes);
                    exportActor.Tell(Export.ExportActor.ExportActorMsg.NewNetworkExport(new ExperimentInfo<int, string>(info.contents.experimentId, info.contents.name)), Akka.Actor.ActorRefs.NoSender);
                    return Akkling.Actors.ActorEffect<ReportGenerationActorMsg>.Ignore;
                }
            }

            /// <summary>
            /// Tells the experiment's report status receiver, if any, that its report is ready.
            /// </summary>
            internal sealed partial class NotifyReportDone
            {
                public override MsgEffect Invoke(Unit unitVar)
                {
                    log.Info($"Report {info.contents.name} generated");
                    if (info.contents.reportStatusRecv != null)
                    {
                        info.contents.reportStatusRecv.Value.Tell(ReportStatusMsg.NewReady(info.contents.experimentId), Akka.Actor.ActorRefs.NoSender);
                    }
                    return Akkling.Actors.ActorEffect<ReportGenerationActorMsg>.Ignore;
                }
            }

            /// <summary>
            /// A failed generation is logged and reported to the status receiver, if any; the actor
            /// goes on with the next message.
            /// </summary>
            internal sealed partial class HandleGenerationError
            {
                public override MsgEffect Invoke(Exception err)
                {
                    Akka.Event.LoggingExtensions.Log(ctx.Log.Value, Akka.Event.LogLevel.ErrorLevel, $"Error generating report {info.contents.name}: {err}");
                    if (info.contents.reportStatusRecv != null)
                    {
                        info.contents.reportStatusRecv.Value.Tell(ReportStatusMsg.NewError(info.contents.experimentId, err.Message), Akka.Actor.ActorRefs.NoSender);
                    }
                    return Akkling.Actors.ActorEffect<ReportGenerationActorMsg>.Ignore;
                }
            }

            /// <summary>
            /// Builds the report of the message's experiment (or of the dummy one) and saves it; a
            /// failure on the way goes to HandleGenerationError. The actor then waits for the next
            /// message.
            /// </summary>
            internal sealed partial class HandleMessage
            {
                public override MsgEffect Invoke(ReportGenerationActorMsg msg)
                {
                    FSharpRef<ReportGenerationInfo> info = new FSharpRef<ReportGenerationInfo>(msg is ReportGenerationActorMsg.GenerateReport generate ? generate.Item : dummyReportInfo());
                    FSharpRef<bool> isDummy = new FSharpRef<bool>(msg.IsGenerateDummyReport);
                    Akkling.ComputationExpressions.ActorBuilder builder = Akkling.ComputationExpressions.actor;
                    MsgEffect generateEffect = builder.TryWith<ReportGenerationActorMsg>(
                        FuncConvert.FromFunc<Unit, MsgEffect>(_ =>
                        {
                            Akka.Event.LoggingExtensions.Log(ctx.Log.Value, Akka.Event.LogLevel.DebugLevel, $"Generating report {info.contents.name}");
                            FSharpResult<byte[], string> pdf = global::TORRETO.Dynamo.ReportGenerator.API.generatePdf(makeReport(info.contents));
                            if (pdf.IsError)
                            {
                                throw new Exception(pdf.ErrorValue);
                            }
                            return new SaveReport(ctx, reportDir, exportActor, info, isDummy, pdf.ResultValue).Invoke(null);
                        }),
                        new HandleGenerationError(ctx, info));
                    return builder.Combine<ReportGenerationActorMsg>(generateEffect, new ContinueHandling(ctx, reportDir, exportActor));
                }
            }
        }
    }
}
