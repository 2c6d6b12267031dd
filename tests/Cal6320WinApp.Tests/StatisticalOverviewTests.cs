/*
 * Seeds the shared database with calibration and pulse-test rows for five serials in week 06 of
 * 2010, then drives the Statistical Overview dialog over those rows. StatisticsRows is an xUnit
 * class fixture: its constructor clears and inserts the rows before the tests of
 * StatisticalOverviewTests run, and its Dispose deletes them afterwards. Each test opens the
 * dialog on week 06 of year 10 and calls its private click handlers through FormAccess. It then
 * reads back the statistics grids, the per-meter window that a header click opens, or the CSV file
 * the export writes.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Cal6320WinApp.Tests
{
    /// <summary>
    /// Calibration and pulse-test rows of units made in week 06 of 2010, in the real database,
    /// while the Statistical Overview tests run.
    /// </summary>
    public class StatisticsRows : IDisposable
    {
        /// <summary>
        /// These are the serials the fixture writes, so Dispose can remove them all; 0206100005
        /// only gets pulse-test rows.
        /// </summary>
        static readonly string[] Serials = { "0206100001", "0206100002", "0206100004", "0106100003", "0206100005" };

        /// <summary>
        /// Each statement opens its own ODBC connection; the values bind in order to the ? markers,
        /// and null is sent as DBNull so that Passed can be stored as NULL.
        /// </summary>
        static void Run(string sql, params object[] values)
        {
            using (var db = new OdbcConnection(new DBConnection().ConnectionString))
            using (var cmd = new OdbcCommand(sql, db))
            {
                foreach (object v in values)
                    cmd.Parameters.AddWithValue("?", v ?? DBNull.Value);
                db.Open();
                cmd.ExecuteNonQuery();
            }
        }

        public StatisticsRows()
        {
            // Deleting first clears rows left by an earlier run that ended before its Dispose, so
            // the inserts below do not add duplicates.
            Dispose();
            // serial, passed, W_Scale of meters 0 and 1 (unit 2 failed, unit 3 is the other maker's)
            foreach (var u in new[] { new object[] { "0206100001", 1, 1.5, 2.0 }, new object[] { "0206100004", null, 2.5, 3.0 },
                                      new object[] { "0206100002", 0, 9.0, 9.0 }, new object[] { "0106100003", 1, 7.0, 7.0 } })
            {
                // All four units share one run time, so each unit's parameter row and result rows
                // match on LastUpdated.
                DateTime at = new DateTime(2010, 2, 10, 10, 0, 0);
                Run("INSERT INTO CalibrationParameters (UnitSerialNumber, LastUpdated, Passed) VALUES (?, ?, ?)", u[0], at, u[1]);
                Run("INSERT INTO PulseTestParameters (UnitSerialNumber, LastUpdated, Passed) VALUES (?, ?, ?)", u[0], at, u[1]);
                for (int meter = 0; meter < 2; meter++)
                {
                    // Meters are numbered 0 and 1 here; W_Scale comes from u[2] for meter 0 and
                    // from u[3] for meter 1.
                    Run("INSERT INTO CalibrationResults (UnitSerialNumber, MeterNumber, LastUpdated, W_Scale) VALUES (?, ?, ?, ?)", u[0], meter, at, u[2 + meter]);
                    // The pulse error is a tenth of W_Scale: for example 1.5 gives 0.15 for
                    // 0206100001 meter 0, which is the value the export test expects.
                    Run("INSERT INTO PulseTestResults (UnitSerialNumber, MeterNumber, LastUpdated, MeterConstant, PowerFactor, PercentageError) VALUES (?, ?, ?, 1, 1, ?)",
                        u[0], meter, at, (double)u[2 + meter] / 10);
                }
            }
            // unit 5's meter 0 was pulse tested at power factor 1, then at 0.5 in a later run
            Run("INSERT INTO PulseTestParameters (UnitSerialNumber, LastUpdated, Passed) VALUES ('0206100005', ?, 1)", new DateTime(2010, 2, 10, 9, 30, 0));
            // Meter 0 of 0206100005 gets two pulse rows 30 minutes apart, with power factor 1.0
            // and error 0.1 at minute 0, then 0.5 and 0.2 at minute 30.
            foreach (var r in new[] { new object[] { 0, 1.0, 0.1 }, new object[] { 30, 0.5, 0.2 } })
                Run("INSERT INTO PulseTestResults (UnitSerialNumber, MeterNumber, LastUpdated, MeterConstant, PowerFactor, PercentageError) VALUES ('0206100005', 0, ?, 1, ?, ?)",
                    new DateTime(2010, 2, 10, 9, (int)r[0], 0), r[1], r[2]);
        }

        /// <summary>
        /// Sends one DELETE per table and serial, covering all four tables the constructor fills.
        /// </summary>
        public void Dispose()
        {
            foreach (string table in new[] { "CalibrationParameters", "CalibrationResults", "PulseTestParameters", "PulseTestResults" })
                foreach (string serial in Serials)
                    Run("DELETE FROM " + table + " WHERE UnitSerialNumber = ?", serial);
        }
    }

    /// <summary>
    /// The Statistical Overview (opened by no screen of this program) over rows in the database.
    /// </summary>
    public class StatisticalOverviewTests : IClassFixture<StatisticsRows>
    {
        /// <summary>
        /// Selects year "10" and week "06" for both start and end, so the range is that single
        /// week.
        /// </summary>
        static StatisticalOverviewDlgBox OpenOnWeek0610()
        {
            var dlg = new StatisticalOverviewDlgBox();
            dlg.Show();
            foreach (string combo in new[] { "cbStartYear", "cbEndYear", "cbStartWeek", "cbEndWeek" })
                FormAccess.Get<ComboBox>(dlg, combo).SelectedItem = combo.EndsWith("Year") ? "10" : "06";
            return dlg;
        }

        /// <summary>
        /// lbUnits holds DataRowView items with the serial in column 0.
        /// </summary>
        static string[] Units(Form dlg)
        {
            return FormAccess.Get<ListBox>(dlg, "lbUnits").Items.Cast<DataRowView>().Select(r => r[0].ToString()).ToArray();
        }

        [Fact]
        public void ShowResultsGivesTheStatisticsOfThePassedUnitsAndTheirMeters()
        {
            using (var dlg = OpenOnWeek0610())
            {
                // 0206100004 is listed although its Passed is NULL, 0106100003 is not listed
                // although it passed, and 0206100005 has no calibration rows.
                Assert.Equal(new[] { "0206100001", "0206100004" }, Units(dlg).OrderBy(s => s));

                // An empty string means that Show Results raised no message box.
                Assert.Equal("", FormAccess.AnsweringMessageBoxes(() => FormAccess.Invoke(dlg, "btnShowResults_Click")));
                // Each of gEx0 to gEx3 holds one statistics row, and WScale is read from row 0.
                Func<string, double> wScale = grid => Convert.ToDouble(((DataTable)FormAccess.Get<DataGrid>(dlg, grid).DataSource).Rows[0]["WScale"]);
                // The passed units' W_Scale values are 1.5, 2.0, 2.5 and 3.0, giving minimum 1.5,
                // mean 10 / 4 = 2.25 and maximum 3.0.
                Assert.Equal(new[] { 1.5, 2.25, 3.0 }, new[] { wScale("gEx0"), wScale("gEx1"), wScale("gEx2") });
                // The deviations from 2.25 square to 0.5625 + 0.0625 + 0.0625 + 0.5625 = 1.25, and
                // 1.25 / (4 - 1) = 0.41667 is the variance, so gEx3 holds the sample standard
                // deviation.
                Assert.Equal(Math.Sqrt(0.41666666666666669), wScale("gEx3"), 6);

                // a click on the MIN grid's WScale header: the minimum per meter
                DataRow[] perMeter = null;
                // The handler is private, so it is found by reflection and given header index 2;
                // the callback reads the window the handler opens and then closes it, so the click
                // can return.
                MethodInfo click = dlg.GetType().GetMethod("gEx0_HeaderClicked", BindingFlags.Instance | BindingFlags.NonPublic);
                FormAccess.AnsweringMessageBoxes(() => click.Invoke(dlg, new object[] { new GridExSource.DataGridHeaderEventArgs(2) }), meters =>
                {
                    perMeter = ((DataView)FormAccess.Get<DataGrid>(meters, "ResultsDataGrid").DataSource).Table.Rows.Cast<DataRow>().ToArray();
                    meters.Close();
                });
                // Per meter over both passed units: meter 0 gives min(1.5, 2.5) = 1.5 and meter 1
                // gives min(2.0, 3.0) = 2.
                Assert.Equal(new[] { "0 1.5", "1 2" }, perMeter.Select(r => r[0] + " " + r[1]));
            }
        }

        [Fact]
        public void ShowResultsGivesOnlyTheCheckedCoefficients()
        {
            using (var dlg = OpenOnWeek0610())
            {
                // Select All is on at the start; all but W_Scale unchecked
                CheckedListBox coefficients = FormAccess.Get<CheckedListBox>(dlg, "clbCalibrationResults");
                // Unchecking by index relies on W_Scale being item 1 in the list's order.
                for (int m = 0; m < coefficients.Items.Count; m++)
                    if (m != 1) coefficients.SetItemChecked(m, false);

                Assert.Equal("", FormAccess.AnsweringMessageBoxes(() => FormAccess.Invoke(dlg, "btnShowResults_Click")));
                // The result table keeps its leading "*" column and adds one column per checked
                // coefficient, named without the underscore.
                Assert.Equal(new[] { "*", "WScale" },
                    ((DataTable)FormAccess.Get<DataGrid>(dlg, "gEx0").DataSource).Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            }
        }

        [Fact]
        public void AClickOnThePercentageErrorHeaderOpensItsValuesPerMeter()
        {
            using (var dlg = OpenOnWeek0610())
            {
                FormAccess.Get<RadioButton>(dlg, "rbPulseTestingResults").Checked = true;
                Assert.Equal("", FormAccess.AnsweringMessageBoxes(() => FormAccess.Invoke(dlg, "btnShowResults_Click")));

                // the grid shows the column relabelled "Percentage Error"
                string opened = null;
                MethodInfo click = dlg.GetType().GetMethod("gEx0_HeaderClicked", BindingFlags.Instance | BindingFlags.NonPublic);
                // Header index 1 is the PercentageError column; the window it opens is titled with
                // the database column name, not with the grid's relabelled header.
                FormAccess.AnsweringMessageBoxes(() => click.Invoke(dlg, new object[] { new GridExSource.DataGridHeaderEventArgs(1) }), meters =>
                {
                    opened = meters.Text;
                    meters.Close();
                });
                Assert.Equal("PercentageError", opened);
            }
        }

        [Fact]
        public void ExportWritesThePulseResultsOfTheListedUnits()
        {
            using (var dlg = OpenOnWeek0610())
            {
                FormAccess.Get<RadioButton>(dlg, "rbPulseTestingResults").Checked = true;
                FormAccess.Get<RadioButton>(dlg, "rbFailed").Checked = true;
                // Under Failed only 0206100002 (Passed = 0) is listed, and 0206100004 with its
                // NULL Passed is left out.
                Assert.Equal(new[] { "0206100002" }, Units(dlg));
                FormAccess.Get<RadioButton>(dlg, "rbPassed").Checked = true;

                // A new file name in the temp folder keeps one run from reading another run's
                // export.
                string csv = Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N") + ".csv");
                // The callback puts the path into the save dialog's file name box, found by its
                // default text Default.csv, and presses Save, so the export writes to csv.
                FormAccess.AnsweringMessageBoxes(() => FormAccess.Invoke(dlg, "btnExportData_Click"), save =>
                {
                    foreach (Control c in save.Controls)
                        if (c is ComboBox && c.Text == "Default.csv") c.Text = csv;
                    foreach (Control c in save.Controls)
                        if (c is Button && c.Text == "Save") ((Button)c).PerformClick();
                });

                string[] lines = File.ReadAllLines(csv).Where(l => l != "").ToArray();
                Assert.Equal("UnitSerialNumber,MeterNumber,LastUpdated,PowerFactor,PercentageError", lines[0]);
                // Fields 0, 1, 3 and 4 are compared after sorting, which leaves out LastUpdated;
                // 0206100005 appears with both of its power-factor rows.
                Assert.Equal(new[] { "0206100001,0,1,0.15", "0206100001,1,1,0.2", "0206100004,0,1,0.25", "0206100004,1,1,0.3",
                                     "0206100005,0,0.5,0.2", "0206100005,0,1,0.1" },
                    lines.Skip(1).Select(l => l.Split(',')).Select(f => string.Join(",", f[0], f[1], f[3], f[4])).OrderBy(l => l));
            }
        }
    }
}
