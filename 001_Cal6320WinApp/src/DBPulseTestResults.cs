/*
 * Stores one pulse test result per Insert call in the PulseTestResults table over ODBC. It reads
 * results back filtered by serial number and date range, and optionally by meter number and power
 * factor. Every row inserted through one instance carries the serial number and timestamp given to
 * its constructor. Insert builds a fixed six-column statement, has InitSqlParameters add
 * placeholder parameters in marker order, then overwrites their values by index. Insert reports
 * errors through its bool result and Msg; the GetResults overloads return null instead.
 */
namespace Cal6320WinApp
{
    using System;
    using System.Data;
    using System.Data.Odbc;
    
    //---------------------------------------------------------------------------------------------------
	// DBPulseTestResults class
	//---------------------------------------------------------------------------------------------------
	/// <summary>
	/// Database related methods for PulseTestResults class
	/// </summary>
    public class DBPulseTestResults
    {
        //---------------------------------------------------------------------------------------------------
        // Attributes
        //---------------------------------------------------------------------------------------------------

        private DBConnection DBConnection = new DBConnection();

        /// <summary>
        /// Fixed at construction and written into every row that Insert adds.
        /// </summary>
        private string UnitSerialNumber;
        private DateTime LastUpdated;
        /// <summary>
        /// Set only when Insert catches an exception.
        /// </summary>
        private string msg;

        public string Msg
        {
            get { return msg; }
        }

        //---------------------------------------------------------------------------------------------------
        // DBPulseTestResults constructor
        //---------------------------------------------------------------------------------------------------
        /// <summary>
        /// DBPulseTestResults constructor
        /// </summary>
        /// <param name="unitSerialNumber">Unit serial number</param>
        /// <param name="lastUpdated">Last updated</param>
        public DBPulseTestResults(string unitSerialNumber, DateTime lastUpdated)
        {
            UnitSerialNumber = unitSerialNumber;
            LastUpdated = lastUpdated;
        }

        /// <summary>
        /// Creates six parameters in the same order as the six ? markers of the INSERT and adds
        /// each to cmd. It returns them through parms so that Insert can set the real values by
        /// index 0 to 5.
        /// </summary>
        private void InitSqlParameters(ref OdbcParameter[] parms, OdbcCommand cmd)
        {
            parms = new OdbcParameter[10];
            int i = 0;

            parms[i] = new OdbcParameter("@UnitSerialNumber", OdbcType.Text);
            // These defaults are placeholders; Insert overwrites all six values before executing.
            parms[i].Value = "";
            cmd.Parameters.Add(parms[i]);
            i++;

            parms[i] = new OdbcParameter("@MeterNumber", OdbcType.Int);
            parms[i].Value = 0;
            cmd.Parameters.Add(parms[i]);
            i++;

            parms[i] = new OdbcParameter("@LastUpdated", OdbcType.DateTime);
            parms[i].Value = DateTime.Now;
            cmd.Parameters.Add(parms[i]);
            i++;

            parms[i] = new OdbcParameter("@MeterConstant", OdbcType.Int);
            parms[i].Value = 0;
            cmd.Parameters.Add(parms[i]);
            i++;

            parms[i] = new OdbcParameter("@PowerFactor", OdbcType.Real);
            parms[i].Value = 0;
            cmd.Parameters.Add(parms[i]);
            i++;

            parms[i] = new OdbcParameter("@PercentageError", OdbcType.Real);
            parms[i].Value = 0;
            cmd.Parameters.Add(parms[i]);
            i++;
        }

        //---------------------------------------------------------------------------------------------------
        // Insert
        //---------------------------------------------------------------------------------------------------
        /// <summary>
        /// Saves a Pulse Test Res in the database
        /// </summary>
        /// <returns>True if successful</returns>
        public bool Insert(int MeterNumber, int MeterConstant, float powerFactor, float error)
        {
            OdbcConnection conn = new OdbcConnection(DBConnection.ConnectionString);
            OdbcCommand cmd = new OdbcCommand();
            // Filled by InitSqlParameters through its ref argument.
            OdbcParameter[] parms = null;
            bool bRes = true;

            //build the query
            cmd.CommandText = " INSERT INTO PulseTestResults ";
            cmd.CommandText += " (                            ";
            cmd.CommandText += "   UnitSerialNumber,          ";
            cmd.CommandText += "   MeterNumber,               ";
            cmd.CommandText += "   LastUpdated,               ";
            cmd.CommandText += "   MeterConstant,             ";
            cmd.CommandText += "   PowerFactor,               ";
            cmd.CommandText += "   PercentageError            ";
            cmd.CommandText += " )                            ";
            cmd.CommandText += " VALUES                       ";
            cmd.CommandText += " (                            ";
            // Six markers, bound by position to the six parameters InitSqlParameters adds.
            cmd.CommandText += "   ?,                         ";
            cmd.CommandText += "   ?,                         ";
            cmd.CommandText += "   ?,                         ";
            cmd.CommandText += "   ?,                         ";
            cmd.CommandText += "   ?,                         ";
            cmd.CommandText += "   ?                          ";
            cmd.CommandText += "  )                           ";

            //add each parameter
            InitSqlParameters(ref parms, cmd);

            // Indexes follow InitSqlParameters' order: 0 serial, 1 meter number, 2 timestamp, 3
            // meter constant, 4 power factor, 5 percentage error. The error argument is written to
            // the PercentageError column.
            parms[0].Value = UnitSerialNumber;
            parms[1].Value = MeterNumber;
            parms[2].Value = LastUpdated;
            parms[3].Value = MeterConstant;
            parms[4].Value = powerFactor;
            parms[5].Value = error;
            cmd.Connection = conn;
            try
            {
                // Open Connection
                conn.Open();
                // Execute the query
                cmd.ExecuteNonQuery();

                // Reached only after a successful execution.
                cmd.Parameters.Clear();
            }
            catch (Exception exp)
            {
                // The failure is signalled only by the false return; Msg keeps the reason.
                msg = exp.Message;
                bRes = false;
            }
            finally
            {
                // Close Connection
                conn.Close();
            }
            return bRes;
        }

