/*
 * Drives the main window's engine jobs against a TestEngine on a loopback port, then checks the
 * commands it recorded alongside the form's status label and log. Each test builds a frmMain and
 * may point its feed folder at a fresh delivery holding one DT_MEDALS file. It then connects
 * before calling a job. Connecting records MAIN SWITCH_EXTERNAL first, so most tests skip that
 * command. FormTest turns off the Windows Forms synchronization context, so awaited jobs resume
 * without a message loop.
 */
using System.Collections;
using System.Globalization;

namespace Olympics_Medal_Standings.Tests
{
    /// <summary>The main window's engine jobs, each through the form and the services it holds.</summary>
    public class EngineJobTests : FormTest
    {
        /// <summary>
        /// Prefix shared by the expected data pool commands; the MEDAL_TABLE, MEDAILLES or
        /// BoardSelect=RESET; payload follows it directly.
        /// </summary>
        private const string DataPoolSet = "MAIN_SCENE*FUNCTION*DataPool*Data SET ";

        /// <summary>A form connected to the engine, its feed holding the one medal line given.</summary>
        private static async Task<frmMain> ConnectedForm(TestEngine engine, string medalLine = null)
        {
            var form = new frmMain();
            // TestEngine listens on whatever free port TcpListener was given, so the form must be
            // pointed at it before connecting.
            form.numPort.Value = engine.Port;
            if (medalLine != null)
            {
                // A new temporary folder per form keeps deliveries written by other tests out of
                // the feed this form reads.
                form.txtFeedDirectory.Text = Feed.NewFolder();
                Feed.Write(form.txtFeedDirectory.Text, "D1", "OG2024_DT_MEDALS_1.xml", Feed.Medals(medalLine));
            }
            // Connecting sends the on-air switch, which becomes TestEngine's first recorded
            // command and gets reply number 1.
            await form.ConnectToEngine();
            return form;
        }

