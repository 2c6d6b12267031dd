/*
 * Writes one row of meter calibration coefficients to the CalibrationResults table over ODBC, and
 * reads rows back by serial number, optional meter number and date range. The constructor fixes
 * the serial number and timestamp that Insert stamps on the row. Insert builds the column list and
 * matching ? markers, leaving out each optional group whose Hashtable is empty. It then binds
 * values through AddSqlParameter and AddSqlParametersFromLists. ODBC binds by position, so the
 * order in which parameters are added must follow the column order exactly. Insert reports failure
 * through its bool result and Msg; both GetResults overloads return a null DataTable instead.
 */
namespace Cal6320WinApp
{
    using System;
    using System.Data;
    using System.Data.Odbc;
    using System.Collections;
    
    //---------------------------------------------------------------------------------------------------
	// DBCalibrationResults class
	//---------------------------------------------------------------------------------------------------
	/// <summary>
	/// Database related methods for CalibrationResults class
	/// </summary>
    public class DBCalibrationResults
    {
        //---------------------------------------------------------------------------------------------------
        // Attributes
        //---------------------------------------------------------------------------------------------------

        private DBConnection DBConnection = new DBConnection();

        /// <summary>
        /// Serial number and timestamp captured at construction and written by every Insert call;
        /// the GetResults overloads ignore them and use their own arguments.
        /// </summary>
        private string UnitSerialNumber;
        private DateTime LastUpdated;
        /// <summary>
        /// Last exception message from Insert. It is assigned only in Insert's catch block, so read
        /// it only after Insert has returned false.
        /// </summary>
        private string msg;

        public string Msg
        {
            get { return msg; }
        }

        //---------------------------------------------------------------------------------------------------
        // DBCalibrationResults constructor
        //---------------------------------------------------------------------------------------------------
        /// <summary>
        /// DBCalibrationResults constructor
        /// </summary>
        /// <param name="unitSerialNumber">Unit serial number</param>
        /// <param name="lastUpdated">Last updated</param>
        public DBCalibrationResults(string unitSerialNumber, DateTime lastUpdated)
        {
            UnitSerialNumber = unitSerialNumber;
            LastUpdated = lastUpdated;
        }

        /// <summary>
        /// Creates a typed parameter and appends it to the command. The name only aids reading: the
        /// command text uses ? markers, which ODBC fills in the order the parameters were added.
        /// </summary>
        private void AddSqlParameter(OdbcCommand cmd, string parmName, object parmValue, OdbcType parmType)
        {
            OdbcParameter parm = new OdbcParameter(parmName, parmType);
            parm.Value = parmValue;
            cmd.Parameters.Add(parm);
        }

        /// <summary>
        /// Appends one parameter per key in list, taking each Coefficient from table by that key,
        /// so the order of list decides the binding order. Each key is expected to be present in
        /// table, since the code reads coef.Type without a null check.
        /// </summary>
        private void AddSqlParametersFromList(OdbcCommand cmd, ArrayList list, Hashtable table)
        {
            Coefficient coef;
            OdbcType type;
            for (int i = 0; i < list.Count; i++)
            {
                coef = (Coefficient)table[list[i]];

                // Maps the coefficient's type name to an ODBC type: "System.Single" binds as Real,
                // "System.Int32" as Int, and any other name, null included, falls to the default
                // and binds as Text.
                switch (coef.Type)
                {
                    case "System.Single":
                        type = OdbcType.Real;
                        break;
                    case "System.Int32":
                        type = OdbcType.Int;
                        break;
                    default:
                        type = OdbcType.Text;
                        break;
                }

                // The parameter name is "@" followed by the key's text; only its position in the
                // collection affects binding.
                AddSqlParameter(cmd, "@" + list[i].ToString(), coef.Value, type);
            }
        }

