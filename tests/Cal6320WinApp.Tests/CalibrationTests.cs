/*
 * Calibrates units through the main form's Unit > Calibrate command, with the units served from
 * calibration-units.xml and a GPIB instrument reached through the NI-488.2 library. It then checks
 * the instrument commands collected in Device.Written, the results DataSet taken from the results
 * dialog, the registers read back from the unit over its own TCP connection, and the .oif file
 * written. CalibrationStandIns is the class fixture: its static constructor clears the old log and
 * sets NI4882_LOG before the base constructor runs. Device.Written and Device.Boards are static
 * and shared by every test, so tests take the count first and read only later commands, and any
 * board removed is put back in a finally block.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.NI4882;
using Xunit;

namespace Cal6320WinApp.Tests
{
    /// <summary>
    /// The unit stand-in with the calibration tests' units, measuring what the Fluke stand-in
    /// was told (its log, NI4882_LOG).
    /// </summary>
    public class CalibrationStandIns : UnitStandIn
    {
        /// <summary>
        /// Resolves two directories above the output directory, which is where
        /// calibration-units.xml is expected.
        /// </summary>
        static readonly string Here = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../.."));

        /// <summary>
        /// A static constructor runs once, before the first instance is built, so the log path is
        /// already in the environment when the base constructor starts.
        /// </summary>
        static CalibrationStandIns()
        {
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Fluke.log");
            // File.Delete does nothing when the file is absent, so a first run works as well as a
            // repeated one.
            File.Delete(log);
            // Sets the variable for this process only; processes it starts afterwards inherit it,
            // and earlier ones do not.
            Environment.SetEnvironmentVariable("NI4882_LOG", log);
        }

        /// <summary>
        /// The path is quoted and preceded by a space, so a directory name with spaces stays in one
        /// piece.
        /// </summary>
        public CalibrationStandIns() : base(" \"" + Here + "/calibration-units.xml\"")
        {
        }
    }

    /// <summary>
    /// Unit > Calibrate... against the unit and Fluke stand-ins, and the results dialog.
    /// </summary>
    public class CalibrationTests : IClassFixture<CalibrationStandIns>
    {
        /// <summary>
        /// Connects the form to the unit and calibrates it; returns the message boxes' texts and
        /// the results dialog's data (null when it was not shown).
        /// </summary>
        static string Calibrate(Cal6320WinApp form, string address, out DataSet results)
        {
            // An empty string means the connection raised no message box, which is a precondition
            // for calibrating.
            Assert.Equal("", UnitConnectionTests.Connect(form, address));
            DataSet shown = null;
            // The callback only acts on the results dialog. It reads the grid's DataSource and
            // closes the dialog so the menu handler can go on; the texts of all other boxes are
            // what AnsweringMessageBoxes returns.
            string boxes = FormAccess.AnsweringMessageBoxes(() => FormAccess.Invoke(form, "MenuItemCalibrate_Click"), dialog =>
            {
                if (!(dialog is ResultsDlgBox))
                    return;
                shown = (DataSet)FormAccess.Get<DataGrid>(dialog, "ResultsDataGrid").DataSource;
                dialog.Close();
            });
            // A lambda cannot capture an out parameter, so the dialog's data goes through the
            // local and is copied out here; it stays null when no results dialog appeared.
            results = shown;
            return boxes;
        }

        static string[] FlukeCommandsSince(int count)
        {
            // Each logged line carries a prefix before its first space, which is dropped: "X
            // OUTP:STAT OFF" gives "OUTP:STAT OFF". A line with no space gives IndexOf -1, so it
            // is kept whole.
            return Device.Written.Skip(count).Select(l => l.Substring(l.IndexOf(' ') + 1)).ToArray();
        }

        static DataRow LastRun(DataSet results)
        {
            // The results can hold earlier runs from the same fixture, so the row with the latest
            // LastUpdated is this run. Last throws when the table is empty.
            return results.Tables["CalibrationParameters"].Rows.Cast<DataRow>().OrderBy(r => (DateTime)r["LastUpdated"]).Last();
        }

        [Fact]
        public void CalibrateDrivesTheFlukeWritesTheCoefficientsToTheUnitAndStoresTheRun()
        {
            using (var form = UnitConnectionTests.NewMainForm())
            {
                Assert.True(FormAccess.Get<MenuItem>(form, "MenuItemCalibrate").Visible);
                // Everything logged before this count belongs to earlier tests.
                int from = Device.Written.Count;
                DataSet results;
                // An empty string means neither the connection nor the calibration showed a
                // message box.
                Assert.Equal("", Calibrate(form, "127.0.0.3", out results));

                string[] fluke = FlukeCommandsSince(from);
                Assert.Equal("OUTP:STAT OFF", fluke[0]);
                Assert.Contains("SOUR:PHAS1:VOLT:MHAR:HARM1 120,0", fluke);
                Assert.Contains("SOUR:PHAS1:CURR:MHAR:HARM1 5,0", fluke);
                Assert.Contains("SOUR:PHAS1:CURR:MHAR:HARM1 0.5,0", fluke);
                Assert.Contains("SOUR:PHAS1:CURR:MHAR:HARM1 5,60", fluke);
                Assert.Contains("SOUR:PHAS1:VOLT:MHAR:HARM1 60,0", fluke);
                // the setup sets both amplitudes before it switches the channels on
                Assert.Contains("SOUR:PHAS1:VOLT:MHAR:HARM1 120,0", fluke.TakeWhile(c => c != "SOUR:PHAS1:VOLT:STAT ON"));
                Assert.Contains("SOUR:PHAS1:CURR:MHAR:HARM1 5,0", fluke.TakeWhile(c => c != "SOUR:PHAS1:CURR:STAT ON"));

                DataRow run = LastRun(results);
                Assert.Equal("0206240002", run["UnitSerialNumber"]);
                Assert.Equal(1, Convert.ToInt32(run["Passed"]));
                DataRow[] meters = run.GetChildRows("CalibrationResults");
                // Unit.LoadAll gives a unit 20 circuits unless its circuits attribute says
                // otherwise, and every circuit gets a result row.
                Assert.Equal(20, meters.Length);
                DataRow meter5 = meters.Single(m => Convert.ToInt32(m["MeterNumber"]) == 5);
                // the unit's phase errors (0.3, -0.2, 0.1 degrees) in PHCAL steps of 2.4 us at 60 Hz
                Assert.Equal(new[] { 6, -4, 2 }, new[] { "APHCAL_0", "BPHCAL_1", "CPHCAL_2" }.Select(c => Convert.ToInt32(meter5[c])));
                // its 0.1 W offset
                Assert.InRange(Convert.ToInt32(meter5["AAPOS_0"]), -230, -200);
                Assert.Equal(6, Convert.ToInt32(meter5["SAGCYC"]));

                // A separate TCP connection to the same unit shows what it actually stored,
                // independent of the form's connection.
                Communications communication = new Communications("127.0.0.3", 23);
                Assert.True(communication.Open());
                try
                {
                    Transaction unit = new Transaction(communication.Stream, ResultsLogLevel.Normal);
                    // Meters are numbered from 1 in the results and circuits from 0 in the unit,
                    // so meter 5 is circuit 4.
                    unit.Execute("<Circuit><Number>4</Number></Circuit>");
                    foreach (string column in new[] { "AWG_0", "BWG_1", "CAPOS_2", "BPHCAL_1" })
                    {
                        // A column name is a register name and a phase index joined by '_':
                        // "CAPOS_2" gives register CAPOS and index 2.
                        string[] tag = column.Split('_');
                        string reply = unit.Execute(Register.GetCommand(short.Parse(tag[1]), new Register((RegNumber)Enum.Parse(typeof(RegNumber), tag[0]))));
                        // A unit reply has the form "T,0,1,value", so field 3 is the stored value.
                        Assert.Equal(meter5[column].ToString(), reply.Split(',')[3]);
                    }
                }
                finally
                {
                    // The connection is closed in the finally block so that a failed assertion
                    // does not leave it open.
                    communication.Close();
                }
            }
        }

        [Fact]
        public void A6X12UnitsRegisterSetIsShownAsATableAndWrittenAsOif()
        {
            using (var form = UnitConnectionTests.NewMainForm())
            {
                // The file is named after the unit's serial and deleted first, so ReadAllText sees
                // only what this run wrote.
                string oif = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "0206240001.oif");
                File.Delete(oif);
                DataSet results;
                string shown = Calibrate(form, "127.0.0.2", out results);

                Assert.Contains("Phase 3P-08\n\nMETER  VRMS  IRMS  WGAIN VAGAIN      VSCALE      ISCALE  VARG PH1 WATTOS  VAROS PH2\n", shown);
                // meter 1 (phase A) reads 0.5 % high at 0.2 degrees, meter 2 (phase B) 0.4 % low
                Assert.Contains("\n01        0     0    -21    -20 0.009950249 0.000995025   -20   4    -40      0   4\n", shown);
                Assert.Contains("\n02        0     0     16     16", shown);
                // the header and the 24 rows, each value under its heading
                Assert.Equal(25, shown.Split('\n').Count(l => l.Length == 83));
                string text = File.ReadAllText(oif);
                Assert.StartsWith("CalibrationResults6X12\nname             3P-08\nserialNumber     0206240001\n", text);
                Assert.Contains("meterName        24\n", text);
                Assert.Equal(1, Convert.ToInt32(LastRun(results)["Passed"]));
            }
        }

        [Fact]
        public void AGainOutsideItsLimitsFailsTheRun()
        {
            using (var form = UnitConnectionTests.NewMainForm())
            {
                DataSet results;
                // This unit's data gives one phase a gain far enough off to hit the limit.
                string shown = Calibrate(form, "127.0.0.20", out results);

                Assert.Contains("failed its calibration", shown);
                DataRow run = LastRun(results);
                Assert.Equal(0, Convert.ToInt32(run["Passed"]));
                DataRow meter1 = run.GetChildRows("CalibrationResults").Single(m => Convert.ToInt32(m["MeterNumber"]) == 1);
                // phase B, 15 % high, is held at the lower limit; A and C are within
                Assert.Equal(-409, Convert.ToInt32(meter1["BWG_0"]));
                Assert.InRange(Convert.ToInt32(meter1["CWG_2"]), -409, 409);
            }
        }

        [Fact]
        public void WithNoFlukeTheRunStopsWithTheDriversMessage()
        {
            using (var form = UnitConnectionTests.NewMainForm())
            {
                // Removing board 0 makes the GPIB open fail. It is re-added in the finally block
                // because Device.Boards is shared with the other tests.
                Device.Boards.Remove(0);
                try
                {
                    DataSet results;
                    string shown = Calibrate(form, "127.0.0.3", out results);

                    Assert.Contains("Nonexistent GPIB interface", shown);
                    // Board 0, primary address 4, secondary 0 are the same address that the last
                    // test passes to the GPIB constructor.
                    Assert.Contains("Board ID: 0  Primary: 4  Secondary: 0", shown);
                    // The run stops before the results dialog, so Calibrate's callback never
                    // captured any data.
                    Assert.Null(results);
                }
                finally
                {
                    Device.Boards.Add(0);
                }
            }
        }

        [Fact]
        public void TheRstatusWaitGivesUpAfterAMinute()
        {
            // This unit is served so that the status the measurement waits on never clears.
            Communications communication = new Communications("127.0.0.21", 23);
            Assert.True(communication.Open());
            try
            {
                Transaction unit = new Transaction(communication.Stream, ResultsLogLevel.Normal);
                LAENERGY_Msrmt msrmt = new LAENERGY_Msrmt(0, MeterPhase.A, 1000, 0, unit);
                DateTime start = DateTime.Now;
                // the reading is not taken from a chip that never got ready
                Assert.Throws<TimeoutException>(() => msrmt.GetRegisters());
                // The wait takes at least the full minute and finishes within ten seconds after
                // it.
                Assert.InRange((DateTime.Now - start).TotalSeconds, 60, 70);
            }
            finally
            {
                communication.Close();
            }
        }

        [Fact]
        public void TheFlukeGetsDecimalPointsUnderACommaCulture()
        {
            // Under a culture whose decimal separator is a comma, default number formatting would
            // write "120,5", and the comma would split the command's fields.
            FormAccess.UnderCommaCulture(() =>
            {
                GPIB gpib = new GPIB(0, 4, 0);
                Assert.True(gpib.Open());
                int from = Device.Written.Count;
                Assert.True(gpib.SetupGPIBVoltageAndCurrent(Model.UnitType.Unit_3350, 120.5f, 5f, 0));
                string[] amplitudes = FlukeCommandsSince(from).Where(c => c.Contains("MHAR:HARM")).ToArray();
                Assert.Equal("SOUR:PHAS1:VOLT:MHAR:HARM1 120.5,0", amplitudes[0]);
                // 5 A as 0.008325 V
                Assert.Matches(@"^SOUR:PHAS1:CURR:MHAR:HARM 0\.00832\d*,0$", amplitudes[1]);
            });
        }
    }
}
