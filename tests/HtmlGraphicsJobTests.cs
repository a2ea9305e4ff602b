/*
 * Drives the main window's HTML graphics jobs against TestPlayout, which listens on localhost
 * ports 5656 and 3000 and records each request as method, port and path, then body. FormWithFeed
 * writes one delivery holding a medal file and three result files, loads the medal standings and
 * then the chosen graphic, and returns the form. Each test then runs one job and reads the
 * recorded requests or the log. Body takes the JSON off a recorded line, starting at its first
 * brace.
 */
using Newtonsoft.Json.Linq;

namespace Olympics_Medal_Standings.Tests
{
    /// <summary>The main window's HTML graphics jobs, each through the form and HTMLGraphicsService.</summary>
    public class HtmlGraphicsJobTests : FormTest
    {
        /// <summary>
        /// One Athlete element per person, carrying the names and country code as attributes.
        /// </summary>
        private static string Athlete(string given, string family, string code) =>
            $"<Athlete><Description GivenName=\"{given}\" FamilyName=\"{family}\" Organisation=\"{code}\"/></Athlete>";

        /// <summary>
        /// Discipline and event names shared by both result files, which Load reads into
        /// txtDiscipline and txtEvent.
        /// </summary>
        private const string Sport = "<ExtendedInfos><SportDescription DisciplineName=\"Athletics\" SubEventName=\"Men's 100m\"/></ExtendedInfos>";

        /// <summary>
        /// Two ranked individual results, enough to fill one Team Results row as a pair.
        /// </summary>
        private static readonly string Individual = $"<OdfBody DocumentType=\"DT_RESULT\"><Competition>{Sport}" +
            $"<Result Rank=\"1\" Result=\"9.79\"><Competitor Organisation=\"USA\"><Composition>{Athlete("Noah", "Lyles", "USA")}</Composition></Competitor></Result>" +
            $"<Result Rank=\"2\" Result=\"9.80\"><Competitor Organisation=\"CAN\"><Composition>{Athlete("Andre", "De Grasse", "CAN")}</Composition></Competitor></Result>" +
            "</Competition></OdfBody>";

        /// <summary>
        /// A single team result with a team name, so a Team Results row gets only its first pair.
        /// </summary>
        private static readonly string Team = $"<OdfBody DocumentType=\"DT_RESULT\"><Competition>{Sport}" +
            $"<Result Rank=\"1\" Result=\"37.50\"><Competitor Organisation=\"CAN\"><Description TeamName=\"Canada\"/><Composition>{Athlete("Aaron", "Brown", "CAN")}</Composition></Competitor></Result>" +
            "</Competition></OdfBody>";

        /// <summary>
        /// A bronze in Men's 100m comes before a team gold and an individual silver in Men's
        /// 4x100m, so the first Winner Results row is the bronze, with rank 3.
        /// </summary>
        private static readonly string Medallists = "<OdfBody DocumentType=\"DT_MEDALLISTS_DISCIPLINE\"><Competition><Discipline Code=\"ATHLETICS\">" +
            $"<Event EventName=\"Men's 100m\"><Medal Code=\"ME_BRONZE\"><Competitor Organisation=\"CAN\"><Composition>{Athlete("Andre", "De Grasse", "CAN")}</Composition></Competitor></Medal></Event>" +
            $"<Event EventName=\"Men's 4x100m\"><Medal Code=\"ME_GOLD\"><Competitor Organisation=\"CAN\"><Description TeamName=\"Canada\"/><Composition>{Athlete("Aaron", "Brown", "CAN")}{Athlete("Jerome", "Blake", "CAN")}</Composition></Competitor></Medal>" +
            $"<Medal Code=\"ME_SILVER\"><Competitor Organisation=\"RSA\"><Composition>{Athlete("Akani", "Simbine", "RSA")}</Composition></Competitor></Medal></Event>" +
            "</Discipline></Competition></OdfBody>";

