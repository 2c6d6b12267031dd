/*
 * Loads a unit configuration XML document, from a path or a stream, and copies its values onto a
 * Unit object. Both entry points parse into an XmlDocument and pass it to
 * ReadXmlAndSetUnitProperties. That method first rejects a document lacking a ModelNum element. It
 * then maps each known element, wherever it sits, to a configuration, probe or manufacturing field
 * through a small helper that runs a setter once per matching node. Circuits are built last, in a
 * fixed order: from Circuit elements, then named or created from Meter_Name and Badge lines, so
 * the unit ends with a non-null circuit list unless an exception stops the read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Cal6320WinApp.Model;
using static Cal6320WinApp.Entity;
using Cal6320WinApp.Utility;

namespace Cal6320WinApp
{
    /// <summary>
    /// Stateless: every member is static and works only on the document and Unit passed in.
    /// </summary>
    class UnitConfigReader
    {
        /// <summary>
        /// Throws ArgumentException before parsing when the path does not exist; malformed XML
        /// surfaces as the exception XmlDocument.Load throws.
        /// </summary>
        public static void ReadFromFile(string fileName, Unit unit)
        {
            if (!File.Exists(fileName)) throw new ArgumentException("The config file must exist in order to be read");

            var doc = new XmlDocument();
            // The whole document is parsed before any field of the unit is touched.
            doc.Load(fileName);

            ReadXmlAndSetUnitProperties(doc, unit);
            
        }

        /// <summary>
        /// Same path as ReadFromFile for callers that already hold the configuration in a stream; a
        /// null or unreadable stream is rejected before loading.
        /// </summary>
        public static void ReadFromStream(Stream configStream, Unit unit)
        {
            if (configStream == null || !configStream.CanRead) throw new ArgumentException("The config stream must exist and be readable in order to be processed");
            
            var doc = new XmlDocument();            
            doc.Load(configStream);

            ReadXmlAndSetUnitProperties(doc, unit);
        }

        /// <summary>
        /// Builds a new list that replaces unit.CircuitsInfo, every meter getting the same type; it
        /// is called only when no earlier section built a list.
        /// </summary>
        private static void InitMeters(Unit unit, int count, MeterType type)
        {
            // One meter per name node, numbered from 0, so for 4 name nodes the numbers are 0 to 3.
            unit.CircuitsInfo = Enumerable.Range(0, count).Select(i => new Meter() { Number = i, Type = type }).ToList();
        }

        /// <summary>
        /// Writes only fields whose elements are present, so values already on the unit survive for
        /// anything the document omits; the circuit list is the exception, since it is reset and
        /// rebuilt.
        /// </summary>
        public static void ReadXmlAndSetUnitProperties(XmlDocument doc, Unit unit)
        {
            if (unit == null) throw new ArgumentException("The unit parameter can not be null");
            
            // Validate it is an actual 6320 config file first.
            XmlNode modelNumNode = doc.SelectSingleNode("//ModelNum");
            // This check runs before any field is written, so a rejected document leaves the unit
            // as it was.
            if (modelNumNode == null)
            {
                throw new UnitConfigReaderExeption("The ModelNum tag does not exist in this config. The config is invalid.");
            }

            // Captured once so every setter below writes into the same configuration object.
            UnitConfiguration cfg = unit.ConfigurationInfo;

            // The unit's circuit list is let go, not cleared, so the later sections can tell, by a
            // null list, whether the Circuit section built them.
            unit.CircuitsInfo = null;

            // Runs the setter once per element matched anywhere in the document (the // prefix),
            // passing its text; no match means no call. With several matches the last one wins for
            // plain settings, while comma-separated probe lines each address their own probe.
            Action<string, Action<string>> doIfNodeExists = (xpath, act) =>
            {
                XmlNodeList nodes = doc.SelectNodes(xpath);

                if (nodes == null || nodes.Count == 0) return;
                foreach (XmlNode node in nodes)
                    act(node.InnerText);
            };
            // Same as doIfNodeExists but relative to the given node, so a path like "Name" matches
            // only that node's direct children.
            Action<XmlNode, string, Action<string>> doIfSubNodeExists = (rnd, xpath, act) =>
            {
                XmlNodeList nodes = rnd.SelectNodes(xpath);

                if (nodes == null || nodes.Count == 0) return;
                foreach (XmlNode node in nodes)
                    act(node.InnerText);
            };

            // The elements from here through Build are scalar settings: text is stored as is, and
            // numeric ones are parsed with Var.Nval.
            doIfNodeExists("//IP_Address", s => cfg.IPAddress = s);
            doIfNodeExists("//Config_Revision", s => cfg.ConfigRevision = s);
            doIfNodeExists("//Set_Util_PW", s => cfg.Password = s);

            doIfNodeExists("//Remote_Host", s => cfg.HostServerInfo.IPAddress = s);
            doIfNodeExists("//UL_DirPath", s => cfg.HostServerInfo.UploadDirPath = s);
            doIfNodeExists("//DL_DirPath", s => cfg.HostServerInfo.DownloadDirPath = s);
            doIfNodeExists("//PPP_UserName", s => cfg.HostServerInfo.PPPLoginInfo.UserName = s);
            doIfNodeExists("//PPP_Password", s => cfg.HostServerInfo.PPPLoginInfo.Password = s);
            doIfNodeExists("//FTP_UserName", s => cfg.HostServerInfo.FTPLoginInfo.UserName = s);
            doIfNodeExists("//FTP_Password", s => cfg.HostServerInfo.FTPLoginInfo.Password = s);

            doIfNodeExists("//Phone_Number", s => cfg.ModemInfo.PhoneNumber = s);
            doIfNodeExists("//Alt_Number", s => cfg.ModemInfo.AltPhoneNumber = s);
            doIfNodeExists("//AT_String", s => cfg.ModemInfo.ATString = s);

            doIfNodeExists("//Default_IP", s => cfg.DefaultConfig.IPAddress = s);
            doIfNodeExists("//Default_Netmask", s => cfg.DefaultConfig.NetMask = s);
            doIfNodeExists("//Default_Gateway", s => cfg.DefaultConfig.Gateway = s);

            doIfNodeExists("//Report_Start", s => cfg.ReportPeriodInfo.StartUtcTime = Var.Nval<int>(s));
            doIfNodeExists("//Report_End", s => cfg.ReportPeriodInfo.EndUtcTime = Var.Nval<int>(s));
            doIfNodeExists("//Interval", s => cfg.ReportPeriodInfo.Interval = Var.Nval<int>(s));

            doIfNodeExists("//Real_Interval", s => cfg.RealInterval = Var.Nval<int>(s));
            doIfNodeExists("//Report_Enable", s => cfg.ReportTypesBitmap = Var.Nval<int>(s));

            doIfNodeExists("//PT_Ratio", s => cfg.MainCircuitInfo.PTRatio = Var.Nval<float>(s));

            // Only the value 1 selects IEC; 0 or any other number selects IEEE.
            doIfNodeExists("//IEC_IEEE", s => unit.PWFactorFormat = Var.Nval<int>(s) == 1? Unit.PowerFactorFormat.IEC : Unit.PowerFactorFormat.IEEE);
            // Likewise, 1 selects Vector and any other value selects Arithmethic.
            doIfNodeExists("//PF_Method", s => unit.PWCalcType = Var.Nval<int>(s) == 1 ? Unit.PowerFactorCalculation.Vector : Unit.PowerFactorCalculation.Arithmethic);

            doIfNodeExists("//ModelPrefix", s => cfg.setModelPrefix(s));
            doIfNodeExists("//ModelSuffix", s => cfg.setModelSuffix(s));
            doIfNodeExists("//Reserved1", s => cfg.setReserved1(s));
            doIfNodeExists("//Reserved2", s => cfg.setReserved2(s));
            doIfNodeExists("//Time_Host", s => cfg.setTimeHost(s));
            doIfNodeExists("//Default_DNS1", s => cfg.setDefaultDNS1(s));
            doIfNodeExists("//Default_DNS2", s => cfg.setDefaultDNS2(s));
            doIfNodeExists("//DHCP_Enable", s => cfg.setDHCPEnable(Var.Nval<int>(s) != 0));
            doIfNodeExists("//Events", s => cfg.setEventsFlag(s));

            // string.Format builds a plain XPath such as //BACnet_Device; these numeric reads pass
            // the field's current value as the second argument to Var.Nval.
            doIfNodeExists(string.Format("//{0}", "BACnet_Device"), s => cfg.BACnetDevice = Var.Nval<int>(s, cfg.BACnetDevice));
            doIfNodeExists(string.Format("//{0}", "BACnet_BBMD_ADDR"), s => cfg.BACnetBbmdAddr = s);
            doIfNodeExists(string.Format("//{0}", "BACnet_BBMD_TTL"), s => cfg.BACnetBbmdTtl = Var.Nval<int>(s, cfg.BACnetBbmdTtl));
            doIfNodeExists(string.Format("//{0}", "BACnet_Desc"), s => cfg.BACnetDescription = s);
            doIfNodeExists(string.Format("//{0}", "BACnet_Port"), s => cfg.BACnetPort = Var.Nval<int>(s, cfg.BACnetPort));
            doIfNodeExists(string.Format("//{0}", "BACnet_Vendor_ID"), s => cfg.BACnetVendorId = Var.Nval<int>(s, cfg.BACnetVendorId));
            doIfNodeExists(string.Format("//{0}", "BACnet_Vendor_Name"), s => cfg.BACNetVendorName = s);
            doIfNodeExists(string.Format("//{0}", "BACnet_Obj_Name"), s => cfg.BACnetObjName = s);
            doIfNodeExists(string.Format("//{0}", "BACnet_UTC_Offset"), s => cfg.BACnetUtcOffset = Var.Nval<int>(s, cfg.BACnetUtcOffset));
            doIfNodeExists(string.Format("//{0}", "BACnet_AppSwVer"), s => cfg.BACnetAppSwVer = s);
            doIfNodeExists(string.Format("//{0}", "BACnet_Location"), s => cfg.BACnetLocation = s);

            doIfNodeExists(string.Format("//{0}", "Comms_Config"), s => cfg.RTUCommsConfig = s);
            doIfNodeExists(string.Format("//{0}", "Comms_Option"), s => cfg.RTUCommsOption = Var.Nval<int>(s, 0));
            doIfNodeExists(string.Format("//{0}", "MODBUS_Address"), s => cfg.RTUBaseAddress = Var.Nval<int>(s, 1));

            doIfNodeExists(string.Format("//{0}", "Demand_Interval"), s => cfg.DemandInterval = Var.Nval<int>(s));
            doIfNodeExists(string.Format("//{0}", "Demand_Subintervals"), s => cfg.DemandSubIntervals = Var.Nval<int>(s));

            doIfNodeExists(string.Format("//{0}", "Phase_Comp"), s => cfg.PhaseCompensation = Var.Nval<int>(s));
            doIfNodeExists(string.Format("//{0}", "Integrator"), s => cfg.IntegratorBitmask = Var.Nval<int>(s));

            // Separators are stripped, so 00:1A:2B:3C:4D:5E and 00-1A-2B-3C-4D-5E both become
            // 001A2B3C4D5E.
            doIfNodeExists("//MAC_Address", s => cfg.MacAddress = s.Replace(":", string.Empty).Replace("-", string.Empty));
            // One serial number is written to the configuration and to all three assembly records.
            doIfNodeExists("//UnitSerial", s => 
                { 
                    cfg.SerialNumber = s;
                    unit.ManufacturingInfo.MainAssembly.UnitSerialNumber = s; 
                    unit.ManufacturingInfo.MechanicalAssembly.UnitSerialNumber = s; 
                    unit.ManufacturingInfo.DaughterAssembly.UnitSerialNumber = s;
                });
            doIfNodeExists("//MarketNum", s => unit.ConfigurationInfo.PartNumber = s);
            // ModelNum is known to exist by now; ModelId is the text form of the type
            // SFGSpec.GetUnitType returns for the model string.
            doIfNodeExists("//ModelNum", s => 
                {
                    cfg.ModelNumber = s;
                    cfg.ModelId = SFGSpec.GetUnitType(s).ToString();
                });
            // MeterConfig is read again further down, as a MeterType, when circuits are named or
            // badged.
            doIfNodeExists("//MeterConfig", s => cfg.MeterConfig = Var.Nval<int>(s));
            doIfNodeExists("//MarketRev", s => cfg.RevisionNumber = s);
            doIfNodeExists("//Firmware", s => cfg.FirmwareVersion = s);
            doIfNodeExists("//Build", s => unit.ConfigurationInfo.BuildNumber = Var.Nval<int>(s));

            // Probe lines hold "index,value". For example, "2,Feeder A" names the probe at index 2
            // of ProbesInfo. Empty fields are dropped by the split, so a line with no value throws
            // at ss[1].
            doIfNodeExists("//Mon_Name", s =>
                {
                    var ss = s.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    unit.ProbesInfo[Var.Nval<int>(ss[0])].Name = ss[1];
                });
            doIfNodeExists("//Mon_Current", s =>
                {
                    var ss = s.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    unit.ProbesInfo[Var.Nval<int>(ss[0])].Current = Var.Nval<int>(ss[1]);

                });
            doIfNodeExists("//Mon_Phase", s =>
                {
                    var ss = s.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    // Only the first character of the value is kept: "0,A-B" stores "A".
                    unit.ProbesInfo[Var.Nval<int>(ss[0])].Phase = ss[1][0].ToString();
                });
            // Runs after Mon_Name, so a pulse probe's name is replaced by a generated one: a probe
            // with Number 0 becomes "Pulse Probe 1".
            doIfNodeExists("//Pulse_Type", s =>
            {
                var ss = s.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                var pp = unit.ProbesInfo[Var.Nval<int>(ss[0])];
                pp.MsrmtTypeId = Var.Eval<MsrmtType>(ss[1]);
                pp.Name = string.Format("Pulse Probe {0}", (pp.Number + 1).ToString(CultureInfo.InvariantCulture));
            });
            doIfNodeExists("//Pulse_Scale", s =>
            {
                var ss = s.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                unit.ProbesInfo[Var.Nval<int>(ss[0])].ScaleFactor = Var.Nval<float>(ss[1]);
            });
            doIfNodeExists("//Pulse_Unit", s =>
            {
                var ss = s.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                unit.ProbesInfo[Var.Nval<int>(ss[0])].EngUnitId = Var.Nval<int>(ss[1]);
            });


            // Read configured circuit list nodes.
            var circuitNodes = doc.SelectNodes("//Circuit");

            if (circuitNodes != null && circuitNodes.Count > 0)
            {
                // The list is always null here because it was reset above, so the Circuit elements
                // start a new list sized to their count.
                if (unit.CircuitsInfo == null) unit.CircuitsInfo = new List<Meter>(circuitNodes.Count);

                // This node reads the configured circuit node set in the file.
                foreach (XmlNode circuitNode in circuitNodes)
                {
                    var meter = new Meter();
                    // Three Main probes stand for P1 to P3; each P*_Current element sets its
                    // probe's Number to 1, 2 or 3 and its current.
                    var probes = new List<Probe> {new Probe(ProbeType.Main), new Probe(ProbeType.Main), new Probe(ProbeType.Main)};
                    doIfSubNodeExists(circuitNode, "Name", s => meter.Name = s);
                    doIfSubNodeExists(circuitNode, "Number", s => meter.Number = Var.Nval<int>(s));
                    doIfSubNodeExists(circuitNode, "Enabled", s => meter.Enabled = Var.Nval<bool>(s));
                    doIfSubNodeExists(circuitNode, "Counter", s => meter.Counter = Var.Nval<int>(s));
                    doIfSubNodeExists(circuitNode, "P1_Current", s =>
                    {
                        probes[0].Number = 1;
                        probes[0].Current = Var.Nval<int>(s);
                    });
                    doIfSubNodeExists(circuitNode, "P2_Current", s =>
                    {
                        probes[1].Number = 2;
                        probes[1].Current = Var.Nval<int>(s);
                    });
                    doIfSubNodeExists(circuitNode, "P3_Current", s =>
                    {
                        probes[2].Number = 3;
                        probes[2].Current = Var.Nval<int>(s);
                    });
                    doIfSubNodeExists(circuitNode, "P1_Phase", s => probes[0].Phase = s);
                    doIfSubNodeExists(circuitNode, "P2_Phase", s => probes[1].Phase = s);
                    doIfSubNodeExists(circuitNode, "P3_Phase", s => probes[2].Phase = s);

                    // Keeps probes with a nonzero Number, which only the P*_Current elements set.
                    // These probes are numbered 1 to 3, while probes added below for named meters
                    // are numbered from 0.
                    meter.Probes = probes.Where(p => p.Number != 0).ToList();

                    // The meter's Number comes from its Number child, and later Meter_Name and
                    // Badge lines look meters up by it.
                    unit.CircuitsInfo.Add(meter);
                }
            }

            // Read circuit name nodes
            var nNodes = doc.SelectNodes("//Meter_Name");
            if (nNodes != null && nNodes.Count > 0)
            {
                MeterType meterConfig = MeterType.Single;

                // MeterConfig minus one is passed to Var.Eval<MeterType>, so a MeterConfig of 3 is
                // looked up as 2; without the element the type stays Single.
                doIfNodeExists("//MeterConfig", s => meterConfig = Var.Eval<MeterType>(Var.Nval<int>(s, 1) - 1));

                // Only when no Circuit elements built the list does the count of Meter_Name lines
                // decide how many meters exist.
                if (unit.CircuitsInfo == null) InitMeters(unit, nNodes.Count, meterConfig);

                foreach (XmlNode nNode in nNodes)
                {
                    var values = nNode.InnerText.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    var meterNumber = Var.Nval<int>(values[0]);
                    var name = values[1];

                    // First throws InvalidOperationException when no meter has that number, for
                    // example a line for meter 5 against meters numbered 0 to 3.
                    var meter = unit.CircuitsInfo.First(ci => ci.Number == meterNumber);
                    meter.Name = name;

                    // A meter without probes gets one per phase of meterConfig (1 to 3), numbered
                    // from 0; a meter that has them already keeps them.
                    if (meter.Probes.Count == 0)
                        meter.Probes.AddRange(Enumerable.Range(0, (int)meterConfig + 1).Select(i => new Probe(ProbeType.Main) { Number = i }));
                }
            }

            // Read circuit badge nodes
            var badgeNodes = doc.SelectNodes("//Badge");
            // Badge lines use the same "number,name" format and run after Meter_Name, so a badge
            // replaces the name a Meter_Name line gave the same meter.
            if (badgeNodes != null && badgeNodes.Count > 0)
            {
                MeterType meterConfig = MeterType.Single;

                doIfNodeExists("//MeterConfig", s => meterConfig = Var.Eval<MeterType>(Var.Nval<int>(s, 1) - 1));

                // A list built by the Circuit or Meter_Name section is reused; only with neither
                // does the badge count size a new one.
                if (unit.CircuitsInfo == null) InitMeters(unit, badgeNodes.Count, meterConfig);

                foreach (XmlNode bNode in badgeNodes)
                {   
                    var values = bNode.InnerText.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    var meterNumber = Var.Nval<int>(values[0]);
                    var name = values[1];

                    var meter = unit.CircuitsInfo.First(ci => ci.Number == meterNumber);
                    meter.Name = name;

                    // As for Meter_Name lines, probes are added only to a meter that has none.
                    if (meter.Probes.Count == 0)
                        meter.Probes.AddRange(Enumerable.Range(0, (int)meterConfig + 1).Select(i => new Probe(ProbeType.Main) { Number = i }));
                }
            }

            // A configuration without circuits leaves the unit with none.
            if (unit.CircuitsInfo == null) unit.CircuitsInfo = new List<Meter>();
        }
    }
}
