/*
 * Exercises the pulse-test window of a connected 6X12 unit end to end, along with several of its
 * parts on their own: the 9320 pulse counter, the meter display, the stored run rows and the GPIB
 * reference source. The PulseStandIns fixture points the UnitStandIn base at pulse-units.xml and
 * deletes the saved window settings once per class, so settings one test saves can be seen by
 * later ones. Most tests go through PulseTest, which opens the window from the main menu, runs a
 * callback inside it on the UI thread, and returns the message box texts and the last results
 * dialog's DataSet. Assertions then read the results text box, the database, an exported CSV or
 * the commands recorded in Device.Written.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.NI4882;
using UnitDiscovery;
using Xunit;

namespace Cal6320WinApp.Tests
{
    /// <summary>
    /// The unit stand-in with the pulse tests' 9320s; the pulse-test window's settings start anew.
    /// </summary>
    public class PulseStandIns : UnitStandIn
    {
        /// <summary>
        /// Two levels above the test binaries' folder, where pulse-units.xml is looked for.
        /// </summary>
        static readonly string Here = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../.."));

        /// <summary>
        /// The argument is the quoted XML path with a leading space, handed on to UnitStandIn.
        /// </summary>
        public PulseStandIns() : base(" \"" + Here + "/pulse-units.xml\"")
        {
            // Removing the settings file once per fixture means the first test in the class starts
            // from default window settings.
            File.Delete(AppSettingData.FileName);
        }
    }

    /// <summary>
    /// Unit > Pulse Test... against the unit stand-in's 6X12 unit and 9320s, the GPIB stand-in and
    /// the database.
    /// </summary>
    public class PulseTestTests : IClassFixture<PulseStandIns>
    {
        /// <summary>
        /// Opens the pulse-test window for the unit at 127.0.0.2 from the main window's menu, hands
        /// it to `use` once open, and returns the message boxes' texts and the last results dialog's data.
        /// </summary>
        static string PulseTest(Action<PTPulseTest6X12Form> use, out DataSet results)
        {
            // Stays null unless a results dialog opened, so callers can assert that nothing was
            // shown.
            DataSet shown = null;
            string boxes;
            using (var main = UnitConnectionTests.NewMainForm())
            {
                // The connection must succeed with no message box before the menu item is used.
                Assert.Equal("", UnitConnectionTests.Connect(main, "127.0.0.2"));
                bool used = false;
                Exception failure = null;
                // The second callback runs for each dialog being answered. It either closes a
                // modal dialog the window opened, keeping the results grid's DataSet, or hands the
                // pulse-test window to `use` once.
                boxes = FormAccess.AnsweringMessageBoxes(() => FormAccess.Invoke(main, "menuItemPulseTest_Click"), dialog =>
                {
                    // a dialog the window opened: the results dialog
                    Form opened = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !(f is PTPulseTest6X12Form));
                    // Other modal, visible forms are checked first, so a results dialog is closed
                    // rather than the pulse-test window beneath it.
                    if (opened != null)
                    {
                        if (opened is ResultsDlgBox)
                            shown = (DataSet)FormAccess.Get<DataGrid>(opened, "ResultsDataGrid").DataSource;
                        opened.Close();
                    }
                    else if (dialog is PTPulseTest6X12Form && !used)
                    {
                        // The flag keeps `use` from running again when the callback sees the same
                        // window later.
                        used = true;
                        // after this tick, so that the timer answers the dialogs the window opens
                        dialog.BeginInvoke(new Action(() =>
                        {
                            // An exception from `use` is held and rethrown after the window
                            // closes, so a failed assertion does not leave the modal window open.
                            try { use((PTPulseTest6X12Form)dialog); }
                            catch (Exception e) { failure = e; }
                            dialog.Close();
                        }));
                    }
                });
                // Wrapped so the failure points at the callback, with the original kept as the
                // inner exception.
                if (failure != null)
                    throw new Exception("in the pulse-test window", failure);
            }
            results = shown;
            return boxes;
        }

        /// <summary>Sets the window to count with the 9320 at `address` against an external reference.</summary>
        static void External(PTPulseTest6X12Form form, string address)
        {
            // External reference, active energy, a one-second 9320 timeout and a reference meter
            // constant of 1; other tests change single controls after this.
            FormAccess.Get<ComboBox>(form, "ComboBox9320IP").Text = address;
            FormAccess.Get<RadioButton>(form, "RadioButtonExternal").Checked = true;
            FormAccess.Get<RadioButton>(form, "RadioButtonActive").Checked = true;
            FormAccess.Get<TextBox>(form, "TextBox9320Timeout").Text = "1";
            FormAccess.Get<TextBox>(form, "TextBoxRefMeterConstant").Text = "1";
        }

        static string Shown(PTPulseTest6X12Form form)
        {
            return FormAccess.Get<RichTextBox>(form, "RichTextBoxTestResults").Text;
        }

        static DataRow LastRun(DataSet results)
        {
            // Rows are ordered by LastUpdated so the newest run is picked even when earlier tests
            // stored runs for the same unit.
            return results.Tables["PulseTestParameters"].Rows.Cast<DataRow>().OrderBy(r => (DateTime)r["LastUpdated"]).Last();
        }

        [Fact]
        public void APulseTestAtPowerFactor1CountsEachMeterStoresAndExportsTheRunAndKeepsTheSettings()
        {
            string shown = null, csv = Path.GetTempFileName();
            string[] listed = null;
            DataSet results;
            string boxes = PulseTest(form =>
            {
                // Captured before External changes the selection, to see every 9320 the window
                // listed.
                listed = FormAccess.Get<ComboBox>(form, "ComboBox9320IP").Items.Cast<string>().ToArray();
                External(form, "127.0.0.40");
                FormAccess.Invoke(form, "ButtonPF10_Click");
                shown = Shown(form);
                FormAccess.Get<PTPulseTestManager>(form, "testManager").ExportToCSV(csv);
            }, out results);

            Assert.Equal("", boxes);
            // Sorted so the check does not depend on the order the addresses were listed in.
            Assert.Equal(new[] { "127.0.0.40", "127.0.0.41", "127.0.0.42" }, listed.OrderBy(a => a));
            // the stand-in 9320's errors for inputs 1-5, then its last one
            Assert.Contains("Meter  2 Meter 2      count      100  error   -0.040%  limit +/-0.5%  PASS", shown);
            Assert.Contains("Unit PASSED", shown);
            DataRow run = LastRun(results);
            Assert.Equal("0206240001", run["UnitSerialNumber"]);
            Assert.Equal(1, Convert.ToInt32(run["Passed"]));
            // Eight child rows under the PulseTestResults relation belong to this run.
            Assert.Equal(8, run.GetChildRows("PulseTestResults").Length);
            string[] rows = File.ReadAllLines(csv);
            // Nine lines: a header and the run's eight result rows.
            Assert.Equal(9, rows.Length);
            // The row for meter 2 at power factor 1.0 with active energy: count 100, error -0.04
            // and limit 0.5.
            Assert.Equal(",1.0,Active,2,Meter 2,100,-0.04,0.5,PASS", rows[2]);

            // reopened, the window keeps its settings
            PulseTest(form =>
            {
                Assert.True(FormAccess.Get<RadioButton>(form, "RadioButtonExternal").Checked);
                Assert.Equal("127.0.0.40", FormAccess.Get<ComboBox>(form, "ComboBox9320IP").Text);
                Assert.Equal("1", FormAccess.Get<TextBox>(form, "TextBox9320Timeout").Text);
            }, out results);
        }

        [Fact]
        public void RunCheckedTestsEachCheckedPowerFactorAsOneRun()
        {
            string shown = null;
            DataSet results;
            PulseTest(form =>
            {
                External(form, "127.0.0.40");
                // With one box unchecked, Run Checked covers four power factors, each printed
                // under its own "PF " heading.
                FormAccess.Get<CheckBox>(form, "CheckBoxPF0866Leading").Checked = false;
                FormAccess.Invoke(form, "ButtonPFALL_Click");
                shown = Shown(form);
            }, out results);

            Assert.Equal(new[] { "PF 1.0,", "PF 0.5 Lead,", "PF 0.5 Lag,", "PF 0 Reactive," },
                         shown.Split('\n').Where(l => l.StartsWith("PF ")).Select(l => l.Substring(0, l.IndexOf(',') + 1)));
            // 32 rows are 4 power factors times 8 meters, stored as a single run rather than four.
            Assert.Equal(32, LastRun(results).GetChildRows("PulseTestResults").Length);
        }

        [Fact]
        public void RunCheckedWithNoPowerFactorCheckedStopsAndStoresNothing()
        {
            const string sql = "SELECT * FROM PulseTestParameters WHERE UnitSerialNumber = ?";
            // Row count before the attempt, compared afterwards to show nothing was inserted.
            int before = ManufacturingDatabase.Select(sql, "0206240001").Rows.Count;
            DataSet results;
            string boxes = PulseTest(form =>
            {
                External(form, "127.0.0.40");
                // Clearing every power-factor box leaves Run Checked nothing to run.
                foreach (CheckBox box in FormAccess.Get<CheckBox[]>(form, "pfCheckBoxes"))
                    box.Checked = false;
                FormAccess.Invoke(form, "ButtonPFALL_Click");
            }, out results);

            Assert.Contains("Check at least one power factor.", boxes);
            // No results dialog opened.
            Assert.Null(results);
            Assert.Equal(before, ManufacturingDatabase.Select(sql, "0206240001").Rows.Count);
        }

        [Fact]
        public void AMeterOutsideThePowerFactorsLimitFailsTheRun()
        {
            string shown = null;
            DataSet results;
            PulseTest(form =>
            {
                // At PF 0.5 lagging the limit is 0.6%, so meter 2's 1.6% error fails while meter
                // 3's 0.1% passes, and one failing meter fails the unit.
                External(form, "127.0.0.41");
                FormAccess.Invoke(form, "ButtonPF05Lagging_Click");
                shown = Shown(form);
            }, out results);

            Assert.Contains("Meter  2 Meter 2      count      102  error    1.600%  limit +/-0.6%  FAIL", shown);
            Assert.Contains("Meter  3 Meter 3      count      100  error    0.100%  limit +/-0.6%  PASS", shown);
            Assert.Contains("Unit FAILED", shown);
            Assert.Equal(0, Convert.ToInt32(LastRun(results)["Passed"]));
        }

        [Fact]
        public void AMeterThe9320GetsNoPulsesFromFailsAfterItsTimeout()
        {
            string shown = null;
            DataSet results;
            PulseTest(form =>
            {
                // This 9320 gives meter 1 no pulses; after the one-second timeout set by External
                // it reports count 0 and a -1.000% error.
                External(form, "127.0.0.42");
                FormAccess.Invoke(form, "ButtonPF10_Click");
                shown = Shown(form);
            }, out results);

            Assert.Contains("Meter  1 Meter 1      count        0  error   -1.000%", shown);
            Assert.Contains("Unit FAILED", shown);
        }

        [Fact]
        public void WithNo9320OnTheNetworkTheWindowSaysSo()
        {
            // Clearing the saved address and narrowing discovery to the 6X12 unit's own address
            // leaves no 9320 to find.
            AppSettingData.Set("PT9320Address", "");
            string old = UnitUDPDiscovery.Broadcast;
            // only the 6X12 unit answers a request to its own address
            UnitUDPDiscovery.Broadcast = "127.0.0.2";
            try
            {
                DataSet results;
                string boxes = PulseTest(form => Assert.Empty(FormAccess.Get<ComboBox>(form, "ComboBox9320IP").Items), out results);
                Assert.Contains("No Cal9320 units were found in the network!", boxes);
            }
            finally
            {
                // Broadcast is static, so it is restored for the tests that follow.
                UnitUDPDiscovery.Broadcast = old;
            }
        }

        [Fact]
        public void WithTheFlukeAsReferenceTheFlukeIsSetForThePowerFactorAndEnergyType()
        {
            // Only commands written after this index belong to this run; each recorded line has a
            // prefix up to its first space, which is stripped below.
            int from = Device.Written.Count;
            DataSet results;
            string shown = null;
            PulseTest(form =>
            {
                External(form, "127.0.0.40");
                FormAccess.Get<RadioButton>(form, "RadioButtonFluke").Checked = true;
                FormAccess.Get<RadioButton>(form, "RadioButtonReactive").Checked = true;
                // Zero warm-up and GPIB board 0, so the run neither waits nor fails to open the
                // interface.
                FormAccess.Get<TextBox>(form, "TextBoxFlukeWarmup").Text = "0";
                FormAccess.Get<NumericUpDown>(form, "NumericUpDownGPIBBoard").Value = 0;
                FormAccess.Invoke(form, "ButtonPF05Leading_Click");
                shown = Shown(form);
            }, out results);

            string[] fluke = Device.Written.Skip(from).Select(l => l.Substring(l.IndexOf(' ') + 1)).ToArray();
            // PF 0.5 leading sets the current's first harmonic to a phase of -60, and reactive
            // energy selects REAC.
            Assert.Contains("SOUR:ENER:TEST:DUR WH,100", fluke);
            Assert.Contains("SOUR:PHAS1:CURR:MHAR:HARM1 5,-60", fluke);
            Assert.Contains("SOUR:ENER:UNIT REAC", fluke);
            // The run ends by selecting free-run energy mode, then switching the output on and
            // off.
            Assert.Equal(new[] { "SOUR:ENER:MODE:FRUN", "OUTP:STAT ON", "OUTP:STAT OFF" }, fluke.Skip(fluke.Length - 3));
            Assert.Contains("Unit PASSED", shown);
        }

        [Fact]
        public void TheRampUpTestSwitchesTheFlukeOnForTheRampUpTime()
        {
            int from = Device.Written.Count;
            DataSet results;
            string shown = null;
            PulseTest(form =>
            {
                External(form, "127.0.0.40");
                FormAccess.Get<RadioButton>(form, "RadioButtonFluke").Checked = true;
                FormAccess.Get<NumericUpDown>(form, "NumericUpDownGPIBBoard").Value = 0;
                // A one-second ramp-up; the last three commands set real energy, then switch the
                // output on and off.
                FormAccess.Get<TextBox>(form, "RampUpTimeBox").Text = "1";
                FormAccess.Invoke(form, "button1_Click");
                shown = Shown(form);
            }, out results);

            string[] fluke = Device.Written.Skip(from).Select(l => l.Substring(l.IndexOf(' ') + 1)).ToArray();
            Assert.Equal(new[] { "SOUR:ENER:UNIT REAL", "OUTP:STAT ON", "OUTP:STAT OFF" }, fluke.Skip(fluke.Length - 3));
            Assert.Contains("Ramp-up of 1 s done.", shown);
        }

        [Fact]
        public void ClearingForgetsTheResultsShownAndExported()
        {
            string csv = Path.GetTempFileName();
            DataSet results;
            PulseTest(form =>
            {
                External(form, "127.0.0.40");
                FormAccess.Invoke(form, "ButtonPF10_Click");
                // Clearing empties both the results text and the manager's data, so the export
                // holds just one line.
                FormAccess.Invoke(form, "ClearAccruedPTRButton_Click");
                Assert.Equal("", Shown(form));
                FormAccess.Get<PTPulseTestManager>(form, "testManager").ExportToCSV(csv);
            }, out results);

            Assert.Single(File.ReadAllLines(csv));
        }

        [Fact]
        public void TheMeterDisplayOfAModelOtherThanA6320HidesEveryRowItsMetersDoNotUse()
        {
            // Index 0 is unused, so array rows 1..50 match the display's row numbers.
            Label[,] rows = new Label[51, 4];
            var display = new PTUnitMeterDisplay(new Panel(), new Panel(), new Panel(), new Label(), new Label());
            for (int i = 1; i <= 50; i++)
            {
                for (int k = 0; k < 4; k++) rows[i, k] = new Label();
                display.addLeftRight(i, rows[i, 0], rows[i, 1]);
                display.addLeftRightWire(i, rows[i, 2], rows[i, 3]);
            }
            // A single meter with a single CT on black and white wires, in a model other than a
            // 6320.
            PTMeterPoint meter = new PTMeterPoint(1, "Meter 1");
            meter.getCTList().Add(new PTCurrentTransformer(1, "CT 1", PTCoilPosition.NONE, false, WIRE.BLACK, WIRE.WHITE));
            PTModelSpec model = new PTModelSpec("6X12");
            model.Meters.Add(1, meter);

            display.configure(model);

            // Row 1's first and last labels stay visible; all four labels of every other row are
            // hidden.
            Assert.True(rows[1, 0].Visible && rows[1, 3].Visible);
            for (int i = 2; i <= 50; i++)
                for (int k = 0; k < 4; k++)
                    Assert.False(rows[i, k].Visible, "row " + i);
        }

        /// <summary>
        /// The stand-in 9320 at 127.0.0.40, counting 100 reference pulses, with its meter 2 set to
        /// the constant and the pulses it should count.
        /// </summary>
        static PT9320 Counter(double constant, int expected)
        {
            // Counts 100 reference pulses at a reference constant of 1 with a one-second timeout.
            PT9320 counter = new PT9320(null, "127.0.0.40");
            counter.setPulsesToCount(100);
            counter.setReferenceMeterPulseConstant(1);
            counter.setTimeout(1);
            // Meter 2 is enabled with the given constant and expected pulse count.
            counter.configureMeter(2, true, constant, expected);
            return counter;
        }

        [Fact]
        public void The9320CountsInTheBackground()
        {
            PT9320 counter = Counter(1, 100);
            string failure = null;
            // Any event message the counter raises is kept, and none is expected.
            counter.PTEventHandler += e => failure = e.getMessage();
            counter.Start();
            // Waits for the background count to end before meter 2 is read.
            counter.CancelAndWait();
            Assert.Null(failure);
            Assert.Equal(100, counter.getMeter(2).RawCount);
        }

        [Fact]
        public void The9320IsSetAndReadWithDecimalPointsUnderACommaCulture()
        {
            // Runs under a culture whose decimal separator is a comma, so a value such as 0.5 must
            // still be written and read with a point.
            FormAccess.UnderCommaCulture(() =>
            {
                PT9320 counter = Counter(0.5, 50);
                PTPulseTestMeterGroup group = new PTPulseTestMeterGroup();
                // PerformTest runs synchronously here with null for its first two arguments; the
                // meter group reports whether the result is reliable.
                counter.PerformTest(null, null, group);
                Assert.True(group.getIsReliable());
                Assert.Equal(50, counter.getMeter(2).RawCount);
                Assert.Equal(-0.04f, counter.getMeter(2).PercentageError);
            });
        }

        [Fact]
        public void UpdatingTheStatusOfARunStoredToTheSecondChangesItsRow()
        {
            // Stored with a time to the second; UpdateStatus must find that row again to change
            // Passed from true to false.
            DBPulseTestParameters run = new DBPulseTestParameters("0206249320", new DateTime(2024, 3, 5, 15, 7, 42), true, 10, 100);
            Assert.True(run.Insert());
            Assert.True(run.UpdateStatus(false));
            DataTable rows = ManufacturingDatabase.Select("SELECT Passed FROM PulseTestParameters WHERE UnitSerialNumber = ?", "0206249320");
            Assert.NotEmpty(rows.Rows);
            // Every row for this serial must show Passed 0, including rows left by earlier runs of
            // this test.
            Assert.All(rows.Rows.Cast<DataRow>(), r => Assert.Equal(0, Convert.ToInt32(r["Passed"])));
        }

        [Fact]
        public void AFlukeOnAGpibBoardThatIsNotThereStopsTheRun()
        {
            DataSet results;
            string boxes = PulseTest(form =>
            {
                External(form, "127.0.0.40");
                FormAccess.Get<RadioButton>(form, "RadioButtonFluke").Checked = true;
                // Board 3 does not exist, so opening fails, the message box carries the interface
                // error and no results dialog opens.
                FormAccess.Get<NumericUpDown>(form, "NumericUpDownGPIBBoard").Value = 3;
                FormAccess.Invoke(form, "ButtonPF10_Click");
            }, out results);

            Assert.Contains("Could not open the Fluke on the GPIB: Nonexistent GPIB interface: GPIB3", boxes);
            Assert.Null(results);
        }
    }
}
