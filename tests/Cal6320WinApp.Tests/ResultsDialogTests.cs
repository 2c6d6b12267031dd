/*
 * Checks that the calibration results dialog, given a unit serial and a date window, loads that
 * unit's CalibrationParameters rows with their CalibrationResults child rows into its grid, and
 * checks how the grid labels the columns. The test first writes three runs for a new serial
 * straight to the database, one of them two days before the window. It then shows the dialog and
 * reads the DataSet bound to the grid.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Cal6320WinApp.Tests
{
    /// <summary>
    /// The results dialog against the database.
    /// </summary>
    public class ResultsDialogTests
    {
        [Fact]
        public void TheCalibrationResultsListTheUnitsRunsOfThePeriodWithTheirMeters()
        {
            // A serial built from the clock's ticks keeps this run's rows apart from rows written
            // by earlier runs with another tick count.
            string serial = "RD" + DateTime.Now.Ticks % 100000000;
            DateTime first = DateTime.Today.AddHours(8), second = first.AddHours(1);
            // The run two days earlier falls before StartDate (first.Date), so the dialog must
            // leave it out; only the 09:00 run (second) is stored as passed.
            foreach (DateTime run in new[] { first.AddDays(-2), first, second })
            {
                Assert.True(new DBCalibrationParameters(serial, run, run == second, 120, 5, 0.5f, 10, 1000, 2000).Insert());
                // Nine gains, AWG_0 to CWG_2, each worth run.Hour * 10 + chip, so the 09:00 run
                // gives BWG_2 = 9 * 10 + 2 = 92.
                Hashtable gains = new Hashtable();
                foreach (string phase in new[] { "A", "B", "C" })
                    for (int chip = 0; chip < 3; chip++)
                        gains.Add(phase + "WG_" + chip, new Coefficient(run.Hour * 10 + chip, "System.Int32", true));
                // Meters 1 and 2 of each run get the same gain table, with empty tables for the
                // other coefficient groups.
                for (int meter = 1; meter <= 2; meter++)
                    Assert.True(new DBCalibrationResults(serial, run).Insert(meter, 1800, 0.05f, gains, new Hashtable(), new Hashtable(), new Hashtable(),
                        new Hashtable(), new Hashtable(), new Hashtable(), new Hashtable(), new Hashtable(), new Hashtable(), new Hashtable(), new Hashtable()));
            }

            // EndDate is the exact time of the second run, so a run at that time must still count
            // as inside the window.
            using (var dialog = new ResultsDlgBox(ResultsType.Calibration) { UnitSerialNumber = serial, StartDate = first.Date, EndDate = second })
            {
                dialog.Show();
                DataGrid grid = FormAccess.Get<DataGrid>(dialog, "ResultsDataGrid");
                DataSet results = (DataSet)grid.DataSource;

                // The rows are sorted by LastUpdated because the DataSet's own order is not relied
                // on: the 08:00 run comes first with Passed 0, and the 09:00 run follows with 1.
                DataRow[] runs = results.Tables["CalibrationParameters"].Rows.Cast<DataRow>().OrderBy(r => (DateTime)r["LastUpdated"]).ToArray();
                Assert.Equal(new[] { first, second }, runs.Select(r => (DateTime)r["LastUpdated"]));
                Assert.Equal(new[] { 0, 1 }, runs.Select(r => Convert.ToInt32(r["Passed"])));
                // GetChildRows follows the CalibrationResults relation, so the DataSet must hold
                // that relation from each run row to its meter rows.
                DataRow[] meters = runs[1].GetChildRows("CalibrationResults");
                Assert.Equal(new[] { 1, 2 }, meters.Select(m => Convert.ToInt32(m["MeterNumber"])).OrderBy(m => m));
                Assert.Equal(92, Convert.ToInt32(meters[0]["BWG_2"]));

                DataGridTableStyle parent = grid.TableStyles["CalibrationParameters"];
                Assert.Equal("Unit Serial Number", parent.GridColumnStyles["UnitSerialNumber"].HeaderText);
                // the child rows leave out the run's own columns
                DataGridTableStyle child = grid.TableStyles["CalibrationResults"];
                Assert.Null(child.GridColumnStyles["UnitSerialNumber"]);
                Assert.Equal("Meter Number", child.GridColumnStyles["MeterNumber"].HeaderText);
            }
        }
    }
}
