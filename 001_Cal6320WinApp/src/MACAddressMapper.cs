using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;

namespace Cal6320WinApp
{
	/// <summary>
	/// Fills in macAddress for listed units by parsing "arp -a" output, then reports
	/// mappingFinished.
	/// </summary>
	public class MACAddressMapper: AsyncOperation
	{
		UDPDiscoverer discoverer;
		private SortedList units;
		public MACAddressMapper(ISynchronizeInvoke isi, SortedList u): base(isi)
		{
			units = u;
		}
		public MACAddressMapper(UDPDiscoverer d, SortedList u): base(null)
		{
			units = u;
			discoverer = d;
		}
		protected override void DoWork()
		{
			doMapping();
			if (CancelRequested)
			{
				// if you issue a cancel request (not a required call), you must acknowledge the request to
				// avoid the main program hanging
				AcknowledgeCancel();
			}			
		}
		private void doMapping()
		{		
			Process process = new Process();
			try
			{
				// Stop the process from opening a new window
				ProcessStartInfo psi = new ProcessStartInfo("arp", "-a");
				psi.UseShellExecute = false;
				psi.RedirectStandardOutput = true;
				process.StartInfo = psi;
				process.StartInfo.CreateNoWindow = true;
			
				// Start the process
				process.Start();

				// Read the process output
				System.IO.StreamReader sr = process.StandardOutput;
				string str;
				ArrayList tokens = null;
				int i = 0;
				do   // if you call ReadLine after there are no more, it hangs
				{
                    i++;
					str = sr.ReadLine();
					// Upper-casing and turning '-' into ':' makes MACs look like
					// "AA:BB:CC:DD:EE:FF". A line with no address pair, such as the blank line
					// before another interface's section, is skipped; any other failure ends parsing
					// for all remaining lines.
					str = str.ToUpper();
					str = str.Replace('-', ':');
					// The first three lines of "arp -a" output are skipped as header text.
					if (i > 3)
					{
						tokens = getTokens(str);
						if (tokens.Count < 2)
							continue;
						string ipAddress = (string)tokens[0];
						string macAddress = (string)tokens[1];
						Console.WriteLine("DEBUG ARP: ip = " + ipAddress + " MAC = " + macAddress + "\r\n");
						// Only hosts already in the list are updated. Other ARP entries are
						// ignored.
						DiscoveredUnitInfo unit = (DiscoveredUnitInfo) units[ipAddress];
						if (unit != null)
						{
							unit.macAddress = macAddress;
						}		
					}
				}while (!sr.EndOfStream);		
			}
			catch (System.Exception e)
			{
				Console.WriteLine("Could not access ARP cache \n" + e.StackTrace.ToString());
			}
			finally
			{
				// Close the process
				process.Close();
			}	
			if (discoverer != null)
				discoverer.mappingFinished();
		}
		private ArrayList getTokens(string str)
		{
			ArrayList ret = new ArrayList();
			string[] tokens = str.Split(Convert.ToChar(" "));
			for(int i = 0 ; i < tokens.Length ; i++)
			{
				// Drops tokens of length 1 or less, which removes the empty strings left by runs
				// of spaces.
				if (tokens[i].Length > 1)
					ret.Add(tokens[i]);
			}
			return ret;
		}
	}
}
