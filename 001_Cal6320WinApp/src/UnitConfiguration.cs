/*
 * Holds one unit's configuration in memory and reads, checks and writes its row in the Unit table
 * through ODBC. Every constructor runs Init first, so the nested objects and Customer exist before
 * anything else happens. The serial-number constructor then copies nine columns from the first
 * matching row. Exists runs the same query with its own connection object. Insert and Update share
 * SetupSqlParameters, which binds values in the same order as the ? markers. Only those nine
 * columns are stored by this class; the other properties, the nested classes and the get/set pairs
 * live only in memory.
 */
using System;
using CustomerLibrary;
using System.Data;
using System.Data.Odbc;


namespace Cal6320WinApp
{
    /// <summary>
    /// Every property is a plain pass-through to its field with no validation. Any value, including
    /// null, is accepted and only checked when a database method uses it.
    /// </summary>
    public class UnitConfiguration
    {
        //****************************************************************************
        //** PROPERTIES
        public string IPAddress
        {
            get { return myIPAddress; }
            set { myIPAddress = value; }
        }
        /// <summary>
        /// The Unit row is matched on SerialNumber by the serial constructor, Exists and Update,
        /// and Insert writes it as UnitSerialNumber. Changing it before Update makes Update target
        /// a different row.
        /// </summary>
        public string SerialNumber
        {
            get { return mySerialNumber; }
            set { mySerialNumber = value; }
        }
        public string MacAddress
        {
            get { return myMacAddress; }
            set { myMacAddress = value; }
        }

        public string PartNumber
        {
            get { return myPartNumber; }
            set { myPartNumber = value; }
        }

        public string ModelNumber
        {
            get { return myModelNumber; }
            set { myModelNumber = value; }
        }

        /// <summary>
        /// Init sets this to -1. It is not loaded from or written to the database by this class.
        /// </summary>
        public int MeterConfig
        {
            get { return myMeterConfig; }
            set { myMeterConfig = value; }
        }

        public string RevisionNumber
        {
            get { return myRevisionNumber; }
            set { myRevisionNumber = value; }
        }

        /// <summary>
        /// Init sets this to true, so a new object reports the switch as on until the caller says
        /// otherwise.
        /// </summary>
        public bool ProgSwitchStatus
        {
            get { return myProgSwitchStatus; }
            set { myProgSwitchStatus = value;  }
        }

        public string ConfigRevision
        {
            get { return myConfigRevision; }
            set { myConfigRevision = value; }
        }

        public string FirmwareVersion
        {
            get { return myFirmwareVersion; }
            set { myFirmwareVersion = value; }
        }

        public int BuildNumber
        {
            get { return myBuildNumber; }
            set { myBuildNumber = value; }
        }

        public string ModelId
        {
            get { return myModelId; }
            set { myModelId = value; }
        }

        /// <summary>
        /// Password is kept only in memory; none of the SQL in this class reads or writes it.
        /// </summary>
        public string Password
        {
            get { return myPassword; }
            set { myPassword = value; }
        }

        public MainCircuit MainCircuitInfo
        {
            get { return myMainCircuitInfo; }
            set { myMainCircuitInfo = value; }
        }
        public Modem ModemInfo
        {
            get { return myModemInfo; }
            set { myModemInfo = value; }
        }
        public ReportPeriod ReportPeriodInfo
        {
            get { return myReportPeriodInfo; }
            set { myReportPeriodInfo = value; }
        }

        public int RealInterval
        {
            get { return myRealInterval; }
            set { myRealInterval = value; }
        }

        /// <summary>
        /// This is a plain int; nothing here masks it or checks which bits are set.
        /// </summary>
        public int ReportTypesBitmap
        {
            get { return myReportTypesBitmap; }
            set { myReportTypesBitmap = value;  }
        }

        public HostServer HostServerInfo
        {
            get { return myHostServerInfo; }
            set { myHostServerInfo = value; }
        }

        /// <summary>
        /// Customer must stay non-null, because SetupSqlParameters reads myCustomer.CustomerId.
        /// Setting it to null makes Insert and Update throw to their caller rather than return
        /// false.
        /// </summary>
        public Customer Customer
        {
            get { return myCustomer; }
            set { myCustomer = value; }
        }

