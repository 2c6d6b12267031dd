/*
 * Maps the Province table: the id constructor copies one row into a new instance, and GetList
 * returns the provinces of one country as a DataTable. Each query uses its own ODBC connection
 * built from DBConnection.ConnectionString, and errors are caught inside.
 */
using System;
using System.Data;
using System.Data.Odbc;

namespace CustomerLibrary
{
	public class Province
	{
		private int myProvinceId;
		private string myProvinceName;
		private int myCountryId;

		public int ProvinceId
		{
			get{return myProvinceId;}
			set{myProvinceId = value;}
		}
		public string ProvinceName
		{
			get{return myProvinceName;}
			set{myProvinceName = value;}
		}
		public int CountryId
		{
			get{return myCountryId;}
			set{myCountryId = value;}
		}
		/// <summary>
		/// ProvinceId stays 0 here; only loading by id or the setter fills it.
		/// </summary>
		public Province(string provinceName, int countryId)
		{
			myProvinceName = provinceName;
			myCountryId = countryId;
		}
		public Province()
		{
			myProvinceName = "";
			myCountryId = 0;
		}
		/// <summary>
		/// Fields are copied one at a time, so an unreadable CountryId still leaves the id and name
		/// already set. With no row at all, every field keeps its default and ProvinceName stays
		/// null.
		/// </summary>
		public Province(int provId)
		{
			OdbcConnection myConn = new OdbcConnection(DBConnection.ConnectionString);
			OdbcCommand cmd = new OdbcCommand();
			OdbcDataAdapter myAdapter = new OdbcDataAdapter();
			DataTable dt = new DataTable();

			cmd.Connection = myConn;
			cmd.CommandText = "Select * From Province where ProvinceId = ?";
			cmd.Parameters.AddWithValue("ProvinceId", provId);
			cmd.CommandType = CommandType.Text;
			myAdapter.SelectCommand = cmd;
			try
			{
				myAdapter.Fill(dt);
				myProvinceId = Convert.ToInt32(dt.Rows[0]["ProvinceId"].ToString());
				myProvinceName = dt.Rows[0]["ProvinceName"].ToString();
				myCountryId = Convert.ToInt32(dt.Rows[0]["CountryId"].ToString());
			}
			catch
			{
			}finally{dt.Dispose();}
		}
		public static DataTable GetList(int CountryId)
		{
			OdbcConnection myConn = new OdbcConnection(DBConnection.ConnectionString);
			OdbcCommand cmd = new OdbcCommand();
			OdbcDataAdapter myAdapter = new OdbcDataAdapter();
			DataTable dt = new DataTable();

			cmd.Connection = myConn;
			cmd.CommandText = "select * from Province where CountryId = ?";
			cmd.Parameters.AddWithValue("CountryId", CountryId);
			cmd.CommandType = CommandType.Text;
			myAdapter.SelectCommand = cmd;
			try
			{
				// Null signals a failed query; an empty table means the country has no provinces.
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
