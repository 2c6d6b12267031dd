/*
 * Sends one discovery request, then later tells the listener to stop. The request goes out from a
 * socket bound to RESPONSEPORT, which getClient hands to UDPResponseListener, so replies are read
 * on that same socket. Two seconds after sending, a STOP datagram goes over loopback from a second
 * socket on STOPMSGPORT, and the listener uses that source port to end the discovery window.
 * closePorts releases both sockets.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Timers;
using log4net;

namespace Cal6320WinApp
{
	/// <summary>
	/// SendBroadcast - sets up the broadcast datagram then sends it
	/// </summary>
	public class UDPDiscoveryBroadcaster
	{
		private static readonly ILog log = LogManager.GetLogger(typeof(UDPDiscoveryBroadcaster));
		public static int DISCOVERYPORT = 2000;
		public static int RESPONSEPORT = 49094;
		public static int STOPMSGPORT = 49095;
		/// <summary>
		/// Taken from the DiscoveryBroadcast app setting, or the limited broadcast address when
		/// that setting is missing.
		/// </summary>
		public static string BROADCAST = System.Configuration.ConfigurationManager.AppSettings["DiscoveryBroadcast"] ?? "255.255.255.255";
		public static string LOCALHOST = "127.0.0.1";

		System.Net.IPEndPoint RemoteIpEndPoint;
		private byte[] sendBytes;
		private UdpClient client;
		private UdpClient talkBack;
		private Timer waitTimer;
		public UDPDiscoveryBroadcaster()
		{
			RemoteIpEndPoint = new IPEndPoint(IPAddress.Any, RESPONSEPORT);
			sendBytes = new Byte[1024];			
			sendBytes[0] = 0x01;	// main screen request
			sendBytes[1] = 0x00;
			sendBytes[2] = 0x00;
			sendBytes[3] = 0x00;
			sendBytes[4] = 0x00;
			sendBytes[5] = 0x00;
			sendBytes[6] = 0x00;
			sendBytes[7] = 0x00;			
			client = new UdpClient(RESPONSEPORT);			
			talkBack = new UdpClient(STOPMSGPORT);
		}
		public void sendBroadcast()
		{		
			// Only the first 8 of the 1024 buffer bytes are sent.
			client.Send(sendBytes, 8, BROADCAST, DISCOVERYPORT);		
			waitTimer = new Timer(2000);
			waitTimer.Elapsed += new ElapsedEventHandler(waitTimer_Elapsed);	
			waitTimer.Start();
		}
		public void waitTimer_Elapsed(object source, ElapsedEventArgs e)
		{
			waitTimer.Stop();
			sendStopListening();			
		}
		public void sendStopListening()
		{
			byte[] stopBytes = Encoding.ASCII.GetBytes("STOP");
			try
			{
				// A failed send is only written to the console, and the listener then receives no
				// stop datagram.
				talkBack.Send(stopBytes, stopBytes.Length, LOCALHOST, RESPONSEPORT);
			}
			catch(Exception e)
			{
				Console.WriteLine("DEBUG " + e.ToString());
			}
		}
        public UdpClient getClient()
        {
            return client;
        }
        public IPEndPoint getIPEndpoint()
        {
            return RemoteIpEndPoint;
        }
		public void closePorts()
		{
			client.Close();
			talkBack.Close();
		}
	}
}
