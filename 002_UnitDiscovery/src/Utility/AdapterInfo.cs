/*
 * Picks the network interfaces worth probing: Ethernet and Wi-Fi adapters whose operational status
 * is Up.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace UnitDiscovery.Utility
{
    public static class AdapterInfo
    {
        /// <summary>
        /// The Ethernet and Wi-Fi interfaces that are up.
        /// </summary>
        public static IEnumerable<NetworkInterface> GetLiveInterfaces()
        {
            // Where is deferred, so each interface's status is checked when the result is
            // enumerated; loopback and tunnel interfaces never pass.
            return NetworkInterface.GetAllNetworkInterfaces().Where(nic => nic.OperationalStatus == OperationalStatus.Up
                && (nic.NetworkInterfaceType == NetworkInterfaceType.Ethernet || nic.NetworkInterfaceType == NetworkInterfaceType.Wireless80211));
        }
    }
}
