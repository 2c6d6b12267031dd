/*
 * Helpers for the FlashMagic flashing done by FlashMagicFirmwareLoader. They list the firmware and
 * bootloader hex files from the application's firmware folder in combo boxes, and they write the
 * FMPS command files BLcommands.txt and FWcommands.txt. They also copy a bootloader hex file while
 * patching its MAC address and SFG records. updateCheckSum recomputes the Intel HEX checksum of
 * each patched record so the file stays consistent.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using Cal6320WinApp.Utility;

namespace Cal6320WinApp
{
    public class FlashMagicUtils
    {
        /// <summary>
        /// The two prefixes match whole Intel HEX record headers: a colon, byte count 0x10, address
        /// 0x0040 or 0x0050, and record type 00. Nine header characters come before the data, so
        /// the MAC occupies characters 9 to 20 and the SFG bytes occupy characters 9 to 24.
        /// </summary>
        private static int ONEHUNDREDHEX = 0x100;
        private static string MAC_LINE_PREFIX = ":10004000";
        private static int MAC_OFFSET = 9;
        private static int MAC_LENGTH = 12;
        private static int MAC_SUFFIX_START = 21;
        private static string SFG_LINE_PREFIX = ":10005000";
        private static int SFG2_SUFFIX_START = 25;

        private string FIRMWARE_PATH;

        public FlashMagicUtils()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            FIRMWARE_PATH = dir + "firmware";
        }

        /// <summary>
        /// Names starting with PH6X12-FW go to both the firmware and backup combos, and names
        /// starting with PH6X12-BL go to the boot combo. SortedList keeps names in ascending text
        /// order and the loops walk it backwards, so each combo lists names in descending order and
        /// preselects the highest. For example, PH6X12-FW-10 sorts before PH6X12-FW-2, so FW-2
        /// comes first.
        /// </summary>
        public void populateLoadComboBoxes(ComboBox bootCombo, ComboBox fwCombo, ComboBox backupFWCombo)
        {
            try
            {
                // A missing folder is created, and the combos then simply end up empty.
                if (!System.IO.Directory.Exists(this.FIRMWARE_PATH))
                {
                    System.IO.Directory.CreateDirectory(this.FIRMWARE_PATH);
                }

                DirectoryInfo d = new DirectoryInfo(FIRMWARE_PATH);
                FileInfo[] Files = d.GetFiles();
                SortedList fwTemp = new SortedList();
                SortedList blTemp = new SortedList();

                bootCombo.Items.Clear();
                fwCombo.Items.Clear();
                backupFWCombo.Items.Clear();

                string str;
                int n = 0;
                // Names are trimmed of their last 4 characters, the ".hex" extension; a duplicate
                // trimmed name is listed once.
                for (int i = 0; i < Files.Length; i++)
                {
                    n = Files[i].Name.Length;
                    if (Files[i].Name.StartsWith("PH6X12-FW"))
                    {
                        str = Files[i].Name.Substring(0, n - 4);
                        fwTemp[str] = str;
                        continue;
                    }
                    if (Files[i].Name.StartsWith("PH6X12-BL"))
                    {
                        str = Files[i].Name.Substring(0, n - 4);
                        blTemp[str] = str;
                        continue;
                    }
                }
                for (int i = fwTemp.Count - 1; i >= 0; i--)
                {
                    fwCombo.Items.Add(fwTemp.GetByIndex(i));
                }
                for (int i = fwTemp.Count - 1; i >= 0; i--)
                {
                    backupFWCombo.Items.Add(fwTemp.GetByIndex(i));
                }
                for (int i = blTemp.Count - 1; i >= 0; i--)
                {
                    bootCombo.Items.Add(blTemp.GetByIndex(i));
                }

                if (bootCombo.Items.Count >= 1)
                {
                    bootCombo.SelectedIndex = 0;
                }

                if (fwCombo.Items.Count >= 1)
                {
                    fwCombo.SelectedIndex = 0;
                }

                if (backupFWCombo.Items.Count >= 1)
                {
                    backupFWCombo.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown in an error dialog instead of being thrown to the caller.
                SysDialog.Error("The firmware lists could not be filled: " + ex.Message);
            }
        } // end of populateLoadComboBoxes

        /// <summary>
        /// Writes FMPS scripts with CRLF line endings into outFolder. Each script selects the COM
        /// port and baud rate, the LPC2468 device and the BOOTEXEC hardware setting, then erases,
        /// programs the hex file and verifies it. BLcommands.txt is written only for a non-null
        /// bootload path and erases either the whole device or only the bootloader's used sectors.
        /// FWcommands.txt always erases only the used sectors.
        /// </summary>
        public void createFlashMagicFiles(string outFolder, string comport, string baudRate, string firmware, string bootload, bool fullErase)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            FileInfo fileInfo = null;
            StreamWriter writer = null;

            string bootImage = dir + "firmware\\boot.hex";
            
            if (bootload != null)
            {
                fileInfo = new FileInfo(outFolder + "\\BLcommands.txt");
                writer = fileInfo.CreateText();
                writer.Write("COM(" + comport + ", " + baudRate + ")\r\n");
                writer.Write("DEVICE(LPC2468, 10.000000)\r\n");
                writer.Write("HARDWARE(BOOTEXEC, 50, 100)\r\n");

                if (fullErase)
                {
                    writer.Write("ERASE(DEVICE , PROTECTISP)\r\n");
                }
                else
                {
                    // This Write overload takes a format string, so the bootload path replaces
                    // {0}.
                    writer.Write("ERASEUSED({0}, PROTECTISP)\r\n", bootload);
                }

                writer.Write("HEXFILE(" + bootload + ", NOCHECKSUMS, NOFILL, PROTECTISP)\r\n");
                writer.Write("VERIFY(" + bootload + ", NOCHECKSUMS)\r\n");
                writer.Close();
            }

            fileInfo = new FileInfo(outFolder + "\\FWcommands.txt");
            writer = fileInfo.CreateText();
            writer.Write("COM(" + comport + ", " + baudRate + ")\r\n");
            writer.Write("DEVICE(LPC2468, 10.000000)\r\n");
            writer.Write("HARDWARE(BOOTEXEC, 50, 100)\r\n");
            writer.Write("ERASEUSED(" + firmware + ", PROTECTISP)\r\n");
            writer.Write("HEXFILE(" + firmware + ", NOCHECKSUMS, NOFILL, PROTECTISP)\r\n");
            writer.Write("VERIFY(" + firmware + ", NOCHECKSUMS)\r\n");
            writer.Close();
        }

        /// <summary>
        /// Copies a hex file line by line. It replaces the data of the 0x0040 record with MAC and
        /// the data of the 0x0050 record with the SFG bytes, then recomputes each of those records'
        /// checksums. MAC must be 12 hex digits so that the record keeps its 16 data bytes. With
        /// SFG1 = 1 and SFG2 = 1, the first eight data bytes become 0100000001000000; the remaining
        /// bytes and the old checksum are kept until updateCheckSum replaces the checksum.
        /// </summary>
        public void addMACAddressAndSFG(string inFN, string outFN, string MAC, int SFG1, int SFG2)
        {
        	using StreamReader sr = new StreamReader(inFN);
        	using StreamWriter sw = new StreamWriter(outFN);

            String hexline;

            while ((hexline = sr.ReadLine()) != null)
            {
                if (hexline.StartsWith(MAC_LINE_PREFIX))
                {
                    string oldmac = hexline.Substring(MAC_OFFSET, MAC_LENGTH);
                    string suffix = hexline.Substring(MAC_SUFFIX_START);
                    string newline = (MAC_LINE_PREFIX + MAC + suffix);
                    string newhexline = updateCheckSum(newline);
                    sw.WriteLine(newhexline);
                }
                else if (hexline.StartsWith(SFG_LINE_PREFIX))
                {

                    string suffix = hexline.Substring(SFG2_SUFFIX_START);
                    string newline = (SFG_LINE_PREFIX + string.Format("{0:X2}",SFG1) + "000000" + string.Format("{0:X2}", SFG2) + "000000" + suffix);
                    string newhexline = updateCheckSum(newline);
                    sw.WriteLine(newhexline);
                }
                else
                {
                    sw.WriteLine(hexline);
                }
            }
            sr.Close();
            sw.Close();
        }

        // The Intel Hex record check sum is computed as follows ...
        // Add all the Hex values, except ":", decimal equivalent, for the string, mod 256 (0x100)
        // Subtract the result from 256 (0x100) - This is the difference.
        // Convert the difference to Hex to yield the two character Hex Record check sum

        public string updateCheckSum(string hexline)
        {
            int sum_hex = 0;
            for (int i = 1; i < (hexline.Length - 2); i+=2)
            {
                sum_hex = sum_hex + Convert.ToInt32(hexline.Substring(i, 2), 16);
            }
            int checksum = (ONEHUNDREDHEX - (sum_hex & 0xFF)) & 0xFF;
            return hexline.Substring(0, hexline.Length-2) + checksum.ToString("X2");
        }
    }
}