        private static frmMain FormWithFeed(string graphic)
        {
            var feed = Feed.NewFolder();
            Feed.Write(feed, "D1", "OG_DT_MEDALS_1.xml", Feed.Medals("1|USA|United States|40|44|42|126", "2|CAN|Canada|9|7|11|27"));
            Feed.Write(feed, "D1", "OG_DT_RESULT_IND.xml", Individual);
            Feed.Write(feed, "D1", "OG_DT_RESULT_TEAM.xml", Team);
            Feed.Write(feed, "D1", "OG_DT_MEDALLISTS_DISCIPLINE.xml", Medallists);
            var form = new frmMain();
            form.txtFeedDirectory.Text = feed;
            // The result file is picked by this pattern within the delivery; the Theory below
            // changes it per graphic.
            form.txtResultFile.Text = "*_IND.xml";
            form.cboGraphic.Text = graphic;
            form.LoadResults();
            // The graphic's own reader fills gridResults after the medal standings are loaded.
            form.LoadGraphic();
            return form;
        }

        /// <summary>
        /// A recorded request reads "METHOD portpath body", and the paths hold no brace, so the
        /// JSON starts at the first one.
        /// </summary>
        private static JObject Body(string request) => JObject.Parse(request.Substring(request.IndexOf('{')));

        /// <summary>
        /// Each case gives the graphic, its result file pattern, the expected column headers, the
        /// first row, and discipline|event. For Winner Results, the discipline comes back as ATH
        /// and the event as empty.
        /// </summary>
        [Theory]
        [InlineData("Individual Results", "*_IND.xml", "Rank|Code|First Name|Last Name|Result", "1|USA|Noah|Lyles|9.79", "Athletics|Men's 100m")]
        [InlineData("Team Name Results", "*_TEAM.xml", "Rank|Code|Team|Result", "1|CAN|Canada|37.50", "Athletics|Men's 100m")]
        [InlineData("Team Results", "*_IND.xml", "Code 1|Result 1|Code 2|Result 2", "USA|9.79|CAN|9.80", "Athletics|Men's 100m")]
        [InlineData("Team Results", "*_TEAM.xml", "Code 1|Result 1|Code 2|Result 2", "CAN|37.50||", "Athletics|Men's 100m")]
        [InlineData("Winner Results", "*MEDALLISTS*", "Rank|Medal|Code|First Name|Last Name|Event", "3|BRONZE|CAN|Andre|De Grasse|Men's 100m", "ATH|")]
        public void Load_FillsTheResultsGridAndTheNamesFromItsReader(string graphic, string pattern, string columns, string firstRow, string names)
        {
            // The form first loads Medal Standings, so switching graphics must leave its two medal
            // rows in place.
            using var form = FormWithFeed("Medal Standings");
            form.cboGraphic.Text = graphic;
            form.txtResultFile.Text = pattern;

            form.LoadGraphic();

            Assert.Equal(columns, string.Join("|", form.gridResults.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText)));
            Assert.Equal(firstRow, string.Join("|", Feed.Rows(form.gridResults)[0]));
            Assert.Equal(names, $"{form.txtDiscipline.Text}|{form.txtEvent.Text}");
            Assert.Equal(2, form.gridMedalStandings.Rows.Count);
        }

        [Fact]
        public async Task Send_PostsTheDirectPlayoutItem_AndAnUnreachableOrRefusingServerIsLogged()
        {
            using var form = FormWithFeed("Individual Results");

            // No TestPlayout is running yet, so the post fails and the error is logged.
            await form.SendGraphic();
            Assert.Contains("Error: ", form.txtLogs.Text);
            using (var refusing = new TestPlayout(status: 500))
            {
                // A 500 reply must be logged with its status and must not count as sent.
                await form.SendGraphic();
                Assert.Contains("Error: Response status code does not indicate success: 500", form.txtLogs.Text);
                Assert.DoesNotContain("Sent Individual Results", form.txtLogs.Text);
            }

            // The refusing server was closed with its block, freeing the ports and prefixes for
            // this one.
            using var playout = new TestPlayout();
            await form.SendGraphic();
            // Single also checks that exactly one request reached this listener.
            var item = Body(playout.Requests.Single());
            Assert.StartsWith("POST 5656/api/v1/directplayout ", playout.Requests.Single());
            Assert.Equal("/olympics/RESULTS_INDIVIDUAL.html", (string)item["relativeTemplatePath"]);
            // The second data field holds the discipline name.
            Assert.Equal("Athletics", (string)item["DataFields"][1]["value"]);
            Assert.Contains("Sent Individual Results to the playout server", form.txtLogs.Text);
        }

