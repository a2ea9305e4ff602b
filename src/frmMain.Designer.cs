namespace Olympics_Medal_Standings
{
    partial class frmMain
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabDetails = new System.Windows.Forms.TabControl();
            this.tabControl = new System.Windows.Forms.TabPage();
            this.tabSettings = new System.Windows.Forms.TabPage();
            this.tabLogs = new System.Windows.Forms.TabPage();
            this.grpSettings = new System.Windows.Forms.GroupBox();
            this.lblFeedDirectory = new System.Windows.Forms.Label();
            this.txtFeedDirectory = new System.Windows.Forms.TextBox();
            this.lblMedalFile = new System.Windows.Forms.Label();
            this.txtMedalFile = new System.Windows.Forms.TextBox();
            this.lblNumberOfResults = new System.Windows.Forms.Label();
            this.numNumberOfResults = new System.Windows.Forms.NumericUpDown();
            this.lblHost = new System.Windows.Forms.Label();
            this.txtHost = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.numPort = new System.Windows.Forms.NumericUpDown();
            this.lblScene = new System.Windows.Forms.Label();
            this.txtScene = new System.Windows.Forms.TextBox();
            this.btnConnectToEngine = new System.Windows.Forms.Button();
            this.btnLoadScene = new System.Windows.Forms.Button();
            this.lblServerInfo = new System.Windows.Forms.Label();
            this.lblServerStatus = new System.Windows.Forms.Label();
            this.lblSubTitle = new System.Windows.Forms.Label();
            this.txtSubTitle = new System.Windows.Forms.TextBox();
            this.lblMedalsGrid = new System.Windows.Forms.Label();
            this.gridMedalStandings = new System.Windows.Forms.DataGridView();
            this.colRank = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCountryCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCountry = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGold = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSilver = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBronze = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnLoadResults = new System.Windows.Forms.Button();
            this.btnForceSend = new System.Windows.Forms.Button();
            this.btnToggleLanguage = new System.Windows.Forms.Button();
            this.btnContinue = new System.Windows.Forms.Button();
            this.btnStopGraphic = new System.Windows.Forms.Button();
            this.grpAutoMode = new System.Windows.Forms.GroupBox();
            this.lblInterval = new System.Windows.Forms.Label();
            this.numInterval = new System.Windows.Forms.NumericUpDown();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.lblResultFile = new System.Windows.Forms.Label();
            this.txtResultFile = new System.Windows.Forms.TextBox();
            this.grpHtmlGraphics = new System.Windows.Forms.GroupBox();
            this.lblGraphic = new System.Windows.Forms.Label();
            this.cboGraphic = new System.Windows.Forms.ComboBox();
            this.lblDiscipline = new System.Windows.Forms.Label();
            this.txtDiscipline = new System.Windows.Forms.TextBox();
            this.lblEvent = new System.Windows.Forms.Label();
            this.txtEvent = new System.Windows.Forms.TextBox();
            this.lblTransition = new System.Windows.Forms.Label();
            this.txtTransition = new System.Windows.Forms.TextBox();
            this.chkLoop = new System.Windows.Forms.CheckBox();
            this.chkPlayAll = new System.Windows.Forms.CheckBox();
            this.cboShowResults = new System.Windows.Forms.ComboBox();
            this.gridResults = new System.Windows.Forms.DataGridView();
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnBuild = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnBoard = new System.Windows.Forms.Button();
            this.btnPlay = new System.Windows.Forms.Button();
            this.btnStopItem = new System.Windows.Forms.Button();
            this.btnFirst = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.txtLogs = new System.Windows.Forms.TextBox();
            this.timerAuto = new System.Windows.Forms.Timer(this.components);
            this.tabDetails.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabSettings.SuspendLayout();
            this.tabLogs.SuspendLayout();
            this.grpSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numNumberOfResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMedalStandings)).BeginInit();
            this.grpAutoMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInterval)).BeginInit();
            this.grpHtmlGraphics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridResults)).BeginInit();
            this.SuspendLayout();
            // 
            // tabDetails
            // 
            this.tabDetails.Controls.Add(this.tabControl);
            this.tabDetails.Controls.Add(this.tabSettings);
            this.tabDetails.Controls.Add(this.tabLogs);
            this.tabDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabDetails.Location = new System.Drawing.Point(0, 0);
            this.tabDetails.Name = "tabDetails";
            this.tabDetails.SelectedIndex = 0;
            this.tabDetails.Size = new System.Drawing.Size(984, 661);
            this.tabDetails.TabIndex = 0;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.lblSubTitle);
            this.tabControl.Controls.Add(this.txtSubTitle);
            this.tabControl.Controls.Add(this.lblMedalsGrid);
            this.tabControl.Controls.Add(this.gridMedalStandings);
            this.tabControl.Controls.Add(this.btnLoadResults);
            this.tabControl.Controls.Add(this.btnForceSend);
            this.tabControl.Controls.Add(this.btnToggleLanguage);
            this.tabControl.Controls.Add(this.btnContinue);
            this.tabControl.Controls.Add(this.btnStopGraphic);
            this.tabControl.Controls.Add(this.grpAutoMode);
            this.tabControl.Controls.Add(this.grpHtmlGraphics);
            this.tabControl.Location = new System.Drawing.Point(4, 24);
            this.tabControl.Name = "tabControl";
            this.tabControl.Padding = new System.Windows.Forms.Padding(3);
            this.tabControl.Size = new System.Drawing.Size(976, 633);
            this.tabControl.TabIndex = 0;
            this.tabControl.Text = Resources.tabDetails_tabControl;
            // 
            // tabSettings
            // 
            this.tabSettings.Controls.Add(this.grpSettings);
            this.tabSettings.Location = new System.Drawing.Point(4, 24);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabSettings.Size = new System.Drawing.Size(976, 633);
            this.tabSettings.TabIndex = 1;
            this.tabSettings.Text = Resources.tabDetails_tabSettings;
            // 
            // tabLogs
            // 
            this.tabLogs.Controls.Add(this.txtLogs);
            this.tabLogs.Location = new System.Drawing.Point(4, 24);
            this.tabLogs.Name = "tabLogs";
            this.tabLogs.Padding = new System.Windows.Forms.Padding(3);
            this.tabLogs.Size = new System.Drawing.Size(976, 633);
            this.tabLogs.TabIndex = 2;
            this.tabLogs.Text = Resources.tabDetails_tabLogs;
            // 
            // grpSettings
            // 
            this.grpSettings.Controls.Add(this.lblFeedDirectory);
            this.grpSettings.Controls.Add(this.txtFeedDirectory);
            this.grpSettings.Controls.Add(this.lblMedalFile);
            this.grpSettings.Controls.Add(this.txtMedalFile);
            this.grpSettings.Controls.Add(this.lblNumberOfResults);
            this.grpSettings.Controls.Add(this.numNumberOfResults);
            this.grpSettings.Controls.Add(this.lblHost);
            this.grpSettings.Controls.Add(this.txtHost);
            this.grpSettings.Controls.Add(this.lblPort);
            this.grpSettings.Controls.Add(this.numPort);
            this.grpSettings.Controls.Add(this.lblScene);
            this.grpSettings.Controls.Add(this.txtScene);
            this.grpSettings.Controls.Add(this.btnConnectToEngine);
            this.grpSettings.Controls.Add(this.btnLoadScene);
            this.grpSettings.Controls.Add(this.lblServerInfo);
            this.grpSettings.Controls.Add(this.lblServerStatus);
            this.grpSettings.Controls.Add(this.lblResultFile);
            this.grpSettings.Controls.Add(this.txtResultFile);
            this.grpSettings.Location = new System.Drawing.Point(12, 12);
            this.grpSettings.Name = "grpSettings";
            this.grpSettings.Size = new System.Drawing.Size(600, 330);
            this.grpSettings.TabIndex = 0;
            this.grpSettings.TabStop = false;
            this.grpSettings.Text = Resources.grpSettings;
            // 
            // lblFeedDirectory
            // 
            this.lblFeedDirectory.AutoSize = true;
            this.lblFeedDirectory.Location = new System.Drawing.Point(15, 33);
            this.lblFeedDirectory.Name = "lblFeedDirectory";
            this.lblFeedDirectory.Text = Resources.lblFeedDirectory;
            // 
            // txtFeedDirectory
            // 
            this.txtFeedDirectory.Location = new System.Drawing.Point(180, 30);
            this.txtFeedDirectory.Name = "txtFeedDirectory";
            this.txtFeedDirectory.Size = new System.Drawing.Size(400, 23);
            this.txtFeedDirectory.TabIndex = 1;
            // 
            // lblMedalFile
            // 
            this.lblMedalFile.AutoSize = true;
            this.lblMedalFile.Location = new System.Drawing.Point(15, 63);
            this.lblMedalFile.Name = "lblMedalFile";
            this.lblMedalFile.Text = Resources.lblMedalFile;
            // 
            // txtMedalFile
            // 
            this.txtMedalFile.Location = new System.Drawing.Point(180, 60);
            this.txtMedalFile.Name = "txtMedalFile";
            this.txtMedalFile.Size = new System.Drawing.Size(400, 23);
            this.txtMedalFile.TabIndex = 2;
            this.txtMedalFile.Text = "*DT_MEDALS*.xml";
            // 
            // lblNumberOfResults
            // 
            this.lblNumberOfResults.AutoSize = true;
            this.lblNumberOfResults.Location = new System.Drawing.Point(15, 93);
            this.lblNumberOfResults.Name = "lblNumberOfResults";
            this.lblNumberOfResults.Text = Resources.lblNumberOfResults;
            // 
            // numNumberOfResults
            // 
            this.numNumberOfResults.Location = new System.Drawing.Point(180, 90);
            this.numNumberOfResults.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numNumberOfResults.Name = "numNumberOfResults";
            this.numNumberOfResults.Size = new System.Drawing.Size(80, 23);
            this.numNumberOfResults.TabIndex = 3;
            this.numNumberOfResults.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // lblHost
            // 
            this.lblHost.AutoSize = true;
            this.lblHost.Location = new System.Drawing.Point(15, 123);
            this.lblHost.Name = "lblHost";
            this.lblHost.Text = Resources.lblHost;
            // 
            // txtHost
            // 
            this.txtHost.Location = new System.Drawing.Point(180, 120);
            this.txtHost.Name = "txtHost";
            this.txtHost.Size = new System.Drawing.Size(200, 23);
            this.txtHost.TabIndex = 4;
            this.txtHost.Text = "127.0.0.1";
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(15, 153);
            this.lblPort.Name = "lblPort";
            this.lblPort.Text = Resources.lblPort;
            // 
            // numPort
            // 
            this.numPort.Location = new System.Drawing.Point(180, 150);
            this.numPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numPort.Name = "numPort";
            this.numPort.Size = new System.Drawing.Size(80, 23);
            this.numPort.TabIndex = 5;
            this.numPort.Value = new decimal(new int[] { 6100, 0, 0, 0 });
            // 
            // lblScene
            // 
            this.lblScene.AutoSize = true;
            this.lblScene.Location = new System.Drawing.Point(15, 183);
            this.lblScene.Name = "lblScene";
            this.lblScene.Text = Resources.lblScene;
            // 
            // txtScene
            // 
            this.txtScene.Location = new System.Drawing.Point(180, 180);
            this.txtScene.Name = "txtScene";
            this.txtScene.Size = new System.Drawing.Size(400, 23);
            this.txtScene.TabIndex = 6;
            // 
            // btnConnectToEngine
            // 
            this.btnConnectToEngine.Location = new System.Drawing.Point(180, 215);
            this.btnConnectToEngine.Name = "btnConnectToEngine";
            this.btnConnectToEngine.Size = new System.Drawing.Size(140, 28);
            this.btnConnectToEngine.TabIndex = 7;
            this.btnConnectToEngine.Text = Resources.btnConnectToEngine;
            this.btnConnectToEngine.Click += new System.EventHandler(this.btnConnectToEngine_Click);
            // 
            // btnLoadScene
            // 
            this.btnLoadScene.Location = new System.Drawing.Point(330, 215);
            this.btnLoadScene.Name = "btnLoadScene";
            this.btnLoadScene.Size = new System.Drawing.Size(140, 28);
            this.btnLoadScene.TabIndex = 8;
            this.btnLoadScene.Text = Resources.btnLoadScene;
            this.btnLoadScene.Click += new System.EventHandler(this.btnLoadScene_Click);
            // 
            // lblServerInfo
            // 
            this.lblServerInfo.AutoSize = true;
            this.lblServerInfo.Location = new System.Drawing.Point(15, 258);
            this.lblServerInfo.Name = "lblServerInfo";
            this.lblServerInfo.Text = Resources.lblServerInfo;
            // 
            // lblServerStatus
            // 
            this.lblServerStatus.AutoSize = true;
            this.lblServerStatus.Location = new System.Drawing.Point(180, 258);
            this.lblServerStatus.Name = "lblServerStatus";
            // 
            // lblResultFile
            // 
            this.lblResultFile.AutoSize = true;
            this.lblResultFile.Location = new System.Drawing.Point(15, 293);
            this.lblResultFile.Name = "lblResultFile";
            this.lblResultFile.Text = "Results XML:";
            // 
            // txtResultFile
            // 
            this.txtResultFile.Location = new System.Drawing.Point(180, 290);
            this.txtResultFile.Name = "txtResultFile";
            this.txtResultFile.Size = new System.Drawing.Size(400, 23);
            this.txtResultFile.TabIndex = 9;
            this.txtResultFile.Text = "*DT_RESULT*.xml";
            // 
            // lblSubTitle
            // 
            this.lblSubTitle.AutoSize = true;
            this.lblSubTitle.Location = new System.Drawing.Point(12, 15);
            this.lblSubTitle.Name = "lblSubTitle";
            this.lblSubTitle.Text = Resources.lblSubTitle;
            // 
            // txtSubTitle
            // 
            this.txtSubTitle.Location = new System.Drawing.Point(120, 12);
            this.txtSubTitle.Name = "txtSubTitle";
            this.txtSubTitle.Size = new System.Drawing.Size(200, 23);
            this.txtSubTitle.TabIndex = 0;
            // 
            // lblMedalsGrid
            // 
            this.lblMedalsGrid.AutoSize = true;
            this.lblMedalsGrid.Location = new System.Drawing.Point(12, 45);
            this.lblMedalsGrid.Name = "lblMedalsGrid";
            this.lblMedalsGrid.Text = Resources.lblMedalsGrid;
            // 
            // gridMedalStandings
            // 
            this.gridMedalStandings.AllowUserToAddRows = false;
            this.gridMedalStandings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridMedalStandings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colRank,
            this.colCountryCode,
            this.colCountry,
            this.colGold,
            this.colSilver,
            this.colBronze,
            this.colTotal});
            this.gridMedalStandings.Location = new System.Drawing.Point(12, 65);
            this.gridMedalStandings.Name = "gridMedalStandings";
            this.gridMedalStandings.RowHeadersVisible = false;
            this.gridMedalStandings.Size = new System.Drawing.Size(620, 300);
            this.gridMedalStandings.TabIndex = 1;
            // 
            // colRank
            // 
            this.colRank.HeaderText = Resources.gridMedalStandings_colRank;
            this.colRank.Name = "colRank";
            this.colRank.Width = 60;
            // 
            // colCountryCode
            // 
            this.colCountryCode.HeaderText = Resources.gridMedalStandings_colCountryCode;
            this.colCountryCode.Name = "colCountryCode";
            this.colCountryCode.Width = 60;
            // 
            // colCountry
            // 
            this.colCountry.HeaderText = Resources.gridMedalStandings_colCountry;
            this.colCountry.Name = "colCountry";
            this.colCountry.Width = 200;
            // 
            // colGold
            // 
            this.colGold.HeaderText = Resources.gridMedalStandings_colGold;
            this.colGold.Name = "colGold";
            this.colGold.Width = 70;
            // 
            // colSilver
            // 
            this.colSilver.HeaderText = Resources.gridMedalStandings_colSilver;
            this.colSilver.Name = "colSilver";
            this.colSilver.Width = 70;
            // 
            // colBronze
            // 
            this.colBronze.HeaderText = Resources.gridMedalStandings_colBronze;
            this.colBronze.Name = "colBronze";
            this.colBronze.Width = 70;
            // 
            // colTotal
            // 
            this.colTotal.HeaderText = Resources.gridMedalStandings_colTotal;
            this.colTotal.Name = "colTotal";
            this.colTotal.Width = 70;
            // 
            // btnLoadResults
            // 
            this.btnLoadResults.Location = new System.Drawing.Point(650, 65);
            this.btnLoadResults.Name = "btnLoadResults";
            this.btnLoadResults.Size = new System.Drawing.Size(140, 28);
            this.btnLoadResults.TabIndex = 2;
            this.btnLoadResults.Text = Resources.btnLoadResults;
            this.btnLoadResults.Click += new System.EventHandler(this.btnLoadResults_Click);
            // 
            // btnForceSend
            // 
            this.btnForceSend.Location = new System.Drawing.Point(650, 100);
            this.btnForceSend.Name = "btnForceSend";
            this.btnForceSend.Size = new System.Drawing.Size(140, 28);
            this.btnForceSend.TabIndex = 3;
            this.btnForceSend.Text = Resources.btnForceSend;
            this.btnForceSend.Click += new System.EventHandler(this.btnForceSend_Click);
            // 
            // btnToggleLanguage
            // 
            this.btnToggleLanguage.Location = new System.Drawing.Point(650, 135);
            this.btnToggleLanguage.Name = "btnToggleLanguage";
            this.btnToggleLanguage.Size = new System.Drawing.Size(140, 28);
            this.btnToggleLanguage.TabIndex = 4;
            this.btnToggleLanguage.Text = Resources.btnToggleLanguage;
            this.btnToggleLanguage.Click += new System.EventHandler(this.btnToggleLanguage_Click);
            // 
            // btnContinue
            // 
            this.btnContinue.Location = new System.Drawing.Point(650, 170);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(140, 28);
            this.btnContinue.TabIndex = 5;
            this.btnContinue.Text = Resources.btnContinue;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // btnStopGraphic
            // 
            this.btnStopGraphic.Location = new System.Drawing.Point(650, 205);
            this.btnStopGraphic.Name = "btnStopGraphic";
            this.btnStopGraphic.Size = new System.Drawing.Size(140, 28);
            this.btnStopGraphic.TabIndex = 6;
            this.btnStopGraphic.Text = Resources.btnStopGraphic;
            this.btnStopGraphic.Click += new System.EventHandler(this.btnStopGraphic_Click);
            // 
            // grpAutoMode
            // 
            this.grpAutoMode.Controls.Add(this.lblInterval);
            this.grpAutoMode.Controls.Add(this.numInterval);
            this.grpAutoMode.Controls.Add(this.btnStart);
            this.grpAutoMode.Controls.Add(this.btnStop);
            this.grpAutoMode.Location = new System.Drawing.Point(650, 245);
            this.grpAutoMode.Name = "grpAutoMode";
            this.grpAutoMode.Size = new System.Drawing.Size(220, 100);
            this.grpAutoMode.TabIndex = 7;
            this.grpAutoMode.TabStop = false;
            this.grpAutoMode.Text = Resources.grpAutoMode;
            // 
            // lblInterval
            // 
            this.lblInterval.AutoSize = true;
            this.lblInterval.Location = new System.Drawing.Point(10, 28);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Text = Resources.lblInterval;
            // 
            // numInterval
            // 
            this.numInterval.Location = new System.Drawing.Point(110, 25);
            this.numInterval.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.numInterval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numInterval.Name = "numInterval";
            this.numInterval.Size = new System.Drawing.Size(80, 23);
            this.numInterval.TabIndex = 0;
            this.numInterval.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(10, 60);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(90, 28);
            this.btnStart.TabIndex = 1;
            this.btnStart.Text = Resources.btnStart;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(110, 60);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(90, 28);
            this.btnStop.TabIndex = 2;
            this.btnStop.Text = Resources.btnStop;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // grpHtmlGraphics
            // 
            this.grpHtmlGraphics.Controls.Add(this.lblGraphic);
            this.grpHtmlGraphics.Controls.Add(this.cboGraphic);
            this.grpHtmlGraphics.Controls.Add(this.lblDiscipline);
            this.grpHtmlGraphics.Controls.Add(this.txtDiscipline);
            this.grpHtmlGraphics.Controls.Add(this.lblEvent);
            this.grpHtmlGraphics.Controls.Add(this.txtEvent);
            this.grpHtmlGraphics.Controls.Add(this.lblTransition);
            this.grpHtmlGraphics.Controls.Add(this.txtTransition);
            this.grpHtmlGraphics.Controls.Add(this.chkLoop);
            this.grpHtmlGraphics.Controls.Add(this.chkPlayAll);
            this.grpHtmlGraphics.Controls.Add(this.cboShowResults);
            this.grpHtmlGraphics.Controls.Add(this.gridResults);
            this.grpHtmlGraphics.Controls.Add(this.btnLoad);
            this.grpHtmlGraphics.Controls.Add(this.btnSend);
            this.grpHtmlGraphics.Controls.Add(this.btnBuild);
            this.grpHtmlGraphics.Controls.Add(this.btnUpdate);
            this.grpHtmlGraphics.Controls.Add(this.btnBoard);
            this.grpHtmlGraphics.Controls.Add(this.btnPlay);
            this.grpHtmlGraphics.Controls.Add(this.btnStopItem);
            this.grpHtmlGraphics.Controls.Add(this.btnFirst);
            this.grpHtmlGraphics.Controls.Add(this.btnNext);
            this.grpHtmlGraphics.Location = new System.Drawing.Point(12, 375);
            this.grpHtmlGraphics.Name = "grpHtmlGraphics";
            this.grpHtmlGraphics.Size = new System.Drawing.Size(940, 250);
            this.grpHtmlGraphics.TabIndex = 8;
            this.grpHtmlGraphics.TabStop = false;
            this.grpHtmlGraphics.Text = "HTML Graphics";
            // 
            // lblGraphic
            // 
            this.lblGraphic.AutoSize = true;
            this.lblGraphic.Location = new System.Drawing.Point(10, 28);
            this.lblGraphic.Name = "lblGraphic";
            this.lblGraphic.Text = "Graphic:";
            // 
            // cboGraphic
            // 
            this.cboGraphic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGraphic.Items.AddRange(new object[] {
            "Medal Standings",
            "Individual Results",
            "Team Name Results",
            "Team Results",
            "Winner Results"});
            this.cboGraphic.Location = new System.Drawing.Point(80, 25);
            this.cboGraphic.Name = "cboGraphic";
            this.cboGraphic.Size = new System.Drawing.Size(170, 23);
            this.cboGraphic.TabIndex = 0;
            // 
            // lblDiscipline
            // 
            this.lblDiscipline.AutoSize = true;
            this.lblDiscipline.Location = new System.Drawing.Point(265, 28);
            this.lblDiscipline.Name = "lblDiscipline";
            this.lblDiscipline.Text = "Discipline:";
            // 
            // txtDiscipline
            // 
            this.txtDiscipline.Location = new System.Drawing.Point(340, 25);
            this.txtDiscipline.Name = "txtDiscipline";
            this.txtDiscipline.Size = new System.Drawing.Size(150, 23);
            this.txtDiscipline.TabIndex = 1;
            // 
            // lblEvent
            // 
            this.lblEvent.AutoSize = true;
            this.lblEvent.Location = new System.Drawing.Point(505, 28);
            this.lblEvent.Name = "lblEvent";
            this.lblEvent.Text = "Event:";
            // 
            // txtEvent
            // 
            this.txtEvent.Location = new System.Drawing.Point(555, 25);
            this.txtEvent.Name = "txtEvent";
            this.txtEvent.Size = new System.Drawing.Size(230, 23);
            this.txtEvent.TabIndex = 2;
            // 
            // lblTransition
            // 
            this.lblTransition.AutoSize = true;
            this.lblTransition.Location = new System.Drawing.Point(10, 58);
            this.lblTransition.Name = "lblTransition";
            this.lblTransition.Text = "Transition (s):";
            // 
            // txtTransition
            // 
            this.txtTransition.Location = new System.Drawing.Point(110, 55);
            this.txtTransition.Name = "txtTransition";
            this.txtTransition.Size = new System.Drawing.Size(50, 23);
            this.txtTransition.TabIndex = 3;
            this.txtTransition.Text = "3";
            // 
            // chkLoop
            // 
            this.chkLoop.AutoSize = true;
            this.chkLoop.Location = new System.Drawing.Point(175, 57);
            this.chkLoop.Name = "chkLoop";
            this.chkLoop.TabIndex = 4;
            this.chkLoop.Text = "Loop";
            // 
            // chkPlayAll
            // 
            this.chkPlayAll.AutoSize = true;
            this.chkPlayAll.Location = new System.Drawing.Point(245, 57);
            this.chkPlayAll.Name = "chkPlayAll";
            this.chkPlayAll.TabIndex = 5;
            this.chkPlayAll.Text = "Play All";
            // 
            // cboShowResults
            // 
            this.cboShowResults.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboShowResults.Items.AddRange(new object[] {
            "Show Results",
            "Hide Results"});
            this.cboShowResults.Location = new System.Drawing.Point(340, 55);
            this.cboShowResults.Name = "cboShowResults";
            this.cboShowResults.Size = new System.Drawing.Size(150, 23);
            this.cboShowResults.TabIndex = 6;
            // 
            // gridResults
            // 
            this.gridResults.AllowUserToAddRows = false;
            this.gridResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridResults.Location = new System.Drawing.Point(10, 85);
            this.gridResults.Name = "gridResults";
            this.gridResults.RowHeadersVisible = false;
            this.gridResults.Size = new System.Drawing.Size(640, 155);
            this.gridResults.TabIndex = 7;
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(665, 85);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(120, 26);
            this.btnLoad.TabIndex = 8;
            this.btnLoad.Text = "Load";
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(665, 115);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(120, 26);
            this.btnSend.TabIndex = 9;
            this.btnSend.Text = "Send";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnBuild
            // 
            this.btnBuild.Location = new System.Drawing.Point(665, 145);
            this.btnBuild.Name = "btnBuild";
            this.btnBuild.Size = new System.Drawing.Size(120, 26);
            this.btnBuild.TabIndex = 10;
            this.btnBuild.Text = "Build";
            this.btnBuild.Click += new System.EventHandler(this.btnBuild_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(665, 175);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(120, 26);
            this.btnUpdate.TabIndex = 11;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnBoard
            // 
            this.btnBoard.Location = new System.Drawing.Point(665, 205);
            this.btnBoard.Name = "btnBoard";
            this.btnBoard.Size = new System.Drawing.Size(120, 26);
            this.btnBoard.TabIndex = 12;
            this.btnBoard.Text = "Board";
            this.btnBoard.Click += new System.EventHandler(this.btnBoard_Click);
            // 
            // btnPlay
            // 
            this.btnPlay.Location = new System.Drawing.Point(795, 85);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(120, 26);
            this.btnPlay.TabIndex = 13;
            this.btnPlay.Text = "Play";
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // btnStopItem
            // 
            this.btnStopItem.Location = new System.Drawing.Point(795, 115);
            this.btnStopItem.Name = "btnStopItem";
            this.btnStopItem.Size = new System.Drawing.Size(120, 26);
            this.btnStopItem.TabIndex = 14;
            this.btnStopItem.Text = "Stop";
            this.btnStopItem.Click += new System.EventHandler(this.btnStopItem_Click);
            // 
            // btnFirst
            // 
            this.btnFirst.Location = new System.Drawing.Point(795, 145);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new System.Drawing.Size(120, 26);
            this.btnFirst.TabIndex = 15;
            this.btnFirst.Text = "First";
            this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(795, 175);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(120, 26);
            this.btnNext.TabIndex = 16;
            this.btnNext.Text = "Next";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // txtLogs
            // 
            this.txtLogs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLogs.Multiline = true;
            this.txtLogs.Name = "txtLogs";
            this.txtLogs.ReadOnly = true;
            this.txtLogs.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLogs.TabIndex = 0;
            // 
            // timerAuto
            // 
            this.timerAuto.Tick += new System.EventHandler(this.timerAuto_Tick);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 661);
            this.Controls.Add(this.tabDetails);
            this.Name = "frmMain";
            this.Text = Resources.frmMain;
            this.tabDetails.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabControl.PerformLayout();
            this.tabSettings.ResumeLayout(false);
            this.tabLogs.ResumeLayout(false);
            this.tabLogs.PerformLayout();
            this.grpSettings.ResumeLayout(false);
            this.grpSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numNumberOfResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMedalStandings)).EndInit();
            this.grpAutoMode.ResumeLayout(false);
            this.grpAutoMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInterval)).EndInit();
            this.grpHtmlGraphics.ResumeLayout(false);
            this.grpHtmlGraphics.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridResults)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabDetails;
        private System.Windows.Forms.TabPage tabControl;
        private System.Windows.Forms.TabPage tabSettings;
        private System.Windows.Forms.TabPage tabLogs;
        private System.Windows.Forms.GroupBox grpSettings;
        private System.Windows.Forms.Label lblFeedDirectory;
        internal System.Windows.Forms.TextBox txtFeedDirectory;
        private System.Windows.Forms.Label lblMedalFile;
        internal System.Windows.Forms.TextBox txtMedalFile;
        private System.Windows.Forms.Label lblNumberOfResults;
        internal System.Windows.Forms.NumericUpDown numNumberOfResults;
        private System.Windows.Forms.Label lblHost;
        internal System.Windows.Forms.TextBox txtHost;
        private System.Windows.Forms.Label lblPort;
        internal System.Windows.Forms.NumericUpDown numPort;
        private System.Windows.Forms.Label lblScene;
        internal System.Windows.Forms.TextBox txtScene;
        private System.Windows.Forms.Button btnConnectToEngine;
        private System.Windows.Forms.Button btnLoadScene;
        private System.Windows.Forms.Label lblServerInfo;
        internal System.Windows.Forms.Label lblServerStatus;
        private System.Windows.Forms.Label lblSubTitle;
        internal System.Windows.Forms.TextBox txtSubTitle;
        private System.Windows.Forms.Label lblMedalsGrid;
        internal System.Windows.Forms.DataGridView gridMedalStandings;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRank;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCountryCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCountry;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGold;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSilver;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBronze;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTotal;
        private System.Windows.Forms.Button btnLoadResults;
        private System.Windows.Forms.Button btnForceSend;
        private System.Windows.Forms.Button btnToggleLanguage;
        private System.Windows.Forms.Button btnContinue;
        private System.Windows.Forms.Button btnStopGraphic;
        private System.Windows.Forms.GroupBox grpAutoMode;
        private System.Windows.Forms.Label lblInterval;
        internal System.Windows.Forms.NumericUpDown numInterval;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Label lblResultFile;
        internal System.Windows.Forms.TextBox txtResultFile;
        private System.Windows.Forms.GroupBox grpHtmlGraphics;
        private System.Windows.Forms.Label lblGraphic;
        internal System.Windows.Forms.ComboBox cboGraphic;
        private System.Windows.Forms.Label lblDiscipline;
        internal System.Windows.Forms.TextBox txtDiscipline;
        private System.Windows.Forms.Label lblEvent;
        internal System.Windows.Forms.TextBox txtEvent;
        private System.Windows.Forms.Label lblTransition;
        internal System.Windows.Forms.TextBox txtTransition;
        internal System.Windows.Forms.CheckBox chkLoop;
        internal System.Windows.Forms.CheckBox chkPlayAll;
        internal System.Windows.Forms.ComboBox cboShowResults;
        internal System.Windows.Forms.DataGridView gridResults;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Button btnBuild;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnBoard;
        private System.Windows.Forms.Button btnPlay;
        private System.Windows.Forms.Button btnStopItem;
        private System.Windows.Forms.Button btnFirst;
        private System.Windows.Forms.Button btnNext;
        internal System.Windows.Forms.TextBox txtLogs;
        internal System.Windows.Forms.Timer timerAuto;
    }
}
