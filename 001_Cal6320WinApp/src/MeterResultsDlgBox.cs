/*
 * Shows the rows of a caller-supplied SQL query in a grid. The constructor stores the query text,
 * the Load handler runs it through ODBC, and FormatColumns gives the result columns it recognises
 * their own headers, widths and number formats. The query runs once per Load, on the UI thread,
 * with a wait cursor shown meanwhile.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.Odbc;
using log4net;
using System.Data;


namespace Cal6320WinApp
{
	/// <summary>
	/// Summary description for MeterResultsDlgBox.
	/// </summary>
	public class MeterResultsDlgBox : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGrid ResultsDataGrid;
		/// <summary>
		/// Complete SQL text passed by the caller and run as given, so its column aliases decide
		/// which FormatColumns cases match.
		/// </summary>
		private string sqlMeterDisplay;

		private System.ComponentModel.Container components = null;

		public MeterResultsDlgBox(string meterDisplay)
		{
			sqlMeterDisplay = meterDisplay;
			InitializeComponent();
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


		private void InitializeComponent()
		{
			this.ResultsDataGrid = new System.Windows.Forms.DataGrid();
			((System.ComponentModel.ISupportInitialize)(this.ResultsDataGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// ResultsDataGrid
			// 
			this.ResultsDataGrid.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.ResultsDataGrid.DataMember = "";
			this.ResultsDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.ResultsDataGrid.Location = new System.Drawing.Point(8, 8);
			this.ResultsDataGrid.Name = "ResultsDataGrid";
			this.ResultsDataGrid.Size = new System.Drawing.Size(392, 248);
			this.ResultsDataGrid.TabIndex = 0;
			
			// 
			// MeterResultsDlgBox
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(408, 266);
			this.Controls.Add(this.ResultsDataGrid);
			this.Name = "MeterResultsDlgBox";
			this.Text = "Display Stat Results Per Meter";
			this.Load += new System.EventHandler(this.MeterResultsDlgBox_Load);
			((System.ComponentModel.ISupportInitialize)(this.ResultsDataGrid)).EndInit();
			this.ResumeLayout(false);
		
		}

		/// <summary>
		/// Builds one column style per column of the first result table, in that table's column
		/// order, so every column appears; names with no case of their own fall to the default,
		/// which uses the caption and a width of 120.
		/// </summary>
		private static void FormatColumns(DataSet ds,DataGrid dg)
		{
			DataGridTableStyle tableStyle = new DataGridTableStyle();
			DataGridTextBoxColumn columnStyle;
			
			//create formatting for each of the columns
			foreach(DataColumn dc in ds.Tables[0].Columns)
			{
				columnStyle = new DataGridTextBoxColumn();
				columnStyle.MappingName = dc.ColumnName;

				switch (dc.ColumnName)
				{
					case "MeterConstant":
						columnStyle.HeaderText = "Meter Constant";
						columnStyle.Width = 90;
						tableStyle.GridColumnStyles.Add(columnStyle);
						break;
					case "PowerFactor":
						columnStyle.HeaderText = "Power Factor";
						columnStyle.Width = 90;
						tableStyle.GridColumnStyles.Add(columnStyle);
						break;
					case "MeterNumber":
						columnStyle.HeaderText = "Meter Number";
						columnStyle.Width = 90;
						tableStyle.GridColumnStyles.Add(columnStyle);
						break;
					// These names include the single quotes, so they only match query aliases that
					// contain the quotes; the format shows 1234.5 as 1,234.500 and 0.5 as 0.500.
					case "'MIN PercentageError'":
						columnStyle.HeaderText = "Min Percentage Error";
						columnStyle.Width = 150;
						columnStyle.Format = "###,##0.000";
						tableStyle.GridColumnStyles.Add(columnStyle);
						break;
					case "'MAX PercentageError'":
						columnStyle.HeaderText = "Max Percentage Error";
						columnStyle.Width = 150;
						columnStyle.Format = "###,##0.000";
						tableStyle.GridColumnStyles.Add(columnStyle);
						break;
					case "'AVG PercentageError'":
						columnStyle.HeaderText = "Avg Percentage Error";
						columnStyle.Width = 150;
						columnStyle.Format = "###,##0.000";
						tableStyle.GridColumnStyles.Add(columnStyle);
						break;
					case "'STDEV PercentageError'":
						columnStyle.HeaderText = "StDev Percentage Error";
						columnStyle.Width = 150;
						columnStyle.Format = "###,##0.000";
						tableStyle.GridColumnStyles.Add(columnStyle);
						break;

					default:
						columnStyle.HeaderText = dc.Caption;
						columnStyle.Width = 120;
						tableStyle.GridColumnStyles.Add(columnStyle);
						break;
				}
			}

			// The grid applies a style only to a list whose name equals its mapping name, here the
			// first table's name.
			tableStyle.MappingName = ds.Tables[0].TableName;

			//add the tablestyle to the datagrid
			dg.TableStyles.Add(tableStyle);
		}


		private void DisplayResults(string sqlMeterDisplay)
		{
			DBConnection db = new DBConnection();
			OdbcDataAdapter dataAdapter; 
			DataSet ds = new DataSet();
			
			// The adapter opens and closes the connection itself during Fill; only the first table
			// of the filled set is shown.
			dataAdapter = new OdbcDataAdapter( sqlMeterDisplay, db.ConnectionString);
			dataAdapter.Fill(ds);
			DataView dataView = new DataView(ds.Tables[0]);

			ResultsDataGrid.DataSource = dataView;
			//clear the styles that were there before
			ResultsDataGrid.TableStyles.Clear();
			FormatColumns(ds,ResultsDataGrid);
		}
		
		private void MeterResultsDlgBox_Load(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			DisplayResults(sqlMeterDisplay);

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}
	}
}
