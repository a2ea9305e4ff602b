/*
 * Reads medal standings and event results from broadcast feed files into two grids, then sends
 * what the grids hold to two outputs: text data pools go to the engine through GraphicsService,
 * and JSON items, rundowns and a medal board go to the HTML playout server through
 * HTMLGraphicsService. The grids are the only source for every send, so a graphic must be loaded
 * before it is sent, built or updated. Auto mode is a timer loop that rereads the standings and
 * resends the data pool only when its text has changed. Every button action runs inside one of the
 * two Run wrappers, and all of them write to the one log box.
 */
using Olympics_Medal_Standings.Services;

namespace Olympics_Medal_Standings
{
    /// <summary>
    /// The operator's window: reads the feed into the grids and puts it on air through the engine
    /// and the HTML playout server.
    /// Every job logs its outcome, and an error is logged rather than stopping the window.
    /// </summary>
    public partial class frmMain : Form
    {
        /// <summary>
        /// One instance of each service is kept for the window's lifetime, and this one's Connected
        /// flag is what the status label reports.
        /// </summary>
        private readonly GraphicsService graphicsService = new GraphicsService();
        private readonly FeederService feederService = new FeederService();
        private readonly HTMLGraphicsService htmlGraphicsService = new HTMLGraphicsService();
        /// <summary>
        /// This needs the subtitle text box, so it is created in the constructor once
        /// InitializeComponent has made the controls.
        /// </summary>
        private readonly DayUpdater dayUpdater;
        /// <summary>
        /// Only LoadScene sets this, from the engine call's result, and only the status label reads
        /// it.
        /// </summary>
        private bool sceneLoaded;
        /// <summary>
        /// This starts false, so the English data pool is used until ToggleLanguage flips it.
        /// </summary>
        private bool isFrench;
        /// <summary>
        /// Holds the text of the last data pool sent and is null before the first send. Auto mode
        /// ticks compare against it to skip an unchanged pool, and ForceSend also refreshes it.
        /// </summary>
        private string lastDataPool;

        public frmMain()
        {
            InitializeComponent();
            dayUpdater = new DayUpdater(txtSubTitle);
            // Both combo boxes start on their first item so that their Text, which LoadGraphic and
            // the send methods branch on, is not empty at start.
            cboGraphic.SelectedIndex = 0;
            cboShowResults.SelectedIndex = 0;
            // Shows and logs the starting connection and scene state before any action has run.
            ShowServerInfo();
        }

        internal void Log(string line)
        {
            // Each entry is prefixed with the local time. CRLF pairs become spaces and NUL
            // characters are dropped, so a message with CRLF breaks is logged as one line.
            txtLogs.AppendText($"{DateTime.Now:HH:mm:ss} {line.Replace("\r\n", " ").Replace("\0", "")}{Environment.NewLine}");
        }

        /// <summary>
        /// Wrapper for synchronous actions. A thrown exception ends the job at that step, the later
        /// steps are skipped, and only the exception's Message is logged.
        /// </summary>
        private void Run(Action job)
        {
            try
            {
                job();
            }
            catch (Exception e)
            {
                Log($"Error: {e.Message}");
            }
        }

        /// <summary>
        /// Async twin of Run. Because the job is awaited inside the try, exceptions thrown after
        /// its first await are caught and logged too, and the returned task then completes
        /// normally.
        /// </summary>
        private async Task Run(Func<Task> job)
        {
            try
            {
                await job();
            }
            catch (Exception e)
            {
                Log($"Error: {e.Message}");
            }
        }

        private void ShowServerInfo()
        {
            // For example, after a successful connect but before any scene load, the label reads
            // the Connected and SceneNotLoaded resource texts joined by a comma and a space.
            lblServerStatus.Text = $"{(graphicsService.Connected ? Resources.Connected : Resources.NotConnected)}, {(sceneLoaded ? Resources.SceneLoaded : Resources.SceneNotLoaded)}";
            Log(lblServerStatus.Text);
        }

