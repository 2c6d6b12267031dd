/*
 * Checks how a unit's manufacturing numbers move between the Manufacturing tab, the ODBC database
 * and files. ManufacturingDatabase reads, writes, deletes, and stops or restarts the database
 * using the connection string the program's DBConnection builds, so the tests see exactly what the
 * program stored. Tests that write database rows first remove their serial's rows with Forget, so
 * a record from an earlier run cannot pass for one written now. The test that stops the database
 * restarts it in a finally block, since the other tests need it running.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Cal6320WinApp.Tests
{
    /// <summary>
    /// The manufacturing database that test.sh starts (001_Cal6320WinApp/db-setup.sh), read and
    /// stopped the way the program reaches it.
    /// </summary>
    static class ManufacturingDatabase
    {
        /// <summary>
        /// Fills a table from a query with one positional ? placeholder; ODBC binds parameters by
        /// position, so the name given here is not matched against the SQL.
        /// </summary>
        public static DataTable Select(string sql, string serial)
        {
            var table = new DataTable();
            using (var da = new OdbcDataAdapter(sql, new DBConnection().ConnectionString))
            {
                da.SelectCommand.Parameters.Add("@UnitSerialNumber", OdbcType.Text).Value = serial;
                da.Fill(table);
            }
            return table;
        }

        /// <summary>
        /// Opens a connection for this one statement and binds value to its single ? placeholder.
        /// </summary>
        public static void Execute(string sql, string value)
        {
            using (var connection = new OdbcConnection(new DBConnection().ConnectionString))
            {
                connection.Open();
                var cmd = new OdbcCommand(sql, connection);
                cmd.Parameters.Add("@Value", OdbcType.Text).Value = value;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes the serial's rows from the unit table and its three assembly tables on one
        /// connection; a serial with no rows simply deletes nothing.
        /// </summary>
        public static void Forget(string serial)
        {
            using (var connection = new OdbcConnection(new DBConnection().ConnectionString))
            {
                connection.Open();
                foreach (string table in new[] { "Unit", "MechanicalAssembly", "MainAssembly", "DaughterAssembly" })
                {
                    var cmd = new OdbcCommand("DELETE FROM " + table + " WHERE UnitSerialNumber = ?", connection);
                    cmd.Parameters.Add("@UnitSerialNumber", OdbcType.Text).Value = serial;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public static void Setup(string argument)
        {
            // The script path climbs four directories from the test output directory; a non-zero
            // exit fails the calling test at once.
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../001_Cal6320WinApp/db-setup.sh");
            using (Process p = Process.Start(new ProcessStartInfo("bash", "\"" + script + "\" " + argument) { UseShellExecute = false }))
            {
                // Waiting here makes the script's work finish before the test reaches the
                // database.
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
            }
        }
    }

    /// <summary>
    /// The Manufacturing tab: the unit's marketing and assembly numbers, saved with the unit to the
    /// database or, without it, to the unit's file.
    /// </summary>
    public class ManufacturingTests : IClassFixture<UnitStandIn>
    {
        /// <summary>
        /// This is the serial number the fixture's unit reports; the first test checks that it
        /// appears in txtMarketSerial after connecting.
        /// </summary>
        const string Serial = "0206240001";

        static TextBox Box(Form form, string name)
        {
            return FormAccess.Get<TextBox>(form, name);
        }

        static string LoadShippingTemplate(Cal6320WinApp form)
        {
            return FormAccess.AnsweringMessageBoxes(() => FormAccess.Invoke(form, "ButtonLoadShippingTemplate_Click"));
        }

        // the numbers, on a unit whose configuration (the shipping template's) can be saved
        static void TypeNumbers(Cal6320WinApp form, string revision)
        {
            Assert.Equal("", LoadShippingTemplate(form));
            Box(form, "txtMarketRevision").Text = revision;
            Box(form, "txtMechanicalSerial").Text = "M-0001";
            Box(form, "txtMainSerial").Text = "A-0002";
            Box(form, "txtDaughterPart").Text = "500-010-09";
        }

        static void AssertNumbersShown(Form form, string revision)
        {
            Assert.Equal(revision, Box(form, "txtMarketRevision").Text);
            Assert.Equal("M-0001", Box(form, "txtMechanicalSerial").Text);
            Assert.Equal("A-0002", Box(form, "txtMainSerial").Text);
            Assert.Equal("500-010-09", Box(form, "txtDaughterPart").Text);
        }

        // Unit > Save to the file, or Open of it; returns the message boxes' texts
        static string SaveOrOpen(Cal6320WinApp form, string method, string file)
        {
            // The method is called with the file path and false. The result is the joined text of
            // every message box raised, so an empty string means none appeared.
            return FormAccess.AnsweringMessageBoxes(() => FormAccess.Call(form, method, file, false));
        }

        static bool WarningShown(Form form)
        {
            var tabs = FormAccess.Get<TabControl>(form, "UnitInformationTabControl");
            // WinForms reports Visible as false for a control whose parent is not shown, so the
            // tab is selected before the label is read.
            tabs.SelectedTab = FormAccess.Get<TabPage>(form, "Manufacturing");
            return FormAccess.Get<Label>(form, "DatabaseWarningLbl").Visible;
        }

        [Fact]
        public void NumbersTypedForAUnitAreSavedInTheDatabaseAndComeBackWhenItIsConnectedOrOpenedAgain()
        {
            ManufacturingDatabase.Forget(Serial);
            // A temporary file takes the saved configuration, so the third form can open it
            // without any unit connected.
            string saved = Path.GetTempFileName();
            using (var form = UnitConnectionTests.NewMainForm())
            {
                Assert.False(WarningShown(form));
                Assert.Equal("powerhawk6320", Box(form, "TextBoxDBLocation").Text);
                UnitConnectionTests.Connect(form, "127.0.0.2");
                // a unit with no record shows the defaults of its SFG and skin (PH6412_V120, Dorsaro)
                Assert.Equal("900-119-01", Box(form, "txtMarketPart").Text);
                Assert.Equal("B.30", Box(form, "txtMarketRevision").Text);
                Assert.Equal("500-012-01", Box(form, "txtMainPart").Text);
                Assert.Equal("500-011-01", Box(form, "AdapterCardPartTxt").Text);
                Assert.Equal(Serial, Box(form, "txtMarketSerial").Text);

                TypeNumbers(form, "B.31");
                // Saving while the database is up writes the numbers to the rows checked below.
                Assert.Equal("", SaveOrOpen(form, "SaveConfiguration", saved));
            }

            // Rows[0] throws if the save wrote no Unit row for the serial.
            DataRow unit = ManufacturingDatabase.Select("SELECT * FROM Unit WHERE UnitSerialNumber = ?", Serial).Rows[0];
            Assert.Equal(new object[] { "900-119-01", "B.31", "0021B6000001", 4, 1034 },
                new[] { unit["PartNumber"], unit["RevisionNumber"], unit["MAC_Address"], unit["CustomerId"], unit["BuildNumber"] });
            DataRow main = ManufacturingDatabase.Select("SELECT * FROM MainAssembly WHERE UnitSerialNumber = ?", Serial).Rows[0];
            Assert.Equal(new object[] { "500-012-01", "C.20", "A-0002" }, new[] { main["PartNumber"], main["RevisionNumber"], main["SerialNumber"] });

            // A fresh form reconnecting to the same unit must read the numbers back from the
            // database, since no file was opened.
            using (var form = UnitConnectionTests.NewMainForm())
            {
                UnitConnectionTests.Connect(form, "127.0.0.2");
                AssertNumbersShown(form, "B.31");
                // the unit's customer (4), read through CustomerLibrary
                Assert.Equal("Ottawa", form.UnitInfo.ConfigurationInfo.Customer.City.CityName);
                Assert.Equal(-5, form.UnitInfo.ConfigurationInfo.Customer.City.CityTimezone);
                // a customer id with no row: the error is kept and the locations stay empty
                var unknown = new CustomerLibrary.Customer(999);
                Assert.NotNull(unknown.Msg);
                Assert.Equal(new[] { "", "", "" }, new[] { unknown.City.CityName, unknown.Province.ProvinceName, unknown.Country.CountryName });
            }
            // Opening the saved file in a form that never connects shows the same numbers, so the
            // file holds them too.
            using (var form = UnitConnectionTests.NewMainForm())
            {
                Assert.Equal("", SaveOrOpen(form, "OpenConfiguration", saved));
                AssertNumbersShown(form, "B.31");
            }
            File.Delete(saved);
        }

        [Fact]
        public void WithoutTheDatabaseTheTabWarnsAndTheNumbersGoToTheUnitsFile()
        {
            // This is the unit's own file. It is deleted first so that its contents can only come
            // from this test's save.
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Manufacturing", Serial + ".xml");
            File.Delete(file);
            string saved = Path.GetTempFileName();
            ManufacturingDatabase.Setup("stop");
            try
            {
                using (var form = UnitConnectionTests.NewMainForm())
                {
                    Assert.True(WarningShown(form));
                    // a query that can't reach the database is not taken for a unit without a record
                    Assert.ThrowsAny<Exception>(() => UnitConfiguration.Exists(Serial));
                    UnitConnectionTests.Connect(form, "127.0.0.2");
                    TypeNumbers(form, "B.32");
                    Assert.Equal("", SaveOrOpen(form, "SaveConfiguration", saved));
                }
                // With the database stopped, the assembly serial lands in the unit's XML file.
                Assert.Contains("<serial_number>A-0002</serial_number>", File.ReadAllText(file));

                using (var form = UnitConnectionTests.NewMainForm())
                {
                    // Reconnecting while the database is still down reads B.32 back from that
                    // file.
                    UnitConnectionTests.Connect(form, "127.0.0.2");
                    AssertNumbersShown(form, "B.32");
                }
            }
            finally
            {
                // An empty argument restores the database for the remaining tests; the unit file
                // and the temporary file are removed even when an assertion failed.
                ManufacturingDatabase.Setup("");
                File.Delete(file);
                File.Delete(saved);
            }
        }

        [Fact]
        public void LoadShippingTemplateAppliesTheModelsTemplateToTheUnit()
        {
            using (var form = UnitConnectionTests.NewMainForm())
            {
                UnitConnectionTests.Connect(form, "127.0.0.3");
                Assert.Equal("", LoadShippingTemplate(form));

                Assert.Equal("Shipping-PH6320.xml", Box(form, "TextBoxTemplateName").Text);
                Assert.Equal("15", FormAccess.Get<ComboBox>(form, "cbDemandInterval").Text);
                Assert.Equal(20, form.UnitInfo.CircuitsInfo.Count);
                Assert.Equal(2, form.UnitInfo.CircuitsInfo[5].Probes.Count);
                Assert.Equal("0206240002", form.UnitInfo.ConfigurationInfo.SerialNumber);
            }
        }

        [Fact]
        public void AUnitSavedAgainIsUpdatedAndASerialWithNoRecordLoadsNothing()
        {
            const string serial = "0207240077";
            ManufacturingDatabase.Forget(serial);
            // This Unit is built from a model spec alone, with no form or connection. The serial
            // is set on the configuration and on all three assemblies, so every saved row is keyed
            // to it.
            var unit = new Unit(FenreriaUnitManager.getUnitSpecBasedOnModelNumber("PH6320-3P-10"));
            unit.ConfigurationInfo.SerialNumber = serial;
            unit.ManufacturingInfo.MechanicalAssembly.UnitSerialNumber = serial;
            unit.ManufacturingInfo.MainAssembly.UnitSerialNumber = serial;
            unit.ManufacturingInfo.DaughterAssembly.UnitSerialNumber = serial;
            unit.ConfigurationInfo.RevisionNumber = "B.00";
            unit.Save();
            // the insert fails on the serial, the update runs
            unit.ConfigurationInfo.RevisionNumber = "B.01";
            unit.ManufacturingInfo.MainAssembly.SerialNumber = "A-0077";
            // This is the second save of the same serial; the single row asserted below shows that
            // it updated the record instead of adding one.
            unit.Save();

            DataTable rows = ManufacturingDatabase.Select("SELECT * FROM Unit WHERE UnitSerialNumber = ?", serial);
            Assert.Equal("B.01", Assert.Single(rows.Rows.Cast<DataRow>())["RevisionNumber"]);
            Assert.Equal("A-0077", ManufacturingDatabase.Select("SELECT * FROM MainAssembly WHERE UnitSerialNumber = ?", serial).Rows[0]["SerialNumber"]);

            UnitConfiguration before = unit.ConfigurationInfo;
            // Loading a serial with no record returns false and keeps the same ConfigurationInfo
            // object, so the unit's data is left as it was.
            Assert.False(unit.Load("0207249999"));
            Assert.Same(before, unit.ConfigurationInfo);
            Assert.True(unit.Load(serial));
            Assert.Equal("B.01", unit.ConfigurationInfo.RevisionNumber);
        }

        [Fact]
        public void AUnitKeepsItsCustomerWhenSavedAgainAndWhatHasNoRecordIsNotTakenForLoaded()
        {
            const string serial = "0207240078";
            ManufacturingDatabase.Forget(serial);
            // Removing the customer by its email first lets the insert below run again on a
            // database left over from an earlier run.
            ManufacturingDatabase.Execute("DELETE FROM Customer WHERE EmailAddress = ?", "plant@example.invalid");
            ManufacturingDatabase.Execute("INSERT INTO Customer VALUES (5, 'Second Plant', 'Plant', 'User', '', '2 Example Road', 1, 1, 1, 'K1A0A2', '555-0101', '', ?)", "plant@example.invalid");
            var unit = new Unit(FenreriaUnitManager.getUnitSpecBasedOnModelNumber("PH6320-3P-10"));
            unit.ConfigurationInfo.SerialNumber = serial;
            Assert.True(unit.ConfigurationInfo.Insert());
            // The customer id is changed directly in the database. After Load, Update must write 5
            // back, not whatever id the unit started with.
            ManufacturingDatabase.Execute("UPDATE Unit SET CustomerId = 5 WHERE UnitSerialNumber = ?", serial);

            Assert.True(unit.Load(serial));
            Assert.True(unit.ConfigurationInfo.Update());
            Assert.Equal(5, ManufacturingDatabase.Select("SELECT * FROM Unit WHERE UnitSerialNumber = ?", serial).Rows[0]["CustomerId"]);

            // the unit has no assembly records: their numbers stay unknown
            UnitManufacturing.Assembly main = unit.ManufacturingInfo.MainAssembly;
            Assert.Equal(new[] { "UNKNOWN", "UNKNOWN", "UNKNOWN" }, new[] { main.PartNumber, main.RevisionNumber, main.SerialNumber });
            // retrieveDBValues on a serial with no record returns false and leaves the assembly's
            // UnitSerialNumber unchanged.
            Assert.False(main.retrieveDBValues("0207249999"));
            Assert.Equal(serial, main.UnitSerialNumber);
            // Unlike Unit.Load, the UnitConfiguration constructor throws for a serial with no
            // record.
            Assert.ThrowsAny<Exception>(() => new UnitConfiguration("0207249999"));
            ManufacturingDatabase.Forget(serial);
        }
    }
}
