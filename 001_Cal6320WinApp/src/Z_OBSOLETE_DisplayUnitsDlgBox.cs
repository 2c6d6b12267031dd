/*
 * A dialog that lists networked units of a chosen type and copies the selected unit's details into
 * the Unit passed to the constructor. Loading the form fills the type combo box and selects the
 * unit's current type. That fires SelectedIndexChanged, which runs InitList; the Refresh button
 * and every later type change run it again. For each unit InitList opens separate telnet
 * connections to read the firmware version and the programming-switch state. Ok reads the
 * highlighted row, queries further values and hides the dialog with DialogResult OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using C5;
using System.Collections.Specialized;
using System.Data;

namespace Cal6320WinApp
{
    public class Z_OBSOLETE_DisplayUnitsDlgBox : System.Windows.Forms.Form
    {
        #region Forms Variables

        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox cbLoadUnitConfiguration;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.DataGrid UnitsDataGrid;
        private System.Windows.Forms.Button btRefresh;
        private System.Windows.Forms.ComboBox cbUnitType;
        private System.Windows.Forms.Label label1;

        #endregion

        #region Member Variables
        private Unit UnitInfo;

        #endregion
        #region Forms Code

        /// <summary>
        /// AcceptButton and CancelButton set below make Enter trigger Ok and Esc trigger Cancel;
        /// btnCancel's own DialogResult sets the form result to Cancel when clicked.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Z_OBSOLETE_DisplayUnitsDlgBox));
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cbLoadUnitConfiguration = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.UnitsDataGrid = new System.Windows.Forms.DataGrid();
            this.btRefresh = new System.Windows.Forms.Button();
            this.cbUnitType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.UnitsDataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Location = new System.Drawing.Point(512, -16);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(2, 224);
            this.groupBox4.TabIndex = 23;
            this.groupBox4.TabStop = false;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(528, 16);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(99, 23);
            this.btnOk.TabIndex = 20;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(528, 80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(99, 23);
            this.btnCancel.TabIndex = 22;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cbLoadUnitConfiguration
            // 
            this.cbLoadUnitConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.cbLoadUnitConfiguration.Checked = true;
            this.cbLoadUnitConfiguration.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbLoadUnitConfiguration.Location = new System.Drawing.Point(360, 188);
            this.cbLoadUnitConfiguration.Name = "cbLoadUnitConfiguration";
            this.cbLoadUnitConfiguration.Size = new System.Drawing.Size(144, 16);
            this.cbLoadUnitConfiguration.TabIndex = 19;
            this.cbLoadUnitConfiguration.Text = "Load Unit Configuration";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(528, 184);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(98, 21);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 27;
            this.pictureBox1.TabStop = false;
            // 
            // UnitsDataGrid
            // 
            this.UnitsDataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.UnitsDataGrid.CaptionVisible = false;
            this.UnitsDataGrid.DataMember = "";
            this.UnitsDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.UnitsDataGrid.Location = new System.Drawing.Point(16, 16);
            this.UnitsDataGrid.Name = "UnitsDataGrid";
            this.UnitsDataGrid.ReadOnly = true;
            this.UnitsDataGrid.Size = new System.Drawing.Size(480, 160);
            this.UnitsDataGrid.TabIndex = 18;
            // 
            // btRefresh
            // 
            this.btRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btRefresh.Location = new System.Drawing.Point(528, 48);
            this.btRefresh.Name = "btRefresh";
            this.btRefresh.Size = new System.Drawing.Size(99, 23);
            this.btRefresh.TabIndex = 21;
            this.btRefresh.Text = "Refresh";
            this.btRefresh.Click += new System.EventHandler(this.btRefresh_Click);
            // 
            // cbUnitType
            // 
            this.cbUnitType.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cbUnitType.Location = new System.Drawing.Point(72, 186);
            this.cbUnitType.Name = "cbUnitType";
            this.cbUnitType.Size = new System.Drawing.Size(121, 21);
            this.cbUnitType.TabIndex = 28;
            this.cbUnitType.SelectedIndexChanged += new System.EventHandler(this.cbUnitType_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.label1.Location = new System.Drawing.Point(8, 184);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 24);
            this.label1.TabIndex = 29;
            this.label1.Text = "Unit Type:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DisplayUnitsDlgBox
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(642, 216);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbUnitType);
            this.Controls.Add(this.btRefresh);
            this.Controls.Add(this.UnitsDataGrid);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.cbLoadUnitConfiguration);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DisplayUnitsDlgBox";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = " Available Units";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormClosing);
            this.Load += new System.EventHandler(this.FormLoad);
            ((System.ComponentModel.ISupportInitialize)(this.UnitsDataGrid)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Constructors

        /// <summary>
        /// The checkbox mirrors the unit's LoadUnitConfiguration flag and is copied back only when
        /// Ok succeeds, so cancelling leaves the flag unchanged.
        /// </summary>
        public Z_OBSOLETE_DisplayUnitsDlgBox(Unit unit)
        {
            InitializeComponent();
            UnitInfo = unit;
            if (UnitInfo.LoadUnitConfiguration)
            {
                cbLoadUnitConfiguration.Checked = true;
            }
            else
            {
                cbLoadUnitConfiguration.Checked = false;
            }
        }

        #endregion

        #region Dispose
        private System.ComponentModel.Container components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Methods

        private void FormLoad(object sender, System.EventArgs e)
        {
            // Shows and paints the dialog before the selection at the end of this method starts
            // the per-unit queries.
            this.Show();
            this.Refresh();
            string[] TypeArray = new string[2];
            // Each enum name is split on the underscore and its second part listed, e.g. Unit_6320
            // gives 6320.
            string UnitTypeList = UnitType.Unit_6320.ToString();
            TypeArray = UnitTypeList.Split(Convert.ToChar("_"));
            cbUnitType.Items.Add(TypeArray[1]);
            UnitTypeList = UnitType.Unit_6420.ToString();
            TypeArray = UnitTypeList.Split(Convert.ToChar("_"));
            cbUnitType.Items.Add(TypeArray[1]);
            UnitTypeList = UnitType.Unit_3350.ToString();
            TypeArray = UnitTypeList.Split(Convert.ToChar("_"));
            cbUnitType.Items.Add(TypeArray[1]);
            UnitTypeList = UnitType.Unit_6312.ToString();
            TypeArray = UnitTypeList.Split(Convert.ToChar("_"));
            cbUnitType.Items.Add(TypeArray[1]);
            UnitTypeList = UnitType.Unit_6212.ToString();
            TypeArray = UnitTypeList.Split(Convert.ToChar("_"));
            cbUnitType.Items.Add(TypeArray[1]);
            UnitTypeList = UnitType.Unit_6412.ToString();
            TypeArray = UnitTypeList.Split(Convert.ToChar("_"));
            cbUnitType.Items.Add(TypeArray[1]);
            // Casting the type to an index requires the combo items to be in the same order as
            // UnitType's numeric values, and btnOk_Click casts back the same way. Setting the
            // index raises SelectedIndexChanged, which runs InitList.
            cbUnitType.SelectedIndex = (int)UnitInfo.Type;
        }

        private void InitList()
        {
            Cursor.Current = Cursors.WaitCursor;
            // DataSource is cleared here and only reassigned inside the loop, so with an empty
            // address list the grid stays unbound and Ok then gives Cancel.
            UnitsDataGrid.DataSource = null;
            DataTable m_Table = new DataTable();
            m_Table.Columns.Add(new DataColumn("IP Address", typeof(string)));
            m_Table.Columns.Add(new DataColumn("MAC Address", typeof(string)));
            m_Table.Columns.Add(new DataColumn("Firmware Version", typeof(string)));
            m_Table.Columns.Add(new DataColumn("Prog. Switch Status", typeof(string)));
            DataRow row;
            DataView m_DataView;
            StringCollection unitsList = Unit.GetUnitsIpAddressesList(cbUnitType.Text);

            string[] tempStrings = new string[2];
            foreach (string s in unitsList)
            {
                tempStrings = s.Split(Convert.ToChar(" "));
                // Each entry is expected as an address and a MAC separated by one space; an entry
                // that does not split into exactly two parts gets no row.
                if (tempStrings.Length == 2)
                {
                    row = m_Table.NewRow();
                    row[0] = tempStrings[0];
                    row[1] = tempStrings[1];
                    // Each row costs two connections, one for the firmware version and one for the
                    // switch state; an unreachable unit still gets a row showing Unknown and Off.
                    row[2] = GetFirmwareVersion(tempStrings[0]);
                    if (IsProgSwitchOn(tempStrings[0])) row[3] = "On"; else row[3] = "Off";
                    m_Table.Rows.Add(row);
                }

                // The view and a new table style with 110-pixel columns are rebuilt on every pass,
                // including passes whose entry was skipped.
                m_DataView = new DataView(m_Table);

                UnitsDataGrid.DataSource = m_DataView;

                DataGridTableStyle tableStyle = new DataGridTableStyle();
                foreach (DataColumn dc in m_Table.Columns)
                {
                    DataGridTextBoxColumn StringColumn = new DataGridTextBoxColumn();
                    StringColumn.MappingName = dc.ColumnName;
                    StringColumn.HeaderText = dc.ColumnName;
                    StringColumn.Width = 110;
                    tableStyle.GridColumnStyles.Add(StringColumn);
                }
                UnitsDataGrid.TableStyles.Add(tableStyle);
            }

            Cursor.Current = Cursors.Default;
        }


        /// <summary>
        /// Returns the fourth comma-separated field when the reply has exactly four fields and the
        /// third is not Unknown Tag; e.g. a reply a,b,OK,2.10 gives 2.10. A failed connection, an
        /// empty reply or any other field count leaves Unknown. Close runs only when Open
        /// succeeded.
        /// </summary>
        private string GetFirmwareVersion(string IPAddress)
        {
            string Version = "Unknown";
            Cursor.Current = Cursors.WaitCursor;
            Communications communication = new Communications(IPAddress, UnitInfoGrabber.TELNET_PORT);
            if (communication.Open())
            {
                Transaction transaction = new Transaction(communication.Stream, ResultsLogLevel.Normal);
                string cmd = "<Firmware></Firmware>";
                string ret = transaction.Execute(cmd);
                if (ret != "")
                {
                    try
                    {
                        int VersionStructureLenght = 4;
                        string[] Temp = new string[VersionStructureLenght];
                        Temp = ret.Split(Convert.ToChar(","));
                        if (Temp.Length == VersionStructureLenght)
                        {
                            if (Temp[2] != "Unknown Tag")
                            {
                                Version = Temp[3];
                            }
                        }
                    }
                    catch
                    {
                        Console.WriteLine();
                    }
                }
                this.Refresh();
                communication.Close();
            }
            Cursor.Current = Cursors.Default;
            return Version;
        }

        /// <summary>
        /// Parses the reply like GetFirmwareVersion but converts the fourth field to an int; a
        /// non-numeric field makes Convert.ToInt32 throw, which is caught and leaves -1, as does a
        /// failed connection.
        /// </summary>
        private int GetBuildNumber(string IPAddress)
        {
            int BuildNumber = -1;
            Cursor.Current = Cursors.WaitCursor;
            Communications communication = new Communications(IPAddress, UnitInfoGrabber.TELNET_PORT);
            if (communication.Open())
            {
                Transaction transaction = new Transaction(communication.Stream, ResultsLogLevel.Normal);
                string cmd = "<Build></Build>";
                string ret = transaction.Execute(cmd);
                if (ret != "")
                {
                    try
                    {
                        int VersionStructureLenght = 4;
                        string[] Temp = new string[VersionStructureLenght];
                        Temp = ret.Split(Convert.ToChar(","));
                        if (Temp.Length == VersionStructureLenght)
                        {
                            if (Temp[2] != "Unknown Tag")
                            {
                                BuildNumber = Convert.ToInt32(Temp[3]);
                            }
                        }
                    }
                    catch
                    {
                        Console.WriteLine();
                    }
                }

                this.Refresh();

                communication.Close();
            }
            Cursor.Current = Cursors.Default;
            return BuildNumber;
        }

        /// <summary>
        /// Sends the tag with ? as its content and parses the reply like GetFirmwareVersion,
        /// returning Unknown on any failure.
        /// </summary>
        private string GetSerialNumber(string IPAddress)
        {
            string SerialNumber = "Unknown";
            Cursor.Current = Cursors.WaitCursor;
            Communications communication = new Communications(IPAddress, UnitInfoGrabber.TELNET_PORT);
            if (communication.Open())
            {
                Transaction transaction = new Transaction(communication.Stream, ResultsLogLevel.Normal);
                string cmd = "<UnitSerial>?</UnitSerial>";
                string ret = transaction.Execute(cmd);
                if (ret != "")
                {
                    try
                    {
                        int VersionStructureLenght = 4;
                        string[] Temp = new string[VersionStructureLenght];
                        Temp = ret.Split(Convert.ToChar(","));
                        if (Temp.Length == VersionStructureLenght)
                        {
                            if (Temp[2] != "Unknown Tag")
                            {
                                SerialNumber = Temp[3];
                            }
                        }
                    }
                    catch
                    {
                        Console.WriteLine();
                    }
                }
                this.Refresh();
                communication.Close();
            }
            Cursor.Current = Cursors.Default;
            return SerialNumber;
        }

        /// <summary>
        /// Unlike the other queries, the third field is not checked. Only a four-field reply whose
        /// last field is exactly Prog On gives true; everything else, a failed connection included,
        /// gives false.
        /// </summary>
        private bool IsProgSwitchOn(string IPAddress)
        {
            bool rval = false;
            Cursor.Current = Cursors.WaitCursor;
            Communications communication = new Communications(IPAddress, UnitInfoGrabber.TELNET_PORT);
            if (communication.Open())
            {
                Transaction transaction = new Transaction(communication.Stream, ResultsLogLevel.Normal);
                string cmd = "<Read_Prog_Switch></Read_Prog_Switch>";
                string ret = transaction.Execute(cmd);
                if (ret != "")
                {
                    try
                    {
                        int VersionStructureLenght = 4;
                        string[] Temp = new string[VersionStructureLenght];
                        Temp = ret.Split(Convert.ToChar(","));
                        if (Temp.Length == VersionStructureLenght)
                        {
                            if (Temp[3] == "Prog On")
                            {
                                rval = true;
                            }
                        }
                    }
                    catch
                    {
                        Console.WriteLine();
                    }
                }

                this.Refresh();

                communication.Close();
            }

            Cursor.Current = Cursors.Default;

            return rval;
        }
        #endregion

        #region Events

        /// <summary>
        /// Columns are read by position, so they must stay in InitList's order: address, MAC,
        /// firmware, switch.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // fill the ConfigurationInfo from the selected unit
            if (UnitsDataGrid.DataSource != null)
            {
                DataView m_DataView = (DataView)UnitsDataGrid.DataSource;
                DataTable m_Table = m_DataView.Table;
                // With a bound view but no rows, nothing is set and the dialog stays open.
                if (m_Table.Rows.Count > 0)
                {
                    // Indexing the view, not the table, with CurrentRowIndex reads the row as the
                    // grid currently shows it.
                    UnitInfo.ConfigurationInfo.IPAddress = m_DataView[UnitsDataGrid.CurrentRowIndex][0].ToString();
                    UnitInfo.ConfigurationInfo.MacAddress = m_DataView[UnitsDataGrid.CurrentRowIndex][1].ToString();
                    if (m_DataView[UnitsDataGrid.CurrentRowIndex][3].ToString() == "On") UnitInfo.ConfigurationInfo.ProgSwitchStatus = true; else UnitInfo.ConfigurationInfo.ProgSwitchStatus = false;
                    UnitInfo.LoadUnitConfiguration = cbLoadUnitConfiguration.Checked;
                    UnitInfo.Type = (UnitType)cbUnitType.SelectedIndex;
                    UnitInfo.ConfigurationInfo.FirmwareVersion = m_DataView[UnitsDataGrid.CurrentRowIndex][2].ToString();
                    // The build number is not in the grid, so it costs one more connection here;
                    // the serial number is fetched only when the unit's configuration will not be
                    // loaded.
                    UnitInfo.ConfigurationInfo.BuildNumber = GetBuildNumber(UnitInfo.ConfigurationInfo.IPAddress);
                    if (!UnitInfo.LoadUnitConfiguration)
                    {
                        UnitInfo.ConfigurationInfo.SerialNumber = GetSerialNumber(UnitInfo.ConfigurationInfo.IPAddress);
                    }
                    // The Unit has already been updated in place; the caller learns the outcome
                    // from DialogResult.
                    DialogResult = DialogResult.OK;
                    this.Hide();
                }
            }
            else
            {
                // With no bound list, Ok behaves like Cancel and leaves the Unit untouched.
                DialogResult = DialogResult.Cancel;
                this.Hide();
            }
        }

        /// <summary>
        /// The button's DialogResult is Cancel, so the form result is already set when this runs.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Hide();
        }

        private void FormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.DialogResult == DialogResult.Cancel)
            {
            }
        }

        private void btRefresh_Click(object sender, System.EventArgs e)
        {
            InitList();
        }

        private void cbUnitType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Every type change rebuilds the whole list, repeating the per-unit queries for the
            // newly chosen type.
            InitList();
        }

        #endregion
    }
}
