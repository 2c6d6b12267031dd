/*
 * Flashes a unit over a COM port with the FMPS command-line tool, or sends it a backup firmware
 * image by TFTP, as a background operation that reports each step as a FirmwareEvent through
 * FWEventHandler. The long constructor prepares the COM-port flash and the short one the TFTP
 * transfer; Download tells them apart by whether bkimageFNG is set. executeCommandFile runs the
 * tool and polls it while ReadStdOut and ReadStdErr read its output on pool threads, and a
 * two-second timer prints progress marks. errorG, shared by all these threads, is what turns a run
 * into a failure.
 */
using System;
using System.IO;
using Dorsaro.Net.TFtp;
using System.Windows.Forms;
using System.Diagnostics;
using System.Timers;
using System.ComponentModel;
using Cal6320WinApp.Utility;

namespace Cal6320WinApp
{
    /// <summary>
    /// COMPLETE, FAILED and CANCELLED mark how Download finished. PROGRESS and ERROR only carry
    /// text for display and can arrive from several threads.
    /// </summary>
    public enum FirmwareEventType
    {
        PROGRESS = 1,
        ERROR = 2,
        COMPLETE = 3,
        CANCELLED = 4,
        FAILED = 5
    }

    public sealed class FlashMagicFirmwareLoader : AsyncOperation
    {
        public delegate void FWEvent(FirmwareEvent response);
        public event FWEvent FWEventHandler;

        private FlashMagicUtils fmutils;
        /// <summary>
        /// Stage numbers held in firmwareStage. Only STAGE_BOOTLOAD makes ReadStdOut turn tool
        /// lines into progress text. The ERASE, DOWNLOAD and VERIFY steps are advanced by
        /// feedbackTimer_Elapsed, and STAGE_BKIMAGE marks the TFTP path.
        /// </summary>
        private static int STAGE_BOOTLOAD = 0;
        private static int STAGE_ERASE = 1;
        /// <summary>
        /// The START and END strings are concatenated so that a single event closes one stage and
        /// opens the next.
        /// </summary>
        private static string STAGE_ERASE_START = "    Erasing existing firmware...\n    ";
        private static string STAGE_ERASE_END = "\n    Erase complete.\n\n";
        private static int STAGE_DOWNLOAD = 2;
        private static string STAGE_DOWNLOAD_START = "    Downloading firmware...\n    ";
        private static string STAGE_DOWNLOAD_END = "\n    Download complete.\n\n";
        private static int STAGE_VERIFY = 3;
        private static string STAGE_VERIFY_START = "    Verifying firmware...\n    ";
        private static int STAGE_BKIMAGE = 4;
        /// <summary>
        /// Name of the firmware copy that the short constructor writes into the firmware folder; it
        /// is also the remote file name used for the TFTP put.
        /// </summary>
        private static string BKIMAGE_FILE = "bkimage";
        private string comportG;
        private string baudRateG;
        private string firmwareG;
        private string macG;
        /// <summary>
        /// sfg1 comes from the caller. sfg2 is 1 only for hardware revision "REV D" and 0
        /// otherwise. addMACAddressAndSFG writes both as single bytes into the bootloader hex.
        /// </summary>
        private int sfg1;
        private int sfg2;
        private string bootloadG;
        private string ipAddressG;
        private string bkimageFNG;
        /// <summary>
        /// errorG stays empty until a failure. Any non-empty value stops the timer's marks and
        /// makes Download send FAILED or a failed COMPLETE. It is written by the worker thread, by
        /// executeCommandFile's catch and by the stdout reader thread.
        /// </summary>
        private string errorG;
        private bool warningG;
        /// <summary>
        /// ticks counts two-second timer intervals, so 25 ticks is about 50 seconds.
        /// </summary>
        private int ticks;
        private int firmwareStage;
        /// <summary>
        /// fmProcess is the running FMPS process and is read by both reader threads.
        /// executeCommandFile sets it to null once the tool is done.
        /// </summary>
        private Process fmProcess;
        private System.Timers.Timer feedbackTimer;