        [Fact]
        public async Task Build_PostsAOneItemRundown_AndATransitionThatIsNoWholeNumberIsLogged()
        {
            using var playout = new TestPlayout();
            using var form = FormWithFeed("Medal Standings");
            // With PlayAll checked, the item's out time is counted rather than manual.
            form.chkPlayAll.Checked = true;

            await form.BuildGraphic();
            // 2.5 is no whole number, so the second build posts nothing and logs an error; the
            // Single calls below rest on that.
            form.txtTransition.Text = "2.5";
            await form.BuildGraphic();

            var envelope = Body(playout.Requests.Single());
            Assert.StartsWith("POST 5656/api/v1/rundown/json ", playout.Requests.Single());
            Assert.Equal("Medal Standings", (string)envelope["content"]["templates"].Single()["description"]);
            // Out time counted for the two medal rows with PlayAll.
            Assert.Equal("12600", (string)envelope["content"]["templates"][0]["out"]);
            Assert.Contains("Error: ", form.txtLogs.Text);
        }

        [Fact]
        public async Task Update_AddsTheGraphicToTheServersRundown_OrSendsNothingWithoutOne()
        {
            using (var playout = new TestPlayout())
            using (var form = FormWithFeed("Winner Results"))
            {
                // With no rundown, TestPlayout answers rundown/get with 404, so only the GET is
                // made and the form logs that there is nothing to send.
                await form.UpdateGraphic();
                Assert.Equal(new[] { "GET 5656/api/v1/rundown/get" }, playout.Requests);
                Assert.Contains("nothing to send", form.txtLogs.Text);
            }

            // The server's rundown holds one item; the update posts it back with a Team Versus
            // item appended, the description the Team Results graphic is given.
            using (var playout = new TestPlayout("{\"templates\":[{\"itemID\":\"00001\"}]}"))
            using (var form = FormWithFeed("Team Results"))
            {
                await form.UpdateGraphic();
                var templates = Body(playout.Requests.Last())["content"]["templates"];
                Assert.StartsWith("POST 5656/api/v1/rundown/json ", playout.Requests.Last());
                Assert.Equal(new[] { "00001", "Team Versus" }, new[] { (string)templates[0]["itemID"], (string)templates[1]["description"] });
            }
        }

        [Fact]
        public async Task Board_PostsTheMedalStandingsToTheBoard()
        {
            using var playout = new TestPlayout();
            using var form = FormWithFeed("Individual Results");
            // One result means the board carries only the first country.
            form.numNumberOfResults.Value = 1;

            await form.SendBoard();

            var board = Body(playout.Requests.Single());
            // The board goes to port 3000's update path, titled with the form's subtitle.
            Assert.StartsWith("POST 3000/update ", playout.Requests.Single());
            Assert.Equal(form.txtSubTitle.Text, (string)board["title"]);
            Assert.Equal("USA", (string)board["data"].Single()["countryCode"]);
        }

        [Fact]
        public async Task PlayStopFirstNext_CallThePlayoutServer()
        {
            using var playout = new TestPlayout();
            using var form = new frmMain();

            await form.PlayItem();
            await form.StopItem();
            await form.FocusFirst();
            await form.FocusNext();

            // Each transport job is a GET with no body, recorded in the order called.
            Assert.Equal(new[] { "GET 5656/api/v1/item/play", "GET 5656/api/v1/item/stop", "GET 5656/api/v1/rundown/focusFirst", "GET 5656/api/v1/rundown/focusNext" }, playout.Requests);
        }
    }
}
