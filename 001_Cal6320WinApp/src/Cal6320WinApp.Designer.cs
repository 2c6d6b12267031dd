namespace Cal6320WinApp
{
    public partial class Cal6320WinApp : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.UnitInformationTabControl = new System.Windows.Forms.TabControl();
            this.Configuration = new System.Windows.Forms.TabPage();
            this.GroupBoxTimeHost = new System.Windows.Forms.GroupBox();
            this.TextBoxNTPHost = new System.Windows.Forms.TextBox();
            this.LabelNTPHost = new System.Windows.Forms.Label();
            this.MainMeterGroupBox = new System.Windows.Forms.GroupBox();
            this.PhaseCompCombo = new System.Windows.Forms.ComboBox();
            this.PhaseCompLabel = new System.Windows.Forms.Label();
            this.txtPTRatio = new System.Windows.Forms.TextBox();
            this.lblMainVoltage = new System.Windows.Forms.Label();
            this.ReportPeriodGroupBox = new System.Windows.Forms.GroupBox();
            this.ReportingOptionsTabCtrl = new System.Windows.Forms.TabControl();
            this.PeriodTabPage = new System.Windows.Forms.TabPage();
            this.label35 = new System.Windows.Forms.Label();
            this.cbInterval = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.TypesTabPage = new System.Windows.Forms.TabPage();
            this.cbPresentVaDemand = new System.Windows.Forms.CheckBox();
            this.cbPresentDemand = new System.Windows.Forms.CheckBox();
            this.cbRegisterReporting = new System.Windows.Forms.RadioButton();
            this.cbRegistersAndIntervalReporting = new System.Windows.Forms.RadioButton();
            this.cbPeakVaDemand = new System.Windows.Forms.CheckBox();
            this.eventsGroupBox = new System.Windows.Forms.GroupBox();
            this.radioAllEvents = new System.Windows.Forms.RadioButton();
            this.radioWarningEvents = new System.Windows.Forms.RadioButton();
            this.radioErrorEvents = new System.Windows.Forms.RadioButton();
            this.radioNoEvents = new System.Windows.Forms.RadioButton();
            this.cbPeakCurrent = new System.Windows.Forms.CheckBox();
            this.cbPeakDemand = new System.Windows.Forms.CheckBox();
            this.cbVARHoursReceived = new System.Windows.Forms.CheckBox();
            this.cbVARHoursDelivered = new System.Windows.Forms.CheckBox();
            this.cbVAHours = new System.Windows.Forms.CheckBox();
            this.cbWHReceived = new System.Windows.Forms.CheckBox();
            this.cbWHDelivered = new System.Windows.Forms.CheckBox();
            this.cbPulses = new System.Windows.Forms.CheckBox();
            this.cbCurrent = new System.Windows.Forms.CheckBox();
            this.cbVoltage = new System.Windows.Forms.CheckBox();
            this.IntervalTabPage = new System.Windows.Forms.TabPage();
            this.cbDisableNtpTimeCorrection = new System.Windows.Forms.CheckBox();
            this.cbDisableFTP = new System.Windows.Forms.CheckBox();
            this.ReportingScheduleGroup = new System.Windows.Forms.GroupBox();
            this.TimeZoneWarnlabel = new System.Windows.Forms.Label();
            this.TimeZoneLabel = new System.Windows.Forms.Label();
            this.cbReportingTimeZone = new System.Windows.Forms.ComboBox();
            this.dtEndTime = new System.Windows.Forms.DateTimePicker();
            this.dtStartTime = new System.Windows.Forms.DateTimePicker();
            this.lblEndTime = new System.Windows.Forms.Label();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.nudRealInterval = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.rbRealIntervalMinutes = new System.Windows.Forms.RadioButton();
            this.rbRealIntervalDaily = new System.Windows.Forms.RadioButton();
            this.CalcAndFormatPage = new System.Windows.Forms.TabPage();
            this.PowerFactorGroupBox = new System.Windows.Forms.GroupBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.VectorPwrFacRadio = new System.Windows.Forms.RadioButton();
            this.ArithmeticPwrFacRadio = new System.Windows.Forms.RadioButton();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.IECPwrFacFrmtRadio = new System.Windows.Forms.RadioButton();
            this.IEEEPwrFacFrmtRadio = new System.Windows.Forms.RadioButton();
            this.BACnet = new System.Windows.Forms.TabPage();
            this.BACnetBBMDTtlText = new System.Windows.Forms.TextBox();
            this.label57 = new System.Windows.Forms.Label();
            this.BACnetUTCOffsetText = new System.Windows.Forms.TextBox();
            this.label56 = new System.Windows.Forms.Label();
            this.BACnetSoftVerText = new System.Windows.Forms.TextBox();
            this.label55 = new System.Windows.Forms.Label();
            this.BACnetObjNameText = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.BACnetLocationText = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.BACnetVendorNameText = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.BACnetVendIdText = new System.Windows.Forms.TextBox();
            this.label51 = new System.Windows.Forms.Label();
            this.BACnetDescText = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.BACnetBBMDAddrText = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.BACnetPortText = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.BACnetIDText = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.RtuTab = new System.Windows.Forms.TabPage();
            this.CommsOptionGroup = new System.Windows.Forms.GroupBox();
            this.RtuCommsPanel = new System.Windows.Forms.Panel();
            this.RTUBaseAddress = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.RTUCommsConfig = new System.Windows.Forms.TextBox();
            this.label59 = new System.Windows.Forms.Label();
            this.CommOptionList = new System.Windows.Forms.ComboBox();
            this.label58 = new System.Windows.Forms.Label();
            this.UtilityPwdPanel = new System.Windows.Forms.GroupBox();
            this.ChangePasswordBtn = new System.Windows.Forms.CheckBox();
            this.NewUtilityPasswordBox2 = new System.Windows.Forms.TextBox();
            this.EnterNewPwdLbl2 = new System.Windows.Forms.Label();
            this.CurrentUtilityPasswordBox = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.NewUtilityPasswordBox1 = new System.Windows.Forms.TextBox();
            this.EnterNewPwdLbl1 = new System.Windows.Forms.Label();
            this.DemandTab = new System.Windows.Forms.TabPage();
            this.DemandResetGroup = new System.Windows.Forms.GroupBox();
            this.DemandResetTimeBox = new System.Windows.Forms.DateTimePicker();
            this.DemandResetTimeLabel = new System.Windows.Forms.Label();
            this.DemandResetDayLabel = new System.Windows.Forms.Label();
            this.DemandResetDayBox = new System.Windows.Forms.TextBox();
            this.GetCurrentDemandResetCodeBtn = new System.Windows.Forms.Button();
            this.ManualDemandResetLabel = new System.Windows.Forms.Label();
            this.DemandResetEnabledChk = new System.Windows.Forms.CheckBox();
            this.DemandResetPinBox = new System.Windows.Forms.TextBox();
            this.DemandReportingOnNoticeLabel = new System.Windows.Forms.Label();
            this.DemandCalcGroupBox = new System.Windows.Forms.GroupBox();
            this.cbDemandSubInterval = new System.Windows.Forms.ComboBox();
            this.SubIntervalLabel = new System.Windows.Forms.Label();
            this.cbDemandInterval = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.SlidingWindowDemandRadio = new System.Windows.Forms.RadioButton();
            this.BlockDemandRadio = new System.Windows.Forms.RadioButton();
            this.ModemGroupBox = new System.Windows.Forms.GroupBox();
            this.cbWaitForDialTone = new System.Windows.Forms.CheckBox();
            this.txtATString = new System.Windows.Forms.TextBox();
            this.txtPhoneNo = new System.Windows.Forms.TextBox();
            this.cbATString = new System.Windows.Forms.ComboBox();
            this.lblAltPhoneNo = new System.Windows.Forms.Label();
            this.lblATString = new System.Windows.Forms.Label();
            this.txtAltPhoneNo = new System.Windows.Forms.TextBox();
            this.lblPhoneNo = new System.Windows.Forms.Label();
            this.HostServerGroupBox = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtPppPassword = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtPppUserName = new System.Windows.Forms.TextBox();
            this.txtServerIPAddress = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtUploadDirPath = new System.Windows.Forms.TextBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFtpPassword = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFtpUserName = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtDownloadDirPath = new System.Windows.Forms.TextBox();
            this.PictureBoxDorsaroConfigTab = new System.Windows.Forms.PictureBox();
            this.DefaultConfigurationGroup = new System.Windows.Forms.GroupBox();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.txtDefaultGateway = new System.Windows.Forms.TextBox();
            this.txtDefaultNetmask = new System.Windows.Forms.TextBox();
            this.txtDefaultIPAddress = new System.Windows.Forms.TextBox();
            this.CheckBoxDHCP = new System.Windows.Forms.CheckBox();
            this.TextBoxDNSPrimary = new System.Windows.Forms.TextBox();
            this.LabelDNSPrimary = new System.Windows.Forms.Label();
            this.LabelDNSSecondary = new System.Windows.Forms.Label();
            this.TextBoxDNSSecondary = new System.Windows.Forms.TextBox();
            this.txtUnitMACAddress = new System.Windows.Forms.TextBox();
            this.txtUnitIPAddress = new System.Windows.Forms.TextBox();
            this.txtUnitConfigRevision = new System.Windows.Forms.TextBox();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.lblConfigRev = new System.Windows.Forms.Label();
            this.lblMAC = new System.Windows.Forms.Label();
            this.PictureBoxClientConfigTab = new System.Windows.Forms.PictureBox();
            this.MeterPoints = new System.Windows.Forms.TabPage();
            this.MeterPointsButtonPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.ButtonResetDialReadings = new System.Windows.Forms.Button();
            this.ButtonSendPCTime = new System.Windows.Forms.Button();
            this.AdjustDialReadingsBtn = new System.Windows.Forms.Button();
            this.ResetDemandRdsBtn = new System.Windows.Forms.Button();
            this.MeterSettingsGroup = new System.Windows.Forms.GroupBox();
            this.RogowskiCoilGroup = new System.Windows.Forms.GroupBox();
            this.IntegratorOffBtn = new System.Windows.Forms.Button();
            this.IntegratorOnBtn = new System.Windows.Forms.Button();
            this.LabelProgSwitchWarning = new System.Windows.Forms.Label();
            this.GroupBoxCurrent = new System.Windows.Forms.GroupBox();
            this.TextBoxMultiProbeCurrent = new System.Windows.Forms.TextBox();
            this.LabelProbeCurrent = new System.Windows.Forms.Label();
            this.ButtonChangeAllProbes = new System.Windows.Forms.Button();
            this.ButtonChangeProbesCurrent = new System.Windows.Forms.Button();
            this.GroupBoxBadgeNumbering = new System.Windows.Forms.GroupBox();
            this.BadgeNumPadding = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.LabelBNExample2 = new System.Windows.Forms.Label();
            this.LabelBNExample1 = new System.Windows.Forms.Label();
            this.ButtonBNAssignNumbers = new System.Windows.Forms.Button();
            this.LabelBNExample = new System.Windows.Forms.Label();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.TextBoxBNPrefix = new System.Windows.Forms.TextBox();
            this.RadioButtonBNIncrement = new System.Windows.Forms.RadioButton();
            this.TextBoxBNBadgeNumber = new System.Windows.Forms.TextBox();
            this.LabelBNExampleTo = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.LabelBadgeNumber = new System.Windows.Forms.Label();
            this.CircuitsGroup = new System.Windows.Forms.GroupBox();
            this.cbSendTime = new System.Windows.Forms.CheckBox();
            this.cbResetCounters = new System.Windows.Forms.CheckBox();
            this.MetersTreeView = new System.Windows.Forms.TreeView();
            this.CircuitGroup = new System.Windows.Forms.GroupBox();
            this.cbIntegratorUsed = new System.Windows.Forms.CheckBox();
            this.receivedDialReadingLabel = new System.Windows.Forms.Label();
            this.VAhDialLabel = new System.Windows.Forms.Label();
            this.txtReceivedDial = new System.Windows.Forms.TextBox();
            this.txtBadgeNumber = new System.Windows.Forms.TextBox();
            this.badgeNumberLabel = new System.Windows.Forms.Label();
            this.txtVAh = new System.Windows.Forms.TextBox();
            this.cbMeterEnabled = new System.Windows.Forms.CheckBox();
            this.deliveredDialReadingLabel = new System.Windows.Forms.Label();
            this.txtDeliveredDial = new System.Windows.Forms.TextBox();
            this.ReceivedDialVARhLabel = new System.Windows.Forms.Label();
            this.ProbeGroup = new System.Windows.Forms.GroupBox();
            this.cbProbePhase = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txtProbeCurrent = new System.Windows.Forms.TextBox();
            this.txtDeliveredVARh = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtReceivedVARh = new System.Windows.Forms.TextBox();
            this.txtCircuitName = new System.Windows.Forms.TextBox();
            this.DeliveredDialVARhLabel = new System.Windows.Forms.Label();
            this.PictureBoxClientMeterPointsTab = new System.Windows.Forms.PictureBox();
            this.PictureBoxDorsaroMeterPointsTab = new System.Windows.Forms.PictureBox();
            this.Probes = new System.Windows.Forms.TabPage();
            this.PictureBoxDorsaroProbesTab = new System.Windows.Forms.PictureBox();
            this.PictureBoxClientProbesTab = new System.Windows.Forms.PictureBox();
            this.gb3350Probe = new System.Windows.Forms.GroupBox();
            this.gbPulseInfo = new System.Windows.Forms.GroupBox();
            this.lblScaleFactor = new System.Windows.Forms.Label();
            this.lblMsrmtType = new System.Windows.Forms.Label();
            this.cbMsrmtType = new System.Windows.Forms.ComboBox();
            this.txtScaleFactor = new System.Windows.Forms.TextBox();
            this.lbl3350ProbeName = new System.Windows.Forms.Label();
            this.txt3350ProbeName = new System.Windows.Forms.TextBox();
            this.txt3350ProbeCurrent = new System.Windows.Forms.TextBox();
            this.lbl3350ProbeCurrent = new System.Windows.Forms.Label();
            this.lbl3350ProbePhase = new System.Windows.Forms.Label();
            this.cb3350ProbePhase = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ProbesTreeView = new System.Windows.Forms.TreeView();
            this.Manufacturing = new System.Windows.Forms.TabPage();
            this.DatabaseWarningLbl = new System.Windows.Forms.Label();
            this.GroupBoxShippingTemplate = new System.Windows.Forms.GroupBox();
            this.ButtonLoadShippingTemplate = new System.Windows.Forms.Button();
            this.TextBoxTemplateName = new System.Windows.Forms.TextBox();
            this.GroupBoxManufacturingDB = new System.Windows.Forms.GroupBox();
            this.AdapterGroupPanel = new System.Windows.Forms.GroupBox();
            this.AdapterCardPartTxt = new System.Windows.Forms.TextBox();
            this.AdapterCardRevTxt = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.AdapterCardSerialNumTxt = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.TextBoxDBLocation = new System.Windows.Forms.TextBox();
            this.LabelDBLocation = new System.Windows.Forms.Label();
            this.MechanicalAssemblyGroupBox = new System.Windows.Forms.GroupBox();
            this.txtMechanicalSerial = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtMechanicalPart = new System.Windows.Forms.TextBox();
            this.txtMechanicalRevision = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.MainAssemblyGroupBox = new System.Windows.Forms.GroupBox();
            this.txtMainPart = new System.Windows.Forms.TextBox();
            this.txtMainRevision = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtMainSerial = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.DaughterAssemblyGroupBox = new System.Windows.Forms.GroupBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtDaughterSerial = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.txtDaughterRevision = new System.Windows.Forms.TextBox();
            this.txtDaughterPart = new System.Windows.Forms.TextBox();
            this.MarketingGroupBox = new System.Windows.Forms.GroupBox();
            this.txtMarketSerial = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtMarketRevision = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cbModelNumber = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtMarketPart = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.PictureBoxClientManufacturingTab = new System.Windows.Forms.PictureBox();
            this.PictureBoxDorsaroManufacturingTab = new System.Windows.Forms.PictureBox();
            this.FWTab = new System.Windows.Forms.TabPage();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.label32 = new System.Windows.Forms.Label();
            this.UpdateMeterDefaultsBtn = new System.Windows.Forms.Button();
            this.GroupBoxStep2 = new System.Windows.Forms.GroupBox();
            this.GroupBoxBackupLoad = new System.Windows.Forms.GroupBox();
            this.FWComboBoxBackupFirmware = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.FWButtonSendBackupLoad = new System.Windows.Forms.Button();
            this.FWRichTextBoxStep2 = new System.Windows.Forms.RichTextBox();
            this.GroupBoxSkin = new System.Windows.Forms.GroupBox();
            this.label36 = new System.Windows.Forms.Label();
            this.SkinCombo = new System.Windows.Forms.ComboBox();
            this.SkinWarningLabel1 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.FWTextBoxWebBannerPrefix = new System.Windows.Forms.TextBox();
            this.FWLabelModelPrefix = new System.Windows.Forms.Label();
            this.FWLabelModel = new System.Windows.Forms.Label();
            this.FWComboBoxSkin = new System.Windows.Forms.ComboBox();
            this.FWButtonSkinIt = new System.Windows.Forms.Button();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.GroupBoxSoftware = new System.Windows.Forms.GroupBox();
            this.GroupBoxHardware = new System.Windows.Forms.GroupBox();
            this.label44 = new System.Windows.Forms.Label();
            this.FWComboBoxHardware = new System.Windows.Forms.ComboBox();
            this.FWRichTextBoxStep1 = new System.Windows.Forms.RichTextBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.FullFlashEraseChk = new System.Windows.Forms.CheckBox();
            this.FWGroupBoxSFG = new System.Windows.Forms.GroupBox();
            this.label60 = new System.Windows.Forms.Label();
            this.FWComboBoxSFG = new System.Windows.Forms.ComboBox();
            this.FWLabelBootLoad = new System.Windows.Forms.Label();
            this.FWComboBoxBootload = new System.Windows.Forms.ComboBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.FWButtonIncrementMAC = new System.Windows.Forms.Button();
            this.FWTextBoxMAC06 = new System.Windows.Forms.TextBox();
            this.FWTextBoxMAC05 = new System.Windows.Forms.TextBox();
            this.FWTextBoxMAC04 = new System.Windows.Forms.TextBox();
            this.FWTextBoxMAC03 = new System.Windows.Forms.TextBox();
            this.FWTextBoxMAC02 = new System.Windows.Forms.TextBox();
            this.FWTextBoxMAC01 = new System.Windows.Forms.TextBox();
            this.FWButtonCancel = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.FWComboBoxCOMPort = new System.Windows.Forms.ComboBox();
            this.FWComboBoxBaudRate = new System.Windows.Forms.ComboBox();
            this.FWLabelCOMPort = new System.Windows.Forms.Label();
            this.FWLabelBaudRate = new System.Windows.Forms.Label();
            this.FWButtonDownload = new System.Windows.Forms.Button();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.MeterDownloadPicBox = new System.Windows.Forms.PictureBox();
            this.FWComboBoxFirmware = new System.Windows.Forms.ComboBox();
            this.FWLabelFirmware = new System.Windows.Forms.Label();
            this.PrimerComboBoxFirmware = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.FWTextBoxResults = new System.Windows.Forms.RichTextBox();
            this.MeterWebPagesTab = new System.Windows.Forms.TabPage();
            this.MeterBrowser = new System.Windows.Forms.WebBrowser();
            this.MainMenu = new System.Windows.Forms.MainMenu(this.components);
            this.MainUnitMenu = new System.Windows.Forms.MenuItem();
            this.MenuItemOpen = new System.Windows.Forms.MenuItem();
            this.menuDBConnection = new System.Windows.Forms.MenuItem();
            this.MenuSplitterAfterDb = new System.Windows.Forms.MenuItem();
            this.MenuItemSave = new System.Windows.Forms.MenuItem();
            this.MenuItemSaveAs = new System.Windows.Forms.MenuItem();
            this.MenuSplitterAfterSaveAs = new System.Windows.Forms.MenuItem();
            this.MenuItemList = new System.Windows.Forms.MenuItem();
            this.MenuItemConnect = new System.Windows.Forms.MenuItem();
            this.MenuItemSend = new System.Windows.Forms.MenuItem();
            this.MenuSplitterAfterSend = new System.Windows.Forms.MenuItem();
            this.MenuItemTemplate = new System.Windows.Forms.MenuItem();
            this.MenuItemOpenTemplate = new System.Windows.Forms.MenuItem();
            this.TemplateSpliterAfterLoad = new System.Windows.Forms.MenuItem();
            this.MenuItemTemplateSaveAs = new System.Windows.Forms.MenuItem();
            this.MenuItemSeparatorCalibration = new System.Windows.Forms.MenuItem();
            this.MenuItemCalibrate = new System.Windows.Forms.MenuItem();
            this.MenuItemPulseTest = new System.Windows.Forms.MenuItem();
            this.ExitSeparatorMenuItem = new System.Windows.Forms.MenuItem();
            this.MenuItemExit = new System.Windows.Forms.MenuItem();
            this.MainHelpMenu = new System.Windows.Forms.MenuItem();
            this.AboutMenuItem = new System.Windows.Forms.MenuItem();
            this.mainFrmToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.StatusBarOEMLogo = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusBarModelInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusSpacerLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.ToolStatusBar = new System.Windows.Forms.StatusStrip();
            this.StatusSpacerLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.AppStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusSpring1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.UnitInformationTabControl.SuspendLayout();
            this.Configuration.SuspendLayout();
            this.GroupBoxTimeHost.SuspendLayout();
            this.MainMeterGroupBox.SuspendLayout();
            this.ReportPeriodGroupBox.SuspendLayout();
            this.ReportingOptionsTabCtrl.SuspendLayout();
            this.PeriodTabPage.SuspendLayout();
            this.TypesTabPage.SuspendLayout();
            this.eventsGroupBox.SuspendLayout();
            this.IntervalTabPage.SuspendLayout();
            this.ReportingScheduleGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRealInterval)).BeginInit();
            this.CalcAndFormatPage.SuspendLayout();
            this.PowerFactorGroupBox.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.BACnet.SuspendLayout();
            this.RtuTab.SuspendLayout();
            this.CommsOptionGroup.SuspendLayout();
            this.RtuCommsPanel.SuspendLayout();
            this.UtilityPwdPanel.SuspendLayout();
            this.DemandTab.SuspendLayout();
            this.DemandResetGroup.SuspendLayout();
            this.DemandCalcGroupBox.SuspendLayout();
            this.ModemGroupBox.SuspendLayout();
            this.HostServerGroupBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxDorsaroConfigTab)).BeginInit();
            this.DefaultConfigurationGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxClientConfigTab)).BeginInit();
            this.MeterPoints.SuspendLayout();
            this.MeterPointsButtonPanel.SuspendLayout();
            this.MeterSettingsGroup.SuspendLayout();
            this.RogowskiCoilGroup.SuspendLayout();
            this.GroupBoxCurrent.SuspendLayout();
            this.GroupBoxBadgeNumbering.SuspendLayout();
            this.CircuitsGroup.SuspendLayout();
            this.CircuitGroup.SuspendLayout();
            this.ProbeGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxClientMeterPointsTab)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxDorsaroMeterPointsTab)).BeginInit();
            this.Probes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxDorsaroProbesTab)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxClientProbesTab)).BeginInit();
            this.gb3350Probe.SuspendLayout();
            this.gbPulseInfo.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.Manufacturing.SuspendLayout();
            this.GroupBoxShippingTemplate.SuspendLayout();
            this.GroupBoxManufacturingDB.SuspendLayout();
            this.AdapterGroupPanel.SuspendLayout();
            this.MechanicalAssemblyGroupBox.SuspendLayout();
            this.MainAssemblyGroupBox.SuspendLayout();
            this.DaughterAssemblyGroupBox.SuspendLayout();
            this.MarketingGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxClientManufacturingTab)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxDorsaroManufacturingTab)).BeginInit();
            this.FWTab.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.GroupBoxStep2.SuspendLayout();
            this.GroupBoxBackupLoad.SuspendLayout();
            this.GroupBoxSkin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.GroupBoxSoftware.SuspendLayout();
            this.GroupBoxHardware.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.FWGroupBoxSFG.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MeterDownloadPicBox)).BeginInit();
            this.groupBox7.SuspendLayout();
            this.MeterWebPagesTab.SuspendLayout();
            this.ToolStatusBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // UnitInformationTabControl
            // 
            this.UnitInformationTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.UnitInformationTabControl.Controls.Add(this.Configuration);
            this.UnitInformationTabControl.Controls.Add(this.MeterPoints);
            this.UnitInformationTabControl.Controls.Add(this.Probes);
            this.UnitInformationTabControl.Controls.Add(this.Manufacturing);
            this.UnitInformationTabControl.Controls.Add(this.FWTab);
            this.UnitInformationTabControl.Controls.Add(this.MeterWebPagesTab);
            this.UnitInformationTabControl.ItemSize = new System.Drawing.Size(80, 18);
            this.UnitInformationTabControl.Location = new System.Drawing.Point(10, 1);
            this.UnitInformationTabControl.Margin = new System.Windows.Forms.Padding(2);
            this.UnitInformationTabControl.Name = "UnitInformationTabControl";
            this.UnitInformationTabControl.SelectedIndex = 0;
            this.UnitInformationTabControl.Size = new System.Drawing.Size(1086, 634);
            this.UnitInformationTabControl.TabIndex = 0;
            this.UnitInformationTabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.UnitInformationTabControl_Selecting);
            // 
            // Configuration
            // 
            this.Configuration.AutoScroll = true;
            this.Configuration.Controls.Add(this.GroupBoxTimeHost);
            this.Configuration.Controls.Add(this.MainMeterGroupBox);
            this.Configuration.Controls.Add(this.ReportPeriodGroupBox);
            this.Configuration.Controls.Add(this.ModemGroupBox);
            this.Configuration.Controls.Add(this.HostServerGroupBox);
            this.Configuration.Controls.Add(this.PictureBoxDorsaroConfigTab);
            this.Configuration.Controls.Add(this.DefaultConfigurationGroup);
            this.Configuration.Controls.Add(this.txtUnitMACAddress);
            this.Configuration.Controls.Add(this.txtUnitIPAddress);
            this.Configuration.Controls.Add(this.txtUnitConfigRevision);
            this.Configuration.Controls.Add(this.lblIPAddress);
            this.Configuration.Controls.Add(this.lblConfigRev);
            this.Configuration.Controls.Add(this.lblMAC);
            this.Configuration.Controls.Add(this.PictureBoxClientConfigTab);
            this.Configuration.Location = new System.Drawing.Point(4, 22);
            this.Configuration.Margin = new System.Windows.Forms.Padding(2);
            this.Configuration.Name = "Configuration";
            this.Configuration.Size = new System.Drawing.Size(1078, 608);
            this.Configuration.TabIndex = 0;
            this.Configuration.Text = "Unit Field Configuration";
            // 
            // GroupBoxTimeHost
            // 
            this.GroupBoxTimeHost.Controls.Add(this.TextBoxNTPHost);
            this.GroupBoxTimeHost.Controls.Add(this.LabelNTPHost);
            this.GroupBoxTimeHost.Location = new System.Drawing.Point(581, 526);
            this.GroupBoxTimeHost.Margin = new System.Windows.Forms.Padding(2);
            this.GroupBoxTimeHost.Name = "GroupBoxTimeHost";
            this.GroupBoxTimeHost.Padding = new System.Windows.Forms.Padding(2);
            this.GroupBoxTimeHost.Size = new System.Drawing.Size(322, 79);
            this.GroupBoxTimeHost.TabIndex = 36;
            this.GroupBoxTimeHost.TabStop = false;
            this.GroupBoxTimeHost.Text = "NTP Host (Time Server)";
            // 
            // TextBoxNTPHost
            // 
            this.TextBoxNTPHost.Location = new System.Drawing.Point(138, 26);
            this.TextBoxNTPHost.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxNTPHost.MaxLength = 15;
            this.TextBoxNTPHost.Name = "TextBoxNTPHost";
            this.TextBoxNTPHost.Size = new System.Drawing.Size(149, 20);
            this.TextBoxNTPHost.TabIndex = 0;
            this.TextBoxNTPHost.TextChanged += new System.EventHandler(this.TextBoxNTPHost_TextChanged);
            // 
            // LabelNTPHost
            // 
            this.LabelNTPHost.Location = new System.Drawing.Point(61, 26);
            this.LabelNTPHost.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LabelNTPHost.Name = "LabelNTPHost";
            this.LabelNTPHost.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.LabelNTPHost.Size = new System.Drawing.Size(74, 17);
            this.LabelNTPHost.TabIndex = 51;
            this.LabelNTPHost.Text = "IP Address:";
            this.LabelNTPHost.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MainMeterGroupBox
            // 
            this.MainMeterGroupBox.Controls.Add(this.PhaseCompCombo);
            this.MainMeterGroupBox.Controls.Add(this.PhaseCompLabel);
            this.MainMeterGroupBox.Controls.Add(this.txtPTRatio);
            this.MainMeterGroupBox.Controls.Add(this.lblMainVoltage);
            this.MainMeterGroupBox.Location = new System.Drawing.Point(581, 26);
            this.MainMeterGroupBox.Margin = new System.Windows.Forms.Padding(2);
            this.MainMeterGroupBox.Name = "MainMeterGroupBox";
            this.MainMeterGroupBox.Padding = new System.Windows.Forms.Padding(2);
            this.MainMeterGroupBox.Size = new System.Drawing.Size(322, 69);
            this.MainMeterGroupBox.TabIndex = 4;
            this.MainMeterGroupBox.TabStop = false;
            this.MainMeterGroupBox.Text = "Main Meter";
            // 
            // PhaseCompCombo
            // 
            this.PhaseCompCombo.FormattingEnabled = true;
            this.PhaseCompCombo.Items.AddRange(new object[] {
            "Disabled",
            "10",
            "8",
            "6",
            "5"});
            this.PhaseCompCombo.Location = new System.Drawing.Point(224, 39);
            this.PhaseCompCombo.Name = "PhaseCompCombo";
            this.PhaseCompCombo.Size = new System.Drawing.Size(80, 21);
            this.PhaseCompCombo.TabIndex = 3;
            this.PhaseCompCombo.Text = "Disabled";
            this.PhaseCompCombo.Visible = false;
            this.PhaseCompCombo.TextChanged += new System.EventHandler(this.PhaseCompCombo_TextChanged);
            // 
            // PhaseCompLabel
            // 
            this.PhaseCompLabel.Location = new System.Drawing.Point(18, 40);
            this.PhaseCompLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.PhaseCompLabel.Name = "PhaseCompLabel";
            this.PhaseCompLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.PhaseCompLabel.Size = new System.Drawing.Size(205, 18);
            this.PhaseCompLabel.TabIndex = 1;
            this.PhaseCompLabel.Text = "Phase Comp For Dorsaro PT Module:";
            this.PhaseCompLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.PhaseCompLabel.Visible = false;
            // 
            // txtPTRatio
            // 
            this.txtPTRatio.Location = new System.Drawing.Point(224, 15);
            this.txtPTRatio.Margin = new System.Windows.Forms.Padding(2);
            this.txtPTRatio.MaxLength = 5;
            this.txtPTRatio.Name = "txtPTRatio";
            this.txtPTRatio.Size = new System.Drawing.Size(58, 20);
            this.txtPTRatio.TabIndex = 0;
            this.txtPTRatio.Text = "1.000";
            // 
            // lblMainVoltage
            // 
            this.lblMainVoltage.Location = new System.Drawing.Point(150, 17);
            this.lblMainVoltage.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMainVoltage.Name = "lblMainVoltage";
            this.lblMainVoltage.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblMainVoltage.Size = new System.Drawing.Size(74, 17);
            this.lblMainVoltage.TabIndex = 0;
            this.lblMainVoltage.Text = "PT Ratio:";
            this.lblMainVoltage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ReportPeriodGroupBox
            // 
            this.ReportPeriodGroupBox.Controls.Add(this.ReportingOptionsTabCtrl);
            this.ReportPeriodGroupBox.Location = new System.Drawing.Point(2, 310);
            this.ReportPeriodGroupBox.Margin = new System.Windows.Forms.Padding(2);
            this.ReportPeriodGroupBox.Name = "ReportPeriodGroupBox";
            this.ReportPeriodGroupBox.Padding = new System.Windows.Forms.Padding(2);
            this.ReportPeriodGroupBox.Size = new System.Drawing.Size(556, 312);
            this.ReportPeriodGroupBox.TabIndex = 0;
            this.ReportPeriodGroupBox.TabStop = false;
            this.ReportPeriodGroupBox.Text = "Report";
            // 
            // ReportingOptionsTabCtrl
            // 
            this.ReportingOptionsTabCtrl.Controls.Add(this.PeriodTabPage);
            this.ReportingOptionsTabCtrl.Controls.Add(this.TypesTabPage);
            this.ReportingOptionsTabCtrl.Controls.Add(this.IntervalTabPage);
            this.ReportingOptionsTabCtrl.Controls.Add(this.CalcAndFormatPage);
            this.ReportingOptionsTabCtrl.Controls.Add(this.BACnet);
            this.ReportingOptionsTabCtrl.Controls.Add(this.RtuTab);
            this.ReportingOptionsTabCtrl.Controls.Add(this.DemandTab);
            this.ReportingOptionsTabCtrl.Location = new System.Drawing.Point(4, 20);
            this.ReportingOptionsTabCtrl.Margin = new System.Windows.Forms.Padding(2);
            this.ReportingOptionsTabCtrl.Name = "ReportingOptionsTabCtrl";
            this.ReportingOptionsTabCtrl.SelectedIndex = 0;
            this.ReportingOptionsTabCtrl.Size = new System.Drawing.Size(548, 275);
            this.ReportingOptionsTabCtrl.TabIndex = 0;
            // 
            // PeriodTabPage
            // 
            this.PeriodTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.PeriodTabPage.Controls.Add(this.label35);
            this.PeriodTabPage.Controls.Add(this.cbInterval);
            this.PeriodTabPage.Controls.Add(this.label3);
            this.PeriodTabPage.Location = new System.Drawing.Point(4, 22);
            this.PeriodTabPage.Margin = new System.Windows.Forms.Padding(2);
            this.PeriodTabPage.Name = "PeriodTabPage";
            this.PeriodTabPage.Size = new System.Drawing.Size(540, 249);
            this.PeriodTabPage.TabIndex = 0;
            this.PeriodTabPage.Text = "Recording Interval";
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(294, 90);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(176, 34);
            this.label35.TabIndex = 60;
            this.label35.Text = "A 60 minute interval cannot be  used with sliding window demand.";
            // 
            // cbInterval
            // 
            this.cbInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbInterval.Location = new System.Drawing.Point(219, 92);
            this.cbInterval.Margin = new System.Windows.Forms.Padding(2);
            this.cbInterval.Name = "cbInterval";
            this.cbInterval.Size = new System.Drawing.Size(70, 21);
            this.cbInterval.TabIndex = 0;
            this.mainFrmToolTip.SetToolTip(this.cbInterval, "Defines the period between timestamps for accumulators and registers");
            this.cbInterval.SelectedIndexChanged += new System.EventHandler(this.cbInterval_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(20, 91);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label3.Size = new System.Drawing.Size(193, 22);
            this.label3.TabIndex = 45;
            this.label3.Text = "Recording Interval in Minutes:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TypesTabPage
            // 
            this.TypesTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.TypesTabPage.Controls.Add(this.cbPresentVaDemand);
            this.TypesTabPage.Controls.Add(this.cbPresentDemand);
            this.TypesTabPage.Controls.Add(this.cbRegisterReporting);
            this.TypesTabPage.Controls.Add(this.cbRegistersAndIntervalReporting);
            this.TypesTabPage.Controls.Add(this.cbPeakVaDemand);
            this.TypesTabPage.Controls.Add(this.eventsGroupBox);
            this.TypesTabPage.Controls.Add(this.cbPeakCurrent);
            this.TypesTabPage.Controls.Add(this.cbPeakDemand);
            this.TypesTabPage.Controls.Add(this.cbVARHoursReceived);
            this.TypesTabPage.Controls.Add(this.cbVARHoursDelivered);
            this.TypesTabPage.Controls.Add(this.cbVAHours);
            this.TypesTabPage.Controls.Add(this.cbWHReceived);
            this.TypesTabPage.Controls.Add(this.cbWHDelivered);
            this.TypesTabPage.Controls.Add(this.cbPulses);
            this.TypesTabPage.Controls.Add(this.cbCurrent);
            this.TypesTabPage.Controls.Add(this.cbVoltage);
            this.TypesTabPage.Location = new System.Drawing.Point(4, 22);
            this.TypesTabPage.Margin = new System.Windows.Forms.Padding(2);
            this.TypesTabPage.Name = "TypesTabPage";
            this.TypesTabPage.Size = new System.Drawing.Size(540, 249);
            this.TypesTabPage.TabIndex = 1;
            this.TypesTabPage.Text = "Types";
            // 
            // cbPresentVaDemand
            // 
            this.cbPresentVaDemand.AutoSize = true;
            this.cbPresentVaDemand.Location = new System.Drawing.Point(169, 63);
            this.cbPresentVaDemand.Name = "cbPresentVaDemand";
            this.cbPresentVaDemand.Size = new System.Drawing.Size(122, 17);
            this.cbPresentVaDemand.TabIndex = 17;
            this.cbPresentVaDemand.Text = "Present VA Demand";
            this.cbPresentVaDemand.UseVisualStyleBackColor = true;
            this.cbPresentVaDemand.CheckedChanged += new System.EventHandler(this.cbPresentVaDemand_CheckedChanged);
            // 
            // cbPresentDemand
            // 
            this.cbPresentDemand.AutoSize = true;
            this.cbPresentDemand.Location = new System.Drawing.Point(169, 37);
            this.cbPresentDemand.Name = "cbPresentDemand";
            this.cbPresentDemand.Size = new System.Drawing.Size(153, 17);
            this.cbPresentDemand.TabIndex = 16;
            this.cbPresentDemand.Text = "Present Watt Del. Demand";
            this.cbPresentDemand.UseVisualStyleBackColor = true;
            this.cbPresentDemand.CheckedChanged += new System.EventHandler(this.cbPresentDemand_CheckedChanged);
            // 
            // cbRegisterReporting
            // 
            this.cbRegisterReporting.AutoSize = true;
            this.cbRegisterReporting.Location = new System.Drawing.Point(209, 10);
            this.cbRegisterReporting.Name = "cbRegisterReporting";
            this.cbRegisterReporting.Size = new System.Drawing.Size(113, 17);
            this.cbRegisterReporting.TabIndex = 15;
            this.cbRegisterReporting.Text = "Register Reporting";
            this.mainFrmToolTip.SetToolTip(this.cbRegisterReporting, "Register records are generated every recording interval. No interval records are generated.'");
            this.cbRegisterReporting.UseVisualStyleBackColor = true;
            this.cbRegisterReporting.CheckedChanged += new System.EventHandler(this.cbRegisterReporting_CheckedChanged);
            // 
            // cbRegistersAndIntervalReporting
            // 
            this.cbRegistersAndIntervalReporting.AutoSize = true;
            this.cbRegistersAndIntervalReporting.Checked = true;
            this.cbRegistersAndIntervalReporting.Location = new System.Drawing.Point(10, 10);
            this.cbRegistersAndIntervalReporting.Name = "cbRegistersAndIntervalReporting";
            this.cbRegistersAndIntervalReporting.Size = new System.Drawing.Size(173, 17);
            this.cbRegistersAndIntervalReporting.TabIndex = 14;
            this.cbRegistersAndIntervalReporting.TabStop = true;
            this.cbRegistersAndIntervalReporting.Text = "Register And Interval Reporting";
            this.mainFrmToolTip.SetToolTip(this.cbRegistersAndIntervalReporting, "Intervals records are generated at every recording interval. Register records every day and at report time.");
            this.cbRegistersAndIntervalReporting.UseVisualStyleBackColor = true;
            this.cbRegistersAndIntervalReporting.CheckedChanged += new System.EventHandler(this.cbRegistersAndIntervalReporting_CheckedChanged);
            // 
            // cbPeakVaDemand
            // 
            this.cbPeakVaDemand.Location = new System.Drawing.Point(10, 212);
            this.cbPeakVaDemand.Margin = new System.Windows.Forms.Padding(2);
            this.cbPeakVaDemand.Name = "cbPeakVaDemand";
            this.cbPeakVaDemand.Size = new System.Drawing.Size(239, 24);
            this.cbPeakVaDemand.TabIndex = 12;
            this.cbPeakVaDemand.Text = "Peak VA Demand";
            this.cbPeakVaDemand.CheckedChanged += new System.EventHandler(this.cbPeakVaDemand_CheckedChanged);
            // 
            // eventsGroupBox
            // 
            this.eventsGroupBox.Controls.Add(this.radioAllEvents);
            this.eventsGroupBox.Controls.Add(this.radioWarningEvents);
            this.eventsGroupBox.Controls.Add(this.radioErrorEvents);
            this.eventsGroupBox.Controls.Add(this.radioNoEvents);
            this.eventsGroupBox.Location = new System.Drawing.Point(295, 127);
            this.eventsGroupBox.Name = "eventsGroupBox";
            this.eventsGroupBox.Size = new System.Drawing.Size(214, 113);
            this.eventsGroupBox.TabIndex = 11;
            this.eventsGroupBox.TabStop = false;
            this.eventsGroupBox.Text = "Events Reporting";
            // 
            // radioAllEvents
            // 
            this.radioAllEvents.AutoSize = true;
            this.radioAllEvents.Location = new System.Drawing.Point(6, 85);
            this.radioAllEvents.Name = "radioAllEvents";
            this.radioAllEvents.Size = new System.Drawing.Size(181, 17);
            this.radioAllEvents.TabIndex = 3;
            this.radioAllEvents.TabStop = true;
            this.radioAllEvents.Tag = "This option uses the most memory for event reporting.";
            this.radioAllEvents.Text = "All Events Including Informational";
            this.mainFrmToolTip.SetToolTip(this.radioAllEvents, "This option uses the most memory.");
            this.radioAllEvents.UseVisualStyleBackColor = true;
            // 
            // radioWarningEvents
            // 
            this.radioWarningEvents.AutoSize = true;
            this.radioWarningEvents.Location = new System.Drawing.Point(6, 64);
            this.radioWarningEvents.Name = "radioWarningEvents";
            this.radioWarningEvents.Size = new System.Drawing.Size(147, 17);
            this.radioWarningEvents.TabIndex = 2;
            this.radioWarningEvents.TabStop = true;
            this.radioWarningEvents.Text = "Error and Warning Events";
            this.mainFrmToolTip.SetToolTip(this.radioWarningEvents, "Errors and Warnings will be reported.");
            this.radioWarningEvents.UseVisualStyleBackColor = true;
            // 
            // radioErrorEvents
            // 
            this.radioErrorEvents.AutoSize = true;
            this.radioErrorEvents.Location = new System.Drawing.Point(6, 43);
            this.radioErrorEvents.Name = "radioErrorEvents";
            this.radioErrorEvents.Size = new System.Drawing.Size(83, 17);
            this.radioErrorEvents.TabIndex = 1;
            this.radioErrorEvents.TabStop = true;
            this.radioErrorEvents.Text = "Error Events";
            this.mainFrmToolTip.SetToolTip(this.radioErrorEvents, "Only errors will be reported.");
            this.radioErrorEvents.UseVisualStyleBackColor = true;
            // 
            // radioNoEvents
            // 
            this.radioNoEvents.AutoSize = true;
            this.radioNoEvents.Checked = true;
            this.radioNoEvents.Location = new System.Drawing.Point(6, 22);
            this.radioNoEvents.Name = "radioNoEvents";
            this.radioNoEvents.Size = new System.Drawing.Size(75, 17);
            this.radioNoEvents.TabIndex = 0;
            this.radioNoEvents.TabStop = true;
            this.radioNoEvents.Tag = "This option for events uses no extra memory on the device.";
            this.radioNoEvents.Text = "No Events";
            this.radioNoEvents.UseVisualStyleBackColor = true;
            // 
            // cbPeakCurrent
            // 
            this.cbPeakCurrent.Location = new System.Drawing.Point(10, 186);
            this.cbPeakCurrent.Margin = new System.Windows.Forms.Padding(2);
            this.cbPeakCurrent.Name = "cbPeakCurrent";
            this.cbPeakCurrent.Size = new System.Drawing.Size(239, 26);
            this.cbPeakCurrent.TabIndex = 7;
            this.cbPeakCurrent.Text = "Peak Current";
            // 
            // cbPeakDemand
            // 
            this.cbPeakDemand.Location = new System.Drawing.Point(10, 160);
            this.cbPeakDemand.Margin = new System.Windows.Forms.Padding(2);
            this.cbPeakDemand.Name = "cbPeakDemand";
            this.cbPeakDemand.Size = new System.Drawing.Size(239, 26);
            this.cbPeakDemand.TabIndex = 6;
            this.cbPeakDemand.Text = "Peak Watt Del. Demand";
            this.cbPeakDemand.CheckedChanged += new System.EventHandler(this.cbPeakDemand_CheckedChanged);
            // 
            // cbVARHoursReceived
            // 
            this.cbVARHoursReceived.Location = new System.Drawing.Point(10, 110);
            this.cbVARHoursReceived.Margin = new System.Windows.Forms.Padding(2);
            this.cbVARHoursReceived.Name = "cbVARHoursReceived";
            this.cbVARHoursReceived.Size = new System.Drawing.Size(170, 25);
            this.cbVARHoursReceived.TabIndex = 3;
            this.cbVARHoursReceived.Text = "VAR Hours Received";
            // 
            // cbVARHoursDelivered
            // 
            this.cbVARHoursDelivered.Location = new System.Drawing.Point(10, 84);
            this.cbVARHoursDelivered.Margin = new System.Windows.Forms.Padding(2);
            this.cbVARHoursDelivered.Name = "cbVARHoursDelivered";
            this.cbVARHoursDelivered.Size = new System.Drawing.Size(170, 26);
            this.cbVARHoursDelivered.TabIndex = 2;
            this.cbVARHoursDelivered.Text = "VAR Hours Delivered";
            // 
            // cbVAHours
            // 
            this.cbVAHours.Location = new System.Drawing.Point(10, 135);
            this.cbVAHours.Margin = new System.Windows.Forms.Padding(2);
            this.cbVAHours.Name = "cbVAHours";
            this.cbVAHours.Size = new System.Drawing.Size(239, 25);
            this.cbVAHours.TabIndex = 4;
            this.cbVAHours.Text = "VA Hours";
            // 
            // cbWHReceived
            // 
            this.cbWHReceived.Location = new System.Drawing.Point(10, 58);
            this.cbWHReceived.Margin = new System.Windows.Forms.Padding(2);
            this.cbWHReceived.Name = "cbWHReceived";
            this.cbWHReceived.Size = new System.Drawing.Size(157, 26);
            this.cbWHReceived.TabIndex = 1;
            this.cbWHReceived.Text = "Watt Hours Received";
            // 
            // cbWHDelivered
            // 
            this.cbWHDelivered.Checked = true;
            this.cbWHDelivered.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbWHDelivered.Location = new System.Drawing.Point(10, 32);
            this.cbWHDelivered.Margin = new System.Windows.Forms.Padding(2);
            this.cbWHDelivered.Name = "cbWHDelivered";
            this.cbWHDelivered.Size = new System.Drawing.Size(170, 26);
            this.cbWHDelivered.TabIndex = 0;
            this.cbWHDelivered.Text = "Watt Hours Delivered";
            this.cbWHDelivered.CheckedChanged += new System.EventHandler(this.cbWHDelivered_CheckedChanged);
            // 
            // cbPulses
            // 
            this.cbPulses.Location = new System.Drawing.Point(427, 32);
            this.cbPulses.Margin = new System.Windows.Forms.Padding(2);
            this.cbPulses.Name = "cbPulses";
            this.cbPulses.Size = new System.Drawing.Size(82, 26);
            this.cbPulses.TabIndex = 9;
            this.cbPulses.Text = "Pulses";
            // 
            // cbCurrent
            // 
            this.cbCurrent.Location = new System.Drawing.Point(427, 59);
            this.cbCurrent.Margin = new System.Windows.Forms.Padding(2);
            this.cbCurrent.Name = "cbCurrent";
            this.cbCurrent.Size = new System.Drawing.Size(82, 25);
            this.cbCurrent.TabIndex = 10;
            this.cbCurrent.Text = "Current";
            // 
            // cbVoltage
            // 
            this.cbVoltage.Location = new System.Drawing.Point(427, 6);
            this.cbVoltage.Margin = new System.Windows.Forms.Padding(2);
            this.cbVoltage.Name = "cbVoltage";
            this.cbVoltage.Size = new System.Drawing.Size(82, 26);
            this.cbVoltage.TabIndex = 8;
            this.cbVoltage.Text = "Voltage";
            // 
            // IntervalTabPage
            // 
            this.IntervalTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.IntervalTabPage.Controls.Add(this.cbDisableNtpTimeCorrection);
            this.IntervalTabPage.Controls.Add(this.cbDisableFTP);
            this.IntervalTabPage.Controls.Add(this.ReportingScheduleGroup);
            this.IntervalTabPage.Location = new System.Drawing.Point(4, 22);
            this.IntervalTabPage.Margin = new System.Windows.Forms.Padding(2);
            this.IntervalTabPage.Name = "IntervalTabPage";
            this.IntervalTabPage.Size = new System.Drawing.Size(540, 249);
            this.IntervalTabPage.TabIndex = 2;
            this.IntervalTabPage.Text = "Reporting Schedule";
            // 
            // cbDisableNtpTimeCorrection
            // 
            this.cbDisableNtpTimeCorrection.AutoSize = true;
            this.cbDisableNtpTimeCorrection.Location = new System.Drawing.Point(190, 227);
            this.cbDisableNtpTimeCorrection.Name = "cbDisableNtpTimeCorrection";
            this.cbDisableNtpTimeCorrection.Size = new System.Drawing.Size(166, 17);
            this.cbDisableNtpTimeCorrection.TabIndex = 3;
            this.cbDisableNtpTimeCorrection.Text = "Disable NTP Time Correction.";
            this.cbDisableNtpTimeCorrection.UseVisualStyleBackColor = true;
            this.cbDisableNtpTimeCorrection.CheckedChanged += new System.EventHandler(this.cbDisableNtpTimeCorrection_CheckedChanged);
            // 
            // cbDisableFTP
            // 
            this.cbDisableFTP.AutoSize = true;
            this.cbDisableFTP.Location = new System.Drawing.Point(30, 227);
            this.cbDisableFTP.Name = "cbDisableFTP";
            this.cbDisableFTP.Size = new System.Drawing.Size(136, 17);
            this.cbDisableFTP.TabIndex = 2;
            this.cbDisableFTP.Text = "Disable FTP Reporting.";
            this.cbDisableFTP.UseVisualStyleBackColor = true;
            this.cbDisableFTP.CheckedChanged += new System.EventHandler(this.cbDisableFTPAndNTP_CheckedChanged);
            // 
            // ReportingScheduleGroup
            // 
            this.ReportingScheduleGroup.Controls.Add(this.TimeZoneWarnlabel);
            this.ReportingScheduleGroup.Controls.Add(this.TimeZoneLabel);
            this.ReportingScheduleGroup.Controls.Add(this.cbReportingTimeZone);
            this.ReportingScheduleGroup.Controls.Add(this.dtEndTime);
            this.ReportingScheduleGroup.Controls.Add(this.dtStartTime);
            this.ReportingScheduleGroup.Controls.Add(this.lblEndTime);
            this.ReportingScheduleGroup.Controls.Add(this.lblStartTime);
            this.ReportingScheduleGroup.Controls.Add(this.nudRealInterval);
            this.ReportingScheduleGroup.Controls.Add(this.label18);
            this.ReportingScheduleGroup.Controls.Add(this.rbRealIntervalMinutes);
            this.ReportingScheduleGroup.Controls.Add(this.rbRealIntervalDaily);
            this.ReportingScheduleGroup.Location = new System.Drawing.Point(15, 18);
            this.ReportingScheduleGroup.Margin = new System.Windows.Forms.Padding(2);
            this.ReportingScheduleGroup.Name = "ReportingScheduleGroup";
            this.ReportingScheduleGroup.Padding = new System.Windows.Forms.Padding(2);
            this.ReportingScheduleGroup.Size = new System.Drawing.Size(508, 199);
            this.ReportingScheduleGroup.TabIndex = 1;
            this.ReportingScheduleGroup.TabStop = false;
            // 
            // TimeZoneWarnlabel
            // 
            this.TimeZoneWarnlabel.AutoSize = true;
            this.TimeZoneWarnlabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TimeZoneWarnlabel.ForeColor = System.Drawing.Color.Firebrick;
            this.TimeZoneWarnlabel.Location = new System.Drawing.Point(133, 81);
            this.TimeZoneWarnlabel.Name = "TimeZoneWarnlabel";
            this.TimeZoneWarnlabel.Size = new System.Drawing.Size(259, 26);
            this.TimeZoneWarnlabel.TabIndex = 38;
            this.TimeZoneWarnlabel.Text = "Must be set correctly for all programmed times to work\r\nas expected. Daylight savings NOT supported.";
            // 
            // TimeZoneLabel
            // 
            this.TimeZoneLabel.AutoSize = true;
            this.TimeZoneLabel.Location = new System.Drawing.Point(20, 60);
            this.TimeZoneLabel.Name = "TimeZoneLabel";
            this.TimeZoneLabel.Size = new System.Drawing.Size(110, 13);
            this.TimeZoneLabel.TabIndex = 19;
            this.TimeZoneLabel.Text = "Reporting Time Zone:";
            // 
            // cbReportingTimeZone
            // 
            this.cbReportingTimeZone.DropDownHeight = 240;
            this.cbReportingTimeZone.FormattingEnabled = true;
            this.cbReportingTimeZone.IntegralHeight = false;
            this.cbReportingTimeZone.Location = new System.Drawing.Point(136, 57);
            this.cbReportingTimeZone.Name = "cbReportingTimeZone";
            this.cbReportingTimeZone.Size = new System.Drawing.Size(246, 21);
            this.cbReportingTimeZone.TabIndex = 18;
            this.mainFrmToolTip.SetToolTip(this.cbReportingTimeZone, "Used to convert specified times to UTC on the device.");
            this.cbReportingTimeZone.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cbReportingTimeZone_KeyUp);
            // 
            // dtEndTime
            // 
            this.dtEndTime.CustomFormat = "hh:mm tt";
            this.dtEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEndTime.Location = new System.Drawing.Point(136, 139);
            this.dtEndTime.Margin = new System.Windows.Forms.Padding(2);
            this.dtEndTime.Name = "dtEndTime";
            this.dtEndTime.ShowUpDown = true;
            this.dtEndTime.Size = new System.Drawing.Size(139, 20);
            this.dtEndTime.TabIndex = 5;
            this.dtEndTime.Visible = false;
            this.dtEndTime.ValueChanged += new System.EventHandler(this.dtEndTime_ValueChanged);
            // 
            // dtStartTime
            // 
            this.dtStartTime.CustomFormat = "hh:mm tt";
            this.dtStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStartTime.Location = new System.Drawing.Point(136, 115);
            this.dtStartTime.Margin = new System.Windows.Forms.Padding(2);
            this.dtStartTime.Name = "dtStartTime";
            this.dtStartTime.ShowUpDown = true;
            this.dtStartTime.Size = new System.Drawing.Size(139, 20);
            this.dtStartTime.TabIndex = 4;
            this.dtStartTime.Visible = false;
            this.dtStartTime.ValueChanged += new System.EventHandler(this.dtStartTime_ValueChanged);
            // 
            // lblEndTime
            // 
            this.lblEndTime.Location = new System.Drawing.Point(62, 139);
            this.lblEndTime.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblEndTime.Name = "lblEndTime";
            this.lblEndTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblEndTime.Size = new System.Drawing.Size(74, 18);
            this.lblEndTime.TabIndex = 37;
            this.lblEndTime.Text = "End Time:";
            this.lblEndTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblEndTime.Visible = false;
            // 
            // lblStartTime
            // 
            this.lblStartTime.Location = new System.Drawing.Point(62, 115);
            this.lblStartTime.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblStartTime.Size = new System.Drawing.Size(74, 16);
            this.lblStartTime.TabIndex = 36;
            this.lblStartTime.Text = "Start Time:";
            this.lblStartTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblStartTime.Visible = false;
            // 
            // nudRealInterval
            // 
            this.nudRealInterval.Location = new System.Drawing.Point(108, 20);
            this.nudRealInterval.Margin = new System.Windows.Forms.Padding(2);
            this.nudRealInterval.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.nudRealInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.nudRealInterval.Name = "nudRealInterval";
            this.nudRealInterval.Size = new System.Drawing.Size(64, 20);
            this.nudRealInterval.TabIndex = 2;
            this.nudRealInterval.ValueChanged += new System.EventHandler(this.nudRealInterval_ValueChanged);
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(172, 22);
            this.label18.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(56, 18);
            this.label18.TabIndex = 3;
            this.label18.Text = "Minutes";
            // 
            // rbRealIntervalMinutes
            // 
            this.rbRealIntervalMinutes.Location = new System.Drawing.Point(90, 18);
            this.rbRealIntervalMinutes.Margin = new System.Windows.Forms.Padding(2);
            this.rbRealIntervalMinutes.Name = "rbRealIntervalMinutes";
            this.rbRealIntervalMinutes.Size = new System.Drawing.Size(18, 25);
            this.rbRealIntervalMinutes.TabIndex = 1;
            // 
            // rbRealIntervalDaily
            // 
            this.rbRealIntervalDaily.Checked = true;
            this.rbRealIntervalDaily.Location = new System.Drawing.Point(25, 18);
            this.rbRealIntervalDaily.Margin = new System.Windows.Forms.Padding(2);
            this.rbRealIntervalDaily.Name = "rbRealIntervalDaily";
            this.rbRealIntervalDaily.Size = new System.Drawing.Size(55, 25);
            this.rbRealIntervalDaily.TabIndex = 0;
            this.rbRealIntervalDaily.TabStop = true;
            this.rbRealIntervalDaily.Text = "Daily";
            this.rbRealIntervalDaily.CheckedChanged += new System.EventHandler(this.rbRealIntervalDaily_CheckedChanged);
            // 
            // CalcAndFormatPage
            // 
            this.CalcAndFormatPage.BackColor = System.Drawing.SystemColors.Control;
            this.CalcAndFormatPage.Controls.Add(this.PowerFactorGroupBox);
            this.CalcAndFormatPage.Location = new System.Drawing.Point(4, 22);
            this.CalcAndFormatPage.Margin = new System.Windows.Forms.Padding(2);
            this.CalcAndFormatPage.Name = "CalcAndFormatPage";
            this.CalcAndFormatPage.Size = new System.Drawing.Size(540, 249);
            this.CalcAndFormatPage.TabIndex = 3;
            this.CalcAndFormatPage.Text = "Calculations & Format";
            // 
            // PowerFactorGroupBox
            // 
            this.PowerFactorGroupBox.Controls.Add(this.groupBox11);
            this.PowerFactorGroupBox.Controls.Add(this.groupBox10);
            this.PowerFactorGroupBox.Location = new System.Drawing.Point(134, 11);
            this.PowerFactorGroupBox.Margin = new System.Windows.Forms.Padding(2);
            this.PowerFactorGroupBox.Name = "PowerFactorGroupBox";
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuItem AboutMenuItem;
        private System.Windows.Forms.TextBox AdapterCardPartTxt;
        private System.Windows.Forms.TextBox AdapterCardRevTxt;
        private System.Windows.Forms.TextBox AdapterCardSerialNumTxt;
        private System.Windows.Forms.GroupBox AdapterGroupPanel;
        private System.Windows.Forms.Button AdjustDialReadingsBtn;
        private System.Windows.Forms.ToolStripStatusLabel AppStatusLabel;
        private System.Windows.Forms.RadioButton ArithmeticPwrFacRadio;
        private System.Windows.Forms.TabPage BACnet;
        private System.Windows.Forms.TextBox BACnetBBMDAddrText;
        private System.Windows.Forms.TextBox BACnetBBMDTtlText;
        private System.Windows.Forms.TextBox BACnetDescText;
        private System.Windows.Forms.TextBox BACnetIDText;
        private System.Windows.Forms.TextBox BACnetLocationText;
        private System.Windows.Forms.TextBox BACnetObjNameText;
        private System.Windows.Forms.TextBox BACnetPortText;
        private System.Windows.Forms.TextBox BACnetSoftVerText;
        private System.Windows.Forms.TextBox BACnetUTCOffsetText;
        private System.Windows.Forms.TextBox BACnetVendIdText;
        private System.Windows.Forms.TextBox BACnetVendorNameText;
        private System.Windows.Forms.Label badgeNumberLabel;
        private System.Windows.Forms.TextBox BadgeNumPadding;
        private System.Windows.Forms.RadioButton BlockDemandRadio;
        private System.Windows.Forms.Button ButtonBNAssignNumbers;
        private System.Windows.Forms.Button ButtonChangeAllProbes;
        private System.Windows.Forms.Button ButtonChangeProbesCurrent;
        private System.Windows.Forms.Button ButtonLoadShippingTemplate;
        private System.Windows.Forms.Button ButtonResetDialReadings;
        private System.Windows.Forms.Button ButtonSendPCTime;
        private System.Windows.Forms.TabPage CalcAndFormatPage;
        private System.Windows.Forms.ComboBox cb3350ProbePhase;
        private System.Windows.Forms.ComboBox cbATString;
        private System.Windows.Forms.CheckBox cbCurrent;
        private System.Windows.Forms.ComboBox cbDemandInterval;
        private System.Windows.Forms.ComboBox cbDemandSubInterval;
        private System.Windows.Forms.CheckBox cbDisableFTP;
        private System.Windows.Forms.CheckBox cbDisableNtpTimeCorrection;
        private System.Windows.Forms.CheckBox cbIntegratorUsed;
        private System.Windows.Forms.ComboBox cbInterval;
        private System.Windows.Forms.CheckBox cbMeterEnabled;
        private System.Windows.Forms.ComboBox cbModelNumber;
        private System.Windows.Forms.ComboBox cbMsrmtType;
        private System.Windows.Forms.CheckBox cbPeakCurrent;
        private System.Windows.Forms.CheckBox cbPeakDemand;
        private System.Windows.Forms.CheckBox cbPeakVaDemand;
        private System.Windows.Forms.CheckBox cbPresentDemand;
        private System.Windows.Forms.CheckBox cbPresentVaDemand;
        private System.Windows.Forms.ComboBox cbProbePhase;
        private System.Windows.Forms.CheckBox cbPulses;
        private System.Windows.Forms.RadioButton cbRegisterReporting;
        private System.Windows.Forms.RadioButton cbRegistersAndIntervalReporting;
        private System.Windows.Forms.ComboBox cbReportingTimeZone;
        private System.Windows.Forms.CheckBox cbResetCounters;
        private System.Windows.Forms.CheckBox cbSendTime;
        private System.Windows.Forms.CheckBox cbVAHours;
        private System.Windows.Forms.CheckBox cbVARHoursDelivered;
        private System.Windows.Forms.CheckBox cbVARHoursReceived;
        private System.Windows.Forms.CheckBox cbVoltage;
        private System.Windows.Forms.CheckBox cbWaitForDialTone;
        private System.Windows.Forms.CheckBox cbWHDelivered;
        private System.Windows.Forms.CheckBox cbWHReceived;
        private System.Windows.Forms.CheckBox ChangePasswordBtn;
        private System.Windows.Forms.CheckBox CheckBoxDHCP;
        private System.Windows.Forms.GroupBox CircuitGroup;
        private System.Windows.Forms.GroupBox CircuitsGroup;
        private System.Windows.Forms.ComboBox CommOptionList;
        private System.Windows.Forms.GroupBox CommsOptionGroup;
        private System.Windows.Forms.TabPage Configuration;
        private System.Windows.Forms.TextBox CurrentUtilityPasswordBox;
        private System.Windows.Forms.Label DatabaseWarningLbl;
        private System.Windows.Forms.GroupBox DaughterAssemblyGroupBox;
        private System.Windows.Forms.GroupBox DefaultConfigurationGroup;
        private System.Windows.Forms.Label deliveredDialReadingLabel;
        private System.Windows.Forms.Label DeliveredDialVARhLabel;
        private System.Windows.Forms.GroupBox DemandCalcGroupBox;
        private System.Windows.Forms.Label DemandReportingOnNoticeLabel;
        private System.Windows.Forms.TextBox DemandResetDayBox;
        private System.Windows.Forms.Label DemandResetDayLabel;
        private System.Windows.Forms.CheckBox DemandResetEnabledChk;
        private System.Windows.Forms.GroupBox DemandResetGroup;
        private System.Windows.Forms.TextBox DemandResetPinBox;
        private System.Windows.Forms.DateTimePicker DemandResetTimeBox;
        private System.Windows.Forms.Label DemandResetTimeLabel;
        private System.Windows.Forms.TabPage DemandTab;
        private System.Windows.Forms.DateTimePicker dtEndTime;
        private System.Windows.Forms.DateTimePicker dtStartTime;
        private System.Windows.Forms.Label EnterNewPwdLbl1;
        private System.Windows.Forms.Label EnterNewPwdLbl2;
        private System.Windows.Forms.GroupBox eventsGroupBox;
        private System.Windows.Forms.MenuItem ExitSeparatorMenuItem;
        private System.Windows.Forms.CheckBox FullFlashEraseChk;
        private System.Windows.Forms.Button FWButtonCancel;
        private System.Windows.Forms.Button FWButtonDownload;
        private System.Windows.Forms.Button FWButtonIncrementMAC;
        private System.Windows.Forms.Button FWButtonSendBackupLoad;
        private System.Windows.Forms.Button FWButtonSkinIt;
        private System.Windows.Forms.ComboBox FWComboBoxBackupFirmware;
        private System.Windows.Forms.ComboBox FWComboBoxBaudRate;
        private System.Windows.Forms.ComboBox FWComboBoxBootload;
        private System.Windows.Forms.ComboBox FWComboBoxCOMPort;
        private System.Windows.Forms.ComboBox FWComboBoxFirmware;
        private System.Windows.Forms.ComboBox FWComboBoxHardware;
        private System.Windows.Forms.ComboBox FWComboBoxSFG;
        private System.Windows.Forms.ComboBox FWComboBoxSkin;
        private System.Windows.Forms.GroupBox FWGroupBoxSFG;
        private System.Windows.Forms.Label FWLabelBaudRate;
        private System.Windows.Forms.Label FWLabelBootLoad;
        private System.Windows.Forms.Label FWLabelCOMPort;
        private System.Windows.Forms.Label FWLabelFirmware;
        private System.Windows.Forms.Label FWLabelModel;
        private System.Windows.Forms.Label FWLabelModelPrefix;
        private System.Windows.Forms.RichTextBox FWRichTextBoxStep1;
        private System.Windows.Forms.RichTextBox FWRichTextBoxStep2;
        private System.Windows.Forms.TabPage FWTab;
        private System.Windows.Forms.TextBox FWTextBoxMAC04;
        private System.Windows.Forms.TextBox FWTextBoxMAC05;
        private System.Windows.Forms.TextBox FWTextBoxMAC06;
        private System.Windows.Forms.RichTextBox FWTextBoxResults;
        private System.Windows.Forms.TextBox FWTextBoxWebBannerPrefix;
        private System.Windows.Forms.GroupBox gb3350Probe;
        private System.Windows.Forms.GroupBox gbPulseInfo;
        private System.Windows.Forms.Button GetCurrentDemandResetCodeBtn;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.GroupBox GroupBoxBackupLoad;
        private System.Windows.Forms.GroupBox GroupBoxBadgeNumbering;
        private System.Windows.Forms.GroupBox GroupBoxCurrent;
        private System.Windows.Forms.GroupBox GroupBoxHardware;
        private System.Windows.Forms.GroupBox GroupBoxManufacturingDB;
        private System.Windows.Forms.GroupBox GroupBoxShippingTemplate;
        private System.Windows.Forms.GroupBox GroupBoxSkin;
        private System.Windows.Forms.GroupBox GroupBoxSoftware;
        private System.Windows.Forms.GroupBox GroupBoxStep2;
        private System.Windows.Forms.GroupBox GroupBoxTimeHost;
        private System.Windows.Forms.GroupBox HostServerGroupBox;
        private System.Windows.Forms.RadioButton IECPwrFacFrmtRadio;
        private System.Windows.Forms.RadioButton IEEEPwrFacFrmtRadio;
        private System.Windows.Forms.Button IntegratorOffBtn;
        private System.Windows.Forms.Button IntegratorOnBtn;
        private System.Windows.Forms.TabPage IntervalTabPage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label LabelBadgeNumber;
        private System.Windows.Forms.Label LabelBNExample;
        private System.Windows.Forms.Label LabelBNExample1;
        private System.Windows.Forms.Label LabelBNExample2;
        private System.Windows.Forms.Label LabelBNExampleTo;
        private System.Windows.Forms.Label LabelDBLocation;
        private System.Windows.Forms.Label LabelDNSPrimary;
        private System.Windows.Forms.Label LabelDNSSecondary;
        private System.Windows.Forms.Label LabelNTPHost;
        private System.Windows.Forms.Label LabelProbeCurrent;
        private System.Windows.Forms.Label LabelProgSwitchWarning;
        private System.Windows.Forms.Label lbl3350ProbeCurrent;
        private System.Windows.Forms.Label lbl3350ProbeName;
        private System.Windows.Forms.Label lbl3350ProbePhase;
        private System.Windows.Forms.Label lblAltPhoneNo;
        private System.Windows.Forms.Label lblATString;
        private System.Windows.Forms.Label lblConfigRev;
        private System.Windows.Forms.Label lblEndTime;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.Label lblMAC;
        private System.Windows.Forms.Label lblMainVoltage;
        private System.Windows.Forms.Label lblMsrmtType;
        private System.Windows.Forms.Label lblPhoneNo;
        private System.Windows.Forms.Label lblScaleFactor;
        private System.Windows.Forms.Label lblStartTime;
        private System.Windows.Forms.GroupBox MainAssemblyGroupBox;
        private System.Windows.Forms.ToolTip mainFrmToolTip;
        private System.Windows.Forms.MenuItem MainHelpMenu;
        private System.Windows.Forms.MainMenu MainMenu;
        private System.Windows.Forms.GroupBox MainMeterGroupBox;
        private System.Windows.Forms.MenuItem MainUnitMenu;
        private System.Windows.Forms.Label ManualDemandResetLabel;
        private System.Windows.Forms.TabPage Manufacturing;
        private System.Windows.Forms.DataGridView ManufacturingInfoGrid;
        private System.Windows.Forms.ComboBox ManufacturingProductCombo;
        private System.Windows.Forms.GroupBox MarketingGroupBox;
        private System.Windows.Forms.GroupBox MechanicalAssemblyGroupBox;
        private System.Windows.Forms.MenuItem menuDBConnection;
        private System.Windows.Forms.MenuItem MenuItemCalibrate;
        private System.Windows.Forms.MenuItem MenuItemConnect;
        private System.Windows.Forms.MenuItem MenuItemExit;
        private System.Windows.Forms.MenuItem MenuItemList;
        private System.Windows.Forms.MenuItem MenuItemOpen;
        private System.Windows.Forms.MenuItem MenuItemOpenTemplate;
        private System.Windows.Forms.MenuItem MenuItemPulseTest;
        private System.Windows.Forms.MenuItem MenuItemSave;
        private System.Windows.Forms.MenuItem MenuItemSaveAs;
        private System.Windows.Forms.MenuItem MenuItemSend;
        private System.Windows.Forms.MenuItem MenuItemSeparatorCalibration;
        private System.Windows.Forms.MenuItem MenuItemTemplate;
        private System.Windows.Forms.MenuItem MenuItemTemplateSaveAs;
        private System.Windows.Forms.MenuItem MenuSplitterAfterDb;
        private System.Windows.Forms.MenuItem MenuSplitterAfterSaveAs;
        private System.Windows.Forms.MenuItem MenuSplitterAfterSend;
        private System.Windows.Forms.WebBrowser MeterBrowser;
        private System.Windows.Forms.PictureBox MeterDownloadPicBox;
        private System.Windows.Forms.TabPage MeterPoints;
        private System.Windows.Forms.FlowLayoutPanel MeterPointsButtonPanel;
        private System.Windows.Forms.GroupBox MeterSettingsGroup;
        private System.Windows.Forms.TreeView MetersTreeView;
        private System.Windows.Forms.TabPage MeterWebPagesTab;
        private System.Windows.Forms.GroupBox ModemGroupBox;
        private System.Windows.Forms.TextBox NewUtilityPasswordBox1;
        private System.Windows.Forms.TextBox NewUtilityPasswordBox2;
        private System.Windows.Forms.NumericUpDown nudRealInterval;
        private System.Windows.Forms.TabPage PeriodTabPage;
        private System.Windows.Forms.ComboBox PhaseCompCombo;
        private System.Windows.Forms.Label PhaseCompLabel;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox PictureBoxClientConfigTab;
        private System.Windows.Forms.PictureBox PictureBoxClientManufacturingTab;
        private System.Windows.Forms.PictureBox PictureBoxClientMeterPointsTab;
        private System.Windows.Forms.PictureBox PictureBoxClientProbesTab;
        private System.Windows.Forms.PictureBox PictureBoxDorsaroConfigTab;
        private System.Windows.Forms.PictureBox PictureBoxDorsaroManufacturingTab;
        private System.Windows.Forms.PictureBox PictureBoxDorsaroMeterPointsTab;
        private System.Windows.Forms.PictureBox PictureBoxDorsaroProbesTab;
        private System.Windows.Forms.GroupBox PowerFactorGroupBox;
        private System.Windows.Forms.ComboBox PrimerComboBoxFirmware;
        private System.Windows.Forms.GroupBox ProbeGroup;
        private System.Windows.Forms.TabPage Probes;
        private System.Windows.Forms.TreeView ProbesTreeView;
        private System.Windows.Forms.RadioButton radioAllEvents;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton RadioButtonBNIncrement;
        private System.Windows.Forms.RadioButton radioErrorEvents;
        private System.Windows.Forms.RadioButton radioNoEvents;
        private System.Windows.Forms.RadioButton radioWarningEvents;
        private System.Windows.Forms.RadioButton rbRealIntervalDaily;
        private System.Windows.Forms.RadioButton rbRealIntervalMinutes;
        private System.Windows.Forms.Label receivedDialReadingLabel;
        private System.Windows.Forms.Label ReceivedDialVARhLabel;
        private System.Windows.Forms.TabControl ReportingOptionsTabCtrl;
        private System.Windows.Forms.GroupBox ReportingScheduleGroup;
        private System.Windows.Forms.GroupBox ReportPeriodGroupBox;
        private System.Windows.Forms.Button ResetDemandRdsBtn;
        private System.Windows.Forms.GroupBox RogowskiCoilGroup;
        private System.Windows.Forms.TextBox RTUBaseAddress;
        private System.Windows.Forms.TextBox RTUCommsConfig;
        private System.Windows.Forms.Panel RtuCommsPanel;
        private System.Windows.Forms.TabPage RtuTab;
        private System.Windows.Forms.ComboBox SkinCombo;
        private System.Windows.Forms.Label SkinWarningLabel1;
        private System.Windows.Forms.RadioButton SlidingWindowDemandRadio;
        private System.Windows.Forms.ToolStripStatusLabel StatusBarModelInfo;
        private System.Windows.Forms.ToolStripStatusLabel StatusBarOEMLogo;
        private System.Windows.Forms.ToolStripProgressBar StatusProgressBar;
        private System.Windows.Forms.ToolStripStatusLabel StatusSpacerLabel;
        private System.Windows.Forms.ToolStripStatusLabel StatusSpacerLabel1;
        private System.Windows.Forms.ToolStripStatusLabel StatusSpring1;
        private System.Windows.Forms.Label SubIntervalLabel;
        private System.Windows.Forms.MenuItem TemplateSpliterAfterLoad;
        private System.Windows.Forms.TextBox FWTextBoxMAC01;
        private System.Windows.Forms.TextBox FWTextBoxMAC02;
        private System.Windows.Forms.TextBox FWTextBoxMAC03;
        private System.Windows.Forms.TextBox TextBoxBNBadgeNumber;
        private System.Windows.Forms.TextBox TextBoxBNPrefix;
        private System.Windows.Forms.TextBox TextBoxDBLocation;
        private System.Windows.Forms.TextBox TextBoxDNSPrimary;
        private System.Windows.Forms.TextBox TextBoxDNSSecondary;
        private System.Windows.Forms.TextBox TextBoxMultiProbeCurrent;
        private System.Windows.Forms.TextBox TextBoxNTPHost;
        private System.Windows.Forms.TextBox TextBoxTemplateName;
        private System.Windows.Forms.Label TimeZoneLabel;
        private System.Windows.Forms.Label TimeZoneWarnlabel;
        private System.Windows.Forms.StatusStrip ToolStatusBar;
        private System.Windows.Forms.TextBox txt3350ProbeCurrent;
        private System.Windows.Forms.TextBox txt3350ProbeName;
        private System.Windows.Forms.TextBox txtAltPhoneNo;
        private System.Windows.Forms.TextBox txtATString;
        private System.Windows.Forms.TextBox txtBadgeNumber;
        private System.Windows.Forms.TextBox txtCircuitName;
        private System.Windows.Forms.TextBox txtDaughterPart;
        private System.Windows.Forms.TextBox txtDaughterRevision;
        private System.Windows.Forms.TextBox txtDaughterSerial;
        private System.Windows.Forms.TextBox txtDefaultGateway;
        private System.Windows.Forms.TextBox txtDefaultIPAddress;
        private System.Windows.Forms.TextBox txtDefaultNetmask;
        private System.Windows.Forms.TextBox txtDeliveredDial;
        private System.Windows.Forms.TextBox txtDeliveredVARh;
        private System.Windows.Forms.TextBox txtDownloadDirPath;
        private System.Windows.Forms.TextBox txtFtpPassword;
        private System.Windows.Forms.TextBox txtFtpUserName;
        private System.Windows.Forms.TextBox txtMainPart;
        private System.Windows.Forms.TextBox txtMainRevision;
        private System.Windows.Forms.TextBox txtMainSerial;
        private System.Windows.Forms.TextBox txtMarketPart;
        private System.Windows.Forms.TextBox txtMarketRevision;
        private System.Windows.Forms.TextBox txtMarketSerial;
        private System.Windows.Forms.TextBox txtMechanicalPart;
        private System.Windows.Forms.TextBox txtMechanicalRevision;
        private System.Windows.Forms.TextBox txtMechanicalSerial;
        private System.Windows.Forms.TextBox txtPhoneNo;
        private System.Windows.Forms.TextBox txtPppPassword;
        private System.Windows.Forms.TextBox txtPppUserName;
        private System.Windows.Forms.TextBox txtProbeCurrent;
        private System.Windows.Forms.TextBox txtPTRatio;
        private System.Windows.Forms.TextBox txtReceivedDial;
        private System.Windows.Forms.TextBox txtReceivedVARh;
        private System.Windows.Forms.TextBox txtScaleFactor;
        private System.Windows.Forms.TextBox txtServerIPAddress;
        private System.Windows.Forms.TextBox txtUnitConfigRevision;
        private System.Windows.Forms.TextBox txtUnitIPAddress;
        private System.Windows.Forms.TextBox txtUnitMACAddress;
        private System.Windows.Forms.TextBox txtUploadDirPath;
        private System.Windows.Forms.TextBox txtVAh;
        private System.Windows.Forms.TabPage TypesTabPage;
        private System.Windows.Forms.TabControl UnitInformationTabControl;
        private System.Windows.Forms.Button UpdateMeterDefaultsBtn;
        private System.Windows.Forms.GroupBox UtilityPwdPanel;
        private System.Windows.Forms.Label VAhDialLabel;
        private System.Windows.Forms.RadioButton VectorPwrFacRadio;
    }
}