        /// <summary>
        /// Held in memory only. Init gives an empty instance whose three strings are all null.
        /// </summary>
        public DefaultConfiguration DefaultConfig
        {
            get { return myDefaultConfig; }
            set { myDefaultConfig = value; }
        }

        //****************************************************************************
        //** MEMBER VARIABLES
        private string myIPAddress;
        private string mySerialNumber;
        private string myMacAddress;
        private string myPartNumber;
        private string myModelNumber;
        private int myMeterConfig;
        private string myRevisionNumber;
        private bool myProgSwitchStatus;
        private string myConfigRevision;
        private string myFirmwareVersion;
        private int myBuildNumber;
        private string myModelId;
        private string myPassword;
        private MainCircuit myMainCircuitInfo;
        private Modem myModemInfo;
        private ReportPeriod myReportPeriodInfo;
        private int myRealInterval;
        private int myReportTypesBitmap;
        private HostServer myHostServerInfo;
        private Customer myCustomer;
        private DefaultConfiguration myDefaultConfig;

        //****************************************************************************
        //** CLASSES
        public class MainCircuit
        {
            /// <summary>
            /// These fields default to zero, and no ranges are checked on set.
            /// </summary>
            private int myType;
            private int myVoltage;
            private float myPTRatio;

            public int Type
            {
                get { return myType; }
                set { myType = value; }
            }

            public int Voltage
            {
                get { return myVoltage; }
                set { myVoltage = value; }
            }

            public float PTRatio
            {
                get { return myPTRatio; }
                set { myPTRatio = value; }
            }

        }

        /// <summary>
        /// Three strings kept as given; nothing here parses or validates them as addresses.
        /// </summary>
        public class DefaultConfiguration
        {
            private string myIPAddress;
            private string myNetMask;
            private string myGateway;

            public string IPAddress
            {
                get { return myIPAddress; }
                set { myIPAddress = value; }
            }

            public string NetMask
            {
                get { return myNetMask; }
                set { myNetMask = value; }
            }

            public string Gateway
            {
                get { return myGateway; }
                set { myGateway = value; }
            }
        }

        /// <summary>
        /// Strings stored exactly as set; nothing in this class dials or parses them.
        /// </summary>
        public class Modem
        {
            private string myPhoneNumber;
            private string myAltPhoneNumber;
            private string myATString;

            public string PhoneNumber
            {
                get { return myPhoneNumber; }
                set { myPhoneNumber = value; }
            }
            public string AltPhoneNumber
            {
                get { return myAltPhoneNumber; }
                set { myAltPhoneNumber = value; }
            }
            public string ATString
            {
                get { return myATString; }
                set { myATString = value; }
            }
        }

        public class ReportPeriod
        {
            /// <summary>
            /// Times are kept as ints, with no check that the end comes after the start or that
            /// Interval is positive.
            /// </summary>
            private int myStartUtcTime;
            private int myEndUtcTime;
            private int myInterval;
            public int StartUtcTime
            {
                get { return myStartUtcTime; }
                set { myStartUtcTime = value; }
            }

            public int EndUtcTime
            {
                get { return myEndUtcTime; }
                set { myEndUtcTime = value; }
            }

            public int Interval
            {
                get { return myInterval; }
                set { myInterval = value; }
            }
        }

        //****************************************************************************
        //** ENUMS
        public enum UnitReportBitmap
        {
            /// <summary>
            /// Each member is a distinct single bit, so members combine with OR and are tested with
            /// AND. For example, VOLTAGE | PULSE = 0x01 | 0x10 = 0x11 (17), and 17 &amp; CURRENT is
            /// 0.
            /// </summary>
            VOLTAGE = 0x00000001,
            CURRENT = 0x00000002,
            VAH = 0x00000004,
            VARH_DELIVERED = 0x00000008,
            PULSE = 0x00000010,
            WH_RECEIVED = 0x00000020,
            VARH_RECEIVED = 0x00000040
        }

