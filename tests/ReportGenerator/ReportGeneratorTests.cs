/*
 * Tests the report generator from both ends. One path goes through Cpp.generateReport, which takes
 * serialized ReportFields bytes and writes a PDF that PdfPig reads back. The other goes through
 * API.generateHtml on a Report the test builds from the same kind of results. Result and Fields
 * build the protobuf input; Report assembles the sections each report type should carry, and Html
 * decodes the generated page for plain-text assertions. The graph tests start the Highcharts
 * server with Cpp.startHighchartsServer and stop it in finally, since it listens on loopback ports
 * starting at 15100.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Google.Protobuf;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.Dynamo.ProtocolBuffers.Common;
using TORRETO.Dynamo.ReportGenerator;
using UglyToad.PdfPig;
using Xunit;
using Msg = TORRETO.Dynamo.ProtocolBuffers.Report;
using SampleMsg = TORRETO.Dynamo.ProtocolBuffers.Sample.Sample;
using ReportType = TORRETO.Dynamo.ProtocolBuffers.Report.ReportFields.Types.ReportType;
using RT = TORRETO.Dynamo.ReportGenerator.ReportTypes;

namespace TORRETO.Tests.ReportGenerator
{
    /// <summary>
    /// Joins the Console output collection, whose classes xUnit runs one after another rather than
    /// in parallel.
    /// </summary>
    [Collection("Console output")]
    public class ReportGeneratorTests
    {
        const CalculationResultType Ok = CalculationResultType.OkCalculation;

        /// <summary>A made-up measurement result as the native host sends it (0: that result absent).</summary>
        static Msg.MeasurementResult Result(double radius, double zeta = 0, double mw = 0, double pc = 0) => new Msg.MeasurementResult
        {
            Timestamp = "2024-05-01T10:00:00",
            Name = "Meas " + radius,
            Cumulants = new Msg.Cumulants { Radius = radius, PercentPolydispersity = 12.5, ResultType = Ok },
            Zeta = zeta == 0 ? new Msg.ZetaPotential() : new Msg.ZetaPotential { Potential = zeta, Mobility = -0.96, Conductivity = 1.5, ResultType = Ok },
            Mw = mw == 0 ? new Msg.MolarMass() : new Msg.MolarMass { Mw = mw, ResultType = Ok },
            ParticleConcentration = pc == 0 ? new Msg.ParticleConcentration() : new Msg.ParticleConcentration { Pc = pc, ResultType = Ok },
            Turbidity = new Msg.Turbidity(),
            Sample = new SampleMsg { Solvent = "Water", Ri = 1.333, Visc = 0.89, Name = "Lysozyme A" },
            CuvetteName = "Quartz 1",
            Temperature = 25.0,
            PercentLaserPower = 80,
            ElectricFieldFrequency = zeta == 0 ? 0 : 10,
        };

        /// <summary>
        /// The header fields match the values Report passes to its sections (Collection 7, Dynamo,
        /// SN-42, angle 90), so the PDF and HTML paths describe the same report.
        /// </summary>
        static byte[] Fields(ReportType type, params Msg.MeasurementResult[] results)
        {
            var fields = new Msg.ReportFields { ReportType = type, CollectionName = "Collection 7", InstrumentType = "Dynamo", SerialNumber = "SN-42", ScatteringAngle = 90 };
            fields.Results.AddRange(results);
            return fields.ToByteArray();
        }

        /// <summary>
        /// Pins the array so the host call gets a pointer; a null array yields a null pointer with
        /// length 0, which the no input case relies on.
        /// </summary>
        static unsafe int Generate(byte[] data, string path)
        {
            fixed (byte* p = data)
                return Cpp.generateReport(data == null ? null : p, data?.Length ?? 0, path);
        }

        /// <summary>Generates the report's PDF through the host call and gives its pages.</summary>
        static PdfDocument Pdf(byte[] fields)
        {
            // A fresh name per call, so runs do not share a file.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            try
            {
                // 0 means success; otherwise the host's last error text becomes the assertion
                // message.
                Assert.True(Generate(fields, path) == 0, Cpp.getLastGenerateReportError());
                // The PDF is loaded from bytes in memory, so the finally can delete the file while
                // the returned document is still in use.
                return PdfDocument.Open(File.ReadAllBytes(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// A null FSharpOption is None; make runs only when the section is present.
        /// </summary>
        static FSharpOption<T> Some<T>(bool present, Func<T> make) => present ? FSharpOption<T>.Some(make()) : null;

        /// <summary>The report of these results with the sections of its kind, as the program makes it.</summary>
        static RT.Report Report(RT.ReportType type, params Msg.MeasurementResult[] messages)
        {
            var results = Cpp.Private.getResults(messages);
            // Size sections go with every type except Zeta and ZetaPc, and zeta sections with
            // Zeta, SizeZeta and ZetaPc, so SizeZeta gets both.
            bool size = type != RT.ReportType.Zeta && type != RT.ReportType.ZetaPc;
            bool zeta = type == RT.ReportType.Zeta || type == RT.ReportType.SizeZeta || type == RT.ReportType.ZetaPc;
            // The 95 given to SizeSection is what the statistics test reads back as Mean % Data
            // Used for Calculations: 95.0. A single result gets the single-result section and
            // table; more than one gets the multiple-results table.
            return new RT.Report(type, new RT.SampleSection(results, "Collection 7"),
                new RT.InstrumentSection(results, "Dynamo", "SN-42", 90, null, 660, null, null, null, null),
                Some(size, () => new RT.SizeSection(results, 95, null, null)), Some(type == RT.ReportType.SizeMw, () => new RT.MolarMassSection(results)),
                Some(results.Length == 1, () => new RT.SingleResultsSection(results.Head, false)), Some(zeta, () => new RT.ZetaResultsSection(results.Head)),
                Some(zeta, () => new RT.ZetaSection(results, 90, !size, false)), Some(type == RT.ReportType.SizePc, () => new RT.ParticleConcSection(results)), null,
                results.Length == 1 ? RT.ReportTable.NewSingleResultTableCase(new RT.SingleResultTable(FSharpList<RT.Range>.Empty, false))
                                    : RT.ReportTable.NewMultipleResultsTableCase(new RT.MultipleResultsTable(results, false)),
                results, false, false);
        }

        /// <summary>
        /// HtmlDecode turns entities back into characters, so expected text such as the μ in the
        /// mobility unit can be written plainly.
        /// </summary>
        static string Html(RT.Report report) =>
            WebUtility.HtmlDecode(API.generateHtml(new API.ReportModel(report, "report.css", "Lysozyme A", null, null, null, DateTime.Now, "", null, null, null)));

        [Fact]
        public void GenerateReport_WritesPdfHoldingSampleName()
        {
            using var pdf = Pdf(Fields(ReportType.Size, Result(50)));
            string text = string.Join(" ", pdf.GetPages().Select(page => page.Text));
            Assert.Contains("Lysozyme A", text);
            Assert.Contains("Radius (nm): 50.0", text);
            Assert.NotEqual("", Cpp.getReportGeneratorVersion());
        }

        /// <summary>
        /// Each row gives a report type, the zeta, molar mass and concentration values (0 leaves
        /// that result out) and the expected lines joined by |. For example, SizeMw with 14300
        /// shows 14.30 kDa, and SizePc with 3e8 shows 3.0e08.
        /// </summary>
        [Theory]
        [InlineData(RT.ReportType.Size, 0, 0, 0, "Size Report|Cuvette Name: Quartz 1|Radius (nm): 50.0|Polydispersity (%): 12.50")]
        [InlineData(RT.ReportType.SizeMw, 0, 14300, 0, "Size - Molar Mass Report|Molar Mass (kDa): 14.30")]
        [InlineData(RT.ReportType.Zeta, -12.3, 0, 0, "Zeta Potential Report|Zeta Potential (mV): -12.30|Mobility (μm cm/s V): -0.96|Conductivity (mS/cm): 1.50|Electric Field Frequency (Hz): 10.0")]
        [InlineData(RT.ReportType.SizePc, 0, 0, 3e8, "Size - Particle Concentration Report|Particle Concentration (1/mL): 3.0e08")]
        public void Html_ShowsTheResultsOfEachKind(RT.ReportType type, double zeta, double mw, double pc, string expected)
        {
            string html = Html(Report(type, Result(50, zeta, mw, pc)));
            foreach (string line in expected.Split('|'))
                Assert.Contains(line, html);
            Assert.Contains("Sample: Lysozyme A", html);
        }

        [Fact]
        public void Html_MultipleResults_ShowStatisticsTable()
        {
            // Radii 40 and 60 with zeta -10 and -14 give a mean radius of 50.0 and a mean zeta of
            // -12.00. S is the sample standard deviation, sqrt(((40-50)^2 + (60-50)^2) / 1) =
            // 14.1. Polydispersity, mobility and conductivity are equal in both results, so their
            // means are 12.5, -0.96 and 1.50.
            string html = Html(Report(RT.ReportType.SizeZeta, Result(40, zeta: -10), Result(60, zeta: -14)));
            Assert.Contains("<td>Mean</td><td>50.0</td><td>12.5</td><td>-0.96</td><td>-12.00</td><td>1.50</td>", html);
            Assert.Contains("<td>S</td><td>14.1</td>", html);
            Assert.Contains("<td>Min</td><td>40.0</td>", html);
            Assert.Contains("<td>Max</td><td>60.0</td>", html);
            Assert.Contains("Mean % Data Used for Calculations: 95.0", html);
        }

        [Fact]
        public void MultipleResultsTable_StatOrRangeBeyondTheList_IsNA()
        {
            var table = new RT.MultipleResultsTable(Cpp.Private.getResults(new[] { Result(40), Result(60) }), false);
            // Statistic 1 of Radius is the mean, 50.0.
            Assert.Equal("50.0", table.GetStat("Radius", 1));
            // An index past NumStats gives N/A rather than failing.
            Assert.Equal("N/A", table.GetStat("Radius", table.NumStats + 1));
            // These results have no regularization ranges, so range 1 lies past the end and also
            // gives N/A.
            Assert.Equal("N/A", table.GetReguStat("Radius", 1, 1));
        }

        [Fact]
        public void DataQualityIssuesInfo_WorstFirst_CutAtLimit()
        {
            // Adds the given issues to a fresh result with radius 50.
            Msg.MeasurementResult Issues(params (Msg.MeasurementDataQuality.Types.Severity, string)[] issues)
            {
                var r = Result(50);
                r.DataQualityIssues.AddRange(issues.Select(i => new Msg.MeasurementDataQuality { Severity = i.Item1, Name = i.Item2 }));
                return r;
            }
            // Three issues in all: one caution on the first result, then an error and the same
            // caution on the second.
            var report = Report(RT.ReportType.Size,
                Issues((Msg.MeasurementDataQuality.Types.Severity.Caution, "Low count rate")),
                Issues((Msg.MeasurementDataQuality.Types.Severity.Error, "Detector saturated"), (Msg.MeasurementDataQuality.Types.Severity.Caution, "Low count rate")));
            // Names come worst first and each only once, while the count of 3 includes every
            // issue.
            Assert.Equal(Tuple.Create("Detector saturated, Low count rate", 3), report.DataQualityIssuesInfo(160));
            // The full list is 34 characters long; with a limit of 30 it is cut after the first
            // name and ends in ..., and the count stays 3.
            Assert.Equal(Tuple.Create("Detector saturated, ...", 3), report.DataQualityIssuesInfo(30));
        }

        [Theory]
        [InlineData("no input", "The input was null")]
        [InlineData("not a message", "")]
        [InlineData("unknown field mode", "Unexpected electric field mode")]
        public void GenerateReport_Failure_ReturnsMinusOneAndKeepsMessage(string input, string message)
        {
            // 7 is a field mode the generator rejects with Unexpected electric field mode; only
            // the third case uses this result.
            var odd = Result(50);
            odd.ElectricFieldMode = (Msg.MeasurementResult.Types.ElectricFieldMode)7;
            // The three inputs are no bytes at all, three bytes that do not parse as ReportFields,
            // and a well-formed message with the odd mode.
            byte[] data = input == "no input" ? null : input == "not a message" ? new byte[] { 0xFF, 0xFF, 0xFF } : Fields(ReportType.Size, odd);
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            // Failure returns -1 and leaves no file at the path.
            Assert.Equal(-1, Generate(data, path));
            Assert.False(File.Exists(path));
            // The error text is not empty; the not a message case checks only this, since every
            // string contains the empty one.
            Assert.NotEqual("", Cpp.getLastGenerateReportError());
            Assert.Contains(message, Cpp.getLastGenerateReportError());
        }

        [Fact]
        public void GenerateReport_WithGraphs_DrawsThemThroughTheHighchartsServer()
        {
            string info = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pid");
            // 0 means the start call succeeded. The loop below then polls port 15100 up to 100
            // times, 100 ms apart (about 10 s), and carries on even if the port never opens.
            Assert.Equal(0, Cpp.startHighchartsServer("highcharts", info));
            try
            {
                // The server (the stand-in built beside this part) takes a moment to listen.
                for (int i = 0; i < 100 && !Listening(15100); i++)
                    Thread.Sleep(100);
                // One result with data for two graphs: a regularization with one range from 1 to
                // 100 nm plus two raw points, and a correlation curve.
                var r = Result(50);
                r.Regularization = new Msg.Regularization { ResultType = Ok };
                r.Regularization.Ranges.Add(new Msg.Range { Index = 1, LowRadius = 1, HighRadius = 100, Radius = 48, PercentPolydispersity = 10, PercentIntensity = 90, PercentMass = 95, ParticleConcentration = new Msg.ParticleConcentration() });
                r.Regularization.RawResults.Add(new Msg.ReguDataPoint { Radius = 10, PercentIntensity = 5 });
                r.Regularization.RawResults.Add(new Msg.ReguDataPoint { Radius = 50, PercentIntensity = 90 });
                r.AcfGraph = new Msg.AcfGraph { MinCutoff = 1e-6 };
                // 50 points with times 1e-6 × 1.3^i, from 1 µs up to about 0.38 s at i = 49, and
                // correlation 1 + 0.8·e^(-i/10), falling from 1.8 to about 1.006.
                for (int i = 0; i < 50; i++)
                    r.AcfGraph.Data.Add(new Msg.AcfDataPoint { Time = 1e-6 * Math.Pow(1.3, i), Correlation = 1 + 0.8 * Math.Exp(-i / 10.0) });
                using var pdf = Pdf(Fields(ReportType.Size, r));
                // The extracted text keeps the spaces between table cells only as the layout places them.
                Assert.Contains("1[1-100nm]", string.Join("", pdf.GetPages().Select(page => page.Text)).Replace(" ", ""));
                // Exactly two images wider than 100 samples, one for each graph; narrower images
                // are not counted.
                Assert.Equal(2, pdf.GetPages().Sum(page => page.GetImages().Count(image => image.WidthInSamples > 100)));
                Assert.NotEqual("", Cpp.getHighchartsVersion());
            }
            finally
            {
                // Stopped in finally so a failed assertion does not leave the server holding its
                // port for the next test.
                Highcharts.stopHighcharts();
            }
        }

        [Fact]
        public void HighchartsServer_MovesToTheNextPortWhenItsFirstIsTaken()
        {
            // Occupies 15100 so the server has to take the next port.
            var taken = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 15100);
            taken.Start();
            string info = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pid");
            try
            {
                Assert.Equal(0, Cpp.startHighchartsServer("highcharts", info));
                // Waits up to 15 s for 15101 to accept connections.
                Assert.True(SpinWait.SpinUntil(() => Listening(15101), 15000));
                // A minimal chart request: the chart options under infile and png as the output
                // type.
                string chart = "{\"infile\":{\"title\":{\"text\":\"Port\"},\"series\":[{\"data\":[1,3,2]}]},\"type\":\"png\"}";
                // renderGraph returns the image as base64. Its first four bytes must be the start
                // of the PNG signature, decoded with Latin1 so that byte 0x89 maps to the
                // character \x89.
                Assert.Equal("\x89PNG", System.Text.Encoding.Latin1.GetString(Convert.FromBase64String(Highcharts.renderGraph(chart)), 0, 4));
            }
            finally
            {
                Highcharts.stopHighcharts();
                taken.Stop();
                File.Delete(info);
            }
        }

        /// <summary>
        /// A successful connect means something is listening on the loopback port; a refused one
        /// throws SocketException and counts as not listening.
        /// </summary>
        static bool Listening(int port)
        {
            try { new System.Net.Sockets.TcpClient("127.0.0.1", port).Dispose(); return true; }
            catch (System.Net.Sockets.SocketException) { return false; }
        }
    }
}
