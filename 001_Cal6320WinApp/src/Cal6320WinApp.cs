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



using Cal6320WinApp.Model;
using Cal6320WinApp.Utility;
using UnitDiscovery;

using log4net;

namespace Cal6320WinApp {
    public partial class Cal6320WinApp : Form

    {
        public const int MAX_BADGENUMBER_LENGTH = 13;

        /// <summary>
        /// The unit the window shows until one is opened or connected.
        /// </summary>
        private const string DefaultModelNumber = "6412-120V-3P-08";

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

        private UserLogin LoginInfo;
        private IUIInterfaceRules UiRules;

        private Products MarketingProducts { get; set; }

        /// <summary>
        /// The phase letters in the order of the unit's phase numbers.
        /// </summary>
        private string PhaseSequence { get; set; }

        /// <summary>
        /// Per meter configuration of a 6X20 unit: for each circuit, 3 when it is a three-phase meter.
        /// </summary>
        private Dictionary<string, int[]> _pH6x20 = new Dictionary<string, int[]>();

        private int multiProbeCurrent;

        /// <summary>
        /// The List... window, kept with the units it found.
        /// </summary>
        private DisplayUnitsForm unitsForm;

        /// <summary>
        /// Set while a control is changed by code, so that its change handler leaves the model alone.
        /// </summary>
        private bool triggeringSuppressed;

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
            _pH6x20["1P-20"] = Enumerable.Repeat(1, 20).ToArray();
            _pH6x20["2P-20"] = Enumerable.Repeat(2, 20).ToArray();
            for (int n = 1; n < 10; n++) {
                _pH6x20["3P-0" + n] = Enumerable.Range(0, 20).Select(i => i < n ? 3 : 2).ToArray();
            }
            // 3P-10: meters 1-5 and 11-15 are three-phase, the others network meters
            _pH6x20["3P-10"] = Enumerable.Range(0, 20).Select(i => i % 10 < 5 ? 3 : 2).ToArray();
            _pH6x20["UNKNOWN"] = Enumerable.Repeat(3, 20).ToArray();
            UnitInfo = new Unit(FenreriaUnitManager.getUnitSpecBasedOnModelNumber(DefaultModelNumber));
        }

        private void FormLoad(object sender, EventArgs e) {
            Text = UiRules.ProgramName;

            foreach (string timeZone in PhTimeZone.GetTimeZoneIdsAndDisplayStrings().Values) {
                cbReportingTimeZone.Items.Add(timeZone);
            }
            foreach (int minutes in new int[] { 1, 5, 10, 15, 30, 60 }) {
                cbInterval.Items.Add(minutes.ToString());
            }
            foreach (int minutes in new int[] { 5, 10, 15, 30, 60 }) {
                cbDemandInterval.Items.Add(minutes.ToString());
            }
            foreach (Entity.MsrmtType type in Enum.GetValues(typeof(Entity.MsrmtType))) {
                cbMsrmtType.Items.Add(type.ToString());
            }

            TextBoxDBLocation.Text = new DBConnection().getDBLocation();
            CheckDatabase();
            // the skins the manufacturing defaults name
            new UnitSkinPresets();
            mmiManufacturingInfo = new MmiManufacturingInfoManager();

            FenreriaUnitSpec spec = UnitInfo.UnitSpec;
            spec.populateModelNumberComboBox(cbModelNumber);
            UnitInfo.ConfigurationInfo.ModelNumber = spec.getDefaultMeterConfig().getNameWithModel();
            spec.setSelectedModelNumberIndex(UnitInfo, cbModelNumber);

            SFGSpec.PopulateAvailableModels(FWComboBoxSFG, spec.getSfgSpec().ID, (sfg) => false);
            FlashUtil.PopulateLoadComboBoxes(FWComboBoxBootload, FWComboBoxFirmware, FWComboBoxBackupFirmware, PrimerComboBoxFirmware);

            IList<SkinVendorInfo> vendors = UnitSkin.GetVendorInfo();
            if (vendors != null && vendors.Count > 0) {
                foreach (SkinVendorInfo vendor in vendors) {
                    SkinCombo.Items.Add(vendor);
                }
                SkinCombo.SelectedIndex = 0;
                UnitSkin.GetValidModelsByVendor((model) => { FWComboBoxSkin.Items.Add(model); return false; }, spec.getSfgSpec().getIDInt(), vendors[0].OemId);
                if (FWComboBoxSkin.Items.Count > 0) {
                    FWComboBoxSkin.SelectedIndex = 0;
                }
            }

            DisplayUnitCircuitsInfo();
            DisplayManufacturingInfo();
        }

        // query a field of the unit (or of its selected circuit) and return the reply's value
        private string GetXactionResult(string tag) {
            string[] fields = Xaction.Execute(string.Format("<{0}>?</{0}>", tag)).Split(',');
            return fields.Length > 3 ? fields[3].Trim() : string.Empty;
        }

        private bool GetBoolXactionResult(string tag) {
            return GetXactionResult(tag) == "1";
        }

        // sets a control's value without its change handler acting on it
        private void SetWithoutTriggering(Control control, Action<Control> setter) {
            triggeringSuppressed = true;
            try {
                setter(control);
            } finally {
                triggeringSuppressed = false;
            }
        }

