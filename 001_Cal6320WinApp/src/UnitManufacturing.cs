/*
 * Reads and writes three part records (mechanical, main and daughter assembly) for one unit
 * through ODBC, each kept in its own table keyed by the unit serial number. UnitManufacturing owns
 * one Assembly per table and forwards Insert and Update to them. Each Assembly holds part,
 * revision and serial numbers as strings that start as UNKNOWN. Loading happens either in the
 * two-argument Assembly constructor, which swallows failures, or in retrieveDBValues, which
 * reports them by returning false. Each database call builds its own connection and command from
 * DBConnection's connection string.
 */
using System;
using System.Data.Odbc;
using System.Data;

namespace Cal6320WinApp
{
	/// <summary>
	/// Summary description for UnitManufacturing.
	/// </summary>
	public class UnitManufacturing
	{
		public class Assembly
		{
			/// <summary>
			/// Text returned by DebugUtil.getCurrentStack at construction; only ToString reads it.
			/// </summary>
			private string createdFrom;
			private string myTableName;
			private string myUnitSerialNumber;
			private string myPartNumber;
			private string myRevisionNumber;
			private string mySerialNumber;

			/// <summary>
			/// Source of the connection string; each Assembly creates its own instance.
			/// </summary>
			private DBConnection          DBConnection = new DBConnection();

			public string TableName
			{
				get { return myTableName; }
				set { myTableName = value; }
			}

			public string UnitSerialNumber
			{
				get { return myUnitSerialNumber; }
				set { myUnitSerialNumber = value; }
			}

			public string PartNumber
			{
				get { return myPartNumber; }
				set { myPartNumber = value; }
			}

			public string RevisionNumber
			{
				get { return myRevisionNumber; }
				set { myRevisionNumber = value; }
			}

			public string SerialNumber
			{
				get { return mySerialNumber; }
				set { mySerialNumber = value; }
			}

			/// <summary>
			/// Constructor
			/// </summary>
			public Assembly(string tn)
			{
				// Every SQL statement of this Assembly puts this table name straight into its
				// text.
				myTableName = tn;
				myUnitSerialNumber = "UNKNOWN";
				myPartNumber = "UNKNOWN";
				myRevisionNumber = "UNKNOWN";
				mySerialNumber = "UNKNOWN";

				createdFrom = DebugUtil.getCurrentStack();
			}

			/// <summary>
			/// Returns a string representation of the assembly.
			/// </summary>
			/// <returns>A string version of the Assembly.</returns>
			public override string ToString()
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append("Assembly\n");
				sb.Append("tableName        " + myTableName + "\n");
				sb.Append("unitSerialNumber " + myUnitSerialNumber + "\n");
				sb.Append("partNumber       " + myPartNumber + "\n");
				sb.Append("revisionNumber   " + myRevisionNumber + "\n");
				sb.Append("serialNumber     " + mySerialNumber + "\n");
				sb.Append("createdFrom      \n" + createdFrom + "\n\n");
				return sb.ToString();
			}

			/// <summary>
			/// Constructor; numbers it finds no row for stay UNKNOWN.
			/// </summary>
			public Assembly(string assemblyTableName, string unitSerialNumber) : this(assemblyTableName)
			{
				OdbcConnection connection = new OdbcConnection(DBConnection.ConnectionString);
				OdbcCommand cmd = new OdbcCommand();
				OdbcDataAdapter da = new OdbcDataAdapter();
				System.Data.DataTable table = new System.Data.DataTable();

				cmd.Connection = connection;

				// The table name goes into the text, while the serial number is bound to the
				// positional ? parameter; a null serial is sent as DBNull.
				cmd.CommandText = "Select * From " + assemblyTableName +
					" Where UnitSerialNumber = ?";
				cmd.Parameters.Add(new OdbcParameter("@UnitSerialNumber", OdbcType.Text)).Value =
					(object)unitSerialNumber ?? DBNull.Value;

				cmd.CommandType = CommandType.Text;
				da.SelectCommand = cmd;

				try
				{
					// Fill the datatable with the information from the database.
					da.Fill(table);

					// Create the object.
					myTableName        = assemblyTableName;
					// The unit serial is set before the row lookup, so with no matching row it
					// holds the given serial while the three part fields stay UNKNOWN; if Fill
					// itself throws, all four stay UNKNOWN.
					myUnitSerialNumber = unitSerialNumber;

					// Rows[0] throws when no row matches, which ends the load before any part
					// field is set, so they keep UNKNOWN.
					myPartNumber       = table.Rows[0]["PartNumber"].ToString();
					myRevisionNumber   = table.Rows[0]["RevisionNumber"].ToString();
					mySerialNumber     = table.Rows[0]["SerialNumber"].ToString();
				}
				catch
				{
				}
				finally
				{
					table.Dispose();
				}

				// Recaptured after the load, replacing the stack text stored by the chained
				// constructor.
				createdFrom = DebugUtil.getCurrentStack();
			}

