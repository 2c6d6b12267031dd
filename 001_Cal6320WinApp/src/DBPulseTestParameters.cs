/*
 * Stores and queries pulse-test records in the PulseTestParameters table over ODBC. The
 * constructor captures one record's values, and Insert writes them as a new row. UpdateStatus
 * later rewrites the Passed column of the row matching that same serial number and LastUpdated.
 * GetParameters does not use the stored record; it returns rows for a given serial number within a
 * date range. Each method opens its own connection and catches any exception, keeping its message
 * in Msg rather than throwing.
 */
using System;
using System.Data;
using System.Data.Odbc;

namespace Cal6320WinApp
{
	/// <summary>
	/// Summary description for DBPulseTestParameters.
	/// </summary>
	public class DBPulseTestParameters
	{
		/// <summary>
		/// The serial number and LastUpdated together identify the row that UpdateStatus changes.
		/// </summary>
		private string myUnitSerialNumber;       
		private DateTime myLastUpdated;
		private bool myPassed;                       
	   
		private int myEnergy_WarmUpDuration_Count;    
		private int myEnergy_TestDuration_Wh;      

		/// <summary>
		/// Message of the last caught exception; it is not reset when a later call succeeds.
		/// </summary>
		private string msg;
		private DBConnection DBConnection = new DBConnection();
		
		public string UnitSerialNumber {
			get {
				return myUnitSerialNumber;
			}
		}

		public DateTime LastUpdated {
			get {
				return myLastUpdated;
			}
		}

		public bool Passed {
			get {
				return myPassed;
			}
		}

		public int Energy_WarmUpDuration_Count {
			get {
				return myEnergy_WarmUpDuration_Count;
			}
		}

		public int Energy_TestDuration_Wh {
			get {
				return myEnergy_TestDuration_Wh;
			}
		}

		public string Msg {
			get {
				return msg;
			}
		}


		/// <summary>
		/// Only stores the values; nothing reaches the database until Insert is called.
		/// </summary>
		public DBPulseTestParameters(string unitSerialNumber, DateTime lastUpdated, bool passed, int energy_WarmUpDuration_Count,
									int energy_TestDuration_Wh)
		{
			myUnitSerialNumber = unitSerialNumber;
			myLastUpdated = lastUpdated;
			myEnergy_WarmUpDuration_Count = energy_WarmUpDuration_Count;
			myEnergy_TestDuration_Wh = energy_TestDuration_Wh;

			myPassed = passed;
		}
		
		/// <summary>
		/// Returns true when the statement ran, and false with Msg set otherwise; the finally block
		/// closes the connection in both cases.
		/// </summary>
		public bool Insert()
		{
			OdbcConnection conn = new OdbcConnection(DBConnection.ConnectionString);            
			OdbcCommand cmd = new OdbcCommand();            

			bool success = true;              

			cmd.CommandText = " INSERT INTO PulseTestParameters   ";
			cmd.CommandText += " (                                 ";
			cmd.CommandText += "   UnitSerialNumber,               ";           
			cmd.CommandText += "   LastUpdated,                    ";            
			cmd.CommandText += "   Passed,                         ";
			cmd.CommandText += "   Energy_WarmUpDuration_Count,    ";           
			cmd.CommandText += "   Energy_TestDuration_Wh          ";           	
			
			cmd.CommandText += " )                                 ";
			cmd.CommandText += " VALUES                            ";
			cmd.CommandText += " (                                 ";
			cmd.CommandText += "   ?,                              ";
			cmd.CommandText += "   ?,                              ";
			cmd.CommandText += "   ?,                              ";
			cmd.CommandText += "   ?,                              ";
			cmd.CommandText += "   ?                               ";			
			cmd.CommandText += "  )                                ";			

			// ODBC binds each ? placeholder by position, not by the names given here, so the five
			// parameters must be added in the same order as the column list above.
			DBConnection.AddSqlParameter(cmd, "@UnitSerialNumber", UnitSerialNumber,
										OdbcType.Text);

			DBConnection.AddSqlParameter(cmd, "@LastUpdated", LastUpdated,
										OdbcType.DateTime);          
											 
			DBConnection.AddSqlParameter(cmd, "@Passed", Passed,
										OdbcType.Int);              

			DBConnection.AddSqlParameter(cmd, "@Energy_WarmUpDuration_Count", Energy_WarmUpDuration_Count,
										OdbcType.Int);        
			
			DBConnection.AddSqlParameter(cmd, "@Energy_TestDuration_Wh", Energy_TestDuration_Wh,
										OdbcType.Int);		

			cmd.Connection = conn;
			try 
			{
				conn.Open();
				cmd.ExecuteNonQuery();           
				// Parameters are cleared only after a successful run; after a failure they stay on
				// the command.
				cmd.Parameters.Clear();
			} 
			catch (Exception ex) 
			{ 
				msg = ex.Message;
				success = false;
			} 
			finally 
			{
				conn.Close();
			}
			return success;
		}

