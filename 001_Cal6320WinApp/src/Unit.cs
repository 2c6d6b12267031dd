/*
 * Unit holds the state of one meter being calibrated: its spec, configuration and manufacturing
 * records, circuit and probe lists, and pulse-test values. Supplemental manufacturing data lives
 * in a DataSet that PopulateManufacturingGrid builds from application settings, one table per
 * product. SaveManufacturingInfoToFile and LoadManufacturingInfoFromAFile write and read that
 * DataSet as XML, together with fields of ConfigurationInfo and ManufacturingInfo. Load and Save
 * move the configuration and manufacturing records in and out of their store by serial number.
 * GetUnitsIpAddressesList finds units with a UDP broadcast, filters the replies by model, checks
 * each unit with ping and takes its hardware address from the arp table. The UnitBase subclasses
 * only pass the spec through and keep a copy of it.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;

namespace Cal6320WinApp
{
    /// <summary>
    /// Classe Unit representa as caracteristicas e funcionalidades de uma unidade que vai ser calibrada
    /// </summary>
    public class Unit
    {
        /// <summary>
        /// Same reference as the UnitSpec property; the constructor sets it, and Is6XFamily,
        /// Is333mVctUnit and the MeterConstant fallback read it on every call.
        /// </summary>
        public FenreriaUnitSpec unitSpec;

        public string DiscoveredUnitModel { get; set; }

        /// <summary>
        /// Pulse-test values of this unit: the colour index of its program button, its meter
        /// constant, the test cable it is on and the reference meter's constant.
        /// </summary>
        public int? ProgramButtonIndex { get; set; }
        public string MeterConstant
        {
            // the meter constant of the unit's SFG until one is set
            get { return meterConstant ?? (unitSpec != null && unitSpec.SFGSpec != null ? unitSpec.SFGSpec.MeterConstant.ToString() : null); }
            // Assigning null brings back the SFG fallback in the getter.
            set { meterConstant = value; }
        }
        private string meterConstant;
        public string CableNumber { get; set; }
        public string ReferenceMeterConstant { get; set; }

        #region Class Members.

        public enum UnitElements
        {
            IP_Address,
            MAC_Address,
            Firmware_Version,
            Prog_Switch,
        }

        public enum PowerFactorFormat
        {
            Undefined,
            IEEE,
            IEC,
        }

        public enum PowerFactorCalculation
        {
            Undefined,
            Vector,
            Arithmethic,
        }

        public PowerFactorFormat PWFactorFormat { get; set; }
        public PowerFactorCalculation PWCalcType { get; set; }

        public int BACnetId { get; set; }

        public const int BacNetIDMaxLen = 4;

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(Unit));

        /// <summary>
        /// Taken from the spec in the constructor and passed to the new UnitConfiguration; it keeps
        /// its default value when the spec is null.
        /// </summary>
        private UnitType myType;
        private string myFileName;
        private bool myLoadUnitConfiguration;
        private UnitConfiguration myConfigurationInfo;
        private UnitManufacturing myManufacturingInfo;
        /// <summary>
        /// The constructor creates these three lists empty, so they are non-null unless replaced
        /// through their setters.
        /// </summary>
        private List<Meter> myCircuitsInfo;
        private List<Probe> myProbesInfo;
        private List<Probe> myPulseProbesInfo;
        /// <summary>
        /// Number of external pulse probes reported by the spec at construction; 0 when the spec is
        /// null.
        /// </summary>
        private int myNumberOfPulseInputs;
        private bool myResetMeterCounters;
        private bool mySendTime;

        public static string FactoryPassword = "FACTORY_PASSWORD";
        public static string UtilityPassword = "password";

        /// <summary>
        /// Each settings and template name holds the same text as its field name.
        /// </summary>
        public static string POWERHAWK_6320_SETTINGS = "POWERHAWK_6320_SETTINGS";
        public static string POWERHAWK_6420_SETTINGS = "POWERHAWK_6420_SETTINGS";
        public static string POWERHAWK_3350_SETTINGS = "POWERHAWK_3350_SETTINGS";
        public static string POWERHAWK_6212_SETTINGS = "POWERHAWK_6212_SETTINGS";
        public static string POWERHAWK_6312_SETTINGS = "POWERHAWK_6312_SETTINGS";
        public static string POWERHAWK_6412_SETTINGS = "POWERHAWK_6412_SETTINGS";

        public static string POWERHAWK_6320_TEMPLATE = "POWERHAWK_6320_TEMPLATE";
        public static string POWERHAWK_6420_TEMPLATE = "POWERHAWK_6420_TEMPLATE";
        public static string POWERHAWK_3350_TEMPLATE = "POWERHAWK_3350_TEMPLATE";
        public static string POWERHAWK_6212_TEMPLATE = "POWERHAWK_6212_TEMPLATE";
        public static string POWERHAWK_6312_TEMPLATE = "POWERHAWK_6312_TEMPLATE";
        public static string POWERHAWK_6412_TEMPLATE = "POWERHAWK_6412_TEMPLATE";

        public static int POWERHAWK_3350_NUMBER_OF_PROBES = 50;


        #endregion

        #region Manufacturing information

        /// <summary>
        /// Null until PopulateManufacturingGrid first runs; the grid edits its Data cells in place
        /// through the binding, and the save and load methods read and write those same tables.
        /// </summary>
        public DataSet MfgInfoDataSet { get; protected set; }

        /// <summary>
        /// Builds one DataTable per product from the manufacturing settings, fills the combo with
        /// the product names and binds the grid to the table of the selected product. The DataSet
        /// is rebuilt only when it does not exist yet or clear is true; otherwise the existing
        /// tables, with any data typed into them, and the combo's items are kept.
        /// </summary>
        public void PopulateManufacturingGrid(DataGridView grid, ComboBox combo, bool clear)
        {
            if (MfgInfoDataSet == null || clear)
            {
                ManufacturingInfoConfiguration mfgConfig = AppConfiguration.GetManufacturingSettings();
                combo.Items.Clear();
                MfgInfoDataSet = new DataSet("MfgInfoDataSet");

                // Each table and its key column share the product's name, so the combo item text
                // works as the table name and the loader can look rows up by that column.
                foreach (string product in mfgConfig.ManufacturingInfoFields.Keys)
                {
                    DataTable tmpTable = new DataTable(product);
                    tmpTable.Columns.Add(new DataColumn(product));
                    tmpTable.Columns.Add(new DataColumn("Data", typeof(string)));
                    combo.Items.Add(product);

                    // The key column is read-only, so in the grid only Data can be edited, and it
                    // starts empty for every field.
                    tmpTable.Columns[0].ReadOnly = true;
                    foreach (string key in mfgConfig.ManufacturingInfoFields[product].Keys)
                    {
                        DataRow row = tmpTable.NewRow();
                        row[product] = key;
                        row["Data"] = string.Empty;
                        tmpTable.Rows.Add(row);
                    }
                    grid.AllowUserToAddRows = false;
                    MfgInfoDataSet.Tables.Add(tmpTable);
                }
            }

            try
            {
                // DropDownList limits the choice to the listed product names, each of which names
                // a table.
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
                //  Set this here to force a selection when the combo is populated and 
                //  avoid a null reference exception.
                if (combo.SelectedIndex == -1) { combo.SelectedIndex = 0; }

                grid.AllowUserToDeleteRows = false;
                grid.AllowUserToAddRows = false;
                grid.AllowUserToResizeRows = false;
                grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
                grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

                BindingSource src = new BindingSource();
                // The table is found by the selected product's name; when the combo has no items,
                // setting index 0 throws and the empty catch leaves the grid as it was.
                src.DataSource = MfgInfoDataSet.Tables[combo.SelectedItem.ToString()];
                grid.DataSource = src;
            }
            catch { }
        }


        
        /// <summary>
        /// Writes creation details, the meter's marketing and assembly numbers, and every
        /// supplemental product table to an XML file. The file is created fresh and replaces any
        /// existing one once the whole document is written. Failures are logged, return false and
        /// leave an existing file as it was.
        /// </summary>
        public bool SaveManufacturingInfoToFile(string path)
        {
            // Stays false unless every step up to and including the file write succeeds.
            bool success = false;
            try
            {
                string dir = Path.GetDirectoryName(path);
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                MemoryStream fs = new MemoryStream();
                using (fs)
                using (XmlTextWriter writer = new XmlTextWriter(fs, Encoding.UTF8))
                {
                    // In this custom format '/' and ':' are the current culture's date and time
                    // separators, so the text can differ by locale; the same string goes into
                    // date_created and into the encrypted verification value, keeping the two
                    // consistent.
                    string date = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                    string name = Environment.UserName;

                    writer.Formatting = Formatting.Indented;
                    writer.IndentChar = '\t';

                    // Output is indented with tabs, and the writer escapes text values, so part
                    // numbers or Data values containing markup characters are stored as plain
                    // text.
                    writer.WriteStartDocument();
                    writer.WriteStartElement("mfg_data");

                    writer.WriteStartElement("creation_info");
                    writer.WriteElementString("date_created", date);
                    writer.WriteElementString("station_name", Environment.MachineName);
                    writer.WriteElementString("operator_login", name);
                    writer.WriteElementString("domain_name", Environment.UserDomainName);
                    writer.WriteStartElement("verification_data");
                    // The verification value is the operator login and the date joined by a
                    // hyphen, passed through Crypto.Encrypt with a named key and stored as CDATA.
                    writer.WriteCData(Crypto.Encrypt(string.Format("{0}-{1}", name, date), "MFG_VERIFICATION_KEY"));
                    writer.WriteFullEndElement();
                    writer.WriteFullEndElement();
                    writer.WriteStartElement("meter_information");
                    // Only the MAC address sits directly under meter_information; the assembly
                    // groups below hold part, revision and serial numbers, and marketing_info adds
                    // the model number.
                    writer.WriteElementString("mac_address", ConfigurationInfo.MacAddress);

                    writer.WriteStartElement("marketing_info");
                    writer.WriteElementString("part_number", ConfigurationInfo.PartNumber);
                    writer.WriteElementString("model_number", ConfigurationInfo.ModelNumber);
                    writer.WriteElementString("revision_number", ConfigurationInfo.RevisionNumber);
                    writer.WriteElementString("serial_number", ConfigurationInfo.SerialNumber);
                    writer.WriteEndElement();

                    writer.WriteStartElement("mechanical_assembly_info");
                    writer.WriteElementString("part_number", ManufacturingInfo.MechanicalAssembly.PartNumber);
                    writer.WriteElementString("revision_number", ManufacturingInfo.MechanicalAssembly.RevisionNumber);
                    writer.WriteElementString("serial_number", ManufacturingInfo.MechanicalAssembly.SerialNumber);
                    writer.WriteEndElement();

                    writer.WriteStartElement("main_assembly_info");
                    writer.WriteElementString("part_number", ManufacturingInfo.MainAssembly.PartNumber);
                    writer.WriteElementString("revision_number", ManufacturingInfo.MainAssembly.RevisionNumber);
                    writer.WriteElementString("serial_number", ManufacturingInfo.MainAssembly.SerialNumber);
                    writer.WriteEndElement();

                    writer.WriteStartElement("daughter_assembly_info");
                    writer.WriteElementString("part_number", ManufacturingInfo.DaughterAssembly.PartNumber);
                    writer.WriteElementString("revision_number", ManufacturingInfo.DaughterAssembly.RevisionNumber);
                    writer.WriteElementString("serial_number", ManufacturingInfo.DaughterAssembly.SerialNumber);
                    writer.WriteEndElement();

                    // Each product table becomes a supplemental element whose product attribute is
                    // the table name, with one info element per row whose name attribute is the
                    // key column and whose text is the Data value. This needs MfgInfoDataSet to be
                    // built; when it is null the exception is caught and the method returns false.
                    foreach (DataTable product in MfgInfoDataSet.Tables)
                    {
                        string tableName = product.TableName;
                        writer.WriteStartElement("supplemental");
                        writer.WriteAttributeString("product", tableName);
                        foreach (DataRow row in product.Rows)
                        {
                            writer.WriteStartElement("info");
                            writer.WriteAttributeString("name", row[tableName].ToString());
                            writer.WriteString(row["Data"].ToString());
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }
                    // mfg_data is left open here; WriteEndDocument closes every element still
                    // open.
                    writer.WriteFullEndElement(); //end meter info.

                    writer.WriteEndDocument();
                    writer.Close();
                }
                // MemoryStream.ToArray still returns the contents after the using block has
                // disposed the stream, which this write depends on.
                File.WriteAllBytes(path, fs.ToArray());
                success = true;
            }
            catch (XmlException xmlEx)
            {
                // XmlException is caught before the general handler; both only log, so callers
                // learn of a failure only from the false result.
                log.Error("General XML exception attempting to save manufacturing file.", xmlEx);
            }
            catch (Exception ex)
            {
                log.Error("Failed to save manufacturing information due to an exception.", ex);
            }
            return success;
        }


        /// <summary>
        /// Reads back a file written by SaveManufacturingInfoToFile; mac_address is not read back.
        /// It returns false if a required node is missing, because the resulting null reference is
        /// caught and logged.
        /// </summary>
        public bool LoadManufacturingInfoFromAFile(string fileName)
        {
            bool success = false;
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external DTDs or entities named in the file are not fetched
                // while loading.
                doc.XmlResolver = null;
                doc.Load(fileName);

                XmlNode rootNode = doc.SelectSingleNode("mfg_data/meter_information");

                // model_number is written by the save but not read here, so
                // ConfigurationInfo.ModelNumber keeps its current value.
                ConfigurationInfo.PartNumber = rootNode.SelectSingleNode("marketing_info/part_number").InnerText;
                ConfigurationInfo.RevisionNumber = rootNode.SelectSingleNode("marketing_info/revision_number").InnerText;
                ConfigurationInfo.SerialNumber = rootNode.SelectSingleNode("marketing_info/serial_number").InnerText;

                ManufacturingInfo.MechanicalAssembly.PartNumber = rootNode.SelectSingleNode("mechanical_assembly_info/part_number").InnerText;
                ManufacturingInfo.MechanicalAssembly.RevisionNumber = rootNode.SelectSingleNode("mechanical_assembly_info/revision_number").InnerText;
                ManufacturingInfo.MechanicalAssembly.SerialNumber = rootNode.SelectSingleNode("mechanical_assembly_info/serial_number").InnerText;

                ManufacturingInfo.MainAssembly.PartNumber = rootNode.SelectSingleNode("main_assembly_info/part_number").InnerText;
                ManufacturingInfo.MainAssembly.RevisionNumber = rootNode.SelectSingleNode("main_assembly_info/revision_number").InnerText;
                ManufacturingInfo.MainAssembly.SerialNumber = rootNode.SelectSingleNode("main_assembly_info/serial_number").InnerText;

                ManufacturingInfo.DaughterAssembly.PartNumber = rootNode.SelectSingleNode("daughter_assembly_info/part_number").InnerText;
                ManufacturingInfo.DaughterAssembly.RevisionNumber = rootNode.SelectSingleNode("daughter_assembly_info/revision_number").InnerText;
                ManufacturingInfo.DaughterAssembly.SerialNumber = rootNode.SelectSingleNode("daughter_assembly_info/serial_number").InnerText;

                // Supplemental values only fill rows that already exist in MfgInfoDataSet, so
                // PopulateManufacturingGrid must run first with the same product fields; a file
                // with no supplemental elements still loads without it.
                foreach (XmlNode productNode in rootNode.SelectNodes("supplemental"))
                {
                    string product = productNode.Attributes["product"].Value;
                    DataTable dataTable = MfgInfoDataSet.Tables[product];
                    foreach (XmlNode infoNode in productNode.SelectNodes("info"))
                    {
                        try
                        {
                            // The filter compares the product-named key column with the info name,
                            // doubling single quotes so a name such as it's becomes 'it''s'. When
                            // the product table or the row is missing, the exception is logged and
                            // only that entry is skipped.
                            DataRow row = dataTable.Select(string.Format("[{0}]='{1}'", product, infoNode.Attributes["name"].Value.Replace("'", "''")))[0];
                            row["Data"] = infoNode.InnerText;
                        }
                        catch (Exception ex)
                        {
                            log.Error("Reading of saved manufacturing supplemental data encountered an error.", ex);
                        }
                    }
                }
                success = true;
            }
            catch (XmlException xmlEx)
            {
                log.Error("General XML exception attempting to load manufacturing file.", xmlEx);
            }
            catch (Exception ex)
            {
                log.Error("Exception caused loading of manufacturing file to fail.", ex);
            }
            return success;
        }

        #endregion Manufacturing information

        #region Class Properties.

        /// <summary>
        /// Setting this does not change Type, ConfigurationInfo or NumberOfPulseInputs, which the
        /// constructor derived from the spec it was given.
        /// </summary>
        public FenreriaUnitSpec UnitSpec
        {
            get
            {
                return unitSpec;
            }
            set
            {
                unitSpec = value;
            }
        }

        /// <summary>
        /// Units that run the 6X12 firmware (the 6X12, 6X03 and 4.x families).
        /// </summary>
        public bool Is6XFamily
        {
            get
            {
                return unitSpec != null && unitSpec.getSfgSpec() != null && unitSpec.getSfgSpec().Firmware == SFGFW.FW6X12;
            }
        }

        /// <summary>
        /// Units whose current sensors are 333 mV CTs; their meters may use Rogowski coil integrators.
        /// </summary>
        public bool Is333mVctUnit
        {
            get
            {
                return unitSpec != null && unitSpec.getSfgSpec() != null && unitSpec.getSfgSpec().CT == SFGCT.CT333MV;
            }
        }

        public UnitType Type
        {
            get
            {
                return myType;
            }
            set
            {
                myType = value;
            }
        }

        public string FileName
        {
            get
            {
                return myFileName;
            }
            set
            {
                myFileName = value;
            }
        }

        public bool LoadUnitConfiguration
        {
            get
            {
                return myLoadUnitConfiguration;
            }
            set
            {
                myLoadUnitConfiguration = value;
            }
        }

        public UnitConfiguration ConfigurationInfo
        {
            get
            {
                return myConfigurationInfo;
            }
            set
            {
                myConfigurationInfo = value;
            }
        }

        public UnitManufacturing ManufacturingInfo
        {
            get
            {
                return myManufacturingInfo;
            }
            set
            {
                myManufacturingInfo = value;
            }
        }

        public List<Meter> CircuitsInfo
        {
            get
            {
                return myCircuitsInfo;
            }
            set
            {
                myCircuitsInfo = value;
            }
        }

        public List<Probe> ProbesInfo
        {
            get
            {
                return myProbesInfo;
            }
            set
            {
                myProbesInfo = value;
            }
        }

        public List<Probe> PulseProbesInfo
        {
            get
            {
                return myPulseProbesInfo;
            }
            set
            {
                myPulseProbesInfo = value;
            }
        }

        public int NumberOfPulseInputs
        {
            get
            {
                return myNumberOfPulseInputs;
            }
            set
            {
                myNumberOfPulseInputs = value;
            }
        }

        public bool ResetMeterCounters
        {
            get
            {
                return myResetMeterCounters;
            }
            set
            {
                myResetMeterCounters = value;
            }
        }

        public bool SendTime
        {
            get
            {
                return mySendTime;
            }
            set
            {
                mySendTime = value;
            }
        }

        /// <summary>
        /// The spec may be null; then Type and NumberOfPulseInputs keep their defaults and
        /// ConfigurationInfo is created for the default type. Type is set first because the
        /// UnitConfiguration constructor takes it.
        /// </summary>
        public Unit(FenreriaUnitSpec s)
        {
            unitSpec = s;
            if (s != null)
                myType = s.getOldUnitType();

            myLoadUnitConfiguration = false;
            myConfigurationInfo = new UnitConfiguration(myType);
            myManufacturingInfo = new UnitManufacturing();
            myCircuitsInfo = new List<Meter>();
            myProbesInfo = new List<Probe>();
            myPulseProbesInfo = new List<Probe>();

            if (s != null) myNumberOfPulseInputs = unitSpec.getExternalPulseProbes();
        }

        #endregion  Class Properties.

        #region Class Methods.

        /// <summary>
        /// Replaces both the configuration and the manufacturing record with those stored under the
        /// serial number and returns true; when UnitConfiguration.Exists is false nothing changes
        /// and false is returned. Only the configuration record is checked before both are loaded.
        /// </summary>
        public bool Load(string unitSerialNumber)
        {
            bool result = false;

            if (UnitConfiguration.Exists(unitSerialNumber))
            {
                myConfigurationInfo = new UnitConfiguration(unitSerialNumber);
                myManufacturingInfo = new UnitManufacturing(unitSerialNumber);
                result = true;
            }

            return result;
        }

        /// <summary>
        /// For each record, Update runs only when Insert returns false.
        /// </summary>
        public void Save()
        {
            if (!myConfigurationInfo.Insert())
                myConfigurationInfo.Update();

            if (!myManufacturingInfo.Insert())
                myManufacturingInfo.Update();
        }

        /// <summary>
        /// Returns entries of the form 'ipAddress macAddress' for units that answer a UDP discovery
        /// broadcast, report a model matching deviceType, reply to ping and appear in the ARP
        /// table.
        /// </summary>
        public static StringCollection GetUnitsIpAddressesList(string deviceType)
        {
            bool is9320 = false;
            // stores ip address and mac address pairs 
            StringCollection strLocal = new StringCollection();

            // declare new UDPCli class  
            UDPCli udl = new UDPCli();

            IPEndPoint ep = new IPEndPoint(IPAddress.Any, 0);

            // The request is 8 bytes long, with 0x01 first and seven zero bytes; only those 8
            // bytes of the 1024-byte buffer are sent.
            Byte[] sData = new Byte[1024];
            sData[0] = 0x01;
            sData[1] = 0x00;
            sData[2] = 0x00;
            sData[3] = 0x00;
            sData[4] = 0x00;
            sData[5] = 0x00;
            sData[6] = 0x00;
            sData[7] = 0x00;

            // sets a flag to indentify device type 9320 or otherwise
            if (deviceType.Equals("9320")) is9320 = true;

            try
            {
                udl.Send(sData, 8, UDPDiscoveryBroadcaster.BROADCAST, UDPDiscoveryBroadcaster.DISCOVERYPORT);
                // The timeout is set after the send and applies to each DoReceive below; the loop
                // ends when a receive returns an empty array.
                udl.Timeout = 1000;

                Byte[] rData = new Byte[1024];

                do
                {
                    Boolean pingError = false;

                    rData = udl.DoReceive(ref ep);

                    if (rData.Length != 0)
                    {
                        // Bytes after the first 8 of the reply are read as ASCII model text and
                        // split on single spaces.
                        string strModel = System.Text.Encoding.ASCII.GetString(rData, 8, rData.Length - 8);

                        String[] sArray = strModel.Split(Convert.ToChar(" "));

                        // A one-word model must start with deviceType. With several words, '6312'
                        // accepts a second word of 6308 or 6312, '6212' and '6412' need the whole
                        // text to start with that number, and any other type needs the second word
                        // to equal deviceType; for example 'X 6308' passes for '6312'.
                        if (sArray.Length == 1)
                        {
                            if (!sArray[0].StartsWith(deviceType))
                                continue;
                        }
                        else
                        {
                            if (deviceType.Equals("6312"))
                            {
                                if (sArray[1] != "6308" && sArray[1] != "6312") continue;
                            }
                            else if (deviceType.Equals("6212"))
                            {
                                if (! strModel.StartsWith("6212")) continue;
                            }
                            else if (deviceType.Equals("6412"))
                            {
                                if (!strModel.StartsWith("6412")) continue;
                            }
                            else if (sArray[1] != deviceType)
                                continue;
                        }

                        string ipAddress = udl.m_Endpoint.Address.ToString();

                        // This code segment verifies that we can ping the unit and then we parse MAC address at that IP address
                        //
                        using (Process pingProc = new Process())
                        {
                            try
                            {
                                // Ping runs with no shell or window, and its standard output is
                                // redirected so that the replies can be read here.
                                ProcessStartInfo psi = new ProcessStartInfo("ping", ipAddress);
                                psi.UseShellExecute = false;
                                psi.RedirectStandardOutput = true;
                                pingProc.StartInfo = psi;
                                pingProc.StartInfo.CreateNoWindow = true;
                                pingProc.Start();

                                StreamReader myOutput = pingProc.StandardOutput;
                                // Reads ping output until a line containing "Reply" appears or the
                                // process exits. The unit counts as unreachable unless a "Reply"
                                // line is seen.
                                pingError = true;
                                while (!pingProc.HasExited)
                                {
                                    string output = myOutput.ReadLine();  // Read to 'Reply' test
                                    if (-1 != output.IndexOf("Reply"))     // If found, we received a reply, continue
                                    {
                                        pingError = false;
                                        break;
                                    }
                                }
                            }
                            catch
                            {
                                pingError = true;    // Failed to ping specified IP address
                            }
                            finally
                            {
                                pingProc.Close();
                            }
                        }

                        // A successful ping to a unit on the local subnet also leaves its entry in
                        // the local ARP cache, which the arp -a listing below reads.
                        if (!pingError)
                        {
                            // ping was successful, so continue processing the device at this IP address
                            //
                            using (Process arpProc = new Process())
                            {
                                try
                                {
                                    ProcessStartInfo psi = new ProcessStartInfo("arp", "-a");
                                    psi.UseShellExecute = false;
                                    psi.RedirectStandardOutput = true;
                                    arpProc.StartInfo = psi;
                                    arpProc.StartInfo.CreateNoWindow = true;
                                    arpProc.Start();
                                    StreamReader myOutput = arpProc.StandardOutput;

                                    do
                                    {
                                        string output = myOutput.ReadLine();
                                        // Uppercasing the line and turning '-' into ':' makes a
                                        // Windows ARP entry such as 00-1a-2b-... match the colon
                                        // test below. Only the entry that starts with the unit's
                                        // whole address is taken; its token containing ':' is the
                                        // hardware address.
                                        output = output.ToUpper();
                                        output = output.Replace('-', ':');
                                        if (output.Trim().StartsWith(ipAddress + " "))
                                        {
                                            // Splitting on single spaces leaves empty tokens
                                            // between runs of spaces; they contain no ':' and are
                                            // skipped.
                                            string[] tokens = output.Split(' ');
                                            foreach (string str in tokens)
                                            {
                                                if (str.IndexOf(":") != -1)
                                                {
                                                    // For 9320 units with an address configured through
                                                    // PTPulseConfigReader.get9320ToUse, only a matching
                                                    // address is added; because the line was uppercased
                                                    // and its dashes replaced, the configured value must
                                                    // be written in uppercase with colons to match.
                                                    if (is9320 && PTPulseConfigReader.get9320ToUse() != null)
                                                    {
                                                        if (str.Equals(PTPulseConfigReader.get9320ToUse()))
                                                        {
                                                            strLocal.Add(ipAddress + " " + str);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        strLocal.Add(ipAddress + " " + str);
                                                    }
                                                }
                                            }
                                            // Only the first matching ARP line is used; reading
                                            // stops there.
                                            break;
                                        }
                                    } while (!myOutput.EndOfStream);
                                }
                                catch
                                {
                                    // An arp failure skips only this unit; the receive loop goes
                                    // on.
                                    Console.WriteLine("Could not access ARP cache");
                                }
                                finally
                                {
                                    arpProc.Close();
                                }
                            }
                        }
                    }

                } while (rData.Length != 0);
            }
            catch (Exception ex)
            {
                // Any other failure, such as a send or receive error, ends the search, and the
                // entries collected so far are still returned.
                Console.WriteLine(ex.ToString());
            }
            finally
            {
                // The UDP client is closed on every path, including after errors.
                udl.Close();
            }

            return strLocal;
        }
        #endregion Class Methods.
    }


    /// <summary>
    /// BaseUnitSpec holds the same spec as unitSpec at construction, but setting UnitSpec later
    /// does not update it.
    /// </summary>
    public class UnitBase : Unit
    {
        public UnitBase(FenreriaUnitSpec FenreriaSpec) : base(FenreriaSpec)
        {
            BaseUnitSpec = FenreriaSpec;
        }

        public FenreriaUnitSpec BaseUnitSpec { get; protected set; }
    }

    /// <summary>
    /// Each model class only forwards its spec to UnitBase.
    /// </summary>
    public class Unit3350 : UnitBase 
    {
        public Unit3350(FenreriaUnitSpec FenreriaSpec) : base(FenreriaSpec) { }

    }

    public class Unit6212 : UnitBase
    {
        public Unit6212(FenreriaUnitSpec FenreriaSpec) : base(FenreriaSpec) { }
    }

    public class Unit6312 : UnitBase
    {
        public Unit6312(FenreriaUnitSpec FenreriaSpec) : base(FenreriaSpec) { }
    }

    public class Unit6412 : UnitBase
    {
        public Unit6412(FenreriaUnitSpec FenreriaSpec) : base(FenreriaSpec) { }
    }

    public class Unit6320 : UnitBase
    {
        public Unit6320(FenreriaUnitSpec FenreriaSpec) : base(FenreriaSpec) { }
    }

    public class Unit6420 : UnitBase
    {
        public Unit6420(FenreriaUnitSpec FenreriaSpec) : base(FenreriaSpec) { }
    }
}