        internal Task ConnectToEngine() => Run(async () =>
        {
            var connected = await graphicsService.Connect(txtHost.Text, (int)numPort.Value);
            // The status is refreshed whether or not the connect succeeded. The engine is put on
            // air, and its reply logged, only when it did.
            ShowServerInfo();
            if (connected)
            {
                Log(await graphicsService.PutEngineOnAir());
            }
        });

        internal Task LoadScene() => Run(async () =>
        {
            // A false result clears the flag. If the call throws, Run logs it, the flag keeps its
            // old value and the status is not refreshed.
            sceneLoaded = await graphicsService.LoadScene(txtScene.Text);
            ShowServerInfo();
        });

        internal void LoadResults() => Run(FillMedalsGrid);

        private void FillMedalsGrid()
        {
            // The read happens before the grid is cleared, so if it throws, the previous standings
            // stay visible.
            var countryMedals = feederService.GetCountryMedalsFromBroadcastDataFeed(txtFeedDirectory.Text, txtMedalFile.Text, (int)numNumberOfResults.Value);
            gridMedalStandings.Rows.Clear();
            foreach (var medal in countryMedals)
            {
                // The values are added in this order (rank, code, country, gold, silver, bronze,
                // total), which must match the grid's column order.
                gridMedalStandings.Rows.Add(medal.Rank, medal.CountryCode, medal.Country, medal.Gold, medal.Silver, medal.Bronze, medal.Total);
            }
            Log($"Loaded {countryMedals.Count} countries");
        }

        /// <summary>
        /// The lambda returns a Task, so the async Run overload is used and send errors are caught.
        /// Passing false sends the pool even when it is unchanged.
        /// </summary>
        internal Task ForceSend() => Run(() => SendDataPool(false));

        private async Task SendDataPool(bool onlyWhenChanged)
        {
            var resultCount = (int)numNumberOfResults.Value;
            // The pool text is built from the medal grid as it is now, in the language chosen by
            // isFrench and limited to the selected result count.
            var dataPool = isFrench ? graphicsService.GetDorroNiaDataPool(gridMedalStandings, resultCount) : graphicsService.GetJALRINEXDataPool(gridMedalStandings, resultCount);
            // Example: ForceSend sends pool A and stores it. A later tick that rebuilds the same A
            // returns here without sending, while a tick that yields B sends B.
            if (onlyWhenChanged && dataPool == lastDataPool)
            {
                return;
            }
            lastDataPool = dataPool;
            Log(await graphicsService.SendDataPool(dataPool));
        }

        internal void ToggleLanguage()
        {
            // Only the flag changes here; nothing goes on air until the next ForceSend or
            // auto-mode send.
            isFrench = !isFrench;
            Log(isFrench ? "French data pool active" : "English data pool active");
        }

        internal Task StartAutoMode() => Run(async () =>
        {
            // The animation is started before the timer, so if it throws, this call never starts
            // the timer.
            Log(await graphicsService.StartAnimation());
            // The interval is in seconds on screen and in milliseconds on the timer, so 30 becomes
            // 30000. A value of 0 makes the WinForms setter throw, which Run logs.
            timerAuto.Interval = (int)numInterval.Value * 1000;
            timerAuto.Start();
            Log("Auto mode started");
        });

        internal void StopAutoMode()
        {
            // Only the timer stops; ResetGraphics is not called here.
            timerAuto.Stop();
            Log("Auto mode stopped");
        }

        internal Task AutoModeTick() => Run(async () =>
        {
            // Each tick rereads the standings from the feed, then sends only if the rebuilt pool
            // differs from the last one sent. A feed read error ends the tick before any send.
            FillMedalsGrid();
            await SendDataPool(true);
        });

        internal Task ContinueGraphic() => Run(async () => Log(await graphicsService.Continue()));