        // Two sets of arguments are required: type 1 is for loading the firmware; type 2 loads the backup firmware image
        public FlashMagicFirmwareLoader(ISynchronizeInvoke isi, string comport, string baudRate, string hwrev,
                                        string firmware, string mac, string bootload, string ip, int s1)
            : base(isi)
        {
            // Paths are built from the application base folder. firmware and bootload are names
            // without an extension, so "X" becomes the file X.hex in the firmware subfolder. A
            // null bootload skips the bootloader step, and bkimageFNG left null selects the
            // COM-port path in Download.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            dir = dir + "firmware\\";

            bkimageFNG = null;
            comportG = comport;
            baudRateG = baudRate;
            firmwareG = dir + firmware + ".hex";
            macG = mac;
            sfg1 = s1;
            sfg2 = 0;
            ipAddressG = ip;

            errorG = "";
            warningG = false;
            if (hwrev.Equals("REV D")) sfg2 = 1;
            
     
            bootloadG = null;
            if (bootload != null) bootloadG = dir + bootload + ".hex";

            fmutils = new FlashMagicUtils();

            firmwareStage = STAGE_BOOTLOAD;

            ticks = 0;
            // The timer is created stopped. Download starts it only around the long FMPS firmware
            // run or the TFTP put.
            feedbackTimer = new System.Timers.Timer(2000);
            feedbackTimer.Elapsed += new ElapsedEventHandler(feedbackTimer_Elapsed);
        }

        /// <summary>
        /// Sets up only the backup-image path. Port, baud rate, MAC and SFG stay unset, because
        /// Download never reads them when bkimageFNG is set.
        /// </summary>
        public FlashMagicFirmwareLoader(ISynchronizeInvoke isi, string firmware, string ip)
            : base(isi)
        {
            // the firmware folder that ships with the program (FlashLoader's), as a path Mono takes too
            string dir = FlashLoader.FirmwarePath + Path.DirectorySeparatorChar;

            bkimageFNG = dir + BKIMAGE_FILE;
            firmwareG = dir + firmware + ".hex";
            ipAddressG = ip;

            errorG = "";
            warningG = false;
            bootloadG = null;

            // The chosen hex file is copied to the fixed name bkimage, overwriting any earlier
            // copy, so the unit receives it under that name. A missing source file throws here, in
            // the constructor.
            File.Copy(firmwareG, bkimageFNG, true);

            fmutils = new FlashMagicUtils();

            firmwareStage = STAGE_BKIMAGE;

            ticks = 0;
            feedbackTimer = new System.Timers.Timer(2000);
            feedbackTimer.Elapsed += new ElapsedEventHandler(feedbackTimer_Elapsed);
        }

        /// <summary>
        /// Runs on a timer thread every two seconds. Each tick adds a "#  " mark. On the 25th tick
        /// of the erase or download stage it closes that stage, opens the next and resets ticks, so
        /// a firmware run shows erase for about 50 seconds and then download for about 50 seconds,
        /// whatever the tool is really doing. In the verify and backup stages the 25th tick only
        /// starts a new line and ticks is not reset, so later ticks keep adding marks to that line.
        /// </summary>
        public void feedbackTimer_Elapsed(Object source, ElapsedEventArgs e)
        {
            // After any failure, no more marks are sent.
            if (errorG.Length > 0) return;

            ticks++;

            if (ticks == 25)
            {
                if (firmwareStage == STAGE_ERASE)
                {
                    this.sendEvent(new FirmwareEvent(FirmwareEventType.PROGRESS, STAGE_ERASE_END + STAGE_DOWNLOAD_START));
                    ticks = 0;
                    firmwareStage = STAGE_DOWNLOAD;
                }
                else if (firmwareStage == STAGE_DOWNLOAD)
                {
                    this.sendEvent(new FirmwareEvent(FirmwareEventType.PROGRESS, STAGE_DOWNLOAD_END + STAGE_VERIFY_START));
                    ticks = 0;
                    firmwareStage = STAGE_VERIFY;
                }
                else if (firmwareStage == STAGE_BKIMAGE)
                {
                    this.sendEvent(new FirmwareEvent(FirmwareEventType.PROGRESS, "\n    #  "));
                }
                else
                {
                    this.sendEvent(new FirmwareEvent(FirmwareEventType.PROGRESS, "\n    #  "));
                }
            }
            else
            {
                this.sendEvent(new FirmwareEvent(FirmwareEventType.PROGRESS, "#  "));
            }
        }

        /// <summary>
        /// When set, Download asks the user to confirm. The bootloader command file then erases the
        /// whole device instead of only the used sectors.
        /// </summary>
        public bool FullErase { get; set; }

        
        /// <summary>
        /// An exception from Download is reported as an ERROR event followed by the COMPLETE event
        /// of a failed download.
        /// </summary>
        protected override void DoWork()
        {
            try
            {
                Download(FullErase);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Execute problem");
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
                this.sendEvent(new FirmwareEvent(FirmwareEventType.ERROR, "Couldn't perform download: " + ex.Message + "\n\n"));
                this.sendEvent(new FirmwareEvent(FirmwareEventType.COMPLETE, "Software download failed."));
            }

            if (CancelRequested)
            {
                // this is the last thing we're going to do
                AcknowledgeCancel();
            }
        }

