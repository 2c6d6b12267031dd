/*
 * Shows an About dialog whose title, icon and image come from the IUIInterfaceRules passed to the
 * constructor. On Load it fills the version label from the assembly version and the release-date
 * label from the linker timestamp in the executable's PE header, replacing the designer's
 * placeholder text. The Ok button closes the form, and System Info starts msinfo32 from a fixed
 * path, reporting any start failure in a message box.
 */
namespace Cal6320WinApp
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Reflection;
    using System.Diagnostics;
    using System.IO;


    /// <summary>
    /// About dialog box.
    /// </summary>
    public class AboutDlgBox : System.Windows.Forms.Form
    {
        internal Button SystemInfoButton;
        internal Button OkButton;
        public Label Label3;
        internal Label Label2;
        internal GroupBox GroupBox1;
        internal Label VersionLbl;
        internal GroupBox groupBox2;
        internal Label LabelApplicationName;
        private PictureBox PictureBoxAboutImage;
        private Container components = null;


        /// <summary>
        /// Initializes a new instance of the <see cref="AboutDlgBox"/> class.
        /// </summary>
        /// <param name="UiRules">The UI rules.</param>
        public AboutDlgBox(IUIInterfaceRules UiRules)
        {
            // This has to run first: it creates PictureBoxAboutImage and sets Text to "About...",
            // which the next lines then overwrite.
            InitializeComponent();
            this.Text = UiRules.ProgramName;
            this.Icon = new Icon(UiRules.PIcon);
            this.PictureBoxAboutImage.Image = UiRules.AboutImage;
            this.PictureBoxAboutImage.Visible = true;
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Form"></see> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer-owned components are released only on an explicit dispose; the base
            // form is always disposed.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDlgBox));
            this.SystemInfoButton = new System.Windows.Forms.Button();
            this.OkButton = new System.Windows.Forms.Button();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.LabelApplicationName = new System.Windows.Forms.Label();
            this.VersionLbl = new System.Windows.Forms.Label();
            this.PictureBoxAboutImage = new System.Windows.Forms.PictureBox();
            this.GroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxAboutImage)).BeginInit();
            this.SuspendLayout();
            // 
            // SystemInfoButton
            // 
            this.SystemInfoButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SystemInfoButton.Location = new System.Drawing.Point(356, 59);
            this.SystemInfoButton.Name = "SystemInfoButton";
            this.SystemInfoButton.Size = new System.Drawing.Size(96, 26);
            this.SystemInfoButton.TabIndex = 19;
            this.SystemInfoButton.Text = "System Info";
            this.SystemInfoButton.Click += new System.EventHandler(this.SystemInfoButton_Click);
            // 
            // OkButton
            // 
            this.OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OkButton.Location = new System.Drawing.Point(356, 22);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(96, 27);
            this.OkButton.TabIndex = 18;
            this.OkButton.Text = "Ok";
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // Label3
            // 
            this.Label3.Font = new System.Drawing.Font("Arial", 9F);
            this.Label3.Location = new System.Drawing.Point(27, 62);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(253, 18);
            this.Label3.TabIndex = 17;
            this.Label3.Text = "Release date: July 14, 2011";
            this.Label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Label3.UseMnemonic = false;
            // 
            // Label2
            // 
            this.Label2.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            this.Label2.Font = new System.Drawing.Font("Arial", 8F);
            this.Label2.Location = new System.Drawing.Point(27, 121);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(197, 25);
            this.Label2.TabIndex = 16;
            this.Label2.Text = "Copyright © 2007-2014";
            this.Label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GroupBox1
            // 
            this.GroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GroupBox1.Controls.Add(this.groupBox2);
            this.GroupBox1.Location = new System.Drawing.Point(315, 1);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(2, 170);
            this.GroupBox1.TabIndex = 15;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "GroupBox1";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Location = new System.Drawing.Point(70, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(3, 31);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "groupBox2";
            // 
            // LabelApplicationName
            // 
            this.LabelApplicationName.Font = new System.Drawing.Font("Arial", 11F);
            this.LabelApplicationName.Location = new System.Drawing.Point(26, 18);
            this.LabelApplicationName.Name = "LabelApplicationName";
            this.LabelApplicationName.Size = new System.Drawing.Size(279, 46);
            this.LabelApplicationName.TabIndex = 14;
            this.LabelApplicationName.Text = "PowerHawk Configuration Tool";
            this.LabelApplicationName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // VersionLbl
            // 
            this.VersionLbl.Font = new System.Drawing.Font("Arial", 8F);
            this.VersionLbl.Location = new System.Drawing.Point(27, 81);
            this.VersionLbl.Name = "VersionLbl";
            this.VersionLbl.Size = new System.Drawing.Size(265, 19);
            this.VersionLbl.TabIndex = 29;
            this.VersionLbl.Text = "Version: ";
            this.VersionLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.VersionLbl.UseMnemonic = false;
            // 
            // PictureBoxAboutImage
            // 
            this.PictureBoxAboutImage.ErrorImage = null;
            this.PictureBoxAboutImage.InitialImage = ((System.Drawing.Image)(resources.GetObject("PictureBoxAboutImage.InitialImage")));
            this.PictureBoxAboutImage.Location = new System.Drawing.Point(339, 111);
            this.PictureBoxAboutImage.Name = "PictureBoxAboutImage";
            this.PictureBoxAboutImage.Size = new System.Drawing.Size(148, 56);
            this.PictureBoxAboutImage.TabIndex = 30;
            this.PictureBoxAboutImage.TabStop = false;
            // 
            // AboutDlgBox
            // 
            this.AcceptButton = this.OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(485, 179);
            this.Controls.Add(this.VersionLbl);
            this.Controls.Add(this.SystemInfoButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.GroupBox1);
            this.Controls.Add(this.LabelApplicationName);
            this.Controls.Add(this.PictureBoxAboutImage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AboutDlgBox";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About...";
            this.Load += new System.EventHandler(this.AboutDlgBox_Load);
            this.GroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxAboutImage)).EndInit();
            this.ResumeLayout(false);
        }

        private void OkButton_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void SystemInfoButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                string info = "C:\\Program Files\\Common Files\\Microsoft Shared\\MSInfo\\msinfo32.exe";
                ProcessStartInfo pInfo = new ProcessStartInfo();
                pInfo.FileName = info;
                Process p = Process.Start(pInfo);
                // Process.Start can return null when no new process is started; disposing only
                // releases the handle and leaves msinfo32 running.
                if (p != null) p.Dispose();
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing executable, is shown to the user instead of
                // propagating out of the click handler.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Retrieves the linker timestamp.
        /// </summary>
        /// <returns></returns>
        private DateTime RetrieveLinkerTimestamp()
        {
            // The file read is that of the assembly whose method calls this one.
            string filePath = System.Reflection.Assembly.GetCallingAssembly().Location;
            const int c_PeHeaderOffset = 60;
            const int c_LinkerTimestampOffset = 8;
            byte[] b = new byte[2048];
            Stream s = null;

            try
            {
                s = new FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                // Only the first 2048 bytes are read, so the PE header must start within them.
                s.Read(b, 0, 2048);
            }
            finally
            {
                if (s != null)
                {
                    s.Close();
                }
            }

            // Offset 60 in the DOS header holds the PE header's file offset; the timestamp sits 8
            // bytes past it, after the 4-byte signature, machine and section count, so a header at
            // 128 gives a timestamp at 136.
            int i = System.BitConverter.ToInt32(b, c_PeHeaderOffset);
            int secondsSince1970 = System.BitConverter.ToInt32(b, i + c_LinkerTimestampOffset);
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
            // The stamp counts seconds since the Unix epoch in UTC.
            dt = dt.AddSeconds(secondsSince1970);
            // The whole local UTC offset is applied, minutes included.
            dt = dt.Add(TimeZone.CurrentTimeZone.GetUtcOffset(dt));
            return dt;
        }

        private void AboutDlgBox_Load(object sender, System.EventArgs e)
        {
            VersionLbl.Text = string.Format("Version: {0}", this.GetType().Assembly.GetName().Version);
            // The format gives the full month name, a two-digit day and a four-digit year.
            Label3.Text = string.Format("Release date: {0}", RetrieveLinkerTimestamp().ToString("MMMM dd, yyyy"));
        }
    }
}
