/*
 * Holds one set of calibration results for a unit and moves it to and from the
 * CalibrationParameters table over ODBC. The constructor fixes every value, and the getter-only
 * properties keep those values unchanged afterwards. Insert writes the stored values as one row,
 * while GetParameters reads rows for a serial number and date range and ignores the stored values.
 * Both database methods build a command whose positional ? markers are filled through the
 * DBConnection helper. Both report failure by storing the exception message in Msg and returning
 * false or null instead of throwing.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.Odbc;

namespace Cal6320WinApp
{
	/// <summary>
	/// Summary description for DBCalibrationParameters.
	/// </summary>
	public class DBCalibrationParameters
	{

        //================================================================================
        // Shared component
        // ------------
        DBConnection DBConnection = new DBConnection();



		//================================================================================
		// Private components with Public properties
        // ------------------------------------------
        private string myUnitSerialNumber;
        public  string UnitSerialNumber { get { return myUnitSerialNumber; } }
        
        /// <summary>
        /// Written to the LastUpdated column as OdbcType.DateTime; GetParameters filters on that
        /// same column.
        /// </summary>
        private DateTime myLastUpdated;
        public  DateTime LastUpdated { get { return myLastUpdated; } }
	    
        /// <summary>
        /// Kept as a bool but bound as OdbcType.Int when inserted.
        /// </summary>
        private Boolean myPassed;
        public  Boolean Passed { get { return myPassed; } }
	    
        /// <summary>
        /// Voltage and both current readings are floats bound as OdbcType.Real.
        /// </summary>
        private float myVoltage;
        public  float Voltage { get { return myVoltage; } }
	    
        private float myCurrent;
        public  float Current { get { return myCurrent; } }

        private float myCurrent_2;
        public  float Current_2 { get { return myCurrent_2; } }

        /// <summary>
        /// The meter constant and both line-cycle counts are bound as OdbcType.Int, after the three
        /// readings.
        /// </summary>
        private int myADE7754_MeterConstant;
        public  int ADE7754_MeterConstant { get { return myADE7754_MeterConstant; } }
	    
        private int myADE7754_LineCycles;
        public  int ADE7754_LineCycles { get { return myADE7754_LineCycles; } }
        
        private int myADE7754_LineCycles_2;
        public  int ADE7754_LineCycles_2 { get { return myADE7754_LineCycles_2; } }


		//================================================================================
		// Public properties
		// ------------------------------------------
		string msg;
		/// <summary>
		/// Holds the message of the most recent exception from Insert or GetParameters. A later
		/// success never clears it, so the return value is the signal to check first.
		/// </summary>
		public string Msg { get { return msg; } }







		//================================================================================
		// Public method
		// ------------
        public Boolean Insert()
        {
            // Each call makes its own connection from the shared connection string and closes it
            // in finally, so no connection outlives the call.
            OdbcConnection sqlConn = new OdbcConnection(this.DBConnection.ConnectionString);
            OdbcCommand cmd = new OdbcCommand();
			bool bReturn = true;

            //--------------------------------------------------------------------------------
            // set the SQL string
            cmd.CommandText  = " INSERT INTO CalibrationParameters ";
            cmd.CommandText += " (                                 ";
            cmd.CommandText += "   UnitSerialNumber,               ";
            cmd.CommandText += "   LastUpdated,                    ";
            cmd.CommandText += "   Passed,                         ";
            cmd.CommandText += "   Voltage,                        ";
            cmd.CommandText += "   Current,                        ";
            cmd.CommandText += "   Current_2,                      ";
            cmd.CommandText += "   ADE7754_MeterConstant,          ";
            cmd.CommandText += "   ADE7754_LineCycles,             ";
            cmd.CommandText += "   ADE7754_LineCycles_2            ";
            cmd.CommandText += " )                                 ";
            cmd.CommandText += " VALUES                            ";
            cmd.CommandText += " (                                 ";
            // Nine markers for nine columns. ODBC binds ? markers by position, not by name, so the
            // parameters added below must follow the column order exactly. A new column needs both
            // a marker and a parameter at the matching place.
            cmd.CommandText += "   ?,                              ";
            cmd.CommandText += "   ?,                              ";
            cmd.CommandText += "   ?,                              ";
            cmd.CommandText += "   ?,                              ";
            cmd.CommandText += "   ?,                              ";
            cmd.CommandText += "   ?,                              ";
            cmd.CommandText += "   ?,                              ";
            cmd.CommandText += "   ?,                              ";
            cmd.CommandText += "   ?                               ";
            cmd.CommandText += "  )                                ";

			//--------------------------------------------------------------------------------
			// setup the parameters
			DBConnection.AddSqlParameter(cmd, "@UnitSerialNumber", this.UnitSerialNumber, OdbcType.Text);
			DBConnection.AddSqlParameter(cmd, "@LastUpdated", this.LastUpdated, OdbcType.DateTime);
            DBConnection.AddSqlParameter(cmd, "@Passed", this.Passed, OdbcType.Int);
			DBConnection.AddSqlParameter(cmd, "@Voltage", this.Voltage, OdbcType.Real);
			DBConnection.AddSqlParameter(cmd, "@Current", this.Current, OdbcType.Real);
            DBConnection.AddSqlParameter(cmd, "@Current_2", this.Current_2, OdbcType.Real);
            DBConnection.AddSqlParameter(cmd, "@ADE7754_MeterConstant", this.ADE7754_MeterConstant, OdbcType.Int);
			DBConnection.AddSqlParameter(cmd, "@ADE7754_LineCycles",   this.ADE7754_LineCycles,   OdbcType.Int);
			DBConnection.AddSqlParameter(cmd, "@ADE7754_LineCycles_2", this.ADE7754_LineCycles_2, OdbcType.Int);


            //--------------------------------------------------------------------------------
			// Execute query
		    cmd.Connection = sqlConn;
        	// Open sits inside try so that an unreachable database is reported through Msg and a
        	// false return, the same way as a failed insert.
        	try 
			{
				sqlConn.Open();
				cmd.ExecuteNonQuery();
				cmd.Parameters.Clear();  // necessary since outside 'try' the clear() command is never executed.
			}
			catch (Exception e) 
			{
				// Failure is returned, not thrown: the caller gets false and the exception text in
				// Msg.
				msg = e.Message;
				bReturn = false;
			}
        	finally {sqlConn.Close();}
					

			//--------------------------------------------------------------------------------
            return bReturn;
		}



        //================================================================================
        public DBCalibrationParameters(string unitSerialNumber, DateTime lastUpdated,
                                       Boolean passed,
                                       float voltage, float current, float current_2,
                                       int aDE7754_MeterConstant,
                                       int aDE7754_LineCycles, int aDE7754_LineCycles_2)
        {
            // No value is checked here; whatever is passed, including a null serial number, is
            // exactly what Insert later writes.
            this.myUnitSerialNumber     = unitSerialNumber;
            this.myLastUpdated          = lastUpdated;
            this.myVoltage              = voltage;
            this.myCurrent              = current;
            this.myCurrent_2            = current_2;
            this.myADE7754_MeterConstant = aDE7754_MeterConstant;
            this.myADE7754_LineCycles   = aDE7754_LineCycles;
            this.myADE7754_LineCycles_2 = aDE7754_LineCycles_2;
            this.myPassed               = passed;
        }


		//================================================================================
		public DataTable GetParameters(string unitSerialNumber, DateTime startDate, DateTime endDate)
		{
			// The connection is never opened explicitly; OdbcDataAdapter.Fill opens a closed
			// connection for the query and closes it again afterwards.
			OdbcConnection sqlConn      = new OdbcConnection( this.DBConnection.ConnectionString );
			DataTable dt                = new DataTable();
			OdbcCommand cmd             = new OdbcCommand();
			OdbcDataAdapter sqlDA       = new OdbcDataAdapter();
            try
            {
				cmd.CommandText		 = " SELECT * FROM CalibrationParameters ";
				cmd.CommandText		+= " WHERE UnitSerialNumber = ?";
				// Both bounds are inclusive. With a start of 08:00 and an end of 17:00 on one day,
				// rows stamped exactly 08:00 or 17:00 are returned, and a start later than the end
				// matches no rows.
				cmd.CommandText		+= " AND LastUpdated >= ?";
				cmd.CommandText		+= " AND LastUpdated <= ?";
				// A null serial number is swapped for an empty string so the parameter always
				// carries a string value rather than null.
				DBConnection.AddSqlParameter(cmd, "@UnitSerialNumber", unitSerialNumber == null ? string.Empty : unitSerialNumber, OdbcType.Text);
				DBConnection.AddSqlParameter(cmd, "@StartDate", startDate, OdbcType.DateTime);
				DBConnection.AddSqlParameter(cmd, "@EndDate", endDate, OdbcType.DateTime);
                cmd.CommandType      = CommandType.Text;
                cmd.Connection       = sqlConn;
                
                sqlDA.SelectCommand  = cmd;
                sqlDA.Fill( dt );
			}
			catch (Exception e)
			{
				msg = e.Message;
				// On any failure the partly filled table is disposed and null is returned, so
				// callers must test for null and read Msg for the reason.
				dt.Dispose();
				dt = null;
			}
			finally
			{
                // NO nothing here.
			}

			//--------------------------------------------------------------------------------
			return dt;
		}

	} // end class
} // end namespace
