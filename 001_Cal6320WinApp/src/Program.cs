using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using log4net.Config;

namespace Cal6320WinApp
{
    /// <summary>
    /// The program's name, images, icon and licence, for the login and about dialogs.
    /// </summary>
    public class ProgramRules : IUIInterfaceRules
    {
        /// <summary>
        /// The licence file beside the program.
        /// </summary>
        public static readonly string LicenceFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cal6320WinApp.lic");

        public string ProgramName
        {
            get { return "PowerHawk Configuration Tool"; }
        }

        public Stream PIcon
        {
            get
            {
                MemoryStream icon = new MemoryStream();
                ((Icon)new ComponentResourceManager(typeof(Cal6320WinApp)).GetObject("$this.Icon")).Save(icon);
                icon.Position = 0;
                return icon;
            }
        }

        public Image AboutImage
        {
            get { return Properties.Resources.Dorsaro; }
        }

        public Image LoginImage
        {
            get { return Properties.Resources.database; }
        }

        public FileStream LoginStream
        {
            get { return new FileStream(LicenceFile, FileMode.Open, FileAccess.Read); }
        }
    }

    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            XmlConfigurator.Configure();
            Application.EnableVisualStyles();

            IUIInterfaceRules rules = new ProgramRules();
            UserLogin login = new UserLogin();
            using (LoginDlgBox loginDlg = new LoginDlgBox(login, rules))
            {
                if (loginDlg.ShowDialog() != DialogResult.OK)
                    return;
            }

            // A name the table does not know logs in as the meter shop its licence is for.
            UserLogin known = (UserLogin)new UserLoginTable().List[login.Name];
            login.Type = known != null ? known.Type : UserLoginType.MeterShop;

            Application.Run(new Cal6320WinApp(login, rules));
        }
    }
}
