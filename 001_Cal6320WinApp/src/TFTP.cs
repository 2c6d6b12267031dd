/*
 * Pings a unit and, if the ping command exits with code 0, runs the tftp command-line client to
 * put FileName onto IPAddress. Send returns true unless either step fails, and on failure the
 * reason is left in Msg.
 */
using System;
using System.Net ;
using System.Net.Sockets;
using System.Diagnostics;
using log4net;

namespace Cal6320WinApp
{
	public class TFTP
	{
		private static readonly ILog log = LogManager.GetLogger(typeof(TFTP));
		private string myIPAddress;
		private string myFileName;
		private string myMsg;

		public string IPAddress
		{
			set{myIPAddress = value;}
			get{return myIPAddress;}
		}
		
		public string FileName
		{
			set{myFileName = value;}
			get{return myFileName;}
		}

		public string Msg
		{
			get{return myMsg;}
		}

		/// <summary>
		/// Blocks until each child process exits by polling HasExited. Msg is only set on failure,
		/// so after a success it still holds any earlier failure text.
		/// </summary>
		public bool Send()
		{
			bool bRc = true;

			ProcessStartInfo info = new ProcessStartInfo();
			info.FileName = "ping"; 

			// Ping the IP Address to make sure we can communicate 
			// with the unit.
			info.Arguments = myIPAddress;
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			info.CreateNoWindow = true;

			Process p = Process.Start(info);
			while (!p.HasExited)
			{}

			if (p.HasExited && p.ExitCode == 0)
			{
				// Ping OK
				// Attempt the TFTP transfer.
				info.FileName = "tftp";
				// The file name is quoted so that a path containing spaces stays one argument,
				// giving arguments such as: <ip> put "C:\my files\a.bin".
				info.Arguments = myIPAddress + " put \"" + myFileName  + "\"";
				info.UseShellExecute = false;
				info.RedirectStandardOutput = true;
				info.RedirectStandardError = true;
				info.CreateNoWindow = true;
				
				p = Process.Start(info);
				while (!p.HasExited)
				{}
						
				if (p.HasExited && p.ExitCode != 0)
				{
					// TFTP failed.
					string errMsg = p.StandardOutput.ReadToEnd();
					// Standard output is preferred, and standard error is read only when the
					// output was empty.
					if (errMsg == "" || errMsg == null)
						errMsg = p.StandardError.ReadToEnd();

					myMsg = errMsg;
					bRc = false;
				}
			}
			else
			{
				myMsg = "Unable to ping IP Address: " + myIPAddress;
				bRc = false;
			}

            Console.WriteLine("DEBUG returning: " + bRc);
			return bRc;
		}

		public TFTP(string ipAdddress, string fileName)
		{
			myIPAddress = ipAdddress;
			myFileName = fileName;
		}
	}
}