        /// <summary>
        /// This field has the same name as its type. The field initializer creates it per instance
        /// before any constructor body runs, so the serial constructor, SetupSqlParameters, Insert
        /// and Update can all use it. Exists is static and builds its own.
        /// </summary>
        DBConnection DBConnection = new DBConnection();
        /// <summary>
        /// Because every constructor calls this first, the nested objects and Customer are non-null
        /// right after construction. Any constructor code that reads them must stay after the Init
        /// call.
        /// </summary>
        private void Init()
        {
            myMainCircuitInfo = new MainCircuit();
            myModemInfo = new Modem();
            myReportPeriodInfo = new ReportPeriod();
            myHostServerInfo = new HostServer();
            myCustomer = new Customer();
            // New units default to customer 4; a unit loaded from its record keeps that record's.
            myCustomer.CustomerId = 4;
            myDefaultConfig = new DefaultConfiguration();
            myMeterConfig = -1; //initialize to unknown
            ProgSwitchStatus = true; //initialize to on
         }

        /// <summary>
        /// Default constructor
        /// </summary>
        public UnitConfiguration()
        {
            Init();
        }

        /// <summary>
        /// this constructor should only change the unit type, nothing else
        /// </summary>
        /// <param name="type"></param>
        public UnitConfiguration(UnitType type)
        {
            Init();
            // This is the only difference from the default constructor. ModelId takes whatever
            // type.ToString() returns.
            myModelId = type.ToString();
        }

        /// <summary>
        /// populate an existing unit configuration using the unit's serial number
        /// </summary>
        public UnitConfiguration(string unitSerialNumber)
        {
            Init();
            // The connection is never opened explicitly. DbDataAdapter.Fill opens a closed
            // connection itself and closes it again when it finishes.
            OdbcConnection CalConn = new OdbcConnection(DBConnection.ConnectionString);
            OdbcCommand cmd = new OdbcCommand();
            OdbcDataAdapter da = new OdbcDataAdapter();
            DataTable results = new DataTable();
            cmd.Connection = CalConn;
            // ODBC binds ? markers by position, so the single parameter added next fills this
            // marker. Its name is only a label.
            cmd.CommandText = "SELECT * FROM Unit WHERE UnitSerialNumber = ?";
            DBConnection.AddSqlParameter(cmd, "@UnitSerialNumber", unitSerialNumber, System.Data.Odbc.OdbcType.Text);
            cmd.CommandType = System.Data.CommandType.Text;
            da.SelectCommand = cmd;
            try
            {
                da.Fill(results);
                // Rows is never null after Fill, so this check always passes; an unknown serial
                // leaves zero rows and Rows[0] throws, and the catch passes that on to the caller.
                if (results.Rows != null)
                {
                    // Only the first row is read; further rows with the same serial are ignored.
                    // The ToString calls turn a DBNull column into an empty string rather than
                    // null.
                    mySerialNumber = results.Rows[0]["UnitSerialNumber"].ToString();
                    myMacAddress = results.Rows[0]["MAC_Address"].ToString();
                    myPartNumber = results.Rows[0]["PartNumber"].ToString();
                    myModelNumber = results.Rows[0]["ModelNumber"].ToString();
                    myRevisionNumber = results.Rows[0]["RevisionNumber"].ToString();
                    // The casts to int require CustomerId and BuildNumber to come back as integer
                    // columns; a DBNull or another numeric type throws, which the caller gets.
                    myCustomer = new Customer((int) results.Rows[0]["CustomerId"]);
                    myFirmwareVersion = results.Rows[0]["FirmwareVersion"].ToString();
                    myModelId = results.Rows[0]["ModelId"].ToString();
                    myBuildNumber = (int)results.Rows[0]["BuildNumber"];
                }
            }
            catch (Exception ex)
            {
                // The message goes to the console, and then `throw;` rethrows with the original
                // stack trace. The constructor therefore fails, and the caller gets no half-filled
                // object.
                Console.WriteLine(ex.Message);
                throw;
            }
            finally
            {
                // This runs on both success and failure. By this point the needed values have
                // already been copied into the fields.
                results.Dispose();
            }
        }


