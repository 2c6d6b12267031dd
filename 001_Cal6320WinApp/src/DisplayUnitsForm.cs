using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;


namespace Cal6320WinApp
{

/// <summary>
/// Dialog that broadcasts a UDP discovery and lets the operator pick a unit from the responses.
/// </summary>
public class DisplayUnitsForm : System.Windows.Forms.Form
{
	// UI components
	#region UI Components

	private System.Windows.Forms.GroupBox groupBox4;
	private System.Windows.Forms.Button btnOk;
	private System.Windows.Forms.Button btnCancel;
	private System.Windows.Forms.DataGrid UnitsDataGrid;
	private System.Windows.Forms.Button ButtonRefresh;
	private System.Windows.Forms.RichTextBox TextBoxProgress;
	private System.Windows.Forms.GroupBox groupBox1;
	private System.Windows.Forms.PictureBox PictureBoxDorsaro;
	private System.Windows.Forms.PictureBox PictureBoxZallanex;
	private System.Windows.Forms.CheckBox CheckBoxLoadConfig;

	#endregion

	// list container used to track the units that are discovered
	private System.Collections.SortedList discoveredUnits;
	// contains the unit info for the row the user has selected
	private DiscoveredUnitInfo selectedUnit;

	// UDP object handles discovery of units on the network
	private UDPDiscoverer discoverer;
	// used for UI display of info
	private System.Data.DataTable dataTable;
	// maintains the order of discovered unit info for the UI 
	private System.Collections.ArrayList rowsToUnits;
	// flag to indicate if the discovery is in progress
	private bool discoveryInProgress;

