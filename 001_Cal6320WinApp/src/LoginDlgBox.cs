/*
 * Prompts for a user name and password and accepts them only when the first line of the stream
 * from UiRules.LoginStream, decrypted with the typed password, equals the user name followed by
 * Encryption.MeterShop. On a match, btOk_Click copies both values into the caller's UserLogin
 * object and sets DialogResult to OK. Otherwise it shows a warning and leaves the form open. The
 * Load handler takes the title and image from UiRules.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Encryption;

namespace Cal6320WinApp
{
    public class LoginDlgBox : Form
    {
        private TextBox txtUserName;
        private Label label1;
        private Label label2;
        private Button btOk;
        private GroupBox groupBox4;
        private Button btCancel;
        private TextBox txtPassword;
        private PictureBox PictureBoxLoginImage;

        private IUIInterfaceRules UiRules;
        /// <summary>
        /// This is the caller's object, and it is filled only on a successful login, so Name and
        /// Password should be read only after DialogResult is OK.
        /// </summary>
        public UserLogin LoginInfo;

        private System.ComponentModel.Container components = null;

        #region Constructors / Destructors
        public LoginDlgBox( UserLogin userLogin, IUIInterfaceRules Ui)
        {
            LoginInfo = userLogin;
            UiRules = Ui;
            this.InitializeComponent();
        }
		#endregion

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btOk = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btCancel = new System.Windows.Forms.Button();
            this.PictureBoxLoginImage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxLoginImage)).BeginInit();
            this.SuspendLayout();
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(115, 18);
            this.txtUserName.MaxLength = 15;
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(120, 22);
            this.txtUserName.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(38, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 19);
            this.label1.TabIndex = 1;
            this.label1.Text = "User Name:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(38, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 19);
            this.label2.TabIndex = 3;
            this.label2.Text = "Password:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(115, 55);
            this.txtPassword.MaxLength = 15;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(120, 22);
            this.txtPassword.TabIndex = 2;
            // 
            // btOk
            // 
            this.btOk.Location = new System.Drawing.Point(319, 15);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(90, 27);
            this.btOk.TabIndex = 4;
            this.btOk.Text = "Ok";
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(260, -4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(4, 185);
            this.groupBox4.TabIndex = 24;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Units";
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(319, 52);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(90, 27);
            this.btCancel.TabIndex = 25;
            this.btCancel.Text = "Cancel";
            // 
            // PictureBoxLoginImage
            // 
            this.PictureBoxLoginImage.InitialImage = global::Cal6320WinApp.Properties.Resources.database;
            this.PictureBoxLoginImage.Location = new System.Drawing.Point(288, 100);
            this.PictureBoxLoginImage.Name = "PictureBoxLoginImage";
            this.PictureBoxLoginImage.Size = new System.Drawing.Size(153, 64);
            this.PictureBoxLoginImage.TabIndex = 27;
            this.PictureBoxLoginImage.TabStop = false;
            // 
            // LoginDlgBox
            // 
            this.AcceptButton = this.btOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(468, 182);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.PictureBoxLoginImage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "LoginDlgBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.LoginDlgBox_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxLoginImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void btOk_Click(object sender, System.EventArgs e)
        {
            bool error = false;
            string licenceSt = string.Empty;

            // An empty result means the stream could not be read and GetLicenseContents has
            // already warned, so the click ends here without the invalid-credentials message.
            if ((licenceSt = GetLicenseContents()) != string.Empty)
            {
                try
                {
                    // The typed password serves as the decryption key, and any exception from
                    // decrypting or comparing is caught below and treated like a mismatch.
                    string license = Encryption.Encryption.Decrypt(licenceSt, txtPassword.Text);
                    // For example, user "abc" passes only if the decrypted line equals "abc"
                    // followed by the MeterShop value exactly.
                    if (txtUserName.Text + Encryption.Encryption.MeterShop == license)
                    {
                        LoginInfo.Name = txtUserName.Text;
                        LoginInfo.Password = txtPassword.Text;
                        // Setting OK ends a ShowDialog call, while on failure DialogResult stays
                        // unchanged so the user can retry.
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        error = true;
                    }
                }
                catch
                {
                    error = true;
                }
                if( error )
                {
                    MessageBox.Show("Invalid User Name or Password!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }		

        /// <summary>
        /// Reads just the first line of the stream, warns and returns empty if opening or reading
        /// throws, and closes the reader and stream in every case.
        /// </summary>
        private string GetLicenseContents()
        {
            string licStr = string.Empty;
            FileStream fileLic = null;
            StreamReader fileLicReader = StreamReader.Null;
            string localPath = AppDomain.CurrentDomain.BaseDirectory;

            try
            {
                fileLic = UiRules.LoginStream;
                fileLicReader = new StreamReader(fileLic);
                licStr = fileLicReader.ReadLine();
            }
            catch (Exception e)
            {
                MessageBox.Show("Unable to open Licence file! \n" + e.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // StreamReader.Null marks that no reader was created, so only a real reader is
                // closed.
                if (fileLicReader != StreamReader.Null) fileLicReader.Close();
                if( fileLic != null ) fileLic.Close();
            }

            return licStr;
        }

        private void LoginDlgBox_Load(object sender, EventArgs e)
        {
            // Each close request first hides the form, and the close itself is not cancelled.
            this.Closing +=new System.ComponentModel.CancelEventHandler((o, a) => ((Form)o).Visible = false);
            this.Text = UiRules.ProgramName + " Login";
            PictureBoxLoginImage.Image = UiRules.LoginImage;
            PictureBoxLoginImage.Visible = true;
            // Moves the image left of the designer position of 288.
            PictureBoxLoginImage.Location = new System.Drawing.Point(248, 100);
        }

    }
}
