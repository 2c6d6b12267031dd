/*
 * Runs unit discovery and connection through the main form's Unit menu handlers and checks what
 * they load into the form, with the UnitStandIn fixture shared by the tests of
 * UnitConnectionTests. The List and Connect helpers call the private menu handlers and answer the
 * dialogs they open through FormAccess.AnsweringMessageBoxes; each returns the collected
 * message-box text. Other tests call Unit.GetUnitsIpAddressesList, Pinger and UDPDiscoverer
 * directly. NoUnitTests reuses the helpers without that fixture and expects no unit to be found.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Cal6320WinApp.Tests
{
    /// <summary>
    /// Unit > List... and Unit > Connect... against the unit stand-in.
    /// </summary>
    public class UnitConnectionTests : IClassFixture<UnitStandIn>
    {
        /// <summary>
        /// Shows the main form with a factory login so its controls are loaded; the caller disposes
        /// it.
        /// </summary>
        internal static Cal6320WinApp NewMainForm()
        {
            var form = new Cal6320WinApp(new UserLogin("Factory", "Factory", UserLoginType.Factory), new ProgramRules());
            form.Show();
            return form;
        }

        /// <summary>
        /// Runs Unit > List...; once discovery is complete, `pick` gets the listed rows (in the
        /// grid's order, sorted by `sort` as a click on a column header does) and gives the row to
        /// take (-1: Cancel), with "Load Unit Configuration" set to loadConfig. Returns the message
        /// boxes' texts.
        /// </summary>
        internal static string List(Cal6320WinApp form, Func<DataRow[], string, int> pick, bool loadConfig = true, string sort = null)
        {
            return FormAccess.AnsweringMessageBoxes(() => FormAccess.Invoke(form, "ListMenuItem_Click"), dialog =>
            {
                string progress = FormAccess.Get<RichTextBox>(dialog, "TextBoxProgress").Text;
                // The callback is called again for the open dialog; returning early leaves it
                // waiting until the progress text reports that discovery is complete.
                if (!progress.Contains("Discovery complete."))
                    return;
                DataView view = (DataView)FormAccess.Get<DataGrid>(dialog, "UnitsDataGrid").DataSource;
                // Sorting the view first makes both rows and the index that pick returns follow
                // the order the grid shows.
                if (sort != null)
                    view.Sort = sort;
                DataRow[] rows = view.Cast<DataRowView>().Select(r => r.Row).ToArray();
                int row = pick(rows, progress);
                if (row < 0)
                {
                    FormAccess.Invoke(dialog, "btnCancel_Click");
                    return;
                }
                // CurrentRowIndex counts in the grid's view order, which is why rows were read
                // from the view and not from its table.
                FormAccess.Get<DataGrid>(dialog, "UnitsDataGrid").CurrentRowIndex = row;
                FormAccess.Get<CheckBox>(dialog, "CheckBoxLoadConfig").Checked = loadConfig;
                FormAccess.Invoke(dialog, "btnOk_Click");
            });
        }

        internal static string Connect(Cal6320WinApp form, string address)
        {
            // clicked limits the OK press to the first UnitConnectForm; later callbacks, for that
            // form or for any other dialog, do nothing.
            bool clicked = false;
            return FormAccess.AnsweringMessageBoxes(() => FormAccess.Invoke(form, "MenuItemConnect_Click"), dialog =>
            {
                if (clicked || !(dialog is UnitConnectForm))
                    return;
                clicked = true;
                FormAccess.Get<TextBox>(dialog, "TextBoxIPAddress").Text = address;
                FormAccess.Invoke(dialog, "ButtonOK_Click");
            });
        }

        /// <summary>
        /// Renders every field of a row as text so the row can be compared to a string array; a
        /// bool prints as True or False.
        /// </summary>
        static string[] Row(DataRow row)
        {
            return row.ItemArray.Select(v => v.ToString()).ToArray();
        }

        [Fact]
        public void ListFindsTheUnitsAndTakingOneReadsItsCircuits()
        {
            using (var form = NewMainForm())
            {
                DataRow[] listed = null;
                string progress = null;
                int picks = 0;
                string shown = List(form, (rows, text) =>
                {
                    listed = rows;
                    progress = text;
                    // first OK on a unit without a model: refused, the dialog stays open
                    string ip = picks++ == 0 ? "127.0.0.8" : "127.0.0.3";
                    return Array.FindIndex(rows, r => (string)r["IP Address"] == ip);
                }, true, "IP Address DESC");

                Assert.Equal("", shown);
                DataRow[] byIp = listed.OrderBy(r => (string)r["IP Address"]).ToArray();
                Assert.Equal(new[] { "6412-120V", "3P-08", "127.0.0.2", "00:21:B6:00:00:01", "1.47", "True", "0206240001", "1034" }, Row(byIp[0]));
                Assert.Equal(new[] { "PH6320", "3P-10", "127.0.0.3", "00:21:B6:00:00:02", "1.47", "False", "0206240002", "1041" }, Row(byIp[1]));
                // a discovery text no spec knows
                Assert.Equal("UNKNOWN", byIp[2]["Model"]);
                Assert.Contains("127.0.0.4 misconfigured as model: Powerhawk PH9999 downloader", progress);
                // a model number no configuration matches loses only its "PHAWK-" prefix
                Assert.Equal("3350-P9-99", listed.Single(r => (string)r["IP Address"] == "127.0.0.7")["Meters"]);
                Assert.Equal(2, picks);

                Unit unit = form.UnitInfo;
                Assert.Equal("127.0.0.3", unit.ConfigurationInfo.IPAddress);
                Assert.Equal("0206240002", unit.ConfigurationInfo.SerialNumber);
                Assert.False(unit.ConfigurationInfo.ProgSwitchStatus);
                Assert.Equal("127.0.0.3", FormAccess.Get<TextBox>(form, "txtUnitIPAddress").Text);
                Assert.StartsWith("PH6320-3P-10", FormAccess.Get<ComboBox>(form, "cbModelNumber").Text);

                // 3P-10: meters 1-5 and 11-15 three-phase, the others network meters (probes 1 and 3)
                TreeView meters = FormAccess.Get<TreeView>(form, "MetersTreeView");
                // Meter 6 (node 5) has probes on phases A and C only, meter 11 (node 10) has
                // three, and circuit 20 is disabled.
                Assert.Equal(20, meters.Nodes.Count);
                Assert.Equal(new[] { "Probe 1-1 - A - 200 A", "Probe 1-2 - B - 200 A", "Probe 1-3 - C - 200 A" },
                    meters.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(new[] { "Probe 6-1 - A - 100 A", "Probe 6-3 - C - 100 A" },
                    meters.Nodes[5].Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(3, meters.Nodes[10].Nodes.Count);
                Assert.False(unit.CircuitsInfo[19].Enabled);
            }
        }

        [Fact]
        public void ConnectReachesOneUnitByAddress()
        {
            using (var form = NewMainForm())
            {
                string shown = Connect(form, "127.0.0.2");

                Assert.Equal("", shown);
                Unit unit = form.UnitInfo;
                Assert.Equal("127.0.0.2", unit.ConfigurationInfo.IPAddress);
                // The MAC address is stored without its colons.
                Assert.Equal("0021B6000001", unit.ConfigurationInfo.MacAddress);
                Assert.Equal(1034, unit.ConfigurationInfo.BuildNumber);
                Assert.Equal("6412-120V-3P-08", unit.ConfigurationInfo.ModelNumber);
                Assert.Equal(8, FormAccess.Get<TreeView>(form, "MetersTreeView").Nodes.Count);
            }
        }

        [Fact]
        public void ConnectReportsAnErrorReplyAndAnAddressWithNoUnit()
        {
            using (var form = NewMainForm())
            {
                // this unit's firmware answers the SFG queries with "Unknown Tag"
                string shown = Connect(form, "127.0.0.5");
                Assert.Contains("The unit at 127.0.0.5 answered a query with an error.", shown);
                // The model number is still taken into UnitInfo after the error reply.
                Assert.Equal("6312-230V-1P-12", form.UnitInfo.ConfigurationInfo.ModelNumber);

                shown = Connect(form, "127.0.0.9");
                Assert.Contains("Could not connect to the unit at 127.0.0.9.", shown);
                // A failed connection leaves UnitInfo on the previous unit, 127.0.0.5.
                Assert.Equal("127.0.0.5", form.UnitInfo.ConfigurationInfo.IPAddress);
            }
        }

        [Fact]
        public void TheUnitsListTakesEachUnitsOwnArpEntry()
        {
            // the ARP table lists 127.0.0.40 (a 9320) before 127.0.0.4
            Assert.Equal(new[] { "127.0.0.4 00:21:B6:00:00:04" }, Unit.GetUnitsIpAddressesList("PH9999").Cast<string>());
        }

        [Fact]
        public void APingerOnItsOwnSaysOkayOnlyForAUnitThatAnswers()
        {
            var okay = new List<string>();
            // Each pinger is started, then cancelled and waited on before the next address, so
            // okay holds every report before the assert.
            foreach (string address in new[] { "127.0.0.2", "127.0.0.9" })
            {
                var pinger = new Pinger((ISynchronizeInvoke)null, new DiscoveredUnitInfo("6412", address, null));
                pinger.PingOkayEventHandler += unit => okay.Add(unit.ipAddress);
                pinger.Start();
                pinger.CancelAndWait();
            }
            Assert.Equal(new[] { "127.0.0.2" }, okay);
        }
    }

    /// <summary>
    /// These tests do not take the UnitStandIn fixture, and they expect discovery to find no unit.
    /// </summary>
    public class NoUnitTests
    {
        [Fact]
        public void ListWithNoUnitAnsweringTakesNone()
        {
            using (var form = UnitConnectionTests.NewMainForm())
            {
                // before is compared by reference, so taking no unit must leave the very same Unit
                // object in UnitInfo.
                Unit before = form.UnitInfo;
                int count = -1;
                UnitConnectionTests.List(form, (rows, progress) => { count = rows.Length; return 0; });

                Assert.Equal(0, count);
                Assert.Same(before, form.UnitInfo);
            }
        }

        [Fact]
        public void A9320DiscoveryWithNoneAnsweringCompletes()
        {
            var discoverer = new UDPDiscoverer(null, false);
            var done = new ManualResetEvent(false);
            SortedList found = null;
            // The completion handler stores the found units and releases the wait.
            discoverer.DiscoveryCompleteEventHandler += units => { found = units; done.Set(); };
            discoverer.Start();

            // The test waits at most 10000 ms for completion; an empty SortedList means no unit
            // replied.
            Assert.True(done.WaitOne(10000));
            Assert.Empty(found);
        }
    }
}
