/*
 * Writes one row of RMS offset, RMS scale and apparent-power gain coefficients for a single meter
 * of a unit into the RmsAndApparentPowerCalibrationResults table over ODBC. The constructor fixes
 * the serial number and timestamp. Insert adds those two and the meter number as the first three
 * parameters, then AddSqlParametersFromLists appends the values from six hashtables in a fixed
 * group order, with each group's keys sorted. Because ODBC binds ? markers by position, the
 * parameter sequence must line up one to one with the 37 columns in the INSERT.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.Odbc;




namespace Cal6320WinApp {
	public class DBRmsAndApparentPowerCalibrationResults {


		//================================================================================
		// Private Comionents with self-initializing properties
		// ------------------------------------------
		string UnitSerialNumber;
		/// <summary>
		/// Set only by the constructor; these values become the first and third parameters of every
		/// insert made by this instance.
		/// </summary>
		DateTime LastUpdated;


		//================================================================================
		// Public properties
		// ------------------------------------------
		string msg;
		/// <summary>
		/// Message of the last failure in Insert; a later success leaves it in place.
		/// </summary>
		public string Msg { get { return msg; } }



		//================================================================================
		// SqlParameter inserters
		// ------------------------------------------
		private void AddSqlParameter( OdbcCommand cmd, string parmName, object parmValue, OdbcType parmType )
			{
				// The name is attached to the parameter, but only its position in cmd.Parameters
				// decides which ? marker it fills.
				OdbcParameter param = new OdbcParameter(parmName, parmType);
                param.Value = parmValue;			
				cmd.Parameters.Add(param);
			}
		/// <summary>
		/// Appends one parameter per key in the order given by list, looking each value up in
		/// table, so the list order rather than the hashtable's own order decides the binding
		/// position.
		/// </summary>
		private void AddSqlParametersFromList( OdbcCommand cmd, ArrayList list, Hashtable table )
			{
				for ( int i = 0; i < list.Count; i++ )
				{
					// Every value must be a Coefficient: any other object fails this cast, and a
					// null value fails on the Type read below.
					Coefficient DBCoefficient = (Coefficient) table[list[i]];
					OdbcType parmType;

					// The type-name text picks the ODBC type: "System.Single" gives Real,
					// "System.Int32" gives Int, and any other name is sent as Text.
					switch( DBCoefficient.Type )
					{
						case "System.Single":  parmType = OdbcType.Real;  break;
						case "System.Int32":   parmType = OdbcType.Int;   break;
						default:               parmType = OdbcType.Text;  break;
					}

					AddSqlParameter(cmd, "@" + list[i].ToString(), DBCoefficient.Value, parmType);
				}
			}
		private void AddSqlParametersFromLists( OdbcCommand cmd, Hashtable VRmsOffsetList, Hashtable IRmsOffsetList, Hashtable VRmsScaleList, Hashtable IRmsScaleList, Hashtable VAGList, Hashtable VA_ScaleList )
			{
				// Keys are copied into lists because Hashtable enumeration order is not defined,
				// and sorting them gives a repeatable order.
				ArrayList VRmsOffsetKeys = new ArrayList( VRmsOffsetList.Keys );
				ArrayList IRmsOffsetKeys = new ArrayList( IRmsOffsetList.Keys );

				ArrayList VRmsScaleKeys = new ArrayList( VRmsScaleList.Keys );
				ArrayList IRmsScaleKeys = new ArrayList( IRmsScaleList.Keys );

				ArrayList VAGKeys = new ArrayList( VAGList.Keys );
				ArrayList VA_ScaleKeys = new ArrayList( VA_ScaleList.Keys );

				// Sorting uses the keys' default comparison, so within each group the keys must
				// sort into the order of that group's columns. The nine VRms offset values, for
				// example, must come out in the listed order AVrmsOS_0, AVrmsOS_1, through
				// CVrmsOS_2.
				VRmsOffsetKeys. Sort();
				IRmsOffsetKeys. Sort();

				VRmsScaleKeys. Sort();
				IRmsScaleKeys. Sort();

				VAGKeys. Sort();
				VA_ScaleKeys. Sort();


				// Group order mirrors the column list. The expected counts are 9 VRms offsets, 3
				// IRms offsets, 9 VRms scales, 3 IRms scales, 9 VAG values and 1 VA_Scale. With
				// the three leading values that makes 37, and any other total no longer matches
				// the markers.
				AddSqlParametersFromList( cmd, VRmsOffsetKeys, VRmsOffsetList );
				AddSqlParametersFromList( cmd, IRmsOffsetKeys, IRmsOffsetList );
                                          
				AddSqlParametersFromList( cmd, VRmsScaleKeys,  VRmsScaleList );
				AddSqlParametersFromList( cmd, IRmsScaleKeys,  IRmsScaleList );
                                          
				AddSqlParametersFromList( cmd, VAGKeys,      VAGList );
				AddSqlParametersFromList( cmd, VA_ScaleKeys, VA_ScaleList );
			}








		//================================================================================
		// Public method
		// ------------
		public bool Insert(int MeterNumber, Hashtable VRmsOffsetList, Hashtable IRmsOffsetList, Hashtable VRmsScaleList, Hashtable IRmsScaleList, Hashtable VAGList, Hashtable VA_ScaleList )
			{
				//--------------------------------------------------------------------------------
				string sqlConnectString = new DBConnection().ConnectionString;
				// Each insert builds a fresh DBConnection only to read its connection string, plus
				// a fresh ODBC connection that is closed in finally.
				OdbcConnection sqlConn  = new OdbcConnection(sqlConnectString);
				OdbcCommand cmd         = new OdbcCommand();
				bool bReturn            = true;

				//--------------------------------------------------------------------------------
				// set the SQL string
				cmd.CommandText  = " INSERT INTO RmsAndApparentPowerCalibrationResults ";
				cmd.CommandText += " (                                            ";
				cmd.CommandText += "   UnitSerialNumber,                          ";
				cmd.CommandText += "   MeterNumber,                               ";
				cmd.CommandText += "   LastUpdated,                               ";
				cmd.CommandText += "   AVrmsOS_0,    AVrmsOS_1,    AVrmsOS_2,     ";
				cmd.CommandText += "   BVrmsOS_0,    BVrmsOS_1,    BVrmsOS_2,     ";
				cmd.CommandText += "   CVrmsOS_0,    CVrmsOS_1,    CVrmsOS_2,     ";
				cmd.CommandText += "   AIrmsOS,      BIrmsOS,      CIrmsOS,       ";
				cmd.CommandText += "   AVrmsScale_0, AVrmsScale_1, AVrmsScale_2,  ";
				cmd.CommandText += "   BVrmsScale_0, BVrmsScale_1, BVrmsScale_2,  ";
				cmd.CommandText += "   CVrmsScale_0, CVrmsScale_1, CVrmsScale_2,  ";
				cmd.CommandText += "   AIrmsScale,   BIrmsScale,   CIrmsScale,    ";
				cmd.CommandText += "   AVAG_0,       AVAG_1,       AVAG_2,        ";
				cmd.CommandText += "   BVAG_0,       BVAG_1,       BVAG_2,        ";
				cmd.CommandText += "   CVAG_0,       CVAG_1,       CVAG_2,        ";
				cmd.CommandText += "   VA_Scale                                   ";
                cmd.CommandText += " )                                            ";
                cmd.CommandText += " VALUES        ";
                cmd.CommandText += " (             ";
                cmd.CommandText += "   ?,          ";
                cmd.CommandText += "   ?,          ";
                cmd.CommandText += "   ?,          ";
                cmd.CommandText += "   ?,  ?,  ?,  ";
                cmd.CommandText += "   ?,  ?,  ?,  ";
                cmd.CommandText += "   ?,  ?,  ?,  ";
                cmd.CommandText += "   ?,  ?,  ?,  ";
                cmd.CommandText += "   ?,  ?,  ?,  ";
                cmd.CommandText += "   ?,  ?,  ?,  ";
                cmd.CommandText += "   ?,  ?,  ?,  ";
                cmd.CommandText += "   ?,  ?,  ?,  ";
                cmd.CommandText += "   ?,  ?,  ?,  ";
                cmd.CommandText += "   ?,  ?,  ?,  ";
                cmd.CommandText += "   ?,  ?,  ?,  ";
                cmd.CommandText += "   ?           ";
                cmd.CommandText += "  )            ";


				//--------------------------------------------------------------------------------
				// setup the parameters
				AddSqlParameter( cmd, "@UnitSerialNumber", UnitSerialNumber, OdbcType.Text );
                // The meter number comes from the caller on each insert, so one instance can write
                // rows for several meters under the same serial number and timestamp.
                AddSqlParameter( cmd, "@MeterNumber",      MeterNumber,      OdbcType.Int );
                AddSqlParameter( cmd, "@LastUpdated",      LastUpdated,      OdbcType.DateTime );

				// Runs before the try block, so a bad coefficient entry throws to the caller
				// instead of being reported through Msg.
				AddSqlParametersFromLists( cmd, VRmsOffsetList, IRmsOffsetList, VRmsScaleList, IRmsScaleList, VAGList, VA_ScaleList );


				//--------------------------------------------------------------------------------
				// Execute query
		    	cmd.Connection          = sqlConn;

        		// Open and execute sit inside try so database errors come back as a false return,
        		// with the text in Msg.
        		try {
						sqlConn. Open();
						cmd.   ExecuteNonQuery();
						cmd.   Parameters.Clear();  // necessary since outside 'try' the clear() command is never executed.
					}
				catch (Exception e) {
						msg = e.Message;
						bReturn = false;
					}
        		finally {
						sqlConn.Close();
						}

					

				//--------------------------------------------------------------------------------
				return bReturn;
			}



		//================================================================================
		// Construction
		// ------------
		public DBRmsAndApparentPowerCalibrationResults( string unitSerialNumber, DateTime lastUpdated  )
           {
			// Only the serial number and timestamp are kept here; the coefficient tables and meter
			// number are supplied to each Insert call.
			this.UnitSerialNumber = unitSerialNumber;
			this.LastUpdated      = lastUpdated;
		   }

	}


}
