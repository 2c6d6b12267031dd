/*
 * Tests the main form's meter points, probes and model editors against the UnitStandIn fixture's
 * units, most tests on a new form that shows the tab under test. Editor controls are set through
 * their private fields so that their change handlers run as if the user had typed. Results are
 * read both from the form's UnitInfo and from the unit itself. AskUnit opens its own connection
 * and sends command lines as the program does, so a test can prepare a unit's state before
 * connecting or check what a handler sent.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace Cal6320WinApp.Tests
{
    /// <summary>
    /// The "Meter Points (Circuits)" and "Probes" tabs and the model number combo, against the
    /// unit stand-in.
    /// </summary>
    public class MeterPointsTests : IClassFixture<UnitStandIn>
    {
        static T Get<T>(Cal6320WinApp form, string name)
        {
            return FormAccess.Get<T>(form, name);
        }

        /// <summary>
        /// The main form showing the tab, so that its controls exist and raise their events.
        /// </summary>
        static Cal6320WinApp NewFormOn(string tab)
        {
            var form = UnitConnectionTests.NewMainForm();
            Get<TabControl>(form, "UnitInformationTabControl").SelectedTab = Get<TabPage>(form, tab);
            return form;
        }

        static TreeView Meters(Cal6320WinApp form)
        {
            return Get<TreeView>(form, "MetersTreeView");
        }

        static string[] Texts(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        /// <summary>
        /// Sends command lines to a stand-in unit as the program does, and returns its replies.
        /// </summary>
        static string[] AskUnit(string address, params string[] commands)
        {
            var channel = new Communications(address, 23);
            // Open must succeed, so a failed connection fails the test here rather than at a later
            // command.
            Assert.True(channel.Open());
            try
            {
                // Commands run one after another on the same transaction, so a circuit selected by
                // the first command applies to the query that follows; replies come back in
                // command order.
                var xaction = new Transaction(channel.Stream, ResultsLogLevel.Normal);
                return commands.Select(xaction.Execute).ToArray();
            }
            finally { channel.Close(); }
        }

        [Fact]
        public void EditingAMeterPointShowsInTheTreeAndTheMeter()
        {
            using (var form = NewFormOn("MeterPoints"))
            {
                UnitConnectionTests.Connect(form, "127.0.0.2");
                TreeView meters = Meters(form);
                // Selecting the meter node loads it into the editors; each edit below goes to the
                // Meter in the node's Tag and to the node's text.
                meters.SelectedNode = meters.Nodes[1];
                // The Meter object is kept so the test can check that the edits land on it and not
                // just on the node text.
                Meter meter = (Meter)meters.Nodes[1].Tag;

                Get<TextBox>(form, "txtCircuitName").Text = "Feeder 2";
                Get<CheckBox>(form, "cbMeterEnabled").Checked = false;
                Get<TextBox>(form, "txtDeliveredDial").Text = "12.345";
                Get<TextBox>(form, "txtBadgeNumber").Text = "B-17";
                Get<CheckBox>(form, "cbIntegratorUsed").Checked = true;

                Assert.Equal("MP2 - Feeder 2", meters.Nodes[1].Text);
                Assert.Equal("Feeder 2", meter.Name);
                Assert.False(meter.Enabled);
                // The dial box is in thousands of the stored value, so 12.345 is stored as 12345.
                Assert.Equal(12345, meter.WattHoursDelivered);
                Assert.Equal("B-17", meter.BadgeNumber);
                Assert.True(meter.IntegratorUsed);

                // Selecting a probe node switches the editors to that probe; its text then shows
                // the probe's number, phase and current.
                meters.SelectedNode = meters.Nodes[1].Nodes[0];
                Get<TextBox>(form, "txtProbeCurrent").Text = "150";
                Get<ComboBox>(form, "cbProbePhase").SelectedItem = "B";

                Assert.Equal("Probe 2-1 - B - 150 A", meters.Nodes[1].Nodes[0].Text);
                Assert.Equal(150, meter.Probes[0].Current);
                Assert.Equal("B", meter.Probes[0].Phase);
            }
        }

        [Fact]
        public void NameAndDialOutOfRangeAreRefusedAndTheSwitchOffMakesTheDialsReadOnly()
        {
            using (var form = NewFormOn("MeterPoints"))
            {
                UnitConnectionTests.Connect(form, "127.0.0.2");
                TextBox name = Get<TextBox>(form, "txtCircuitName");
                TextBox dial = Get<TextBox>(form, "txtDeliveredDial");
                Assert.False(dial.ReadOnly);
                Meter meter = (Meter)Meters(form).Nodes[0].Tag;

                // A blank name raises a message box, and the box is put back to the meter's
                // previous name.
                string shown = FormAccess.AnsweringMessageBoxes(() => name.Text = "   ");
                Assert.Contains("The Meter Name must be non-blank.", shown);
                Assert.Equal("Meter 1", name.Text);

                dial.Text = "5";
                Assert.Equal(SystemColors.Window, dial.BackColor);
                // Out-of-range values, -1 and 100000000, turn the box red and leave the last valid
                // value (5, stored as 5000) in the meter.
                dial.Text = "-1";
                Assert.Equal(Color.Red, dial.BackColor);
                dial.Text = "100000000";
                Assert.Equal(Color.Red, dial.BackColor);
                Assert.Equal(5000, meter.WattHoursDelivered);

                // a 6X20 unit's dial is its counter; its programming switch is off
                UnitConnectionTests.Connect(form, "127.0.0.3");
                TreeView meters = Meters(form);
                // On this unit the dial box is read-only, yet setting Text from code still reaches
                // its change handling.
                Assert.True(dial.ReadOnly);
                dial.Text = "7.5";
                // Selecting another meter and then coming back reloads the editors; the typed 7.5
                // is held in the meter's Counter as 7500 and shown again.
                meters.SelectedNode = meters.Nodes[1];
                meters.SelectedNode = meters.Nodes[0];
                Assert.Equal(7500, form.UnitInfo.CircuitsInfo[0].Counter);
                Assert.Equal("7.5", dial.Text);
            }
        }

        [Fact]
        public void AMeterWithTwoProbesGetsItsAltProbeOnTheMissingPhase()
        {
            using (var form = NewFormOn("MeterPoints"))
            {
                UnitConnectionTests.Connect(form, "127.0.0.3");
                TreeView meters = Meters(form);
                // meter 6 is a network meter, probes on A and C; its probe 1 goes to B
                meters.SelectedNode = meters.Nodes[5].Nodes[0];
                // Moving probe 1 to B leaves A without a probe. After GetUnitCircuitsInfo, called
                // through reflection, the meter lists B, C and then an Alt probe on A, while meter
                // 1 keeps its three probes.
                Get<ComboBox>(form, "cbProbePhase").SelectedItem = "B";

                typeof(Cal6320WinApp).GetMethod("GetUnitCircuitsInfo", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);

                Probe[] probes = form.UnitInfo.CircuitsInfo[5].Probes.ToArray();
                Assert.Equal(new[] { "B", "C", "A" }, probes.Select(p => p.Phase));
                Assert.Equal(ProbeType.Alt, probes[2].Type);
                Assert.Equal(3, form.UnitInfo.CircuitsInfo[0].Probes.Count);
            }
        }

        [Fact]
        public void AdjustAndResetAllDialReadingsReachEveryMeterAndTheUnit()
        {
            using (var form = NewFormOn("MeterPoints"))
            {
                UnitConnectionTests.Connect(form, "127.0.0.2");
                bool promptsShown = false;
                // The callback runs on each tick while the adjust dialog is up; setting
                // DialogResult on a modal form closes it and lets the handler go on.
                string shown = FormAccess.AnsweringMessageBoxes(() => FormAccess.Invoke(form, "AdjustDialReadingsBtn_Click"), dialog =>
                {
                    // a 6X12 unit: kWh delivered and received, both inside the prompt panel
                    FlowLayoutPanel prompts = FormAccess.Get<FlowLayoutPanel>(dialog, "LayoutManager");
                    // This is true only if every prompt control ends inside the panel's visible
                    // height, so none is cut off.
                    promptsShown = prompts.Controls.Cast<Control>().All(c => c.Bottom <= prompts.ClientSize.Height);
                    TextBox[] readings = prompts.Controls.OfType<TextBox>().ToArray();
                    // The two readings are delivered and received: 12.345 becomes 12345 and 2
                    // becomes 2000 in every meter.
                    readings[0].Text = "12.345";
                    readings[1].Text = "2";
                    dialog.DialogResult = DialogResult.OK;
                });

                Assert.True(promptsShown);
                Assert.Contains("The unit's dial readings were set.", shown);
                Assert.All(form.UnitInfo.CircuitsInfo, m => Assert.Equal(new[] { 12345, 2000 }, new[] { m.WattHoursDelivered, m.WattHoursReceived }));
                Assert.Equal("12.345", Get<TextBox>(form, "txtDeliveredDial").Text);
                // Circuit 7's counter is asked from the unit, to show that the readings reached
                // the unit and not just the form.
                Assert.Equal("Counter,0,1,12345", AskUnit("127.0.0.2", "<Circuit><Number>7</Number></Circuit>", "<Counter>?</Counter>")[1]);

                FormAccess.AnsweringMessageBoxes(() => FormAccess.Invoke(form, "ButtonResetDialReadings_Click"));
                Assert.All(form.UnitInfo.CircuitsInfo, m => Assert.Equal(0, m.WattHoursDelivered));
                Assert.Equal("Counter,0,1,0", AskUnit("127.0.0.2", "<Circuit><Number>7</Number></Circuit>", "<Counter>?</Counter>")[1]);

                // a unit whose programming switch is off refuses them
                UnitConnectionTests.Connect(form, "127.0.0.3");
                shown = FormAccess.AnsweringMessageBoxes(() => FormAccess.Invoke(form, "ButtonResetDialReadings_Click"));
                Assert.Contains("The unit refused the command: Counter,1,Prog Switch Off,Error", shown);
            }
        }

        [Fact]
        public void SendCarriesAnEditedDialReadingToItsCircuitAndLeavesAnUntouchedOne()
        {
            using (var form = NewFormOn("MeterPoints"))
            {
                UnitConnectionTests.Connect(form, "127.0.0.2");
                TreeView meters = Meters(form);
                // Reads a meter's counter from the unit, using the circuit number in its Meter tag
                // and taking the reply to the second command.
                Func<int, string> counter = (n) => AskUnit("127.0.0.2", "<Circuit><Number>" + ((Meter)meters.Nodes[n].Tag).Number + "</Number></Circuit>", "<Counter>?</Counter>")[1];
                // This value is captured before any edit, so the comparison after the send shows
                // that this circuit was not written.
                string untouched = counter(2);
                meters.SelectedNode = meters.Nodes[0];
                Get<TextBox>(form, "txtDeliveredDial").Text = "1234.5";
                Get<ComboBox>(form, "cbDemandInterval").SelectedIndex = 0;
                Get<TextBox>(form, "CurrentUtilityPasswordBox").Text = "password";

                string shown = FormAccess.AnsweringMessageBoxes(() => FormAccess.Invoke(form, "SendMenuItem_Click"));

                Assert.Contains("The configuration was sent to the unit at 127.0.0.2.", shown);
                // The 1234.5 typed in the dial box reaches the unit's counter as 1234500, the same
                // ×1000 scale as the meter's stored value.
                Assert.Equal("Counter,0,1,1234500", counter(0));
                Assert.Equal(untouched, counter(2));
            }
        }

        [Fact]
        public void SendPCTimeSetsTheUnitsClockAndNeedsAUnit()
        {
            using (var form = NewFormOn("MeterPoints"))
            {
                // Before any unit is connected, the handler only reports that no unit is
                // connected.
                Assert.Contains("No unit is connected.", FormAccess.AnsweringMessageBoxes(() => FormAccess.Invoke(form, "ButtonSendPCTime_Click")));

                // The unit's clock is first set far in the past, so a clock near now can only come
                // from the send.
                AskUnit("127.0.0.3", "<Time>2001/01/01 00:00:00</Time>");
                UnitConnectionTests.Connect(form, "127.0.0.3");
                string shown = FormAccess.AnsweringMessageBoxes(() => FormAccess.Invoke(form, "ButtonSendPCTime_Click"));

                Assert.Contains("The PC time was sent to the unit.", shown);
                // The fourth comma-separated field of the time reply holds the clock; the range
                // allows the clock to be 5 seconds ahead of the PC or 60 seconds behind it.
                DateTime clock = DateTime.ParseExact(AskUnit("127.0.0.3", "<Time>?</Time>")[0].Split(',')[3], "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
                Assert.InRange((DateTime.Now - clock).TotalSeconds, -5, 60);
            }
        }

        [Fact]
        public void ResetDemandReadingsZeroesTheUnitsDemand()
        {
            using (var form = NewFormOn("MeterPoints"))
            {
                // A non-zero demand is set on circuit 3 first, so the reset is seen to change it.
                AskUnit("127.0.0.2", "<Circuit><Number>3</Number></Circuit>", "<Demand>42.5</Demand>");
                UnitConnectionTests.Connect(form, "127.0.0.2");
                string shown = FormAccess.AnsweringMessageBoxes(() => FormAccess.Invoke(form, "ResetDemandRdsBtn_Click"));

                Assert.Contains("The unit's demand readings were reset.", shown);
                Assert.Equal("Demand,0,1,0", AskUnit("127.0.0.2", "<Circuit><Number>3</Number></Circuit>", "<Demand>?</Demand>")[1]);
            }
        }

        [Fact]
        public void IntegratorsAllOnAllOffAndPerMeterGoWithTheConfiguration()
        {
            using (var form = NewFormOn("MeterPoints"))
            {
                // a PH6320 configuration of two meters
                FormAccess.Call(form, "OpenConfiguration", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../PH6320-config.xml"), false);
                TreeView meters = Meters(form);
                CheckBox integrator = Get<CheckBox>(form, "cbIntegratorUsed");
                // IntegratorOn sets every meter and also updates the check box for the selected
                // meter.
                FormAccess.Invoke(form, "IntegratorOnBtn_Click");
                Assert.All(form.UnitInfo.CircuitsInfo, m => Assert.True(m.IntegratorUsed));
                Assert.True(integrator.Checked);

                meters.SelectedNode = meters.Nodes[1];
                // Unchecking the box while meter 2 is selected changes only that meter.
                integrator.Checked = false;
                Assert.Equal(new[] { true, false }, form.UnitInfo.CircuitsInfo.Select(m => m.IntegratorUsed));

                // saved as the Integrator bitmask, and opened from it
                string file = Path.GetTempFileName();
                FormAccess.AnsweringMessageBoxes(() => FormAccess.Call(form, "SaveConfiguration", file, false));
                // Meter 1 on and meter 2 off give bit 0 set and bit 1 clear, so the saved
                // Integrator value is 1.
                Assert.Equal("1", new XmlDocument { InnerXml = File.ReadAllText(file) }.SelectSingleNode("//Integrator").InnerText);
                FormAccess.Invoke(form, "IntegratorOffBtn_Click");
                Assert.All(form.UnitInfo.CircuitsInfo, m => Assert.False(m.IntegratorUsed));
                // Reopening the file after switching all integrators off restores true and false
                // from the bitmask.
                FormAccess.Call(form, "OpenConfiguration", file, false);
                Assert.Equal(new[] { true, false }, form.UnitInfo.CircuitsInfo.Select(m => m.IntegratorUsed));
                File.Delete(file);
            }
        }

        [Fact]
        public void ProbeCurrentChangesInTheSelectedMeterOrInAll()
        {
            using (var form = NewFormOn("MeterPoints"))
            {
                TreeView meters = Meters(form);
                TextBox current = Get<TextBox>(form, "TextBoxMultiProbeCurrent");
                // A current that does not parse turns the box red and disables the change-all
                // button.
                current.Text = "15x";
                Assert.Equal(Color.Red, current.BackColor);
                Assert.False(Get<Button>(form, "ButtonChangeAllProbes").Enabled);

                current.Text = "150";
                // A probe node of meter 2 is selected. The selected-meter change then applies to
                // all three of that meter's probes, not only the selected one, and leaves meter 1
                // alone.
                meters.SelectedNode = meters.Nodes[1].Nodes[2];
                FormAccess.Invoke(form, "ButtonChangeProbesCurrent_Click");
                Assert.Equal(new[] { "Probe 2-1 - A - 150 A", "Probe 2-2 - B - 150 A", "Probe 2-3 - C - 150 A" }, Texts(meters.Nodes[1].Nodes));
                Assert.Equal("150", Get<TextBox>(form, "txtProbeCurrent").Text);
                Assert.NotEqual(150, ((Meter)meters.Nodes[0].Tag).Probes[0].Current);

                FormAccess.Invoke(form, "ButtonChangeAllProbes_Click");
                Assert.All(form.UnitInfo.CircuitsInfo.SelectMany(m => m.Probes), p => Assert.Equal(150, p.Current));
            }
        }

        [Fact]
        public void BadgeNumbersAreAssignedAsTheExamplesShow()
        {
            using (var form = NewFormOn("MeterPoints"))
            {
                Get<TextBox>(form, "TextBoxBNPrefix").Text = "BN";
                Get<TextBox>(form, "TextBoxBNBadgeNumber").Text = "7";
                Get<TextBox>(form, "BadgeNumPadding").Text = "3";
                // Prefix BN with number 7, padded to 3 digits, gives BN007 as the first example.
                Assert.Equal("BN007", Get<Label>(form, "LabelBNExample1").Text);
                Assert.Equal("BN014", Get<Label>(form, "LabelBNExample2").Text);

                FormAccess.Invoke(form, "ButtonBNAssignNumbers_Click");
                // Assigning counts up from 7, meter by meter: BN007, BN008, BN009.
                Assert.Equal(new[] { "BN007", "BN008", "BN009" }, form.UnitInfo.CircuitsInfo.Take(3).Select(m => m.BadgeNumber));
                Assert.Equal("BN007", Get<TextBox>(form, "txtBadgeNumber").Text);

                // With radioButton1 checked, the second example repeats the first number, and
                // every meter then gets BN007.
                Get<RadioButton>(form, "radioButton1").Checked = true;
                Assert.Equal("BN007", Get<Label>(form, "LabelBNExample2").Text);
                FormAccess.Invoke(form, "ButtonBNAssignNumbers_Click");
                Assert.All(form.UnitInfo.CircuitsInfo, m => Assert.Equal("BN007", m.BadgeNumber));
            }
        }

        [Fact]
        public void BadgeNumbersTooLongOrNotSupportedAreRefused()
        {
            using (var form = NewFormOn("MeterPoints"))
            {
                Get<TextBox>(form, "TextBoxBNPrefix").Text = "ABCDEFGHIJK";
                Get<TextBox>(form, "TextBoxBNBadgeNumber").Text = "123";
                string shown = FormAccess.AnsweringMessageBoxes(() => FormAccess.Invoke(form, "ButtonBNAssignNumbers_Click"));
                // The 11-character prefix plus 3 digits makes 14 characters, over the limit of 13,
                // so every meter keeps NONE.
                Assert.Contains("A badge number can have at most 13 characters.", shown);
                Assert.All(form.UnitInfo.CircuitsInfo, m => Assert.Equal("NONE", m.BadgeNumber));

                // firmware build 0990 of a 6X12 unit knows no badge numbers
                UnitConnectionTests.Connect(form, "127.0.0.5");
                Get<TextBox>(form, "TextBoxBNPrefix").Text = "BN";
                shown = FormAccess.AnsweringMessageBoxes(() => FormAccess.Invoke(form, "ButtonBNAssignNumbers_Click"));
                Assert.Contains("This unit's firmware does not support badge numbers.", shown);
                Assert.All(form.UnitInfo.CircuitsInfo, m => Assert.Equal("NONE", m.BadgeNumber));
            }
        }

        [Fact]
        public void TheProbesTabShowsAndEditsA3350sProbesAndPulseInput()
        {
            using (var form = NewFormOn("Probes"))
            {
                // List is given a selector that returns the index of this unit's row. The unit
                // shows 50 probes plus one pulse input, so the tree has 51 nodes.
                UnitConnectionTests.List(form, (rows, progress) => Array.FindIndex(rows, r => (string)r["IP Address"] == "127.0.0.6"), false);
                TreeView probes = Get<TreeView>(form, "ProbesTreeView");
                Assert.Equal(51, probes.Nodes.Count);
                Assert.Equal("Pulse Input 1", probes.Nodes[50].Text);

                probes.SelectedNode = probes.Nodes[3];
                Get<TextBox>(form, "txt3350ProbeName").Text = "Feeder 4";
                Get<TextBox>(form, "txt3350ProbeCurrent").Text = "75";
                Get<ComboBox>(form, "cb3350ProbePhase").SelectedItem = "B";
                // Each edit updates the probe node's text and the matching entry of ProbesInfo.
                Assert.Equal("Probe 4 - B - 75 A - Feeder 4", probes.Nodes[3].Text);
                Probe probe = form.UnitInfo.ProbesInfo[3];
                Assert.Equal(new object[] { "Feeder 4", 75, "B" }, new object[] { probe.Name, probe.Current, probe.Phase });

                probes.SelectedNode = probes.Nodes[50];
                Get<ComboBox>(form, "cbMsrmtType").SelectedItem = "Volume (Cubic Meters)";
                TextBox scale = Get<TextBox>(form, "txtScaleFactor");
                scale.Text = "0.5";
                // "x" does not parse: the box turns red and ScaleFactor keeps 0.5.
                scale.Text = "x";
                Probe pulse = form.UnitInfo.PulseProbesInfo[0];
                // Choosing the volume type sets both the pulse probe's engineering unit id and its
                // Gas measurement type.
                Assert.Equal(81, pulse.EngUnitId);
                Assert.Equal(Entity.MsrmtType.Gas, pulse.MsrmtTypeId);
                Assert.Equal(0.5f, pulse.ScaleFactor);
                Assert.Equal(Color.Red, scale.BackColor);
            }
        }

        [Fact]
        public void TheModelNumberRebuildsTheMeterPoints()
        {
            using (var form = NewFormOn("MeterPoints"))
            {
                UnitConnectionTests.Connect(form, "127.0.0.3");
                ComboBox model = Get<ComboBox>(form, "cbModelNumber");
                TreeView meters = Meters(form);

                // Items carry text after the model number, so the index is found by prefix;
                // selecting it sets ModelNumber, and the tree then follows the chosen model.
                model.SelectedIndex = model.Items.Cast<string>().ToList().FindIndex(item => item.StartsWith("PH6320-3P-02"));
                Assert.Equal("PH6320-3P-02", form.UnitInfo.ConfigurationInfo.ModelNumber);
                Assert.Equal(20, meters.Nodes.Count);
                Assert.Equal(3, meters.Nodes[1].Nodes.Count);
                // For this model, meter 3 has probes only on A and C, numbered 3-1 and 3-3.
                Assert.Equal(new[] { "Probe 3-1 - A - 200 A", "Probe 3-3 - C - 200 A" }, Texts(meters.Nodes[2].Nodes));

                model.SelectedIndex = model.Items.Cast<string>().ToList().FindIndex(item => item.StartsWith("PH6320-1P-20"));
                Assert.Equal(new[] { "Probe 20-1 - A - 200 A", "Probe 20-3 - B - 200 A" }, Texts(meters.Nodes[19].Nodes));
            }
        }

        [Fact]
        public void EveryModelAndConfigurationIsKnownByItsNumbersAndAConfigurationChosenByNameKeepsItsStartTag()
        {
            FenreriaUnitSpec spec = FenreriaUnitManager.getUnitSpecBasedOnModelNumber("PH6320-3P-01");
            Assert.NotNull(spec);
            // The spec for PH6320-3P-01 names its current meter configuration by the part after
            // the model prefix.
            Assert.Equal("3P-01", spec.getCurrentMeterConfig().getName());

            spec = FenreriaUnitManager.getUnitSpecBasedOnModelNumber("6312-230V-1P-12");
            // Choosing a configuration by name must leave the last matched start tag equal to that
            // configuration's own tag.
            spec.SetConfigurationWithString("3P-08");
            Assert.Equal(spec.getCurrentMeterConfig().getXmlStartTag(), spec.getLastMatchedXMLStartTag());

            Assert.Equal(20, SFGSpec.GetNumberOfMetersForSfg(SFGEnum.PH6420));
            Assert.Equal(1, SFGSpec.GetNumMeterProbes(SFGEnum.PH6220, "1P-20"));
            Assert.Equal(Model.UnitType.Unit_4312, SFGSpec.GetUnitType("4312-120V-3P-04"));
            Assert.Equal(Model.UnitType.Unit_4118, SFGSpec.GetUnitType("4118-120V-1P-18"));
        }
    }
}
