/*
 * Checks the shared web-socket message types and the plate trait CSV parsing from C#. The messages
 * are F# unions and records, so the tests build them with the generated New* factories, test cases
 * with the Is* properties and read payloads by casting to the nested case class and reading Item.
 * Equality, hashing, ordering and ToString all come from the F# structural implementations and are
 * asserted as plain values. Well-name and CSV parsing return F# options and lists, which are read
 * here as null-or-Value and through LINQ.
 */
using System;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;
using TORRETO.FablePoc.WebGateway;
using Xunit;
using S = TORRETO.FablePoc.WebGateway.Shared;

namespace TORRETO.Tests.ClientManagement
{
    /// The messages of the bridge web socket (WebGateway.Shared) and the plate trait CSV upload.
    public class WebGatewaySharedTests
    {
        [Fact]
        public void SessionMessagesCarryTheirCaseAndData()
        {
            // A case with several fields equals another built from the same fields, and changing
            // only the first field from 1 to 2 makes it unequal.
            var challenge = S.ClientMsg.NewChallenge(1, "guid", "10.0.0.1", 8080);
            Assert.True(challenge.IsChallenge);
            Assert.Equal(challenge, S.ClientMsg.NewChallenge(1, "guid", "10.0.0.1", 8080));
            Assert.NotEqual(challenge, S.ClientMsg.NewChallenge(2, "guid", "10.0.0.1", 8080));
            var pong = new S.ServerMsg(4, S.ServerRequest.NewPong(9));
            Assert.True(pong.Request.IsPong);
            // A single-field case exposes its payload as Item, which is reached by casting Request
            // to the Pong case class.
            Assert.Equal(9, ((S.ServerRequest.Pong)pong.Request).Item);
            var version = S.ClientMsg.NewClientStoreResponse(S.ClientStoreResponseMsg.NewDynamoVersion("1.2"));
            // There are two levels of single-field cases here: the outer Item is the inner
            // DynamoVersion value, and its Item is the string.
            Assert.Equal("1.2", ((S.ClientMsg.ClientStoreResponse)version).Item.Item);
        }

        [Fact]
        public void MessagesCompareStructurally()
        {
            // Builds messages that differ only in the first argument, deep inside the payload, so
            // equality, hashing and order must reach through the record, both unions and the
            // argument record.
            S.ServerMsg Make(int lower) => new S.ServerMsg(7, S.ServerRequest.NewInstrumentStoreRequest(
                S.InstrumentStoreRequestMsg.NewSetAttenuationParameters(new AttenuationParametersArgs<int, int, int, int>(lower, 2, 3, 4))));
            Assert.Equal(Make(1), Make(1));
            Assert.Equal(Make(1).GetHashCode(), Make(1).GetHashCode());
            Assert.NotEqual(Make(1), Make(2));
            // Ordering compares field by field down to that argument, so 1 against 2 gives a
            // negative result.
            Assert.True(Make(1).CompareTo(Make(2)) < 0);
            // Cases order by tag before their payloads.
            Assert.True(S.ServerRequest.NewPong(99).CompareTo(S.ServerRequest.NewChallengeResponse(1)) > 0);
            var state = S.CuvetteMeasurementState.NewCollecting(1, 0.5);
            Assert.Equal(state, S.CuvetteMeasurementState.NewCollecting(1, 0.5));
            // The same payload under a different case is unequal.
            Assert.NotEqual(state, S.CuvetteMeasurementState.NewCollectingEls(1, 0.5));
        }

        /// A router command that goes to dead letters (its client gone) is logged through its
        /// ToString, the F# "%+A" print, which reads the unions and records by FSharp.Reflection.
        [Fact]
        public void MessagesPrintAsFSharpValues()
        {
            var request = S.ServerRequest.NewInstrumentStoreRequest(S.InstrumentStoreRequestMsg.NewConnectToInstrument("10.0.0.9"));
            // The Server case takes an F# function, built here from a no-op action. Only the case
            // name and the trailing request are asserted, so whatever prints for the function in
            // between is not pinned.
            var cmd = TORRETO.Dynamo.ClientManagement.Router.Cmd.NewServer(FuncConvert.FromAction<S.ClientMsg>(_ => { }), request).ToString();
            Assert.StartsWith("Server", cmd);
            Assert.EndsWith("InstrumentStoreRequest (ConnectToInstrument \"10.0.0.9\"))", cmd);
            // A case without fields is a static property and prints as its bare name.
            Assert.Equal("Stop", TORRETO.Dynamo.ClientManagement.Router.Cmd.Stop.ToString());
            // A record prints on several lines with a two-space indent, so the expected text uses
            // Environment.NewLine to match on every platform. The {{ escapes the brace in the
            // interpolated string.
            Assert.Equal($"{{ ClientId = 4{Environment.NewLine}  Request = Pong 9 }}", new S.ServerMsg(4, S.ServerRequest.NewPong(9)).ToString());
            // A payload that is a union case with fields is parenthesised, while the field-less
            // Connected is not.
            Assert.Equal("InstrumentStoreResponse (ConnectingState Connected)",
                S.ClientMsg.NewInstrumentStoreResponse(S.InstrumentStoreResponseMsg.NewConnectingState(S.ConnectingState.Connected)).ToString());
        }

