/*
 * Picks a network adapter: the first interface that is up, is Ethernet and has no "vpn" in its
 * description (in any letter case), falling back to the first such Wi-Fi adapter, and null if
 * neither exists.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;

namespace Cal6320WinApp.Utility
{
    public class Nic
    {
        public static NetworkInterface GetFirstLivePhysicalInterface()
        {
            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
            // First means first in the order GetAllNetworkInterfaces returns, so with two live
            // wired adapters the earlier one wins.
            var nic = nics.FirstOrDefault(adapter =>
                adapter.OperationalStatus == OperationalStatus.Up &&
                adapter.NetworkInterfaceType == NetworkInterfaceType.Ethernet &&
                !adapter.Description.ToLower().Contains("vpn"));
            if (nic == null)
            {
                nic = nics.FirstOrDefault(adapter => 
                    adapter.OperationalStatus == OperationalStatus.Up &&
                    adapter.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 &&
                    !adapter.Description.ToLower().Contains("vpn"));
            }
            return nic;
        }

    }
}
