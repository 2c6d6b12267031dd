/*
 * Opens, saves and sends unit configurations by calling the main form's private OpenConfiguration
 * and SaveConfiguration methods and its menu handlers, using a hand-written PH6320 settings file
 * and temporary files. Open and Save run inside AnsweringMessageBoxes, so each returns the text of
 * the boxes shown, where empty means none. Tests read controls by name, check the root element of
 * saved files, and confirm that a refused open leaves UnitInfo as it was and that a broken
 * validation rule leaves the target file untouched. A send is checked by connecting a second form
 * to the unit and reading the value back. The refusals match Unit.Execute's error replies for a
 * wrong Util_PW and for a Read_Prog_Switch other than "Prog On".
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace Cal6320WinApp.Tests
{
    /// <summary>
    /// Unit > Open, Save, Send and the templates, with the "Unit Field Configuration" tab.
    /// </summary>
    public class ConfigurationTests : IClassFixture<UnitStandIn>
    {
        /// <summary>
        /// Two directories above the output directory, next to the test sources.
        /// </summary>
        static readonly string HandWritten = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../PH6320-config.xml");

        /// <summary>
        /// The template flag is passed straight through, so one helper serves both Unit &gt; Open
        /// and the template variant.
        /// </summary>
        static string Open(Cal6320WinApp form, string file, bool template = false)
        {
            return FormAccess.AnsweringMessageBoxes(() => FormAccess.Call(form, "OpenConfiguration", file, template));
        }

        static string Save(Cal6320WinApp form, string file, bool template = false)
        {
            return FormAccess.AnsweringMessageBoxes(() => FormAccess.Call(form, "SaveConfiguration", file, template));
        }

        static string Text(Cal6320WinApp form, string box)
        {
            return FormAccess.Get<TextBox>(form, box).Text;
        }

        static string TempFile(string content = null)
        {
            // GetTempFileName creates an empty file, so Save writes over an existing file. Content
            // is written only when it is given.
            string file = Path.GetTempFileName();
            if (content != null) File.WriteAllText(file, content);
            return file;
        }

        [Fact]
        public void OpenShowsAFileWrittenByHandAndSaveThenOpenGivesItBack()
        {
            using (var form = UnitConnectionTests.NewMainForm())
            {
                Assert.Equal("", Open(form, HandWritten));

                Assert.Equal("ntp.example.org", Text(form, "TextBoxNTPHost"));
                Assert.Equal("1234", Text(form, "BACnetIDText"));
                Assert.Equal("17", Text(form, "RTUBaseAddress"));
                // In WinForms a control reports Visible only if its parents are shown too, so the
                // RTU tab is selected before the panel is checked.
                FormAccess.Get<TabControl>(form, "ReportingOptionsTabCtrl").SelectedTab = FormAccess.Get<TabPage>(form, "RtuTab");
                Assert.True(FormAccess.Get<Panel>(form, "RtuCommsPanel").Visible);
                Assert.True(FormAccess.Get<RadioButton>(form, "SlidingWindowDemandRadio").Checked);
                Assert.StartsWith("PH6320-3P-10", FormAccess.Get<ComboBox>(form, "cbModelNumber").Text);
                TreeView meters = FormAccess.Get<TreeView>(form, "MetersTreeView");
                // Meters appear as top-level tree nodes labelled "MPn - name", with their probes
                // as child nodes.
                Assert.Equal(new[] { "MP1 - Main", "MP2 - Shop" }, meters.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(2, meters.Nodes[1].Nodes.Count);

                // The changed value proves that the round trip reads back what was saved, not what
                // the file held before.
                FormAccess.Get<TextBox>(form, "TextBoxNTPHost").Text = "time.example.org";
                string saved = TempFile();
                Assert.Equal("", Save(form, saved));
                Assert.Equal("POWERHAWK_PH6320_SETTINGS", Root(saved).Name);

                // A fresh form ensures that nothing from the first form's state carries over into
                // the reopened configuration.
                using (var again = UnitConnectionTests.NewMainForm())
                {
                    Assert.Equal("", Open(again, saved));
                    Assert.Equal("time.example.org", Text(again, "TextBoxNTPHost"));
                    // The serial comes from the hand-written file and survives save and open,
                    // unlike a template (see the send test).
                    Assert.Equal("0206240002", again.UnitInfo.ConfigurationInfo.SerialNumber);
                    Assert.Equal("9600,8,1,e", Text(again, "RTUCommsConfig"));
                    Assert.Equal(new[] { "MP1 - Main", "MP2 - Shop" }, FormAccess.Get<TreeView>(again, "MetersTreeView").Nodes.Cast<TreeNode>().Select(n => n.Text));
                    Assert.False(again.UnitInfo.CircuitsInfo[1].Enabled);
                }
                File.Delete(saved);
            }
        }

        static XmlElement Root(string file)
        {
            var doc = new XmlDocument();
            doc.Load(file);
            return doc.DocumentElement;
        }

        [Fact]
        public void OpenRefusesAnUnknownStartTagAndAFileWithoutModelNum()
        {
            using (var form = UnitConnectionTests.NewMainForm())
            {
                // Assert.Same below shows that neither refused file replaced the form's Unit
                // object.
                Unit before = form.UnitInfo;
                string unknown = TempFile("<POWERHAWK_9999_SETTINGS><ModelNum>9999-3P-10</ModelNum></POWERHAWK_9999_SETTINGS>");
                Assert.Contains("No unit model has the start tag POWERHAWK_9999_SETTINGS.", Open(form, unknown));
                string noModel = TempFile("<POWERHAWK_PH6320_SETTINGS><Time_Host>x</Time_Host></POWERHAWK_PH6320_SETTINGS>");
                Assert.Contains("The ModelNum tag does not exist in this config.", Open(form, noModel));
                Assert.Same(before, form.UnitInfo);
                File.Delete(unknown);
                File.Delete(noModel);
            }
        }

        [Fact]
        public void MeterNamesAndBadgesWithoutCircuitsGiveEachNamedMeterItsProbesOnce()
        {
            using (var form = UnitConnectionTests.NewMainForm())
            {
                Open(form, HandWritten);
                string absent = TempFile("<POWERHAWK_6320_TEMPLATE><ModelNum>PH6320-1P-20</ModelNum><Meter_Name>5,Gone</Meter_Name></POWERHAWK_6320_TEMPLATE>");
                string names = TempFile("<POWERHAWK_6320_TEMPLATE><ModelNum>PH6320-1P-20</ModelNum><MeterConfig>1</MeterConfig>"
                    + "<Meter_Name>0,Main</Meter_Name><Meter_Name>1,Shop</Meter_Name><Badge>1,Shop</Badge></POWERHAWK_6320_TEMPLATE>");
                // the read stops at the name of a meter the file hasn't got, and the unit is left without circuits
                Assert.ThrowsAny<Exception>(() => Open(form, absent, true));

                // The same form still opens a good template right after the failed one.
                Assert.Equal("", Open(form, names, true));
                Assert.Equal(new[] { "Main", "Shop" }, form.UnitInfo.CircuitsInfo.Select(m => m.Name));
                // Meter 1 has both a name and a Badge line, yet it ends up with one probe, not
                // two.
                Assert.Equal(new[] { 1, 1 }, form.UnitInfo.CircuitsInfo.Select(m => m.Probes.Count));
                File.Delete(absent);
                File.Delete(names);
            }
        }

        [Fact]
        public void SaveStopsOnABrokenValidationRule()
        {
            using (var form = UnitConnectionTests.NewMainForm())
            {
                Open(form, HandWritten);
                // Index -1 leaves the demand interval empty, which is the rule Save trips on.
                FormAccess.Get<ComboBox>(form, "cbDemandInterval").SelectedIndex = -1;
                string file = TempFile("unchanged");

                Assert.Contains("The configuration breaks a validation rule (Unknown)", Save(form, file));
                // Validation runs before anything is written, so the file keeps its earlier
                // content.
                Assert.Equal("unchanged", File.ReadAllText(file));
                File.Delete(file);
            }
        }

        [Fact]
        public void SendGoesToTheUnitAndATemplateKeepsTheIdentityOfTheUnitItIsLoadedOn()
        {
            using (var form = UnitConnectionTests.NewMainForm())
            {
                Open(form, HandWritten);
                string template = TempFile();
                Assert.Equal("", Save(form, template, true));
                // A template leaves out the unit's identity, so it can be loaded onto another
                // unit.
                Assert.Null(Root(template).SelectSingleNode("UnitSerial"));

                // Connecting first supplies the identity that the template is loaded onto: the
                // address and serial checked next come from the unit, and the settings come from
                // the file.
                UnitConnectionTests.Connect(form, "127.0.0.2");
                Assert.Equal("", Open(form, template, true));
                Assert.Equal("127.0.0.2", form.UnitInfo.ConfigurationInfo.IPAddress);
                Assert.Equal("0206240001", form.UnitInfo.ConfigurationInfo.SerialNumber);
                Assert.Equal("ntp.example.org", Text(form, "TextBoxNTPHost"));

                FormAccess.Get<TextBox>(form, "TextBoxNTPHost").Text = "sent.example.org";
                // Unit.Password is "password" until the unit's Set_Util_PW tag is set.
                FormAccess.Get<TextBox>(form, "CurrentUtilityPasswordBox").Text = "password";
                string shown = FormAccess.AnsweringMessageBoxes(() => FormAccess.Invoke(form, "SendMenuItem_Click"));
                Assert.Contains("The configuration was sent to the unit at 127.0.0.2.", shown);

                using (var again = UnitConnectionTests.NewMainForm())
                {
                    // The unit keeps values it was sent in its Tags, so a new connection reads
                    // back the sent NTP host and the RTU base address that came from the template.
                    UnitConnectionTests.Connect(again, "127.0.0.2");
                    Assert.Equal("sent.example.org", Text(again, "TextBoxNTPHost"));
                    Assert.Equal("17", Text(again, "RTUBaseAddress"));
                }
                File.Delete(template);
            }
        }

        [Fact]
        public void SendRefusesAWrongPasswordAndAUnitWithItsSwitchOff()
        {
            using (var form = UnitConnectionTests.NewMainForm())
            {
                UnitConnectionTests.Connect(form, "127.0.0.2");
                FormAccess.Invoke(form, "GetCurrentDemandResetCodeBtn_Click");
                Assert.Equal("1234", Text(form, "DemandResetPinBox"));
                // An empty interval would stop the send at validation, as the Save test shows, so
                // an interval is picked before the password is tried.
                FormAccess.Get<ComboBox>(form, "cbDemandInterval").SelectedIndex = 0;
                FormAccess.Get<TextBox>(form, "CurrentUtilityPasswordBox").Text = "wrong";
                string shown = FormAccess.AnsweringMessageBoxes(() => FormAccess.Invoke(form, "SendMenuItem_Click"));
                Assert.Contains("The unit refused the utility password", shown);

                // The same form is reconnected to a second unit, whose data gives its programming
                // switch a value other than "Prog On".
                UnitConnectionTests.Connect(form, "127.0.0.3");
                FormAccess.Get<ComboBox>(form, "cbDemandInterval").SelectedIndex = 0;
                FormAccess.Get<TextBox>(form, "CurrentUtilityPasswordBox").Text = "password";
                shown = FormAccess.AnsweringMessageBoxes(() => FormAccess.Invoke(form, "SendMenuItem_Click"));
                Assert.Contains("programming switch", shown);
            }
        }
    }
}
