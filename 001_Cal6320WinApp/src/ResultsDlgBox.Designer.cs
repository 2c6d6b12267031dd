namespace Cal6320WinApp
{
    partial class ResultsDlgBox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private System.Windows.Forms.DataGrid ResultsDataGrid;
        private System.Windows.Forms.Button btClose;
        internal System.Windows.Forms.GroupBox groupBox7;

        #region Windows Form Designer generated code
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ResultsDataGrid = new System.Windows.Forms.DataGrid();
            this.btClose = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.ResultsDataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // ResultsDataGrid
            // 
            this.ResultsDataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ResultsDataGrid.DataMember = "";
            this.ResultsDataGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.ResultsDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.ResultsDataGrid.Location = new System.Drawing.Point(19, 28);
            this.ResultsDataGrid.Name = "ResultsDataGrid";
            this.ResultsDataGrid.ReadOnly = true;
            this.ResultsDataGrid.Size = new System.Drawing.Size(365, 217);
            this.ResultsDataGrid.TabIndex = 0;
            // 
            // btClose
            // 
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(422, 46);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(90, 27);
            this.btClose.TabIndex = 67;
            this.btClose.Text = "Close";
            // 
            // groupBox7
            // 
            this.groupBox7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox7.Location = new System.Drawing.Point(403, 9);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(3, 245);
            this.groupBox7.TabIndex = 66;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "groupBox7";
            // 
            // ResultsDlgBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(528, 269);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.ResultsDataGrid);
            this.Name = "ResultsDlgBox";
            this.Text = "View Calibration Results";
            this.Load += new System.EventHandler(this.FormLoad);
            ((System.ComponentModel.ISupportInitialize)(this.ResultsDataGrid)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