        [Fact]
        public void Start_ShowsThreePagesTheResourceTextsAndTheDay()
        {
            using var form = new frmMain();

            Assert.Equal("Olympics Medal Standings", form.Text);
            // Find searches nested controls too, and Single fails if the tab control is absent or
            // found twice.
            var tabs = (TabControl)form.Controls.Find("tabDetails", true).Single();
            Assert.Equal(new[] { "Control", "Settings", "Logs" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            var checkedTexts = 0;
            // A resource key is matched to a control by the text after its last underscore; keys
            // with no such control are passed over.
            foreach (DictionaryEntry entry in Resources.ResourceManager.GetResourceSet(CultureInfo.InvariantCulture, true, true))
            {
                var control = form.Controls.Find(((string)entry.Key).Split('_').Last(), true).SingleOrDefault();
                if (control != null)
                {
                    Assert.Equal(entry.Value, control.Text);
                    checkedTexts++;
                }
            }
            // Pinning the count of matched pairs means a renamed control or key, which would
            // silently drop out of the loop, fails the test.
            Assert.Equal(24, checkedTexts);
            Assert.Equal(new[] { "Rank", "Code", "Country", "Gold", "Silver", "Bronze", "Total" },
                form.gridMedalStandings.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
            // The subtitle carries the day number, so only its shape is checked.
            Assert.Matches(@"^Day \d+$", form.txtSubTitle.Text);
            Assert.Equal("Not connected, Scene not Loaded", form.lblServerStatus.Text);
        }

        [Fact]
        public async Task ConnectToEngine_PutsTheEngineOnAir_AndAPortWithNoEngineStaysNotConnected()
        {
            using (var engine = new TestEngine())
            using (var form = await ConnectedForm(engine))
            {
                Assert.Equal("Connected, Scene not Loaded", form.lblServerStatus.Text);
                Assert.Equal(new[] { "MAIN SWITCH_EXTERNAL" }, engine.Commands);
                Assert.Contains("Command: MAIN SWITCH_EXTERNAL Response: 1 OK", form.txtLogs.Text);
            }

            // Starting and at once stopping a listener on port 0 yields a port that nothing
            // listens on, so the connect attempt is refused.
            var closed = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            closed.Start();
            var port = ((System.Net.IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            using (var form = new frmMain())
            {
                form.numPort.Value = port;
                await form.ConnectToEngine();
                Assert.Equal("Not connected, Scene not Loaded", form.lblServerStatus.Text);
                // A refused connection must send no on-air switch and so log no command.
                Assert.DoesNotContain("SWITCH_EXTERNAL", form.txtLogs.Text);
            }
        }

        [Fact]
        public async Task LoadScene_ShowsWhetherTheEngineLoadedIt()
        {
            using (var unconnected = new frmMain())
            {
                unconnected.txtScene.Text = "MEDALS";
                // Without a connection, LoadScene leaves the status unchanged.
                await unconnected.LoadScene();
                Assert.Equal("Not connected, Scene not Loaded", unconnected.lblServerStatus.Text);
            }

            using var engine = new TestEngine();
            using var form = await ConnectedForm(engine);

            form.txtScene.Text = "MISSING";
            // TestEngine answers SCENE*MISSING with an ERROR reply, so the status must stay at
            // Scene not Loaded.
            await form.LoadScene();
            Assert.Equal("Connected, Scene not Loaded", form.lblServerStatus.Text);

            form.txtScene.Text = "MEDALS";
            await form.LoadScene();
            Assert.Equal("Connected, Scene Loaded", form.lblServerStatus.Text);
            // The scene name from txtScene follows SCENE* in the renderer command.
            Assert.Equal("RENDERER*MAIN_LAYER SET_OBJECT SCENE*MEDALS", engine.Commands.Last());
        }

        [Fact]
        public void LoadResults_ReplacesTheGridWithOneRowPerCountry()
        {
            var feed = Feed.NewFolder();
            Feed.Write(feed, "D1", "OG2024_DT_MEDALS_1.xml", Feed.Medals("1|USA|United States|40|44|42|126", "2|CAN|Canada|9|7|11|27"));
            using var form = new frmMain();
            form.txtFeedDirectory.Text = feed;

            // Loading twice must replace the rows, so two countries give two rows, not four.
            form.LoadResults();
            form.LoadResults();

            Assert.Equal(new[]
            {
                new object[] { 1, "USA", "United States", 40, 44, 42, 126 },
                new object[] { 2, "CAN", "Canada", 9, 7, 11, 27 },
            }, Feed.Rows(form.gridMedalStandings));
        }

        [Fact]
        public async Task ForceSendAndToggleLanguage_SendTheGridInEnglishThenFrench()
        {
            using var engine = new TestEngine();
            using var form = await ConnectedForm(engine, "1|CAN|Canada|9|7|11|27");
            // Asking for two results when the feed holds one country yields one filled entry
            // followed by a {ROW_ON=0;} entry.
            form.numNumberOfResults.Value = 2;
            form.LoadResults();

            await form.ForceSend();
            // Toggling makes the next send use the French MEDAILLES pool; the second toggle brings
            // back English, as the log order shows.
            form.ToggleLanguage();
            await form.ForceSend();
            form.ToggleLanguage();

            // English entries are indexed 1-10 and French ones 0-9, and the French rows carry no
            // country name.
            Assert.Equal(new[]
            {
                DataPoolSet + "MEDAL_TABLE[1-10]={\r\n{ROW_ON=1;RANK=1;TRICODE=CAN;COUNTRY=Canada;GOLD=9;SILVER=7;BRONZE=11;TOTAL=27;},\r\n{ROW_ON=0;}\r\n};",
                DataPoolSet + "MEDAILLES[0-9]={\r\n{LIGNE_ON=1;RANG=1;DRAPEAU_TRICODE=CAN;OR=9;ARGENT=7;BRONZE=11;TOTAL=27;},\r\n{LIGNE_ON=0;}\r\n};",
            }, engine.Commands.Skip(1));
            // In the log the command's CRLF appears as one space, and reply number 3 marks the
            // third command on the connection: switch 1, English 2, French 3.
            Assert.Contains("{LIGNE_ON=0;} }; Response: 3 OK", form.txtLogs.Text);
            // (?s) lets .* cross lines, so this checks that the French message is logged before
            // the English one.
            Assert.Matches("(?s)French data pool active.*English data pool active", form.txtLogs.Text);
        }

        [Fact]
        public async Task AutoMode_StartsTheAnimationAndSendsOnlyWhatChanged()
        {
            using var engine = new TestEngine();
            using var form = await ConnectedForm(engine, "1|CAN|Canada|9|7|11|27");
            // The interval is given in seconds and the timer takes milliseconds: 5 becomes 5000.
            form.numInterval.Value = 5;

            await form.StartAutoMode();
            Assert.True(form.timerAuto.Enabled);
            Assert.Equal(5000, form.timerAuto.Interval);
            // On an unchanged feed, the first tick sends the pool and the second sends nothing.
            await form.AutoModeTick();
            await form.AutoModeTick();
            // A file with a greater name in the same delivery is the one read, so the next tick
            // sees gold 10 and sends again.
            Feed.Write(form.txtFeedDirectory.Text, "D1", "OG2024_DT_MEDALS_2.xml", Feed.Medals("1|CAN|Canada|10|7|11|28"));
            await form.AutoModeTick();
            form.StopAutoMode();

            Assert.False(form.timerAuto.Enabled);
            // Expected: START, one pool with gold 9, then one with gold 10.
            var sent = engine.Commands.Skip(1).ToArray();
            Assert.Equal("MAIN_SCENE*STAGE*DIRECTOR*Default START", sent[0]);
            Assert.Equal(3, sent.Length);
            Assert.Contains("GOLD=9;", sent[1]);
            Assert.Contains("GOLD=10;", sent[2]);
        }

        [Fact]
        public async Task ContinueAndStopGraphic_SendTheirEngineCommands()
        {
            using var engine = new TestEngine();
            using var form = await ConnectedForm(engine);

            await form.ContinueGraphic();
            await form.StopGraphic();

            // StopGraphic resets the board through the data pool rather than a director command.
            Assert.Equal(new[] { "MAIN_SCENE*STAGE*DIRECTOR*Default CONTINUE", DataPoolSet + "BoardSelect=RESET;" }, engine.Commands.Skip(1));
            // CONTINUE is the second command on the connection, so its reply number is 2.
            Assert.Contains("Command: MAIN_SCENE*STAGE*DIRECTOR*Default CONTINUE Response: 2 OK", form.txtLogs.Text);
        }
    }
}