        internal Task StopGraphic() => Run(async () =>
        {
            await graphicsService.ResetGraphics();
            Log("Graphics reset");
        });

        internal void LoadGraphic() => Run(() =>
        {
            // Medal Standings only refills the medal grid. The results grid and the discipline and
            // event boxes keep what the last results graphic put there.
            if (cboGraphic.Text == "Medal Standings")
            {
                FillMedalsGrid();
                return;
            }
            var directory = txtFeedDirectory.Text;
            var resultFile = txtResultFile.Text;
            var numberOfResults = (int)numNumberOfResults.Value;
            // These start empty because the default branch's feed call has no sub-event output, so
            // for that layout txtEvent ends up cleared.
            var disciplineName = string.Empty;
            var subEventName = string.Empty;
            string[] columns;
            object[][] rows;
            // Each branch pairs its column headers with a row projection in the same order. Any
            // other selection falls to the last layout, whose Medal column shows each record's
            // Result.
            switch (cboGraphic.Text)
            {
                case "Individual Results":
                    columns = new[] { "Rank", "Code", "First Name", "Last Name", "Result" };
                    rows = feederService.GetIndividualResultsFromBroadcastDataFeed(directory, resultFile, numberOfResults, out disciplineName, out subEventName)
                        .Select(r => new object[] { r.Rank, r.CountryCode, r.FirstName, r.LastName, r.Result }).ToArray();
                    break;
                case "Team Name Results":
                    columns = new[] { "Rank", "Code", "Team", "Result" };
                    rows = feederService.GetTeamNameResultsFromBroadcastDataFeed(directory, resultFile, numberOfResults, out disciplineName, out subEventName)
                        .Select(r => new object[] { r.Rank, r.CountryCode, r.TeamName, r.Result }).ToArray();
                    break;
                case "Team Results":
                    columns = new[] { "Code 1", "Result 1", "Code 2", "Result 2" };
                    rows = feederService.GetTeamResultsFromBroadcastDataFeed(directory, resultFile, numberOfResults, out disciplineName, out subEventName)
                        .Select(r => new object[] { r.CountryCode1, r.Result1, r.CountryCode2, r.Result2 }).ToArray();
                    break;
                default:
                    columns = new[] { "Rank", "Medal", "Code", "First Name", "Last Name", "Event" };
                    rows = feederService.GetMedalWinnersFromBroadcastDataFeed(directory, resultFile, numberOfResults, out disciplineName)
                        .Select(r => new object[] { r.Rank, r.Result, r.CountryCode, r.FirstName, r.LastName, r.EventName }).ToArray();
                    break;
            }
            // This runs after the feed read, so a failed read leaves the old table in place.
            // Clearing a DataGridView's columns also drops its rows, so no old rows remain.
            gridResults.Columns.Clear();
            foreach (var column in columns)
            {
                // The column name is the header without spaces, so "First Name" is named FirstName
                // while its header keeps the space.
                gridResults.Columns.Add(column.Replace(" ", ""), column);
            }
            foreach (var row in rows)
            {
                gridResults.Rows.Add(row);
            }
            // The discipline and event go into text boxes because the send, build and update
            // methods read them from there, not from the feed.
            txtDiscipline.Text = disciplineName;
            txtEvent.Text = subEventName;
            Log($"Loaded {rows.Length} rows of {cboGraphic.Text}");
        });

