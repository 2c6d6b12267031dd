/*
 * Shows a unit's calibration or pulse-test results for a date range in a grid where each run row
 * expands to its per-meter rows. The constructor records which kind of results to show, and the
 * caller sets UnitSerialNumber, StartDate and EndDate before the form loads. On load, FormLoad
 * picks the parent and child table names. DisplayResults then queries both tables through ODBC for
 * the same unit and range, links them on serial number and update time, styles each table's
 * columns and binds the grid to the parent table.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.Odbc;

namespace Cal6320WinApp
{
	public partial class ResultsDlgBox : System.Windows.Forms.Form
	{
        /// <summary>
        /// Set at construction and read only by FormLoad, to pick which pair of tables is queried.
        /// </summary>
        private ResultsType ResultsBoxType;

		public ResultsDlgBox(ResultsType type)
		{
			//
			// Required for Windows Form Designer support
			//
            ResultsBoxType = type;
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Builds one grid table style for the named table, with one text column per data column.
        /// When parent is false, the serial number, update time and pass columns are left out, so
        /// child rows show only meter data. The grid applies the style only because its mapping
        /// name equals the table name.
        /// </summary>
        private void FormatColumns(DataSet ds, string table, bool parent)
        {
            DataGridTableStyle gridStyle = new DataGridTableStyle();
            DataGridTextBoxColumn columnStyle;
            foreach (DataColumn column in ds.Tables[table].Columns)
            {
                columnStyle = new DataGridTextBoxColumn();
                columnStyle.MappingName = column.ColumnName;

                //
                //  Modify the column attributes, if necessary, to make our results
                //  grid look better.
                //
                switch (column.ColumnName)
                {
                    case "UnitSerialNumber":                
                        if (parent)
                        {
                            columnStyle.HeaderText = "Unit Serial Number";
                            columnStyle.Width = 110;
                            gridStyle.GridColumnStyles.Add(columnStyle);
                        }
                        break;

                    case "LastUpdated":
                        if (parent)
                        {
                            columnStyle.HeaderText = "Last Updated";
                            columnStyle.Format = string.Format("dd-MMM-yyyy hh:mm", columnStyle.TextBox);
                            columnStyle.Width = 100;
                            gridStyle.GridColumnStyles.Add(columnStyle);
                        }
                        break;

                    case "Passed":
                        if (parent)
                        {
                            columnStyle.HeaderText = "Passed";
                            columnStyle.Width = 60;
                            gridStyle.GridColumnStyles.Add(columnStyle);
                        }
                        break;

                    case "MeterNumber":
                        columnStyle.HeaderText = "Meter Number";
                        columnStyle.Width = 80;
                        gridStyle.GridColumnStyles.Add(columnStyle);
                        break;

                    case "PercentageError":
                        columnStyle.HeaderText = "% Error";
                        columnStyle.Width = 70;
                        gridStyle.GridColumnStyles.Add(columnStyle);
                        break;

                    // Any other column keeps its data caption as its header and the default width.
                    default:
                        columnStyle.HeaderText = column.Caption;
                        gridStyle.GridColumnStyles.Add(columnStyle);
                        break;

                } //  switch: column
            }
            gridStyle.MappingName = ds.Tables[table].TableName;
            ResultsDataGrid.TableStyles.Add(gridStyle);
        }

        /// <summary>
        /// The unit and the period whose results are shown.
        /// </summary>
        public string UnitSerialNumber { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Reads every row of the given table for this unit whose LastUpdated falls between
        /// StartDate and EndDate, both ends included. ODBC binds the ? markers by position, so the
        /// parameters must be added in the order serial, start, end. A null serial is sent as an
        /// empty string. The adapter opens and closes the connection itself while filling.
        /// </summary>
        private DataTable GetTable(string table)
        {
            OdbcCommand cmd = new OdbcCommand("SELECT * FROM " + table + " WHERE UnitSerialNumber = ? AND LastUpdated >= ? AND LastUpdated <= ?",
                                              new OdbcConnection(new DBConnection().ConnectionString));
            DBConnection.AddSqlParameter(cmd, "@UnitSerialNumber", UnitSerialNumber ?? string.Empty, OdbcType.Text);
            DBConnection.AddSqlParameter(cmd, "@StartDate", StartDate, OdbcType.DateTime);
            DBConnection.AddSqlParameter(cmd, "@EndDate", EndDate, OdbcType.DateTime);
            DataTable dt = new DataTable(table);
            new OdbcDataAdapter(cmd).Fill(dt);
            return dt;
        }

        /// <summary>
        /// Shows the unit's runs (the parent table's rows), each with its meters' rows of the child
        /// table, both of the same unit and time.
        /// </summary>
        private void DisplayResults(string parentTable, string childTable)
        {
            DataSet ds = new DataSet();
            DataTable parent = GetTable(parentTable);
            DataTable child = GetTable(childTable);
            ds.Tables.Add(parent);
            ds.Tables.Add(child);
            // The relation is named after the child table and matches rows on both serial number
            // and update time; the grid shows it as a link under each run row. Passing false
            // creates no key constraints, so child rows without a matching run, or repeated run
            // keys, raise no errors.
            ds.Relations.Add(childTable, new[] { parent.Columns["UnitSerialNumber"], parent.Columns["LastUpdated"] },
                             new[] { child.Columns["UnitSerialNumber"], child.Columns["LastUpdated"] }, false);
            FormatColumns(ds, parentTable, true);
            FormatColumns(ds, childTable, false);
            // Under Mono a read-only grid that starts empty throws when it takes the focus.
            ResultsDataGrid.ReadOnly = parent.Rows.Count > 0;
            ResultsDataGrid.SetDataBinding(ds, parentTable);
        }

        private void FormLoad(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Any other type leaves the grid unbound and empty.
            switch (ResultsBoxType)
            {
                case ResultsType.Calibration:
                    DisplayResults("CalibrationParameters", "CalibrationResults");
                    break;

                case ResultsType.PulseTesting:
                    DisplayResults("PulseTestParameters", "PulseTestResults");
                    break;
            }
            Cursor.Current = Cursors.Default;
        }
    }
}