        /// <summary>
        /// Returns true when at least one Unit row has this serial number. A database error is
        /// logged and passed on to the caller, so it is not taken for "not found".
        /// </summary>
        public static bool Exists(string unitSerialNumber)
        {
            // A static method cannot reach the instance DBConnection field, so it creates its own
            // to get the connection string.
            DBConnection DBConnection = new DBConnection();

            OdbcConnection CalConn = new OdbcConnection(DBConnection.ConnectionString);
            OdbcCommand cmd = new OdbcCommand();
            OdbcDataAdapter da = new OdbcDataAdapter();
            DataTable results = new DataTable();
            bool exists = false;
            cmd.Connection = CalConn;
            cmd.CommandText = "SELECT * FROM Unit WHERE UnitSerialNumber = ?";
            DBConnection.AddSqlParameter(cmd, "@UnitSerialNumber", unitSerialNumber, System.Data.Odbc.OdbcType.Text);
            cmd.CommandType = System.Data.CommandType.Text;
            da.SelectCommand = cmd;
            try
            {
                da.Fill(results);
                // One matching row or several both give true. Every column is fetched even though
                // only the row count is used.
                if (results.Rows.Count != 0)
                {
                    exists = true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                throw;
            }
            finally
            {
                results.Dispose();
            }
            return exists;
        }

        /// <summary>
        /// helper routine that sets unit-specific values for SQL queries based on
        /// properties set in this UnitConfiguration class.
        /// </summary>
        /// <param name="cmd"></param>
        private void SetupSqlParameters(OdbcCommand cmd, bool update)
        {
            // The nine values are printed before binding, so the console shows what was about to
            // be written even if execution then fails. The CustomerId line throws if Customer is
            // null. Insert and Update call this method before their try blocks, so that exception
            // reaches their callers.
            Console.WriteLine("UnitSerialNumber: " + mySerialNumber);
            Console.WriteLine("     MAC_Address: " + myMacAddress);
            Console.WriteLine("      PartNumber: " + myPartNumber);
            Console.WriteLine("     ModelNumber: " + myModelNumber);
            Console.WriteLine("  RevisionNumber: " + myRevisionNumber);
            Console.WriteLine("      CustomerId: " + myCustomer.CustomerId);
            Console.WriteLine(" FirmwareVersion: " + myFirmwareVersion);
            Console.WriteLine("         ModelId: " + myModelId);
            Console.WriteLine("     BuildNumber: " + myBuildNumber);

            // Parameters must be added in the same order as the ? markers. INSERT lists
            // UnitSerialNumber first, so it is added first when update is false. In UPDATE the
            // serial sits in the WHERE clause after the eight SET values, so Update adds it
            // itself, last. Traced for Update: MAC, Part, Model, Revision, Customer, Firmware,
            // ModelId, Build, then serial, which fills nine markers.
            if (!update)
            {
                DBConnection.AddSqlParameter(cmd, "@UnitSerialNumber", mySerialNumber, System.Data.Odbc.OdbcType.Text);
            }
            DBConnection.AddSqlParameter(cmd, "@MAC_Address",           myMacAddress,       System.Data.Odbc.OdbcType.Text);
            DBConnection.AddSqlParameter(cmd, "@PartNumber",            myPartNumber,       System.Data.Odbc.OdbcType.Text);
            DBConnection.AddSqlParameter(cmd, "@ModelNumber",           myModelNumber,      System.Data.Odbc.OdbcType.Text);
            DBConnection.AddSqlParameter(cmd, "@RevisionNumber",        myRevisionNumber,   System.Data.Odbc.OdbcType.Text);
            // CustomerId and BuildNumber are bound as Int; the other seven are bound as Text.
            DBConnection.AddSqlParameter(cmd, "@CustomerId",            myCustomer.CustomerId, System.Data.Odbc.OdbcType.Int);
            DBConnection.AddSqlParameter(cmd, "@FirmwareVersion",       myFirmwareVersion,  System.Data.Odbc.OdbcType.Text);
            DBConnection.AddSqlParameter(cmd, "@ModelId",               myModelId,          System.Data.Odbc.OdbcType.Text);
            DBConnection.AddSqlParameter(cmd, "@BuildNumber",           myBuildNumber,      System.Data.Odbc.OdbcType.Int);
        }

        /// <summary>
        /// Builds a nine-column INSERT. If opening or executing fails, for instance because the
        /// database rejects a row, the error is logged and the method returns false. An exception
        /// raised in SetupSqlParameters, before the try, is not caught.
        /// </summary>
        public  bool Insert()
        {
            // Each call makes a new connection. It has to be opened explicitly below, because
            // unlike Fill, ExecuteNonQuery requires an open connection.
            OdbcConnection dbConn = new OdbcConnection(DBConnection.ConnectionString);
            OdbcCommand cmd = new OdbcCommand();
            bool success = true;

            // sql bits & pieces here
            cmd.CommandText  = " INSERT INTO Unit        ";
            cmd.CommandText += " (                       ";
            cmd.CommandText += "   UnitSerialNumber,     ";
            cmd.CommandText += "   MAC_Address,          ";
            cmd.CommandText += "   PartNumber,           ";
            cmd.CommandText += "   ModelNumber,          ";
            cmd.CommandText += "   RevisionNumber,       ";
            cmd.CommandText += "   CustomerID,           ";
            cmd.CommandText += "   FirmwareVersion,      ";
            cmd.CommandText += "   ModelId,              ";
            cmd.CommandText += "   BuildNumber           ";
            cmd.CommandText += " )                       ";
            cmd.CommandText += " VALUES                  ";
            cmd.CommandText += " (                       ";
            cmd.CommandText += "   ?,                    ";
            cmd.CommandText += "   ?,                    ";
            cmd.CommandText += "   ?,                    ";
            cmd.CommandText += "   ?,                    ";
            cmd.CommandText += "   ?,                    ";
            cmd.CommandText += "   ?,                    ";
            cmd.CommandText += "   ?,                    ";
            cmd.CommandText += "   ?,                    ";
            cmd.CommandText += "   ?                     ";
            cmd.CommandText += "  )                      ";
            
            

            // Adds nine parameters, starting with the serial, to match the nine markers above in
            // order.
            SetupSqlParameters(cmd, false);
            cmd.Connection = dbConn;
            try
            {
                dbConn.Open();
                cmd.ExecuteNonQuery();
                // The parameters are cleared only when execution succeeds. The command is local,
                // so leftover parameters after a failure do not carry into the next call.
                cmd.Parameters.Clear();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                success = false;
            }
            finally
            {
                // This runs whether or not Open succeeded. Closing a connection that never opened
                // has no effect.
                dbConn.Close();
            }
            return success;
        }

        /// <summary>
        /// Overwrites every stored column of the row matched by serial number with the current
        /// field values, including the customer id.
        /// </summary>
        public bool Update()
        {
            // As in Insert, each call gets its own connection, which is opened inside the try.
            OdbcConnection dbConn = new OdbcConnection(DBConnection.ConnectionString);
            OdbcCommand cmd = new OdbcCommand();
            bool success = true;
            // sql bits & pieces here
            cmd.CommandText  = " UPDATE Unit             ";
            cmd.CommandText += " SET                     ";
            cmd.CommandText += "   MAC_Address      = ?, ";
            cmd.CommandText += "   PartNumber       = ?, ";
            cmd.CommandText += "   ModelNumber      = ?, ";
            cmd.CommandText += "   RevisionNumber   = ?, ";
            cmd.CommandText += "   CustomerId       = ?, ";
            cmd.CommandText += "   FirmwareVersion  = ?, ";
            cmd.CommandText += "   ModelId          = ?, ";
            cmd.CommandText += "   BuildNumber      = ?  ";
            cmd.CommandText += " WHERE                   ";
            // The serial appears only in the WHERE clause, so Update cannot change a unit's stored
            // serial number.
            cmd.CommandText += "   UnitSerialNumber = ?  ";

            SetupSqlParameters(cmd,true);
            // Added after the eight SET values so that it fills the WHERE marker, the last one.
            DBConnection.AddSqlParameter(cmd, "@UnitSerialNumber", mySerialNumber, System.Data.Odbc.OdbcType.Text);
            
            cmd.Connection = dbConn;
            try
            {
                dbConn.Open();
                // The affected-row count from ExecuteNonQuery is not checked. A serial with no
                // stored row therefore still returns true.
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // Unlike the serial constructor and Exists, failures here are logged and turned
                // into a false result instead of being rethrown.
                success = false;
            }
            finally
            {
                dbConn.Close();
            }
            return success;
        }

        /// <summary>
        /// Cached copy of sfgSpec.getIDInt(), refreshed only by setSFGSpec. It is zero until that
        /// method is first called.
        /// </summary>
        private int SFG1;
        private SFGSpec sfgSpec;
        private String modelPrefix;
        private String modelSuffix;
        private String reserved1;
        private String reserved2;
        private String timeHost;
        /// <summary>
        /// This field and the BACnet and RTU properties below are in memory only; none of them
        /// appears in this class's SQL. The ints default to 0, the strings to null and DHCPEnable
        /// to false.
        /// </summary>
        private Boolean DHCPEnable;
        private String defaultDNS1;
        private String defaultDNS2;
        private String eventsFlag;
        public int BACnetDevice { get; set; }
        public string BACnetBbmdAddr { get; set; }
        public int BACnetBbmdTtl { get; set; }
        public string BACnetDescription { get; set; }
        public int BACnetPort { get; set; }
        public int BACnetVendorId { get; set; }
        public string BACNetVendorName { get; set; }
        public string BACnetObjName { get; set; }
        public int BACnetUtcOffset { get; set; }
        public string BACnetAppSwVer { get; set; }
        public string BACnetLocation { get; set; }
        public string RTUCommsConfig { get; set; }
        public int RTUCommsOption { get; set; }
        public int RTUBaseAddress { get; set; }
        public int DemandInterval { get; set; }
        public int DemandSubIntervals { get; set; }
        public int PhaseCompensation { get; set; }
        public int IntegratorBitmask { get; set; }

        /// <summary>
        /// Returns the value cached by the last setSFGSpec call; it does not ask sfgSpec again. If
        /// the spec's id changes afterwards, this still returns the old number.
        /// </summary>
        public int getSFG1()
        {
            return SFG1;
        }

        /// <summary>
        /// The spec is stored before its id is read. Passing null stores null and then throws,
        /// which leaves SFG1 at its previous value.
        /// </summary>
        public void setSFGSpec(SFGSpec s)
        {
            sfgSpec = s;
            SFG1 = sfgSpec.getIDInt();
        }

        public SFGSpec getSFGSpec()
        {
            return sfgSpec;
        }

        /// <summary>
        /// These get/set pairs are plain field reads and writes with no checks. They mirror the
        /// property style used elsewhere in the class.
        /// </summary>
        public String getModelPrefix()
        {
            return modelPrefix;
        }

        public void setModelPrefix(String x)
        {
            modelPrefix = x;
        }

        public String getModelSuffix()
        {
            return modelSuffix;
        }

        public void setModelSuffix(String x)
        {
            modelSuffix = x;
        }

        public String getReserved1()
        {
            return reserved1;
        }

        public void setReserved1(String x)
        {
            reserved1 = x;
        }

        public String getReserved2()
        {
            return reserved2;
        }

        public void setReserved2(String x)
        {
            reserved2 = x;
        }

        public String getTimeHost()
        {
            return timeHost;
        }

        public void setTimeHost(String x)
        {
            timeHost = x;
        }

        public Boolean getDHCPEnable()
        {
            return DHCPEnable;
        }

        public void setDHCPEnable(Boolean x)
        {
            DHCPEnable = x;
        }

        public String getDefaultDNS1()
        {
            return defaultDNS1;
        }

        public void setDefaultDNS1(String x)
        {
            defaultDNS1 = x;
        }

        public String getDefaultDNS2()
        {
            return defaultDNS2;
        }

        public void setDefaultDNS2(String x)
        {
            defaultDNS2 = x;
        }

        public String getEventsFlag()
        {
            return eventsFlag;
        }

        /// <summary>
        /// The events flag is kept as any string, with no parsing or allowed-value check here.
        /// </summary>
        public void setEventsFlag(String ef)
        {
            eventsFlag = ef;
        }

    }//end of UnitConfiguration
}
