/*
 * Turns a protobuf report request, passed in as raw native bytes, into F# report sections, renders
 * them to a PDF and writes it to disk; a second entry point starts the Highcharts server.
 * generateReport copies and parses the buffer, converts each measurement result through the
 * Private helpers, uses the report type to choose which optional sections to build, and hands the
 * assembled Report to API.generatePdf. Both entry points catch every exception, return -1 and
 * store the message in a thread-local slot, so each calling thread sees only its own last error.
 * Private maps protobuf messages to F# options, lists and results, with getOptionalResult deciding
 * how each calculation's result type is represented.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using TORRETO.FsUtilities;
using TORRETO.Dynamo.ProtocolBuffers;
using TORRETO.Dynamo.ProtocolBuffers.Report;
using TORRETO.Dynamo.ProtocolBuffers.Cuvette;
using ResultType = TORRETO.Dynamo.ProtocolBuffers.Common.CalculationResultType;
using SolventInfo = TORRETO.Dynamo.ProtocolBuffers.Solvent.Solvent;
using System.Threading;

namespace TORRETO.Dynamo.ReportGenerator
{
    public static partial class Cpp
    {
        /// <summary>
        /// Holds the message of the last generateReport failure on this thread; ThreadLocal keeps
        /// concurrent callers from overwriting each other's message. Only set on failure, so a
        /// stale message from an earlier call can remain after a later success.
        /// </summary>
        internal static ThreadLocal<string> lastGenerateReportError = new ThreadLocal<string>();
        internal static ThreadLocal<string> lastReportGeneratorVersion = new ThreadLocal<string>();
        /// <summary>
        /// Holds the message of the last startHighchartsServer failure on the calling thread, set
        /// only when posting to the manager throws.
        /// </summary>
        internal static ThreadLocal<string> lastStartHighchartsError = new ThreadLocal<string>();
        internal static ThreadLocal<string> lastHighchartsVersion = new ThreadLocal<string>();

        /// <summary>
        /// Returns 0 after writing the PDF to outputPath, or -1 with the exception message in
        /// lastGenerateReportError. Parse errors, an unparsable timestamp, an unexpected electric
        /// field mode, a PDF generation error and file write errors all end up on the -1 path.
        /// </summary>
        public static unsafe int generateReport(byte* dataPtr,
                                                int dataLength,
                                                [MarshalAs(UnmanagedType.LPWStr)] string outputPath)
        {
            try
            {
                // A null pointer is reported through the normal error path rather than letting
                // Span construction read from address zero.
                if (dataPtr == null)
                {
                    throw new Exception("The input was null");
                }

                void* pointer = (void*)dataPtr;
                // The Span is only a view over the caller's memory; ToArray copies it, so nothing
                // here reads the native buffer after this point.
                Span<byte> buffer = new Span<byte>(pointer, dataLength);
                byte[] data = buffer.ToArray();
                var fields = TORRETO.Dynamo.ProtocolBuffers.Report.ReportFields.Parser.ParseFrom(data);
                // Converts every protobuf result eagerly into an F# list, so a bad field in any
                // single result fails the whole report.
                var results = Private.getResults(fields.Results);
                (var showSize, var showMw, var showZeta, var showPc) = (ReportTypes.ReportType)fields.ReportType switch
                {
                    ReportTypes.ReportType.Size => (true, false, false, false),
                    ReportTypes.ReportType.SizeMw => (true, true, false, false),
                    ReportTypes.ReportType.Zeta => (false, false, true, false),
                    ReportTypes.ReportType.SizeZeta => (true, false, true, false),
                    ReportTypes.ReportType.SizePc => (true, false, false, true),
                    ReportTypes.ReportType.ZetaPc => (false, false, true, true),
                    _ => (false, false, false, false),
                };

                var sampleSection = new ReportTypes.SampleSection(results, fields.CollectionName);
                // Multiplying by 1.0 widens the angle and wavelength to double. The zeta angle,
                // operator, comments and generation become None when absent, and the pressure is
                // Some only when the message reports that it is present.
                var instrumentSection = new ReportTypes.InstrumentSection(
                    results,
                    fields.InstrumentType,
                    fields.SerialNumber,
                    fields.ScatteringAngle * 1.0,
                    Private.getFloatOption(fields.ZetaScatteringAngle),
                    fields.LaserWavelength * 1.0,
                    Private.getStringOption(fields.Operator),
                    Private.getStringOption(fields.Comments),
                    Private.getIntOption(fields.Generation),
                    fields.HasPressurizationAveragePressure
                        ? FSharpOption<double>.Some(MeasurementUnits.addUnits(fields.PressurizationAveragePressure))
                        : null);

                // The turbidity flag arrives as a number and only the value 1 enables the
                // turbidity section; it is independent of the report type.
                var showTurbidityCal = fields.HasTurbidityCalibration == 1;

                // Each optional section is an F# option: Some when its flag is set, and null (None
                // in F#) otherwise. Pressurized is always wrapped in Some, even when false.
                var sizeSection = showSize
                    ? FSharpOption<ReportTypes.SizeSection>.Some(
                        new ReportTypes.SizeSection(results,
                                                    fields.PercentDLSData * 1.0,
                                                    Private.getFloatOption(fields.EquilibrationTime),
                                                    FSharpOption<bool>.Some(fields.Pressurized)))
                    : null;

                var molarMassSection = showMw
                    ? FSharpOption<ReportTypes.MolarMassSection>.Some(new ReportTypes.MolarMassSection(results))
                    : null;

                var particleConcSection = showPc
                    ? FSharpOption<ReportTypes.ParticleConcSection>.Some(new ReportTypes.ParticleConcSection(results))
                    : null;

                var turbiditySection = showTurbidityCal
                    ? FSharpOption<ReportTypes.TurbiditySection>.Some(new ReportTypes.TurbiditySection(results))
                    : null;

                // The single-results section exists only when there is exactly one result; with
                // zero or several results it is None.
                var singleResultsSection = results.Length == 1
                    ? FSharpOption<ReportTypes.SingleResultsSection>.Some
                        (new ReportTypes.SingleResultsSection(results[0], fields.SizeAsDiameter))
                    : null;

                // Built from the first result whenever zeta is shown, whatever the result count;
                // with no results the indexer throws and the call returns -1.
                var zetaResultsSection = showZeta
                    ? FSharpOption<ReportTypes.ZetaResultsSection>.Some(new ReportTypes.ZetaResultsSection(results[0]))
                    : null;

                // The third argument is true when zeta is shown without size, which holds for the
                // Zeta and ZetaPc report types.
                var zetaSection = showZeta
                    ? FSharpOption<ReportTypes.ZetaSection>.Some(new ReportTypes.ZetaSection(results,
                                                                                             fields.PercentELSData * 1.0,
                                                                                             !showSize,
                                                                                             fields.IsUsingAdaptiveCollection))
                    : null;

                // Argument order must match the Report constructor; the sections built above go in
                // positionally.
                var pdfPayload = new ReportTypes.Report(
                    (ReportTypes.ReportType)fields.ReportType,
                    sampleSection,
                    instrumentSection,
                    sizeSection,
                    molarMassSection,
                    singleResultsSection,
                    zetaResultsSection,
                    zetaSection,
                    particleConcSection,
                    turbiditySection,
                    results.Length == 1
                            ? ReportTypes.ReportTable.NewSingleResultTableCase(new ReportTypes.SingleResultTable(
                                OptionModule.DefaultValue(
                                    FSharpList<ReportTypes.Range>.Empty,
                                    OptionModule.Map(
                                        FSharpFunc<FSharpResult<ReportTypes.Regularization, string>, FSharpList<ReportTypes.Range>>.FromConverter(
                                            regu => regu.IsError ? FSharpList<ReportTypes.Range>.Empty : regu.ResultValue.Ranges),
                                        results[0].regularization)),
                                fields.SizeAsDiameter))
                            : ReportTypes.ReportTable.NewMultipleResultsTableCase(
                                new ReportTypes.MultipleResultsTable(results, fields.SizeAsDiameter)),
                    results,
                    fields.AutoscaleACFs,
                    fields.SizeAsDiameter);

                // generatePdf returns an F# Result; an Error string is rethrown so the catch below
                // records it like any other failure.
                var result = API.generatePdf(pdfPayload);
                if (result.IsError)
                {
                    string errMsg = result.ErrorValue;
                    throw new Exception(errMsg);
                }

                byte[] pdfData = result.ResultValue;

                // WriteAllBytes creates the file or overwrites an existing one at outputPath.
                System.IO.File.WriteAllBytes(outputPath, pdfData);
                return 0;
            }
            catch (Exception e)
            {
                lastGenerateReportError.Value = e.Message;
                return -1;
            }
        }

        /// <summary>
        /// Starts the local Highcharts server.
        /// </summary>
        /// <param name="exeName">The name of the Highcharts executable.</param>
        /// <param name="highchartsInfoPath">The path of the Highcharts info file.</param>
        /// <returns>0 on success or -1 on failure.</returns>
        public static int startHighchartsServer([MarshalAs(UnmanagedType.LPStr)] string exeName,
                                                [MarshalAs(UnmanagedType.LPStr)] string highchartsInfoPath)
        {
            // Returns 0 as soon as the three Post calls return without throwing, so a failure that
            // happens later in the manager does not show up in this return code.
            try
            {
                // The executable name and info path are posted first, ahead of the start message,
                // so they are queued before the start request.
                Highcharts.Private.manager.Post(Highcharts.Private.HighchartsManagerMsg.NewSetHighchartsExeName(exeName));
                Highcharts.Private.manager.Post(
                    Highcharts.Private.HighchartsManagerMsg.NewSetHighchartsInfoPath(highchartsInfoPath));
                Highcharts.Private.manager.Post(Highcharts.Private.HighchartsManagerMsg.StartHighcharts);
                return 0;
            }
            catch (Exception e)
            {
                lastStartHighchartsError.Value = e.Message;
                return -1;
            }
        }

        internal static partial class Private
        {
            /// <summary>
            /// Returns None for an empty input and Some of the list otherwise. An empty F# list is
            /// the only list whose TailOrNull is null, which is what the check relies on.
            /// </summary>
            internal static FSharpOption<FSharpList<T>> getListOption<T>(IEnumerable<T> input)
            {
                var l = ListModule.OfSeq(input);
                return System.Runtime.CompilerServices.RuntimeHelpers.Equals(l.TailOrNull, null)
                    ? null
                    : FSharpOption<FSharpList<T>>.Some(l);
            }

            /// <summary>
            /// Copies the sequence into an F# list; the empty input gives the empty list rather
            /// than None.
            /// </summary>
            internal static FSharpList<double> getFloatList(IEnumerable<double> input)
            {
                return ListModule.OfSeq(input.Select(x => x * 1.0));
            }

            /// <summary>
            /// Maps a calculation result type to F# options: NoCalculation and unknown values give
            /// None, ErrorCalculation gives Some(Error "error"), and OkCalculation gives Some(Ok
            /// value). getResult is only invoked for OkCalculation, so fields of a calculation that
            /// did not run are never read.
            /// </summary>
            internal static FSharpOption<FSharpResult<T, string>> getOptionalResult<T>(
                ResultType resultType,
                FSharpFunc<Unit, T> getResult)
            {
                switch (resultType)
                {
                    case ResultType.NoCalculation:
                        return null;
                    case ResultType.OkCalculation:
                        // If building the value throws, the result is reported as None, the same
                        // as no calculation, so one malformed value does not abort the report.
                        try
                        {
                            return FSharpOption<FSharpResult<T, string>>.Some
                                (FSharpResult<T, string>.NewOk(getResult.Invoke(null)));
                        }
                        catch (Exception)
                        {
                            return null;
                        }
                    case ResultType.ErrorCalculation:
                        return FSharpOption<FSharpResult<T, string>>.Some
                            (FSharpResult<T, string>.NewError("error"));
                    default:
                        return null;
                }
            }

            /// <summary>
            /// The local iterator is consumed right away by OfSeq, so all ranges are converted
            /// inside this call and in input order.
            /// </summary>
            internal static FSharpList<ReportTypes.Range> getRanges(IEnumerable<ProtocolBuffers.Report.Range> ranges)
            {
                return ListModule.OfSeq(Ranges());

                IEnumerable<ReportTypes.Range> Ranges()
                {
                    foreach (var range in ranges)
                    {
                        // Each range's particle concentration goes through getOptionalResult, so a
                        // range whose concentration was not calculated gets None there while its
                        // other values are still filled in.
                        yield return new ReportTypes.Range(range.Index,
                                                           range.LowRadius * 1.0,
                                                           range.HighRadius * 1.0,
                                                           range.Radius * 1.0,
                                                           range.PercentPolydispersity * 1.0,
                                                           range.PercentIntensity * 1.0,
                                                           range.PercentMass * 1.0,
                                                           getOptionalResult(range.ParticleConcentration.ResultType,
                                                                             FSharpFunc<Unit, double>.FromConverter(_ =>
                                                                                MeasurementUnits.addUnits(
                                                                                    range.ParticleConcentration.Pc))));
                    }
                }
            }

            /// <summary>
            /// Keeps only radius and intensity percent from each point, widened to double, in input
            /// order.
            /// </summary>
            internal static FSharpList<ReportTypes.ReguDataPoint> getRawResults(IEnumerable<ReguDataPoint> dataPoints)
            {
                return ListModule.OfSeq(ReguDataPoints());

                IEnumerable<ReportTypes.ReguDataPoint> ReguDataPoints()
                {
                    foreach (var point in dataPoints)
                    {
                        yield return new ReportTypes.ReguDataPoint(point.Radius * 1.0,
                                                                   point.PercentIntensity * 1.0);
                    }
                }
            }

            /// <summary>
            /// Mobility, potential and effective charge each become None when their presence flag
            /// is false; conductivity is always included. The constructor is deferred, so it only
            /// runs when the result type is OkCalculation.
            /// </summary>
            internal static FSharpOption<FSharpResult<ReportTypes.ZetaPotential, string>> getZetaPotential(ZetaPotential zeta)
            {
                FSharpFunc<Unit, ReportTypes.ZetaPotential> getResult = FSharpFunc<Unit, ReportTypes.ZetaPotential>.FromConverter(_ =>
                    new ReportTypes.ZetaPotential(
                        zeta.Conductivity * 1.0,
                        zeta.HasMobility ? FSharpOption<double>.Some(zeta.Mobility * 1.0) : null,
                        zeta.HasPotential ? FSharpOption<double>.Some(zeta.Potential * 1.0) : null,
                        zeta.HasEffectiveCharge ? FSharpOption<double>.Some(zeta.EffectiveCharge * 1.0) : null));
                return getOptionalResult(zeta.ResultType, getResult);
            }

            /// <summary>
            /// The molar mass value is read and passed through addUnits only for a successful
            /// calculation.
            /// </summary>
            internal static FSharpOption<FSharpResult<double, string>> getMw(MolarMass mw) =>
                getOptionalResult(mw.ResultType,
                                  FSharpFunc<Unit, double>.FromConverter(_ => MeasurementUnits.addUnits(mw.Mw)));

            internal static FSharpOption<FSharpResult<double, string>> getPc(ParticleConcentration pc) =>
                getOptionalResult(pc.ResultType,
                                  FSharpFunc<Unit, double>.FromConverter(_ => MeasurementUnits.addUnits(pc.Pc)));

            internal static FSharpOption<FSharpResult<double, string>> getTurbidity(Turbidity tc) =>
                getOptionalResult(tc.ResultType,
                                  FSharpFunc<Unit, double>.FromConverter(_ => MeasurementUnits.addUnits(tc.Tc)));

            /// <summary>
            /// SeqModule.Map is lazy, so the issues are converted only when the returned sequence
            /// is enumerated. Severity is cast by numeric value, so the protobuf and report
            /// severity enums must share their numbers.
            /// </summary>
            internal static IEnumerable<ReportTypes.MeasurementDataQuality> getDataQualityIssues(IEnumerable<MeasurementDataQuality> dataQualityIssues)
            {
                return SeqModule.Map<MeasurementDataQuality, ReportTypes.MeasurementDataQuality>(
                    FSharpFunc<MeasurementDataQuality, ReportTypes.MeasurementDataQuality>.FromConverter(dq =>
                        new ReportTypes.MeasurementDataQuality((ReportTypes.MeasurementDataSeverity)dq.Severity, dq.Name)),
                    dataQualityIssues);
            }

            /// <summary>
            /// Any cuvette type not listed, including numbers added to the protobuf enum later,
            /// falls back to NoCuvette rather than failing.
            /// </summary>
            internal static ReportTypes.CuvetteId getCuvetteId(CuvetteType cuvetteId) =>
                cuvetteId switch
                {
                    CuvetteType.NoCuvette => ReportTypes.CuvetteId.NoCuvette,
                    CuvetteType.PeekZetaCell => ReportTypes.CuvetteId.PEEKZetaCell,
                    CuvetteType.MelsaliaQuartz => ReportTypes.CuvetteId.MelsaliaQuartz,
                    CuvetteType.MelsaliaDisposable => ReportTypes.CuvetteId.MelsaliaDisposable,
                    CuvetteType.MelsaliaDisposableZetaCell => ReportTypes.CuvetteId.MelsaliaDisposableZetaCell,
                    CuvetteType.DipCell => ReportTypes.CuvetteId.DipCell,
                    CuvetteType.GenericDlsEls => ReportTypes.CuvetteId.GenericDlsEls,
                    CuvetteType.GenericDlsOnly => ReportTypes.CuvetteId.GenericDlsOnly,
                    _ => ReportTypes.CuvetteId.NoCuvette
                };

            /// <summary>
            /// Both known modes are wrapped with the fixed argument 1 rather than a value from the
            /// message. Any other mode throws, which ends the whole generateReport call with -1.
            /// </summary>
            internal static FSharpOption<ReportTypes.ElectricFieldMode> getElectricFieldMode(
                MeasurementResult.Types.ElectricFieldMode mode) =>
                    mode switch
                    {
                        MeasurementResult.Types.ElectricFieldMode.ConstantCurrent
                            => FSharpOption<ReportTypes.ElectricFieldMode>.Some(
                                        ReportTypes.ElectricFieldMode.NewConstantCurrent(1)),
                        MeasurementResult.Types.ElectricFieldMode.ConstantVoltage
                            => FSharpOption<ReportTypes.ElectricFieldMode>.Some(
                                        ReportTypes.ElectricFieldMode.NewConstantVoltage(1)),
                        /* Throw an exception for unexpected electric field mode types */
                        _ => throw new Exception("Unexpected electric field mode")
                    };

            /// <summary>
            /// Converts results in input order; the timestamp is parsed with DateTime.Parse under
            /// the current culture, and an unparsable value throws.
            /// </summary>
            internal static FSharpList<ReportTypes.MeasurementResult> getResults(IEnumerable<MeasurementResult> results)
            {
                return ListModule.OfSeq(Results());

                IEnumerable<ReportTypes.MeasurementResult> Results()
                {
                    foreach (var r in results)
                    {
                        // Arguments are positional and must follow the MeasurementResult
                        // constructor order. Several trailing arguments are fixed values, Some
                        // 1.0, Some false, Some 1.0 and Some 0.0, rather than fields of r.
                        yield return new ReportTypes.MeasurementResult(
                                DateTime.Parse(r.Timestamp),
                                getCumulants(r.Cumulants),
                                getZetaPotential(r.Zeta),
                                getRegularization(r.Regularization),
                                getMobilityGraph(r.MobilityGraph),
                                getFloatOption(r.CentralFrequency),
                                getAcfGraph(r.AcfGraph),
                                getMw(r.Mw),
                                getPc(r.ParticleConcentration),
                                getStringOption(r.Name),
                                r.CollectedByVersion,
                                r.LastSavedByVersion,
                                r.FirmwareVersion,
                                getDataQualityIssues(r.DataQualityIssues),
                                getSample(r.Sample),
                                getStringOption(r.CuvetteName),
                                getCuvetteId(r.CuvetteType),
                                getIntOption(r.WellCount),
                                getStringOption(r.SampleCellType),
                                r.Temperature * 1.0,
                                r.NormDLSIntensity * 1.0,
                                r.PercentLaserPower * 1.0,
                                getStringOption(r.CuvetteVolume),
                                getStringOption(r.SampleCellSerialNumber),
                                getFloatOption(r.CuvetteCalibrationConstant),
                                getFloatList(r.PlateCalibrationConstant),
                                getFloatOption(r.NormalizedStaticScattering),
                                getFloatOption(r.SolventScatteringIntensity),
                                getFloatOption(r.SolventOffset),
                                getTurbidityCalibration(r.CuvetteTurbidityCalibration),
                                getTurbidity(r.Turbidity),
                                getFloatOption(r.ZetaPotentialAmplitude),
                                getFloatOption(r.ZetaMeasurementTime),
                                FSharpOption<double>.Some(1.0),
                                getFloatOption(r.ElectricFieldFrequency),
                                getElectricFieldMode(r.ElectricFieldMode),
                                FSharpOption<bool>.Some(false),
                                getFloatOption(r.VoltageAmplitude),
                                getFloatOption(r.CurrentAmplitude),
                                getFloatOption(r.ElsCollectionPeriod),
                                FSharpOption<double>.Some(1.0),
                                FSharpOption<double>.Some(0.0));
                    }
                }
            }

            /// <summary>
            /// getSolvents, getRis and getViscosities each walk the same input in the same order,
            /// so index i of each returned list refers to the same solvent.
            /// </summary>
            internal static FSharpList<string> getSolvents(IEnumerable<SolventInfo> solventInfos)
            {
                return ListModule.OfSeq(Solvents());

                IEnumerable<string> Solvents()
                {
                    foreach (var info in solventInfos)
                    {
                        yield return info.Name;
                    }
                }
            }

            /// <summary>
            /// Returns refractive indices in input order, read from the RefractiveIndex589Nm20C
            /// field.
            /// </summary>
            internal static FSharpList<double> getRis(IEnumerable<SolventInfo> solventInfos)
            {
                return ListModule.OfSeq(Ris());

                IEnumerable<double> Ris()
                {
                    foreach (var info in solventInfos)
                    {
                        yield return info.RefractiveIndex589Nm20C;
                    }
                }
            }

            /// <summary>
            /// Returns viscosities in input order, widened to double.
            /// </summary>
            internal static FSharpList<double> getViscosities(IEnumerable<SolventInfo> solventInfos)
            {
                return ListModule.OfSeq(Viscosities());

                IEnumerable<double> Viscosities()
                {
                    foreach (var info in solventInfos)
                    {
                        yield return info.Viscosity * 1.0;
                    }
                }
            }
        }
    }
}
