using System;
using System.ComponentModel;
using System.Diagnostics;

namespace Cal6320WinApp
{
	/// <summary>
	/// Pings one unit with the ping command and reports the result to the discoverer, or, when
	/// used on its own, raises PingOkayEvent if the unit answered.
	/// </summary>
	public sealed class Pinger: AsyncOperation
	{
		UDPDiscoverer discoverer;

		public delegate void PingOkayEvent(DiscoveredUnitInfo response);
		public event PingOkayEvent PingOkayEventHandler;
		private DiscoveredUnitInfo unit;

		public Pinger(ISynchronizeInvoke isi, DiscoveredUnitInfo u): base(isi)
		{
			unit = u;
		}
		public Pinger(UDPDiscoverer d, DiscoveredUnitInfo u): base(null)
		{
			unit = u;
			this.discoverer = d;
		}
		protected override void DoWork()
		{
			ping();
			if (CancelRequested)
			{
				// if you issue a cancel request (not a required call), you must acknowledge the request to
				// avoid the main program hanging
				AcknowledgeCancel();
			}
		}

		private void ping()
		{			
			bool pingIsOk = false;			
			Process process = new Process();
			try
			{
				// Stop the process from opening a new window
				ProcessStartInfo psi = new ProcessStartInfo("ping", unit.ipAddress);
				psi.UseShellExecute = false;
				psi.RedirectStandardOutput = true;
				process.StartInfo = psi;
				process.StartInfo.CreateNoWindow = true;
			
				// Start the process
				process.Start();

				// Read the process output
				System.IO.StreamReader sr = process.StandardOutput;
				while(!process.HasExited)
				{
				    string str = sr.ReadLine();
					// A ping counts as successful only if an output line contains "Reply".
					// ReadLine returns null at the end of the stream, which throws here and is
					// treated as a failure.
					if (str.IndexOf("Reply") != -1)
					{
						pingIsOk = true;
						break;
					}
				}		
			}
			catch (System.Exception e)
			{
				Console.WriteLine("ERROR while pinging " + unit.ipAddress + "\n" + e.ToString());
			}
			finally
			{
				// Close the process
				process.Close();
			}					
			if (pingIsOk)
				Console.WriteLine("Ping ok for " + unit.ipAddress);
			else
				Console.WriteLine("Ping failed for " + unit.ipAddress);
			
			if (discoverer != null)
				discoverer.pingComplete(unit, pingIsOk);
			else if (pingIsOk)
				sendPingOkay(unit);
		}
		private void sendPingOkay(DiscoveredUnitInfo r)
		{
			lock(this)
			{FireAsync(PingOkayEventHandler, new object[]{r});}
		}

	}
}