        internal Task SendGraphic() => Run(async () =>
        {
            var resultCount = (int)numNumberOfResults.Value;
            // The JSON is built from whatever grid content is loaded now, so LoadGraphic must have
            // run for the selected graphic first, since gridResults keeps the columns of the last
            // load. Team Results takes no show-results choice, and the last layout takes no result
            // count.
            var json = cboGraphic.Text switch
            {
                "Medal Standings" => htmlGraphicsService.SendMedalStandingsJson(gridMedalStandings, resultCount, txtSubTitle.Text, txtTransition.Text, chkLoop.Checked),
                "Individual Results" => htmlGraphicsService.SendIndividualResultsJson(gridResults, resultCount, txtDiscipline.Text, txtEvent.Text, txtTransition.Text, chkLoop.Checked, cboShowResults.Text),
                "Team Name Results" => htmlGraphicsService.SendTeamNameResultsJson(gridResults, resultCount, txtDiscipline.Text, txtEvent.Text, txtTransition.Text, chkLoop.Checked, cboShowResults.Text),
                "Team Results" => htmlGraphicsService.SendTeamResultsJson(gridResults, resultCount, txtDiscipline.Text, txtEvent.Text, txtTransition.Text, chkLoop.Checked),
                _ => htmlGraphicsService.SendWinnerResultsJson(gridResults, txtDiscipline.Text, txtTransition.Text, chkLoop.Checked),
            };
            // The JSON is sent as a single item straight to playout rather than into a rundown.
            await htmlGraphicsService.SendJsonDirectPlayout(json);
            Log($"Sent {cboGraphic.Text} to the playout server");
        });

        internal Task BuildGraphic() => Run(async () =>
        {
            var resultCount = (int)numNumberOfResults.Value;
            // Uses the same builders as SendGraphic plus the play-all flag, and the result goes
            // through the rundown build call instead of direct playout.
            var json = cboGraphic.Text switch
            {
                "Medal Standings" => htmlGraphicsService.BuildMedalStandingsJson(gridMedalStandings, resultCount, txtSubTitle.Text, txtTransition.Text, chkLoop.Checked, chkPlayAll.Checked),
                "Individual Results" => htmlGraphicsService.BuildIndividualResultsJson(gridResults, resultCount, txtDiscipline.Text, txtEvent.Text, txtTransition.Text, chkLoop.Checked, cboShowResults.Text, chkPlayAll.Checked),
                "Team Name Results" => htmlGraphicsService.BuildTeamNameResultsJson(gridResults, resultCount, txtDiscipline.Text, txtEvent.Text, txtTransition.Text, chkLoop.Checked, cboShowResults.Text, chkPlayAll.Checked),
                "Team Results" => htmlGraphicsService.BuildTeamResultsJson(gridResults, resultCount, txtDiscipline.Text, txtEvent.Text, txtTransition.Text, chkLoop.Checked, chkPlayAll.Checked),
                _ => htmlGraphicsService.BuildWinnerResultsJson(gridResults, txtDiscipline.Text, txtTransition.Text, chkLoop.Checked, chkPlayAll.Checked),
            };
            await htmlGraphicsService.SendJsonBuildRundown(json);
            Log($"Built a rundown of {cboGraphic.Text}");
        });

        internal Task UpdateGraphic() => Run(async () =>
        {
            var resultCount = (int)numNumberOfResults.Value;
            // The current rundown is fetched before building so the update builder can work from
            // it. An empty result from the builder means nothing is sent.
            var rundown = await htmlGraphicsService.GetJsonRundown();
            var json = cboGraphic.Text switch
            {
                "Medal Standings" => htmlGraphicsService.UpdateMedalStandingsJson(gridMedalStandings, resultCount, txtSubTitle.Text, txtTransition.Text, chkLoop.Checked, chkPlayAll.Checked, rundown),
                "Individual Results" => htmlGraphicsService.UpdateIndividualResultsJson(gridResults, resultCount, txtDiscipline.Text, txtEvent.Text, txtTransition.Text, chkLoop.Checked, cboShowResults.Text, chkPlayAll.Checked, rundown),
                "Team Name Results" => htmlGraphicsService.UpdateTeamNameResultsJson(gridResults, resultCount, txtDiscipline.Text, txtEvent.Text, txtTransition.Text, chkLoop.Checked, cboShowResults.Text, chkPlayAll.Checked, rundown),
                "Team Results" => htmlGraphicsService.UpdateTeamResultsJson(gridResults, resultCount, txtDiscipline.Text, txtEvent.Text, txtTransition.Text, chkLoop.Checked, chkPlayAll.Checked, rundown),
                _ => htmlGraphicsService.UpdateWinnerResultsJson(gridResults, txtDiscipline.Text, txtTransition.Text, chkLoop.Checked, chkPlayAll.Checked, rundown),
            };
            if (json == string.Empty)
            {
                Log($"Update {cboGraphic.Text}: no rundown on the playout server, nothing to send");
                return;
            }
            // The combined JSON is posted through the same call BuildGraphic uses.
            await htmlGraphicsService.SendJsonBuildRundown(json);
            Log($"Added {cboGraphic.Text} to the rundown");
        });