        // shows whether the text box holds an accepted value
        private void SetTextBoxErrorColors(bool ok, TextBox textBox) {
            textBox.BackColor = ok ? System.Drawing.SystemColors.Window : System.Drawing.Color.Red;
            textBox.ForeColor = ok ? System.Drawing.SystemColors.WindowText : System.Drawing.Color.White;
        }

        private void SetupNetworkMeters(MarketingProductDescription product, ArrayList list) {
        }

        private void SetupSinglePhaseMeters(MarketingProductDescription product, ArrayList list) {
        }

        private void SetupMeterConstant(Meter meter) {
        }

        private void SetupProbeNode(TreeNode meterNode, Meter meter, int probeNumber, int probeIndex) {
        }

        #region Meter Configuration Related Methods

        // setup the three phase meters
        void SetupThreePhaseMeters(MarketingProductDescription product, ArrayList list) {
            // three phase meter are saved as is so load them first
            SetupNetworkMeters(product, list);
            Meter meter;

            // I am ordering from lowest to highest so there is not need to recompute
            for (int i = 0; i < list.Count; i++) {
                // This relies on product.Meters keys running 0..n-1 in the same order as the tree
                // nodes, because list is sorted ascending and i indexes both.
                meter = product.Meters[i];

                if (meter.Type == MeterType.Three) {
                    // SetupNetworkMeters must have created one node per meter before this
                    // indexing.
                    TreeNode meterNode = MetersTreeView.Nodes[i]; // corresponds to index
                    meter = (Meter)meterNode.Tag;
                    // The meter currently held in the node's tag is swapped out of CircuitsInfo,
                    // and the product's meter takes its place. This keeps CircuitsInfo and the
                    // tree referring to the same objects.
                    UnitInfo.CircuitsInfo.Remove(meter);
                    meterNode.Nodes.Clear();

                    meter = product.Meters[i];
                    SetupMeterConstant(meter);
                    UnitInfo.CircuitsInfo.Add(meter);

                    // Probes are cleared and rebuilt as exactly three main probes, numbered 1 to 3
                    // with probe indices 0 to 2.
                    meter.Probes.Clear();
                    meterNode.Tag = meter;
                    if (UnitInfo.Is333mVctUnit && meter.IntegratorUsed) {
                        meterNode.Text = string.Format("MP{0} - {1} - Ro Coil", meter.Number + 1, meter.Name);
                    } else {
                        meterNode.Text = string.Format("MP{0} - {1}", meter.Number + 1, meter.Name);
                    }
                    meterNode.ImageIndex = meterNode.SelectedImageIndex = 2;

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
            MetersTreeView.Nodes.Clear();

            if (UnitInfo.CircuitsInfo.Count > 0) {

                Meter meter;

                // repopulate the UI tree control
                for (int i = 0; i < UnitInfo.CircuitsInfo.Count; i++) {
                    TreeNode meterTN = new TreeNode();

                    // add meter
                    meter = UnitInfo.CircuitsInfo[i];
                    meterTN.Tag = meter;
                    if (UnitInfo.Is333mVctUnit && meter.IntegratorUsed) {
                        meterTN.Text = string.Format("MP{0} - {1} - Ro Coil", meter.Number + 1, meter.Name);
                    } else {
                        meterTN.Text = string.Format("MP{0} - {1}", meter.Number + 1, meter.Name);
                    }
                    MetersTreeView.Nodes.Add(meterTN);
                    meterTN.ImageIndex = meterTN.SelectedImageIndex = 2;

                    // Probes are sorted before display so the child nodes appear in the order
                    // defined by Probe's comparison.
                    meter.Probes.Sort();

                    // add probes in the form of A, B, C
                    foreach (Probe probe in meter.Probes) {
                        TreeNode probeTN = new TreeNode();
                        probeTN.Tag = probe;
                        probeTN.Text = string.Format("Probe {0}-{1} - {2} - {3} A", meter.Number + 1, probe.Number, probe.Phase, probe.Current);
                        meterTN.Nodes.Add(probeTN);
                    }
                    // The form is repainted after each meter so progress is visible while the loop
                    // runs on the UI thread.
                    Refresh();// meter is being added synchronously
                }

                // Count > 0 guarantees that node 0 and circuit 0 exist.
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
            Probe p;
            string phases = "ABC";

            // CircuitsInfo is rebuilt entirely from the tree, so tree order becomes circuit order
            // and edits held only in the tree's tags are carried over.
            UnitInfo.CircuitsInfo.Clear();

            foreach (TreeNode meter in MetersTreeView.Nodes) {
                Meter m = (Meter)meter.Tag;
                // Probes are rebuilt from the child nodes so that deleted or reordered probe nodes
                // are reflected.
                m.Probes.Clear();

                // on complete meter have to make for forward and reverse
                string currProbePhases = "";
                foreach (TreeNode probe in meter.Nodes) {
                    p = (Probe)probe.Tag;
                    m.Probes.Add(p);
                    currProbePhases += p.Phase;
                }

                bool[] phase = new bool[3];
                // A meter with fewer than three probes gets one Alt probe on the first phase of A,
                // B, C that none of its probes uses. For example, probes "AC" add an Alt probe on
                // B. Only one probe is added even if two phases are unused. Duplicated phases such
                // as "AA" add B.
                if (currProbePhases.Length < 3) {
                    for (int p1 = 0; p1 < currProbePhases.Length; p1++) {
                        switch (currProbePhases[p1]) {
                            case 'A':
                                phase[0] = true;
                                break;
                            case 'B':
                                phase[1] = true;
                                break;
                            case 'C':
                                phase[2] = true;
                                break;
                        }
                    }
                    for (int p1 = 0; p1 < phase.Length; p1++) {
                        if (!phase[p1]) {
                            p = new Probe(ProbeType.Alt, phases[p1].ToString(), 0); // alt will be changed later
                            m.Probes.Add(p);
                            break;
                        }
                    }
                }
                UnitInfo.CircuitsInfo.Add(m);
            }

            UnitInfo.ResetMeterCounters = cbResetCounters.Checked;
            UnitInfo.SendTime = cbSendTime.Checked;
        }

        // read the configuration of the unit to Unit Info
        void ReadUnitCircuitsInfo() {
            UnitInfo.CircuitsInfo.Clear();

            // The unit is always queried for circuits 0 to 19. Each Execute call selects one
            // circuit, and the GetXactionResult calls after it read fields of that selected
            // circuit, so the Execute must come first.
            for (int i = 0; i < 20; i++) {
                Xaction.Execute("<Circuit><Number>" + i + "</Number></Circuit>");
                var meter = new Meter();

                meter.Number = i;
                meter.Name = GetXactionResult("Name");
                // Every circuit starts as three-phase with constant 3. It is downgraded below if
                // any probe reports zero current.
                meter.Type = MeterType.Three;
                meter.Constant = 3;

                meter.Enabled = GetBoolXactionResult("Enabled");

                meter.Probes.Clear();
                for (int num = 0; num < 3; num++) {
                    var probe = new Probe(ProbeType.Main);

                    probe.Number = num + 1; // [1..3]

                    // The unit reports the phase as an index into PhaseSequence. A value outside
                    // its range throws here, and a non-numeric value throws in Convert.
                    probe.Phase = PhaseSequence[Convert.ToInt32(GetXactionResult("P" + probe.Number + "_Phase"))].ToString();

                    probe.Current = Convert.ToInt32(GetXactionResult("P" + probe.Number + "_Current"));

                    // One zero-current probe is enough to make the whole meter two-phase with
                    // constant 2, whichever probe it is.
                    if (probe.Current == 0) {
                        meter.Type = MeterType.Two;
                        meter.Constant = 2;
                    }

                    // The middle probe (number 2) is kept only when the current meter config's
                    // _pH6x20 entry for this circuit is 3. Probes 1 and 3 are always kept, so such
                    // a circuit ends up with probes 1 and 3.
                    if (num == 1) {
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

            // This repair runs only when all 20 circuits came back with three probes. The circuits
            // are then repopulated from the "3P-10" config, and the flag is cleared only on that
            // path.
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
            MarketingProducts = new Products();
            // FW6X12 units take their circuits from the selected model's meter config. All other
            // units use the marketing product list.
            if (UnitInfo.UnitSpec.getSfgSpec().Firmware == SFGFW.FW6X12) {
                UnitInfo.UnitSpec.setSelectedModelNumber(cbModelNumber, UnitInfo);
                UnitInfo.UnitSpec.getCurrentMeterConfig().populateCircuitInfo(UnitInfo);
                DisplayUnitCircuitsInfo();
            } else { // we are dealing with a MES unit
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

                // This assumes the product setup created at least one node and that the product
                // has a meter keyed 0.
                MetersTreeView.SelectedNode = MetersTreeView.Nodes[0];
                var meter = product.Meters[0];

                UpdateMeterInfo(meter);
            }
        }

        // get the meter
        Meter getCurrentMeter() {
            Meter currentMeter = null;
            // SelectedNode must not be null. The tree has only two levels, so a node with a parent
            // is a probe and its parent is the meter.
            if (MetersTreeView.SelectedNode.Parent == null)
                currentMeter = (Meter)MetersTreeView.SelectedNode.Tag;
            else
                currentMeter = (Meter)MetersTreeView.SelectedNode.Parent.Tag;

            return currentMeter;
        }


        // updates the tree view with the current's meter current
        void updateProbesCurrent(TreeNode meterTN) {
            Meter m = (Meter)meterTN.Tag;
            for (int i = 0; i < meterTN.Nodes.Count; i++) {
                TreeNode probeTN = meterTN.Nodes[i];
                Probe p = (Probe)probeTN.Tag;

                // Every probe of the meter is given the same multiProbeCurrent value.
                p.Current = multiProbeCurrent;
                probeTN.Text = string.Format("Probe {0}-{1} - {2} - {3} A", m.Number + 1, p.Number, p.Phase, p.Current);

                // The text box is refreshed only for the selected probe so its displayed value
                // matches.
                if (probeTN == MetersTreeView.SelectedNode) {
                    txtProbeCurrent.Text = p.Current.ToString();
                }
            }
        }

        // gets the node associated with the meter
        TreeNode getCurrentMeterTreeNode() {
            TreeNode treeNode = null;
            if (MetersTreeView.SelectedNode.Parent == null)
                treeNode = MetersTreeView.SelectedNode;
            else
                treeNode = MetersTreeView.SelectedNode.Parent;

            return treeNode;
        }


        // determines if the node should be displayed as a meter
        bool IsMeterNode(TreeNode node) {
            return node != null && node.Parent == null; // if parent is null
        }

        // hide elements not related to probes
        void SetUiElementsBasedOnTreeNodeType(TreeNode node) {
            // checking to see if it is a meter or a probe
            if (IsMeterNode(node)) {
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
                // SetWithoutTriggering sets the check box without firing its change handler. A
                // probe node always shows it unchecked.
                SetWithoutTriggering(cbIntegratorUsed, (con) => ((CheckBox)con).Checked = meter.IntegratorUsed); // integrator only used on meters
            } else {
                meter = (Meter)e.Node.Parent.Tag; // meter in attributes of the textboxes
                // The phase choices are rebuilt per probe. Single-phase meters offer only A and B.
                cbProbePhase.Items.Clear();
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
            // Stored values are thousandths. For example, 12345 is shown as "12.345". Negative
            // values show as empty, and so does 0, because the "#.###" format suppresses a zero
            // integer part.
            Action<TextBox, int> setConvertedValue = (ctl, val) => ctl.Text = (val >= 0) ? ((decimal)val / 1000).ToString("#.###") : string.Empty;

            txtCircuitName.TextChanged -= txtCircuitName_TextChanged;
            txtDeliveredDial.TextChanged -= txtDeliveredDial_TextChanged;
            txtReceivedDial.TextChanged -= txtReceivedDial_TextChanged;
            cbMeterEnabled.CheckedChanged -= cbMeterEnabled_CheckedChanged;

            txtCircuitName.Text = meter.Name;

            // An empty badge is written back into the meter as "NONE", not just displayed that
            // way.
            if (String.IsNullOrEmpty(meter.BadgeNumber)) {
                meter.BadgeNumber = "NONE";
            }

            txtBadgeNumber.Text = meter.BadgeNumber;
            cbMeterEnabled.Checked = meter.Enabled;
            SetWithoutTriggering(cbIntegratorUsed, (con) => ((CheckBox)con).Checked = meter.IntegratorUsed);
            if (UnitInfo.Is6XFamily) {
                setConvertedValue(txtDeliveredDial, meter.WattHoursDelivered);
                setConvertedValue(txtReceivedDial, meter.WattHoursReceived);
                setConvertedValue(txtDeliveredVARh, meter.VARHoursDelivered);
                setConvertedValue(txtReceivedVARh, meter.VARHoursReceived);
                setConvertedValue(txtVAh, meter.VoltAmpHours);
            } else {
                setConvertedValue(txtDeliveredDial, meter.Counter);
            }

            // Dial readings and the badge are editable only while the programming switch is on.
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

            meter = (Meter)node.Tag;
            // An empty name and an all-whitespace name give different warnings. Both restore the
            // stored name and return false, which leaves the meter unchanged.
            if (txtCircuitName.Text.Length > 0) {
                // goal is to prevent all whitespaced bars
                var trimmed = txtCircuitName.Text.Trim();
                if (trimmed.Length == 0) {
                    MessageBox.Show("The Meter Name must be non-blank.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtCircuitName.Text = meter.Name;
                    return false;
                }
                // The untrimmed text is stored, so leading and trailing spaces are kept in the
                // name.
                meter.Name = txtCircuitName.Text;
                meter.Enabled = cbMeterEnabled.Checked;

                // prevents the enabled string from being the value of meter name
                if (meter.Enabled && meter.Name.ToLower().Contains("disabled")) {
                    meter.Name = string.Format("Meter {0}", meter.Number + 1);
                    txtCircuitName.Text = meter.Name;
                }

                var m = meter;
                if (!string.IsNullOrEmpty(txtDeliveredDial.Text)) {
                    // Dial input must be 0 to 99999999.999 and is stored times 1000 as an integer.
                    // For example, 12.345 is stored as 12345. The text box colour reports whether
                    // the value was accepted.
                    this.SetTextBoxErrorColors(Var.AssignToIntegerDial(txtDeliveredDial.Text, (val) => { m.WattHoursDelivered = val; }, (d) => d >= 0 && d <= 99999999.999m, (d) => d * 1000), txtDeliveredDial);
                }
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
            Probe probe = (Probe)node.Tag;

            try {
                // Non-numeric current aborts the whole probe update, so the phase selection is not
                // applied either.
                probe.Current = Convert.ToInt32(txtProbeCurrent.Text);
            } catch {
                MessageBox.Show("Probe Current must be numeric!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Only the first character of the combo text is kept as the phase letter.
            probe.Phase = cbProbePhase.Text[0].ToString();
            node.Text = string.Format("Probe {0}-{1} - {2} - {3} A", meter.Number + 1, probe.Number, probe.Phase, probe.Current);
            node.Tag = probe;
        }


        // updates the UI and Unit Info when a property has changed
        void UpdateMeterProbeInformation() {
            // remove handlers to prevent recusion
            txtCircuitName.TextChanged -= txtCircuitName_TextChanged;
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
                // A probe is updated only after its parent meter passes validation.
                if (UpdateCircuit(MetersTreeView.SelectedNode.Parent, ref meter)) {
                    Update6320Probe(MetersTreeView.SelectedNode, meter);
                }
            }

            // The tree is repainted so renamed node texts show immediately.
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
        #endregion Meter Configuration Related Methods

        #region Manufacturing

        /// <summary>
        /// The default marketing and assembly numbers of each SFG and skin.
        /// </summary>
        private MmiManufacturingInfoManager mmiManufacturingInfo;

        // whether the manufacturing database answers; the tab's warning shows when it doesn't
        private bool CheckDatabase() {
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
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Manufacturing", serial + ".xml");
        }

        // a number as shown: the unit's own, else the default (an assembly starts as UNKNOWN)
        private static string Shown(string value, string fallback) {
            return string.IsNullOrEmpty(value) || value == "UNKNOWN" ? fallback : value;
        }

        private static void ShowNumbers(TextBox part, TextBox revision, TextBox serial, string partNumber, string revisionNumber, string serialNumber, MmiInfo defaults) {
            part.Text = Shown(partNumber, defaults?.getPartNumber());
            revision.Text = Shown(revisionNumber, defaults?.getRevisionNumber());
            serial.Text = Shown(serialNumber, defaults?.getSerialNumber());
        }

        // shows the unit's marketing and assembly numbers; those it hasn't got show its SFG's and skin's defaults
        private void DisplayManufacturingInfo() {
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

        private void TakeAssembly(UnitManufacturing.Assembly assembly, TextBox part, TextBox revision, TextBox serial) {
            assembly.UnitSerialNumber = txtMarketSerial.Text;
            assembly.PartNumber = part.Text;
            assembly.RevisionNumber = revision.Text;
            assembly.SerialNumber = serial.Text;
        }

        // takes the tab's numbers into the unit; the assemblies are kept under the unit's serial
        private void GetManufacturingInfo() {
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
            GetManufacturingInfo();
            if (CheckDatabase()) {
                UnitInfo.Save();
            } else {
                UnitInfo.SaveManufacturingInfoToFile(ManufacturingFile(UnitInfo.ConfigurationInfo.SerialNumber));
            }
        }

        // the unit's saved manufacturing data, from the database or, without it, from the unit's file
        private void LoadManufacturingInfo(Unit unit, string serial) {
            unit.PopulateManufacturingGrid(ManufacturingInfoGrid, ManufacturingProductCombo, true);
            if (CheckDatabase()) {
                unit.Load(serial);
            } else if (File.Exists(ManufacturingFile(serial))) {
                unit.LoadManufacturingInfoFromAFile(ManufacturingFile(serial));
            }
        }

        private void ManufacturingProductCombo_SelectedIndexChanged(object sender, EventArgs e) {
            UnitInfo.PopulateManufacturingGrid(ManufacturingInfoGrid, ManufacturingProductCombo, false);
        }

        #endregion Manufacturing

        #region Event Handlers

        private void AboutMenuItem_Click(object sender, EventArgs e) {
        }

        private void AdjustDialReadingsBtn_Click(object sender, EventArgs e) {
        }

        private void BACnetIDText_TextChanged(object sender, EventArgs e) {
            int id;
            SetTextBoxErrorColors(int.TryParse(BACnetIDText.Text, out id), BACnetIDText);
        }

        private void BadgeNumPadding_TextChanged(object sender, EventArgs e) {
        }

        private void BlockDemandRadio_CheckedChanged(object sender, EventArgs e) {
            SlidingWindowDemandRadio_CheckedChanged(sender, e);
        }

        private void ButtonBNAssignNumbers_Click(object sender, EventArgs e) {
        }

        private void ButtonChangeAllProbes_Click(object sender, EventArgs e) {
        }

        private void ButtonChangeProbesCurrent_Click(object sender, EventArgs e) {
        }

        private void buttonDownloadFirmware_Click(object sender, EventArgs e) {
        }

        private void ButtonLoadShippingTemplate_Click(object sender, EventArgs e) {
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
        }

        private void ButtonSendPCTime_Click(object sender, EventArgs e) {
        }

        private void cb3350ProbePhase_SelectedIndexChanged(object sender, EventArgs e) {
        }

        private void cbATString_SelectedIndexChanged(object sender, EventArgs e) {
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
        }

        private void cbInterval_SelectedIndexChanged(object sender, EventArgs e) {
        }

        private void cbMarketingPartNumber_SelectedIndexChanged(object sender, EventArgs e) {
        }

        private void cbMeterEnabled_CheckedChanged(object sender, EventArgs e) {
        }

        private void cbMsrmtType_SelectedIndexChanged(object sender, EventArgs e) {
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
            NewUtilityPasswordBox1.Enabled = NewUtilityPasswordBox2.Enabled = ChangePasswordBtn.Checked;
        }

        private void CommOptionList_SelectedIndexChanged(object sender, EventArgs e) {
            RtuCommsPanel.Visible = CommOptionList.SelectedIndex == 2; // RTU adapter
        }

        private void DemandResetDayBox_TextChanged(object sender, EventArgs e) {
            int day = Var.Nval<int>(DemandResetDayBox.Text);
            SetTextBoxErrorColors(day >= 1 && day <= 28, DemandResetDayBox);
        }

        private void DemandResetEnabled_CheckedChanged(object sender, EventArgs e) {
            DemandResetPinBox.Enabled = DemandResetEnabledChk.Checked;
        }

        private void DemandResetPinBox_TextChanged(object sender, EventArgs e) {
            SetTextBoxErrorColors(System.Text.RegularExpressions.Regex.IsMatch(DemandResetPinBox.Text, @"^\d{4}$"), DemandResetPinBox);
        }

        private void DemandResetTime_ValueChanged(object sender, EventArgs e) {
        }

        private void dtEndTime_ValueChanged(object sender, EventArgs e) {
        }

        private void dtStartTime_ValueChanged(object sender, EventArgs e) {
        }

        private void ExitMenuItem_Click(object sender, EventArgs e) {
        }

        private void FullFlashEraseChk_CheckedChanged(object sender, EventArgs e) {
        }

        private void FWButtonIncrementMAC_Click(object sender, EventArgs e) {
        }

        private void FWButtonSendBackupLoad_Click(object sender, EventArgs e) {
        }

        private void FWButtonSkinIt_Click(object sender, EventArgs e) {
        }

        private void FWComboBoxBootload_SelectedIndexChanged(object sender, EventArgs e) {
        }

        private void FWComboBoxCOMPort_DropDown(object sender, EventArgs e) {
        }

        private void FWComboBoxFirmware_SelectedIndexChanged(object sender, EventArgs e) {
        }

        private void FWComboBoxHardware_SelectedIndexChanged(object sender, EventArgs e) {
        }

        private void FWComboBoxSFG_SelectedIndexChanged(object sender, EventArgs e) {
        }

        private void FWComboBoxSkin_SelectedIndexChanged(object sender, EventArgs e) {
        }

        private void FWTextBoxMAC04_TextChanged(object sender, EventArgs e) {
        }

        private void FWTextBoxMAC05_TextChanged(object sender, EventArgs e) {
        }

        private void FWTextBoxMAC06_TextChanged(object sender, EventArgs e) {
        }

        private void GetCurrentDemandResetCodeBtn_Click(object sender, EventArgs e) {
            Communications communication = new Communications(UnitInfo.ConfigurationInfo.IPAddress, UnitInfoGrabber.TELNET_PORT);
            if (string.IsNullOrEmpty(UnitInfo.ConfigurationInfo.IPAddress) || !communication.Open()) {
                SysDialog.Error(this, "Could not connect to the unit at " + UnitInfo.ConfigurationInfo.IPAddress + ".");
                return;
            }
            try {
                Xaction = new Transaction(communication.Stream, ResultsLogLevel.Normal);
                DemandResetPinBox.Text = GetXactionResult("Demand_Reset_Code");
            } finally {
                communication.Close();
            }
        }

        private void IntegratorOffBtn_Click(object sender, EventArgs e) {
        }

        private void IntegratorOnBtn_Click(object sender, EventArgs e) {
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
            if (unit.unitSpec == null || unit.errors.Length > 0) {
                SysDialog.Error(this, unit.errors);
                return;
            }
            TakeUnit(unit, unitsForm.loadUnitSelected());
        }

        private void LoadMenuItem_Click(object sender, EventArgs e) {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Unit configuration (*.xml)|*.xml|All files (*.*)|*.*" }) {
                if (dialog.ShowDialog(this) == DialogResult.OK) {
                    OpenConfiguration(dialog.FileName, false);
                }
            }
        }

        // calibrates the connected unit against the Fluke, stores the run and shows its results
        private void MenuItemCalibrate_Click(object sender, EventArgs e) {
            UnitConfiguration cfg = UnitInfo.ConfigurationInfo;
            if (string.IsNullOrEmpty(cfg.IPAddress)) {
                SysDialog.Error(this, "Connect to a unit first (Unit > List... or Connect...).");
                return;
            }
            Communications communication = new Communications(cfg.IPAddress, UnitInfoGrabber.TELNET_PORT);
            if (!communication.Open()) {
                SysDialog.Error(this, "Could not connect to the unit at " + cfg.IPAddress + ".");
                return;
            }
            // board, primary and secondary address of the Fluke
            byte[] fluke = ConfigurationManager.AppSettings["FlukeGPIBAddress"].Split(',').Select(byte.Parse).ToArray();
            CalibrationRun run;
            Cursor.Current = Cursors.WaitCursor;
            try {
                Xaction = new Transaction(communication.Stream, ResultsLogLevel.Normal);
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
            if (run.Error != null) {
                SysDialog.Error(this, run.Error);
                return;
            }
            if (!run.Passed) {
                SysDialog.Warn(this, "The unit failed its calibration: a coefficient is outside its limits.");
            }
            if (run.Results6X12 != null) {
                SysDialog.Info(this, run.Results6X12.getTabularResults(), "Calibration results");
            }
            ResultsDlgBox results = new ResultsDlgBox(ResultsType.Calibration);
            results.UnitSerialNumber = cfg.SerialNumber;
            results.StartDate = run.LastUpdated.Date;
            results.EndDate = run.LastUpdated;
            results.ShowDialog(this);
        }

        private void MenuItemConnect_Click(object sender, EventArgs e) {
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
            unit.progSwitch = query.ProgSwitch == "Prog On";
            TakeUnit(unit, true);
        }

        // makes the chosen unit the window's unit; with loadConfig its circuits are read from it
        private void TakeUnit(DiscoveredUnitInfo unit, bool loadConfig) {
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
            SetWithoutTriggering(cbModelNumber, (con) => {
                spec.populateModelNumberComboBox(cbModelNumber);
                spec.setSelectedModelNumberIndex(UnitInfo, cbModelNumber);
            });
            if (cbModelNumber.SelectedIndex == -1 && spec.isStartTagMatch(spec.getLastMatchedXMLStartTag())) {
                // a configuration the model doesn't know: its circuits are read as they are
                spec.setMayBeCorrupt(true);
            }

            txtUnitIPAddress.Text = cfg.IPAddress;
            txtUnitMACAddress.Text = cfg.MacAddress;
            txtMarketSerial.Text = cfg.SerialNumber;
            StatusBarModelInfo.Text = string.Format("{0}  Serial: {1}  Firmware: {2}  Build: {3}", cfg.ModelNumber, cfg.SerialNumber, cfg.FirmwareVersion, cfg.BuildNumber);
            LabelProgSwitchWarning.Visible = !cfg.ProgSwitchStatus;

            if (loadConfig) {
                Communications communication = new Communications(cfg.IPAddress, UnitInfoGrabber.TELNET_PORT);
                if (!communication.Open()) {
                    SysDialog.Error(this, "Could not connect to the unit at " + cfg.IPAddress + ".");
                } else {
                    try {
                        Xaction = new Transaction(communication.Stream, ResultsLogLevel.Normal);
                        ReadUnitConfiguration();
                        // A 6X family unit's circuits are those of its model's configuration.
                        if (!UnitInfo.Is6XFamily) {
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
            DisplayUnitConfiguration();
            DisplayUnitCircuitsInfo();
            DisplayManufacturingInfo();
        }

        // reads the unit's settings, those it answers, through the configuration reader
        private void ReadUnitConfiguration() {
            var doc = new System.Xml.XmlDocument();
            System.Xml.XmlElement root = doc.CreateElement("UNIT");
            doc.AppendChild(root);
            foreach (string tag in UnitConfigWriter.GetSettings(UnitInfo).Select(t => t.Key).Distinct()) {
                string reply = Xaction.Execute(string.Format("<{0}>?</{0}>", tag));
                string[] fields = reply.Split(',');
                if (!UnitCommand.IsErrorRepy(reply) && fields.Length > 3) {
                    root.AppendChild(doc.CreateElement(tag)).InnerText = string.Join(",", fields.Skip(3)).Trim();
                }
            }
            UnitConfigReader.ReadXmlAndSetUnitProperties(doc, UnitInfo);
        }

        // shows the unit's settings on the "Unit Field Configuration" tab
        private void DisplayUnitConfiguration() {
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
            PhaseCompCombo.SelectedIndex = Math.Max(0, PhaseCompCombo.Items.IndexOf(cfg.PhaseCompensation.ToString()));
            cbInterval.SelectedIndex = cbInterval.Items.IndexOf(cfg.ReportPeriodInfo.Interval.ToString());
            foreach (var flag in ReportTypeBoxes()) {
                flag.Value.Checked = (cfg.ReportTypesBitmap & (int)flag.Key) != 0;
            }
            EventRadios()[Math.Min(3, Math.Max(0, Var.Nval<int>(cfg.getEventsFlag())))].Checked = true;
            rbRealIntervalDaily.Checked = cfg.RealInterval == 0;
            rbRealIntervalMinutes.Checked = cfg.RealInterval != 0;
            nudRealInterval.Value = Math.Min(nudRealInterval.Maximum, Math.Max(nudRealInterval.Minimum, cfg.RealInterval));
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
            if (cfg.RTUBaseAddress != 0) {
                RTUBaseAddress.Text = cfg.RTUBaseAddress.ToString();
                RTUCommsConfig.Text = cfg.RTUCommsConfig;
            }
            cbDemandInterval.SelectedIndex = cbDemandInterval.Items.IndexOf(cfg.DemandInterval.ToString());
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
                cfg.ReportTypesBitmap = flag.Value.Checked ? cfg.ReportTypesBitmap | (int)flag.Key : cfg.ReportTypesBitmap & ~(int)flag.Key;
            }
            cfg.setEventsFlag(Array.FindIndex(EventRadios(), r => r.Checked).ToString());
            cfg.RealInterval = rbRealIntervalDaily.Checked ? 0 : (int)nudRealInterval.Value;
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
            cfg.DemandSubIntervals = SlidingWindowDemandRadio.Checked ? Var.Nval<int>(cbDemandSubInterval.Text) : 1;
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
            try {
                UnitConfigReader.ReadXmlAndSetUnitProperties(doc, unit);
            } catch (UnitConfigReaderExeption ex) {
                SysDialog.Error(this, ex.Message);
                return;
            }
            UnitInfo = unit;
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
            if (CurrentUtilityPasswordBox.Text.Length == 0) {
                SysDialog.Error(this, "Enter the current utility password to configure the unit.");
                return;
            }
            if (GetCheckedConfiguration(false) == null) {
                return;
            }
            string ip = UnitInfo.ConfigurationInfo.IPAddress;
            Communications communication = new Communications(ip, UnitInfoGrabber.TELNET_PORT);
            if (string.IsNullOrEmpty(ip) || !communication.Open()) {
                SysDialog.Error(this, "Could not connect to the unit at " + ip + ".");
                return;
            }
            var errors = new List<string>();
            try {
                Xaction = new Transaction(communication.Stream, ResultsLogLevel.Normal);
                if (GetXactionResult("Read_Prog_Switch") != "Prog On") {
                    SysDialog.Error(this, LabelProgSwitchWarning.Text);
                    return;
                }
                string reply = Xaction.Execute("<Util_PW>" + CurrentUtilityPasswordBox.Text + "</Util_PW>");
                if (UnitCommand.IsErrorRepy(reply)) {
                    SysDialog.Error(this, "The unit refused the utility password: " + reply);
                    return;
                }
                Action<string> send = (command) => {
                    string answer = Xaction.Execute(command);
                    if (UnitCommand.IsErrorRepy(answer) || answer.Length == 0) {
                        errors.Add(command + " -> " + answer);
                    }
                };
                // An empty value would read as the old query form "<T></T>", so it isn't sent.
                foreach (var setting in UnitConfigWriter.GetSettings(UnitInfo).Where(t => !UnitConfigWriter.IdentityTags.Contains(t.Key) && t.Value.Length > 0)) {
                    send(string.Format("<{0}>{1}</{0}>", setting.Key, setting.Value));
                }
                foreach (Meter meter in UnitInfo.CircuitsInfo) {
                    send("<Circuit><Number>" + meter.Number + "</Number></Circuit>");
                    send("<Name>" + meter.Name + "</Name>");
                    send("<Enabled>" + (meter.Enabled ? 1 : 0) + "</Enabled>");
                    for (int number = 1; number <= 3; number++) {
                        Probe probe = meter.Probes.Find(pr => pr.Number == number);
                        send("<P" + number + "_Phase>" + Math.Max(0, PhaseSequence.IndexOf(probe == null ? "A" : probe.Phase)) + "</P" + number + "_Phase>");
                        send("<P" + number + "_Current>" + (probe == null ? 0 : probe.Current) + "</P" + number + "_Current>");
                    }
                }
            } finally {
                communication.Close();
            }
            SaveManufacturingInfo();
            if (errors.Count > 0) {
                SysDialog.Error(this, "The unit at " + ip + " refused:\n" + string.Join("\n", errors));
            } else {
                SysDialog.Info(this, "The configuration was sent to the unit at " + ip + ".");
            }
        }

        private void menuItemPulseTest_Click(object sender, EventArgs e) {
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
            SetTextBoxErrorColors(NewUtilityPasswordBox1.Text == NewUtilityPasswordBox2.Text, NewUtilityPasswordBox2);
        }

        private void NewUtilityPasswordBox2_TextChanged(object sender, EventArgs e) {
            SetTextBoxErrorColors(NewUtilityPasswordBox1.Text == NewUtilityPasswordBox2.Text, NewUtilityPasswordBox2);
        }

        private void nudRealInterval_ValueChanged(object sender, EventArgs e) {
        }

        private void OpenTemplate_Click(object sender, EventArgs e) {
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
        }

        private void RadioButtonBNIncrement_CheckedChanged(object sender, EventArgs e) {
        }

        private void rbRealIntervalDaily_CheckedChanged(object sender, EventArgs e) {
            dtStartTime.Visible = dtEndTime.Visible = lblStartTime.Visible = lblEndTime.Visible = rbRealIntervalDaily.Checked;
            nudRealInterval.Enabled = !rbRealIntervalDaily.Checked;
        }

        private void ResetDemandRdsBtn_Click(object sender, EventArgs e) {
        }

        private void RTUBaseAddress_TextChanged(object sender, EventArgs e) {
            int address = Var.Nval<int>(RTUBaseAddress.Text);
            SetTextBoxErrorColors(address >= 1 && address <= 247, RTUBaseAddress);
        }

        private void SaveAsMenuItem_Click(object sender, EventArgs e) {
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
        }

        private void SlidingWindowDemandRadio_CheckedChanged(object sender, EventArgs e) {
            cbDemandSubInterval.Visible = cbDemandSubInterval.Enabled = SubIntervalLabel.Visible = SlidingWindowDemandRadio.Checked;
        }

        private void TextBoxBNBadgeNumber_TextChanged(object sender, EventArgs e) {
        }

        private void TextBoxBNPrefix_TextChanged(object sender, EventArgs e) {
        }

        private void TextBoxMultiProbeCurrent_TextChanged(object sender, EventArgs e) {
        }

        private void TextBoxNTPHost_TextChanged(object sender, EventArgs e) {
            SetTextBoxErrorColors(Uri.CheckHostName(TextBoxNTPHost.Text) != UriHostNameType.Unknown, TextBoxNTPHost);
        }

        private void txt3350ProbeCurrent_TextChanged(object sender, EventArgs e) {
        }

        private void txt3350ProbeName_TextChanged(object sender, EventArgs e) {
        }

        private void txtBadgeNumber_TextChanged(object sender, EventArgs e) {
        }

        private void txtCircuitName_TextChanged(object sender, EventArgs e) {
        }

        private void txtDeliveredDial_TextChanged(object sender, EventArgs e) {
        }

        private void txtDeliveredVARh_TextChanged(object sender, EventArgs e) {
        }

        private void txtProbeCurrent_TextChanged(object sender, EventArgs e) {
        }

        private void txtReceivedDial_TextChanged(object sender, EventArgs e) {
        }

        private void txtReceivedVARh_TextChanged(object sender, EventArgs e) {
        }

        private void txtScaleFactor_TextChanged(object sender, EventArgs e) {
        }

        private void txtVAh_TextChanged(object sender, EventArgs e) {
        }

        private void UnitInformationTabControl_Selecting(object sender, TabControlCancelEventArgs e) {
        }

        private void UpdateMeterDefaultsBtn_Click(object sender, EventArgs e) {
        }

        #endregion Event Handlers

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
