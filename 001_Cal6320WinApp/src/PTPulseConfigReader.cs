using System.Configuration;

namespace Cal6320WinApp
{
    /// <summary>
    /// The pulse-test settings of the program's configuration.
    /// </summary>
    public static class PTPulseConfigReader
    {
        /// <summary>
        /// The MAC address ("AA:BB:CC:DD:EE:FF") of the 9320 to use, from the appSettings key
        /// "PT9320ToUse"; null when any 9320 may be used.
        /// </summary>
        public static string get9320ToUse()
        {
            string mac = ConfigurationManager.AppSettings["PT9320ToUse"];
            return string.IsNullOrEmpty(mac) ? null : mac.ToUpper();
        }
    }
}