        /// <summary>
        /// Picks the path by bkimageFNG: null means the COM-port flash, otherwise the TFTP backup.
        /// Cancel is checked after each long step and leads to CANCELLED plus AcknowledgeCancel. A
        /// tool error leads to FAILED and an early return. The TFTP path and a successful flash end
        /// in one COMPLETE event, whose text depends on errorG and warningG.
        /// </summary>
        private void Download(bool fullErase)
        {
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            string commandFile = "@\"" + baseDir + "firmware\\fmcommands.txt\"";
            string outFolder = baseDir + "firmware";
            // bootWithMAC.hex is the patched bootloader that addMACAddressAndSFG writes and that
            // BLcommands.txt names.
            string bootFileWithMac = baseDir + "firmware\\bootWithMAC.hex";

            // Declining the full-erase prompt returns with no event at all, so listeners hear
            // nothing for this run.
            if (fullErase &&
                SysDialog.WarnYesNo(Cal6320WinApp.App,
                                    "This operation will completely erase the unit including calibration data. Click YES to download?") == DialogResult.No)
                return;

            if (CancelRequested)
            {
                this.sendEvent(new FirmwareEvent(FirmwareEventType.CANCELLED, "Operation cancelled by user request.\n\n"));
            }
            else
            {
                if (bkimageFNG == null) 
                {
                    if (bootloadG != null)
                    {
                        this.sendEvent(new FirmwareEvent(FirmwareEventType.PROGRESS, "Generating bootload HEX file with MAC address.\n"));
                        fmutils.addMACAddressAndSFG(bootloadG, bootFileWithMac, macG, sfg1, sfg2);
                        this.sendEvent(new FirmwareEvent(FirmwareEventType.PROGRESS, "Bootload HEX file ready.\n\n"));

                        if (CancelRequested) // did we get a cancel while generating the HEX file with Mac?
                        {
                            this.sendEvent(new FirmwareEvent(FirmwareEventType.CANCELLED, "Operation cancelled by user request.\n"));
                            AcknowledgeCancel();
                            return;
                        }
                    }

                    this.sendEvent(new FirmwareEvent(FirmwareEventType.PROGRESS, "Generating FlashMagic command files.\n"));
                    // bootFileWithMac is passed even when no bootloader was chosen, so
                    // BLcommands.txt is always rewritten. It is only run below when bootloadG is
                    // set.
                    fmutils.createFlashMagicFiles(outFolder, comportG, baudRateG, firmwareG, bootFileWithMac, fullErase);
                    if (CancelRequested) // did we get a cancel while generating the FlashMagic command files
                    {
                        this.sendEvent(new FirmwareEvent(FirmwareEventType.CANCELLED, "Operation cancelled by user request.\n"));
                        AcknowledgeCancel();
                        return;
                    }
                    this.sendEvent(new FirmwareEvent(FirmwareEventType.PROGRESS, "FlashMagic command file ready.\n\n"));

                    if (bootloadG != null)
                    {
                        this.sendEvent(new FirmwareEvent(FirmwareEventType.PROGRESS, "BOOTLOAD:\n\n"));
                        // This runs while firmwareStage is still STAGE_BOOTLOAD, so ReadStdOut
                        // reports the tool's own erase, download and verify lines. The reader
                        // thread may set errorG meanwhile, which is why errorG is checked after
                        // the run.
                        executeCommandFile(baseDir + "firmware\\BLcommands.txt");
                        if (CancelRequested) // did we get a cancel while the boot loader was being written?
                        {
                            this.sendEvent(new FirmwareEvent(FirmwareEventType.CANCELLED, "Operation cancelled by user request.\n"));
                            AcknowledgeCancel();
                            return;
                        }
                        if (errorG.Length > 0)
                        {
                            this.sendEvent(new FirmwareEvent(FirmwareEventType.FAILED, errorG));
                            return;
                        }
                    }
                    this.sendEvent(new FirmwareEvent(FirmwareEventType.PROGRESS, "FIRMWARE\n\n" + STAGE_ERASE_START));
                    // Switching to STAGE_ERASE before the run stops ReadStdOut's bootload messages
                    // and hands progress reporting to the timer, which assumes the tool begins
                    // with an erase.
                    firmwareStage = STAGE_ERASE;
                    feedbackTimer.Start();
                    executeCommandFile(baseDir + "firmware\\FWcommands.txt");
                    if (CancelRequested) // did we get a cancel while the firmware was being written?
                    {
                        feedbackTimer.Stop();
                        this.sendEvent(new FirmwareEvent(FirmwareEventType.CANCELLED, "Operation cancelled by user request.\n"));
                        AcknowledgeCancel();
                        return;
                    }
                    if (errorG.Length > 0)
                    {
                        feedbackTimer.Stop();
                        this.sendEvent(new FirmwareEvent(FirmwareEventType.FAILED, errorG));
                        return;
                    }
                    feedbackTimer.Stop();
                    this.sendEvent(new FirmwareEvent(FirmwareEventType.PROGRESS, "\n    Verification complete\n\n"));
                }
                else
                {
                    // With no unit address the transfer is skipped, and warningG later selects the
                    // "completed with warnings" text.
                    if (ipAddressG == null)
                    {
                        this.sendEvent(new FirmwareEvent(FirmwareEventType.PROGRESS, "WARNING: Backup firmware image not sent - no unit was selected.\n\n"));
                        warningG = true;
                    }
                    else
                    {
                        ticks = 0;
                        feedbackTimer.Start();
                        firmwareStage = STAGE_BKIMAGE;
                        this.sendEvent(new FirmwareEvent(FirmwareEventType.PROGRESS, "BACKUP IMAGE: \n\n     Attempting tftp of the backup image to " + ipAddressG + " ...\n    "));
                        TFtpClient tftp = new TFtpClient();
                        ticks = 0;
                        feedbackTimer.Start();
                        using (FileStream fs = new FileStream(bkimageFNG, FileMode.Open, FileAccess.Read))
                        {
                            try
                            {
                                // Put sends the whole stream under the name bkimage. The three
                                // catches differ only in their message text; each sets errorG,
                                // which the COMPLETE below then reports as a failure.
                                tftp.Put(ipAddressG, fs, Path.GetFileName(bkimageFNG));
                            }
                            catch (TFtpLastTransferUnknown ex)
                            {
                                this.sendEvent(new FirmwareEvent(FirmwareEventType.PROGRESS, "\n    Backup firmware image transfer FAILED on last packet: " + ex.Message + "\n\n"));
                                errorG = ex.Message;
                            }
                            catch (TFtpException ex)
                            {
                                this.sendEvent(new FirmwareEvent(FirmwareEventType.PROGRESS, "\n    Backup firmware image transfer FAILED: " + ex.Message + "\n\n"));
                                errorG = ex.Message;
                            }
                            catch (Exception ex)
                            {
                                this.sendEvent(new FirmwareEvent(FirmwareEventType.PROGRESS, "\n    Backup firmware image transfer FAILED: " + ex.Message + "\n\n"));
                                errorG = ex.Message;
                            }
                        }   // end of doing things with file stream FS
                        feedbackTimer.Stop();
                    }
                }

                // Only the TFTP path and a successful flash reach this point, because the flash
                // path's failures and cancels already returned above.
                if (!CancelRequested)
                {
                    if (errorG.Length > 0) this.sendEvent(new FirmwareEvent(FirmwareEventType.COMPLETE, "Software download failed."));
                    else if (warningG) this.sendEvent(new FirmwareEvent(FirmwareEventType.COMPLETE, "Software download completed with warnings."));
                    else this.sendEvent(new FirmwareEvent(FirmwareEventType.COMPLETE, "Software download completed."));
                }
            }
        } // end of download


