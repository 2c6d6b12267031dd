/*
 * Loads a customer record with its linked city, province and country, and lists all customers. The
 * id constructor first runs the parameterless one so the three location objects exist. It then
 * fills a table and passes it to SetupProperties, which copies columns to fields and runs one more
 * query per location through their id constructors. Errors from the customer query or from column
 * conversion are stored in Msg; errors inside the location loaders are swallowed by those
 * constructors.
 */
using System;
using System.Data;
using System.Data.Odbc;

namespace CustomerLibrary
{
	public class Customer
	{
		private int myCustomerId;
		private string myCompany;
		private string myFirstName;
		private string myLastName;
		private string myTitle;
		private string myAddress;
		private City myCity;
		private Province myProvince;
		private Country myCountry;
		private string myPostalCode;
		private string myPhoneNo;
		private string myPhoneExt;
		private string myEmailAddress;
		/// <summary>
		/// Null after a successful load; holds the exception message when loading by id fails. With
		/// no setter, only the id constructor writes it.
		/// </summary>
		private string myMsg;

		public int CustomerId
		{
			get{return myCustomerId;}
			set{myCustomerId = value;}
		}
		public string Company
		{
			get{return myCompany;}
			set{myCompany = value;}
		}
		public string FirstName
		{
			get{return myFirstName;}
			set{myFirstName = value;}
		}
		public string LastName
		{
			get{return myLastName;}
			set{myLastName = value;}
		}
		public string Title
		{
			get{return myTitle;}
			set{myTitle = value;}
		}
		public string Address
		{
			get{return myAddress;}
			set{myAddress = value;}
		}
		public City City
		{
			get{return myCity;}
			set{myCity = value;}
		}
		public Province Province
		{
			get{return myProvince;}
			set{myProvince = value;}
		}
		public Country Country
		{
			get{return myCountry;}
			set{myCountry = value;}
		}
		public string PostalCode
		{
			get{return myPostalCode;}
			set{myPostalCode = value;}
		}
		public string PhoneNo
		{
			get{return myPhoneNo;}
			set{myPhoneNo = value;}
		}
		public string PhoneExt
		{
			get{return myPhoneExt;}
			set{myPhoneExt = value;}
		}
		public string EmailAddress
		{
			get{return myEmailAddress;}
			set{myEmailAddress = value;}
		}
		public string Msg
		{
			get{return myMsg;}
		}
		/// <summary>
		/// Gives the location properties empty, non-null objects, so callers can read City.CityName
		/// and the like without a null check.
		/// </summary>
		public Customer()
		{
			myCity = new City();
			myProvince = new Province();
			myCountry = new Country();
		}
		/// <summary>
		/// Loads one customer by id. Unlike the location classes, a failure is reported through Msg
		/// instead of being silently dropped. If it fails partway, the fields set before the error
		/// keep their values, and the locations not yet loaded stay empty objects.
		/// </summary>
		public Customer(int customerId) : this()
		{
			OdbcConnection myConn = new OdbcConnection(DBConnection.ConnectionString);
			OdbcCommand cmd = new OdbcCommand();
			OdbcDataAdapter myAdapter = new OdbcDataAdapter();
			DataTable dt = new DataTable();

			cmd.CommandText = "Select * from Customer where CustomerId = ?";
			cmd.Parameters.AddWithValue("CustomerId", customerId);
			cmd.CommandType = CommandType.Text;
			cmd.Connection = myConn;
			myAdapter.SelectCommand = cmd;
			try
			{
				myAdapter.Fill(dt);
				SetupProperties(dt);
			}
			catch(Exception e)
			{
				myMsg = e.Message;
			}finally{dt.Dispose();}
		}

		/// <summary>
		/// Reads only row 0, so an empty result throws at the first line and no field changes. Some
		/// column names differ from the properties: CompanyName feeds Company and PhoneNumber feeds
		/// PhoneNo. Province and Country come from the customer's own ProvinceId and CountryId
		/// columns, not from the loaded city, so nothing checks that they agree.
		/// </summary>
		private void SetupProperties(DataTable table)
		{
			myCustomerId = Convert.ToInt32(table.Rows[0]["CustomerId"].ToString());
			myCompany = table.Rows[0]["CompanyName"].ToString();
			myFirstName = table.Rows[0]["FirstName"].ToString();
			myLastName = table.Rows[0]["LastName"].ToString();
			myTitle = table.Rows[0]["Title"].ToString();
			myAddress = table.Rows[0]["Address"].ToString();
			// A null CityId column turns into an empty string, and Convert.ToInt32 then throws
			// FormatException, which lands in Msg with the later fields unset.
			myCity = new City(Convert.ToInt32(table.Rows[0]["CityId"].ToString()));
			myProvince = new Province(Convert.ToInt32(table.Rows[0]["ProvinceId"].ToString()));
			myCountry = new Country(Convert.ToInt32(table.Rows[0]["CountryId"].ToString()));
			myPostalCode = table.Rows[0]["PostalCode"].ToString();
			myPhoneNo = table.Rows[0]["PhoneNumber"].ToString();
			myPhoneExt = table.Rows[0]["PhoneExt"].ToString();
			myEmailAddress = table.Rows[0]["EmailAddress"].ToString();
		}
		public static DataTable GetList()
		{
			OdbcConnection myConn = new OdbcConnection(DBConnection.ConnectionString);
			OdbcCommand cmd = new OdbcCommand();
			OdbcDataAdapter myAdapter = new OdbcDataAdapter();
			DataTable dt = new DataTable();

			cmd.Connection = myConn;
			cmd.CommandText = "select * from Customer";
			cmd.CommandType = CommandType.Text;
			myAdapter.SelectCommand = cmd;
			try
			{
				// On failure the table is disposed and null is returned, so callers must check for
				// null before using it.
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
