/*
 * Builds a dialog that asks the user for input. Callers add label-and-field pairs to the prompt
 * panel and keep the returned TextBox or ComboBox, so they can read its value after the dialog
 * closes. When the form loads, InputFrm_Load adds OK or Yes/No buttons that set the DialogResult.
 * It centres those buttons with padding and makes the form taller when the prompts overflow the
 * panel. The button set must be chosen before the form loads, because the buttons are only created
 * then.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cal6320WinApp.Dialogs
{
    public class InputFrm : Form
    {
        private IContainer components = null;
        /// <summary>
        /// Picks the buttons that Load creates, defaulting to OK; Load handles only OK and YesNo,
        /// and any other value throws NotImplementedException there.
        /// </summary>
        private MessageBoxButtons _type = MessageBoxButtons.OK;

        public InputFrm()
        {
            InitializeComponent();
        }

        public TextBox AddUserPrompt(string label)
        {
            // A null default leaves the text box empty.
            return AddUserPrompt(label, null);
        }

        public TextBox AddUserPrompt(string label, string defaultText)
        {
            // Each prompt adds two controls to the flow panel, the label first and then its field,
            // so the order of calls sets the order on screen.
            LayoutManager.Controls.Add(new Label() { Text = label, AutoSize = true, Anchor = AnchorStyles.None });

            var tb = new TextBox() { Text = defaultText, Anchor = AnchorStyles.None };
            LayoutManager.Controls.Add(tb);
            return tb;
        }

        public ComboBox AddUserChoicePrompt(string label, IList<string> items)
        {
            LayoutManager.Controls.Add(new Label() { Text = label, Anchor = AnchorStyles.None });
            ComboBox cb = new ComboBox() { Anchor = AnchorStyles.None };
            // DropDownList allows only the listed items, and nothing is selected until the user
            // picks one.
            cb.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (string s in items)
            {
                cb.Items.Add(s);
            }
            LayoutManager.Controls.Add(cb);
            return cb;
        }

        public void MakeYesNoForm()
        {
            // Has effect only if called before the form loads, since Load reads _type once to
            // create the buttons.
            _type = MessageBoxButtons.YesNo;
        }

        void InputFrm_Load(object sender, EventArgs e)
        {
            int padding = 0;
            Rectangle formSize = this.ClientRectangle;
            int totalHeight = 0;
            
            // The heights are summed before any button is added, so the new buttons are not
            // counted.
            foreach (Control c in LayoutManager.Controls)
            {
                totalHeight += c.Height;
            }
            foreach (Control c in BtnsPanel.Controls)
            {
                totalHeight += c.Height;
            }
            switch (_type)
            {
                case MessageBoxButtons.OK:
                    var ok = new Button() { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.None };
                    // With the panel width of 252 and a default button width of 75, padding = (252
                    // - 75) / 2 = 88 on each side; for Yes/No it is (252 - 75 - 75 - 5) / 2 = 48.
                    padding = (BtnsPanel.Width - ok.Width) / 2;
                    BtnsPanel.Padding = new Padding(padding, 4, padding, 4);
                    BtnsPanel.Controls.Add(ok);
                    break;
                case MessageBoxButtons.YesNo:
                    var yes = new Button() { Text = "Yes", DialogResult = DialogResult.Yes, Anchor = AnchorStyles.None };
                    var no = new Button() { Text = "No", DialogResult = DialogResult.No, Anchor = AnchorStyles.None };
                    padding = (BtnsPanel.Width - yes.Width - no.Width - 5) / 2;
                    BtnsPanel.Padding = new Padding(padding, 4, padding, 4);
                    BtnsPanel.Controls.Add(yes);
                    BtnsPanel.Controls.Add(no);
                    break;
                default:
                    throw new NotImplementedException();
            }
            // The form only grows, by the amount the summed heights exceed the prompt panel, which
            // grows with it. It never shrinks.
            if (totalHeight > LayoutManager.Height)
            {
                this.Height += (totalHeight - LayoutManager.Height);
            }
        }
        /// <summary>
        /// The components container is disposed only on an explicit Dispose call, not during
        /// finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.LayoutManager = new System.Windows.Forms.FlowLayoutPanel();
            this.BtnsPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // LayoutManager
            // 
            this.LayoutManager.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.LayoutManager.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.LayoutManager.Location = new System.Drawing.Point(3, 12);
            this.LayoutManager.Name = "LayoutManager";
            this.LayoutManager.Size = new System.Drawing.Size(271, 44);
            this.LayoutManager.TabIndex = 3;
            // 
            // BtnsPanel
            // 
            this.BtnsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnsPanel.Location = new System.Drawing.Point(13, 63);
            this.BtnsPanel.Name = "BtnsPanel";
            this.BtnsPanel.Size = new System.Drawing.Size(252, 30);
            this.BtnsPanel.TabIndex = 4;
            this.BtnsPanel.WrapContents = false;
            // 
            // InputFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(277, 98);
            this.Controls.Add(this.BtnsPanel);
            this.Controls.Add(this.LayoutManager);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Please enter requested data";
            this.Load += new System.EventHandler(this.InputFrm_Load);
            this.ResumeLayout(false);
        }

        #endregion
        /// <summary>
        /// Holds the prompt pairs; because it is anchored on all four sides, it stretches along
        /// with the height added in Load.
        /// </summary>
        private FlowLayoutPanel LayoutManager;
        private FlowLayoutPanel BtnsPanel;
    }

}