        /// <summary>
        /// Runs FMPS on one command file, passing the path quoted behind an @, and blocks this
        /// thread until the tool exits, polling once a second. On cancel the process is killed, and
        /// the loop ends once the process has exited. A failure to start, or any other exception,
        /// sends ERROR and sets errorG, so the caller's errorG check turns it into FAILED.
        /// </summary>
        private void executeCommandFile(string fn)
        {
            try
            {
                ProcessStartInfo si = new ProcessStartInfo("FMPS", "@\"" + fn + "\"");
                Console.WriteLine("Executing: @\"" + fn + "\"");
                si.UseShellExecute = false;
                si.RedirectStandardOutput = true;
                si.RedirectStandardError = true;
                this.fmProcess = new Process();
                this.fmProcess.StartInfo = si;
                this.fmProcess.StartInfo.CreateNoWindow = true;
                this.fmProcess.StartInfo.RedirectStandardError = true;
                this.fmProcess.StartInfo.RedirectStandardOutput = true;
                this.fmProcess.Start();

                // Standard output and standard error are read on pool threads so that a full pipe
                // cannot stall the tool while this loop waits.
                MethodInvoker asyncReadStdOut = ReadStdOut;
                asyncReadStdOut.BeginInvoke(null, null);
                MethodInvoker asyncReadStdErr = ReadStdErr;
                asyncReadStdErr.BeginInvoke(null, null);

                while (!this.fmProcess.HasExited)
                {
                    System.Threading.Thread.Sleep(1000);

                    if (CancelRequested)
                    {
                        this.fmProcess.Kill();
                        AcknowledgeCancel();
                    }
                }
                // The extra second gives the reader threads time to deliver the last output lines
                // and set errorG before the caller checks it; nothing waits for those threads
                // directly.
                System.Threading.Thread.Sleep(1000);
            }
            catch (Exception ex)
            {
                this.sendEvent(new FirmwareEvent(FirmwareEventType.ERROR, "Couldn't perform download: \n\n     " + ex.Message + "\n\n" + ex.StackTrace + "\n\n"));
                errorG = ex.Message;
                Console.WriteLine("Couldn't perform download");
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
            finally
            {
                this.fmProcess = null;
            }

        }

        /// <summary>
        /// Reads the tool's output line by line on a pool thread and forwards any line starting
        /// with ERROR. In the bootload stage, known tool lines become the bootload erase, download
        /// and verify headings, and "Connection failed" sets errorG and stops reading. "Verify
        /// passed" stops reading in any stage. "Hex file programming failed" and "Connection
        /// failed" also set errorG in the later stages. An exception is reported as an ERROR event.
        /// </summary>
        void ReadStdOut()
        {
            try
            {
                string msg;
                while ((msg = this.fmProcess.StandardOutput.ReadLine()) != null)
                {
                    if (msg.StartsWith("ERROR"))
                    {
                        this.sendEvent(new FirmwareEvent(FirmwareEventType.ERROR, msg + "\n\n"));
                    }

                    if (firmwareStage == STAGE_BOOTLOAD)
                    {
                        string toSend = null;
                        if (msg.StartsWith("Device selected"))
                        {
                            toSend = "    Erasing existing bootload...\n";
                        }
                        else if (msg.StartsWith("Erase complete"))
                        {
                            toSend = "    #\n    Erase complete.\n\n    Downloading bootload...\n";
                        }
                        else if (msg.StartsWith("Hex file programming complete"))
                        {
                            toSend = "    #\n    Download complete.\n\n    Verifying bootload...\n";
                        }
                        else if (msg.StartsWith("Connection failed"))
                        {
                            errorG = "\n\nERROR: Couldn't connect to unit via COM port.\n\n";
                            break;
                        }
                        if (toSend != null) this.sendEvent(new FirmwareEvent(FirmwareEventType.PROGRESS, toSend));
                    }
                    if (msg.StartsWith("Verify passed"))
                    {
                        if (firmwareStage == STAGE_BOOTLOAD)
                        {
                            this.sendEvent(new FirmwareEvent(FirmwareEventType.PROGRESS, "    #\n    Verification complete.\n\n"));
                        }
                        break;
                    }
                    if (msg.StartsWith("Hex file programming failed"))
                    {
                        errorG = "\n\nERROR: operation failed. Check device connectivity.";
                    }
                    if (msg.StartsWith("Connection failed"))
                    {
                        errorG = "\n\nERROR: Couldn't connect to unit via COM port.\n\n";
                    }
                }
                Console.WriteLine("Halted reading standard out");
            }
            catch (Exception ex)
            {
                this.sendEvent(new FirmwareEvent(FirmwareEventType.ERROR, "Exception: " + ex.Message + "\n\n"));
                Console.WriteLine("DEBUG exception: " + ex.Message);
            }
        }

        /// <summary>
        /// Forwards each line of the tool's error stream as an ERROR event until the stream closes.
        /// Unlike ReadStdOut it never sets errorG, so text on the error stream alone does not fail
        /// the run.
        /// </summary>
        void ReadStdErr()
        {
            string msg;
            while ((msg = this.fmProcess.StandardError.ReadLine()) != null)
            {
                this.sendEvent(new FirmwareEvent(FirmwareEventType.ERROR, msg));
            }
        }

        /// <summary>
        /// Called from the worker thread, the timer thread and both reader threads. The lock lets
        /// only one of them at a time call the inherited FireAsync, which is passed the event as
        /// the only handler argument.
        /// </summary>
        private void sendEvent(FirmwareEvent e)
        {
            lock (this)
            {
                FireAsync(FWEventHandler, new Object[] { e });
            }
        }
    }
}