        /// <summary>
        /// As the cases show, a 384-well name is a row letter and a 1-based column, so P24 gives
        /// 15, 23. A 1536-well name is a 96-well name plus a sub-row a–d and a sub-column 1–4 in a
        /// 4 x 4 block: B3c2 gives row 1 x 4 + 2 = 6 and column 2 x 4 + 1 = 9, and H12d4 gives 31,
        /// 47.
        /// </summary>
        [Theory]
        [InlineData("W384", "A1", 0, 0)]
        [InlineData("W384", "P24", 15, 23)]
        [InlineData("W1536", "A1a1", 0, 0)]
        [InlineData("W1536", "B3c2", 6, 9)]
        [InlineData("W1536", "H12d4", 31, 47)]
        public void WellNamesGiveTheirPositions(string count, string well, int row, int col)
        {
            // Any count other than W384 maps to W1536.
            var wellCount = count == "W384" ? S.WellCount.W384 : S.WellCount.W1536;
            // A name that does not parse leaves null here, so reading Value fails the test.
            var position = CsvToTraitTemplate.parseWellFromString(wellCount, well);
            Assert.Equal(new S.Position(row, col), position.Value);
        }

        /// <summary>
        /// None shows as null from C#. A0 fails because columns are 1-based, A1 lacks the 1536
        /// sub-well part, and A13a1 has column 13, beyond the twelve of the 96-well base.
        /// </summary>
        [Theory]
        [InlineData("W384", "A0")]
        [InlineData("W1536", "A1")]
        [InlineData("W1536", "A13a1")]
        public void BadWellNamesGiveNone(string count, string well)
        {
            var wellCount = count == "W384" ? S.WellCount.W384 : S.WellCount.W1536;
            Assert.Null(CsvToTraitTemplate.parseWellFromString(wellCount, well));
        }

        [Fact]
        public void PlateTraitCsvGivesTheTraitsOfEachWell()
        {
            // The header picks the trait kind: Sample gives a SampleTrait, Concentration (mg/mL) a
            // numeric ConcentrationTrait, and any other header an OtherTrait keyed by the header
            // text. Traits come in column order.
            const string csv = "Well,Sample,Concentration (mg/mL),My Column\nA1,Lysozyme,1.5,x\n,NoWell,2,y\nB2,BSA,,z\n";
            var traits = CsvToTraitTemplate.CsvParsing.parseWellTraitsFromCsvString(S.WellCount.W96, csv).ToList();
            // Three data rows give two results because the row with an empty Well cell is dropped.
            Assert.Equal(2, traits.Count);
            Assert.Equal(new S.Position(0, 0), traits[0].well);
            Assert.Equal(new[] {
                S.PlateTraitTemplate.Trait.NewSampleTrait("Lysozyme"),
                S.PlateTraitTemplate.Trait.NewConcentrationTrait(1.5),
                S.PlateTraitTemplate.Trait.NewOtherTrait("My Column", "x") }, traits[0].traits.ToArray());
            // A blank cell gives no trait.
            Assert.Equal(2, traits[1].traits.Length);
        }

        /// The numbers of a trait CSV have a decimal point whatever the server's culture.
        [Fact]
        public void PlateTraitCsvNumbersReadTheSameInACommaDecimalCulture()
        {
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            // de-DE uses a comma as its decimal separator, so only a parse that ignores the
            // current culture reads 1.5 as 1.5.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var traits = CsvToTraitTemplate.CsvParsing.parseWellTraitsFromCsvString(S.WellCount.W96, "Well,Concentration (mg/mL)\nA1,1.5\n").Single();
                Assert.Equal(S.PlateTraitTemplate.Trait.NewConcentrationTrait(1.5), traits.traits.Single());
            }
            finally
            {
                // CurrentCulture belongs to the thread, so it is restored even when an assert
                // fails, leaving later tests on this thread unaffected.
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
