/*
 * Runs the power factor pulse tests for one unit under test and keeps the window's settings
 * between sessions. The constructor restores settings from AppSettingData, and FormClosing writes
 * them back. Test work goes to a PTPulseTestManager built around a PTPulseTestUISinker that wraps
 * this form. The internal methods build a PTRunSetup from the controls and show results, limits
 * and a busy state. SetUnit should come before Run Checked, because only SetUnit fills the check
 * box array that button reads. Printing pages through the results text with a StringReader held
 * between calls.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using NationalInstruments.NI4882;
using System.Threading;
using System.ComponentModel;
using System.Data.Entity;
using System.Drawing.Printing;
using Cal6320WinApp.Model;

namespace Cal6320WinApp
{
    public partial class PTPulseTest6X12Form : Form
    {
        private FormWindowState previousWindowState;
        /// <summary>
        /// The unit under test, or null until SetUnit gives one. GetRunSetup copies the edited
        /// constants and cable number back into it.
        /// </summary>
        private Unit unit;

        private GroupBox GroupBoxPowerFactors;
        private RadioButton RadioButtonExternal;
        private RadioButton RadioButtonFluke;
        private Button ButtonPF05Lagging;
        private Button ButtonPF0866Leading;
        private Button ButtonPF05Leading;
        private Button ButtonPF10;
        private CheckBox CheckBoxPF05Lagging;
        private CheckBox CheckBoxPF0866Leading;
        private CheckBox CheckBoxPF05Leading;
        private CheckBox CheckBoxPF1;
        private Button ButtonPFALL;
        private ComboBox ComboBoxPulseTest;
        private CheckBox CheckBoxOverride;
        private Button ButtonCancel;
        private Button ButtonClose;
        private GroupBox GroupBoxUnitUnderTest;
        private GroupBox GroupBoxTestSource;
        private GroupBox GroupBox9320Selection;
        private GroupBox GroupBoxPulseTestSelection;
        private GroupBox GroupBoxtestProgress;
        private ComboBox ComboBox9320IP;
        private Label Label05Lagging;
        private Label Label866Leading;
        private Label LabelPhase05Leading;
        private Label LabelPhase10;
        private Label LabelTestDuration;
        private Label LabelTimeout;
        private TextBox TextBox9320Timeout;
        private Label LabelWarmup;
        private TextBox TextBoxFlukeWarmup;
        private Label LabelCurrent;
        private Label LabelVoltage;
        private Label LabelFrequency;
        private TextBox TextBoxFlukeFrequency;
        private TextBox TextBoxFlukeVoltage;
        private TextBox TextBoxFlukeCurrent;
        private NumericUpDown NumericUpDownPrimaryTurns;
        private Label LabelActualCurrent;
        private NumericUpDown NumericUpDownDuration;
        private RichTextBox RichTextBoxTestResults;
        private NumericUpDown NumericUpDownGPIBSecondary;
        private NumericUpDown NumericUpDownGPIBBoard;
        private NumericUpDown NumericUpDownGPIBPrimary;
        private GroupBox GroupBoxGPIBConfig;
        private Label LabelSecondaryAddress;
        private Label LabelPrimaryAddress;
        private Label LabelBoardId;
        private Label LabelPrimaryTurns;
        private GroupBox GroupBoxProbeConfig;
        private GroupBox GroupBoxFlukeConfig;
        private Label LabelPlusMinus1;
        private Label LabelPlusMinus4;
        private Label LabelPlusMinus3;
        private Label LabelPlusMinus2;
        private IContainer components;
        private Label LabelRefMeterConstant;
        private GroupBox GroupBoxPercentageError;
        private Label RIGHT_24;
        private Label RIGHT_23;
        private Label RIGHT_22;
        private Label RIGHT_21;
        private Label RIGHT_20;
        private Label RIGHT_19;
        private Label RIGHT_18;
        private Label RIGHT_17;
        private Label RIGHT_16;
        private Label RIGHT_15;
        private Label RIGHT_14;
        private Label RIGHT_13;
        private Label RIGHT_12;
        private Label RIGHT_11;
        private Label RIGHT_10;
        private Label RIGHT_09;
        private Label RIGHT_08;
        private Label RIGHT_07;
        private Label RIGHT_06;
        private Label RIGHT_05;
        private Label RIGHT_04;
        private Label RIGHT_03;
        private Label RIGHT_02;
        private Label RIGHT_01;
        private Label LEFT_24;
        private Label LEFT_23;
        private Label LEFT_22;
        private Label LEFT_21;
        private Label LEFT_20;
        private Label LEFT_19;
        private Label LEFT_18;
        private Label LEFT_17;
        private Label LEFT_16;
        private Label LEFT_15;
        private Label LEFT_14;
        private Label LEFT_13;
        private Label LEFT_12;
        private Label LEFT_11;
        private Label LEFT_10;
        private Label LEFT_09;
        private Label LEFT_08;
        private Label LEFT_07;
        private Label LEFT_06;
        private Label LEFT_05;
        private Label LEFT_04;
        private Label LEFT_03;
        private Label LEFT_02;
        private Label LEFT_01;
        private Label LEFT_25;
        private Label RIGHT_25;
        /// <summary>
        /// Created once in the constructor. Every run, cancel, clear and export button goes through
        /// it.
        /// </summary>
        private PTPulseTestManager testManager;
        /// <summary>
        /// Starts as a validator for this form and can be replaced through SetValidator.
        /// </summary>
        private ValidationUtils validator;
        private TextBox TextBoxRefMeterConstant;
        private Label LabelActive;
        private TextBox TextBoxPF05Lagging_Limit_Active;
        private TextBox TextBoxPF0866Leading_Limit_Active;
        private TextBox TextBoxPF05Leading_Limit_Active;
        private TextBox TextBoxPF1_Limit_Active;
        private TextBox TextBoxPF05Lagging_Limit_Reactive;
        private TextBox TextBoxPF0866Leading_Limit_Reactive;
        private TextBox TextBoxPF05Leading_Limit_Reactive;
        private TextBox TextBoxPF1_Limit_Reactive;
        private Label LabelReactive;
        private Label LabelPlusMinus42;
        private Label LabelPlusMinus32;
        private Label LabelPlusMinus22;
        private Label LabelPlusMinus12;
        private Label LabelPhase0Reactive;
        private CheckBox CheckBoxPF0Reactive;
        private Button ButtonPF0Reactive;
        private Label LabelPlusMinus52;
        private TextBox TextBoxPF0Reactive_Limit_Reactive;
        private Label LabelPlusMinus5;
        private TextBox TextBoxPF0Reactive_Limit_Active;
        private PTUnitMeterDisplay meterDisplay;
        private Label label1;
        private GroupBox GroupBoxLegend;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label WIRE_LEFT_01;
        private Label WIRE_LEFT_02;
        private Label WIRE_LEFT_03;
        private Label WIRE_LEFT_04;
        private Label WIRE_LEFT_05;
        private Label WIRE_LEFT_06;
        private Label WIRE_LEFT_07;
        private Label WIRE_LEFT_08;
        private Label WIRE_LEFT_09;
        private Label WIRE_LEFT_10;
        private Label WIRE_LEFT_11;
        private Label WIRE_LEFT_12;
        private Label WIRE_LEFT_13;
        private Label WIRE_LEFT_14;
        private Label WIRE_LEFT_15;
        private Label WIRE_LEFT_16;
        private Label WIRE_LEFT_17;
        private Label WIRE_LEFT_18;
        private Label WIRE_LEFT_19;
        private Label WIRE_LEFT_20;
        private Label WIRE_LEFT_21;
        private Label WIRE_LEFT_22;
        private Label WIRE_LEFT_23;
        private Label WIRE_LEFT_24;
        private Label WIRE_LEFT_25;
        private Label WIRE_RIGHT_25;
        private Label WIRE_RIGHT_24;
        private Label WIRE_RIGHT_23;
        private Label WIRE_RIGHT_22;
        private Label WIRE_RIGHT_21;
        private Label WIRE_RIGHT_20;
        private Label WIRE_RIGHT_19;
        private Label WIRE_RIGHT_18;
        private Label WIRE_RIGHT_17;
        private Label WIRE_RIGHT_16;
        private Label WIRE_RIGHT_15;
        private Label WIRE_RIGHT_14;
        private Label WIRE_RIGHT_13;
        private Label WIRE_RIGHT_12;
        private Label WIRE_RIGHT_11;
        private Label WIRE_RIGHT_10;
        private Label WIRE_RIGHT_09;
        private Label WIRE_RIGHT_08;
        private Label WIRE_RIGHT_07;
        private Label WIRE_RIGHT_06;
        private Label WIRE_RIGHT_05;
        private Label WIRE_RIGHT_04;
        private Label WIRE_RIGHT_03;
        private Label WIRE_RIGHT_02;
        private Label WIRE_RIGHT_01;
        private GroupBox GroupBoxEnergyType;
        private RadioButton RadioButtonActive;
        private RadioButton RadioButtonReactive;
        private RadioButton RadioButtonApparent;
        private RadioButton RadioButtonAll;
        private Label LabelBlackCT1;
        private Label LEFT_38;
        private Label LEFT_37;
        private Label LEFT_36;
        private Label LEFT_35;
        private Label LEFT_34;
        private Label LEFT_33;
        private Label LEFT_32;
        private Label LEFT_31;
        private Label LEFT_30;
        private Label LEFT_29;
        private Label LEFT_28;
        private Label LEFT_27;
        private Label LEFT_26;
        private Panel WIRES_2;
        private Panel PROBES_2;
        private Label RIGHT_50;
        private Label RIGHT_49;
        private Label RIGHT_48;
        private Label RIGHT_47;
        private Label RIGHT_46;
        private Label RIGHT_45;
        private Label RIGHT_44;
        private Label RIGHT_43;
        private Label RIGHT_42;
        private Label RIGHT_41;
        private Label RIGHT_40;
        private Label RIGHT_39;
        private Label RIGHT_38;
        private Label RIGHT_37;
        private Label RIGHT_36;
        private Label RIGHT_35;
        private Label RIGHT_34;
        private Label RIGHT_33;
        private Label RIGHT_32;
        private Label RIGHT_31;
        private Label RIGHT_30;
        private Label RIGHT_29;
        private Label RIGHT_28;
        private Label RIGHT_27;
        private Label RIGHT_26;
        private Panel WIRES_1;
        private Panel Probes_1;
        private Panel MeterPoints_1;
        private Panel METER_POINTS_2;
        private Label LEFT_50;
        private Label LEFT_49;
        private Label LEFT_48;
        private Label LEFT_47;
        private Label LEFT_46;
        private Label LEFT_45;
        private Label LEFT_44;
        private Label LEFT_43;
        private Label LEFT_42;
        private Label LEFT_41;
        private Label LEFT_40;
        private Label LEFT_39;
        private Label WIRE_RIGHT_50;
        private Label WIRE_RIGHT_49;
        private Label WIRE_RIGHT_48;
        private Label WIRE_RIGHT_47;
        private Label WIRE_RIGHT_46;
        private Label WIRE_RIGHT_45;
        private Label WIRE_RIGHT_44;
        private Label WIRE_RIGHT_43;
        private Label WIRE_RIGHT_42;
        private Label WIRE_RIGHT_41;
        private Label WIRE_RIGHT_40;
        private Label WIRE_RIGHT_39;
        private Label WIRE_RIGHT_38;
        private Label WIRE_RIGHT_37;
        private Label WIRE_RIGHT_36;
        private Label WIRE_RIGHT_35;
        private Label WIRE_RIGHT_34;
        private Label WIRE_RIGHT_33;
        private Label WIRE_RIGHT_32;
        private Label WIRE_RIGHT_31;
        private Label WIRE_RIGHT_30;
        private Label WIRE_RIGHT_29;
        private Label WIRE_RIGHT_28;
        private Label WIRE_RIGHT_27;
        private Label WIRE_RIGHT_26;
        private Label WIRE_LEFT_50;
        private Label WIRE_LEFT_49;
        private Label WIRE_LEFT_48;
        private Label WIRE_LEFT_47;
        private Label WIRE_LEFT_46;
        private Label WIRE_LEFT_45;
        private Label WIRE_LEFT_44;
        private Label WIRE_LEFT_43;
        private Label WIRE_LEFT_42;
        private Label WIRE_LEFT_41;
        private Label WIRE_LEFT_40;
        private Label WIRE_LEFT_39;
        private Label WIRE_LEFT_38;
        private Label WIRE_LEFT_37;
        private Label WIRE_LEFT_36;
        private Label WIRE_LEFT_35;
        private Label WIRE_LEFT_34;
        private Label WIRE_LEFT_33;
        private Label WIRE_LEFT_32;
        private Label WIRE_LEFT_31;
        private Label WIRE_LEFT_30;
        private Label WIRE_LEFT_29;
        private Label WIRE_LEFT_28;
        private Label WIRE_LEFT_27;
        private Label WIRE_LEFT_26;
        private Label LabelWhiteCT2;
        private Label LabelBlackCT2;
        private Label LabelWhiteCT1;
        private Button ButtonPrint;
        private Button currentRunButton;
        private PrintDialog printDialog;
        private PrintDocument printDocument;
        private Label label11;
        private Label label12;
        private ToolTip toolTip1;
        private Label label13;
        private GroupBox MeterConstantGroupBox;
        private Label meterConstantLabel;
        private TextBox TextBoxMeterConstant;
        private Button MorningStarFullLoad;
        private Button MorningStarRunInner;
        private Button MorningStarRunMiddle;
        private Button MorningStarRunOuter;
        private Button MorningStarLightLoad;
        private Button MorningStarFullLoadPoint5;
        private Label label25;
        private TextBox RampUpTimeBox;
        private Label RogowskiKhLabel;
        private TextBox RogowskiKHBox;
        private Button ClearAccruedPTRButton;
        private Button ExportToCSVButton;
        private SaveFileDialog savePTResultsDialog;
        /// <summary>
        /// Shared by ButtonPrint_Click and printDocument_PrintPage. Its read position carries over
        /// from one page to the next, so each page continues where the last one stopped.
        /// </summary>
        private StringReader printDocReader;

        public PTPulseTest6X12Form()
        {
            // Must run first, because every step below writes to controls that InitializeComponent
            // creates.
            InitializeComponent();

            // Create Pulse Test Manager
            testManager = new PTPulseTestManager(new PTPulseTestUISinker(this));

            // Validator
            validator = new ValidationUtils(this);

            // Restore Form Size
            RestoreFormSize();

            // Font
            Font = AppSettingData.GetFontInSize(8.25f);

            // Set Results Font
            RichTextBoxTestResults.Font = new Font("Courier New", 10, FontStyle.Regular);

            // Restore GPIB Config
            NumericUpDownGPIBBoard.Value = AppSettingData.GetPTGPIBBoard();
            // A stored address outside a NumericUpDown's Minimum..Maximum makes the Value setter
            // throw ArgumentOutOfRangeException, and the exception leaves the constructor. The
            // same applies to the board, primary turns and duration values.
            NumericUpDownGPIBPrimary.Value = AppSettingData.GetPTGPIBPrimary();
            NumericUpDownGPIBSecondary.Value = AppSettingData.GetPTGPIBSecondary();

            // Restore 9320 Timeout
            TextBox9320Timeout.Text = AppSettingData.GetPT9320Timeout().ToString();

            // Restore Fluke Config
            TextBoxFlukeVoltage.Text = AppSettingData.GetPTFlukeVoltage().ToString();
            // These numbers are shown as text. GetRunSetup parses the text again with float.Parse
            // and int.Parse, so any edit that no longer parses fails only when a run is set up.
            TextBoxFlukeCurrent.Text = AppSettingData.GetPTFlukeCurrent().ToString();
            TextBoxFlukeFrequency.Text = AppSettingData.GetPTFlukeFrequency().ToString();
            TextBoxFlukeWarmup.Text = AppSettingData.GetPTFlukeWarmup().ToString();

            // Restore Location
            if (AppSettingData.GetPTProbeLocation() == PTProbeLocation.INSIDE) this.RadioButtonInner.Checked = true;
            // If the stored location matches none of the three values, no radio button is set here
            // and the designer's default stays.
            if (AppSettingData.GetPTProbeLocation() == PTProbeLocation.MIDDLE) this.RadioButtonMiddle.Checked = true;
            if (AppSettingData.GetPTProbeLocation() == PTProbeLocation.OUTSIDE) this.RadioButtonOuter.Checked = true;

            // Restore Meter Type
            if (AppSettingData.GetPTMeterType() == ReferenceMeterType.FLUKE) this.RadioButtonFluke.Checked = true;
            else if (AppSettingData.GetPTMeterType() == ReferenceMeterType.EXTERNAL) this.RadioButtonExternal.Checked = true;
            else if (AppSettingData.GetPTMeterType() == ReferenceMeterType.MSTAR) this.RadioButtonMStar.Checked = true;


            // Restore Frequency
            if (AppSettingData.GetOverridePTFrequency()) this.CheckBoxPTOverride.Checked = true;

            // Restore Primary Turns
            NumericUpDownPrimaryTurns.Value = AppSettingData.GetPTPrimaryTurns();

            // Restore Duration
            NumericUpDownDuration.Value = AppSettingData.GetPTDuration();

            // Power Factors
            if (AppSettingData.GetPT0_5Lagging()) this.CheckBoxPF05Lagging.Checked = true;
            // Each check box is only ever set to checked here, never cleared, so a false stored
            // value leaves whatever the designer set.
            if (AppSettingData.GetPT0_866Leading()) this.CheckBoxPF0866Leading.Checked = true;
            if (AppSettingData.GetPT0_5Leading()) this.CheckBoxPF05Leading.Checked = true;
            if (AppSettingData.GetPT1()) this.CheckBoxPF1.Checked = true;
            if (AppSettingData.GetPT0Reactive()) this.CheckBoxPF0Reactive.Checked = true;
            // The energy buttons are set in this order. If more than one stored flag is true, the
            // one set last is left checked when the buttons share a group.
            if (AppSettingData.GetPTAll()) RadioButtonAll.Checked = true;
            if (AppSettingData.GetPTActive()) RadioButtonActive.Checked = true;
            if (AppSettingData.GetPTReactive()) RadioButtonReactive.Checked = true;
            if (AppSettingData.GetPTApparent()) RadioButtonApparent.Checked = true;
            
            // Restore PT Display
            PTDisplayOption option = AppSettingData.GetPTMeterMode();
            // SaveSettings stores the combo index cast straight to PTDisplayOption, so the combo
            // item order must match these indexes. For example, index 4 is saved as
            // (PTDisplayOption)4 and comes back as index 4 only if SIX_STATOR has that value.
            switch (option)
            {
                case PTDisplayOption.ONE_SOURCE:
                    ComboBoxPulseTest.SelectedIndex = 0;
                    break;
                case PTDisplayOption.INNER:
                    ComboBoxPulseTest.SelectedIndex = 1;
                    break;
                case PTDisplayOption.MIDDLE:
                    ComboBoxPulseTest.SelectedIndex = 2;
                    break;
                case PTDisplayOption.OUTER:
                    ComboBoxPulseTest.SelectedIndex = 3;
                    break;
                case PTDisplayOption.SIX_STATOR:
                    ComboBoxPulseTest.SelectedIndex = 4;
                    break;
                case PTDisplayOption.TWELVE_STATOR:
                    ComboBoxPulseTest.SelectedIndex = 5;
                    break;
                // An unknown stored option falls back to the first combo item.
                default:
                    ComboBoxPulseTest.SelectedIndex = 0;
                    break;
            }
        }

        // Set health id
        public bool SetHealthID(string healthId)
        {
            // GetRunSetup reads this label as the serial number of the run. The method sets the
            // text and returns true in every case.
            LabelUnitUnderTest.Text = healthId;
            return true;
        }

        // Set validator
        public void SetValidator(ValidationUtils v)
        {
            // Replaces the validator the constructor made.
            this.validator = v;
        }

        // Set unit
        public void SetUnit(Unit unit)
        {
            // Stored even when null. A null unit disables printing and leaves the constant boxes
            // and the check box array as they were.
            this.unit = unit;
            // If a unit is loaded, set the color of the unit program button to whatever is in the database
            if (unit != null && unit.ProgramButtonIndex != null)
            {
                // The stored index selects an entry of SpecialButtons.progButtonStates. The tab
                // button's color is built from that entry's three items, so the index must fall
                // within that table.
                tabColorIndex = unit.ProgramButtonIndex.Value;
                SpecialButtons.SetButtonColor(tabButton, tabColorIndex, new ButtonColor(SpecialButtons.progButtonStates[tabColorIndex].Item1, SpecialButtons.progButtonStates[tabColorIndex].Item2, SpecialButtons.progButtonStates[tabColorIndex].Item3));
            }
            // Printing needs a loaded unit, so the print button follows whether one is set.
            ButtonPrint.Enabled = (unit != null);

            if (unit != null)
            {
                // These strings go into text boxes that GetRunSetup later parses as double and
                // int. A value stored in a form those parsers reject makes every run fail.
                TextBoxMeterConstant.Text = unit.MeterConstant;
                CableNumber.Text = unit.CableNumber;
                TextBoxRefMeterConstant.Text = unit.ReferenceMeterConstant;

                // Until a non-null unit arrives, pfCheckBoxes stays null, and Run Checked then
                // passes an empty power factor list.
                AddCheckBoxesToArray();
            }
        }

        private void RestoreFormSize()
        {
            // Get Location
            Point p = AppSettingData.GetPTFormLocation();

            // Set Starting Position
            if (p == null)
            {
                this.StartPosition = FormStartPosition.WindowsDefaultLocation;
            }
            else
            {
                this.StartPosition = FormStartPosition.Manual;
                this.Location = p;
            }

            // Get window state
            FormWindowState state = AppSettingData.GetPTWindowState();

            // Set state
            switch (state)
            {
                // Only Maximized is kept. A stored Minimized, or any other state, opens the window
                // Normal.
                case FormWindowState.Maximized:
                    this.WindowState = FormWindowState.Maximized;
                    break;
                default:
                    this.WindowState = FormWindowState.Normal;
                    break;
            }

            // Restore form size
            this.Size = AppSettingData.getPTFormSize();
        }

        private void SaveFormSize()
        {
            // Save Location
            AppSettingData.SetPTFormLocation(WindowState == FormWindowState.Minimized ? RestoreBounds.Location : Location);

            // Save window state
            AppSettingData.SetPTWindowState(WindowState);

            // Save form size
            AppSettingData.setPTFormSize(WindowState == FormWindowState.Minimized ? RestoreBounds.Size : Size);
        }

        // Close
        private void ButtonClose_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, which saves the window and the test settings.
            Close();
        }

        // Ramp up test
        private void button1_Click(object sender, EventArgs e)
        {
            // This button is enabled only while the Fluke reference is chosen (see
            // ReferenceRadio_CheckedChanged).
            testManager.TestRampUp();
        }

        private void OnExit(object sender, EventArgs e)
        {
            // Any running test is cancelled before the buffered log appenders are flushed, so
            // lines logged by the cancel can be included in the flush.
            testManager.CancelTest();
            LogManager.WriteToLog();
        }

        private void PTPulseTest6X12Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Window geometry and the test settings are both written through AppSettingData on
            // every close, whichever way the form is closed.
            this.SaveFormSize();
            this.SaveSettings();
        }

        #region pulse tests

        private CheckBox[] pfCheckBoxes;
        /// <summary>
        /// Index i here, in pfCheckBoxes and in both text box arrays of ShowLimits refers to the
        /// same power factor. For example, index 2 is PF0_866Leading, CheckBoxPF0866Leading and
        /// TextBoxPF0866Leading_Limit_Active. Reordering one of them without the others breaks that
        /// match.
        /// </summary>
        private static readonly PowerFactorType[] pfOrder = { PowerFactorType.PF1, PowerFactorType.PF0_5Leading,
            PowerFactorType.PF0_866Leading, PowerFactorType.PF0_5Lagging, PowerFactorType.PF0Reactive };

        // The power factor check boxes choose what Run Checked runs, in pfOrder.
        private void AddCheckBoxesToArray()
        {
            // Rebuilt on each SetUnit call that has a unit. The entries must stay in pfOrder's
            // order.
            pfCheckBoxes = new CheckBox[] { CheckBoxPF1, CheckBoxPF05Leading, CheckBoxPF0866Leading, CheckBoxPF05Lagging, CheckBoxPF0Reactive };
        }

        private void PTPulseTest6X12Form_Load(object sender, EventArgs e)
        {
            // The 9320s on the network, with the one used last chosen
            new Available9320s().FillComboWith9320s(ComboBox9320IP, AppSettingData.GetPT9320Address());
            // When the last used address is not in the list, the first entry is chosen. When the
            // list is empty, nothing is selected and the combo text is what GetRunSetup uses as
            // the address.
            if (ComboBox9320IP.SelectedIndex < 0 && ComboBox9320IP.Items.Count > 0)
                ComboBox9320IP.SelectedIndex = 0;
        }

        // Keeps the window's settings for the next time it opens.
        private void SaveSettings()
        {
            AppSettingData.Set("PTGPIBBoard", NumericUpDownGPIBBoard.Value);
            AppSettingData.Set("PTGPIBPrimary", NumericUpDownGPIBPrimary.Value);
            AppSettingData.Set("PTGPIBSecondary", NumericUpDownGPIBSecondary.Value);
            AppSettingData.Set("PT9320Timeout", TextBox9320Timeout.Text);
            // Trimmed, so stray spaces typed around the address are not saved.
            AppSettingData.Set("PT9320Address", ComboBox9320IP.Text.Trim());
            AppSettingData.Set("PTFlukeVoltage", TextBoxFlukeVoltage.Text);
            AppSettingData.Set("PTFlukeCurrent", TextBoxFlukeCurrent.Text);
            AppSettingData.Set("PTFlukeFrequency", TextBoxFlukeFrequency.Text);
            AppSettingData.Set("PTFlukeWarmup", TextBoxFlukeWarmup.Text);
            // Middle is tested first, then Outer. Inside is stored whenever neither of those is
            // checked, including when no location is checked.
            AppSettingData.Set("PTProbeLocation", RadioButtonMiddle.Checked ? PTProbeLocation.MIDDLE : RadioButtonOuter.Checked ? PTProbeLocation.OUTSIDE : PTProbeLocation.INSIDE);
            // External is tested first, then MorningStar. Fluke is stored whenever neither of
            // those is checked.
            AppSettingData.Set("PTMeterType", RadioButtonExternal.Checked ? ReferenceMeterType.EXTERNAL : RadioButtonMStar.Checked ? ReferenceMeterType.MSTAR : ReferenceMeterType.FLUKE);
            AppSettingData.Set("OverridePTFrequency", CheckBoxPTOverride.Checked);
            AppSettingData.Set("PTPrimaryTurns", NumericUpDownPrimaryTurns.Value);
            AppSettingData.Set("PTDuration", NumericUpDownDuration.Value);
            AppSettingData.Set("PT0_5Lagging", CheckBoxPF05Lagging.Checked);
            AppSettingData.Set("PT0_866Leading", CheckBoxPF0866Leading.Checked);
            AppSettingData.Set("PT0_5Leading", CheckBoxPF05Leading.Checked);
            AppSettingData.Set("PT1", CheckBoxPF1.Checked);
            AppSettingData.Set("PT0Reactive", CheckBoxPF0Reactive.Checked);
            AppSettingData.Set("PTAll", RadioButtonAll.Checked);
            AppSettingData.Set("PTActive", RadioButtonActive.Checked);
            AppSettingData.Set("PTReactive", RadioButtonReactive.Checked);
            AppSettingData.Set("PTApparent", RadioButtonApparent.Checked);
            // Math.Max turns the index -1 (no selection) into 0, so the stored value is always a
            // cast of 0 or more.
            AppSettingData.Set("PTMeterMode", (PTDisplayOption)Math.Max(ComboBoxPulseTest.SelectedIndex, 0));
        }

        /// <summary>
        /// The window's settings for a run; the unit keeps the constants and cable it is tested with.
        /// </summary>
        internal PTRunSetup GetRunSetup()
        {
            // Builds a fresh setup from the controls on each call. Any numeric box that does not
            // parse throws FormatException here, before the setup is returned. For example, an
            // empty timeout box fails at int.Parse.
            PTRunSetup setup = new PTRunSetup();
            setup.Unit = unit;
            setup.SerialNumber = LabelUnitUnderTest.Text;
            setup.Address9320 = ComboBox9320IP.Text.Trim();
            setup.Timeout = int.Parse(TextBox9320Timeout.Text);
            // Fluke wins when checked, then MorningStar. External is the value whenever neither is
            // checked.
            setup.MeterType = RadioButtonFluke.Checked ? ReferenceMeterType.FLUKE : RadioButtonMStar.Checked ? ReferenceMeterType.MSTAR : ReferenceMeterType.EXTERNAL;
            setup.GPIBBoard = (int)NumericUpDownGPIBBoard.Value;
            // NumericUpDown values are decimal. The explicit cast to byte throws OverflowException
            // for values above 255 or below 0.
            setup.GPIBPrimary = (byte)NumericUpDownGPIBPrimary.Value;
            setup.GPIBSecondary = (byte)NumericUpDownGPIBSecondary.Value;
            setup.Fluke = new PTFlukeConfig(float.Parse(TextBoxFlukeVoltage.Text), float.Parse(TextBoxFlukeCurrent.Text),
                                            float.Parse(TextBoxFlukeFrequency.Text), int.Parse(TextBoxFlukeWarmup.Text));
            setup.RampUpTime = int.Parse(RampUpTimeBox.Text);
            setup.MeterConstant = double.Parse(TextBoxMeterConstant.Text);
            // Parsed as an int, so a constant with a decimal point such as "1.5" throws, while the
            // meter constant above accepts it as a double.
            setup.ReferenceConstant = int.Parse(TextBoxRefMeterConstant.Text);
            // The duration control supplies the number of pulses to count.
            setup.PulsesToCount = (int)NumericUpDownDuration.Value;
            // All adds both ACTIVE and REACTIVE. Apparent alone adds neither type here.
            if (RadioButtonActive.Checked || RadioButtonAll.Checked) setup.EnergyTypes.Add(PTEnergyTypeEnum.ACTIVE);
            if (RadioButtonReactive.Checked || RadioButtonAll.Checked) setup.EnergyTypes.Add(PTEnergyTypeEnum.REACTIVE);
            // Shows the Fluke current multiplied by the primary turns. For example, 2.5 A and 10
            // turns give "25 A in the probes". This happens on every setup build, even though it
            // is a side effect.
            LabelActualCurrent.Text = (setup.Fluke.getCurrent() * (float)NumericUpDownPrimaryTurns.Value) + " A in the probes";
            if (unit != null)
            {
                // The edited text goes back into the unit object only. Nothing here saves the unit
                // to the database.
                unit.MeterConstant = TextBoxMeterConstant.Text;
                unit.CableNumber = CableNumber.Text;
                unit.ReferenceMeterConstant = TextBoxRefMeterConstant.Text;
            }
            return setup;
        }

        internal void ShowResult(string line)
        {
            // Appends one line with a trailing newline. The print code later splits the box's text
            // back into these lines.
            RichTextBoxTestResults.AppendText(line + "\n");
        }

        internal void ShowLimits(PowerFactorType pf, PTLimits limits)
        {
            TextBox[] active = { TextBoxPF1_Limit_Active, TextBoxPF05Leading_Limit_Active, TextBoxPF0866Leading_Limit_Active, TextBoxPF05Lagging_Limit_Active, TextBoxPF0Reactive_Limit_Active };
            TextBox[] reactive = { TextBoxPF1_Limit_Reactive, TextBoxPF05Leading_Limit_Reactive, TextBoxPF0866Leading_Limit_Reactive, TextBoxPF05Lagging_Limit_Reactive, TextBoxPF0Reactive_Limit_Reactive };
            // The same pfOrder index selects the active and the reactive box. A power factor not
            // in pfOrder gives -1, and the array access then throws IndexOutOfRangeException.
            int i = Array.IndexOf(pfOrder, pf);
            active[i].Text = limits.Active.ToString();
            reactive[i].Text = limits.Reactive.ToString();
        }

        internal void ShowRunning(bool running)
        {
            Cursor = running ? Cursors.WaitCursor : Cursors.Default;
            // Disabling the whole power factor group keeps its buttons from starting another run
            // while one is in progress.
            GroupBoxPowerFactors.Enabled = !running;
        }

        private void ButtonPF10_Click(object sender, EventArgs e)
        {
            // Runs one power factor with no label and no coil position. The other single power
            // factor buttons below differ only in the power factor passed.
            testManager.RunTests("", PTCoilPosition.NONE, PowerFactorType.PF1);
        }

        private void ButtonPF05Leading_Click(object sender, EventArgs e)
        {
            testManager.RunTests("", PTCoilPosition.NONE, PowerFactorType.PF0_5Leading);
        }

        private void ButtonPF0866Leading_Click(object sender, EventArgs e)
        {
            testManager.RunTests("", PTCoilPosition.NONE, PowerFactorType.PF0_866Leading);
        }

        private void ButtonPF05Lagging_Click(object sender, EventArgs e)
        {
            testManager.RunTests("", PTCoilPosition.NONE, PowerFactorType.PF0_5Lagging);
        }

        private void ButtonPF0Reactive_Click(object sender, EventArgs e)
        {
            testManager.RunTests("", PTCoilPosition.NONE, PowerFactorType.PF0Reactive);
        }

        // Runs the checked power factors, in pfOrder
        private void ButtonPFALL_Click(object sender, EventArgs e)
        {
            // Walks the boxes in pfOrder, so the chosen factors always run in that order. For
            // example, checking PF1 and 0.5 Lagging gives [PF1, PF0_5Lagging]. With no unit set,
            // pfCheckBoxes is null, the loop does not run, and an empty array is passed.
            List<PowerFactorType> pfs = new List<PowerFactorType>();
            for (int i = 0; pfCheckBoxes != null && i < pfCheckBoxes.Length; i++)
            {
                if (pfCheckBoxes[i].Checked) pfs.Add(pfOrder[i]);
            }
            testManager.RunTests("", PTCoilPosition.NONE, pfs.ToArray());
        }

        // The MorningStar bench sets its own load; these runs name it, and the coil position counted.
        private void MorningStarFullLoad_Click(object sender, EventArgs e)
        {
            // The first argument names the run. Here it marks a full load at unity power factor.
            testManager.RunTests("MorningStar Full Load", PTCoilPosition.NONE, PowerFactorType.PF1);
        }

        private void MorningStarLightLoad_Click(object sender, EventArgs e)
        {
            testManager.RunTests("MorningStar Light Load", PTCoilPosition.NONE, PowerFactorType.PF1);
        }

        private void MorningStarFullLoadPoint5_Click(object sender, EventArgs e)
        {
            // Uses the same name as the full load run at unity, so only the power factor passed
            // tells the two runs apart.
            testManager.RunTests("MorningStar Full Load", PTCoilPosition.NONE, PowerFactorType.PF0_5Lagging);
        }

        private void MorningStarRunInner_Click(object sender, EventArgs e)
        {
            // The inner, middle and outer runs pass their coil position with unity power factor.
            // The other MorningStar runs pass NONE.
            testManager.RunTests("MorningStar Inner", PTCoilPosition.INNER, PowerFactorType.PF1);
        }

        private void MorningStarRunMiddle_Click(object sender, EventArgs e)
        {
            testManager.RunTests("MorningStar Middle", PTCoilPosition.MIDDLE, PowerFactorType.PF1);
        }

        private void MorningStarRunOuter_Click(object sender, EventArgs e)
        {
            testManager.RunTests("MorningStar Outer", PTCoilPosition.OUTER, PowerFactorType.PF1);
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // Cancelling goes through the manager, as it does when the form exits.
            testManager.CancelTest();
        }

        private void ClearAccruedPTRButton_Click(object sender, EventArgs e)
        {
            // Clears the manager's results first and then the text shown, so both start empty for
            // the next run.
            testManager.ClearResults();
            RichTextBoxTestResults.Clear();
        }

        private void ExportToCSVButton_Click(object sender, EventArgs e)
        {
            // Exports only when the user confirms a file name. A cancelled dialog does nothing.
            if (savePTResultsDialog.ShowDialog(this) == DialogResult.OK)
            {
                testManager.ExportToCSV(savePTResultsDialog.FileName);
            }
        }

        // Prints the results shown, through a print preview
        private void ButtonPrint_Click(object sender, EventArgs e)
        {
            // A fresh reader from the current text makes the preview start at the first line, even
            // after an earlier print.
            printDocReader = new StringReader(RichTextBoxTestResults.Text);
            // The preview dialog is disposed after it closes. The print document itself is kept
            // for the next print.
            using (PrintPreviewDialog preview = new PrintPreviewDialog())
            {
                preview.Document = printDocument;
                preview.ShowDialog(this);
            }
        }

        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Prints in the results box's font, Courier New 10 as set in the constructor, so
            // columns line up as they do on screen.
            Font font = RichTextBoxTestResults.Font;
            float y = e.MarginBounds.Top;
            string line = null;
            // Room for a whole line is checked before the next line is read, so no line is taken
            // from the reader without being drawn. For example, with 900 units of margin height
            // and 16-unit lines, lines start at top + 16k while top + 16k + 16 < top + 900, which
            // gives 56 lines (k = 0 to 55).
            while (y + font.GetHeight(e.Graphics) < e.MarginBounds.Bottom && (line = printDocReader.ReadLine()) != null)
            {
                e.Graphics.DrawString(line, font, Brushes.Black, e.MarginBounds.Left, y);
                y += font.GetHeight(e.Graphics);
            }
            // A non-null last line means the loop stopped for lack of room and not at the end of
            // the text, so another page is requested.
            e.HasMorePages = line != null;
            if (line == null)
            {
                // Ready for the print from the preview
                printDocReader = new StringReader(RichTextBoxTestResults.Text);
            }
        }

        // Only the Fluke is set up over the GPIB
        private void ReferenceRadio_CheckedChanged(object sender, EventArgs e)
        {
            // The chained assignment gives the GPIB group, the Fluke group and the ramp-up button
            // the same enabled state, taken from the Fluke radio button.
            GroupBoxGPIBConfig.Enabled = GroupBoxFlukeConfig.Enabled = button1.Enabled = RadioButtonFluke.Checked;
        }

        /// <summary>
        /// Its name hides log4net.LogManager inside this form, which is why the call below spells
        /// out the full log4net name.
        /// </summary>
        private static class LogManager
        {
            // Writes out what the log's buffering appenders still hold
            public static void WriteToLog()
            {
                foreach (log4net.Appender.IAppender appender in log4net.LogManager.GetRepository().GetAppenders())
                {
                    // Only buffering appenders have Flush. Other appenders are passed over
                    // unchanged.
                    if (appender is log4net.Appender.BufferingAppenderSkeleton)
                        ((log4net.Appender.BufferingAppenderSkeleton)appender).Flush();
                }
            }
        }

        #endregion

        #region toolbox methods

        private void ComboBox_TextChanged(object sender, EventArgs e)
        {
            ControlTools.ComboBoxAutoComplete(sender, e, 1);
        }

        private void ComboBox_Leave(object sender, EventArgs e)
        {
            // The cast throws InvalidCastException if this handler is ever wired to something
            // other than a ComboBox.
            ComboBox cb = (ComboBox)sender;
            ControlTools.ComboBoxValidate(cb);
        }

        private void label2_Click(object sender, EventArgs e)
        {
            // Clears the probe current text and the Active and Reactive headings. It clears the
            // limit boxes for PF1, 0.5 leading, 0.866 leading and 0.5 lagging, then the results
            // text.
            LabelActualCurrent.Text = "";

            LabelActive.Text = "";
            TextBoxPF1_Limit_Active.Text = "";
            TextBoxPF05Leading_Limit_Active.Text = "";
            TextBoxPF0866Leading_Limit_Active.Text = "";
            TextBoxPF05Lagging_Limit_Active.Text = "";

            LabelReactive.Text = "";
            TextBoxPF1_Limit_Reactive.Text = "";
            TextBoxPF05Leading_Limit_Reactive.Text = "";
            TextBoxPF0866Leading_Limit_Reactive.Text = "";
            TextBoxPF05Lagging_Limit_Reactive.Text = "";

            RichTextBoxTestResults.Text = "";

            // End Test
            testManager.CancelTest();
        }
        #endregion

    }
}
