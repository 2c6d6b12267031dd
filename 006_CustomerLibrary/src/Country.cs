/*
 * Maps the Country table: the id constructor copies one row into a new instance, and GetList
 * returns every country, unfiltered, as a DataTable. Each call uses its own ODBC connection,
 * opened and closed by the adapter, and catches any query error itself.
 */
using System;
using System.Data;
using System.Data.Odbc;

namespace CustomerLibrary
{
	public class Country
	{
		private int myCountryId;
		private string myCountryName;
	
		public int CountryId
		{
			get{return myCountryId;}
			set{myCountryId = value;}
		}
		public string CountryName
		{
			get{return myCountryName;}
			set{myCountryName = value;}
		}

		public Country(string countryName)
		{
			myCountryName = countryName;
		}
		public Country()
		{
			myCountryName = "";
		}
		/// <summary>
		/// A missing row or an unreadable id is swallowed, leaving CountryId 0 and CountryName
		/// null.
		/// </summary>
		public Country(int countryId)
		{
			OdbcConnection myConn = new OdbcConnection(DBConnection.ConnectionString);
			OdbcCommand cmd = new OdbcCommand();
			OdbcDataAdapter myAdapter = new OdbcDataAdapter();
			DataTable dt = new DataTable();

			cmd.Connection = myConn;
			cmd.CommandText = "Select * From Country where CountryId = ?";
			cmd.Parameters.AddWithValue("CountryId", countryId);
			cmd.CommandType = CommandType.Text;
			myAdapter.SelectCommand = cmd;
			try
			{
				myAdapter.Fill(dt);
				myCountryId = Convert.ToInt32(dt.Rows[0]["CountryId"].ToString());
				myCountryName = dt.Rows[0]["CountryName"].ToString();
			}
			catch
			{
			}finally{dt.Dispose();}
		}
		public static DataTable GetList()
		{
			OdbcConnection myConn = new OdbcConnection(DBConnection.ConnectionString);
			OdbcCommand cmd = new OdbcCommand();
			OdbcDataAdapter myAdapter = new OdbcDataAdapter();
			DataTable dt = new DataTable();

			cmd.Connection = myConn;
			cmd.CommandText = "Select * from Country";
			cmd.CommandType = CommandType.Text;
			myAdapter.SelectCommand = cmd;
			try
			{
				// Returns null when the query fails and an empty table when there are no
				// countries.
				myAdapter.Fill(dt);
			}
			catch
			{
				dt.Dispose();
				dt = null;
			}
			return dt;
		}
	}
}