        internal Task SendBoard() => Run(async () =>
        {
            // This is always built from the medal grid and subtitle, whatever cboGraphic shows,
            // and sent through the alternate direct playout call. Transition and loop settings are
            // not used.
            await htmlGraphicsService.SendJsonDirectPlayoutAlt(htmlGraphicsService.SendMedalBoardJson(gridMedalStandings, (int)numNumberOfResults.Value, txtSubTitle.Text));
            Log("Sent the medal board");
        });

        /// <summary>
        /// Play, stop and the two focus actions share Playout, which logs its fixed outcome text
        /// only when the call finishes without throwing.
        /// </summary>
        internal Task PlayItem() => Playout(htmlGraphicsService.PlayItem, "Play sent to the playout server");

        internal Task StopItem() => Playout(htmlGraphicsService.StopItem, "Stop sent to the playout server");

        internal Task FocusFirst() => Playout(htmlGraphicsService.FocusFirst, "Focus on the first item");

        internal Task FocusNext() => Playout(htmlGraphicsService.FocusNext, "Focus on the next item");

        private Task Playout(Func<Task> call, string outcome) => Run(async () =>
        {
            await call();
            Log(outcome);
        });

        /// <summary>
        /// Event handlers must return void, so each handler is async void and awaits a Run-wrapped
        /// task; errors inside the job are logged instead of escaping the handler.
        /// </summary>
        private async void btnConnectToEngine_Click(object sender, EventArgs e) => await ConnectToEngine();

        private async void btnLoadScene_Click(object sender, EventArgs e) => await LoadScene();

        private void btnLoadResults_Click(object sender, EventArgs e) => LoadResults();

        private async void btnForceSend_Click(object sender, EventArgs e) => await ForceSend();

        private void btnToggleLanguage_Click(object sender, EventArgs e) => ToggleLanguage();

        private async void btnContinue_Click(object sender, EventArgs e) => await ContinueGraphic();

        private async void btnStopGraphic_Click(object sender, EventArgs e) => await StopGraphic();

        private async void btnStart_Click(object sender, EventArgs e) => await StartAutoMode();

        private void btnStop_Click(object sender, EventArgs e) => StopAutoMode();

        private void btnLoad_Click(object sender, EventArgs e) => LoadGraphic();

        private async void btnSend_Click(object sender, EventArgs e) => await SendGraphic();

        private async void btnBuild_Click(object sender, EventArgs e) => await BuildGraphic();

        private async void btnUpdate_Click(object sender, EventArgs e) => await UpdateGraphic();

        private async void btnBoard_Click(object sender, EventArgs e) => await SendBoard();

        private async void btnPlay_Click(object sender, EventArgs e) => await PlayItem();

        private async void btnStopItem_Click(object sender, EventArgs e) => await StopItem();

        private async void btnFirst_Click(object sender, EventArgs e) => await FocusFirst();

        private async void btnNext_Click(object sender, EventArgs e) => await FocusNext();

        /// <summary>
        /// The WinForms timer fires on the UI thread at each timerAuto interval while auto mode
        /// runs.
        /// </summary>
        private async void timerAuto_Tick(object sender, EventArgs e) => await AutoModeTick();
    }
}
