/*
 * Turns a Unit into tag/value settings and then into an XML document. GetSettings flattens the
 * unit's configuration object and a few Unit properties into an ordered list of pairs.
 * CreateDocument writes those pairs as child elements of one root, leaving out the identity tags
 * when a template is asked for, and then adds one Circuit element per meter. The list's order is
 * the element order in the document, so moving an add call moves its element.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Cal6320WinApp
{
    /// <summary>
    /// Writes a Unit's configuration in the form UnitConfigReader reads back: the model's start tag
    /// as the root, one element per setting, one Circuit element per meter.
    /// </summary>
    class UnitConfigWriter
    {
        /// <summary>
        /// The tags that name one unit; a template leaves them out and Send doesn't set them.
        /// </summary>
        public static readonly string[] IdentityTags = { "IP_Address", "MAC_Address", "UnitSerial", "Firmware", "Build" };

        /// <summary>
        /// Every setting of the unit as the configuration file and the unit name it, in the reader's order.
        /// </summary>
        public static List<KeyValuePair<string, string>> GetSettings(Unit unit)
        {
            UnitConfiguration cfg = unit.ConfigurationInfo;
            var settings = new List<KeyValuePair<string, string>>();
            // Every value goes through ToString, and null becomes an empty string, so each tag is
            // present even when the unit has no value for it; for example, a null Remote_Host is
            // written as an empty element.
            System.Action<string, object> add = (tag, value) => settings.Add(new KeyValuePair<string, string>(tag, value == null ? "" : value.ToString()));

            add("IP_Address", cfg.IPAddress);
            add("Config_Revision", cfg.ConfigRevision);
            add("Set_Util_PW", cfg.Password);
            add("Remote_Host", cfg.HostServerInfo.IPAddress);
            add("UL_DirPath", cfg.HostServerInfo.UploadDirPath);
            add("DL_DirPath", cfg.HostServerInfo.DownloadDirPath);
            add("PPP_UserName", cfg.HostServerInfo.PPPLoginInfo.UserName);
            add("PPP_Password", cfg.HostServerInfo.PPPLoginInfo.Password);
            add("FTP_UserName", cfg.HostServerInfo.FTPLoginInfo.UserName);
            add("FTP_Password", cfg.HostServerInfo.FTPLoginInfo.Password);
            add("Phone_Number", cfg.ModemInfo.PhoneNumber);
            add("Alt_Number", cfg.ModemInfo.AltPhoneNumber);
            add("AT_String", cfg.ModemInfo.ATString);
            add("Default_IP", cfg.DefaultConfig.IPAddress);
            add("Default_Netmask", cfg.DefaultConfig.NetMask);
            add("Default_Gateway", cfg.DefaultConfig.Gateway);
            add("Report_Start", cfg.ReportPeriodInfo.StartUtcTime);
            add("Report_End", cfg.ReportPeriodInfo.EndUtcTime);
            add("Interval", cfg.ReportPeriodInfo.Interval);
            add("Real_Interval", cfg.RealInterval);
            add("Report_Enable", cfg.ReportTypesBitmap);
            add("PT_Ratio", cfg.MainCircuitInfo.PTRatio);
            // The two enum choices are stored as 0/1 flags: IEC format writes 1 and any other
            // format 0; Vector calculation writes 1 and any other 0.
            add("IEC_IEEE", unit.PWFactorFormat == Unit.PowerFactorFormat.IEC ? 1 : 0);
            add("PF_Method", unit.PWCalcType == Unit.PowerFactorCalculation.Vector ? 1 : 0);
            add("ModelPrefix", cfg.getModelPrefix());
            add("ModelSuffix", cfg.getModelSuffix());
            add("Reserved1", cfg.getReserved1());
            add("Reserved2", cfg.getReserved2());
            add("Time_Host", cfg.getTimeHost());
            add("Default_DNS1", cfg.getDefaultDNS1());
            add("Default_DNS2", cfg.getDefaultDNS2());
            add("DHCP_Enable", cfg.getDHCPEnable() ? 1 : 0);
            add("Events", cfg.getEventsFlag());
            add("BACnet_Device", cfg.BACnetDevice);
            add("BACnet_BBMD_ADDR", cfg.BACnetBbmdAddr);
            add("BACnet_BBMD_TTL", cfg.BACnetBbmdTtl);
            add("BACnet_Desc", cfg.BACnetDescription);
            add("BACnet_Port", cfg.BACnetPort);
            add("BACnet_Vendor_ID", cfg.BACnetVendorId);
            add("BACnet_Vendor_Name", cfg.BACNetVendorName);
            add("BACnet_Obj_Name", cfg.BACnetObjName);
            add("BACnet_UTC_Offset", cfg.BACnetUtcOffset);
            add("BACnet_AppSwVer", cfg.BACnetAppSwVer);
            add("BACnet_Location", cfg.BACnetLocation);
            add("Comms_Config", cfg.RTUCommsConfig);
            add("Comms_Option", cfg.RTUCommsOption);
            add("MODBUS_Address", cfg.RTUBaseAddress);
            add("Demand_Interval", cfg.DemandInterval);
            add("Demand_Subintervals", cfg.DemandSubIntervals);
            add("Phase_Comp", cfg.PhaseCompensation);
            add("Integrator", cfg.IntegratorBitmask);
            add("MAC_Address", cfg.MacAddress);
            add("UnitSerial", cfg.SerialNumber);
            add("MarketNum", cfg.PartNumber);
            add("ModelNum", cfg.ModelNumber);
            add("MeterConfig", cfg.MeterConfig);
            add("MarketRev", cfg.RevisionNumber);
            add("Firmware", cfg.FirmwareVersion);
            add("Build", cfg.BuildNumber);
            // The same three tags repeat for each probe, with each value prefixed by the probe's
            // list index and a comma; for example, the probe at index 2 named Fan gives Mon_Name
            // "2,Fan". An empty ProbesInfo adds none of them.
            for (int i = 0; i < unit.ProbesInfo.Count; i++)
            {
                add("Mon_Name", i + "," + unit.ProbesInfo[i].Name);
                add("Mon_Current", i + "," + unit.ProbesInfo[i].Current);
                add("Mon_Phase", i + "," + unit.ProbesInfo[i].Phase);
            }
            return settings;
        }

        /// <summary>
        /// The configuration under the given root tag; a template carries no unit identity.
        /// </summary>
        public static XmlDocument CreateDocument(Unit unit, string rootTag, bool template)
        {
            var doc = new XmlDocument();
            XmlElement root = doc.CreateElement(rootTag);
            doc.AppendChild(root);
            // Creates a child element of the given parent with the value as its text; InnerText
            // escapes any XML special characters in the value.
            System.Action<XmlElement, string, string> element = (parent, tag, value) =>
                parent.AppendChild(doc.CreateElement(tag)).InnerText = value;

            // With template false the filter passes every setting; with template true it drops the
            // five IdentityTags, so IP_Address and UnitSerial are left out while Default_IP stays.
            foreach (var setting in GetSettings(unit).Where(s => !template || !IdentityTags.Contains(s.Key)))
                element(root, setting.Key, setting.Value);

            // Circuits come after all the settings, so the settings are the root's first children.
            // Each meter's Number, Enabled and Counter are written as their ToString text.
            foreach (Meter meter in unit.CircuitsInfo)
            {
                XmlElement circuit = doc.CreateElement("Circuit");
                root.AppendChild(circuit);
                element(circuit, "Name", meter.Name);
                element(circuit, "Number", meter.Number.ToString());
                element(circuit, "Enabled", meter.Enabled.ToString());
                element(circuit, "Counter", meter.Counter.ToString());
                // Only probes numbered 1 to 3 produce P1_ to P3_ elements; a probe numbered 0 or 4
                // is left out, and a repeated number gives repeated elements.
                foreach (Probe probe in meter.Probes.Where(p => p.Number >= 1 && p.Number <= 3))
                {
                    element(circuit, "P" + probe.Number + "_Current", probe.Current.ToString());
                    element(circuit, "P" + probe.Number + "_Phase", probe.Phase);
                }
            }
            return doc;
        }
    }
}
