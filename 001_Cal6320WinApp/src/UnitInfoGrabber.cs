/*
 * Collects details from each unit in a SortedList by opening a TCP connection to port 23 and
 * sending tag queries. The answers are stored on the DiscoveredUnitInfo as build id, MAC address,
 * firmware, model number, program switch state and serial. Units with supportsQuery false are
 * passed over without a connection. Each query is tried in its "?" form and, when sendQuery
 * returns null, again in its empty-tag form. Results are reported to a UDPDiscoverer per unit and
 * at the end, or to a UnitConnectForm through infoGrabComplete. The connection streams live in
 * fields, so the get methods work only while getInfo has a connection open.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.Net.Sockets;
using System.ComponentModel;
using System.Windows.Forms;
using log4net;

namespace Cal6320WinApp
{
	public class UnitInfoGrabber: AsyncOperation
	{
        private static readonly ILog log = LogManager.GetLogger(typeof(UnitInfoGrabber));

        public static int TELNET_PORT = 23;
		public static string QUERY_MACADDRESS = "<MAC_Address>?</MAC_Address>";
		public static string QUERY_MACADDRESS_OLD = "<MAC_Address></MAC_Address>";
		public static string QUERY_BUILDID = "<Build>?</Build>";
		public static string QUERY_BUILDID_OLD = "<Build></Build>";
		public static string QUERY_FIRMWAREID = "<Firmware>?</Firmware>";
		public static string QUERY_FIRMWAREID_OLD = "<Firmware></Firmware>";
		public static string QUERY_MODELNUM = "<ModelNum>?</ModelNum>";
		public static string QUERY_MODELNUM_OLD = "<ModelNum></ModelNum>";
		public static string QUERY_PROGSWITCH = "<Read_Prog_Switch>?</Read_Prog_Switch>";
		public static string QUERY_PROGSWITCH_OLD = "<Read_Prog_Switch></Read_Prog_Switch>";
		public static string QUERY_SERIAL = "<UnitSerial>?</UnitSerial>";
		public static string QUERY_SERIAL_OLD = "<UnitSerial></UnitSerial>";
		/// <summary>
		/// sendQuery compares these against fields of the comma-split reply: UNKNOWN_COMMAND
		/// against field 0, UNKNOWN_TAG against field 2, and the last two against field 3. Any
		/// match counts as a rejected query.
		/// </summary>
		public static string UNKNOWN_TAG = "Unknown Tag";
		public static string UNKNOWN_COMMAND = "Got Unknown command";
		public static string READ_ACCESS_DENIED = "Read access denied";
		public static string QUERY_ERROR = "Error";
		UDPDiscoverer discoverer;
		UnitConnectForm connectForm;
		SortedList units;
		NetworkStream netStream;
		StreamReader readStream;
		StreamWriter writeStream;

		public UnitInfoGrabber(ISynchronizeInvoke isi, SortedList u): base(isi)
		{
			units = u;
		}
		/// <summary>
		/// The form serves as the synchronizing object for events and as the target of
		/// infoGrabComplete, and setting it also turns on the ping check before each unit.
		/// </summary>
		public UnitInfoGrabber(UnitConnectForm ucf, SortedList u): base(ucf)
		{
			units = u;
			connectForm = ucf;
		}
		public UnitInfoGrabber(UDPDiscoverer d, SortedList u): base(null)
		{
			units = u;
			this.discoverer = d;
		}

		/// <summary>
		/// Runs ping with a 1000 ms timeout and two echo requests, and returns true as soon as an
		/// output line contains "Reply". Any exception, including a null line at the end of the
		/// output, is printed and leaves the result false.
		/// </summary>
		private bool ping(string ipAddress)
		{			
			bool pingIsOk = false;			
			Process process = new Process();
			try
			{
				// Stop the process from opening a new window
				ProcessStartInfo psi = new ProcessStartInfo("ping", "-w 1000 -n 2 " + ipAddress);
				psi.UseShellExecute = false;
				psi.RedirectStandardOutput = true;
				process.StartInfo = psi;
				process.StartInfo.CreateNoWindow = true;
			
				// Start the process
				process.Start();

				// Read the process output
				StreamReader sr = process.StandardOutput;
				while(!process.HasExited)
				{
				    string str = sr.ReadLine();
					if (str.IndexOf("Reply") != -1)
					{
						pingIsOk = true;
						break;
					}
				}		
			}
			catch (System.Exception e)
			{
				Console.WriteLine(e.StackTrace.ToString());
			}
			finally
			{
				// Close the process
				process.Close();
			}	
			return pingIsOk;
		}
		protected override void DoWork()
		{
			getInfo();
			if (CancelRequested)
			{
				// if you issue a cancel request (not a required call), you must acknowledge the request to
				// avoid the main program hanging
				AcknowledgeCancel();
			}
		}

		private void getInfo()
		{
			TcpClient client = null;
			int i = 0;
			while (i < units.Count)
			{
				if (CancelRequested == true) 
				{
					break;
				}
				DiscoveredUnitInfo unit = (DiscoveredUnitInfo) units.GetByIndex(i);
				// In form mode a failed ping sets the unit's error, notifies the form and returns
				// at once, so later units are not visited and no discoverer callback follows.
				if (connectForm != null)
				{
					if (!ping(unit.ipAddress))
					{					
						unit.errors = "Could not ping: " + unit.ipAddress;
						Console.WriteLine("PING FAILED");
						connectForm.infoGrabComplete();
						return;
					}
				}
				if (!unit.supportsQuery)
				{
					if (discoverer != null)
						discoverer.singleUnitRetrievalComplete(unit);
					i++;
					continue;
				}
				try
				{
					// A failed connect, or any exception from the queries below, lands in the
					// catch and skips the remaining queries for this unit.
					client = new TcpClient(unit.ipAddress, TELNET_PORT );
					netStream = client.GetStream();
					readStream = new StreamReader(netStream);
					writeStream = new StreamWriter(netStream);

					getBuildID(unit);

					getMacAddress(unit);
					getFirmwareID(unit);

					getModelNum(unit);
					getProgSwitchStatus(unit);

					getSerial(unit);
				}
				catch(Exception e)
				{
                    Console.WriteLine("ERROR while retrieving data for: " + unit.ToString());     
                    Console.WriteLine(e.ToString());     
					Console.WriteLine("MSG: "+ e.Message);
					if (connectForm == null)
					{
						unit.errors = "ERROR: An existing telnet session is blocking access to unit: " + unit.ipAddress;
					}
					else
					{
						unit.errors = "ERROR: the device at address: " + unit.ipAddress + " is not accepting telnet connections.";
					}
					// just eat it forever
				}
				// Reached after both success and failure, so each queried unit is reported once.
				if (discoverer != null)
					discoverer.singleUnitRetrievalComplete(unit);
				
				// close up
				if (readStream != null)
					readStream.Close();
				// If this unit's connect throws, readStream, writeStream and client still hold the
				// previous unit's objects, so those may be closed a second time here.
				if (writeStream != null)
					writeStream.Close();
				if (client != null)
					client.Close();
				i++;
			}
			// Also reached after a cancel breaks the loop, so the end callbacks still fire with
			// some units unvisited.
			if (discoverer != null)
				discoverer.infoRetrievalComplete();
			if (connectForm != null)
			{
				Console.WriteLine("DONE");					
				connectForm.infoGrabComplete();
			}
		}

		private void getBuildID(DiscoveredUnitInfo unit)
		{
			string[] strs;
			// Field 3 holds the value. A non-numeric build id makes Convert.ToInt32 throw into
			// getInfo's catch, which loses the queries that follow for this unit.
			if ((strs = sendQuery(QUERY_BUILDID, ",")) == null)
				strs = sendQuery(QUERY_BUILDID_OLD, ",");
			if (strs != null && strs.Length >= 4)
			{
				unit.buildID = Convert.ToInt32(strs[3]);
			}
		}
		private void getMacAddress(DiscoveredUnitInfo unit)
		{
			string[] strs;
			if ((strs = sendQuery(QUERY_MACADDRESS, ",")) == null)
				strs = sendQuery(QUERY_MACADDRESS_OLD, ",");
			if (strs != null)
			{
				// Field 3 is read in pairs of characters joined by colons, so "0011AABBCCDD"
				// becomes "00:11:AA:BB:CC:DD". An odd character count, or a reply with fewer than
				// four fields, throws into getInfo's catch.
				char[] chars = strs[3].ToCharArray();
				StringBuilder sb = new StringBuilder();
				for(int i = 0 ; i < chars.Length ; i += 2)
				{
					sb.Append(chars[i]);
					sb.Append(chars[i+1]);
					if (i+2 < chars.Length)
						sb.Append(':');
				}			
				unit.macAddress = sb.ToString();
			}			
		}	
		private void getFirmwareID(DiscoveredUnitInfo unit)
		{
			string[] strs;
			if ((strs = sendQuery(QUERY_FIRMWAREID, ",")) == null)
				strs = sendQuery(QUERY_FIRMWAREID_OLD, ",");
			if (strs != null)
			{
				unit.firmware = strs[3];
			}			
		}	
		private void getModelNum(DiscoveredUnitInfo unit)
		{
			string[] strs;
			if ((strs = sendQuery(QUERY_MODELNUM, ",")) == null)
				strs = sendQuery(QUERY_MODELNUM_OLD, ",");
			
			if (strs != null)
			{
				string modelNum = strs[3];

				FenreriaMeterConfiguration mc = null;

				// Get unit spec
				if (connectForm != null)
				{
					// The spec is looked up from the model number only in form mode; otherwise the
					// spec set at discovery is kept.
					unit.unitSpec = FenreriaUnitManager.getUnitSpecBasedOnModelNumber(modelNum);
				
					if (unit.unitSpec == null)
					{
						unit.errors = "Couldn't determine unit type based on ModelNum: " + modelNum;
					}
				}

				// Lookup order: the spec's FullModelName if it has one. Otherwise the raw model
				// number, then the "ModelName" matching rule, then a rule named after the spec,
				// such as "Config-X" for ModelName "X", each applied to the current modelNum. A
				// non-empty rule result replaces modelNum even if its lookup still fails.
				if (unit.unitSpec != null && unit.unitSpec.FullModelName != null)
				{
					// Check reference DB
					mc = unit.unitSpec.getMeterConfig(unit.unitSpec.FullModelName);
					unit.modelNum = unit.unitSpec.FullModelName;
				}
				else if (unit.unitSpec != null)
				{
                    // No FullModelName attrib, try getting mtr config 
                    // just the oem model
                    mc = unit.unitSpec.getMeterConfig(modelNum);
                    if (mc == null)
                    {
                        UnitMatchingRules matchRules = AppConfiguration.GetUnitMatchingRules();
                        string modNum = matchRules.FindMatchFor("ModelName", modelNum);

                        if (!String.IsNullOrEmpty(modNum))
                        {
                            modelNum = modNum;
                            mc = unit.unitSpec.getMeterConfig(modelNum);
                        }
                    }
                    if (mc == null)
                    {
                        UnitMatchingRules matchRules = AppConfiguration.GetUnitMatchingRules();
                        string configName = string.Format("Config-{0}", unit.unitSpec.ModelName);
                        string modNum = matchRules.FindMatchFor(configName, modelNum);

                        if (!String.IsNullOrEmpty(modNum))
                        {
                            modelNum = modNum;
                            mc = unit.unitSpec.getMeterConfig(modelNum);
                        }
                    }
                }

				if (mc == null)
				{
					log.Warn("Meter configuration is still null. Guess work is underway.");

                    // Remove PHAWK-
                    if (modelNum.StartsWith("PHAWK-"))
                    {
                        // Drops the six-character "PHAWK-" prefix, so "PHAWK-ABC" becomes "ABC".
                        // If nothing remains, an error is set and unit.modelNum is left unchanged.
                        modelNum = modelNum.Substring(6);
                    }

                    if (modelNum.Length == 0)
                    {
                        unit.errors = "ERROR: This unit does not have a valid model configuration: " + unit.ipAddress;
                    }
                    else
                        unit.modelNum = modelNum;
				}
				else
				{
                    // When a configuration is found, both the unit type and the model number come
                    // from it.
                    unit.unitType = mc.getUnitSpec().getModelName();

                    unit.modelNum = mc.getName();
				}
			}		
		}
		private void getProgSwitchStatus(DiscoveredUnitInfo unit)
		{
			string[] strs;
			if ((strs = sendQuery(QUERY_PROGSWITCH, ",")) == null)
			{
				strs = sendQuery(QUERY_PROGSWITCH_OLD, ",");
			}
			if (strs != null)
			{
				// Only the exact text "Prog On" sets the switch; any other value clears it.
				if (strs[3] == "Prog On")
					unit.progSwitch = true;
				else
					unit.progSwitch = false;
			}
		}
		private void getSerial(DiscoveredUnitInfo unit)
		{
			string[] strs;
			if ((strs = sendQuery(QUERY_SERIAL, ",")) == null)
				strs = sendQuery(QUERY_SERIAL_OLD, ",");
			if (strs != null)
			{
				unit.serial = strs[3];
			}
		}
		/// <summary>
		/// Writes one query line and flushes it, then skips empty reply lines and splits the first
		/// non-empty one on splitChar, which must be a single character for Convert.ToChar. A
		/// closed connection makes ReadLine return null, which ends the wait and makes Split throw
		/// into getInfo's catch. Returns null on a rejection marker, which the callers take as the
		/// cue to try the older query form.
		/// </summary>
		private string[] sendQuery(string query, string splitChar)
		{
			writeStream.WriteLine(query);
			writeStream.Flush();
			string line = "";
			while ((line = readStream.ReadLine()) == "")
			{
			}	

			string[] strs = line.Split(Convert.ToChar(splitChar));
			if (strs.Length >= 1)
			{
				if (strs[0] == UNKNOWN_COMMAND)
					return null;
			}
			if (strs.Length >= 3)
			{
				if (strs[2] == UNKNOWN_TAG)
					return null;
			}
			if (strs.Length >= 4)
			{
				if (strs[3] == READ_ACCESS_DENIED)
				{
					return null;
				}
				else if (strs[3] == QUERY_ERROR)
				{
					return null;
				}
			}			
			return strs;
		}
	}
}
