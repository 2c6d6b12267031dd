namespace Cal6320WinApp.Utility {
  using System;
  using System.IO;
  using System.Text.RegularExpressions;
  using System.Windows.Forms;
  using log4net;
  using System.Linq;

  public class FlashUtil {

    public static readonly ILog log = LogManager.GetLogger(typeof(FlashUtil));

    public static readonly Regex FwVersionRx = new Regex(@"V(\d\.\d\d)", RegexOptions.Compiled);

    /// <summary>
    /// Loads file lists into combo boxes on the ph6x12 test form.
    /// </summary>
    /// <param name="bootCombo"></param>
    /// <param name="fwCombo"></param>
    /// <param name="backupFWCombo"></param>
    /// <param name="primerBox"></param>
    public static void PopulateLoadComboBoxes(ComboBox bootCombo, ComboBox fwCombo, ComboBox backupFWCombo, ComboBox primerBox) {
      try {
        if (!Directory.Exists(FlashLoader.FirmwarePath)) {
          Directory.CreateDirectory(FlashLoader.FirmwarePath);
        }

        DirectoryInfo directory = new DirectoryInfo(FlashLoader.FirmwarePath);
        FileInfo[] files = directory.GetFiles();

        // clear the view
        bootCombo.Items.Clear();
        fwCombo.Items.Clear();
        backupFWCombo.Items.Clear();
        primerBox.Items.Clear();

        // add in the firmware files sorted by name in descending order
        foreach (FileInfo file in files.Where(f => f.Name.ToUpper().StartsWith("PH6X12-FW")).OrderByDescending(i => i.Name)) {
          var txt = Path.GetFileNameWithoutExtension(file.Name);
          fwCombo.Items.Add(txt);
          backupFWCombo.Items.Add(txt);
        }

        // search for the bootload files.
        foreach (FileInfo file in files.Where(f => f.Name.ToUpper().StartsWith("PH6X12-BL")).OrderByDescending(i => i.Name)) {
          bootCombo.Items.Add(Path.GetFileNameWithoutExtension(file.Name));
        }

        // search for the primer files.
        foreach (FileInfo file in files.Where(f => f.Name.ToLower().Contains("primer")).OrderByDescending(i => i.Name)) {
          primerBox.Items.Add(Path.GetFileNameWithoutExtension(file.Name));
        }

        // Default blank.
        primerBox.Text = "NONE";
        primerBox.BackColor = System.Drawing.Color.Red;
        primerBox.ForeColor = System.Drawing.Color.White;

        // Select the first index.
        if (!(bootCombo.Items.Count < 1)) {
          bootCombo.SelectedIndex = 0;
        }
        // Select the first index.
        if (!(fwCombo.Items.Count < 1)) {
          fwCombo.SelectedIndex = 0;
        }
        if (!(backupFWCombo.Items.Count < 1)) {
          backupFWCombo.SelectedIndex = 0;
        }
      } catch (Exception ex) {
        log.Error("PopulateLoadComboBoxes failed with an exception.", ex);
      }
    }

    /// <summary>
    /// This assumes the user has already selected the hex bootloadImage image.
    /// This is the main FlashMagic launch with the proper FlashMagic command lines and paths.
    /// </summary>
    public static void CreateBootloadFiles(string outputFolder, string comPort, string baudRate, string commandsFile, string imageFile, bool fullErase) {


      if (imageFile != null) { // make sure the user selected a bootloadImage

        // create the file to flash the bootload. 
        using (var commandsStream = new FileStream(Path.Combine(outputFolder, "BLcommands.txt"), FileMode.Create, FileAccess.ReadWrite, FileShare.Read)) {
          using (StreamWriter commandsStreamWriter = new StreamWriter(commandsStream)) {

            // we want to make sure to erase first so we can force a protect on program.
            // if it's the user's first initial bootload they must hold the PIO_0 button low when power cycling and programming


            commandsStreamWriter.Write("COM({0}, {1})\r\n", comPort, baudRate);
            commandsStreamWriter.Write("DEVICE(LPC2468, 10.000000)\r\n");
            commandsStreamWriter.Write("HARDWARE(BOOTEXEC, {0}, {1})\r\n", 50, 100);

            // default to erase used
            if (fullErase) {
              commandsStreamWriter.Write("ERASE(DEVICE , PROTECTISP)\r\n");
            } else {
              commandsStreamWriter.Write("ERASEUSED({0}, PROTECTISP)\r\n", imageFile);
            }

            commandsStreamWriter.Write("HEXFILE({0}, NOCHECKSUMS, NOFILL, PROTECTISP)\r\n", imageFile);
            commandsStreamWriter.Write("VERIFY({0}, NOCHECKSUMS)\r\n", imageFile);
          }
        }
      }
    }

    /// <summary>
    /// This assumes the user has already selected the hex bootloadImage image.
    /// This is the main FlashMagic launch with the proper FlashMagic command lines and paths.
    /// </summary>
    public static void CreateFirmwareFiles(string outputFolder, string comPort, string baudRate, string commandsFile, string imageFile) {



      if (imageFile != null) { // make sure the user selected a bootloadImage

        // create the file to flash the firmware
        using (var commandsStream = new FileStream(Path.Combine(outputFolder, "FWcommands.txt"), FileMode.Create, FileAccess.ReadWrite, FileShare.Read)) {
          using (StreamWriter commandsStreamWriter = new StreamWriter(commandsStream)) {


            commandsStreamWriter.Write("COM({0}, {1})\r\n", comPort, baudRate);
            commandsStreamWriter.Write("DEVICE(LPC2468, 10.000000)\r\n");
            commandsStreamWriter.Write("HARDWARE(BOOTEXEC, {0}, {1})\r\n", 50, 100);
            commandsStreamWriter.Write("ERASEUSED({0}, PROTECTISP)\r\n", imageFile);
            commandsStreamWriter.Write("HEXFILE({0}, NOCHECKSUMS, NOFILL, PROTECTISP)\r\n", imageFile);
            commandsStreamWriter.Write("VERIFY({0}, NOCHECKSUMS)\r\n", imageFile);
          }
        }
      }
    }

    /// <summary>
    /// This methods inserts the unit's MAC address into the firmware hex file. 
    /// The downloads will fail if the MAC address is incorrect.
    /// </summary>
    public static void AddMACAddressAndSFG(string inFn, string outFn, string MAC, int SFG1, int SFG2) {

      using (var sr = new StreamReader(inFn)) {

        using (var sw = new StreamWriter(outFn)) {

          string record;
          while ((record = sr.ReadLine()) != null) {
            // Only records that start with the exact prefix are rewritten. Every other line is
            // copied through unchanged.
            if (record.StartsWith(FlashLoader.MAC_LINE_PREFIX)) {

              var suffix = record.Substring(FlashLoader.MAC_SUFFIX_START);
              var updatedRecord = string.Format("{0}{1}{2}", FlashLoader.MAC_LINE_PREFIX, MAC, suffix);
              // Changing data bytes invalidates the record checksum, so it is recomputed.
              var hexline = UpdateCheckSum(updatedRecord);

              // write out the updated hex line. 
              sw.WriteLine(hexline);
            } else if (record.StartsWith(FlashLoader.SFG_LINE_PREFIX)) {

              var suffix = record.Substring(FlashLoader.SFG2_SUFFIX_START);
              // "{0:X2}" gives two hex digits for 0–255. A larger value widens the record and
              // shifts every later field.
              var updatedRecord = FlashLoader.SFG_LINE_PREFIX + String.Format("{0:X2}", SFG1) + "000000" + String.Format("{0:X2}", SFG2) + "000000" + suffix;

              var hexline = UpdateCheckSum(updatedRecord);

              // write out the updated hex line. 
              sw.WriteLine(hexline);
            } else {
              sw.WriteLine(record);
            }
          }
        }

      }
    }

    /// <summary>
    /// The last two characters are taken as the old checksum and replaced. Each byte pair between
    /// the ':' and those two characters is summed.
    /// </summary>
    public static string UpdateCheckSum(string hexline) {

      int sum = 0;
      int i;

      // don't include the :, and don't include the old checksum.
      for (i = 1; i < hexline.Length - 2; i += 2) {
        sum += Convert.ToInt32(hexline.Substring(i, 2), 16);
      }

      // This is the two's complement of the low byte of the sum. For example, ":0300300002337A1E"
      // sums to 0xE2, and 0x100 - 0xE2 gives 1E.
      int crc = (FlashLoader.ONEHUNDREDHEX - (sum & 0xFF)) & 0xFF;

      return hexline.Substring(0, hexline.Length - 2) + crc.ToString("X2");
    }
  }
}