        //---------------------------------------------------------------------------------------------------
        // GetResults
        //---------------------------------------------------------------------------------------------------
        /// <summary>
        /// Gets Pulse Test results from database that matches unit serial number and date range.
        /// </summary>
        /// <returns>DataTable containing pulse test results</returns>
        public DataTable GetResults(string unitSerialNumber, DateTime startDate, DateTime endDate)
        {
            // Fill opens and closes this connection itself.
            OdbcConnection conn = new OdbcConnection(DBConnection.ConnectionString);
            DataTable dtbl = new DataTable();
            OdbcCommand cmd = new OdbcCommand();
            OdbcDataAdapter adapter = new OdbcDataAdapter();

            //build the query
            cmd.CommandText = " SELECT * FROM PulseTestResults ";
            cmd.CommandText += " WHERE UnitSerialNumber = ?";
            cmd.CommandText += " AND LastUpdated >= ?";
            cmd.CommandText += " AND LastUpdated <= ?";

            // Parameters are added inline in marker order, and a null serial number becomes the
            // empty string. Both date bounds are inclusive.
            cmd.Parameters.Add(new OdbcParameter("@UnitSerialNumber", OdbcType.Text)).Value = unitSerialNumber ?? string.Empty;
            cmd.Parameters.Add(new OdbcParameter("@StartDate", OdbcType.DateTime)).Value = startDate;
            cmd.Parameters.Add(new OdbcParameter("@EndDate", OdbcType.DateTime)).Value = endDate;

            cmd.CommandType = CommandType.Text;
            cmd.Connection = conn;
            adapter.SelectCommand = cmd;
            try
            {
                adapter.Fill(dtbl);
            }
            catch
            {
                // Errors are swallowed and reported as a null result, not through Msg.
                dtbl.Dispose();
                dtbl = null;
            }
            finally
            {
            }
            return dtbl;
        }

        //---------------------------------------------------------------------------------------------------
        // GetResults
        //---------------------------------------------------------------------------------------------------
        /// <summary>
        /// Gets Pulse Test results from database that matches unit serial number, meter number, power factor, and date range.
        /// </summary>
        /// <returns>DataTable containing pulse test results</returns>
        public DataTable GetResults(string unitSerialNumber, int meterNumber, float powerFactor, DateTime startDate, DateTime endDate)
        {
            OdbcConnection conn = new OdbcConnection(DBConnection.ConnectionString);
            DataTable dtbl = new DataTable();
            OdbcCommand cmd = new OdbcCommand();
            OdbcDataAdapter adapter = new OdbcDataAdapter();

            //build the query
            cmd.CommandText = " SELECT * FROM PulseTestResults ";
            cmd.CommandText += " WHERE UnitSerialNumber = ?";
            cmd.CommandText += " AND MeterNumber = ?";
            // Matches only rows whose stored PowerFactor equals the passed float exactly.
            cmd.CommandText += " AND PowerFactor = ?";
            cmd.CommandText += " AND LastUpdated >= ?";
            cmd.CommandText += " AND LastUpdated <= ?";

            // Five parameters in the order of the five markers: serial, meter, power factor, start
            // date, end date.
            cmd.Parameters.Add(new OdbcParameter("@UnitSerialNumber", OdbcType.Text)).Value = unitSerialNumber ?? string.Empty;
            cmd.Parameters.Add(new OdbcParameter("@MeterNumber", OdbcType.Int)).Value = meterNumber;
            cmd.Parameters.Add(new OdbcParameter("@PowerFactor", OdbcType.Real)).Value = powerFactor;
            cmd.Parameters.Add(new OdbcParameter("@StartDate", OdbcType.DateTime)).Value = startDate;
            cmd.Parameters.Add(new OdbcParameter("@EndDate", OdbcType.DateTime)).Value = endDate;

            cmd.CommandType = CommandType.Text;
            cmd.Connection = conn;
            adapter.SelectCommand = cmd;
            try
            {
                adapter.Fill(dtbl);
            }
            catch
            {
                // As in the other overload, a failure returns null rather than an empty table.
                dtbl.Dispose();
                dtbl = null;
            }
            finally
            {
            }
            return dtbl;
        }
    }
}