			/// <summary>
			/// Retrieves values from the database based on the primary key: unit serial number.
			/// Returns false, changing nothing, when there is no such row or the query fails.
			/// </summary>
			public bool retrieveDBValues(string unitSerialNumber)
			{
				OdbcConnection connection = new OdbcConnection(DBConnection.ConnectionString);
				OdbcCommand cmd = new OdbcCommand();
				OdbcDataAdapter da = new OdbcDataAdapter();
				System.Data.DataTable table = new System.Data.DataTable();

				cmd.Connection = connection;

				// Queries the table this object was built with, not one chosen by the caller.
				cmd.CommandText = "Select * From " + myTableName +
					" Where UnitSerialNumber = ?";
				cmd.Parameters.Add(new OdbcParameter("@UnitSerialNumber", OdbcType.Text)).Value =
					(object)unitSerialNumber ?? DBNull.Value;

				cmd.CommandType = CommandType.Text;
				da.SelectCommand = cmd;

				try
				{
					// Fill the datatable with the information from the database.
					da.Fill(table);

					myPartNumber       = table.Rows[0]["PartNumber"].ToString();
					myRevisionNumber   = table.Rows[0]["RevisionNumber"].ToString();
					mySerialNumber     = table.Rows[0]["SerialNumber"].ToString();
	                // Set only after all three part fields are read, so a missing row leaves the
	                // unit serial unchanged.
	                myUnitSerialNumber = unitSerialNumber;
				}
				catch (Exception e)
				{
					Console.WriteLine(e.Message);
					Console.WriteLine(this.ToString());
					return false;
				}
				finally
				{
					table.Dispose();
				}
				return true;
			}

			/// <summary>
			/// Builds the parameter list for writing to the database
			/// </summary>
			private void SetupSqlParameters(ref OdbcParameter[] parms, OdbcCommand cmd, bool update)
			{
				// ODBC binds parameters by position, so the order added here must match the ?
				// placeholders. For an insert the order is unit serial, part, revision, serial
				// (four parameters); for an update the unit serial is left out and the caller
				// appends it last for the WHERE clause. At most the first four slots of the array
				// are filled.
				parms = new OdbcParameter[15];
				int n = 0;
				// ADD
				if (!update)
				{
					parms[n] = new OdbcParameter("@UnitSerialNumber", OdbcType.Text);
					parms[n].Value = myUnitSerialNumber;
					cmd.Parameters.Add(parms[n]);
					n++;
				}

				parms[n] = new OdbcParameter("@PartNumber", OdbcType.Text);
				parms[n].Value = myPartNumber;
				cmd.Parameters.Add(parms[n]);
				n++;
				parms[n] = new OdbcParameter("@RevisionNumber", OdbcType.Text);
				parms[n].Value = myRevisionNumber;
				cmd.Parameters.Add(parms[n]);
				n++;
				parms[n] = new OdbcParameter("@SerialNumber", OdbcType.Text);
				parms[n].Value = mySerialNumber;
				cmd.Parameters.Add(parms[n]);
				n++;

			}

			/// <summary>
			/// Inserts the current object to the DB.
			/// </summary>
			public bool Insert()
			{
				OdbcConnection connection = new OdbcConnection(DBConnection.ConnectionString);
				OdbcCommand cmd = new OdbcCommand();
				OdbcParameter[] parms = null;
				bool results = true;

				// Column list and placeholders line up with SetupSqlParameters called with update
				// false: UnitSerialNumber, PartNumber, RevisionNumber, SerialNumber.
				cmd.CommandText = " INSERT INTO " + myTableName;
				cmd.CommandText += " (                       ";
				cmd.CommandText += "   UnitSerialNumber,     ";
				cmd.CommandText += "   PartNumber,           ";
				cmd.CommandText += "   RevisionNumber,       ";
				cmd.CommandText += "   SerialNumber          ";
				cmd.CommandText += " )                       ";
				cmd.CommandText += " VALUES                  ";
				cmd.CommandText += " (                       ";
				cmd.CommandText += "   ?,                    ";
				cmd.CommandText += "   ?,                    ";
				cmd.CommandText += "   ?,                    ";
				cmd.CommandText += "   ?                     ";
				cmd.CommandText += "  )                      ";

				this.SetupSqlParameters(ref parms, cmd, false);
				cmd.Connection = connection;

				// Any failure is caught, printed to the console together with this object's dump,
				// and returned as false; the connection is closed in every case.
				try
				{
					connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Parameters.Clear();
				}
				catch (Exception e)
				{
					Console.WriteLine(e.Message);
					Console.WriteLine(this.ToString());
					results = false;
				}
				finally
				{
					connection.Close();
				}
				return results;
			}