        /// <summary>
        /// Adds the coefficients of all twelve tables in a fixed group order: gain, offset, phase,
        /// voltage offset, current offset, voltage scale, current scale, VA gain, VA scale, sag
        /// count, sag level, peak. This mirrors the column order Insert writes. An empty table adds
        /// nothing, which is what lets Insert leave out that group's columns.
        /// </summary>
        private void AddSqlParametersFromLists(OdbcCommand cmd,
                                                Hashtable PowerGainList,
                                                Hashtable PowerOffsetList,
                                                Hashtable PhaseList,
                                                Hashtable VRmsOffsetList,
                                                Hashtable IRmsOffsetList,
                                                Hashtable VRmsScaleList,
                                                Hashtable IRmsScaleList,
                                                Hashtable VAGList,
                                                Hashtable VA_ScaleList,
                                                Hashtable SagCyclesList,
                                                Hashtable SagList,
                                                Hashtable PeakList)
        {
            // Keys are copied into ArrayLists so they can be sorted. Hashtable enumeration order
            // is not defined, and an unsorted order could bind values to the wrong columns.
            ArrayList keyListWG = new ArrayList(PowerGainList.Keys);
            ArrayList keyListAPOS = new ArrayList(PowerOffsetList.Keys);
            ArrayList keyListPHCAL = new ArrayList(PhaseList.Keys);
            ArrayList keyListVrmsOS = new ArrayList(VRmsOffsetList.Keys);
            ArrayList keyListIrmsOS = new ArrayList(IRmsOffsetList.Keys);
            ArrayList keyListVrmsScale = new ArrayList(VRmsScaleList.Keys);
            ArrayList keyListIrmsScale = new ArrayList(IRmsScaleList.Keys);
            ArrayList keyListVAG = new ArrayList(VAGList.Keys);
            ArrayList keyListVAScale = new ArrayList(VA_ScaleList.Keys);
            ArrayList keyListSAGCYC = new ArrayList(SagCyclesList.Keys);
            ArrayList keyListSAGLVL = new ArrayList(SagList.Keys);
            ArrayList keyListVPEAK = new ArrayList(PeakList.Keys);

            // ArrayList.Sort uses the default comparer, so the keys within one table must be
            // mutually comparable. The sorted order of each group is what has to line up with that
            // group's column names in Insert.
            keyListWG.Sort();
            keyListAPOS.Sort();
            keyListPHCAL.Sort();
            keyListVrmsOS.Sort();
            keyListIrmsOS.Sort();
            keyListVrmsScale.Sort();
            keyListIrmsScale.Sort();
            keyListVAG.Sort();
            keyListVAScale.Sort();
            keyListSAGCYC.Sort();
            keyListSAGLVL.Sort();
            keyListVPEAK.Sort();

            // Gain
            AddSqlParametersFromList(cmd, keyListWG, PowerGainList);

            // Offset
            AddSqlParametersFromList(cmd, keyListAPOS, PowerOffsetList);

            // Phase
            AddSqlParametersFromList(cmd, keyListPHCAL, PhaseList);

            // Voltage Offset
            AddSqlParametersFromList(cmd, keyListVrmsOS, VRmsOffsetList);

            // Current Offset
            AddSqlParametersFromList(cmd, keyListIrmsOS, IRmsOffsetList);

            // Voltage Scale
            AddSqlParametersFromList(cmd, keyListVrmsScale, VRmsScaleList);

            // Current Scale
            AddSqlParametersFromList(cmd, keyListIrmsScale, IRmsScaleList);

            // VA Gain
            AddSqlParametersFromList(cmd, keyListVAG, VAGList);

            // VA Scale
            AddSqlParametersFromList(cmd, keyListVAScale, VA_ScaleList);

            // Sag Count
            AddSqlParametersFromList(cmd, keyListSAGCYC, SagCyclesList);

            // Sag Level
            AddSqlParametersFromList(cmd, keyListSAGLVL, SagList);

            // Peak Level
            AddSqlParametersFromList(cmd, keyListVPEAK, PeakList);
        }

        
        //---------------------------------------------------------------------------------------------------
        // Insert
        //---------------------------------------------------------------------------------------------------
        /// <summary>
        /// Saves a Calibration Res in the database
        /// </summary>
        /// <returns>True if successful</returns>
        public bool Insert(int MeterNumber, int CFDEN, float W_Scale,
                            Hashtable PowerGainList, Hashtable PowerOffsetList, Hashtable PhaseList,
                            Hashtable VRmsOffsetList, Hashtable IRmsOffsetList, Hashtable VRmsScaleList,
                            Hashtable IRmsScaleList, Hashtable VAGList, Hashtable VA_ScaleList,
                            Hashtable SagCyclesList, Hashtable SagList, Hashtable PeakList)
        {
            // The connection is created here but opened only inside the try, so the finally block
            // always has an object to close.
            OdbcConnection conn = new OdbcConnection(DBConnection.ConnectionString);
            OdbcCommand cmd = new OdbcCommand();
            // Starts true; only the catch block sets it to false.
            bool bRes = true;

            //build the query
            cmd.CommandText = " INSERT INTO CalibrationResults   ";
            cmd.CommandText += " (                                ";
            cmd.CommandText += "   UnitSerialNumber,              ";
            cmd.CommandText += "   MeterNumber,                   ";
            cmd.CommandText += "   LastUpdated,                   ";
            
            cmd.CommandText += "   CFDEN,                         ";
            cmd.CommandText += "   W_Scale,                       ";

            // The nine gain columns are always written, so PowerGainList is expected to hold nine
            // coefficients for the nine matching markers. With every optional table empty, the
            // statement has 14 columns, 14 markers and 14 parameters (5 fixed plus 9 gain).
            cmd.CommandText += "   AWG_0,    AWG_1,    AWG_2,     ";
            cmd.CommandText += "   BWG_0,    BWG_1,    BWG_2,     ";
            cmd.CommandText += "   CWG_0,    CWG_1,    CWG_2      ";

            // Each optional group starts with its own comma because the previous group ends
            // without one. The same Count test is repeated in the VALUES part so that columns and
            // markers stay paired.
            if (PowerOffsetList.Count > 0)
            {
                cmd.CommandText += ",     ";
                cmd.CommandText += "   AAPOS_0,  AAPOS_1,  AAPOS_2,   ";
                cmd.CommandText += "   BAPOS_0,  BAPOS_1,  BAPOS_2,   ";
                cmd.CommandText += "   CAPOS_0,  CAPOS_1,  CAPOS_2    ";
            }

            if (PhaseList.Count > 0)
            {
                cmd.CommandText += ",     ";
                cmd.CommandText += "   APHCAL_0, APHCAL_1, APHCAL_2,  ";
                cmd.CommandText += "   BPHCAL_0, BPHCAL_1, BPHCAL_2,  ";
                cmd.CommandText += "   CPHCAL_0, CPHCAL_1, CPHCAL_2  ";
            }

            // This single test gates 34 columns: 9 voltage offsets, 3 current offsets, 9 voltage
            // scales, 3 current scales, 9 VA gains and VA_Scale. AddSqlParametersFromLists still
            // adds the IRmsOffset, VRmsScale, IRmsScale, VAG and VA_Scale tables on their own.
            // Those five tables must therefore be empty when VRmsOffsetList is empty, and must
            // supply the remaining 25 values between them when it is not.
            if (VRmsOffsetList.Count > 0)
            {
                cmd.CommandText += ",     ";
                cmd.CommandText += "   AVrmsOS_0,    AVrmsOS_1,    AVrmsOS_2,    ";
                cmd.CommandText += "   BVrmsOS_0,    BVrmsOS_1,    BVrmsOS_2,    ";
                cmd.CommandText += "   CVrmsOS_0,    CVrmsOS_1,    CVrmsOS_2,    ";

                cmd.CommandText += "   AIrmsOS,      BIrmsOS,      CIrmsOS,      ";

                cmd.CommandText += "   AVrmsScale_0, AVrmsScale_1, AVrmsScale_2, ";
                cmd.CommandText += "   BVrmsScale_0, BVrmsScale_1, BVrmsScale_2, ";
                cmd.CommandText += "   CVrmsScale_0, CVrmsScale_1, CVrmsScale_2, ";

                cmd.CommandText += "   AIrmsScale,   BIrmsScale,   CIrmsScale,   ";

                cmd.CommandText += "   AVAG_0,       AVAG_1,       AVAG_2,       ";
                cmd.CommandText += "   BVAG_0,       BVAG_1,       BVAG_2,       ";
                cmd.CommandText += "   CVAG_0,       CVAG_1,       CVAG_2,       ";

                cmd.CommandText += "   VA_Scale                                  ";
            }

            // The sag cycle, sag level and peak groups each add one column, so each of those
            // tables is expected to hold exactly one entry when it is non-empty.
            if (SagCyclesList.Count > 0)
            {
                cmd.CommandText += ",     ";
                cmd.CommandText += "   SAGCYC  ";
            }

            if (SagList.Count > 0)
            {
                cmd.CommandText += ",     ";
                cmd.CommandText += "   SAGLVL  ";
            }

            if (PeakList.Count > 0)
            {
                cmd.CommandText += ",     ";
                cmd.CommandText += "   VPEAK   ";
            }

            // Closes the column list; the VALUES markers below repeat the same conditional
            // structure one for one.
            cmd.CommandText += " )             ";
            cmd.CommandText += " VALUES        ";
            cmd.CommandText += " (             ";
            cmd.CommandText += "   ?,          ";   // UnitSerialNumber

            cmd.CommandText += "   ?,          ";   // MeterNumber
            cmd.CommandText += "   ?,          ";   // LastUpdated

            cmd.CommandText += "   ?,          ";   // CFDEN
            cmd.CommandText += "   ?,          ";   // W_Scale

            cmd.CommandText += "   ?,  ?,  ?,  ";   // <power>WG
            cmd.CommandText += "   ?,  ?,  ?,  ";
            cmd.CommandText += "   ?,  ?,  ?   ";

            if (PowerOffsetList.Count > 0)
            {
                cmd.CommandText += ",     ";
                cmd.CommandText += "   ?,  ?,  ?,  ";   // <power>APOS
                cmd.CommandText += "   ?,  ?,  ?,  ";
                cmd.CommandText += "   ?,  ?,  ?   ";
            }

            if (PhaseList.Count > 0)
            {
                cmd.CommandText += ",     ";
                cmd.CommandText += "   ?,  ?,  ?,  ";   // <power>PHCAL
                cmd.CommandText += "   ?,  ?,  ?,  ";
                cmd.CommandText += "   ?,  ?,  ?   ";
            }

            // 34 markers, matching the 34 columns gated by the same test in the column list.
            if (VRmsOffsetList.Count > 0)
            {
                cmd.CommandText += ",     ";
                cmd.CommandText += "   ?,  ?,  ?,  ";   // <power>VrmsOS
                cmd.CommandText += "   ?,  ?,  ?,  ";
                cmd.CommandText += "   ?,  ?,  ?,  ";

                cmd.CommandText += "   ?,  ?,  ?,  ";   // <power>IrmsOS

                cmd.CommandText += "   ?,  ?,  ?,  ";   // <power>VrmsScale
                cmd.CommandText += "   ?,  ?,  ?,  ";
                cmd.CommandText += "   ?,  ?,  ?,  ";

                cmd.CommandText += "   ?,  ?,  ?,  ";   // <power>IrmsScale

                cmd.CommandText += "   ?,  ?,  ?,  ";   // <power>VAG
                cmd.CommandText += "   ?,  ?,  ?,  ";
                cmd.CommandText += "   ?,  ?,  ?,  ";

                cmd.CommandText += "   ?           ";   // VA_Scale
            }

            if (SagCyclesList.Count > 0)
            {
                cmd.CommandText += ",     ";
                cmd.CommandText += "   ?  ";   // SAGCYC
            }

            if (SagList.Count > 0)
            {
                cmd.CommandText += ",     ";
                cmd.CommandText += "   ?  ";   // SAGLVL
            }

            if (PeakList.Count > 0)
            {
                cmd.CommandText += ",     ";
                cmd.CommandText += "   ?  ";   // VPEAK
            }

            cmd.CommandText += "  )            ";

            //add each parameter
            AddSqlParameter(cmd, "@UnitSerialNumber", UnitSerialNumber, OdbcType.Text);
            AddSqlParameter(cmd, "@MeterNumber", MeterNumber, OdbcType.Int);
            // LastUpdated is the value given to the constructor, not the time of insertion.
            AddSqlParameter(cmd, "@LastUpdated", LastUpdated, OdbcType.DateTime);

            AddSqlParameter(cmd, "@CFDEN", CFDEN, OdbcType.Int);
            AddSqlParameter(cmd, "@W_Scale", W_Scale, OdbcType.Real);

            // The coefficient parameters follow the five fixed ones. This runs before the try
            // block, so an exception raised while reading the tables propagates to the caller
            // instead of being stored in Msg.
            AddSqlParametersFromLists(cmd, PowerGainList, PowerOffsetList, PhaseList,
                                            VRmsOffsetList, IRmsOffsetList, VRmsScaleList,
                                            IRmsScaleList, VAGList, VA_ScaleList,
                                            SagCyclesList, SagList, PeakList);

            cmd.Connection = conn;

            try
            {
                // Open Connection
                conn.Open();
                // Execute the query
                cmd.ExecuteNonQuery();

                // Reached only when execution succeeded; on failure the local command is simply
                // discarded.
                cmd.Parameters.Clear();
            }
            catch (Exception exp)
            {
                // Callers learn of the failure only through the false return, and read the reason
                // here through Msg.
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
        /// Gets Calibration results from database that matches unit serial number and date range.
        /// </summary>
        /// <returns>DataTable containing calibration results</returns>
        public DataTable GetResults(string unitSerialNumber, DateTime startDate, DateTime endDate)
        {
            // The connection is never opened here: DataAdapter.Fill opens a closed connection
            // itself and closes it again when done.
            OdbcConnection conn = new OdbcConnection(DBConnection.ConnectionString);
            DataTable dtbl = new DataTable();
            OdbcCommand cmd = new OdbcCommand();
            OdbcDataAdapter adapter = new OdbcDataAdapter();

            //build the query
            cmd.CommandText = " SELECT * FROM CalibrationResults ";
            cmd.CommandText += " WHERE UnitSerialNumber = ?";
            // Both date bounds are inclusive, so a row stamped exactly at startDate or endDate is
            // returned.
            cmd.CommandText += " AND LastUpdated >= ?";
            cmd.CommandText += " AND LastUpdated <= ?";

            // A null serial number is replaced by the empty string, so the query matches only rows
            // whose UnitSerialNumber is empty text.
            AddSqlParameter(cmd, "@UnitSerialNumber", unitSerialNumber ?? string.Empty, OdbcType.Text);
            AddSqlParameter(cmd, "@StartDate", startDate, OdbcType.DateTime);
            AddSqlParameter(cmd, "@EndDate", endDate, OdbcType.DateTime);

            // The statement is sent as plain text with positional markers.
            cmd.CommandType = CommandType.Text;
            cmd.Connection = conn;
            adapter.SelectCommand = cmd;
            try
            {
                // Fill builds the columns from the SELECT * result, so the table's schema follows
                // the database table as it stands.
                adapter.Fill(dtbl);
            }
            catch
            {
                // Any failure is swallowed: the partly filled table is disposed and null is
                // returned. Callers must check for null, because Msg is not set here.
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
        /// Gets Calibration results from database that matches unit serial number, meter number, and date range.
        /// </summary>
        /// <returns>DataTable containing calibration results</returns>
        public DataTable GetResults(string unitSerialNumber, int meterNumber, DateTime startDate, DateTime endDate)
        {
            // Same as the other overload with an added MeterNumber filter. Parameters must be
            // added in the order of the four markers: serial, meter, start, end.
            OdbcConnection conn = new OdbcConnection(DBConnection.ConnectionString);
            DataTable dtbl = new DataTable();
            OdbcCommand cmd = new OdbcCommand();
            OdbcDataAdapter adapter = new OdbcDataAdapter();

            //build the query
            cmd.CommandText = " SELECT * FROM CalibrationResults ";
            cmd.CommandText += " WHERE UnitSerialNumber = ?";
            cmd.CommandText += " AND MeterNumber = ?";
            cmd.CommandText += " AND LastUpdated >= ?";
            cmd.CommandText += " AND LastUpdated <= ?";

            AddSqlParameter(cmd, "@UnitSerialNumber", unitSerialNumber ?? string.Empty, OdbcType.Text);
            AddSqlParameter(cmd, "@MeterNumber", meterNumber, OdbcType.Int);
            AddSqlParameter(cmd, "@StartDate", startDate, OdbcType.DateTime);
            AddSqlParameter(cmd, "@EndDate", endDate, OdbcType.DateTime);

            cmd.CommandType = CommandType.Text;
            cmd.Connection = conn;
            adapter.SelectCommand = cmd;
            try
            {
                adapter.Fill(dtbl);
            }
            catch
            {
                // Errors yield null here as well; an empty table instead means the query ran but
                // matched nothing.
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
