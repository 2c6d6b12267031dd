/*
 * Maps the City table to objects: the id constructor copies one row into a new instance, and the
 * static GetList returns one province's cities as a DataTable. Each query builds its own ODBC
 * connection from DBConnection.ConnectionString and lets the adapter open and close it. Query
 * failures are caught inside, so callers get default fields or a null table instead of an
 * exception.
 */
using System;
using System.Data;
using System.Data.Odbc;

namespace CustomerLibrary
{
	public class City
	{
		private int myCityId;
		private string myCityName;
		private int myCityTimezone;
		private int myProvinceId;

		public int CityId
		{
			get{return myCityId;}
			set{myCityId = value;}
		}
		public string CityName
		{
			get{return myCityName;}
			set{myCityName = value;}
		}
		public int CityTimezone
		{
			get{return myCityTimezone;}
			set{myCityTimezone = value;}
		}
		public int ProvinceId
		{
			get{return myProvinceId;}
			set{myProvinceId = value;}
		}
		/// <summary>
		/// CityId stays 0 here; only loading by id or the setter fills it.
		/// </summary>
		public City(string cityName, int timezone, int provinceId)
		{
			myCityName = cityName;
			myCityTimezone = timezone;
			myProvinceId = provinceId;
		}
		public City()
		{
			myCityName = "";
			myCityTimezone = 0;
			myProvinceId = 0;
		}
		/// <summary>
		/// Loads the city by id. Any failure, including no matching row, is swallowed and leaves
		/// the fields at their defaults.
		/// </summary>
		public City(int cityId)
		{
			OdbcConnection myConn = new OdbcConnection(DBConnection.ConnectionString);
			OdbcCommand cmd = new OdbcCommand();
			OdbcDataAdapter myAdapter = new OdbcDataAdapter();
			DataTable dt = new DataTable();

			cmd.Connection = myConn;
			// The ? placeholder is bound by position, so the name passed to AddWithValue is only a
			// label.
			cmd.CommandText = "Select * From City Where CityId = ?";
			cmd.Parameters.AddWithValue("CityId", cityId);
			cmd.CommandType = CommandType.Text;
			myAdapter.SelectCommand = cmd;
			try
			{
				// With no matching row, Rows[0] throws and the catch leaves CityName null, not the
				// empty string the parameterless constructor sets.
				myAdapter.Fill(dt);
				myCityId = Convert.ToInt32(dt.Rows[0]["CityId"].ToString());
				myCityName = dt.Rows[0]["CityName"].ToString();
				myProvinceId = Convert.ToInt32(dt.Rows[0]["ProvinceId"].ToString());
				myCityTimezone = Convert.ToInt32(dt.Rows[0]["CityTimezone"].ToString());
			}
			catch
			{
			}finally{dt.Dispose();}
		}
		public static DataTable GetList(int ProvinceId)
		{
			OdbcConnection myConn = new OdbcConnection(DBConnection.ConnectionString);
			OdbcCommand cmd = new OdbcCommand();
			OdbcDataAdapter myAdapter = new OdbcDataAdapter();
			DataTable dt = new DataTable();

			cmd.Connection = myConn;
			cmd.CommandText = "select * from City where ProvinceId = ?";
			cmd.Parameters.AddWithValue("ProvinceId", ProvinceId);
			cmd.CommandType = CommandType.Text;
			myAdapter.SelectCommand = cmd;
			try
			{
				// A failed query returns null, while a province with no cities returns an empty
				// table, so callers must tell these apart.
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
