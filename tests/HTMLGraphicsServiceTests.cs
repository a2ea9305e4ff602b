/*
 * Checks the JSON that HTMLGraphicsService writes for the playout server, parsed back with
 * Json.NET. Fields flattens a template's DataFields to one line so field numbering can be compared
 * as text: a field with a name shows as name=value, one without a name as [value]. Medals supplies
 * a three-row grid whose middle row is blank.
 */
using Newtonsoft.Json.Linq;
using Olympics_Medal_Standings.Services;

namespace Olympics_Medal_Standings.Tests
{
    public class HTMLGraphicsServiceTests
    {
        private readonly HTMLGraphicsService service = new HTMLGraphicsService();

        private static DataGridView Medals() => Feed.Grid(7,
            new object[] { 1, "USA", "United States", 3, 2, 1, 6 },
            new object[] { null, "", null, null, null, null, null },
            new object[] { 2, "CAN", "Canada", 1, 1, 1, 3 });

        private static string Fields(JToken item) =>
            string.Join(" ", item["DataFields"].Select(f => f["field"] != null ? $"{f["field"]}={f["value"]}" : $"[{f["value"]}]"));

        [Fact]
        public void BlankRows_TakeTheirFieldNumbersWhenSent_ButNotWhenBuilt()
        {
            // Sent with its last argument true, the item has f68=1; built with both flags false,
            // it has f68=0.
            var sent = JObject.Parse(service.SendMedalStandingsJson(Medals(), 3, "Day 2", "3", true));
            var built = JObject.Parse(service.BuildMedalStandingsJson(Medals(), 3, "Day 2", "3", false, false));

            // Sent: the blank row keeps its slot, so CAN takes the third row's label and fields
            // f14-f19, each row using six fields after f1 and f68.
            Assert.Equal("f81=3 f1=Day 2 f68=1 [Country 1] f2=1. f3=USA f4=3 f5=2 f6=1 f7=6 [] [No Country] " +
                "[Country 3] f14=2. f15=CAN f16=1 f17=1 f18=1 f19=3 []", Fields(sent));
            // Built: the blank row takes no field numbers, so CAN moves up to Country 2 and fields
            // f8-f13.
            Assert.Equal("f81=3 f1=Day 2 f68=0 [Country 1] f2=1. f3=USA f4=3 f5=2 f6=1 f7=6 [] [No Country] " +
                "[Country 2] f8=2. f9=CAN f10=1 f11=1 f12=1 f13=3 []", Fields(built["content"]["templates"][0]));
        }

        [Fact]
        public void EmptyCellsOfAFilledRow_AreSentAsAnXRankAndEmptyValues()
        {
            var grid = Feed.Grid(7, new object[] { null, "AIN", null, 1, null, 1, 2 });

            var sent = JObject.Parse(service.SendMedalStandingsJson(grid, 1, "Day 2", "3", false));
            var board = JObject.Parse(service.SendMedalBoardJson(grid, 1, "Day 2"));

            // A null rank in a filled row is sent as X. and a null silver as an empty value.
            Assert.Equal("f81=3 f1=Day 2 f68=0 [Country 1] f2=X. f3=AIN f4=1 f5= f6=1 f7=2 []", Fields(sent));
            // On the board JSON the null silver becomes an empty string while gold keeps 1.
            Assert.Equal("AIN||1", $"{board["data"][0]["countryCode"]}|{board["data"][0]["silver"]}|{board["data"][0]["gold"]}");
        }

        [Fact]
        public void OutTime_CountsTheWrittenRowsWithPlayAll_ElseIsManual()
        {
            var results = Feed.Grid(5,
                new object[] { 1, "USA", "Noah", "Lyles", "9.79" },
                new object[] { 2, "CAN", "Andre", "De Grasse", "9.80" });

            var playAll = JObject.Parse(service.BuildIndividualResultsJson(results, 10, "Athletics", "100m", "3", false, "Show Results", true));
            var manual = JObject.Parse(service.BuildIndividualResultsJson(results, 10, "Athletics", "100m", "3", false, "Show Results", false));

            // With PlayAll, the out time is counted from the two written rows.
            Assert.Equal("16200", (string)playAll["content"]["templates"][0]["out"]);
            // Without PlayAll, the item waits for a manual out.
            Assert.Equal("manual", (string)manual["content"]["templates"][0]["out"]);
        }

        [Fact]
        public void Update_AddsOneItemToTheEndOfTheRundownItWasGiven()
        {
            var winners = Feed.Grid(6, new object[] { 1, "GOLD", "CAN", "Aaron", "Brown", "Men's 4x100m" });

            // Given a rundown of two items, the update keeps them and its comment and appends one
            // Winner Results item.
            var updated = JObject.Parse(service.UpdateWinnerResultsJson(winners, "ATH", "3", false, false,
                "{\"comment\":\"kept\",\"templates\":[{\"itemID\":\"00001\"},{\"itemID\":\"00002\"}]}"));
            // A rundown without a templates array gets one, holding only the new item.
            var started = JObject.Parse(service.UpdateWinnerResultsJson(winners, "ATH", "3", false, false, "{\"comment\":\"kept\"}"));

            Assert.Equal("kept", (string)updated["content"]["comment"]);
            var templates = (JArray)updated["content"]["templates"];
            Assert.Equal(new[] { "00001", "00002" }, templates.Take(2).Select(t => (string)t["itemID"]));
            Assert.Equal("Winner Results", (string)templates[2]["description"]);
            // The appended item gets a five-digit ID.
            Assert.Matches(@"^\d{5}$", (string)templates[2]["itemID"]);
            Assert.Equal("Winner Results", (string)started["content"]["templates"].Single()["description"]);
            // An empty rundown yields an empty string, so there is nothing to post.
            Assert.Equal(string.Empty, service.UpdateWinnerResultsJson(winners, "ATH", "3", false, false, ""));

            var built = (JObject)JObject.Parse(service.BuildMedalStandingsJson(Medals(), 3, "Day 2", "3", false, false))["content"]["templates"][0];
            var medals = (JObject)JObject.Parse(service.UpdateMedalStandingsJson(Medals(), 3, "Day 2", "3", false, false, "{}"))["content"]["templates"][0];
            // A medal update must target the same Caspar server, channel, layer and webplayout
            // layer as a built medal item.
            foreach (var key in new[] { "casparServer", "casparChannel", "casparLayer", "webplayoutLayer" })
            {
                Assert.Equal((string)built[key], (string)medals[key]);
            }
        }
    }
}
