namespace Cal6320WinApp
{
    partial class PTPulseTest6X12Form
    {
        private System.Windows.Forms.RadioButton RadioButtonInner;
        private System.Windows.Forms.RadioButton RadioButtonMiddle;
        private System.Windows.Forms.RadioButton RadioButtonOuter;
        private System.Windows.Forms.RadioButton RadioButtonMStar;
        private System.Windows.Forms.CheckBox CheckBoxPTOverride;
        private System.Windows.Forms.TextBox CableNumber;
        private System.Windows.Forms.Label LabelUnitUnderTest;
        private System.Windows.Forms.Button tabButton;
        private System.Windows.Forms.Button button1;
        private int tabColorIndex;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.GroupBoxUnitUnderTest = new System.Windows.Forms.GroupBox();
            this.LabelUnitUnderTest = new System.Windows.Forms.Label();
            this.tabButton = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.CableNumber = new System.Windows.Forms.TextBox();
            this.GroupBox9320Selection = new System.Windows.Forms.GroupBox();
            this.ComboBox9320IP = new System.Windows.Forms.ComboBox();
            this.LabelTimeout = new System.Windows.Forms.Label();
            this.TextBox9320Timeout = new System.Windows.Forms.TextBox();
            this.GroupBoxTestSource = new System.Windows.Forms.GroupBox();
            this.RadioButtonFluke = new System.Windows.Forms.RadioButton();
            this.RadioButtonExternal = new System.Windows.Forms.RadioButton();
            this.RadioButtonMStar = new System.Windows.Forms.RadioButton();
            this.CheckBoxPTOverride = new System.Windows.Forms.CheckBox();
            this.GroupBoxGPIBConfig = new System.Windows.Forms.GroupBox();
            this.LabelBoardId = new System.Windows.Forms.Label();
            this.NumericUpDownGPIBBoard = new System.Windows.Forms.NumericUpDown();
            this.LabelPrimaryAddress = new System.Windows.Forms.Label();
            this.NumericUpDownGPIBPrimary = new System.Windows.Forms.NumericUpDown();
            this.LabelSecondaryAddress = new System.Windows.Forms.Label();
            this.NumericUpDownGPIBSecondary = new System.Windows.Forms.NumericUpDown();
            this.GroupBoxFlukeConfig = new System.Windows.Forms.GroupBox();
            this.LabelVoltage = new System.Windows.Forms.Label();
            this.TextBoxFlukeVoltage = new System.Windows.Forms.TextBox();
            this.LabelCurrent = new System.Windows.Forms.Label();
            this.TextBoxFlukeCurrent = new System.Windows.Forms.TextBox();
            this.LabelFrequency = new System.Windows.Forms.Label();
            this.TextBoxFlukeFrequency = new System.Windows.Forms.TextBox();
            this.LabelWarmup = new System.Windows.Forms.Label();
            this.TextBoxFlukeWarmup = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.RampUpTimeBox = new System.Windows.Forms.TextBox();
            this.LabelActualCurrent = new System.Windows.Forms.Label();
            this.GroupBoxProbeConfig = new System.Windows.Forms.GroupBox();
            this.RadioButtonInner = new System.Windows.Forms.RadioButton();
            this.RadioButtonMiddle = new System.Windows.Forms.RadioButton();
            this.RadioButtonOuter = new System.Windows.Forms.RadioButton();
            this.LabelPrimaryTurns = new System.Windows.Forms.Label();
            this.NumericUpDownPrimaryTurns = new System.Windows.Forms.NumericUpDown();
            this.RogowskiKhLabel = new System.Windows.Forms.Label();
            this.RogowskiKHBox = new System.Windows.Forms.TextBox();
            this.MeterConstantGroupBox = new System.Windows.Forms.GroupBox();
            this.meterConstantLabel = new System.Windows.Forms.Label();
            this.TextBoxMeterConstant = new System.Windows.Forms.TextBox();
            this.LabelRefMeterConstant = new System.Windows.Forms.Label();
            this.TextBoxRefMeterConstant = new System.Windows.Forms.TextBox();
            this.GroupBoxPulseTestSelection = new System.Windows.Forms.GroupBox();
            this.ComboBoxPulseTest = new System.Windows.Forms.ComboBox();
            this.LabelTestDuration = new System.Windows.Forms.Label();
            this.NumericUpDownDuration = new System.Windows.Forms.NumericUpDown();
            this.GroupBoxEnergyType = new System.Windows.Forms.GroupBox();
            this.RadioButtonActive = new System.Windows.Forms.RadioButton();
            this.RadioButtonReactive = new System.Windows.Forms.RadioButton();
            this.RadioButtonApparent = new System.Windows.Forms.RadioButton();
            this.RadioButtonAll = new System.Windows.Forms.RadioButton();
            this.GroupBoxPowerFactors = new System.Windows.Forms.GroupBox();
            this.LabelActive = new System.Windows.Forms.Label();
            this.LabelReactive = new System.Windows.Forms.Label();
            this.CheckBoxPF1 = new System.Windows.Forms.CheckBox();
            this.ButtonPF10 = new System.Windows.Forms.Button();
            this.TextBoxPF1_Limit_Active = new System.Windows.Forms.TextBox();
            this.TextBoxPF1_Limit_Reactive = new System.Windows.Forms.TextBox();
            this.CheckBoxPF05Leading = new System.Windows.Forms.CheckBox();
            this.ButtonPF05Leading = new System.Windows.Forms.Button();
            this.TextBoxPF05Leading_Limit_Active = new System.Windows.Forms.TextBox();
            this.TextBoxPF05Leading_Limit_Reactive = new System.Windows.Forms.TextBox();
            this.CheckBoxPF0866Leading = new System.Windows.Forms.CheckBox();
            this.ButtonPF0866Leading = new System.Windows.Forms.Button();
            this.TextBoxPF0866Leading_Limit_Active = new System.Windows.Forms.TextBox();
            this.TextBoxPF0866Leading_Limit_Reactive = new System.Windows.Forms.TextBox();
            this.CheckBoxPF05Lagging = new System.Windows.Forms.CheckBox();
            this.ButtonPF05Lagging = new System.Windows.Forms.Button();
            this.TextBoxPF05Lagging_Limit_Active = new System.Windows.Forms.TextBox();
            this.TextBoxPF05Lagging_Limit_Reactive = new System.Windows.Forms.TextBox();
            this.CheckBoxPF0Reactive = new System.Windows.Forms.CheckBox();
            this.ButtonPF0Reactive = new System.Windows.Forms.Button();
            this.TextBoxPF0Reactive_Limit_Active = new System.Windows.Forms.TextBox();
            this.TextBoxPF0Reactive_Limit_Reactive = new System.Windows.Forms.TextBox();
            this.ButtonPFALL = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.MorningStarFullLoad = new System.Windows.Forms.Button();
            this.MorningStarLightLoad = new System.Windows.Forms.Button();
            this.MorningStarFullLoadPoint5 = new System.Windows.Forms.Button();
            this.MorningStarRunInner = new System.Windows.Forms.Button();
            this.MorningStarRunMiddle = new System.Windows.Forms.Button();
            this.MorningStarRunOuter = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.ClearAccruedPTRButton = new System.Windows.Forms.Button();
            this.ExportToCSVButton = new System.Windows.Forms.Button();
            this.ButtonPrint = new System.Windows.Forms.Button();
            this.ButtonClose = new System.Windows.Forms.Button();
            this.GroupBoxtestProgress = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.RichTextBoxTestResults = new System.Windows.Forms.RichTextBox();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.savePTResultsDialog = new System.Windows.Forms.SaveFileDialog();
            this.GroupBoxUnitUnderTest.SuspendLayout();
            this.GroupBox9320Selection.SuspendLayout();
            this.GroupBoxTestSource.SuspendLayout();
            this.GroupBoxGPIBConfig.SuspendLayout();
            this.GroupBoxFlukeConfig.SuspendLayout();
            this.GroupBoxProbeConfig.SuspendLayout();
            this.MeterConstantGroupBox.SuspendLayout();
            this.GroupBoxPulseTestSelection.SuspendLayout();
            this.GroupBoxEnergyType.SuspendLayout();
            this.GroupBoxPowerFactors.SuspendLayout();
            this.GroupBoxtestProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBoxUnitUnderTest
            // 
            this.GroupBoxUnitUnderTest.Controls.Add(this.LabelUnitUnderTest);
            this.GroupBoxUnitUnderTest.Controls.Add(this.tabButton);
            this.GroupBoxUnitUnderTest.Controls.Add(this.label11);
            this.GroupBoxUnitUnderTest.Controls.Add(this.CableNumber);
            this.GroupBoxUnitUnderTest.Location = new System.Drawing.Point(8, 8);
            this.GroupBoxUnitUnderTest.Name = "GroupBoxUnitUnderTest";
            this.GroupBoxUnitUnderTest.Size = new System.Drawing.Size(300, 80);
            this.GroupBoxUnitUnderTest.Text = "Unit Under Test";
            // 
            // LabelUnitUnderTest
            // 
            this.LabelUnitUnderTest.Location = new System.Drawing.Point(10, 20);
            this.LabelUnitUnderTest.Name = "LabelUnitUnderTest";
            this.LabelUnitUnderTest.Size = new System.Drawing.Size(280, 20);
            this.LabelUnitUnderTest.Text = "";
            this.LabelUnitUnderTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            // 
            // tabButton
            // 
            this.tabButton.Location = new System.Drawing.Point(10, 46);
            this.tabButton.Name = "tabButton";
            this.tabButton.Size = new System.Drawing.Size(80, 24);
            this.tabButton.Text = "Program";
            this.tabButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(110, 50);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(50, 18);
            this.label11.Text = "Cable:";
            // 
            // CableNumber
            // 
            this.CableNumber.Location = new System.Drawing.Point(160, 47);
            this.CableNumber.Name = "CableNumber";
            this.CableNumber.Size = new System.Drawing.Size(80, 20);
            // 
            // GroupBox9320Selection
            // 
            this.GroupBox9320Selection.Controls.Add(this.ComboBox9320IP);
            this.GroupBox9320Selection.Controls.Add(this.LabelTimeout);
            this.GroupBox9320Selection.Controls.Add(this.TextBox9320Timeout);
            this.GroupBox9320Selection.Location = new System.Drawing.Point(8, 92);
            this.GroupBox9320Selection.Name = "GroupBox9320Selection";
            this.GroupBox9320Selection.Size = new System.Drawing.Size(300, 52);
            this.GroupBox9320Selection.Text = "9320 Reference Counter";
            // 
            // ComboBox9320IP
            // 
            this.ComboBox9320IP.Location = new System.Drawing.Point(10, 20);
            this.ComboBox9320IP.Name = "ComboBox9320IP";
            this.ComboBox9320IP.Size = new System.Drawing.Size(150, 21);
            // 
            // LabelTimeout
            // 
            this.LabelTimeout.Location = new System.Drawing.Point(170, 23);
            this.LabelTimeout.Name = "LabelTimeout";
            this.LabelTimeout.Size = new System.Drawing.Size(70, 18);
            this.LabelTimeout.Text = "Timeout (s):";
            // 
            // TextBox9320Timeout
            // 
            this.TextBox9320Timeout.Location = new System.Drawing.Point(245, 20);
            this.TextBox9320Timeout.Name = "TextBox9320Timeout";
            this.TextBox9320Timeout.Size = new System.Drawing.Size(45, 20);
            // 
            // GroupBoxTestSource
            // 
            this.GroupBoxTestSource.Controls.Add(this.RadioButtonFluke);
            this.GroupBoxTestSource.Controls.Add(this.RadioButtonExternal);
            this.GroupBoxTestSource.Controls.Add(this.RadioButtonMStar);
            this.GroupBoxTestSource.Controls.Add(this.CheckBoxPTOverride);
            this.GroupBoxTestSource.Location = new System.Drawing.Point(8, 148);
            this.GroupBoxTestSource.Name = "GroupBoxTestSource";
            this.GroupBoxTestSource.Size = new System.Drawing.Size(300, 70);
            this.GroupBoxTestSource.Text = "Reference Meter";
            // 
            // RadioButtonFluke
            // 
            this.RadioButtonFluke.Location = new System.Drawing.Point(10, 18);
            this.RadioButtonFluke.Name = "RadioButtonFluke";
            this.RadioButtonFluke.Size = new System.Drawing.Size(70, 20);
            this.RadioButtonFluke.Text = "Fluke";
            this.RadioButtonFluke.CheckedChanged += new System.EventHandler(this.ReferenceRadio_CheckedChanged);
            // 
            // RadioButtonExternal
            // 
            this.RadioButtonExternal.Location = new System.Drawing.Point(85, 18);
            this.RadioButtonExternal.Name = "RadioButtonExternal";
            this.RadioButtonExternal.Size = new System.Drawing.Size(80, 20);
            this.RadioButtonExternal.Text = "External";
            this.RadioButtonExternal.CheckedChanged += new System.EventHandler(this.ReferenceRadio_CheckedChanged);
            // 
            // RadioButtonMStar
            // 
            this.RadioButtonMStar.Location = new System.Drawing.Point(170, 18);
            this.RadioButtonMStar.Name = "RadioButtonMStar";
            this.RadioButtonMStar.Size = new System.Drawing.Size(100, 20);
            this.RadioButtonMStar.Text = "MorningStar";
            this.RadioButtonMStar.CheckedChanged += new System.EventHandler(this.ReferenceRadio_CheckedChanged);
            // 
            // CheckBoxPTOverride
            // 
            this.CheckBoxPTOverride.Location = new System.Drawing.Point(10, 42);
            this.CheckBoxPTOverride.Name = "CheckBoxPTOverride";
            this.CheckBoxPTOverride.Size = new System.Drawing.Size(200, 20);
            this.CheckBoxPTOverride.Text = "Override frequency";
            // 
            // GroupBoxGPIBConfig
            // 
            this.GroupBoxGPIBConfig.Controls.Add(this.LabelBoardId);
            this.GroupBoxGPIBConfig.Controls.Add(this.NumericUpDownGPIBBoard);
            this.GroupBoxGPIBConfig.Controls.Add(this.LabelPrimaryAddress);
            this.GroupBoxGPIBConfig.Controls.Add(this.NumericUpDownGPIBPrimary);
            this.GroupBoxGPIBConfig.Controls.Add(this.LabelSecondaryAddress);
            this.GroupBoxGPIBConfig.Controls.Add(this.NumericUpDownGPIBSecondary);
            this.GroupBoxGPIBConfig.Location = new System.Drawing.Point(8, 222);
            this.GroupBoxGPIBConfig.Name = "GroupBoxGPIBConfig";
            this.GroupBoxGPIBConfig.Size = new System.Drawing.Size(300, 50);
            this.GroupBoxGPIBConfig.Text = "GPIB";
            // 
            // LabelBoardId
            // 
            this.LabelBoardId.Location = new System.Drawing.Point(10, 22);
            this.LabelBoardId.Name = "LabelBoardId";
            this.LabelBoardId.Size = new System.Drawing.Size(40, 18);
            this.LabelBoardId.Text = "Board:";
            // 
            // NumericUpDownGPIBBoard
            // 
            this.NumericUpDownGPIBBoard.Location = new System.Drawing.Point(50, 20);
            this.NumericUpDownGPIBBoard.Name = "NumericUpDownGPIBBoard";
            this.NumericUpDownGPIBBoard.Size = new System.Drawing.Size(40, 20);
            // 
            // LabelPrimaryAddress
            // 
            this.LabelPrimaryAddress.Location = new System.Drawing.Point(100, 22);
            this.LabelPrimaryAddress.Name = "LabelPrimaryAddress";
            this.LabelPrimaryAddress.Size = new System.Drawing.Size(50, 18);
            this.LabelPrimaryAddress.Text = "Primary:";
            // 
            // NumericUpDownGPIBPrimary
            // 
            this.NumericUpDownGPIBPrimary.Location = new System.Drawing.Point(150, 20);
            this.NumericUpDownGPIBPrimary.Name = "NumericUpDownGPIBPrimary";
            this.NumericUpDownGPIBPrimary.Size = new System.Drawing.Size(40, 20);
            this.NumericUpDownGPIBPrimary.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // LabelSecondaryAddress
            // 
            this.LabelSecondaryAddress.Location = new System.Drawing.Point(198, 22);
            this.LabelSecondaryAddress.Name = "LabelSecondaryAddress";
            this.LabelSecondaryAddress.Size = new System.Drawing.Size(55, 18);
            this.LabelSecondaryAddress.Text = "Second.:";
            // 
            // NumericUpDownGPIBSecondary
            // 
            this.NumericUpDownGPIBSecondary.Location = new System.Drawing.Point(253, 20);
            this.NumericUpDownGPIBSecondary.Name = "NumericUpDownGPIBSecondary";
            this.NumericUpDownGPIBSecondary.Size = new System.Drawing.Size(40, 20);
            this.NumericUpDownGPIBSecondary.Maximum = new decimal(new int[] { 126, 0, 0, 0 });
            // 
            // GroupBoxFlukeConfig
            // 
            this.GroupBoxFlukeConfig.Controls.Add(this.LabelVoltage);
            this.GroupBoxFlukeConfig.Controls.Add(this.TextBoxFlukeVoltage);
            this.GroupBoxFlukeConfig.Controls.Add(this.LabelCurrent);
            this.GroupBoxFlukeConfig.Controls.Add(this.TextBoxFlukeCurrent);
            this.GroupBoxFlukeConfig.Controls.Add(this.LabelFrequency);
            this.GroupBoxFlukeConfig.Controls.Add(this.TextBoxFlukeFrequency);
            this.GroupBoxFlukeConfig.Controls.Add(this.LabelWarmup);
            this.GroupBoxFlukeConfig.Controls.Add(this.TextBoxFlukeWarmup);
            this.GroupBoxFlukeConfig.Controls.Add(this.label25);
            this.GroupBoxFlukeConfig.Controls.Add(this.RampUpTimeBox);
            this.GroupBoxFlukeConfig.Controls.Add(this.LabelActualCurrent);
            this.GroupBoxFlukeConfig.Location = new System.Drawing.Point(8, 276);
            this.GroupBoxFlukeConfig.Name = "GroupBoxFlukeConfig";
            this.GroupBoxFlukeConfig.Size = new System.Drawing.Size(300, 140);
            this.GroupBoxFlukeConfig.Text = "Fluke Source";
            // 
            // LabelVoltage
            // 
            this.LabelVoltage.Location = new System.Drawing.Point(10, 22);
            this.LabelVoltage.Name = "LabelVoltage";
            this.LabelVoltage.Size = new System.Drawing.Size(100, 18);
            this.LabelVoltage.Text = "Voltage (V):";
            // 
            // TextBoxFlukeVoltage
            // 
            this.TextBoxFlukeVoltage.Location = new System.Drawing.Point(110, 20);
            this.TextBoxFlukeVoltage.Name = "TextBoxFlukeVoltage";
            this.TextBoxFlukeVoltage.Size = new System.Drawing.Size(60, 20);
            // 
            // LabelCurrent
            // 
            this.LabelCurrent.Location = new System.Drawing.Point(10, 45);
            this.LabelCurrent.Name = "LabelCurrent";
            this.LabelCurrent.Size = new System.Drawing.Size(100, 18);
            this.LabelCurrent.Text = "Current (A):";
            // 
            // TextBoxFlukeCurrent
            // 
            this.TextBoxFlukeCurrent.Location = new System.Drawing.Point(110, 43);
            this.TextBoxFlukeCurrent.Name = "TextBoxFlukeCurrent";
            this.TextBoxFlukeCurrent.Size = new System.Drawing.Size(60, 20);
            // 
            // LabelFrequency
            // 
            this.LabelFrequency.Location = new System.Drawing.Point(10, 68);
            this.LabelFrequency.Name = "LabelFrequency";
            this.LabelFrequency.Size = new System.Drawing.Size(100, 18);
            this.LabelFrequency.Text = "Frequency (Hz):";
            // 
            // TextBoxFlukeFrequency
            // 
            this.TextBoxFlukeFrequency.Location = new System.Drawing.Point(110, 66);
            this.TextBoxFlukeFrequency.Name = "TextBoxFlukeFrequency";
            this.TextBoxFlukeFrequency.Size = new System.Drawing.Size(60, 20);
            // 
            // LabelWarmup
            // 
            this.LabelWarmup.Location = new System.Drawing.Point(10, 91);
            this.LabelWarmup.Name = "LabelWarmup";
            this.LabelWarmup.Size = new System.Drawing.Size(100, 18);
            this.LabelWarmup.Text = "Warm-up (s):";
            // 
            // TextBoxFlukeWarmup
            // 
            this.TextBoxFlukeWarmup.Location = new System.Drawing.Point(110, 89);
            this.TextBoxFlukeWarmup.Name = "TextBoxFlukeWarmup";
            this.TextBoxFlukeWarmup.Size = new System.Drawing.Size(60, 20);
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(10, 114);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(100, 18);
            this.label25.Text = "Ramp-up (s):";
            // 
            // RampUpTimeBox
            // 
            this.RampUpTimeBox.Location = new System.Drawing.Point(110, 112);
            this.RampUpTimeBox.Name = "RampUpTimeBox";
            this.RampUpTimeBox.Size = new System.Drawing.Size(60, 20);
            this.RampUpTimeBox.Text = "0";
            // 
            // LabelActualCurrent
            // 
            this.LabelActualCurrent.Location = new System.Drawing.Point(180, 45);
            this.LabelActualCurrent.Name = "LabelActualCurrent";
            this.LabelActualCurrent.Size = new System.Drawing.Size(110, 18);
            this.LabelActualCurrent.Text = "";
            // 
            // GroupBoxProbeConfig
            // 
            this.GroupBoxProbeConfig.Controls.Add(this.RadioButtonInner);
            this.GroupBoxProbeConfig.Controls.Add(this.RadioButtonMiddle);
            this.GroupBoxProbeConfig.Controls.Add(this.RadioButtonOuter);
            this.GroupBoxProbeConfig.Controls.Add(this.LabelPrimaryTurns);
            this.GroupBoxProbeConfig.Controls.Add(this.NumericUpDownPrimaryTurns);
            this.GroupBoxProbeConfig.Controls.Add(this.RogowskiKhLabel);
            this.GroupBoxProbeConfig.Controls.Add(this.RogowskiKHBox);
            this.GroupBoxProbeConfig.Location = new System.Drawing.Point(8, 420);
            this.GroupBoxProbeConfig.Name = "GroupBoxProbeConfig";
            this.GroupBoxProbeConfig.Size = new System.Drawing.Size(300, 96);
            this.GroupBoxProbeConfig.Text = "Probes";
            // 
            // RadioButtonInner
            // 
            this.RadioButtonInner.Location = new System.Drawing.Point(10, 18);
            this.RadioButtonInner.Name = "RadioButtonInner";
            this.RadioButtonInner.Size = new System.Drawing.Size(70, 20);
            this.RadioButtonInner.Text = "Inner";
            // 
            // RadioButtonMiddle
            // 
            this.RadioButtonMiddle.Location = new System.Drawing.Point(85, 18);
            this.RadioButtonMiddle.Name = "RadioButtonMiddle";
            this.RadioButtonMiddle.Size = new System.Drawing.Size(70, 20);
            this.RadioButtonMiddle.Text = "Middle";
            // 
            // RadioButtonOuter
            // 
            this.RadioButtonOuter.Location = new System.Drawing.Point(160, 18);
            this.RadioButtonOuter.Name = "RadioButtonOuter";
            this.RadioButtonOuter.Size = new System.Drawing.Size(70, 20);
            this.RadioButtonOuter.Text = "Outer";
            // 
            // LabelPrimaryTurns
            // 
            this.LabelPrimaryTurns.Location = new System.Drawing.Point(10, 44);
            this.LabelPrimaryTurns.Name = "LabelPrimaryTurns";
            this.LabelPrimaryTurns.Size = new System.Drawing.Size(100, 18);
            this.LabelPrimaryTurns.Text = "Primary turns:";
            // 
            // NumericUpDownPrimaryTurns
            // 
            this.NumericUpDownPrimaryTurns.Location = new System.Drawing.Point(110, 42);
            this.NumericUpDownPrimaryTurns.Name = "NumericUpDownPrimaryTurns";
            this.NumericUpDownPrimaryTurns.Size = new System.Drawing.Size(60, 20);
            this.NumericUpDownPrimaryTurns.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.NumericUpDownPrimaryTurns.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            // 
            // RogowskiKhLabel
            // 
            this.RogowskiKhLabel.Location = new System.Drawing.Point(10, 68);
            this.RogowskiKhLabel.Name = "RogowskiKhLabel";
            this.RogowskiKhLabel.Size = new System.Drawing.Size(100, 18);
            this.RogowskiKhLabel.Text = "Rogowski Kh:";
            // 
            // RogowskiKHBox
            // 
            this.RogowskiKHBox.Location = new System.Drawing.Point(110, 66);
            this.RogowskiKHBox.Name = "RogowskiKHBox";
            this.RogowskiKHBox.Size = new System.Drawing.Size(60, 20);
            // 
            // MeterConstantGroupBox
            // 
            this.MeterConstantGroupBox.Controls.Add(this.meterConstantLabel);
            this.MeterConstantGroupBox.Controls.Add(this.TextBoxMeterConstant);
            this.MeterConstantGroupBox.Controls.Add(this.LabelRefMeterConstant);
            this.MeterConstantGroupBox.Controls.Add(this.TextBoxRefMeterConstant);
            this.MeterConstantGroupBox.Location = new System.Drawing.Point(8, 520);
            this.MeterConstantGroupBox.Name = "MeterConstantGroupBox";
            this.MeterConstantGroupBox.Size = new System.Drawing.Size(300, 72);
            this.MeterConstantGroupBox.Text = "Constants";
            // 
            // meterConstantLabel
            // 
            this.meterConstantLabel.Location = new System.Drawing.Point(10, 22);
            this.meterConstantLabel.Name = "meterConstantLabel";
            this.meterConstantLabel.Size = new System.Drawing.Size(120, 18);
            this.meterConstantLabel.Text = "Meter constant:";
            // 
            // TextBoxMeterConstant
            // 
            this.TextBoxMeterConstant.Location = new System.Drawing.Point(130, 20);
            this.TextBoxMeterConstant.Name = "TextBoxMeterConstant";
            this.TextBoxMeterConstant.Size = new System.Drawing.Size(80, 20);
            this.TextBoxMeterConstant.Text = "1";
            // 
            // LabelRefMeterConstant
            // 
            this.LabelRefMeterConstant.Location = new System.Drawing.Point(10, 46);
            this.LabelRefMeterConstant.Name = "LabelRefMeterConstant";
            this.LabelRefMeterConstant.Size = new System.Drawing.Size(120, 18);
            this.LabelRefMeterConstant.Text = "Reference constant:";
            // 
            // TextBoxRefMeterConstant
            // 
            this.TextBoxRefMeterConstant.Location = new System.Drawing.Point(130, 44);
            this.TextBoxRefMeterConstant.Name = "TextBoxRefMeterConstant";
            this.TextBoxRefMeterConstant.Size = new System.Drawing.Size(80, 20);
            this.TextBoxRefMeterConstant.Text = "1";
            // 
            // GroupBoxPulseTestSelection
            // 
            this.GroupBoxPulseTestSelection.Controls.Add(this.ComboBoxPulseTest);
            this.GroupBoxPulseTestSelection.Controls.Add(this.LabelTestDuration);
            this.GroupBoxPulseTestSelection.Controls.Add(this.NumericUpDownDuration);
            this.GroupBoxPulseTestSelection.Location = new System.Drawing.Point(316, 8);
            this.GroupBoxPulseTestSelection.Name = "GroupBoxPulseTestSelection";
            this.GroupBoxPulseTestSelection.Size = new System.Drawing.Size(330, 72);
            this.GroupBoxPulseTestSelection.Text = "Pulse Test";
            // 
            // ComboBoxPulseTest
            // 
            this.ComboBoxPulseTest.Location = new System.Drawing.Point(10, 20);
            this.ComboBoxPulseTest.Name = "ComboBoxPulseTest";
            this.ComboBoxPulseTest.Size = new System.Drawing.Size(150, 21);
            this.ComboBoxPulseTest.Items.AddRange(new object[] { "One Source", "Inner", "Middle", "Outer", "6 Stator", "12 Stator" });
            this.ComboBoxPulseTest.TextChanged += new System.EventHandler(this.ComboBox_TextChanged);
            this.ComboBoxPulseTest.Leave += new System.EventHandler(this.ComboBox_Leave);
            // 
            // LabelTestDuration
            // 
            this.LabelTestDuration.Location = new System.Drawing.Point(10, 46);
            this.LabelTestDuration.Name = "LabelTestDuration";
            this.LabelTestDuration.Size = new System.Drawing.Size(100, 18);
            this.LabelTestDuration.Text = "Pulses to count:";
            // 
            // NumericUpDownDuration
            // 
            this.NumericUpDownDuration.Location = new System.Drawing.Point(110, 44);
            this.NumericUpDownDuration.Name = "NumericUpDownDuration";
            this.NumericUpDownDuration.Size = new System.Drawing.Size(80, 20);
            this.NumericUpDownDuration.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.NumericUpDownDuration.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            // 
            // GroupBoxEnergyType
            // 
            this.GroupBoxEnergyType.Controls.Add(this.RadioButtonActive);
            this.GroupBoxEnergyType.Controls.Add(this.RadioButtonReactive);
            this.GroupBoxEnergyType.Controls.Add(this.RadioButtonApparent);
            this.GroupBoxEnergyType.Controls.Add(this.RadioButtonAll);
            this.GroupBoxEnergyType.Location = new System.Drawing.Point(316, 84);
            this.GroupBoxEnergyType.Name = "GroupBoxEnergyType";
            this.GroupBoxEnergyType.Size = new System.Drawing.Size(330, 46);
            this.GroupBoxEnergyType.Text = "Energy Type";
            // 
            // RadioButtonActive
            // 
            this.RadioButtonActive.Location = new System.Drawing.Point(10, 18);
            this.RadioButtonActive.Name = "RadioButtonActive";
            this.RadioButtonActive.Size = new System.Drawing.Size(75, 20);
            this.RadioButtonActive.Text = "Active";
            // 
            // RadioButtonReactive
            // 
            this.RadioButtonReactive.Location = new System.Drawing.Point(90, 18);
            this.RadioButtonReactive.Name = "RadioButtonReactive";
            this.RadioButtonReactive.Size = new System.Drawing.Size(75, 20);
            this.RadioButtonReactive.Text = "Reactive";
            // 
            // RadioButtonApparent
            // 
            this.RadioButtonApparent.Location = new System.Drawing.Point(170, 18);
            this.RadioButtonApparent.Name = "RadioButtonApparent";
            this.RadioButtonApparent.Size = new System.Drawing.Size(75, 20);
            this.RadioButtonApparent.Text = "Apparent";
            // 
            // RadioButtonAll
            // 
            this.RadioButtonAll.Location = new System.Drawing.Point(250, 18);
            this.RadioButtonAll.Name = "RadioButtonAll";
            this.RadioButtonAll.Size = new System.Drawing.Size(75, 20);
            this.RadioButtonAll.Text = "All";
            // 
            // GroupBoxPowerFactors
            // 
            this.GroupBoxPowerFactors.Controls.Add(this.LabelActive);
            this.GroupBoxPowerFactors.Controls.Add(this.LabelReactive);
            this.GroupBoxPowerFactors.Controls.Add(this.CheckBoxPF1);
            this.GroupBoxPowerFactors.Controls.Add(this.ButtonPF10);
            this.GroupBoxPowerFactors.Controls.Add(this.TextBoxPF1_Limit_Active);
            this.GroupBoxPowerFactors.Controls.Add(this.TextBoxPF1_Limit_Reactive);
            this.GroupBoxPowerFactors.Controls.Add(this.CheckBoxPF05Leading);
            this.GroupBoxPowerFactors.Controls.Add(this.ButtonPF05Leading);
            this.GroupBoxPowerFactors.Controls.Add(this.TextBoxPF05Leading_Limit_Active);
            this.GroupBoxPowerFactors.Controls.Add(this.TextBoxPF05Leading_Limit_Reactive);
            this.GroupBoxPowerFactors.Controls.Add(this.CheckBoxPF0866Leading);
            this.GroupBoxPowerFactors.Controls.Add(this.ButtonPF0866Leading);
            this.GroupBoxPowerFactors.Controls.Add(this.TextBoxPF0866Leading_Limit_Active);
            this.GroupBoxPowerFactors.Controls.Add(this.TextBoxPF0866Leading_Limit_Reactive);
            this.GroupBoxPowerFactors.Controls.Add(this.CheckBoxPF05Lagging);
            this.GroupBoxPowerFactors.Controls.Add(this.ButtonPF05Lagging);
            this.GroupBoxPowerFactors.Controls.Add(this.TextBoxPF05Lagging_Limit_Active);
            this.GroupBoxPowerFactors.Controls.Add(this.TextBoxPF05Lagging_Limit_Reactive);
            this.GroupBoxPowerFactors.Controls.Add(this.CheckBoxPF0Reactive);
            this.GroupBoxPowerFactors.Controls.Add(this.ButtonPF0Reactive);
            this.GroupBoxPowerFactors.Controls.Add(this.TextBoxPF0Reactive_Limit_Active);
            this.GroupBoxPowerFactors.Controls.Add(this.TextBoxPF0Reactive_Limit_Reactive);
            this.GroupBoxPowerFactors.Controls.Add(this.ButtonPFALL);
            this.GroupBoxPowerFactors.Location = new System.Drawing.Point(316, 134);
            this.GroupBoxPowerFactors.Name = "GroupBoxPowerFactors";
            this.GroupBoxPowerFactors.Size = new System.Drawing.Size(330, 190);
            this.GroupBoxPowerFactors.Text = "Power Factors (limits in %)";
            // 
            // LabelActive
            // 
            this.LabelActive.Location = new System.Drawing.Point(150, 18);
            this.LabelActive.Name = "LabelActive";
            this.LabelActive.Size = new System.Drawing.Size(70, 16);
            this.LabelActive.Text = "Active";
            // 
            // LabelReactive
            // 
            this.LabelReactive.Location = new System.Drawing.Point(230, 18);
            this.LabelReactive.Name = "LabelReactive";
            this.LabelReactive.Size = new System.Drawing.Size(70, 16);
            this.LabelReactive.Text = "Reactive";
            // 
            // CheckBoxPF1
            // 
            this.CheckBoxPF1.Location = new System.Drawing.Point(10, 41);
            this.CheckBoxPF1.Name = "CheckBoxPF1";
            this.CheckBoxPF1.Size = new System.Drawing.Size(18, 18);
            this.CheckBoxPF1.Text = "";
            // 
            // ButtonPF10
            // 
            this.ButtonPF10.Location = new System.Drawing.Point(32, 38);
            this.ButtonPF10.Name = "ButtonPF10";
            this.ButtonPF10.Size = new System.Drawing.Size(105, 23);
            this.ButtonPF10.Text = "1.0";
            this.ButtonPF10.Click += new System.EventHandler(this.ButtonPF10_Click);
            // 
            // TextBoxPF1_Limit_Active
            // 
            this.TextBoxPF1_Limit_Active.Location = new System.Drawing.Point(150, 39);
            this.TextBoxPF1_Limit_Active.Name = "TextBoxPF1_Limit_Active";
            this.TextBoxPF1_Limit_Active.Size = new System.Drawing.Size(60, 20);
            this.TextBoxPF1_Limit_Active.ReadOnly = true;
            // 
            // TextBoxPF1_Limit_Reactive
            // 
            this.TextBoxPF1_Limit_Reactive.Location = new System.Drawing.Point(230, 39);
            this.TextBoxPF1_Limit_Reactive.Name = "TextBoxPF1_Limit_Reactive";
            this.TextBoxPF1_Limit_Reactive.Size = new System.Drawing.Size(60, 20);
            this.TextBoxPF1_Limit_Reactive.ReadOnly = true;
            // 
            // CheckBoxPF05Leading
            // 
            this.CheckBoxPF05Leading.Location = new System.Drawing.Point(10, 67);
            this.CheckBoxPF05Leading.Name = "CheckBoxPF05Leading";
            this.CheckBoxPF05Leading.Size = new System.Drawing.Size(18, 18);
            this.CheckBoxPF05Leading.Text = "";
            // 
            // ButtonPF05Leading
            // 
            this.ButtonPF05Leading.Location = new System.Drawing.Point(32, 64);
            this.ButtonPF05Leading.Name = "ButtonPF05Leading";
            this.ButtonPF05Leading.Size = new System.Drawing.Size(105, 23);
            this.ButtonPF05Leading.Text = "0.5 Leading";
            this.ButtonPF05Leading.Click += new System.EventHandler(this.ButtonPF05Leading_Click);
            // 
            // TextBoxPF05Leading_Limit_Active
            // 
            this.TextBoxPF05Leading_Limit_Active.Location = new System.Drawing.Point(150, 65);
            this.TextBoxPF05Leading_Limit_Active.Name = "TextBoxPF05Leading_Limit_Active";
            this.TextBoxPF05Leading_Limit_Active.Size = new System.Drawing.Size(60, 20);
            this.TextBoxPF05Leading_Limit_Active.ReadOnly = true;
            // 
            // TextBoxPF05Leading_Limit_Reactive
            // 
            this.TextBoxPF05Leading_Limit_Reactive.Location = new System.Drawing.Point(230, 65);
            this.TextBoxPF05Leading_Limit_Reactive.Name = "TextBoxPF05Leading_Limit_Reactive";
            this.TextBoxPF05Leading_Limit_Reactive.Size = new System.Drawing.Size(60, 20);
            this.TextBoxPF05Leading_Limit_Reactive.ReadOnly = true;
            // 
            // CheckBoxPF0866Leading
            // 
            this.CheckBoxPF0866Leading.Location = new System.Drawing.Point(10, 93);
            this.CheckBoxPF0866Leading.Name = "CheckBoxPF0866Leading";
            this.CheckBoxPF0866Leading.Size = new System.Drawing.Size(18, 18);
            this.CheckBoxPF0866Leading.Text = "";
            // 
            // ButtonPF0866Leading
            // 
            this.ButtonPF0866Leading.Location = new System.Drawing.Point(32, 90);
            this.ButtonPF0866Leading.Name = "ButtonPF0866Leading";
            this.ButtonPF0866Leading.Size = new System.Drawing.Size(105, 23);
            this.ButtonPF0866Leading.Text = "0.866 Leading";
            this.ButtonPF0866Leading.Click += new System.EventHandler(this.ButtonPF0866Leading_Click);
            // 
            // TextBoxPF0866Leading_Limit_Active
            // 
            this.TextBoxPF0866Leading_Limit_Active.Location = new System.Drawing.Point(150, 91);
            this.TextBoxPF0866Leading_Limit_Active.Name = "TextBoxPF0866Leading_Limit_Active";
            this.TextBoxPF0866Leading_Limit_Active.Size = new System.Drawing.Size(60, 20);
            this.TextBoxPF0866Leading_Limit_Active.ReadOnly = true;
            // 
            // TextBoxPF0866Leading_Limit_Reactive
            // 
            this.TextBoxPF0866Leading_Limit_Reactive.Location = new System.Drawing.Point(230, 91);
            this.TextBoxPF0866Leading_Limit_Reactive.Name = "TextBoxPF0866Leading_Limit_Reactive";
            this.TextBoxPF0866Leading_Limit_Reactive.Size = new System.Drawing.Size(60, 20);
            this.TextBoxPF0866Leading_Limit_Reactive.ReadOnly = true;
            // 
            // CheckBoxPF05Lagging
            // 
            this.CheckBoxPF05Lagging.Location = new System.Drawing.Point(10, 119);
            this.CheckBoxPF05Lagging.Name = "CheckBoxPF05Lagging";
            this.CheckBoxPF05Lagging.Size = new System.Drawing.Size(18, 18);
            this.CheckBoxPF05Lagging.Text = "";
            // 
            // ButtonPF05Lagging
            // 
            this.ButtonPF05Lagging.Location = new System.Drawing.Point(32, 116);
            this.ButtonPF05Lagging.Name = "ButtonPF05Lagging";
            this.ButtonPF05Lagging.Size = new System.Drawing.Size(105, 23);
            this.ButtonPF05Lagging.Text = "0.5 Lagging";
            this.ButtonPF05Lagging.Click += new System.EventHandler(this.ButtonPF05Lagging_Click);
            // 
            // TextBoxPF05Lagging_Limit_Active
            // 
            this.TextBoxPF05Lagging_Limit_Active.Location = new System.Drawing.Point(150, 117);
            this.TextBoxPF05Lagging_Limit_Active.Name = "TextBoxPF05Lagging_Limit_Active";
            this.TextBoxPF05Lagging_Limit_Active.Size = new System.Drawing.Size(60, 20);
            this.TextBoxPF05Lagging_Limit_Active.ReadOnly = true;
            // 
            // TextBoxPF05Lagging_Limit_Reactive
            // 
            this.TextBoxPF05Lagging_Limit_Reactive.Location = new System.Drawing.Point(230, 117);
            this.TextBoxPF05Lagging_Limit_Reactive.Name = "TextBoxPF05Lagging_Limit_Reactive";
            this.TextBoxPF05Lagging_Limit_Reactive.Size = new System.Drawing.Size(60, 20);
            this.TextBoxPF05Lagging_Limit_Reactive.ReadOnly = true;
            // 
            // CheckBoxPF0Reactive
            // 
            this.CheckBoxPF0Reactive.Location = new System.Drawing.Point(10, 145);
            this.CheckBoxPF0Reactive.Name = "CheckBoxPF0Reactive";
            this.CheckBoxPF0Reactive.Size = new System.Drawing.Size(18, 18);
            this.CheckBoxPF0Reactive.Text = "";
            // 
            // ButtonPF0Reactive
            // 
            this.ButtonPF0Reactive.Location = new System.Drawing.Point(32, 142);
            this.ButtonPF0Reactive.Name = "ButtonPF0Reactive";
            this.ButtonPF0Reactive.Size = new System.Drawing.Size(105, 23);
            this.ButtonPF0Reactive.Text = "0 Reactive";
            this.ButtonPF0Reactive.Click += new System.EventHandler(this.ButtonPF0Reactive_Click);
            // 
            // TextBoxPF0Reactive_Limit_Active
            // 
            this.TextBoxPF0Reactive_Limit_Active.Location = new System.Drawing.Point(150, 143);
            this.TextBoxPF0Reactive_Limit_Active.Name = "TextBoxPF0Reactive_Limit_Active";
            this.TextBoxPF0Reactive_Limit_Active.Size = new System.Drawing.Size(60, 20);
            this.TextBoxPF0Reactive_Limit_Active.ReadOnly = true;
            // 
            // TextBoxPF0Reactive_Limit_Reactive
            // 
            this.TextBoxPF0Reactive_Limit_Reactive.Location = new System.Drawing.Point(230, 143);
            this.TextBoxPF0Reactive_Limit_Reactive.Name = "TextBoxPF0Reactive_Limit_Reactive";
            this.TextBoxPF0Reactive_Limit_Reactive.Size = new System.Drawing.Size(60, 20);
            this.TextBoxPF0Reactive_Limit_Reactive.ReadOnly = true;
            // 
            // ButtonPFALL
            // 
            this.ButtonPFALL.Location = new System.Drawing.Point(32, 160);
            this.ButtonPFALL.Name = "ButtonPFALL";
            this.ButtonPFALL.Size = new System.Drawing.Size(105, 23);
            this.ButtonPFALL.Text = "Run Checked";
            this.ButtonPFALL.Click += new System.EventHandler(this.ButtonPFALL_Click);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(316, 332);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(80, 18);
            this.label13.Text = "MorningStar:";
            // 
            // MorningStarFullLoad
            // 
            this.MorningStarFullLoad.Location = new System.Drawing.Point(400, 328);
            this.MorningStarFullLoad.Name = "MorningStarFullLoad";
            this.MorningStarFullLoad.Size = new System.Drawing.Size(80, 24);
            this.MorningStarFullLoad.Text = "Full Load";
            this.MorningStarFullLoad.Click += new System.EventHandler(this.MorningStarFullLoad_Click);
            // 
            // MorningStarLightLoad
            // 
            this.MorningStarLightLoad.Location = new System.Drawing.Point(482, 328);
            this.MorningStarLightLoad.Name = "MorningStarLightLoad";
            this.MorningStarLightLoad.Size = new System.Drawing.Size(80, 24);
            this.MorningStarLightLoad.Text = "Light Load";
            this.MorningStarLightLoad.Click += new System.EventHandler(this.MorningStarLightLoad_Click);
            // 
            // MorningStarFullLoadPoint5
            // 
            this.MorningStarFullLoadPoint5.Location = new System.Drawing.Point(564, 328);
            this.MorningStarFullLoadPoint5.Name = "MorningStarFullLoadPoint5";
            this.MorningStarFullLoadPoint5.Size = new System.Drawing.Size(80, 24);
            this.MorningStarFullLoadPoint5.Text = "Full Load 0.5";
            this.MorningStarFullLoadPoint5.Click += new System.EventHandler(this.MorningStarFullLoadPoint5_Click);
            // 
            // MorningStarRunInner
            // 
            this.MorningStarRunInner.Location = new System.Drawing.Point(400, 355);
            this.MorningStarRunInner.Name = "MorningStarRunInner";
            this.MorningStarRunInner.Size = new System.Drawing.Size(80, 24);
            this.MorningStarRunInner.Text = "Inner";
            this.MorningStarRunInner.Click += new System.EventHandler(this.MorningStarRunInner_Click);
            // 
            // MorningStarRunMiddle
            // 
            this.MorningStarRunMiddle.Location = new System.Drawing.Point(482, 355);
            this.MorningStarRunMiddle.Name = "MorningStarRunMiddle";
            this.MorningStarRunMiddle.Size = new System.Drawing.Size(80, 24);
            this.MorningStarRunMiddle.Text = "Middle";
            this.MorningStarRunMiddle.Click += new System.EventHandler(this.MorningStarRunMiddle_Click);
            // 
            // MorningStarRunOuter
            // 
            this.MorningStarRunOuter.Location = new System.Drawing.Point(564, 355);
            this.MorningStarRunOuter.Name = "MorningStarRunOuter";
            this.MorningStarRunOuter.Size = new System.Drawing.Size(80, 24);
            this.MorningStarRunOuter.Text = "Outer";
            this.MorningStarRunOuter.Click += new System.EventHandler(this.MorningStarRunOuter_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(654, 8);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(100, 26);
            this.ButtonCancel.Text = "Cancel";
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(654, 38);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 26);
            this.button1.Text = "Ramp-Up Test";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ClearAccruedPTRButton
            // 
            this.ClearAccruedPTRButton.Location = new System.Drawing.Point(654, 68);
            this.ClearAccruedPTRButton.Name = "ClearAccruedPTRButton";
            this.ClearAccruedPTRButton.Size = new System.Drawing.Size(100, 26);
            this.ClearAccruedPTRButton.Text = "Clear Results";
            this.ClearAccruedPTRButton.Click += new System.EventHandler(this.ClearAccruedPTRButton_Click);
            // 
            // ExportToCSVButton
            // 
            this.ExportToCSVButton.Location = new System.Drawing.Point(654, 98);
            this.ExportToCSVButton.Name = "ExportToCSVButton";
            this.ExportToCSVButton.Size = new System.Drawing.Size(100, 26);
            this.ExportToCSVButton.Text = "Export CSV...";
            this.ExportToCSVButton.Click += new System.EventHandler(this.ExportToCSVButton_Click);
            // 
            // ButtonPrint
            // 
            this.ButtonPrint.Location = new System.Drawing.Point(654, 128);
            this.ButtonPrint.Name = "ButtonPrint";
            this.ButtonPrint.Size = new System.Drawing.Size(100, 26);
            this.ButtonPrint.Text = "Print...";
            this.ButtonPrint.Click += new System.EventHandler(this.ButtonPrint_Click);
            // 
            // ButtonClose
            // 
            this.ButtonClose.Location = new System.Drawing.Point(654, 158);
            this.ButtonClose.Name = "ButtonClose";
            this.ButtonClose.Size = new System.Drawing.Size(100, 26);
            this.ButtonClose.Text = "Close";
            this.ButtonClose.Click += new System.EventHandler(this.ButtonClose_Click);
            // 
            // GroupBoxtestProgress
            // 
            this.GroupBoxtestProgress.Controls.Add(this.label2);
            this.GroupBoxtestProgress.Controls.Add(this.RichTextBoxTestResults);
            this.GroupBoxtestProgress.Location = new System.Drawing.Point(316, 384);
            this.GroupBoxtestProgress.Name = "GroupBoxtestProgress";
            this.GroupBoxtestProgress.Size = new System.Drawing.Size(630, 300);
            this.GroupBoxtestProgress.Text = "Results";
            this.GroupBoxtestProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(560, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 16);
            this.label2.Text = "Clear";
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // RichTextBoxTestResults
            // 
            this.RichTextBoxTestResults.Location = new System.Drawing.Point(6, 18);
            this.RichTextBoxTestResults.Name = "RichTextBoxTestResults";
            this.RichTextBoxTestResults.Size = new System.Drawing.Size(618, 276);
            this.RichTextBoxTestResults.Text = "";
            this.RichTextBoxTestResults.ReadOnly = true;
            this.RichTextBoxTestResults.WordWrap = false;
            this.RichTextBoxTestResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // printDocument
            // 
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
            // 
            // savePTResultsDialog
            // 
            this.savePTResultsDialog.DefaultExt = "csv";
            this.savePTResultsDialog.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
            // 
            // PTPulseTest6X12Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(954, 692);
            this.Controls.Add(this.GroupBoxUnitUnderTest);
            this.Controls.Add(this.GroupBox9320Selection);
            this.Controls.Add(this.GroupBoxTestSource);
            this.Controls.Add(this.GroupBoxGPIBConfig);
            this.Controls.Add(this.GroupBoxFlukeConfig);
            this.Controls.Add(this.GroupBoxProbeConfig);
            this.Controls.Add(this.MeterConstantGroupBox);
            this.Controls.Add(this.GroupBoxPulseTestSelection);
            this.Controls.Add(this.GroupBoxEnergyType);
            this.Controls.Add(this.GroupBoxPowerFactors);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.MorningStarFullLoad);
            this.Controls.Add(this.MorningStarLightLoad);
            this.Controls.Add(this.MorningStarFullLoadPoint5);
            this.Controls.Add(this.MorningStarRunInner);
            this.Controls.Add(this.MorningStarRunMiddle);
            this.Controls.Add(this.MorningStarRunOuter);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.ClearAccruedPTRButton);
            this.Controls.Add(this.ExportToCSVButton);
            this.Controls.Add(this.ButtonPrint);
            this.Controls.Add(this.ButtonClose);
            this.Controls.Add(this.GroupBoxtestProgress);
            this.Name = "PTPulseTest6X12Form";
            this.Text = "Pulse Test";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PTPulseTest6X12Form_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnExit);
            this.Load += new System.EventHandler(this.PTPulseTest6X12Form_Load);
            this.GroupBoxUnitUnderTest.ResumeLayout(false);
            this.GroupBox9320Selection.ResumeLayout(false);
            this.GroupBoxTestSource.ResumeLayout(false);
            this.GroupBoxGPIBConfig.ResumeLayout(false);
            this.GroupBoxFlukeConfig.ResumeLayout(false);
            this.GroupBoxProbeConfig.ResumeLayout(false);
            this.MeterConstantGroupBox.ResumeLayout(false);
            this.GroupBoxPulseTestSelection.ResumeLayout(false);
            this.GroupBoxEnergyType.ResumeLayout(false);
            this.GroupBoxPowerFactors.ResumeLayout(false);
            this.GroupBoxtestProgress.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