	/// <summary>
	/// Initialize.
	/// </summary>
	private void InitializeComponent()
	{
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayUnitsForm));
        this.groupBox4 = new System.Windows.Forms.GroupBox();
        this.btnOk = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.CheckBoxLoadConfig = new System.Windows.Forms.CheckBox();
        this.PictureBoxDorsaro = new System.Windows.Forms.PictureBox();
        this.UnitsDataGrid = new System.Windows.Forms.DataGrid();
        this.ButtonRefresh = new System.Windows.Forms.Button();
        this.TextBoxProgress = new System.Windows.Forms.RichTextBox();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.PictureBoxZallanex = new System.Windows.Forms.PictureBox();
        ((System.ComponentModel.ISupportInitialize)(this.PictureBoxDorsaro)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.UnitsDataGrid)).BeginInit();
        this.groupBox1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.PictureBoxZallanex)).BeginInit();
        this.SuspendLayout();
        // 
        // groupBox4
        // 
        this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.groupBox4.Location = new System.Drawing.Point(792, 16);
        this.groupBox4.Name = "groupBox4";
        this.groupBox4.Size = new System.Drawing.Size(2, 328);
        this.groupBox4.TabIndex = 23;
        this.groupBox4.TabStop = false;
        // 
        // btnOk
        // 
        this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnOk.Location = new System.Drawing.Point(840, 16);
        this.btnOk.Name = "btnOk";
        this.btnOk.Size = new System.Drawing.Size(99, 23);
        this.btnOk.TabIndex = 20;
        this.btnOk.Text = "Ok";
        this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(840, 80);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(99, 23);
        this.btnCancel.TabIndex = 22;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        // 
        // CheckBoxLoadConfig
        // 
        this.CheckBoxLoadConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.CheckBoxLoadConfig.Checked = true;
        this.CheckBoxLoadConfig.CheckState = System.Windows.Forms.CheckState.Checked;
        this.CheckBoxLoadConfig.Location = new System.Drawing.Point(592, 324);
        this.CheckBoxLoadConfig.Name = "CheckBoxLoadConfig";
        this.CheckBoxLoadConfig.Size = new System.Drawing.Size(224, 16);
        this.CheckBoxLoadConfig.TabIndex = 19;
        this.CheckBoxLoadConfig.Text = "Load Unit Configuration";
        // 
        // PictureBoxDorsaro
        // 
        this.PictureBoxDorsaro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.PictureBoxDorsaro.Image = ((System.Drawing.Image)(resources.GetObject("PictureBoxDorsaro.Image")));
        this.PictureBoxDorsaro.Location = new System.Drawing.Point(824, 312);
        this.PictureBoxDorsaro.Name = "PictureBoxDorsaro";
        this.PictureBoxDorsaro.Size = new System.Drawing.Size(98, 21);
        this.PictureBoxDorsaro.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.PictureBoxDorsaro.TabIndex = 27;
        this.PictureBoxDorsaro.TabStop = false;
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
        this.UnitsDataGrid.Size = new System.Drawing.Size(760, 152);
        this.UnitsDataGrid.TabIndex = 18;
        // 
        // ButtonRefresh
        // 
        this.ButtonRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.ButtonRefresh.Location = new System.Drawing.Point(840, 48);
        this.ButtonRefresh.Name = "ButtonRefresh";
        this.ButtonRefresh.Size = new System.Drawing.Size(99, 23);
        this.ButtonRefresh.TabIndex = 21;
        this.ButtonRefresh.Text = "Refresh";
        this.ButtonRefresh.Click += new System.EventHandler(this.ButtonRefresh_Click);
        // 
        // TextBoxProgress
        // 
        this.TextBoxProgress.Location = new System.Drawing.Point(8, 16);
        this.TextBoxProgress.Name = "TextBoxProgress";
        this.TextBoxProgress.ReadOnly = true;
        this.TextBoxProgress.Size = new System.Drawing.Size(744, 104);
        this.TextBoxProgress.TabIndex = 28;
        this.TextBoxProgress.Text = "";
        // 
        // groupBox1
        // 
        this.groupBox1.Controls.Add(this.TextBoxProgress);
        this.groupBox1.Location = new System.Drawing.Point(16, 184);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new System.Drawing.Size(760, 128);
        this.groupBox1.TabIndex = 30;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "Progress";
        // 
        // PictureBoxZallanex
        // 
        this.PictureBoxZallanex.Image = ((System.Drawing.Image)(resources.GetObject("PictureBoxZallanex.Image")));
        this.PictureBoxZallanex.Location = new System.Drawing.Point(800, 280);
        this.PictureBoxZallanex.Name = "PictureBoxZallanex";
        this.PictureBoxZallanex.Size = new System.Drawing.Size(136, 64);
        this.PictureBoxZallanex.TabIndex = 31;
        this.PictureBoxZallanex.TabStop = false;
        // 
        // DisplayUnitsForm
        // 
        this.AcceptButton = this.btnOk;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(954, 352);
        this.Controls.Add(this.groupBox1);
        this.Controls.Add(this.ButtonRefresh);
        this.Controls.Add(this.UnitsDataGrid);
        this.Controls.Add(this.PictureBoxDorsaro);
        this.Controls.Add(this.CheckBoxLoadConfig);
        this.Controls.Add(this.groupBox4);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnOk);
        this.Controls.Add(this.PictureBoxZallanex);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Name = "DisplayUnitsForm";
        this.ShowInTaskbar = false;
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Discovered Units";
        this.Load += new System.EventHandler(this.FormLoad);
        this.Closing += new System.ComponentModel.CancelEventHandler(this.FormClosing);
        ((System.ComponentModel.ISupportInitialize)(this.PictureBoxDorsaro)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.UnitsDataGrid)).EndInit();
        this.groupBox1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.PictureBoxZallanex)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

	}

	private System.ComponentModel.Container components = null;

	/// <summary>
	/// The load-config check box stays checked even when it is hidden, so loadUnitSelected returns
	/// true unless the operator unchecks it.
	/// </summary>
	public DisplayUnitsForm(bool loadConfigChoice)
	{
		InitializeComponent();

		PictureBoxDorsaro.Visible = false;
		PictureBoxZallanex.Visible = true;

		initializeTable();

		if (loadConfigChoice)
		{
			CheckBoxLoadConfig.Visible = true;
			CheckBoxLoadConfig.Enabled = true;
			CheckBoxLoadConfig.CheckState = System.Windows.Forms.CheckState.Checked;
		}
		else
		{
			CheckBoxLoadConfig.Visible = false;
			CheckBoxLoadConfig.Enabled = false;
			CheckBoxLoadConfig.CheckState = System.Windows.Forms.CheckState.Checked;
		}
				
		// create the object
		discoverer = new UDPDiscoverer(this, true);

		//Hook up the event handlers.
		discoverer.DiscoveryCompleteEventHandler +=
			new UDPDiscoverer.DiscoveryCompleteEvent(DiscoveryCompleteHandler);
		discoverer.UnitCompleteEventHandler +=
			new UDPDiscoverer.UnitCompleteEvent(UnitCompleteHandler);
		discoverer.UnitFoundEventHandler +=
			new UDPDiscoverer.UnitFoundEvent(UnitFoundHandler);

		ButtonRefresh.Enabled = true;
		// Null marks that nothing has been discovered yet; btnOk_Click relies on it.
		rowsToUnits = null;
		
		// flag used for virtual for discovery so we don't manipulate the UI on
		//  multiple threads
		discoveryInProgress = false;
	}

	public UDPDiscoverer getDiscoverer()
	{
		return discoverer;
	}

	/**
	 * Invoked when UnitFound is fired by the UDPDiscoverer.
	 */
	private void UnitFoundHandler(DiscoveredUnitInfo unit)
	{
		// unit errors notififed by the discovery complete event
		if (unit.errors.Length > 0)
		{
			return;
		}

		appendProgress("Unit at " + unit.ipAddress + " has responded... " +
			"Gathering unit information...\r\n\n");
	}

	/**
	 * Invoked when DiscoveryComplete is fired by the UDPDiscoverer.
	 */
	private void DiscoveryCompleteHandler(System.Collections.SortedList units)
	{
		discoveredUnits = units;
		System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		ButtonRefresh.Enabled = true;
		btnOk.Enabled = true;
		const string headerText = "Discovery complete.\r\n";
		appendProgress(headerText);
		discoveryInProgress = false;
	}

	/**
	 * Appends the text onto the progress box. Utility method that also
	 * sets the focus and scrolls to caret.
	 */
	private void appendProgress(string text)
	{
		TextBoxProgress.AppendText(text);
		TextBoxProgress.Focus();
		TextBoxProgress.SelectionStart = TextBoxProgress.Text.Length;
		TextBoxProgress.ScrollToCaret();
	}

	/**
	 * Invoked when UnitComplete is fired by the UDPDiscoverer.
	 */
	private void UnitCompleteHandler(DiscoveredUnitInfo unit)
	{
		// Rows are added to rowsToUnits in the same order as the table, so a table row index maps
		// to its unit; a grid row index is one in the (sortable) view and goes through its row.
		if (rowsToUnits == null)
			rowsToUnits = new System.Collections.ArrayList();

		DataRow dr = dataTable.NewRow();
		
		dr[0] = unit.unitType;
		dr[1] = unit.modelNum;
		dr[2] = unit.ipAddress;
		dr[3] = unit.macAddress;
		dr[4] = unit.firmware;
		dr[5] = unit.progSwitch;
		dr[6] = unit.serial;
		// A build ID of -1 is shown as an empty cell.
		if (unit.buildID == -1)
			dr[7] = "";
		else
			dr[7] = unit.buildID + "";
		dataTable.Rows.Add(dr);
		rowsToUnits.Add(unit);
			
		if (unit.errors.Length > 0)
		{
			appendProgress(unit.errors + "\r\n\n");
		}
	}
	
	/// <summary>
	/// return the selected unit info class to headquarters.
	/// </summary>
	public DiscoveredUnitInfo getSelectedUnit()
	{
		return selectedUnit;
	}

	/// <summary>
	/// Return true if the user has indicated that the config should be loaded in the unit info
	///  discovered from the multicast activity.
	/// </summary>
	public bool loadUnitSelected()
	{
		return CheckBoxLoadConfig.Checked;
	}
	
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if(components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}
	
	/// <summary>
	/// Invoked when the window is initially shown.
	/// </summary>
	private void FormLoad(object sender, System.EventArgs e)
	{
		System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			
		// if this is the initial time the list is being populated, start
		// the discovery method.
		if (discoveredUnits == null)
		{
			ButtonRefresh.Enabled = false;
			btnOk.Enabled = false;
			TextBoxProgress.AppendText("Sending UDP discovery broadcast...\r\n\n");
			discoveryInProgress = true;
			discoverer.Start();
		}

		this.Show();
		Refresh();
	}

	private void initializeTable()
	{
		// set up the datagrid with a datatable to hold the info
		System.Data.DataView dataView = null;
		System.Windows.Forms.DataGridTableStyle tableStyle = null;

		dataTable = new DataTable();
		tableStyle = new System.Windows.Forms.DataGridTableStyle();
		
		addColumn(dataTable, tableStyle, "Model", typeof(string), 100);
		addColumn(dataTable, tableStyle, "Meters", typeof(string), 60);
		addColumn(dataTable, tableStyle, "IP Address", typeof(string), 110);
		addColumn(dataTable, tableStyle, "MAC Address", typeof(string), 110);
		addColumn(dataTable, tableStyle, "Firmware Version", typeof(string), 110);
		addColumn(dataTable, tableStyle, "Programmable", typeof(bool), 80);
		addColumn(dataTable, tableStyle, "Serial", typeof(string), 80);
		addColumn(dataTable, tableStyle, "Build", typeof(string), 80);
		
		dataView = new System.Data.DataView(dataTable);
		// Under Mono a read-only grid that starts empty throws when it takes the focus and never
		// moves its current row off the first.
		UnitsDataGrid.ReadOnly = false;

		UnitsDataGrid.DataSource = dataView;
		UnitsDataGrid.TableStyles.Add(tableStyle);
		UnitsDataGrid.MouseUp += new MouseEventHandler(this.myDataGrid_MouseUp);
	}

	/// <summary>
	/// Invoked when there is a MouseEventArgs over the data grid.
	/// </summary>
	private void myDataGrid_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		// Dont allow selection if the discovery is in progress - avoid complicated multithreading here.
		if (discoveryInProgress)
			return;

		btnOk.Enabled = true;

		System.Windows.Forms.DataGrid myDataGrid =
			(System.Windows.Forms.DataGrid)sender;
		System.Windows.Forms.DataGrid.HitTestInfo myHitTest;

		// Get the mouse position and convert it to grid space.
		myHitTest = myDataGrid.HitTest(e.X, e.Y);

		// Determine where the user clicked.
		// The row header has a row value of -1.
		if(myHitTest.Row >= 0) 
		{
			selectedUnit = UnitAtGridRow(myHitTest.Row);

			if (!Selectable(selectedUnit))
			{
				btnOk.Enabled = false;
			}
		}
	}

	/// <summary>
	/// The unit of a grid row: a grid row is one in the (sortable) view and goes through its
	/// table row.
	/// </summary>
	private DiscoveredUnitInfo UnitAtGridRow(int row)
	{
		return (DiscoveredUnitInfo)rowsToUnits[dataTable.Rows.IndexOf(((DataView)UnitsDataGrid.DataSource)[row].Row)];
	}

	/// <summary>
	/// only allow unit selection on well formed information.
	/// don't allow selection of units without stat-32 model.
	/// don't allow selection of units with errors.
	/// </summary>
	private static bool Selectable(DiscoveredUnitInfo unit)
	{
		return unit.errors == String.Empty && unit.modelNum.Length != 0;
	}
	
	/// <summary>
	/// Add a datatable column and grid style to the respective container
	/// </summary>
	private void addColumn(DataTable dt, System.Windows.Forms.DataGridTableStyle ds,
		string colname, Type coltype, int width)
	{
		DataColumn dc = new DataColumn(colname,coltype);
		dt.Columns.Add(dc);

		System.Windows.Forms.DataGridTextBoxColumn dgt = new
			System.Windows.Forms.DataGridTextBoxColumn();
		dgt.MappingName = dc.ColumnName;
		dgt.HeaderText = dc.ColumnName;
		dgt.Width = width;

		ds.GridColumnStyles.Add(dgt);
	}

	/// <summary>
	/// Invoked when Ok button has been clicked.
	/// </summary>
	private void btnOk_Click(object sender, System.EventArgs e)
	{
		// Cancel when nothing was discovered; otherwise the grid's current row picks the
		// unit.
		if (rowsToUnits != null && rowsToUnits.Count > 0)
		{
			selectedUnit = UnitAtGridRow(UnitsDataGrid.CurrentRowIndex);
			// as in myDataGrid_MouseUp: no unit with errors or without a model; the dialog stays
			// open (a result set on a modal dialog closes it)
			if (!Selectable(selectedUnit))
			{
				return;
			}
			DialogResult = DialogResult.OK;
		}
		else
		{
			DialogResult = DialogResult.Cancel;
		}
		// Hides rather than closes so the discoverer and results survive for the next showing.
		this.Hide();
	}

	/// <summary>
	/// Invoked when the Cancel button has been clicked.
	/// </summary>
	private void btnCancel_Click(object sender, System.EventArgs e)
	{
		// issue cancellation for the UDP discovery
		if (discoveryInProgress)
		{
			// Waits for the discovery to stop before hiding so no handler updates the form
			// afterwards.
			discoverer.CancelAndWait();
			discoveryInProgress = false;
		}

		DialogResult = DialogResult.Cancel;
		this.Hide();
	}

	/// <summary>
	/// Invoked when the dialog is being closed.
	/// </summary>
	private void FormClosing(object sender, System.ComponentModel.CancelEventArgs e)
	{
		if (DialogResult == DialogResult.Cancel)
		{
		}
	}

	/// <summary>
	/// Invoked when Refresh button has been clicked.
	/// </summary>
	private void ButtonRefresh_Click(object sender, System.EventArgs e)
	{
		// clear the datagrid
		dataTable.Rows.Clear();
		TextBoxProgress.Clear();

		// start a discovery
		discoveredUnits = null;
		rowsToUnits = null;

		System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

		ButtonRefresh.Enabled = false;
		btnOk.Enabled = false;

		TextBoxProgress.AppendText("Sending UDP discovery broadcast...\r\n\n");
		discoveryInProgress = true;
		discoverer.Start();
	}
}
}
