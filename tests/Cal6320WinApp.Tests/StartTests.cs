/*
 * Starts the program's two entry screens in process and checks what they show. The main form is
 * opened behind a factory login to check the default choices that fill its combos, its meter tree
 * and its circuit name. The login dialog is opened on a licence file that the test writes to a
 * temporary path, to check that a user name and password it cannot open the licence with are
 * refused.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Cal6320WinApp.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Supplies no icon or images; LoginStream opens the file named by Licence each time it is
        /// read, so Licence must name an existing file before the dialog asks for it.
        /// </summary>
        class LicenceRules : IUIInterfaceRules
        {
            public string Licence;
            public string ProgramName { get { return "PowerHawk Configuration Tool"; } }
            public Stream PIcon { get { return null; } }
            public System.Drawing.Image AboutImage { get { return null; } }
            public System.Drawing.Image LoginImage { get { return null; } }
            public FileStream LoginStream { get { return new FileStream(Licence, FileMode.Open, FileAccess.Read); } }
        }

        [Fact]
        public void MainFormBehindTheLoginFillsItsCombosAndShowsTheDefaultCircuits()
        {
            // The assertions below are made after Show, once the form has loaded, and they give
            // the defaults it picks with no unit connected.
            using (var form = new Cal6320WinApp(new UserLogin("Factory", "Factory", UserLoginType.Factory), new ProgramRules()))
            {
                form.Show();

                Assert.Equal("PowerHawk Configuration Tool", form.Text);
                Assert.NotEmpty(FormAccess.Get<ComboBox>(form, "cbReportingTimeZone").Items);
                // Items[5] is the sixth entry of the interval list.
                Assert.Equal("60", FormAccess.Get<ComboBox>(form, "cbInterval").Items[5]);
                Assert.Contains("Energy (KWH)", FormAccess.Get<ComboBox>(form, "cbMsrmtType").Items.Cast<object>());
                Assert.Equal("6412-120V-3P-08", FormAccess.Get<ComboBox>(form, "cbModelNumber").Text);
                Assert.Equal("PH6412_V120", FormAccess.Get<ComboBox>(form, "FWComboBoxSFG").Text);
                Assert.Equal("Dorsaro", FormAccess.Get<ComboBox>(form, "SkinCombo").Text);
                Assert.Equal("6412-120V", FormAccess.Get<ComboBox>(form, "FWComboBoxSkin").Text);

                TreeView meters = FormAccess.Get<TreeView>(form, "MetersTreeView");
                // The default tree holds 8 meter nodes, each with probe child nodes whose text
                // gives probe, phase and current rating.
                Assert.Equal(8, meters.Nodes.Count);
                Assert.Equal("MP1 - Meter 1", meters.Nodes[0].Text);
                Assert.Equal("Probe 1-2 - B - 5 A", meters.Nodes[0].Nodes[1].Text);
                Assert.Equal("Meter 1", FormAccess.Get<TextBox>(form, "txtCircuitName").Text);
            }
        }

        [Fact]
        public void LoginWithAPasswordThatDoesNotOpenTheLicenceIsRefused()
        {
            // The licence file holds a single text line, which the dialog must fail to open with
            // the Factory password typed below.
            string licence = Path.GetTempFileName();
            File.WriteAllText(licence, "q83vEjRWeJBiTbfJk2Ar0w==\r\n");
            var login = new UserLogin();
            using (var dlg = new LoginDlgBox(login, new LicenceRules { Licence = licence }))
            {
                dlg.Show();
                FormAccess.Get<TextBox>(dlg, "txtUserName").Text = "Factory";
                FormAccess.Get<TextBox>(dlg, "txtPassword").Text = "Factory";

                // btOk_Click runs with any message boxes answered, and the texts they showed are
                // collected into shown.
                string shown = FormAccess.AnsweringMessageBoxes(() => FormAccess.Invoke(dlg, "btOk_Click"));

                Assert.Contains("Invalid User Name or Password!", shown);
                // A refused login keeps the dialog's result short of OK and leaves login.Name
                // unset.
                Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
                Assert.Null(login.Name);
            }
            // The temporary licence is removed once the dialog has been disposed.
            File.Delete(licence);
        }
    }
}