			/// <summary>
			/// Upates the current object in the DB.
			/// </summary>
			public bool Update()
			{
				OdbcConnection connection = new OdbcConnection(DBConnection.ConnectionString);
				OdbcCommand cmd = new OdbcCommand();
				OdbcParameter[] parms = null;
				bool results = true;

				cmd.CommandText = " UPDATE " + myTableName + " SET";
				cmd.CommandText += "    PartNumber       = ?, ";
				cmd.CommandText += "    RevisionNumber   = ?, ";
				cmd.CommandText += "    SerialNumber     = ?  ";
				cmd.CommandText += "WHERE                     ";
				cmd.CommandText += "    UnitSerialNumber = ?";

				this.SetupSqlParameters(ref parms, cmd, true);
				// Appended after the three SET parameters so it binds to the fourth ?, the one in
				// the WHERE clause; a null serial is sent as DBNull.
				cmd.Parameters.Add(new OdbcParameter("@UnitSerialNumber", OdbcType.Text)).Value =
					(object)myUnitSerialNumber ?? DBNull.Value;
				cmd.Connection = connection;

				try
				{
					connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Parameters.Clear();
				}
				catch (Exception e)
				{
					// Unlike Insert, only the error message is printed here, not the object dump.
					Console.WriteLine(e.Message);
					results = false;
				}
				finally
				{
					connection.Close();
				}
				return results;
			}
		}

		private Assembly myMechanicalAssembly;
		private Assembly myMainAssembly;
		private Assembly myDaughterAssembly;

		public Assembly MechanicalAssembly
		{
			get { return myMechanicalAssembly; }
			set { myMechanicalAssembly = value; }
		}

		public Assembly MainAssembly
		{
			get { return myMainAssembly; }
			set { myMainAssembly = value; }
		}

		public Assembly DaughterAssembly
		{
			get { return myDaughterAssembly; }
			set { myDaughterAssembly = value; }
		}

		
		/// <summary>
		/// Constructor
		/// </summary>
		public UnitManufacturing()
		{
			// Assemblies created here stay UNKNOWN and load nothing; each can fill itself later
			// through retrieveDBValues.
			myMechanicalAssembly = new Assembly("MechanicalAssembly");
			myMainAssembly       = new Assembly("MainAssembly");
			myDaughterAssembly   = new Assembly("DaughterAssembly");
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public UnitManufacturing(string unitSerialNumber)
		{
			// Each of these queries its own table; a lookup that finds no row or fails inside Fill
			// leaves that assembly's part fields as UNKNOWN instead of raising an error.
			myMechanicalAssembly = new Assembly("MechanicalAssembly", unitSerialNumber);
			myMainAssembly       = new Assembly("MainAssembly",       unitSerialNumber);
			myDaughterAssembly   = new Assembly("DaughterAssembly",   unitSerialNumber);
		}


		/// <summary>
		/// Adds the current object to the database.
		/// </summary>
		public bool Insert()
		{
			bool results = true;
			// All three inserts are tried even after one fails, so a false result can mean some
			// rows were written and others were not.
			if (!myMechanicalAssembly.Insert()) results = false;
			if (!myMainAssembly.Insert()) results = false;
			if (!myDaughterAssembly.Insert()) results = false;
            return (results);
		}

		/// <summary>
		/// Modifies the current object on the database.
		/// </summary>
		public bool Update()
		{
			bool results = false;
			// The nesting stops at the first failed update. Example: the mechanical update
			// succeeds and the main update fails, so the daughter update is never tried and the
			// result is false.
			if (myMechanicalAssembly.Update()) {
				if (myMainAssembly.Update()) {
					if (myDaughterAssembly.Update()) {
						results = true;
					}
				}
			}
			return (results);
		}
	}
}