        public bool UpdateStatus(bool passed)
        {
            OdbcConnection conn = new OdbcConnection(DBConnection.ConnectionString);
            OdbcCommand cmd = new OdbcCommand();

            bool success = true;

            // The in-memory Passed value changes before the query runs, so it keeps the new value
            // even when the update fails.
            myPassed = passed;

            cmd.CommandText = " UPDATE PulseTestParameters ";
            cmd.CommandText += " SET               ";
            cmd.CommandText += "   Passed = ?      ";            
            cmd.CommandText += " WHERE             ";
            cmd.CommandText += "   UnitSerialNumber = ?";
            cmd.CommandText += " AND ";
            // LastUpdated is matched as the date-time Insert stored.
            cmd.CommandText += "   LastUpdated = ?";

            // The bool is converted to 0 or 1 for the Int parameter. The three parameters are
            // added in placeholder order: Passed, then serial number, then LastUpdated.
            DBConnection.AddSqlParameter(cmd, "@Passed", Convert.ToInt32(myPassed),
                                        OdbcType.Int);

            DBConnection.AddSqlParameter(cmd, "@UnitSerialNumber", myUnitSerialNumber,
                                        OdbcType.VarChar);

            DBConnection.AddSqlParameter(cmd, "@LastUpdated", myLastUpdated,
                                        OdbcType.DateTime);

            cmd.Connection = conn;
            try
            {
                conn.Open();
                cmd.ExecuteNonQuery();                
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                success = false;
            }
            finally
            {
                conn.Close();
            }
            return success;
        }


		/// <summary>
		/// Both date bounds are inclusive. On success the filled table is returned, possibly with
		/// no rows. On failure the table is disposed, Msg is set and null is returned, so callers
		/// must check for null.
		/// </summary>
		public DataTable GetParameters(string unitSerialNumber, DateTime startDate, DateTime endDate)
		{
			OdbcConnection cn = new OdbcConnection(DBConnection.ConnectionString);

			DataTable dt = new DataTable();
			OdbcCommand cmd = new OdbcCommand();	
			OdbcDataAdapter da = new OdbcDataAdapter();

			cmd.CommandText = " SELECT * FROM PulseTestParameters ";
			cmd.CommandText += " WHERE UnitSerialNumber = ?";
			cmd.CommandText += " AND LastUpdated >= ?";
			cmd.CommandText += " AND LastUpdated <= ?";						

			DBConnection.AddSqlParameter(cmd, "@UnitSerialNumber", unitSerialNumber,
										OdbcType.VarChar);

			DBConnection.AddSqlParameter(cmd, "@StartDate", startDate,
										OdbcType.DateTime);

			DBConnection.AddSqlParameter(cmd, "@EndDate", endDate,
										OdbcType.DateTime);
			
			cmd.CommandType = CommandType.Text;			
			cmd.Connection = cn;

			da.SelectCommand = cmd;

			try
			{
				// The adapter opens and closes the connection itself, because it is not opened
				// here.
				da.Fill(dt);
			}
			catch (Exception ex)
			{
				msg = ex.Message;
				dt.Dispose();
				dt = null;
			}
			finally
			{
				
			}

			return dt;
		}
	}
}
