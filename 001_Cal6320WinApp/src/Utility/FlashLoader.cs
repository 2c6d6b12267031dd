namespace Cal6320WinApp.Utility {
	using System;
	using System.Diagnostics;
	using System.IO.Ports;
	using System.IO;
  using System.Threading.Tasks;
  using System.Windows.Forms;
  using log4net;

  public class FlashLoader {

    /// <summary>
    /// The MAC constants describe one hex record. The 9-character prefix is followed by 12 MAC hex
    /// digits, so the original data resumes at index 21 (9 + 12).
    /// </summary>
    public const int ONEHUNDREDHEX = 0x100;
    public const string MAC_LINE_PREFIX = ":10004000";
    public const int MAC_OFFSET = 9;
    public const int MAC_LENGTH = 12;
    public const int MAC_SUFFIX_START = 21;

    /// <summary>
    /// The SFG record rewrites 16 hex characters after the prefix: SFG1 as two digits, six zeros,
    /// SFG2 as two digits, six zeros. The rest starts at 25 (9 + 16).
    /// </summary>
    public const string SFG_LINE_PREFIX = ":10005000";
    public const int SFG2_SUFFIX_START = 25;

    public static readonly string FirmwarePath;
    public static readonly string WorkingFolder;

    static FlashLoader() {
      FirmwarePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Firmware");
      // The working folder sits under the user's Documents folder. Separators are converted so the
      // path is valid on the current platform.
      WorkingFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"Meterworks/Flashmagic".Replace('/', Path.DirectorySeparatorChar));
    }

    private event EventHandler CancelDownload;

    public FlashLoader(string comport, string baudRate, string hwrev, string firmware, string mac, int s1, int s2, string bootload) {
      Comport = comport;
      BaudRate = baudRate;
      Mac = mac;
      Sfg1 = s1;
      Sfg2 = s2;

      Error = string.Empty;

		  // On a "REV D" unit, SFG2 becomes 1 whatever value was passed in.
		  if (hwrev.Equals("REV D")) Sfg2 = 1;                      // Set a default SFG2 for a rev-d unit. 

      Bootload = Path.Combine(FirmwarePath, bootload);          // The bootload image
      Firmware = Path.Combine(FirmwarePath, firmware);          // The firmware image.

      // Both images are checked when the loader is created, so a loader never exists pointing at a
      // missing file.
      if (!File.Exists(Firmware)) throw new ArgumentException("Firmware file does not exist.");
      if (!File.Exists(Bootload)) throw new ArgumentException("Bootload file does not exist.");
    }

    /// <summary>
    /// Raises the CancelDownload event.
    /// </summary>
    public void Cancel() {
      // Only handlers that check the sender against this instance react, so one loader's cancel
      // does not stop another.
      if (CancelDownload != null) CancelDownload(this, null);
    }

    public bool DownloadFirmware(bool fullErase, Action<string> outputFn = null) {

      EventHandler abortHandler = null;

      try {

        if (!Directory.Exists(FirmwarePath)) { SysDialog.Error("The firmware folder does not exit"); return false; }
        if (!Directory.Exists(WorkingFolder)) Directory.CreateDirectory(WorkingFolder);

        bool aborted = false;
        // The abort flag is captured by this closure. It is checked after each step, so a cancel
        // takes effect between steps rather than mid-write.
        abortHandler = (o, args) => { if (o == this) { aborted = true; } };

        CancelDownload += abortHandler;

        string taskOutput = null;
        string firmwareFn = Path.Combine(WorkingFolder, Path.GetFileName(Firmware));
        string firmwareCommandFilename = Path.Combine(WorkingFolder, "FWcommands.txt");
        string bootWithMacFilename = Path.Combine(WorkingFolder, "bootwithMAC.hex");
        string bootloadCommandFile = Path.Combine(WorkingFolder, "BLcommands.txt");

        // The firmware is copied into the working folder so the command file can name a local
        // path. Any earlier copy is overwritten.
        File.Copy(Firmware, firmwareFn, true);

        if (fullErase) {
          var answer = SysDialog.WarnYesNo(Cal6320WinApp.App, "This operation will completely erase the unit including calibration data. Click YES to download?");
          // Declining the full-erase prompt returns false before anything is written to the
          // device.
          if (answer == DialogResult.No) { return false; }
        }
        //make sure com port is available before executing flashmagic
        // Under Mono on Linux a port is named by its device path.
        using (var testSerialPort = new SerialPort(Comport.StartsWith("/") ? Comport : "COM" + Comport)) {
          // The port is only opened and closed here to prove it is free before the flash utility
          // is started. It is not held open.
          try {
            testSerialPort.Open();
          } catch (Exception) {
            if (outputFn != null) outputFn("Cannot open serial port.");
            return false;
          } finally {
            if (testSerialPort.IsOpen)
              testSerialPort.Close();
          }
        }

        // The boot image gets this unit's MAC and SFG values in a separate file. The original boot
        // file in the firmware folder is left untouched.
        FlashUtil.AddMACAddressAndSFG(Bootload, bootWithMacFilename, Mac, Sfg1, Sfg2);

        // The boot image always goes on first. The firmware image is written only after the boot
        // write succeeds.
        FlashUtil.CreateBootloadFiles(WorkingFolder, Comport, BaudRate, bootloadCommandFile, bootWithMacFilename, fullErase);

        if (!ExecuteCommandFile(bootloadCommandFile, out taskOutput)) {
          // Check for an abort.
          if (aborted) return false;
          if (outputFn != null) outputFn(string.Format("Failed to write boot image to device:\r\n{0}", taskOutput));
          // "Connection failed" in the utility output points to the wrong COM port, so a hint is
          // shown as well.
          if (taskOutput.Contains("Connection failed") && outputFn != null) outputFn(Environment.NewLine + "PLEASE CHECK SELECTED COM PORT.");
          // Error accumulates across calls and is never cleared after construction.
          Error = Error + taskOutput + Environment.NewLine;
          return false;
        }

        // Check for an abort.
        if (aborted) return false;

        if(outputFn != null) outputFn("Successfully wrote the boot image to device.");

        if(outputFn != null) outputFn("Writing foreground image to device. Please be patient while this operation proceeds.");

        FlashUtil.CreateFirmwareFiles(WorkingFolder, Comport, BaudRate, firmwareCommandFilename, firmwareFn);
        if (!ExecuteCommandFile(firmwareCommandFilename, out taskOutput)) {
          // Check for an abort.
          if (aborted) return false;
          // If we aren't aborted, then we failed.
          if (outputFn != null) outputFn(string.Format("Failed to write foreground image to device:\r\n{0}", taskOutput));
          Error = Error + taskOutput + Environment.NewLine;
          return false;
        }

        if (!aborted) if(outputFn != null) outputFn("Succesfully wrote the foreground image to the device.");

      } catch (Exception ex) {
        // Exceptions are logged and reported as false, so callers only ever see a bool.
        log.Error(ex);
        return false;

      } finally {
        // Uninstall the cancel button watcher.
        if (CancelDownload != null) CancelDownload -= abortHandler;
      }

      return true;
    }

    /// <summary>
    /// Launches the Flashmagic executable with the specified command file
    /// </summary>
    /// <param name="fn"></param>
    /// <returns></returns>
    protected bool ExecuteCommandFile(string fn, out string output) {

      var result = false;
      EventHandler cancelled = null;
      string taskOutput = null;
      bool aborted = false;
      output = string.Empty;

      try {

        var task = Task.Factory.StartNew(() => {

          // The utility is invoked as "FMPS" with "@file", so the executable must be findable on
          // the search path.
          var startInfo = new ProcessStartInfo("FMPS", String.Format("@\"{0}\"", fn));
          startInfo.UseShellExecute = false;
          startInfo.RedirectStandardOutput = true;
          startInfo.RedirectStandardError = true;
          startInfo.CreateNoWindow = true;
          // Only the standard output is redirected and read; the error stream is left alone.
          startInfo.RedirectStandardError = false;
          startInfo.RedirectStandardOutput = true;


          // Create the process
          using var fmp = Process.Start(startInfo);

          // Setup abort handling: Kill fmp if abort command is received.
          cancelled = (o, args) => { if (o == this) { aborted = true; if (fmp != null) fmp.Kill(); } };
          // The kill handler is attached only after the process starts. A cancel raised before
          // that point sets only the outer flag.
          CancelDownload += cancelled;

          // Wait up to 60 seconds for the process to return.
          fmp.WaitForExit(60000);

          // Check for an abort here (it can take a few seconds for the process to be killed)
          if (aborted) return;

          taskOutput = fmp.StandardOutput.ReadToEnd();

          // Process is complete. Check the output to see if it operation was successful.
          // Check the exit code and the output to see if it completed successfully.
          if (fmp.ExitCode == 0 && taskOutput.Contains("Hex file programming complete")) {
            result = true;
          } else {
            // This exception faults the task. It is observed below through IsFaulted, so result
            // stays false.
            throw new ApplicationException(string.Format("FMPS exited with code {0}. Output was:\n{1}", fmp.ExitCode, taskOutput));
          }
        });

        // Wait for the task to complete or for the user to abort.
        while (!task.IsCompleted) {
          // DoEvents keeps the form responsive so the cancel button can fire while the utility
          // runs.
          Application.DoEvents();
          if (aborted) return false;
        }

        // Check for an abort after the task completes
        if (aborted) return false;

        if (task.IsFaulted) {
          log.Error(task.Exception.Message);
          // Nothing was read when the utility could not be run: the fault's message stands for it.
          if (taskOutput == null) taskOutput = task.Exception.InnerException.Message;
        }

        // If the task faulted, taskOutput still holds whatever output was read, so callers can
        // show it.
        output = taskOutput;

      } catch (Exception ex) {
        log.Error("Firmware download aborted due to an exception.", ex);
      } finally {
        // Uninstall the cancel button watcher.
        if (CancelDownload != null) CancelDownload -= cancelled;
      }

      // This will return false if the task faults or the operation was aborted.
      return result;
    }

    #region Properties

    public string Error { get; protected set; }

    public string IpAddress { get; protected set; }

    public int Sfg2 { get; protected set; }

    public int Sfg1 { get; protected set; }

    public string Mac { get; protected set; }

    public string Firmware { get; protected set; }

    public string Bootload { get; protected set; }

    public string BaudRate { get; protected set; }

    public string Comport { get; protected set; }

    #endregion

    private static readonly ILog log = LogManager.GetLogger(typeof(FlashLoader));

  }
}
