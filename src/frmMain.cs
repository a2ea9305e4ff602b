using Olympics_Medal_Standings.Services;

namespace Olympics_Medal_Standings
{
    /// <summary>
    /// The operator's window: reads the feed into the grids and puts it on air through the engine.
    /// Every job logs its outcome, and an error is logged rather than stopping the window.
    /// </summary>
    public partial class frmMain : Form
    {
        private readonly GraphicsService graphicsService = new GraphicsService();
        private readonly FeederService feederService = new FeederService();
        private readonly DayUpdater dayUpdater;
        private bool sceneLoaded;
        private bool isFrench;
        private string lastDataPool;

        public frmMain()
        {
            InitializeComponent();
            dayUpdater = new DayUpdater(txtSubTitle);
            ShowServerInfo();
        }

        internal void Log(string line)
        {
            txtLogs.AppendText($"{DateTime.Now:HH:mm:ss} {line.Replace("\r\n", " ").Replace("\0", "")}{Environment.NewLine}");
        }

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
            lblServerStatus.Text = $"{(graphicsService.Connected ? Resources.Connected : Resources.NotConnected)}, {(sceneLoaded ? Resources.SceneLoaded : Resources.SceneNotLoaded)}";
            Log(lblServerStatus.Text);
        }

        internal Task ConnectToEngine() => Run(async () =>
        {
            var connected = await graphicsService.Connect(txtHost.Text, (int)numPort.Value);
            ShowServerInfo();
            if (connected)
            {
                Log(await graphicsService.PutEngineOnAir());
            }
        });

        internal Task LoadScene() => Run(async () =>
        {
            sceneLoaded = await graphicsService.LoadScene(txtScene.Text);
            ShowServerInfo();
        });

        internal void LoadResults() => Run(FillMedalsGrid);

        private void FillMedalsGrid()
        {
            var countryMedals = feederService.GetCountryMedalsFromBroadcastDataFeed(txtFeedDirectory.Text, txtMedalFile.Text, (int)numNumberOfResults.Value);
            gridMedalStandings.Rows.Clear();
            foreach (var medal in countryMedals)
            {
                gridMedalStandings.Rows.Add(medal.Rank, medal.CountryCode, medal.Country, medal.Gold, medal.Silver, medal.Bronze, medal.Total);
            }
            Log($"Loaded {countryMedals.Count} countries");
        }

        internal Task ForceSend() => Run(() => SendDataPool(false));

        private async Task SendDataPool(bool onlyWhenChanged)
        {
            var resultCount = (int)numNumberOfResults.Value;
            var dataPool = isFrench ? graphicsService.GetDorroNiaDataPool(gridMedalStandings, resultCount) : graphicsService.GetJALRINEXDataPool(gridMedalStandings, resultCount);
            if (onlyWhenChanged && dataPool == lastDataPool)
            {
                return;
            }
            lastDataPool = dataPool;
            Log(await graphicsService.SendDataPool(dataPool));
        }

        internal void ToggleLanguage()
        {
            isFrench = !isFrench;
            Log(isFrench ? "French data pool active" : "English data pool active");
        }

        internal Task StartAutoMode() => Run(async () =>
        {
            Log(await graphicsService.StartAnimation());
            timerAuto.Interval = (int)numInterval.Value * 1000;
            timerAuto.Start();
            Log("Auto mode started");
        });

        internal void StopAutoMode()
        {
            timerAuto.Stop();
            Log("Auto mode stopped");
        }

        internal Task AutoModeTick() => Run(async () =>
        {
            FillMedalsGrid();
            await SendDataPool(true);
        });

        internal Task ContinueGraphic() => Run(async () => Log(await graphicsService.Continue()));

        internal Task StopGraphic() => Run(async () =>
        {
            await graphicsService.ResetGraphics();
            Log("Graphics reset");
        });

        private async void btnConnectToEngine_Click(object sender, EventArgs e) => await ConnectToEngine();

        private async void btnLoadScene_Click(object sender, EventArgs e) => await LoadScene();

        private void btnLoadResults_Click(object sender, EventArgs e) => LoadResults();

        private async void btnForceSend_Click(object sender, EventArgs e) => await ForceSend();

        private void btnToggleLanguage_Click(object sender, EventArgs e) => ToggleLanguage();

        private async void btnContinue_Click(object sender, EventArgs e) => await ContinueGraphic();

        private async void btnStopGraphic_Click(object sender, EventArgs e) => await StopGraphic();

        private async void btnStart_Click(object sender, EventArgs e) => await StartAutoMode();

        private void btnStop_Click(object sender, EventArgs e) => StopAutoMode();

        private async void timerAuto_Tick(object sender, EventArgs e) => await AutoModeTick();
    }
}
