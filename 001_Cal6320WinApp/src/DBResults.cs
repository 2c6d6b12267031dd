/*
 * Runs a SQL text query over ODBC with the connection string from DBConnection and returns the
 * rows as a DataTable, or null when filling throws for any reason.
 */
using System.Data;
using System.Data.Odbc;

namespace Cal6320WinApp
{
	public class DBResults
	{
		public static DataTable GetResults(string sqlText)
		{
            DBConnection db = new DBConnection();
            OdbcConnection dbConnection = new OdbcConnection(db.ConnectionString);
			DataTable retVal = new DataTable();
	    
            OdbcCommand dbCommand = new OdbcCommand();
            OdbcDataAdapter dbAdapter = new OdbcDataAdapter();
		
			dbCommand.CommandText = sqlText;
			dbCommand.CommandType = CommandType.Text;
			dbCommand.Connection = dbConnection;		      
           
			dbAdapter.SelectCommand = dbCommand;

			try
			{
				// Fill opens the closed connection itself and closes it again afterwards.
				dbAdapter.Fill(retVal);
			}
			catch
			{
				retVal.Dispose();
				retVal = null;
			}
			finally
			{
			}

			return retVal;
		}
	}
}
