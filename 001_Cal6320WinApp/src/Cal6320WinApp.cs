/*
 * Runs the main window of a tool that configures and produces metering units. It holds one Unit in
 * UnitInfo and shows it on several tabs: its circuits (meters and their probes) in MetersTreeView,
 * its probes and pulse inputs in ProbesTreeView, its field settings, and its manufacturing
 * numbers. Edits flow back into the model through change handlers; triggeringSuppressed and
 * temporary handler unhooking keep code-driven changes out of them. TakeUnit and OpenConfiguration
 * replace UnitInfo and then call the Display methods. Every call that talks to a unit opens a
 * channel with OpenUnitChannel, which puts a fresh Transaction in Xaction, and closes that channel
 * in a finally block. Saving and sending first gather the tabs into UnitInfo, then validate the
 * generated document, then store manufacturing data in the database or in a per-serial file.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using System.Collections;
using System.ComponentModel;
using System.Configuration;
using System.Configuration.Install;
using System.Globalization;
using System.IO.Ports;
using System.Text;
using System.Text.RegularExpressions;



using Cal6320WinApp.Dialogs;
using Cal6320WinApp.Model;
using Cal6320WinApp.Utility;
using UnitDiscovery;

using log4net;

namespace Cal6320WinApp {
    public partial class Cal6320WinApp : Form

    {
        /// <summary>
        /// The longest badge number a meter takes, and also the widest zero padding BadgeNumbers
        /// accepts; ButtonBNAssignNumbers refuses the whole assignment when any generated badge is
        /// longer.
        /// </summary>
        public const int MAX_BADGENUMBER_LENGTH = 13;

        /// <summary>
        /// The unit the window shows until one is opened or connected.
        /// </summary>
        private const string DefaultModelNumber = "6412-120V-3P-08";

        /// <summary>
        /// Log for connection, database, calibration and configuration-reading failures that the
        /// window reports and then carries on from.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(Cal6320WinApp));

        /// <summary>
        /// The main window; other classes use it as the owner of their dialogs.
        /// </summary>
        public static Cal6320WinApp App { get; set; }

        /// <summary>
        /// The unit shown in the window.
        /// </summary>
        public Unit UnitInfo { get; set; }

        /// <summary>
        /// The command channel to the connected unit.
        /// </summary>
        public Transaction Xaction { get; set; }

        /// <summary>
        /// Kept from the login that opened the window; the constructor uses its Type to decide
        /// whether the factory menu items show.
        /// </summary>
        private UserLogin LoginInfo;
        /// <summary>
        /// Supplies the window title at load and is handed to the About box.
        /// </summary>
        private IUIInterfaceRules UiRules;

        /// <summary>
        /// Rebuilt on every FillUnitCircuitsList call; units without FW6X12 firmware pick their
        /// product from this list by index.
        /// </summary>
        private Products MarketingProducts { get; set; }

        /// <summary>
        /// The phase letters in the order of the unit's phase numbers.
        /// </summary>
        private string PhaseSequence { get; set; }

        /// <summary>
        /// Per meter configuration of a 6X20 unit: for each circuit, 3 when it is a three-phase meter.
        /// </summary>
        private Dictionary<string, int[]> _pH6x20 = new Dictionary<string, int[]>();

        /// <summary>
        /// Amps given to every probe that SetupProbeNode creates, and the starting value of
        /// multiProbeCurrent.
        /// </summary>
        private const int DefaultProbeCurrent = 200;

        private int multiProbeCurrent = DefaultProbeCurrent; // as TextBoxMultiProbeCurrent shows at the start

        /// <summary>
        /// The List... window, kept with the units it found.
        /// </summary>
        private DisplayUnitsForm unitsForm;

        /// <summary>
        /// Set while a control is changed by code, so that its change handler leaves the model alone.
        /// </summary>
        private bool triggeringSuppressed;

        /// <summary>
        /// The 6X12 Production tab's firmware download while it runs (its Cancel button stops it).
        /// </summary>
        private FlashLoader flashLoader;

        /// <summary>
        /// InitializeComponent must run before any control is touched. App is set at once so that
        /// dialogs built later can find their owner. The _pH6x20 table is then built from a fresh
        /// Products list, and the window starts on the default model's spec until a unit is opened
        /// or connected.
        /// </summary>
        public Cal6320WinApp(UserLogin userLogin, IUIInterfaceRules uiRules) {
            InitializeComponent();
            App = this;
            LoginInfo = userLogin;
            UiRules = uiRules;
            // Calibration and pulse testing are for the factory.
            bool factory = userLogin.Type == UserLoginType.Factory;
            MenuItemSeparatorCalibration.Visible = factory;
            MenuItemCalibrate.Visible = MenuItemCalibrate.Enabled = factory;
            MenuItemPulseTest.Visible = MenuItemPulseTest.Enabled = factory;
            PhaseSequence = "ABC";
            // 1 single-phase, 2 network, 3 three-phase meter, as in the marketing products
            foreach (MarketingProductDescription product in new Products().List) {
                // One entry per meter, its type plus one, so a product whose meters enumerate as
                // single-phase, network and three-phase gets {1, 2, 3}; ReadUnitCircuitsInfo
                // indexes the array by circuit number.
                _pH6x20[product.Number] = product.Meters.Values.Select(m => (int)m.Type + 1).ToArray();
            }
            // Twenty threes, one for each circuit ReadUnitCircuitsInfo reads, so a unit under this
            // key keeps the second probe of every circuit.
            _pH6x20["UNKNOWN"] = Enumerable.Repeat(3, 20).ToArray();
            UnitInfo = new Unit(FenreriaUnitManager.getUnitSpecBasedOnModelNumber(DefaultModelNumber));
        }

        /// <summary>
        /// Fills the fixed combo boxes first, then the model, SFG, firmware and skin lists.
        /// mmiManufacturingInfo must exist before DisplayManufacturingInfo at the end, which reads
        /// it. SkinCombo's first selection comes after FWComboBoxSFG is filled because
        /// FillSkinModels reads the SFG choice.
        /// </summary>
        private void FormLoad(object sender, EventArgs e) {
            Text = UiRules.ProgramName;

            // Only the display strings are added, in the order the dictionary gives them.
            foreach (string timeZone in PhTimeZone.GetTimeZoneIdsAndDisplayStrings().Values) {
                cbReportingTimeZone.Items.Add(timeZone);
            }
            // Report interval choices in minutes; DisplayUnitConfiguration selects by text, so an
            // interval not in this list, say 20, leaves no selection.
            foreach (int minutes in new int[] { 1, 5, 10, 15, 30, 60 }) {
                cbInterval.Items.Add(minutes.ToString());
            }
            // Demand interval choices, selected by text in the same way; 1 is not offered here.
            foreach (int minutes in new int[] { 5, 10, 15, 30, 60 }) {
                cbDemandInterval.Items.Add(minutes.ToString());
            }
            // The items follow EngineeringUnits() ordered by Id. cbMsrmtType_SelectedIndexChanged
            // and ProbesTreeView_AfterSelect map an index back through the same list, so both must
            // keep the same order.
            foreach (EngineeringUnit unit in EngineeringUnits()) {
                cbMsrmtType.Items.Add(string.Format("{0} ({1})", unit.Name, unit.Abbreviation));
            }

            // Shows where the manufacturing database is; CheckDatabase then shows or hides the
            // tab's warning.
            TextBoxDBLocation.Text = new DBConnection().getDBLocation();
            CheckDatabase();
            // the skins the manufacturing defaults name
            new UnitSkinPresets();
            mmiManufacturingInfo = new MmiManufacturingInfoManager();

            FenreriaUnitSpec spec = UnitInfo.UnitSpec;
            spec.populateModelNumberComboBox(cbModelNumber);
            // The default configuration's name becomes the model number before the combo's index
            // is chosen from it.
            UnitInfo.ConfigurationInfo.ModelNumber = spec.getDefaultMeterConfig().getNameWithModel();
            spec.setSelectedModelNumberIndex(UnitInfo, cbModelNumber);

            SFGSpec.PopulateAvailableModels(FWComboBoxSFG, spec.getSfgSpec().ID, (sfg) => false);
            FlashUtil.PopulateLoadComboBoxes(FWComboBoxBootload, FWComboBoxFirmware, FWComboBoxBackupFirmware, PrimerComboBoxFirmware);

            IList<SkinVendorInfo> vendors = UnitSkin.GetVendorInfo();
            // Without vendors the skin combo stays empty, and FillSkinModels, when it runs, finds
            // no vendor and leaves the models empty.
            if (vendors != null && vendors.Count > 0) {
                foreach (SkinVendorInfo vendor in vendors) {
                    SkinCombo.Items.Add(vendor);
                }
                // fills the vendor's models (SkinCombo_SelectedIndexChanged)
                SkinCombo.SelectedIndex = 0;
            }

            // When the default unit has no circuits yet, DisplayUnitCircuitsInfo falls back to
            // FillUnitCircuitsList(0).
            DisplayUnitCircuitsInfo();
            DisplayManufacturingInfo();
        }

        // query a field of the unit (or of its selected circuit) and return the reply's value
        private string GetXactionResult(string tag) {
            // Needs an open Xaction. The reply is split on commas and the fourth field is the
            // value: a reply of four or more fields gives that field trimmed, and fewer fields
            // give an empty string. A value that itself holds commas comes back cut at its first
            // comma, whereas ReadUnitConfiguration rejoins the rest.
            string[] fields = Xaction.Execute(string.Format("<{0}>?</{0}>", tag)).Split(',');
            return fields.Length > 3 ? fields[3].Trim() : string.Empty;
        }

        private bool GetBoolXactionResult(string tag) {
            // True only for the exact value "1"; "0", an empty value or any other text reads as
            // false.
            return GetXactionResult(tag) == "1";
        }

        // sets a control's value without its change handler acting on it
        private void SetWithoutTriggering(Control control, Action<Control> setter) {
            // The flag is cleared in finally so a throwing setter can't leave every guarded
            // handler switched off.
            triggeringSuppressed = true;
            try {
                setter(control);
            } finally {
                triggeringSuppressed = false;
            }
        }

        // shows whether the text box holds an accepted value
        private void SetTextBoxErrorColors(bool ok, TextBox textBox) {
            // A red background with white text marks a rejected value; the system window colours
            // restore the normal look.
            textBox.BackColor = ok ? System.Drawing.SystemColors.Window : System.Drawing.Color.Red;
            textBox.ForeColor = ok ? System.Drawing.SystemColors.WindowText : System.Drawing.Color.White;
        }

        // a node for every meter of the product, as a network meter: probes 1 and 3 on phases A and C
        private void SetupNetworkMeters(MarketingProductDescription product, ArrayList list) {
            SetupTwoProbeMeters(product, list, 2);
        }

        // a node for every meter of the product, as a single-phase meter: probes 1 and 3 on phases A and B
        private void SetupSinglePhaseMeters(MarketingProductDescription product, ArrayList list) {
            SetupTwoProbeMeters(product, list, 1);
        }

        /// <summary>
        /// Builds one meter node per key, in the list's order, with probe 1 on PhaseSequence[0] and
        /// probe 3 on PhaseSequence[secondPhaseIndex]; with "ABC", index 2 gives C and index 1
        /// gives B. The meter's old probes are cleared so that building a product twice doesn't
        /// collect duplicates. Each meter also goes into UnitInfo.CircuitsInfo, which
        /// FillUnitCircuitsList empties first.
        /// </summary>
        private void SetupTwoProbeMeters(MarketingProductDescription product, ArrayList list, int secondPhaseIndex) {
            foreach (int key in list) {
                Meter meter = product.Meters[key];
                SetupMeterConstant(meter);
                UnitInfo.CircuitsInfo.Add(meter);
                meter.Probes.Clear();

                TreeNode meterNode = new TreeNode(MeterNodeText(meter));
                meterNode.Tag = meter;
                // Image 2 of the tree's image list marks a meter node; probe nodes keep the tree's
                // default image.
                meterNode.ImageIndex = meterNode.SelectedImageIndex = 2;
                MetersTreeView.Nodes.Add(meterNode);

                SetupProbeNode(meterNode, meter, 1, 0);
                SetupProbeNode(meterNode, meter, 3, secondPhaseIndex);
            }
        }

        private void SetupMeterConstant(Meter meter) {
            // 3 for a three-phase meter, 2 for single-phase and network meters alike.
            meter.Constant = meter.Type == MeterType.Three ? 3 : 2;
        }

        // adds probe probeNumber to the meter and its node, on the phase at probeIndex of PhaseSequence
        private void SetupProbeNode(TreeNode meterNode, Meter meter, int probeNumber, int probeIndex) {
            // Probes start at DefaultProbeCurrent. The node text uses the one-based meter number,
            // so probe 3 of meter 0 on C reads "Probe 1-3 - C - 200 A".
            Probe probe = new Probe(probeNumber, PhaseSequence[probeIndex].ToString(), DefaultProbeCurrent);
            meter.Probes.Add(probe);
            TreeNode probeNode = new TreeNode(string.Format("Probe {0}-{1} - {2} - {3} A", meter.Number + 1, probe.Number, probe.Phase, probe.Current));
            probeNode.Tag = probe;
            meterNode.Nodes.Add(probeNode);
        }

        private string MeterNodeText(Meter meter) {
            // The Ro Coil suffix shows only when UnitInfo.Is333mVctUnit and the meter's
            // IntegratorUsed are both true: meter 0 named Main shows "MP1 - Main - Ro Coil",
            // otherwise "MP1 - Main".
            if (UnitInfo.Is333mVctUnit && meter.IntegratorUsed) {
                return string.Format("MP{0} - {1} - Ro Coil", meter.Number + 1, meter.Name);
            }
            return string.Format("MP{0} - {1}", meter.Number + 1, meter.Name);
        }

        #region Meter Configuration Related Methods

        // setup the three phase meters
        void SetupThreePhaseMeters(MarketingProductDescription product, ArrayList list) {
            // three phase meter are saved as is so load them first
            SetupNetworkMeters(product, list);
            Meter meter;

            // I am ordering from lowest to highest so there is not need to recompute
            for (int i = 0; i < list.Count; i++) {
                // Walks positions 0 to list.Count-1 and reads product.Meters by that number, so
                // the meters' keys are taken to run 0, 1, 2 in the same order as the nodes the
                // first pass made.
                meter = product.Meters[i];

                if (meter.Type == MeterType.Three) {
                    TreeNode meterNode = MetersTreeView.Nodes[i]; // corresponds to index
                    meter = (Meter)meterNode.Tag;
                    // The two-probe meter from the first pass is taken out of CircuitsInfo and its
                    // probe nodes dropped; the same node is then refilled with three probes.
                    UnitInfo.CircuitsInfo.Remove(meter);
                    meterNode.Nodes.Clear();

                    meter = product.Meters[i];
                    SetupMeterConstant(meter);
                    UnitInfo.CircuitsInfo.Add(meter);

                    meter.Probes.Clear();
                    meterNode.Tag = meter;
                    if (UnitInfo.Is333mVctUnit && meter.IntegratorUsed) {
                        meterNode.Text = string.Format("MP{0} - {1} - Ro Coil", meter.Number + 1, meter.Name);
                    } else {
                        meterNode.Text = string.Format("MP{0} - {1}", meter.Number + 1, meter.Name);
                    }
                    meterNode.ImageIndex = meterNode.SelectedImageIndex = 2;

                    // Probes 1, 2 and 3 go on the first, second and third letters of
                    // PhaseSequence, A, B and C by default.
                    int probeIndex = 0;

                    // setup main Probes
                    for (int j = 1; j <= 3; j++) {
                        SetupProbeNode(meterNode, meter, j, probeIndex++);
                    }
                }
            }
        }

        // Display discovered items in the UI
        void DisplayUnitCircuitsInfo() {
            // The Probes tab is refreshed first, then the meter tree is rebuilt from
            // UnitInfo.CircuitsInfo; the model is the source here, not the tree.
            DisplayProbesInfo();
            MetersTreeView.Nodes.Clear();

            if (UnitInfo.CircuitsInfo.Count > 0) {

                Meter meter;

                // repopulate the UI tree control
                for (int i = 0; i < UnitInfo.CircuitsInfo.Count; i++) {
                    TreeNode meterTN = new TreeNode();

                    // add meter
                    meter = UnitInfo.CircuitsInfo[i];
                    // IntegratorUsed is reloaded from bit meter.Number of the bitmask: a mask of 5
                    // (binary 101) marks meters 0 and 2. Shift binds tighter than &, so this reads
                    // mask & (1 << Number).
                    meter.IntegratorUsed = (UnitInfo.ConfigurationInfo.IntegratorBitmask & 1 << meter.Number) != 0;
                    meterTN.Tag = meter;
                    if (UnitInfo.Is333mVctUnit && meter.IntegratorUsed) {
                        meterTN.Text = string.Format("MP{0} - {1} - Ro Coil", meter.Number + 1, meter.Name);
                    } else {
                        meterTN.Text = string.Format("MP{0} - {1}", meter.Number + 1, meter.Name);
                    }
                    MetersTreeView.Nodes.Add(meterTN);
                    meterTN.ImageIndex = meterTN.SelectedImageIndex = 2;

                    // Sorted in place by Probe's own ordering, so CircuitsInfo keeps the sorted
                    // order as well.
                    meter.Probes.Sort();

                    // add probes in the form of A, B, C
                    foreach (Probe probe in meter.Probes) {
                        TreeNode probeTN = new TreeNode();
                        probeTN.Tag = probe;
                        probeTN.Text = string.Format("Probe {0}-{1} - {2} - {3} A", meter.Number + 1, probe.Number, probe.Phase, probe.Current);
                        meterTN.Nodes.Add(probeTN);
                    }
                    // Repaints after each meter so the tree grows visibly while a long list is
                    // added.
                    Refresh();// meter is being added synchronously
                }

                // The first meter is selected and its fields are shown; the Count check above
                // guarantees there is one.
                MetersTreeView.SelectedNode = MetersTreeView.Nodes[0];
                meter = UnitInfo.CircuitsInfo[0];
                UpdateMeterInfo(meter);
            } else {
                log.Warn("DEBUG DisplayUnitCircuitsInfo - NO circuits avilable");

                // too much of a hack but allow the standard setup information to be loaded
                FillUnitCircuitsList(0);
            }
        }

        // validate the user info and transfer from the UI to UnitInfo
        void GetUnitCircuitsInfo() {
            // Reads the tree back into UnitInfo.CircuitsInfo in node order, taking each meter's
            // probes from its child nodes. A meter with fewer than three probes also gets one Alt
            // probe, current 0, on the first phase none of its probes uses: probes on A and C give
            // an Alt probe on B, and probes on A and B give one on C. Three or more probes add
            // none. The integrator mask and the reset and send-time choices are stored last.
            Probe p;
            string phases = "ABC";

            UnitInfo.CircuitsInfo.Clear();

            foreach (TreeNode meterNode in MetersTreeView.Nodes) {
                Meter m = (Meter)meterNode.Tag;
                m.Probes.Clear();

                // on complete meter have to make for forward and reverse
                string currProbePhases = "";
                foreach (TreeNode probeNode in meterNode.Nodes) {
                    p = (Probe)probeNode.Tag;
                    m.Probes.Add(p);
                    currProbePhases += p.Phase;
                }

                bool[] phaseUsed = new bool[3];
                // Phase letters other than A, B and C set no flag, and a meter with no probes at
                // all gets its Alt probe on A.
                if (currProbePhases.Length < 3) {
                    for (int probeIndex = 0; probeIndex < currProbePhases.Length; probeIndex++) {
                        switch (currProbePhases[probeIndex]) {
                            case 'A':
                                phaseUsed[0] = true;
                                break;
                            case 'B':
                                phaseUsed[1] = true;
                                break;
                            case 'C':
                                phaseUsed[2] = true;
                                break;
                        }
                    }
                    for (int phaseIndex = 0; phaseIndex < phaseUsed.Length; phaseIndex++) {
                        if (!phaseUsed[phaseIndex]) {
                            p = new Probe(ProbeType.Alt, phases[phaseIndex].ToString(), 0); // alt will be changed later
                            m.Probes.Add(p);
                            break;
                        }
                    }
                }
                UnitInfo.CircuitsInfo.Add(m);
            }

            StoreIntegrators();
            UnitInfo.ResetMeterCounters = cbResetCounters.Checked;
            UnitInfo.SendTime = cbSendTime.Checked;
        }

        // read the configuration of the unit to Unit Info
        void ReadUnitCircuitsInfo() {
            // Needs the channel from OpenUnitChannel to be open; TakeUnit calls this inside that
            // channel. Reads circuits 0 to 19. Each <Circuit><Number> command selects a circuit,
            // and the queries that follow answer for it. Every circuit starts as three-phase with
            // constant 3.
            UnitInfo.CircuitsInfo.Clear();

            for (int i = 0; i < 20; i++) {
                Xaction.Execute("<Circuit><Number>" + i + "</Number></Circuit>");
                var meter = new Meter();

                meter.Number = i;
                meter.Name = GetXactionResult("Name");
                meter.Type = MeterType.Three;
                meter.Constant = 3;

                meter.Enabled = GetBoolXactionResult("Enabled");

                meter.Probes.Clear();
                for (int probeIndex = 0; probeIndex < 3; probeIndex++) {
                    var probe = new Probe(ProbeType.Main);

                    probe.Number = probeIndex + 1; // [1..3]

                    // The unit answers a phase as an index into PhaseSequence, so "0" gives A and
                    // "2" gives C. Convert.ToInt32 throws on an empty or non-numeric reply, and
                    // TakeUnit catches and reports that.
                    probe.Phase = PhaseSequence[Convert.ToInt32(GetXactionResult("P" + probe.Number + "_Phase"))].ToString();

                    probe.Current = Convert.ToInt32(GetXactionResult("P" + probe.Number + "_Current"));

                    // Any probe reporting current 0 makes the whole meter MeterType.Two with
                    // constant 2.
                    if (probe.Current == 0) {
                        meter.Type = MeterType.Two;
                        meter.Constant = 2;
                    }

                    // Probe 2 (index 1) is kept only when the _pH6x20 entry for the current
                    // configuration marks circuit i as 3; probes 1 and 3 are always kept. TakeUnit
                    // calls this only for configuration names that _pH6x20 holds.
                    if (probeIndex == 1) {
                        if (_pH6x20[UnitInfo.UnitSpec.getCurrentMeterConfig().getName()][i] == 3) {
                            meter.Probes.Add(probe);
                        }
                    } else {
                        meter.Probes.Add(probe);
                    }
                }
                UnitInfo.CircuitsInfo.Add(meter);
                Refresh(); // meter is being added synchronously
            }

            // Applies to a spec flagged as possibly corrupt, which TakeUnit does when no model
            // number matched. If there are twenty circuits and every one kept three probes, they
            // are replaced by the 3P-10 configuration's circuits and the flag is cleared. A
            // circuit with any other probe count leaves both the circuits and the flag as read.
            if (UnitInfo.UnitSpec.getMayBeCorrupt()) {
                bool allThreePhase = true;
                for (int j = 0; j < UnitInfo.CircuitsInfo.Count; j++) {
                    var meter = UnitInfo.CircuitsInfo[j];
                    if (meter.Probes.Count != 3) {
                        allThreePhase = false;
                        break;
                    }
                }
                if (allThreePhase) {
                    if (UnitInfo.CircuitsInfo.Count == 20) {
                        var meterConfig = UnitInfo.UnitSpec.getMeterConfig("3P-10");
                        meterConfig.populateCircuitInfo(UnitInfo);
                        UnitInfo.UnitSpec.setMayBeCorrupt(false);
                    }
                }
            }
        }

        // setup circuits based on marketing product or firmware product
        void FillUnitCircuitsList(int marketingIndex) {
            // Two paths. A unit with FW6X12 firmware takes its circuits from the model combo's
            // configuration, redisplays through DisplayUnitCircuitsInfo and ignores
            // marketingIndex. Any other unit takes the product at marketingIndex in a fresh
            // Products list and builds the tree directly. That product's meter keys are sorted,
            // and its number's prefix picks the layout: 1P single-phase, 2P network, 3P
            // three-phase.
            MarketingProducts = new Products();
            if (UnitInfo.UnitSpec.getSfgSpec().Firmware == SFGFW.FW6X12) {
                UnitInfo.UnitSpec.setSelectedModelNumber(cbModelNumber, UnitInfo);
                UnitInfo.UnitSpec.getCurrentMeterConfig().populateCircuitInfo(UnitInfo);
                DisplayUnitCircuitsInfo();
            } else { // we are dealing with a MES unit
                // marketingIndex must be a valid index into the Products list;
                // cbMarketingPartNumber_SelectedIndexChanged turns a product it can't find into 0.
                MarketingProductDescription product = (MarketingProductDescription)MarketingProducts.List[marketingIndex];

                ArrayList list = new ArrayList(product.Meters.Keys);
                list.Sort();

                MetersTreeView.Nodes.Clear();
                UnitInfo.CircuitsInfo.Clear();

                if (product.Number.StartsWith("1P")) {
                    SetupSinglePhaseMeters(product, list);
                } else if (product.Number.StartsWith("2P")) {
                    SetupNetworkMeters(product, list);
                } else if (product.Number.StartsWith("3P")) {
                    SetupThreePhaseMeters(product, list);
                }

                // Selects the first node and shows the product's meter keyed 0.
                MetersTreeView.SelectedNode = MetersTreeView.Nodes[0];
                var meter = product.Meters[0];

                UpdateMeterInfo(meter);
            }
        }

        // get the meter
        Meter getCurrentMeter() {
            // A meter node carries its Meter in Tag, and a probe node's parent does.
            // SelectedNode.Parent is read without a null check, so a node must be selected before
            // this is called.
            Meter currentMeter = null;
            if (MetersTreeView.SelectedNode.Parent == null)
                currentMeter = (Meter)MetersTreeView.SelectedNode.Tag;
            else
                currentMeter = (Meter)MetersTreeView.SelectedNode.Parent.Tag;

            return currentMeter;
        }


        // updates the tree view with the current's meter current
        void updateProbesCurrent(TreeNode meterTN) {
            // Sets every probe of the given meter node to multiProbeCurrent and relabels its node.
            // When the selected node is one of these probes, txtProbeCurrent is updated too. Its
            // TextChanged handler then runs MeterFieldChanged, which reads the same value back
            // into the probe.
            Meter m = (Meter)meterTN.Tag;
            for (int i = 0; i < meterTN.Nodes.Count; i++) {
                TreeNode probeTN = meterTN.Nodes[i];
                Probe p = (Probe)probeTN.Tag;

                p.Current = multiProbeCurrent;
                probeTN.Text = string.Format("Probe {0}-{1} - {2} - {3} A", m.Number + 1, p.Number, p.Phase, p.Current);

                if (probeTN == MetersTreeView.SelectedNode) {
                    txtProbeCurrent.Text = p.Current.ToString();
                }
            }
        }

        // gets the node associated with the meter
        TreeNode getCurrentMeterTreeNode() {
            // Same rule as getCurrentMeter, but returns the node: the selected meter node, or the
            // parent of a selected probe node.
            TreeNode treeNode = null;
            if (MetersTreeView.SelectedNode.Parent == null)
                treeNode = MetersTreeView.SelectedNode;
            else
                treeNode = MetersTreeView.SelectedNode.Parent;

            return treeNode;
        }


        // determines if the node should be displayed as a meter
        bool IsMeterNode(TreeNode node) {
            // Null counts as not a meter, so SetAllIntegrators works with nothing selected.
            return node != null && node.Parent == null; // if parent is null
        }

        // hide elements not related to probes
        void SetUiElementsBasedOnTreeNodeType(TreeNode node) {
            // checking to see if it is a meter or a probe
            if (IsMeterNode(node)) {
                // A meter shows its delivered dial and allows name and badge edits; a probe hides
                // the dial and disables those boxes. The received dial is switched only for the 6X
                // family, so other units leave it as the form has it.
                deliveredDialReadingLabel.Visible = true;
                txtDeliveredDial.Visible = true;
                txtCircuitName.Enabled = true;
                txtBadgeNumber.Enabled = true;

                if (UnitInfo.Is6XFamily) {
                    receivedDialReadingLabel.Visible = true;
                    txtReceivedDial.Visible = true;
                }
            } else {
                deliveredDialReadingLabel.Visible = false;
                txtDeliveredDial.Visible = false;
                txtCircuitName.Enabled = false;
                txtBadgeNumber.Enabled = false;

                if (UnitInfo.Is6XFamily) {
                    receivedDialReadingLabel.Visible = false;
                    txtReceivedDial.Visible = false;
                }
            }
        }


        /// <summary>
        /// Shows the selected meter or probe. The probe handlers are unhooked while the boxes are
        /// filled; otherwise setting txtProbeCurrent and then cbProbePhase would run
        /// MeterFieldChanged and write half-filled values into the newly selected node.
        /// UpdateMeterInfo at the end fills the meter fields with its own unhooking.
        /// </summary>
        void CircuitsTreeView_AfterSelect(object sender, TreeViewEventArgs e) {
            Meter meter;
            Probe probe;

            SetUiElementsBasedOnTreeNodeType(e.Node);

            // remove handlers to prevent update of node if possible
            txtProbeCurrent.TextChanged -= txtProbeCurrent_TextChanged;
            cbProbePhase.SelectedIndexChanged -= cbProbePhase_SelectedIndexChanged;

            if (e.Node.Parent == null) {
                meter = (Meter)e.Node.Tag;  // meter in tag
                ProbeGroup.Visible = false;
                ProbeGroup.Text = "Probe";
                txtProbeCurrent.Text = string.Empty;
                cbProbePhase.SelectedIndex = 0;
                CircuitGroup.Text = string.Format("MP{0} - {1}", meter.Number + 1, meter.Name);
                // On a meter node the check box shows the meter's integrator; on a probe node it
                // is cleared, because the integrator belongs to meters.
                SetWithoutTriggering(cbIntegratorUsed, (con) => ((CheckBox)con).Checked = meter.IntegratorUsed); // integrator only used on meters
            } else {
                meter = (Meter)e.Node.Parent.Tag; // meter in attributes of the textboxes
                cbProbePhase.Items.Clear();
                // Single-phase meters offer A and B only; network, three-phase and any other type
                // offer A, B and C. The items are rebuilt before SelectedItem is set, so a phase
                // not in the new list leaves no selection.
                switch (meter.Type) {
                    case MeterType.Single:
                        cbProbePhase.Items.Add("A");
                        cbProbePhase.Items.Add("B");
                        break;

                    case MeterType.Two:
                    case MeterType.Three:
                    default:
                        cbProbePhase.Items.Add("A");
                        cbProbePhase.Items.Add("B");
                        cbProbePhase.Items.Add("C");
                        break;
                }

                probe = (Probe)e.Node.Tag;
                ProbeGroup.Visible = true;
                ProbeGroup.Text = string.Format("Probe {0}-{1}", meter.Number + 1, probe.Number);
                txtProbeCurrent.Text = probe.Current.ToString();
                cbProbePhase.SelectedItem = probe.Phase;
                CircuitGroup.Text = "Probe";
                SetWithoutTriggering(cbIntegratorUsed, (con) => ((CheckBox)con).Checked = false);
            }

            // reinsert the handlers
            txtProbeCurrent.TextChanged += txtProbeCurrent_TextChanged;
            cbProbePhase.SelectedIndexChanged += cbProbePhase_SelectedIndexChanged;

            UpdateMeterInfo(meter);
        }


        // updates the UI when the meter information is changed
        void UpdateMeterInfo(Meter meter) {
            // Dials are held as integers in thousandths and shown divided by 1000 with up to three
            // decimals: 12345 shows "12.345" and 1500 shows "1.5". A negative value, such as the
            // -1 that SendConfiguration skips, shows as an empty box.
            Action<TextBox, int> setConvertedValue = (ctl, val) => ctl.Text = (val >= 0) ? ((decimal)val / 1000).ToString("#.###") : string.Empty;

            // These four handlers are unhooked so that filling the boxes doesn't run UpdateCircuit
            // on the meter being shown. txtBadgeNumber's handler stays hooked and writes the shown
            // badge into the selected node's meter.
            txtCircuitName.TextChanged -= txtCircuitName_TextChanged;
            txtDeliveredDial.TextChanged -= txtDeliveredDial_TextChanged;
            txtReceivedDial.TextChanged -= txtReceivedDial_TextChanged;
            cbMeterEnabled.CheckedChanged -= cbMeterEnabled_CheckedChanged;

            txtCircuitName.Text = meter.Name;

            // An empty badge becomes "NONE" in the meter itself, not only on screen, so the meter
            // keeps "NONE" from here on.
            if (String.IsNullOrEmpty(meter.BadgeNumber)) {
                meter.BadgeNumber = "NONE";
            }

            txtBadgeNumber.Text = meter.BadgeNumber;
            cbMeterEnabled.Checked = meter.Enabled;
            SetWithoutTriggering(cbIntegratorUsed, (con) => ((CheckBox)con).Checked = meter.IntegratorUsed);
            // 6X family units show five dials; other units show only the delivered dial, taken
            // from Counter.
            if (UnitInfo.Is6XFamily) {
                setConvertedValue(txtDeliveredDial, meter.WattHoursDelivered);
                setConvertedValue(txtReceivedDial, meter.WattHoursReceived);
                setConvertedValue(txtDeliveredVARh, meter.VARHoursDelivered);
                setConvertedValue(txtReceivedVARh, meter.VARHoursReceived);
                setConvertedValue(txtVAh, meter.VoltAmpHours);
            } else {
                setConvertedValue(txtDeliveredDial, meter.Counter);
            }

            // The dials and the badge are editable only while the unit's program switch is on.
            if (UnitInfo.ConfigurationInfo.ProgSwitchStatus) {
                txtDeliveredDial.ReadOnly = false;
                txtBadgeNumber.ReadOnly = false;
                txtReceivedDial.ReadOnly = false;
            } else {
                txtDeliveredDial.ReadOnly = true;
                txtBadgeNumber.ReadOnly = true;
                txtReceivedDial.ReadOnly = true;
            }

            txtCircuitName.TextChanged += txtCircuitName_TextChanged;
            txtDeliveredDial.TextChanged += txtDeliveredDial_TextChanged;
            txtReceivedDial.TextChanged += txtReceivedDial_TextChanged;
            cbMeterEnabled.CheckedChanged += cbMeterEnabled_CheckedChanged;
        }

        // Updates the TreeView for the meter
        bool UpdateCircuit(TreeNode node, ref Meter meter) {

            // Takes the meter fields into the node's meter and returns whether the name was
            // accepted. An empty or all-blank name is refused with a warning, the box is reset to
            // the meter's name, and nothing else is taken. An accepted name is stored as typed,
            // surrounding blanks included. A dial that fails the range check turns its box red.
            meter = (Meter)node.Tag;
            if (txtCircuitName.Text.Length > 0) {
                // goal is to prevent all whitespaced bars
                var trimmed = txtCircuitName.Text.Trim();
                if (trimmed.Length == 0) {
                    MessageBox.Show("The Meter Name must be non-blank.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtCircuitName.Text = meter.Name;
                    return false;
                }
                meter.Name = txtCircuitName.Text;
                meter.Enabled = cbMeterEnabled.Checked;

                // prevents the enabled string from being the value of meter name
                if (meter.Enabled && meter.Name.ToLower().Contains("disabled")) {
                    meter.Name = string.Format("Meter {0}", meter.Number + 1);
                    txtCircuitName.Text = meter.Name;
                }

                // Copied into a local so the lambdas below can capture it; C# does not let a
                // lambda use a ref parameter.
                var m = meter;
                if (!string.IsNullOrEmpty(txtDeliveredDial.Text)) {
                    // Dial input must be 0 to 99999999.999 and is stored times 1000 as an integer,
                    // where UpdateMeterInfo shows it from. For example, 12.345 is stored as 12345.
                    // The text box colour reports whether the value was accepted.
                    this.SetTextBoxErrorColors(Var.AssignToIntegerDial(txtDeliveredDial.Text, (val) => { if (UnitInfo.Is6XFamily) m.WattHoursDelivered = val; else m.Counter = val; }, (d) => d >= 0 && d <= 99999999.999m, (d) => d * 1000), txtDeliveredDial);
                }
                // Only the 6X family has a received dial; other units ignore that box here.
                if (UnitInfo.Is6XFamily && !string.IsNullOrEmpty(txtReceivedDial.Text)) {
                    this.SetTextBoxErrorColors(Var.AssignToIntegerDial(txtReceivedDial.Text, (val) => { m.WattHoursReceived = val; }, (d) => d >= 0 && d <= 99999999.999m, (d) => d * 1000), txtReceivedDial);
                }

                // refresh display
                if (UnitInfo.Is333mVctUnit && meter.IntegratorUsed) {
                    node.Text = string.Format("MP{0} - {1} - Ro Coil", meter.Number + 1, meter.Name);
                } else {
                    node.Text = string.Format("MP{0} - {1}", meter.Number + 1, meter.Name);
                }

                node.Tag = meter;
            } else {
                MessageBox.Show("Meter Name must be supplied!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                if (meter != null)
                    txtCircuitName.Text = meter.Name;

                return false;
            }

            return true;
        }

        // updates the TreeView for the probe
        void Update6320Probe(TreeNode node, Meter meter) {
            // Convert.ToInt32 throws on empty or non-numeric text and on values beyond Int32. A
            // bad current is therefore reported, and neither the current nor the phase changes.
            // The phase taken is the first character of the combo's text.
            Probe probe = (Probe)node.Tag;

            try {
                probe.Current = Convert.ToInt32(txtProbeCurrent.Text);
            } catch {
                MessageBox.Show("Probe Current must be numeric!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            probe.Phase = cbProbePhase.Text[0].ToString();
            node.Text = string.Format("Probe {0}-{1} - {2} - {3} A", meter.Number + 1, probe.Number, probe.Phase, probe.Current);
            node.Tag = probe;
        }


        // updates the UI and Unit Info when a property has changed
        void UpdateMeterProbeInformation() {
            // remove handlers to prevent recusion
            txtCircuitName.TextChanged -= txtCircuitName_TextChanged;
            // All seven edit handlers are unhooked so that relabelling nodes and resetting names
            // here doesn't recurse into this method. For a probe node the parent meter is taken
            // first, and the probe only when the meter's name was accepted.
            txtBadgeNumber.TextChanged -= txtBadgeNumber_TextChanged;
            txtDeliveredDial.TextChanged -= txtDeliveredDial_TextChanged;
            txtReceivedDial.TextChanged -= txtReceivedDial_TextChanged;
            cbMeterEnabled.CheckedChanged -= cbMeterEnabled_CheckedChanged;
            txtProbeCurrent.TextChanged -= txtProbeCurrent_TextChanged;
            cbProbePhase.SelectedIndexChanged -= cbProbePhase_SelectedIndexChanged;

            Meter meter = null;

            if (MetersTreeView.SelectedNode.Parent == null) {
                UpdateCircuit(MetersTreeView.SelectedNode, ref meter);
            } else {
                if (UpdateCircuit(MetersTreeView.SelectedNode.Parent, ref meter)) {
                    Update6320Probe(MetersTreeView.SelectedNode, meter);
                }
            }

            // Repaints the tree so relabelled nodes show at once.
            MetersTreeView.Refresh();

            // reinsert the handlers
            txtCircuitName.TextChanged += txtCircuitName_TextChanged;
            txtBadgeNumber.TextChanged += txtBadgeNumber_TextChanged;
            txtDeliveredDial.TextChanged += txtDeliveredDial_TextChanged;
            txtReceivedDial.TextChanged += txtReceivedDial_TextChanged;
            cbMeterEnabled.CheckedChanged += cbMeterEnabled_CheckedChanged;
            txtProbeCurrent.TextChanged += txtProbeCurrent_TextChanged;
            cbProbePhase.SelectedIndexChanged += cbProbePhase_SelectedIndexChanged;
        }

        // a detail field of the selected meter or probe changed: the node's object takes it
        void MeterFieldChanged() {
            // Common entry for the meter and probe box handlers. Does nothing while code fills
            // controls under SetWithoutTriggering, or when no node is selected.
            if (!triggeringSuppressed && MetersTreeView.SelectedNode != null) {
                UpdateMeterProbeInformation();
            }
        }

        // a dial that UpdateCircuit doesn't take (kVARh, kVAh): the selected meter takes it the same way
        void UpdateHiddenDial(TextBox dial, Action<Meter, int> setDial) {
            // Empty text leaves the stored value alone rather than clearing it. When a probe is
            // selected, its parent meter takes the value. Range and scale match the visible dials,
            // so "0.5" is stored as 500.
            if (triggeringSuppressed || MetersTreeView.SelectedNode == null || dial.Text.Length == 0) {
                return;
            }
            Meter meter = getCurrentMeter();
            SetTextBoxErrorColors(Var.AssignToIntegerDial(dial.Text, (val) => setDial(meter, val), (d) => d >= 0 && d <= 99999999.999m, (d) => d * 1000), dial);
        }

        // sets the dial readings (thousandths of kWh) of every meter and of the connected unit's
        // circuits; without a connected unit they go to it with the configuration
        void SetDialReadings(int delivered, int received) {
            // Every meter node's meter gets the same reading: 6X family meters take delivered and
            // received watt-hours, other units take Counter. The command list selects each circuit
            // and sets its Counter to the delivered reading only.
            List<string> commands = new List<string>();
            foreach (TreeNode node in MetersTreeView.Nodes) {
                Meter meter = (Meter)node.Tag;
                if (UnitInfo.Is6XFamily) {
                    meter.WattHoursDelivered = delivered;
                    meter.WattHoursReceived = received;
                } else {
                    meter.Counter = delivered;
                }
                commands.Add("<Circuit><Number>" + meter.Number + "</Number></Circuit>");
                commands.Add("<Counter>" + delivered + "</Counter>");
            }
            // Redisplays the selected meter, so a node must be selected.
            UpdateMeterInfo(getCurrentMeter());
            // Only a unit with an address is sent the readings; otherwise they stay in the model.
            if (!string.IsNullOrEmpty(UnitInfo.ConfigurationInfo.IPAddress)) {
                ReportUnitReplies(ExecuteOnUnit(commands), "The unit's dial readings were set.");
            }
        }

        // opens the port-23 channel to the window's unit as Xaction; the caller closes the returned
        // connection. Null, once the operator is told, when the unit can't be reached.
        private Communications OpenUnitChannel() {
            // A new Transaction replaces Xaction on every call, bound to this connection's stream,
            // so Xaction works only until the caller closes the connection. An empty address is
            // reported without trying to open anything, because the || stops before Open.
            string ip = UnitInfo.ConfigurationInfo.IPAddress;
            Communications communication = new Communications(ip, UnitInfoGrabber.TELNET_PORT);
            if (string.IsNullOrEmpty(ip) || !communication.Open()) {
                SysDialog.Error(this, "Could not connect to the unit at " + ip + ".");
                return null;
            }
            Xaction = new Transaction(communication.Stream, ResultsLogLevel.Normal);
            return communication;
        }

        // runs the commands on the connected unit over its port-23 channel and returns its replies;
        // null, once the operator is told why, when there is no unit to reach
        List<string> ExecuteOnUnit(IEnumerable<string> commands) {
            string address = UnitInfo.ConfigurationInfo.IPAddress;
            if (string.IsNullOrEmpty(address)) {
                SysDialog.Error(this, "No unit is connected.");
                return null;
            }
            Communications communication = OpenUnitChannel();
            if (communication == null) {
                return null;
            }
            try {
                // ToList runs every command now, inside the try; a lazy Select would run only
                // after finally had closed the channel. Any exception discards the replies
                // gathered so far; it is logged and the method returns null.
                return commands.Select(command => Xaction.Execute(command)).ToList();
            } catch (Exception ex) {
                log.Error("Commands to " + address, ex);
                SysDialog.Error(this, "The unit at " + address + " did not answer: " + ex.Message);
                return null;
            } finally {
                communication.Close();
            }
        }

        // tells the operator whether the unit did what it was asked: each reply must be "Tag,0,..."
        void ReportUnitReplies(List<string> replies, string done) {
            if (replies == null) {
                return;
            }
            // A reply counts as refused when its second comma field isn't "0": "Counter,0,..."
            // passes and "Counter,3" fails. An empty reply has no second field, so it fails and is
            // shown as "no reply". Only the first refusal is shown; on success the last reply is
            // quoted.
            string refused = replies.FirstOrDefault(reply => reply.Split(',').ElementAtOrDefault(1) != "0");
            if (refused != null) {
                SysDialog.Error(this, "The unit refused the command: " + (refused.Length > 0 ? refused : "no reply"));
            } else {
                SysDialog.Info(this, done + " The unit answered: " + replies.Last());
            }
        }

        // turns the integrator of every meter on or off
        void SetAllIntegrators(bool used) {
            // Changes every meter and its node text first. The check box changes only when a meter
            // node is selected, since a probe node shows it cleared. The bitmask then follows
            // through StoreIntegrators.
            foreach (TreeNode node in MetersTreeView.Nodes) {
                Meter meter = (Meter)node.Tag;
                meter.IntegratorUsed = used;
                node.Text = MeterNodeText(meter);
            }
            if (IsMeterNode(MetersTreeView.SelectedNode)) {
                SetWithoutTriggering(cbIntegratorUsed, (con) => ((CheckBox)con).Checked = used);
            }
            StoreIntegrators();
        }

        // the unit's Integrator bitmask from the meters: bit n for meter n's Rogowski coil integrator
        void StoreIntegrators() {
            // Built from the tree's meters, not from CircuitsInfo, and rebuilt from zero each
            // time: meters 0 and 3 with integrators give 1 | 8 = 9, and meters without one add no
            // bit.
            UnitInfo.ConfigurationInfo.IntegratorBitmask = MetersTreeView.Nodes.Cast<TreeNode>().Select(node => (Meter)node.Tag)
                .Where(meter => meter.IntegratorUsed).Aggregate(0, (mask, meter) => mask | 1 << meter.Number);
        }

        // the badge numbers Assign gives the meters in tree order; null when the start number or
        // the width is not a number (their colours tell which)
        List<string> BadgeNumbers() {
            // NumberStyles.None accepts digits only, with no sign, blanks or separators, so the
            // width can't be negative and a start beyond long fails. The meter at tree position i
            // gets the prefix plus the start number, plus i when Increment is checked, zero-padded
            // to the width. Prefix "BN", start 7, width 4 gives "BN0007", "BN0008", and so on. A
            // number longer than the width is not cut.
            long start;
            int width;
            bool startOk = long.TryParse(TextBoxBNBadgeNumber.Text, NumberStyles.None, CultureInfo.InvariantCulture, out start);
            bool widthOk = int.TryParse(BadgeNumPadding.Text, NumberStyles.None, CultureInfo.InvariantCulture, out width) && width <= MAX_BADGENUMBER_LENGTH;
            SetTextBoxErrorColors(startOk, TextBoxBNBadgeNumber);
            SetTextBoxErrorColors(widthOk, BadgeNumPadding);
            if (!startOk || !widthOk) {
                return null;
            }
            return MetersTreeView.Nodes.Cast<TreeNode>()
                .Select((node, i) => TextBoxBNPrefix.Text + (RadioButtonBNIncrement.Checked ? start + i : start).ToString().PadLeft(width, '0'))
                .ToList();
        }

        // the example labels show the first and the last badge number Assign would give
        void ShowBadgeNumberExamples() {
            // Also recolours the start and width boxes through BadgeNumbers. With no meters or bad
            // input, both labels are emptied.
            List<string> badges = BadgeNumbers();
            bool any = badges != null && badges.Count > 0;
            LabelBNExample1.Text = any ? badges[0] : string.Empty;
            LabelBNExample2.Text = any ? badges[badges.Count - 1] : string.Empty;
        }

        // the engineering units a pulse input counts in, by id (the items of cbMsrmtType)
        static List<EngineeringUnit> EngineeringUnits() {
            // Built afresh on each call from EngineeringUnitTable and ordered by Id, so the same
            // index means the same unit as long as the table is unchanged.
            return new EngineeringUnitTable().List.Values.Cast<EngineeringUnit>().OrderBy(u => u.Id).ToList();
        }

        // the unit's probes and pulse inputs on the Probes tab (a 3350's 50 probes and its pulse input)
        void DisplayProbesInfo() {
            // Regular probes come first, then pulse inputs, and each node is tagged with its
            // Probe. The probe detail box stays hidden until ProbesTreeView_AfterSelect fills it.
            ProbesTreeView.Nodes.Clear();
            gb3350Probe.Visible = false;
            foreach (Probe probe in UnitInfo.ProbesInfo.Concat(UnitInfo.PulseProbesInfo)) {
                TreeNode node = new TreeNode(ProbeNodeText(probe));
                node.Tag = probe;
                ProbesTreeView.Nodes.Add(node);
            }
        }

        static string ProbeNodeText(Probe probe) {
            // Numbers are zero-based in the model and shown from 1, and " - name" is added only
            // when a name is set. Probe 0 on A at 200 A named Main shows "Probe 1 - A - 200 A -
            // Main"; pulse input 1 shows "Pulse Input 2".
            string name = string.IsNullOrEmpty(probe.Name) ? string.Empty : " - " + probe.Name;
            if (probe.Type == ProbeType.Pulse) {
                return string.Format("Pulse Input {0}{1}", probe.Number + 1, name);
            }
            return string.Format("Probe {0} - {1} - {2} A{3}", probe.Number + 1, probe.Phase, probe.Current, name);
        }

        // the probe selected on the Probes tab, when the operator changed one of its fields
        Probe ChangedProbe() {
            // Null while SetWithoutTriggering fills the boxes or when nothing is selected, so the
            // Probes tab handlers leave the model alone then.
            return triggeringSuppressed || ProbesTreeView.SelectedNode == null ? null : (Probe)ProbesTreeView.SelectedNode.Tag;
        }
        #endregion Meter Configuration Related Methods

        #region Manufacturing

        /// <summary>
        /// The default marketing and assembly numbers of each SFG and skin.
        /// </summary>
        private MmiManufacturingInfoManager mmiManufacturingInfo;

        // whether the manufacturing database answers; the tab's warning shows when it doesn't
        private bool CheckDatabase() {
            // Opens and disposes a connection only to see whether it opens; any exception counts
            // as unreachable and is logged as a warning. The warning label follows the result on
            // every call, so saving and loading refresh it too.
            bool reached = true;
            using (OdbcConnection connection = new OdbcConnection(new DBConnection().ConnectionString)) {
                try {
                    connection.Open();
                } catch (Exception ex) {
                    log.Warn("Could not connect to the manufacturing database.", ex);
                    reached = false;
                }
            }
            DatabaseWarningLbl.Visible = !reached;
            return reached;
        }

        // where a unit's manufacturing data is kept while the database can't be reached
        private static string ManufacturingFile(string serial) {
            // A folder named Manufacturing under the program's base directory, holding one file
            // per serial, named serial + ".xml".
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Manufacturing", serial + ".xml");
        }

        // a number as shown: the unit's own, else the default (an assembly starts as UNKNOWN)
        private static string Shown(string value, string fallback) {
            // Null, empty and the literal "UNKNOWN" all give the fallback. The fallback is null
            // when there are no defaults, and a null Text shows as an empty box.
            return string.IsNullOrEmpty(value) || value == "UNKNOWN" ? fallback : value;
        }

        /// <summary>
        /// Fills one row of part, revision and serial boxes. Each box falls back on its own, so a
        /// unit with only a serial number shows the default part and revision beside it.
        /// </summary>
        private static void ShowNumbers(TextBox part, TextBox revision, TextBox serial, string partNumber, string revisionNumber, string serialNumber, MmiInfo defaults) {
            part.Text = Shown(partNumber, defaults?.getPartNumber());
            revision.Text = Shown(revisionNumber, defaults?.getRevisionNumber());
            serial.Text = Shown(serialNumber, defaults?.getSerialNumber());
        }

        // shows the unit's marketing and assembly numbers; those it hasn't got show its SFG's and skin's defaults
        private void DisplayManufacturingInfo() {
            // The defaults may be null; every ?. below then yields null, and missing numbers show
            // empty. The grid is filled last, for the product chosen in ManufacturingProductCombo.
            MmiUnitSpec mmi = mmiManufacturingInfo.getDefaultInfo(UnitInfo.UnitSpec);
            UnitConfiguration cfg = UnitInfo.ConfigurationInfo;
            UnitManufacturing mfg = UnitInfo.ManufacturingInfo;
            ShowNumbers(txtMarketPart, txtMarketRevision, txtMarketSerial, cfg.PartNumber, cfg.RevisionNumber, cfg.SerialNumber, mmi?.getMarketingInfo());
            ShowNumbers(txtMechanicalPart, txtMechanicalRevision, txtMechanicalSerial, mfg.MechanicalAssembly.PartNumber, mfg.MechanicalAssembly.RevisionNumber, mfg.MechanicalAssembly.SerialNumber, mmi?.getMechanicalInfo());
            ShowNumbers(txtMainPart, txtMainRevision, txtMainSerial, mfg.MainAssembly.PartNumber, mfg.MainAssembly.RevisionNumber, mfg.MainAssembly.SerialNumber, mmi?.getMainAssemblyInfo());
            ShowNumbers(txtDaughterPart, txtDaughterRevision, txtDaughterSerial, mfg.DaughterAssembly.PartNumber, mfg.DaughterAssembly.RevisionNumber, mfg.DaughterAssembly.SerialNumber, mmi?.getDaughterAssemblyInfo());
            // The unit's records have no adapter card: its defaults only.
            ShowNumbers(AdapterCardPartTxt, AdapterCardRevTxt, AdapterCardSerialNumTxt, null, null, null, mmi?.getAdapterAssemblyInfo());
            UnitInfo.PopulateManufacturingGrid(ManufacturingInfoGrid, ManufacturingProductCombo, false);
        }

        /// <summary>
        /// Every assembly is stamped with the marketing serial typed on the tab, which ties it to
        /// the unit when saved.
        /// </summary>
        private void TakeAssembly(UnitManufacturing.Assembly assembly, TextBox part, TextBox revision, TextBox serial) {
            assembly.UnitSerialNumber = txtMarketSerial.Text;
            assembly.PartNumber = part.Text;
            assembly.RevisionNumber = revision.Text;
            assembly.SerialNumber = serial.Text;
        }

        // takes the tab's numbers into the unit; the assemblies are kept under the unit's serial
        private void GetManufacturingInfo() {
            // The adapter card boxes show defaults only and are not taken back into the unit.
            UnitConfiguration cfg = UnitInfo.ConfigurationInfo;
            cfg.PartNumber = txtMarketPart.Text;
            cfg.RevisionNumber = txtMarketRevision.Text;
            cfg.SerialNumber = txtMarketSerial.Text;
            TakeAssembly(UnitInfo.ManufacturingInfo.MechanicalAssembly, txtMechanicalPart, txtMechanicalRevision, txtMechanicalSerial);
            TakeAssembly(UnitInfo.ManufacturingInfo.MainAssembly, txtMainPart, txtMainRevision, txtMainSerial);
            TakeAssembly(UnitInfo.ManufacturingInfo.DaughterAssembly, txtDaughterPart, txtDaughterRevision, txtDaughterSerial);
        }

        /// <summary>
        /// Saves the tab's numbers with the unit (Save and Send): to the manufacturing database, or,
        /// when it can't be reached, to the unit's file on disk.
        /// </summary>
        private void SaveManufacturingInfo() {
            // The tab is read into the unit first, so either store gets the current numbers. The
            // fallback file is named after the marketing serial just taken.
            GetManufacturingInfo();
            if (CheckDatabase()) {
                UnitInfo.Save();
            } else if (!UnitInfo.SaveManufacturingInfoToFile(ManufacturingFile(UnitInfo.ConfigurationInfo.SerialNumber))) {
                SysDialog.Error(this, "The manufacturing data could not be saved to the unit's file.");
            }
        }

        // the unit's saved manufacturing data, from the database or, without it, from the unit's file
        private void LoadManufacturingInfo(Unit unit, string serial) {
            // The grid is populated before loading, with its last argument true where the other
            // calls pass false. With neither the database nor a file, the unit keeps what it had.
            unit.PopulateManufacturingGrid(ManufacturingInfoGrid, ManufacturingProductCombo, true);
            if (CheckDatabase()) {
                unit.Load(serial);
            } else if (File.Exists(ManufacturingFile(serial))) {
                unit.LoadManufacturingInfoFromAFile(ManufacturingFile(serial));
            }
        }

        private void ManufacturingProductCombo_SelectedIndexChanged(object sender, EventArgs e) {
            // Refills the grid for the newly chosen product.
            UnitInfo.PopulateManufacturingGrid(ManufacturingInfoGrid, ManufacturingProductCombo, false);
        }

        #endregion Manufacturing

        #region Event Handlers

        private void AboutMenuItem_Click(object sender, EventArgs e) {
            // Shown modally and disposed when it closes.
            using (AboutDlgBox about = new AboutDlgBox(UiRules)) {
                about.ShowDialog(this);
            }
        }

        private void AdjustDialReadingsBtn_Click(object sender, EventArgs e) {
            // Asks for readings in kWh; the received reading is asked only for the 6X family and
            // otherwise stays 0. Both values must parse and lie in 0 to 99999999.999. They are
            // stored times 1000, so "12.5" becomes 12500. A single bad value stops the whole
            // adjustment.
            InputFrm input = new InputFrm();
            TextBox delivered = input.AddUserPrompt("kWh Delivered:", "0");
            TextBox received = UnitInfo.Is6XFamily ? input.AddUserPrompt("kWh Received:", "0") : null;
            if (input.ShowDialog(this) != DialogResult.OK) {
                return;
            }
            int deliveredDial = 0, receivedDial = 0;
            Func<decimal, bool> inRange = (d) => d >= 0 && d <= 99999999.999m;
            if (!Var.AssignToIntegerDial(delivered.Text, (val) => deliveredDial = val, inRange, (d) => d * 1000)
                || (received != null && !Var.AssignToIntegerDial(received.Text, (val) => receivedDial = val, inRange, (d) => d * 1000))) {
                SysDialog.Warn(this, "A dial reading must be a number from 0 to 99999999.999.");
                return;
            }
            SetDialReadings(deliveredDial, receivedDial);
        }

        private void BACnetIDText_TextChanged(object sender, EventArgs e) {
            int id;
            // Only recolours the box; GetUnitConfiguration reads the text when saving or sending.
            SetTextBoxErrorColors(int.TryParse(BACnetIDText.Text, out id), BACnetIDText);
        }

        private void BadgeNumPadding_TextChanged(object sender, EventArgs e) {
            ShowBadgeNumberExamples();
        }

        private void BlockDemandRadio_CheckedChanged(object sender, EventArgs e) {
            // Either radio's change updates the sub-interval controls, which depend only on the
            // sliding-window radio.
            SlidingWindowDemandRadio_CheckedChanged(sender, e);
        }

        private void ButtonBNAssignNumbers_Click(object sender, EventArgs e) {
            // Firmware support is checked first, by build number. All numbers are checked before
            // any is assigned, so one badge over MAX_BADGENUMBER_LENGTH leaves every meter as it
            // was. Prefix "BN-" with width 12 gives 15 characters and is refused.
            if (!UnitInfo.UnitSpec.supportsBadgeNumbers(UnitInfo.ConfigurationInfo.BuildNumber)) {
                SysDialog.Warn(this, "This unit's firmware does not support badge numbers.");
                return;
            }
            List<string> badges = BadgeNumbers();
            if (badges == null) {
                SysDialog.Warn(this, "The start number must be a number, and the badge number width a number from 0 to " + MAX_BADGENUMBER_LENGTH + ".");
                return;
            }
            if (badges.Any(badge => badge.Length > MAX_BADGENUMBER_LENGTH)) {
                SysDialog.Warn(this, "A badge number can have at most " + MAX_BADGENUMBER_LENGTH + " characters.");
                return;
            }
            for (int i = 0; i < badges.Count; i++) {
                ((Meter)MetersTreeView.Nodes[i].Tag).BadgeNumber = badges[i];
            }
            // Shows the selected meter's new badge; the box's handler writes the same value back.
            txtBadgeNumber.Text = getCurrentMeter().BadgeNumber;
        }

        private void ButtonChangeAllProbes_Click(object sender, EventArgs e) {
            // Uses multiProbeCurrent, the last valid value typed; the button is disabled while the
            // box holds an invalid one.
            foreach (TreeNode meterNode in MetersTreeView.Nodes) {
                updateProbesCurrent(meterNode);
            }
        }

        private void ButtonChangeProbesCurrent_Click(object sender, EventArgs e) {
            // Applies to the selected meter, or to the meter of a selected probe.
            updateProbesCurrent(getCurrentMeterTreeNode());
        }

        private void buttonDownloadFirmware_Click(object sender, EventArgs e) {
            // The MAC boxes are checked before anything else. Building the loader can throw
            // ArgumentException, from SFG text that isn't an SFGEnum name or from the loader
            // itself, and that message goes to the results box rather than a dialog.
            FWTextBoxResults.Clear();
            string mac = TypedMacAddress();
            if (mac == null) {
                SysDialog.Error(this, "Each MAC address box must hold two hex digits.");
                return;
            }
            FlashLoader loader;
            try {
                // the port as the loader takes it: the number of "COM 3", or a device path (a port under Mono)
                string port = FWComboBoxCOMPort.Text.Replace("COM", "").Trim();
                int sfg1 = SFGSpec.GetSFGIDForMeter((SFGEnum)Enum.Parse(typeof(SFGEnum), FWComboBoxSFG.Text));
                loader = new FlashLoader(port, FWComboBoxBaudRate.Text, FWComboBoxHardware.Text, FWComboBoxFirmware.Text + ".hex", mac, sfg1, 0, FWComboBoxBootload.Text + ".hex");
            } catch (ArgumentException ex) {
                FWTextBoxResults.AppendText(ex.Message + Environment.NewLine);
                return;
            }

            // flashLoader is set only while the download runs, so FWButtonCancel can reach it. The
            // finally block clears it and restores both buttons even when DownloadFirmware throws.
            flashLoader = loader;
            FWButtonDownload.Enabled = false;
            FWButtonCancel.Enabled = true;
            try {
                // Progress lines reach the results box through the callback; the bool result picks
                // the closing message.
                bool done = loader.DownloadFirmware(FullFlashEraseChk.Checked, (text) => FWTextBoxResults.AppendText(text + Environment.NewLine));
                FWTextBoxResults.AppendText(done ? "Download complete." : "Download did not complete.");
            } finally {
                flashLoader = null;
                FWButtonCancel.Enabled = false;
                FWButtonDownload.Enabled = true;
            }
        }

        private void ButtonLoadShippingTemplate_Click(object sender, EventArgs e) {
            // The spec names its template file, which is looked for in Templates under the base
            // directory. It is applied as a template to the current unit, so the unit's identity
            // is kept.
            string template = UnitInfo.UnitSpec.getShippingTemplate();
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates", template);
            if (!File.Exists(file)) {
                SysDialog.Error(this, "There is no shipping template for the " + UnitInfo.UnitSpec.getModelName() + ": " + file);
                return;
            }
            OpenConfiguration(file, true);
            TextBoxTemplateName.Text = template;
        }

        private void ButtonResetDialReadings_Click(object sender, EventArgs e) {
            // Zero in both readings, through the same path as Adjust.
            SetDialReadings(0, 0);
        }

        private void ButtonSendPCTime_Click(object sender, EventArgs e) {
            // Invariant culture keeps "/" and ":" as separators whatever the PC's regional
            // settings, and HH gives a 24-hour clock.
            string time = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
            ReportUnitReplies(ExecuteOnUnit(new[] { "<Time>" + time + "</Time>" }), "The PC time was sent to the unit.");
        }

        private void cb3350ProbePhase_SelectedIndexChanged(object sender, EventArgs e) {
            Probe probe = ChangedProbe();
            // No selection (index -1) changes nothing.
            if (probe != null && cb3350ProbePhase.SelectedIndex >= 0) {
                probe.Phase = (string)cb3350ProbePhase.SelectedItem;
                ProbesTreeView.SelectedNode.Text = ProbeNodeText(probe);
            }
        }

        private void cbATString_SelectedIndexChanged(object sender, EventArgs e) {
            // GetUnitConfiguration stores the box, not the combo, so a chosen string can still be
            // edited before saving.
            txtATString.Text = cbATString.Text;
        }

        private void cbDemandInterval_SelectedIndexChanged(object sender, EventArgs e) {
        }

        private void cbDemandSubInterval_SelectedIndexChanged(object sender, EventArgs e) {
        }

        private void cbDisableFTPAndNTP_CheckedChanged(object sender, EventArgs e) {
        }

        private void cbDisableNtpTimeCorrection_CheckedChanged(object sender, EventArgs e) {
        }

        private void cbIntegratorUsed_CheckedChanged(object sender, EventArgs e) {
            // Applies to the meter of the selected node, relabels it for the Ro Coil suffix and
            // rebuilds the mask.
            if (triggeringSuppressed || MetersTreeView.SelectedNode == null) {
                return;
            }
            TreeNode meterNode = getCurrentMeterTreeNode();
            Meter meter = (Meter)meterNode.Tag;
            meter.IntegratorUsed = cbIntegratorUsed.Checked;
            meterNode.Text = MeterNodeText(meter);
            StoreIntegrators();
        }

        private void cbInterval_SelectedIndexChanged(object sender, EventArgs e) {
        }

        private void cbMarketingPartNumber_SelectedIndexChanged(object sender, EventArgs e) {
            // Ignored while code sets cbModelNumber under SetWithoutTriggering (TakeUnit,
            // OpenConfiguration, UpdateMeterDefaultsBtn) and when nothing is selected.
            if (triggeringSuppressed || cbModelNumber.SelectedIndex < 0) {
                return;
            }
            FenreriaUnitSpec spec = UnitInfo.UnitSpec;
            // The spec's current configuration follows the combo first. Its name then finds the
            // marketing product for units without FW6X12 firmware; FW6X12 units ignore the index.
            spec.setSelectedModelNumber(cbModelNumber, UnitInfo);
            // a unit with no marketing product of its configuration gets the first one's meters
            FillUnitCircuitsList(Math.Max(0, new Products().IndexOf(spec.getCurrentMeterConfig().getName())));
        }

        private void cbMeterEnabled_CheckedChanged(object sender, EventArgs e) {
            MeterFieldChanged();
        }

        private void cbMsrmtType_SelectedIndexChanged(object sender, EventArgs e) {
            Probe probe = ChangedProbe();
            if (probe != null && cbMsrmtType.SelectedIndex >= 0) {
                // The index maps back through EngineeringUnits(), built in the same order as the
                // combo's items.
                EngineeringUnit unit = EngineeringUnits()[cbMsrmtType.SelectedIndex];
                probe.EngUnitId = unit.Id;
                probe.MsrmtTypeId = unit.Type;
            }
        }

        private void cbPeakDemand_CheckedChanged(object sender, EventArgs e) {
        }

        private void cbPeakVaDemand_CheckedChanged(object sender, EventArgs e) {
        }

        private void cbPresentDemand_CheckedChanged(object sender, EventArgs e) {
        }

        private void cbPresentVaDemand_CheckedChanged(object sender, EventArgs e) {
        }

        private void cbProbePhase_SelectedIndexChanged(object sender, EventArgs e) {
            MeterFieldChanged();
        }

        private void cbRegisterReporting_CheckedChanged(object sender, EventArgs e) {
        }

        private void cbRegistersAndIntervalReporting_CheckedChanged(object sender, EventArgs e) {
        }

        private void cbReportingTimeZone_KeyUp(object sender, KeyEventArgs e) {
        }

        private void cbResetCounters_CheckedChanged(object sender, EventArgs e) {
        }

        private void cbSendTime_CheckedChanged(object sender, EventArgs e) {
        }

        private void cbWaitForDialTone_CheckedChanged(object sender, EventArgs e) {
        }

        private void cbWHDelivered_CheckedChanged(object sender, EventArgs e) {
        }

        private void ChangePasswordBtn_CheckedChanged(object sender, EventArgs e) {
            // Both new password boxes follow the check box; GetUnitConfiguration takes a new
            // password only while it is checked.
            NewUtilityPasswordBox1.Enabled = NewUtilityPasswordBox2.Enabled = ChangePasswordBtn.Checked;
        }

        private void CommOptionList_SelectedIndexChanged(object sender, EventArgs e) {
            RtuCommsPanel.Visible = CommOptionList.SelectedIndex == 2; // RTU adapter
        }

        private void DemandResetDayBox_TextChanged(object sender, EventArgs e) {
            // Days 1 to 28 pass, each of which exists in every month.
            int day = Var.Nval<int>(DemandResetDayBox.Text);
            SetTextBoxErrorColors(day >= 1 && day <= 28, DemandResetDayBox);
        }

        private void DemandResetEnabled_CheckedChanged(object sender, EventArgs e) {
            DemandResetPinBox.Enabled = DemandResetEnabledChk.Checked;
        }

        private void DemandResetPinBox_TextChanged(object sender, EventArgs e) {
            // Exactly four digits pass; the box is only recoloured.
            SetTextBoxErrorColors(System.Text.RegularExpressions.Regex.IsMatch(DemandResetPinBox.Text, @"^\d{4}$"), DemandResetPinBox);
        }

        private void DemandResetTime_ValueChanged(object sender, EventArgs e) {
        }

        private void dtEndTime_ValueChanged(object sender, EventArgs e) {
        }

        private void dtStartTime_ValueChanged(object sender, EventArgs e) {
        }

        private void ExitMenuItem_Click(object sender, EventArgs e) {
            Close();
        }

        private void FullFlashEraseChk_CheckedChanged(object sender, EventArgs e) {
        }

        private void FWButtonCancel_Click(object sender, EventArgs e) {
            // flashLoader is null except while a download runs, so a click at any other time does
            // nothing.
            if (flashLoader != null) {
                flashLoader.Cancel();
            }
        }

        // adds one to the MAC address's last three bytes, across the three boxes
        private void FWButtonIncrementMAC_Click(object sender, EventArgs e) {
            // The last six hex digits (bytes 4 to 6) are read as one number and incremented,
            // masked to 24 bits so the first three bytes never change. …3344FF becomes …334500,
            // and FFFFFF wraps to 000000.
            string mac = TypedMacAddress();
            if (mac == null) {
                SysDialog.Error(this, "Each MAC address box must hold two hex digits.");
                return;
            }
            int next = (Convert.ToInt32(mac.Substring(6), 16) + 1) & 0xFFFFFF;
            FWTextBoxMAC04.Text = (next >> 16).ToString("X2");
            FWTextBoxMAC05.Text = (next >> 8 & 0xFF).ToString("X2");
            FWTextBoxMAC06.Text = (next & 0xFF).ToString("X2");
        }

        // the MAC address of the 6X12 Production tab's boxes (12 hex digits), or null when a box doesn't hold two
        private string TypedMacAddress() {
            // All six boxes must hold exactly two hex digits. They are joined upper-cased, so a
            // box holding "1a" contributes "1A" to the twelve-digit result.
            TextBox[] boxes = { FWTextBoxMAC01, FWTextBoxMAC02, FWTextBoxMAC03, FWTextBoxMAC04, FWTextBoxMAC05, FWTextBoxMAC06 };
            if (!boxes.All((box) => Regex.IsMatch(box.Text, "^[0-9A-Fa-f]{2}$"))) {
                return null;
            }
            return string.Concat(boxes.Select((box) => box.Text.ToUpper()));
        }

        // puts the chosen firmware to the connected unit as its backup load (bkimage)
        private void FWButtonSendBackupLoad_Click(object sender, EventArgs e) {
            FWTextBoxResults.Clear();
            // An empty address is passed to the loader as null. An IOException from its
            // constructor is shown in the results box, and nothing starts.
            string ip = UnitInfo.ConfigurationInfo.IPAddress;
            FlashMagicFirmwareLoader loader;
            try {
                loader = new FlashMagicFirmwareLoader(this, FWComboBoxBackupFirmware.Text, string.IsNullOrEmpty(ip) ? null : ip);
            } catch (IOException ex) {
                FWTextBoxResults.AppendText(ex.Message + Environment.NewLine);
                return;
            }
            // Every event's message is appended. The button is disabled while loading and enabled
            // again when a COMPLETE event arrives.
            loader.FWEventHandler += (response) => {
                FWTextBoxResults.AppendText(response.getMessage());
                if (response.getEventType() == FirmwareEventType.COMPLETE) {
                    FWButtonSendBackupLoad.Enabled = true;
                }
            };
            FWButtonSendBackupLoad.Enabled = false;
            loader.Start();
        }

        // sends the chosen vendor's skin of the chosen model to the connected unit
        private void FWButtonSkinIt_Click(object sender, EventArgs e) {
            FWTextBoxResults.Clear();
            // Without a chosen vendor, or without a skin for the chosen model, nothing is sent.
            SkinVendorInfo vendor = (SkinVendorInfo)SkinCombo.SelectedItem;
            UnitSkin skin = vendor == null ? null : UnitSkin.GetOEMUnitSkinForModel(Convert.ToString(FWComboBoxSkin.SelectedItem), 0, vendor.OemId);
            if (skin == null) {
                SysDialog.Error(this, string.Format("{0} has no skin model for {1}.", SkinCombo.Text, FWComboBoxSFG.Text));
                return;
            }
            // the skin command file: the unit's model number under the skin, its web banner prefix, then the model's own commands
            FenreriaUnitSpec spec = UnitInfo.UnitSpec;
            // The skin's model name, a dash, then the current configuration name: model name M
            // with configuration 3P-10 gives "M-3P-10".
            string modelNumber = skin.ModelName + "-" + spec.getCurrentMeterConfig().getName();
            // The lines are written to memory first. Disposing the writer flushes them and closes
            // the stream, and ToArray still works on a closed MemoryStream. They are read back as
            // ASCII and split on the newline WriteLine used, with blank lines dropped, giving one
            // command per line.
            MemoryStream file = new MemoryStream();
            using (StreamWriter skinFile = new StreamWriter(file)) {
                skinFile.WriteLine("<ModelNum>{0}</ModelNum>", modelNumber);
                skinFile.WriteLine("<ModelPrefix>{0}</ModelPrefix>", skin.ModelNamePrefix);
                spec.addSkinningCommands(skinFile);
            }
            // The window's model number changes only when the unit accepted every command.
            if (SendToUnit("Skin It", Encoding.ASCII.GetString(file.ToArray()).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))) {
                UnitInfo.ConfigurationInfo.ModelNumber = modelNumber;
            }
        }

        // sends the command lines to the connected unit, each reply shown in the results box;
        // false when the unit can't be reached or refuses one
        private bool SendToUnit(string step, IEnumerable<string> commands) {
            string ip = UnitInfo.ConfigurationInfo.IPAddress;
            if (string.IsNullOrEmpty(ip)) {
                SysDialog.Error(this, step + ": no unit is connected (Unit > List... or Unit > Connect...).");
                return false;
            }
            Communications communication = OpenUnitChannel();
            if (communication == null) {
                return false;
            }
            try {
                // Stops at the first refusal, and the commands after it are not sent. A reply with
                // fewer than two fields counts as refused. Only IOException becomes a failure
                // here. The finally block closes the channel on every exit, including the early
                // return.
                foreach (string command in commands) {
                    string reply = Xaction.Execute(command);
                    FWTextBoxResults.AppendText(command + " -> " + reply + Environment.NewLine);
                    string[] fields = reply.Split(',');
                    if (fields.Length < 2 || fields[1] != "0") {
                        FWTextBoxResults.AppendText(step + " failed: the unit refused " + command + Environment.NewLine);
                        return false;
                    }
                }
            } catch (IOException ex) {
                FWTextBoxResults.AppendText(step + " failed: " + ex.Message + Environment.NewLine);
                return false;
            } finally {
                communication.Close();
            }
            FWTextBoxResults.AppendText(step + " complete." + Environment.NewLine);
            return true;
        }

        private void FWComboBoxBootload_SelectedIndexChanged(object sender, EventArgs e) {
        }

        // the machine's serial ports
        private void FWComboBoxCOMPort_DropDown(object sender, EventArgs e) {
            // Rebuilt on every opening, so ports plugged in since the last one are listed.
            FWComboBoxCOMPort.Items.Clear();
            FWComboBoxCOMPort.Items.AddRange(SerialPort.GetPortNames());
        }

        private void FWComboBoxFirmware_SelectedIndexChanged(object sender, EventArgs e) {
        }

        private void FWComboBoxHardware_SelectedIndexChanged(object sender, EventArgs e) {
        }

        private void FWComboBoxSFG_SelectedIndexChanged(object sender, EventArgs e) {
            // Skin models depend on both the SFG and the vendor, so either combo's change refills
            // them.
            FillSkinModels();
        }

        // the models the chosen skin vendor has for the chosen SFG's firmware code (V240 models
        // included), and the vendor's web banner prefix
        private void FillSkinModels() {
            // The models list is cleared first. The banner prefix follows the vendor even when the
            // SFG text isn't an SFGEnum name, and the first model found is selected.
            FWComboBoxSkin.Items.Clear();
            SkinVendorInfo vendor = (SkinVendorInfo)SkinCombo.SelectedItem;
            FWTextBoxWebBannerPrefix.Text = vendor == null ? string.Empty : vendor.Prefix;
            SFGEnum sfg;
            if (vendor == null || !Enum.TryParse(Convert.ToString(FWComboBoxSFG.SelectedItem), out sfg)) {
                return;
            }
            // Each model found is added through the callback, which answers false every time.
            UnitSkin.GetValidModelsByVendor((model) => { FWComboBoxSkin.Items.Add(model); return false; }, SFGSpec.GetSFGIDForMeter(sfg), vendor.OemId);
            if (FWComboBoxSkin.Items.Count > 0) {
                FWComboBoxSkin.SelectedIndex = 0;
            }
        }

        private void FWComboBoxSkin_SelectedIndexChanged(object sender, EventArgs e) {
        }

        private void FWTextBoxMAC04_TextChanged(object sender, EventArgs e) {
            // These three boxes are recoloured as typed; TypedMacAddress checks all six whenever
            // the address is used.
            SetTextBoxErrorColors(Regex.IsMatch(FWTextBoxMAC04.Text, "^[0-9A-Fa-f]{2}$"), FWTextBoxMAC04);
        }

        private void FWTextBoxMAC05_TextChanged(object sender, EventArgs e) {
            SetTextBoxErrorColors(Regex.IsMatch(FWTextBoxMAC05.Text, "^[0-9A-Fa-f]{2}$"), FWTextBoxMAC05);
        }

        private void FWTextBoxMAC06_TextChanged(object sender, EventArgs e) {
            SetTextBoxErrorColors(Regex.IsMatch(FWTextBoxMAC06.Text, "^[0-9A-Fa-f]{2}$"), FWTextBoxMAC06);
        }

        private void GetCurrentDemandResetCodeBtn_Click(object sender, EventArgs e) {
            List<string> replies = ExecuteOnUnit(new[] { "<Demand_Reset_Code>?</Demand_Reset_Code>" });
            if (replies != null) {
                // The code is the reply's fourth field; a shorter reply gives null, which shows as
                // an empty box.
                DemandResetPinBox.Text = replies[0].Split(',').ElementAtOrDefault(3);
            }
        }

        private void IntegratorOffBtn_Click(object sender, EventArgs e) {
            SetAllIntegrators(false);
        }

        private void IntegratorOnBtn_Click(object sender, EventArgs e) {
            SetAllIntegrators(true);
        }

        private void ListMenuItem_Click(object sender, EventArgs e) {
            // The form is kept, so the units found stay listed until its Refresh.
            if (unitsForm == null) {
                unitsForm = new DisplayUnitsForm(true);
            }
            if (unitsForm.ShowDialog(this) != DialogResult.OK) {
                return;
            }
            DiscoveredUnitInfo unit = unitsForm.getSelectedUnit();
            // A unit whose spec couldn't be determined, or that reported errors, is shown as an
            // error and not taken.
            if (unit.unitSpec == null || unit.errors.Length > 0) {
                SysDialog.Error(this, unit.errors);
                return;
            }
            // loadUnitSelected tells TakeUnit whether to read the unit's settings and circuits.
            TakeUnit(unit, unitsForm.loadUnitSelected());
        }

        private void LoadMenuItem_Click(object sender, EventArgs e) {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Unit configuration (*.xml)|*.xml|All files (*.*)|*.*" }) {
                if (dialog.ShowDialog(this) == DialogResult.OK) {
                    // Not a template: the file's start tag chooses a new unit model.
                    OpenConfiguration(dialog.FileName, false);
                }
            }
        }

        // calibrates the connected unit against the Fluke, stores the run and shows its results
        private void MenuItemCalibrate_Click(object sender, EventArgs e) {
            // Needs an address and an open channel. The channel is closed and the cursor restored
            // in finally, whether the run ends normally or throws.
            UnitConfiguration cfg = UnitInfo.ConfigurationInfo;
            if (string.IsNullOrEmpty(cfg.IPAddress)) {
                SysDialog.Error(this, "Connect to a unit first (Unit > List... or Connect...).");
                return;
            }
            Communications communication = OpenUnitChannel();
            if (communication == null) {
                return;
            }
            // board, primary and secondary address of the Fluke
            byte[] fluke = ConfigurationManager.AppSettings["FlukeGPIBAddress"].Split(',').Select(byte.Parse).ToArray();
            CalibrationRun run;
            Cursor.Current = Cursors.WaitCursor;
            try {
                run = new CalibrationRun(UnitInfo, Xaction, new GPIB(fluke[0], fluke[1], fluke[2]));
                run.Run();
            } catch (Exception ex) {
                log.Error("Calibrating " + cfg.IPAddress, ex);
                SysDialog.Error(this, "The calibration stopped: " + ex.Message);
                return;
            } finally {
                communication.Close();
                Cursor.Current = Cursors.Default;
            }
            // A run can end without throwing and still carry an error; then no results are shown.
            if (run.Error != null) {
                SysDialog.Error(this, run.Error);
                return;
            }
            // A failed run still goes on to show its results.
            if (!run.Passed) {
                SysDialog.Warn(this, "The unit failed its calibration: a coefficient is outside its limits.");
            }
            if (run.Results6X12 != null) {
                SysDialog.Info(this, run.Results6X12.getTabularResults(), "Calibration results");
            }
            ResultsDlgBox results = new ResultsDlgBox(ResultsType.Calibration);
            results.UnitSerialNumber = cfg.SerialNumber;
            // The results dialog lists runs from the start of this run's day up to its last
            // update.
            results.StartDate = run.LastUpdated.Date;
            results.EndDate = run.LastUpdated;
            results.ShowDialog(this);
        }

        private void MenuItemConnect_Click(object sender, EventArgs e) {
            // A network error or too many connections stops here; error replies to single queries
            // only warn. The model number the unit reports picks the spec. The query's fields fill
            // the same DiscoveredUnitInfo the List... form gives, and the configuration is always
            // read.
            UnitConnectForm connectForm = new UnitConnectForm();
            if (connectForm.ShowDialog(this) != DialogResult.OK) {
                return;
            }
            UnitInfoQuery query = connectForm.UnitInfo;
            if (query.NetworkError || query.ConnectionsExceeded) {
                SysDialog.Error(this, "Could not connect to the unit at " + query.IP + ".");
                return;
            }
            if (query.HasErrorMessages) {
                SysDialog.Warn(this, "The unit at " + query.IP + " answered a query with an error.");
            }
            FenreriaUnitSpec spec = query.ModelNum == null ? null : FenreriaUnitManager.getUnitSpecBasedOnModelNumber(query.ModelNum);
            if (spec == null) {
                SysDialog.Error(this, "Couldn't determine unit type based on ModelNum: " + query.ModelNum);
                return;
            }
            DiscoveredUnitInfo unit = new DiscoveredUnitInfo(spec.getModelName(), query.IP.ToString(), spec);
            unit.modelNum = spec.getCurrentMeterConfig().getName();
            unit.macAddress = query.Mac;
            unit.firmware = query.FwId;
            unit.buildID = Var.Nval<int>(query.BuildId);
            unit.serial = query.SerialNo;
            // The program switch counts as on only for the exact text "Prog On".
            unit.progSwitch = query.ProgSwitch == "Prog On";
            TakeUnit(unit, true);
        }

        // makes the chosen unit the window's unit; with loadConfig its circuits are read from it
        private void TakeUnit(DiscoveredUnitInfo unit, bool loadConfig) {
            // Replaces UnitInfo with a fresh Unit of the spec. Manufacturing data comes first,
            // looked up by the discovered serial, then the identity fields, then the spec's own
            // setup.
            FenreriaUnitSpec spec = unit.unitSpec;
            UnitInfo = new Unit(spec);
            LoadManufacturingInfo(UnitInfo, unit.serial);
            UnitConfiguration cfg = UnitInfo.ConfigurationInfo;
            cfg.IPAddress = unit.ipAddress;
            cfg.MacAddress = unit.macAddress;
            cfg.FirmwareVersion = unit.firmware;
            cfg.BuildNumber = unit.buildID;
            cfg.SerialNumber = unit.serial;
            cfg.ProgSwitchStatus = unit.progSwitch;
            cfg.ModelNumber = unit.unitType + "-" + unit.modelNum;
            spec.initUnitInfo(UnitInfo);
            // Filled under SetWithoutTriggering so that a handler which checks the flag, such as
            // cbMarketingPartNumber_SelectedIndexChanged, doesn't rebuild the circuits from the
            // combo.
            SetWithoutTriggering(cbModelNumber, (con) => {
                spec.populateModelNumberComboBox(cbModelNumber);
                spec.setSelectedModelNumberIndex(UnitInfo, cbModelNumber);
            });
            if (cbModelNumber.SelectedIndex == -1 && spec.isStartTagMatch(spec.getLastMatchedXMLStartTag())) {
                // a configuration the model doesn't know: its circuits are read as they are
                spec.setMayBeCorrupt(true);
            }

            txtMarketSerial.Text = cfg.SerialNumber;
            StatusBarModelInfo.Text = string.Format("{0}  Serial: {1}  Firmware: {2}  Build: {3}", cfg.ModelNumber, cfg.SerialNumber, cfg.FirmwareVersion, cfg.BuildNumber);
            // The warning shows while the program switch is off; SendConfiguration shows the same
            // text when it refuses to send.
            LabelProgSwitchWarning.Visible = !cfg.ProgSwitchStatus;

            // Everything is read over one channel: the settings first, then the circuits for units
            // outside the 6X family whose configuration _pH6x20 knows. A failure is logged and
            // shown, and the window still displays whatever was read.
            if (loadConfig) {
                Communications communication = OpenUnitChannel();
                if (communication != null) {
                    try {
                        ReadUnitConfiguration();
                        // A 6X family unit's circuits are those of its model's configuration, and a
                        // 3350's are its probes.
                        if (!UnitInfo.Is6XFamily && _pH6x20.ContainsKey(spec.getCurrentMeterConfig().getName())) {
                            ReadUnitCircuitsInfo();
                        }
                    } catch (Exception ex) {
                        log.Error("Reading the configuration of " + cfg.IPAddress, ex);
                        SysDialog.Error(this, "Could not read the unit's configuration: " + ex.Message);
                    } finally {
                        communication.Close();
                    }
                }
            }
            // Displayed in this order whether or not reading succeeded.
            DisplayUnitConfiguration();
            DisplayUnitCircuitsInfo();
            DisplayManufacturingInfo();
        }

        // reads the unit's settings, those it answers, through the configuration reader
        private void ReadUnitConfiguration() {
            // Queries each distinct tag the writer knows for this unit and builds a document
            // rooted at UNIT, with one element per answered tag. The reader then takes it as it
            // would a file. Error replies and replies of three or fewer fields are left out.
            // Fields from the fourth on are rejoined with commas, so "T,0,x,a,b" gives "a,b".
            var doc = new System.Xml.XmlDocument();
            System.Xml.XmlElement root = doc.CreateElement("UNIT");
            doc.AppendChild(root);
            foreach (string tag in UnitConfigWriter.GetSettings(UnitInfo).Select(t => t.Key).Distinct()) {
                string reply = Xaction.Execute(string.Format("<{0}>?</{0}>", tag));
                string[] fields = reply.Split(',');
                if (!UnitCommand.IsErrorReply(reply) && fields.Length > 3) {
                    root.AppendChild(doc.CreateElement(tag)).InnerText = string.Join(",", fields.Skip(3)).Trim();
                }
            }
            UnitConfigReader.ReadXmlAndSetUnitProperties(doc, UnitInfo);
        }

        // shows the unit's settings on the "Unit Field Configuration" tab
        private void DisplayUnitConfiguration() {
            // Fills the tab from UnitInfo; GetUnitConfiguration is its reverse and reads the same
            // controls.
            UnitConfiguration cfg = UnitInfo.ConfigurationInfo;
            txtUnitIPAddress.Text = cfg.IPAddress;
            txtUnitMACAddress.Text = cfg.MacAddress;
            txtUnitConfigRevision.Text = cfg.ConfigRevision;
            txtDefaultIPAddress.Text = cfg.DefaultConfig.IPAddress;
            txtDefaultNetmask.Text = cfg.DefaultConfig.NetMask;
            txtDefaultGateway.Text = cfg.DefaultConfig.Gateway;
            CheckBoxDHCP.Checked = cfg.getDHCPEnable();
            TextBoxDNSPrimary.Text = cfg.getDefaultDNS1();
            TextBoxDNSSecondary.Text = cfg.getDefaultDNS2();
            TextBoxNTPHost.Text = cfg.getTimeHost();
            txtPTRatio.Text = cfg.MainCircuitInfo.PTRatio.ToString();
            // A phase compensation value that isn't among the items selects the first item.
            PhaseCompCombo.SelectedIndex = Math.Max(0, PhaseCompCombo.Items.IndexOf(cfg.PhaseCompensation.ToString()));
            // IndexOf gives -1 for an interval that isn't listed, which leaves no selection.
            cbInterval.SelectedIndex = cbInterval.Items.IndexOf(cfg.ReportPeriodInfo.Interval.ToString());
            foreach (var flag in ReportTypeBoxes()) {
                // Each box is checked when its bit is set in the bitmap.
                flag.Value.Checked = (cfg.ReportTypesBitmap & (int)flag.Key) != 0;
            }
            // The events flag is clamped to 0..3 to index EventRadios: a flag of 7 checks the last
            // radio, and a negative one the first.
            EventRadios()[Math.Min(3, Math.Max(0, Var.Nval<int>(cfg.getEventsFlag())))].Checked = true;
            rbRealIntervalDaily.Checked = cfg.RealInterval == 0;
            rbRealIntervalMinutes.Checked = cfg.RealInterval != 0;
            // Clamped into the control's range, because setting a NumericUpDown's Value outside it
            // throws.
            nudRealInterval.Value = Math.Min(nudRealInterval.Maximum, Math.Max(nudRealInterval.Minimum, cfg.RealInterval));
            // Times are stored as seconds after midnight and shown as today's time of day, so 3600
            // shows 01:00.
            dtStartTime.Value = DateTime.Today.AddSeconds(cfg.ReportPeriodInfo.StartUtcTime);
            dtEndTime.Value = DateTime.Today.AddSeconds(cfg.ReportPeriodInfo.EndUtcTime);
            VectorPwrFacRadio.Checked = UnitInfo.PWCalcType == Unit.PowerFactorCalculation.Vector;
            ArithmeticPwrFacRadio.Checked = !VectorPwrFacRadio.Checked;
            IECPwrFacFrmtRadio.Checked = UnitInfo.PWFactorFormat == Unit.PowerFactorFormat.IEC;
            IEEEPwrFacFrmtRadio.Checked = !IECPwrFacFrmtRadio.Checked;
            // a unit that has no BACnet settings yet keeps the tab's defaults
            if (cfg.BACnetDevice != 0) {
                BACnetIDText.Text = cfg.BACnetDevice.ToString();
                BACnetBBMDAddrText.Text = cfg.BACnetBbmdAddr;
                BACnetBBMDTtlText.Text = cfg.BACnetBbmdTtl.ToString();
                BACnetDescText.Text = cfg.BACnetDescription;
                BACnetPortText.Text = cfg.BACnetPort.ToString();
                BACnetVendIdText.Text = cfg.BACnetVendorId.ToString();
                BACnetVendorNameText.Text = cfg.BACNetVendorName;
                BACnetObjNameText.Text = cfg.BACnetObjName;
                BACnetUTCOffsetText.Text = cfg.BACnetUtcOffset.ToString();
                BACnetSoftVerText.Text = cfg.BACnetAppSwVer;
                BACnetLocationText.Text = cfg.BACnetLocation;
            }
            CommOptionList.SelectedIndex = cfg.RTUCommsOption;
            // The tab's RTU defaults are kept in the same way while the base address is 0.
            if (cfg.RTUBaseAddress != 0) {
                RTUBaseAddress.Text = cfg.RTUBaseAddress.ToString();
                RTUCommsConfig.Text = cfg.RTUCommsConfig;
            }
            cbDemandInterval.SelectedIndex = cbDemandInterval.Items.IndexOf(cfg.DemandInterval.ToString());
            // More than one sub-interval means a sliding window; 1 or fewer means block demand.
            SlidingWindowDemandRadio.Checked = cfg.DemandSubIntervals > 1;
            BlockDemandRadio.Checked = !SlidingWindowDemandRadio.Checked;
            cbDemandSubInterval.SelectedIndex = cbDemandSubInterval.Items.IndexOf(cfg.DemandSubIntervals.ToString());
            txtPhoneNo.Text = cfg.ModemInfo.PhoneNumber;
            txtAltPhoneNo.Text = cfg.ModemInfo.AltPhoneNumber;
            txtATString.Text = cfg.ModemInfo.ATString;
            txtServerIPAddress.Text = cfg.HostServerInfo.IPAddress;
            txtUploadDirPath.Text = cfg.HostServerInfo.UploadDirPath;
            txtDownloadDirPath.Text = cfg.HostServerInfo.DownloadDirPath;
            txtFtpUserName.Text = cfg.HostServerInfo.FTPLoginInfo.UserName;
            txtFtpPassword.Text = cfg.HostServerInfo.FTPLoginInfo.Password;
            txtPppUserName.Text = cfg.HostServerInfo.PPPLoginInfo.UserName;
            txtPppPassword.Text = cfg.HostServerInfo.PPPLoginInfo.Password;
        }

        // takes the "Unit Field Configuration" tab back into the unit's settings
        private void GetUnitConfiguration() {
            // Takes the tab back into UnitInfo; GetCheckedConfiguration calls this before building
            // a document.
            UnitConfiguration cfg = UnitInfo.ConfigurationInfo;
            cfg.ConfigRevision = txtUnitConfigRevision.Text;
            cfg.DefaultConfig.IPAddress = txtDefaultIPAddress.Text;
            cfg.DefaultConfig.NetMask = txtDefaultNetmask.Text;
            cfg.DefaultConfig.Gateway = txtDefaultGateway.Text;
            cfg.setDHCPEnable(CheckBoxDHCP.Checked);
            cfg.setDefaultDNS1(TextBoxDNSPrimary.Text);
            cfg.setDefaultDNS2(TextBoxDNSSecondary.Text);
            cfg.setTimeHost(TextBoxNTPHost.Text);
            cfg.MainCircuitInfo.PTRatio = Var.Nval<float>(txtPTRatio.Text, cfg.MainCircuitInfo.PTRatio);
            cfg.PhaseCompensation = Var.Nval<int>(PhaseCompCombo.Text); // "Disabled" is 0
            cfg.ReportPeriodInfo.Interval = Var.Nval<int>(cbInterval.Text);
            foreach (var flag in ReportTypeBoxes()) {
                // Sets or clears only the box's own bit; bits without a box keep their value.
                cfg.ReportTypesBitmap = flag.Value.Checked ? cfg.ReportTypesBitmap | (int)flag.Key : cfg.ReportTypesBitmap & ~(int)flag.Key;
            }
            // The events flag is the index of the checked radio, or -1 when none is checked.
            cfg.setEventsFlag(Array.FindIndex(EventRadios(), r => r.Checked).ToString());
            // 0 means daily; otherwise the number of minutes.
            cfg.RealInterval = rbRealIntervalDaily.Checked ? 0 : (int)nudRealInterval.Value;
            // A time of 01:30 is stored as 5400 seconds.
            cfg.ReportPeriodInfo.StartUtcTime = (int)dtStartTime.Value.TimeOfDay.TotalSeconds;
            cfg.ReportPeriodInfo.EndUtcTime = (int)dtEndTime.Value.TimeOfDay.TotalSeconds;
            UnitInfo.PWCalcType = VectorPwrFacRadio.Checked ? Unit.PowerFactorCalculation.Vector : Unit.PowerFactorCalculation.Arithmethic;
            UnitInfo.PWFactorFormat = IECPwrFacFrmtRadio.Checked ? Unit.PowerFactorFormat.IEC : Unit.PowerFactorFormat.IEEE;
            cfg.BACnetDevice = Var.Nval<int>(BACnetIDText.Text);
            cfg.BACnetBbmdAddr = BACnetBBMDAddrText.Text;
            cfg.BACnetBbmdTtl = Var.Nval<int>(BACnetBBMDTtlText.Text);
            cfg.BACnetDescription = BACnetDescText.Text;
            cfg.BACnetPort = Var.Nval<int>(BACnetPortText.Text);
            cfg.BACnetVendorId = Var.Nval<int>(BACnetVendIdText.Text);
            cfg.BACNetVendorName = BACnetVendorNameText.Text;
            cfg.BACnetObjName = BACnetObjNameText.Text;
            cfg.BACnetUtcOffset = Var.Nval<int>(BACnetUTCOffsetText.Text);
            cfg.BACnetAppSwVer = BACnetSoftVerText.Text;
            cfg.BACnetLocation = BACnetLocationText.Text;
            cfg.RTUCommsOption = CommOptionList.SelectedIndex;
            cfg.RTUBaseAddress = Var.Nval<int>(RTUBaseAddress.Text, 1);
            cfg.RTUCommsConfig = RTUCommsConfig.Text;
            cfg.DemandInterval = Var.Nval<int>(cbDemandInterval.Text);
            // Block demand always stores one sub-interval.
            cfg.DemandSubIntervals = SlidingWindowDemandRadio.Checked ? Var.Nval<int>(cbDemandSubInterval.Text) : 1;
            // A new password is taken only while Change is checked and both boxes match; otherwise
            // the old one stays.
            if (ChangePasswordBtn.Checked && NewUtilityPasswordBox1.Text == NewUtilityPasswordBox2.Text) {
                cfg.Password = NewUtilityPasswordBox1.Text;
            }
            cfg.ModemInfo.PhoneNumber = txtPhoneNo.Text;
            cfg.ModemInfo.AltPhoneNumber = txtAltPhoneNo.Text;
            cfg.ModemInfo.ATString = txtATString.Text;
            cfg.HostServerInfo.IPAddress = txtServerIPAddress.Text;
            cfg.HostServerInfo.UploadDirPath = txtUploadDirPath.Text;
            cfg.HostServerInfo.DownloadDirPath = txtDownloadDirPath.Text;
            cfg.HostServerInfo.FTPLoginInfo.UserName = txtFtpUserName.Text;
            cfg.HostServerInfo.FTPLoginInfo.Password = txtFtpPassword.Text;
            cfg.HostServerInfo.PPPLoginInfo.UserName = txtPppUserName.Text;
            cfg.HostServerInfo.PPPLoginInfo.Password = txtPppPassword.Text;
        }

        // the report type check boxes with the bit each sets in the report types bitmap
        private Dictionary<UnitConfiguration.UnitReportBitmap, CheckBox> ReportTypeBoxes() {
            // A new dictionary on each call. Display and save both iterate it, so a report type
            // added here covers both directions.
            return new Dictionary<UnitConfiguration.UnitReportBitmap, CheckBox> {
                { UnitConfiguration.UnitReportBitmap.VOLTAGE, cbVoltage },
                { UnitConfiguration.UnitReportBitmap.CURRENT, cbCurrent },
                { UnitConfiguration.UnitReportBitmap.VAH, cbVAHours },
                { UnitConfiguration.UnitReportBitmap.VARH_DELIVERED, cbVARHoursDelivered },
                { UnitConfiguration.UnitReportBitmap.PULSE, cbPulses },
                { UnitConfiguration.UnitReportBitmap.WH_RECEIVED, cbWHReceived },
                { UnitConfiguration.UnitReportBitmap.VARH_RECEIVED, cbVARHoursReceived },
            };
        }

        // the event reporting radios in the order of the events flag: none, error, error and warning, all
        private RadioButton[] EventRadios() {
            return new[] { radioNoEvents, radioErrorEvents, radioWarningEvents, radioAllEvents };
        }

        // the configuration in the window as a document, after the validation rules pass
        private System.Xml.XmlDocument GetCheckedConfiguration(bool template) {
            // The three tabs are taken into UnitInfo first because the document is written from
            // UnitInfo, not from the controls. A template's root tag is the unit type with its
            // "Unit_" prefix removed, between a fixed prefix and "_TEMPLATE"; a configuration
            // reuses the start tag the spec last matched. Returns null, after a message, when the
            // rules library doesn't return Success.
            GetUnitConfiguration();
            GetUnitCircuitsInfo();
            GetManufacturingInfo();
            string rootTag = template
                ? "POWERHAWK_" + UnitInfo.Type.ToString().Replace("Unit_", "") + "_TEMPLATE"
                : UnitInfo.UnitSpec.getLastMatchedXMLStartTag();
            System.Xml.XmlDocument doc = UnitConfigWriter.CreateDocument(UnitInfo, rootTag, template);
            ValidatorState state = RulesLibrary.RunRulesLibrary(doc: doc);
            if (state != ValidatorState.Success) {
                SysDialog.Error(this, "The configuration breaks a validation rule (" + state + "): check the demand interval and the report types.");
                return null;
            }
            return doc;
        }

        // saves the configuration to the file
        private void SaveConfiguration(string fileName, bool template) {
            // Nothing is written when validation fails. Only a configuration save remembers the
            // file name for Save and stores manufacturing data; a template save does neither.
            System.Xml.XmlDocument doc = GetCheckedConfiguration(template);
            if (doc != null) {
                doc.Save(fileName);
                if (!template) {
                    UnitInfo.FileName = fileName;
                    SaveManufacturingInfo();
                }
            }
        }

        // opens a configuration file, or applies a template to the window's unit
        private void OpenConfiguration(string fileName, bool template) {
            // A template is read into the window's own unit. A configuration file builds a new
            // Unit from the spec whose start tag matches the root element, and loads its
            // manufacturing data by the UnitSerial element when there is one.
            var doc = new System.Xml.XmlDocument();
            doc.Load(fileName);
            string rootTag = doc.DocumentElement.Name;
            Unit unit = UnitInfo;
            if (template) {
                if (!rootTag.EndsWith("_TEMPLATE")) {
                    SysDialog.Error(this, "The file is not a configuration template: " + rootTag);
                    return;
                }
            } else {
                FenreriaUnitSpec spec = FenreriaUnitManager.CreateSpecs().Find(s => s.isStartTagMatch(rootTag));
                if (spec == null) {
                    SysDialog.Error(this, "No unit model has the start tag " + rootTag + ".");
                    return;
                }
                unit = new Unit(spec);
                spec.initUnitInfo(unit);
                unit.FileName = fileName;
                System.Xml.XmlNode serial = doc.SelectSingleNode("//UnitSerial");
                if (serial != null) {
                    LoadManufacturingInfo(unit, serial.InnerText);
                }
            }
            // For a configuration file, UnitInfo is replaced only after reading succeeds, so a
            // reader error leaves the previous unit in the window.
            try {
                UnitConfigReader.ReadXmlAndSetUnitProperties(doc, unit);
            } catch (UnitConfigReaderExeption ex) {
                SysDialog.Error(this, ex.Message);
                return;
            }
            UnitInfo = unit;
            // The model combo is rebuilt without its handlers acting, and then all three tabs are
            // redisplayed.
            SetWithoutTriggering(cbModelNumber, (con) => {
                unit.UnitSpec.populateModelNumberComboBox(cbModelNumber);
                unit.UnitSpec.setSelectedModelNumberIndex(unit, cbModelNumber);
            });
            DisplayUnitConfiguration();
            DisplayUnitCircuitsInfo();
            DisplayManufacturingInfo();
        }

        // sends the window's configuration to the connected unit, one setting a command
        private void SendConfiguration() {
            // The order on the channel is fixed: the program switch must read "Prog On", then the
            // utility password is sent, and only then the settings, circuits and time. A switch
            // that is off or a refused password stops before any setting is sent.
            if (CurrentUtilityPasswordBox.Text.Length == 0) {
                SysDialog.Error(this, "Enter the current utility password to configure the unit.");
                return;
            }
            if (GetCheckedConfiguration(false) == null) {
                return;
            }
            string ip = UnitInfo.ConfigurationInfo.IPAddress;
            Communications communication = OpenUnitChannel();
            if (communication == null) {
                return;
            }
            var errors = new List<string>();
            try {
                if (GetXactionResult("Read_Prog_Switch") != "Prog On") {
                    SysDialog.Error(this, LabelProgSwitchWarning.Text);
                    return;
                }
                string reply = Xaction.Execute("<Util_PW>" + CurrentUtilityPasswordBox.Text + "</Util_PW>");
                if (UnitCommand.IsErrorReply(reply)) {
                    SysDialog.Error(this, "The unit refused the utility password: " + reply);
                    return;
                }
                Action<string> send = (command) => {
                    string answer = Xaction.Execute(command);
                    if (UnitCommand.IsErrorReply(answer) || answer.Length == 0) {
                        errors.Add(command + " -> " + answer);
                    }
                };
                // An empty value would read as the old query form "<T></T>", so it isn't sent.
                foreach (var setting in UnitConfigWriter.GetSettings(UnitInfo).Where(t => !UnitConfigWriter.IdentityTags.Contains(t.Key) && t.Value.Length > 0)) {
                    // Settings other than the identity tags go one command each, as
                    // "<Tag>value</Tag>"; a refusal is collected and the rest are still sent.
                    send(string.Format("<{0}>{1}</{0}>", setting.Key, setting.Value));
                }
                // Each circuit is selected before its name, enabled flag, probes and dial are set.
                // A missing probe number is sent on phase index 0 with current 0. A phase is sent
                // as its index in PhaseSequence, so "C" goes as 2.
                foreach (Meter meter in UnitInfo.CircuitsInfo) {
                    send("<Circuit><Number>" + meter.Number + "</Number></Circuit>");
                    send("<Name>" + meter.Name + "</Name>");
                    send("<Enabled>" + (meter.Enabled ? 1 : 0) + "</Enabled>");
                    for (int number = 1; number <= 3; number++) {
                        Probe probe = meter.Probes.Find(pr => pr.Number == number);
                        send("<P" + number + "_Phase>" + Math.Max(0, PhaseSequence.IndexOf(probe == null ? "A" : probe.Phase)) + "</P" + number + "_Phase>");
                        send("<P" + number + "_Current>" + (probe == null ? 0 : probe.Current) + "</P" + number + "_Current>");
                    }
                    // With Reset Counters checked every counter goes to 0; otherwise the dial is
                    // sent unless it is -1.
                    int dial = UnitInfo.Is6XFamily ? meter.WattHoursDelivered : meter.Counter;
                    if (UnitInfo.ResetMeterCounters) {
                        send("<Counter>0</Counter>");
                    } else if (dial != -1) {
                        send("<Counter>" + dial + "</Counter>");
                    }
                }
                if (UnitInfo.SendTime) {
                    send("<Time>" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture) + "</Time>");
                }
            } finally {
                // Closed on every exit; the early returns above also skip the manufacturing save.
                communication.Close();
            }
            // Manufacturing data is saved whether or not some commands were refused; the refusals
            // are listed afterwards.
            SaveManufacturingInfo();
            if (errors.Count > 0) {
                SysDialog.Error(this, "The unit at " + ip + " refused:\n" + string.Join("\n", errors));
            } else {
                SysDialog.Info(this, "The configuration was sent to the unit at " + ip + ".");
            }
        }

        private void menuItemPulseTest_Click(object sender, EventArgs e) {
            // The unit must have a serial number, which the test form also takes as its health ID.
            if (string.IsNullOrEmpty(UnitInfo.ConfigurationInfo.SerialNumber)) {
                SysDialog.Warn(this, "Connect to the unit to test first (Unit > List... or Connect...).");
                return;
            }
            using (PTPulseTest6X12Form form = new PTPulseTest6X12Form()) {
                form.SetUnit(UnitInfo);
                form.SetHealthID(UnitInfo.ConfigurationInfo.SerialNumber);
                form.ShowDialog(this);
            }
        }

        private void NewUtilityPasswordBox1_TextChanged(object sender, EventArgs e) {
            // Either box's change recolours only the second box, according to whether the two
            // match.
            SetTextBoxErrorColors(NewUtilityPasswordBox1.Text == NewUtilityPasswordBox2.Text, NewUtilityPasswordBox2);
        }

        private void NewUtilityPasswordBox2_TextChanged(object sender, EventArgs e) {
            SetTextBoxErrorColors(NewUtilityPasswordBox1.Text == NewUtilityPasswordBox2.Text, NewUtilityPasswordBox2);
        }

        private void nudRealInterval_ValueChanged(object sender, EventArgs e) {
        }

        private void OpenTemplate_Click(object sender, EventArgs e) {
            // Starts in Templates under the startup path; the chosen file is applied to the
            // current unit.
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Configuration template (*.xml)|*.xml|All files (*.*)|*.*", InitialDirectory = System.IO.Path.Combine(Application.StartupPath, "Templates") }) {
                if (dialog.ShowDialog(this) == DialogResult.OK) {
                    OpenConfiguration(dialog.FileName, true);
                }
            }
        }

        private void PhaseCompCombo_TextChanged(object sender, EventArgs e) {
        }

        private void PrimerComboBoxFirmware_SelectedIndexChanged(object sender, EventArgs e) {
        }

        private void ProbesTreeView_AfterSelect(object sender, TreeViewEventArgs e) {
            // Pulse inputs hide current and phase and show the pulse box. The fields are filled
            // under SetWithoutTriggering so the Probes tab handlers, through ChangedProbe, don't
            // write them back. The current and scale colours are reset afterwards because the
            // suppressed handlers skip recolouring.
            Probe probe = (Probe)e.Node.Tag;
            bool pulse = probe.Type == ProbeType.Pulse;
            gb3350Probe.Visible = true;
            gb3350Probe.Text = string.Format(pulse ? "Pulse Input # {0}" : "Probe # {0}", probe.Number + 1);
            gbPulseInfo.Visible = pulse;
            lbl3350ProbeCurrent.Visible = txt3350ProbeCurrent.Visible = !pulse;
            lbl3350ProbePhase.Visible = cb3350ProbePhase.Visible = !pulse;
            SetWithoutTriggering(gb3350Probe, (con) => {
                txt3350ProbeName.Text = probe.Name;
                txt3350ProbeCurrent.Text = probe.Current.ToString();
                cb3350ProbePhase.SelectedItem = probe.Phase;
                // -1, meaning no selection, when the probe's unit id isn't in the table.
                cbMsrmtType.SelectedIndex = EngineeringUnits().FindIndex(u => u.Id == probe.EngUnitId);
                // Invariant formatting to match txtScaleFactor's invariant parse.
                txtScaleFactor.Text = probe.ScaleFactor.ToString(CultureInfo.InvariantCulture);
            });
            SetTextBoxErrorColors(true, txt3350ProbeCurrent);
            SetTextBoxErrorColors(true, txtScaleFactor);
        }

        private void RadioButtonBNIncrement_CheckedChanged(object sender, EventArgs e) {
            ShowBadgeNumberExamples();
        }

        private void rbRealIntervalDaily_CheckedChanged(object sender, EventArgs e) {
            // Daily reporting shows the start and end times; minute reporting enables the interval
            // count instead.
            dtStartTime.Visible = dtEndTime.Visible = lblStartTime.Visible = lblEndTime.Visible = rbRealIntervalDaily.Checked;
            nudRealInterval.Enabled = !rbRealIntervalDaily.Checked;
        }

        private void ResetDemandRdsBtn_Click(object sender, EventArgs e) {
            // One command, reported through ReportUnitReplies.
            ReportUnitReplies(ExecuteOnUnit(new[] { "<Reset_Demand>1</Reset_Demand>" }), "The unit's demand readings were reset.");
        }

        private void RTUBaseAddress_TextChanged(object sender, EventArgs e) {
            // Addresses 1 to 247 pass.
            int address = Var.Nval<int>(RTUBaseAddress.Text);
            SetTextBoxErrorColors(address >= 1 && address <= 247, RTUBaseAddress);
        }

        private void SaveAsMenuItem_Click(object sender, EventArgs e) {
            // The unit's serial number is offered as the file name.
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Unit configuration (*.xml)|*.xml", FileName = UnitInfo.ConfigurationInfo.SerialNumber }) {
                if (dialog.ShowDialog(this) == DialogResult.OK) {
                    SaveConfiguration(dialog.FileName, false);
                }
            }
        }

        private void SaveAsTemplate_Click(object sender, EventArgs e) {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Configuration template (*.xml)|*.xml" }) {
                if (dialog.ShowDialog(this) == DialogResult.OK) {
                    SaveConfiguration(dialog.FileName, true);
                }
            }
        }

        private void SaveMenuItem_Click(object sender, EventArgs e) {
            // A unit without a file name goes through Save As.
            if (string.IsNullOrEmpty(UnitInfo.FileName)) {
                SaveAsMenuItem_Click(sender, e);
            } else {
                SaveConfiguration(UnitInfo.FileName, false);
            }
        }

        private void SendMenuItem_Click(object sender, EventArgs e) {
            SendConfiguration();
        }

        private void SkinCombo_SelectedIndexChanged(object sender, EventArgs e) {
            FillSkinModels();
        }

        private void SlidingWindowDemandRadio_CheckedChanged(object sender, EventArgs e) {
            // Shown and enabled only for sliding-window demand.
            cbDemandSubInterval.Visible = cbDemandSubInterval.Enabled = SubIntervalLabel.Visible = SlidingWindowDemandRadio.Checked;
        }

        private void TextBoxBNBadgeNumber_TextChanged(object sender, EventArgs e) {
            ShowBadgeNumberExamples();
        }

        private void TextBoxBNPrefix_TextChanged(object sender, EventArgs e) {
            ShowBadgeNumberExamples();
        }

        private void TextBoxMultiProbeCurrent_TextChanged(object sender, EventArgs e) {
            int current;
            // Any int passes, negative ones too. An invalid entry disables both buttons and keeps
            // the last valid value in multiProbeCurrent.
            bool ok = int.TryParse(TextBoxMultiProbeCurrent.Text, out current);
            SetTextBoxErrorColors(ok, TextBoxMultiProbeCurrent);
            ButtonChangeProbesCurrent.Enabled = ButtonChangeAllProbes.Enabled = ok;
            if (ok) {
                multiProbeCurrent = current;
            }
        }

        private void TextBoxNTPHost_TextChanged(object sender, EventArgs e) {
            // A DNS name or an IP address passes; empty text, or text a host name can't hold,
            // gives Unknown and turns red.
            SetTextBoxErrorColors(Uri.CheckHostName(TextBoxNTPHost.Text) != UriHostNameType.Unknown, TextBoxNTPHost);
        }

        private void txt3350ProbeCurrent_TextChanged(object sender, EventArgs e) {
            Probe probe = ChangedProbe();
            int current;
            if (probe != null) {
                // Invalid text only turns the box red; the probe keeps its current.
                bool ok = int.TryParse(txt3350ProbeCurrent.Text, out current);
                SetTextBoxErrorColors(ok, txt3350ProbeCurrent);
                if (ok) {
                    probe.Current = current;
                    ProbesTreeView.SelectedNode.Text = ProbeNodeText(probe);
                }
            }
        }

        private void txt3350ProbeName_TextChanged(object sender, EventArgs e) {
            Probe probe = ChangedProbe();
            if (probe != null) {
                // The node relabels as the name is typed.
                probe.Name = txt3350ProbeName.Text;
                ProbesTreeView.SelectedNode.Text = ProbeNodeText(probe);
            }
        }

        private void txtBadgeNumber_TextChanged(object sender, EventArgs e) {
            // Written straight into the selected meter without a length check;
            // UpdateMeterProbeInformation unhooks this handler while it works.
            if (!triggeringSuppressed && MetersTreeView.SelectedNode != null) {
                getCurrentMeter().BadgeNumber = txtBadgeNumber.Text;
            }
        }

        private void txtCircuitName_TextChanged(object sender, EventArgs e) {
            MeterFieldChanged();
        }

        private void txtDeliveredDial_TextChanged(object sender, EventArgs e) {
            MeterFieldChanged();
        }

        private void txtDeliveredVARh_TextChanged(object sender, EventArgs e) {
            UpdateHiddenDial(txtDeliveredVARh, (meter, val) => meter.VARHoursDelivered = val);
        }

        private void txtProbeCurrent_TextChanged(object sender, EventArgs e) {
            MeterFieldChanged();
        }

        private void txtReceivedDial_TextChanged(object sender, EventArgs e) {
            MeterFieldChanged();
        }

        private void txtReceivedVARh_TextChanged(object sender, EventArgs e) {
            UpdateHiddenDial(txtReceivedVARh, (meter, val) => meter.VARHoursReceived = val);
        }

        private void txtScaleFactor_TextChanged(object sender, EventArgs e) {
            Probe probe = ChangedProbe();
            float factor;
            if (probe != null) {
                // Invariant culture with NumberStyles.Float: "1.5" and "1e-3" pass, "1,5" does
                // not.
                bool ok = float.TryParse(txtScaleFactor.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out factor);
                SetTextBoxErrorColors(ok, txtScaleFactor);
                if (ok) {
                    probe.ScaleFactor = factor;
                }
            }
        }

        private void txtVAh_TextChanged(object sender, EventArgs e) {
            UpdateHiddenDial(txtVAh, (meter, val) => meter.VoltAmpHours = val);
        }

        private void UnitInformationTabControl_Selecting(object sender, TabControlCancelEventArgs e) {
            // The Meter Web Pages tab shows the pages the unit serves at its address.
            if (e.TabPage == MeterWebPagesTab) {
                // Loaded on each visit to the tab, so a newly connected unit shows; with no
                // address the browser is blanked.
                string ip = UnitInfo.ConfigurationInfo.IPAddress;
                if (string.IsNullOrEmpty(ip)) {
                    AppStatusLabel.Text = "No unit connected: there are no meter web pages to show.";
                    MeterBrowser.Navigate("about:blank");
                } else {
                    string address = "http://" + ip + "/";
                    AppStatusLabel.Text = "Meter Web Pages: " + address;
                    MeterBrowser.Navigate(address);
                }
            }
        }

        // sets the connected unit's meter configuration to its model's default, keeping its (skinned) model
        private void UpdateMeterDefaultsBtn_Click(object sender, EventArgs e) {
            FWTextBoxResults.Clear();
            FenreriaUnitSpec spec = UnitInfo.UnitSpec;
            // The spec's current configuration becomes its default first. The model number then
            // has its configuration part, as ConfigFromString finds it, replaced by the default's
            // name, so the skin part in front of it stays.
            FenreriaMeterConfiguration config = spec.SetConfigurationWithString(spec.getDefaultMeterConfig().getName());
            string modelNumber = UnitInfo.ConfigurationInfo.ModelNumber.Replace(FenreriaUnitManager.ConfigFromString(UnitInfo.ConfigurationInfo.ModelNumber), config.getName());
            // The window's model number and combo change only when the unit accepted the command.
            if (SendToUnit("Update Defaults", new[] { "<ModelNum>" + modelNumber + "</ModelNum>" })) {
                UnitInfo.ConfigurationInfo.ModelNumber = modelNumber;
                SetWithoutTriggering(cbModelNumber, (con) => spec.setSelectedModelNumberIndex(UnitInfo, cbModelNumber));
            }
        }

        #endregion Event Handlers

        protected override void Dispose(bool disposing) {
            // Disposes the designer's components container, then the form itself.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
