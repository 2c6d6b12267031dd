using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;
using UnitDiscovery.Utility;

namespace UnitDiscovery
{
    /// <summary>
    /// The discovery window of the UnitDiscovery program; the program uses its choice of interface.
    /// </summary>
    public class UnitDiscoveryForm : Form
    {
        /// <summary>
        /// The first live interface with an IPv4 address, or null when there is none.
        /// </summary>
        public static NetworkInterface GetDefaultInterface()
        {
            return AdapterInfo.GetLiveInterfaces().FirstOrDefault(nic => nic.GetIPProperties().UnicastAddresses
                .Any(a => a.Address.AddressFamily == AddressFamily.InterNetwork));
        }
    }
}
