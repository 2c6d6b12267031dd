using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;

namespace UnitDiscovery
{
    /// <summary>
    /// UDP discovery of the units on one network interface: one request (01 00 00 00 00 00 00 00)
    /// to port 2000, then every reply within the listening time, each an 8-byte header and the
    /// unit's discovery text ("Powerhawk 9320 downloader", ...).
    /// </summary>
    public class UnitUDPDiscovery
    {
        public const int DISCOVERYPORT = 2000;

        /// <summary>
        /// Where the request goes: the appSettings key "DiscoveryBroadcast", else the broadcast address.
        /// </summary>
        public static string Broadcast = ConfigurationManager.AppSettings["DiscoveryBroadcast"] ?? "255.255.255.255";

        /// <summary>How long replies are waited for, in milliseconds.</summary>
        public int ListenMs { get; set; } = 2000;

        /// <summary>The interface the request goes out on; null for any.</summary>
        public NetworkInterface NetIF { get; set; }

        /// <summary>
        /// Raised once, on the thread that called FindUnits (a window's, which may show messages from
        /// it), with each replying unit's endpoint and discovery text.
        /// </summary>
        public event Action<object, IDictionary<IPEndPoint, string>> FinishedFindingUnits;

        /// <summary>Discovers the units for ListenMs; completion comes through FinishedFindingUnits.</summary>
        public void FindUnits()
        {
            Dictionary<IPEndPoint, string> units = new Dictionary<IPEndPoint, string>();
            try
            {
                IPAddress local = NetIF == null ? null : NetIF.GetIPProperties().UnicastAddresses
                    .Select(a => a.Address).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
                using (UdpClient client = new UdpClient(new IPEndPoint(local ?? IPAddress.Any, 0)))
                {
                    client.EnableBroadcast = true;
                    byte[] request = new byte[8];
                    request[0] = 0x01;
                    client.Send(request, request.Length, Broadcast, DISCOVERYPORT);
                    DateTime end = DateTime.Now.AddMilliseconds(ListenMs);
                    while (DateTime.Now < end)
                    {
                        client.Client.ReceiveTimeout = Math.Max(1, (int)(end - DateTime.Now).TotalMilliseconds);
                        IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                        byte[] reply;
                        try
                        {
                            reply = client.Receive(ref from);
                        }
                        catch (SocketException)
                        {
                            break;   // the listening time is over
                        }
                        if (reply.Length > 8 && !units.ContainsKey(from))
                            units[from] = Encoding.ASCII.GetString(reply, 8, reply.Length - 8).Trim(' ', '\t', '\r', '\n', '\0');
                    }
                }
            }
            catch (SocketException)
            {
                // no network to send on: no units
            }
            if (FinishedFindingUnits != null)
                FinishedFindingUnits(this, units);
        }
    }
}
