/*
 * Drives the main form's menu handlers through reflection. About is checked with a rules object
 * that renames the program, Exit is checked for disposing the form, and the web pages tab is
 * checked before and after connecting to a unit of the UnitStandIn fixture. Dialogs opened by a
 * handler are answered by FormAccess.AnsweringMessageBoxes, whose callback is given any visible
 * modal form on a timer tick when no message box is open.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace Cal6320WinApp.Tests
{
    /// <summary>
    /// Help > About..., Unit > Exit and the Meter Web Pages tab.
    /// </summary>
    public class MainMenuTests : IClassFixture<UnitStandIn>
    {
        /// <summary>
        /// Passes the streams and images through to ProgramRules and replaces only ProgramName, so
        /// the About title can be told apart from the program's own name.
        /// </summary>
        class NamedRules : IUIInterfaceRules
        {
            readonly ProgramRules rules = new ProgramRules();
            public string ProgramName { get { return "Test Bench Tool"; } }
            public Stream PIcon { get { return rules.PIcon; } }
            public System.Drawing.Image AboutImage { get { return rules.AboutImage; } }
            public System.Drawing.Image LoginImage { get { return rules.LoginImage; } }
            public FileStream LoginStream { get { return rules.LoginStream; } }
        }

        [Fact]
        public void AboutShowsTheRulesNameTheVersionAndTheBuildDate()
        {
            using (var form = new Cal6320WinApp(new UserLogin("Factory", "Factory", UserLoginType.Factory), new NamedRules()))
            {
                form.Show();
                string title = null, version = null, date = null, systemInfo = null;
                string shown = FormAccess.AnsweringMessageBoxes(() => FormAccess.Invoke(form, "AboutMenuItem_Click"), dialog =>
                {
                    // The callback is called on every tick while the dialog stays up, so this
                    // guard reads the About box once and ignores any other modal form.
                    if (title != null || !(dialog is AboutDlgBox))
                        return;
                    title = dialog.Text;
                    version = FormAccess.Get<Label>(dialog, "VersionLbl").Text;
                    date = FormAccess.Get<Label>(dialog, "Label3").Text;
                    // the system information program is absent here: its error is shown
                    systemInfo = FormAccess.AnsweringMessageBoxes(() => FormAccess.Invoke(dialog, "SystemInfoButton_Click"));
                    // Closing the dialog lets the About handler return, which ends the outer
                    // action; without this step the outer call would not finish.
                    FormAccess.Invoke(dialog, "OkButton_Click");
                });

                Assert.Equal("Test Bench Tool", title);
                Assert.Equal("Version: " + typeof(Cal6320WinApp).Assembly.GetName().Version, version);
                DateTime built = File.GetLastWriteTimeUtc(typeof(Cal6320WinApp).Assembly.Location);
                // The expected date is the assembly file's last write time in UTC, formatted with
                // the current culture's month name.
                Assert.Equal("Release date: " + built.ToString("MMMM dd, yyyy"), date);
                Assert.NotEqual("", systemInfo.Trim());
                // No message box is expected from the About handler itself, because the system
                // information error was taken by the inner call.
                Assert.Equal("", shown);
            }
        }

        [Fact]
        public void ExitClosesTheProgramWindow()
        {
            var form = UnitConnectionTests.NewMainForm();
            FormAccess.Invoke(form, "ExitMenuItem_Click");
            // There is no using block here because the handler is expected to have disposed the
            // form already.
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void MeterWebPagesShowTheConnectedUnitsPages()
        {
            using (var form = UnitConnectionTests.NewMainForm())
            {
                TabControl tabs = FormAccess.Get<TabControl>(form, "UnitInformationTabControl");
                TabPage web = FormAccess.Get<TabPage>(form, "MeterWebPagesTab");
                ToolStripStatusLabel status = FormAccess.Get<ToolStripStatusLabel>(form, "AppStatusLabel");

                // no unit connected: nothing to navigate to, the tab still opens
                tabs.SelectedTab = web;
                Assert.Same(web, tabs.SelectedTab);
                Assert.Equal("No unit connected: there are no meter web pages to show.", status.Text);

                // Selecting another tab first makes the later selection of the web tab a change
                // again, so its selection handling runs with the unit connected.
                tabs.SelectedIndex = 0;
                Assert.Equal("", UnitConnectionTests.Connect(form, "127.0.0.2"));
                tabs.SelectedTab = web;

                Assert.Equal("Meter Web Pages: http://127.0.0.2/", status.Text);
                string page = new WebClient().DownloadString("http://127.0.0.2/");
                Assert.Contains("PowerHawk 6412-120V-3P-08", page);
                Assert.Contains("0206240001", page);
            }
        }
    }
}
