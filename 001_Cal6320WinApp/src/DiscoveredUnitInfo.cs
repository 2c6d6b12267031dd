/*
 * Holds what is known about one unit found on the network: it starts from the unit's type, IP
 * address and spec, the other fields are filled in later, and ToString prints them as labelled
 * lines.
 */
namespace Cal6320WinApp
{
	/// <summary>
	/// Summary description for DiscoveredUnitInfo.
	/// </summary>
	public class DiscoveredUnitInfo
	{
        public FenreriaUnitSpec unitSpec;
		public string unitType;
        public string ipAddress;
        public string macAddress;
        public int buildID;
        public string serial;
        public string firmware;
        public string modelNum;
        public bool progSwitch;
        public string errors;

        public bool supportsQuery;

        /// <summary>
        /// Fields not passed in start as empty strings, with buildID at -1 and progSwitch false,
        /// while supportsQuery starts true.
        /// </summary>
        public DiscoveredUnitInfo(string ut, string ip, FenreriaUnitSpec us)
        {
            unitSpec = us;
            unitType = ut;
            ipAddress = ip;
            macAddress = "";
            buildID = -1;
            serial = "";
            firmware = "";
            modelNum = "";
            progSwitch = false;
            supportsQuery = true;
            errors = "";
        }

        /// <summary>
        /// Puts unitType on the first line, then one labelled line per field, and ends with a blank
        /// line; unitSpec and supportsQuery are left out.
        /// </summary>
        public override string ToString()
        {
            return unitType
                + "\nipAddress  " + ipAddress
                + "\nmacAddress " + macAddress
                + "\nbuildID    " + buildID
                + "\nserial     " + serial
                + "\nfirmware   " + firmware
                + "\nmodelNum   " + modelNum 
                + "\nprogSwitch " + progSwitch
                + "\nerrors     " + errors
                + "\n\n";
        }
	}
}
