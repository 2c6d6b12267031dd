/*
 * Drives the 6X12 Production tab of the main window by control and handler names. Each test builds
 * a fresh main form, fills its controls, invokes a click handler and reads the outcome from the
 * FWTextBoxResults rich text box and from files the download writes under
 * FlashLoader.WorkingFolder. The UnitStandIn class fixture keeps a unit answering for the tests
 * that connect, and firmware downloads go to the serial port named in Port. Message boxes raised
 * during a handler are answered automatically and their texts returned, so an empty string means
 * none appeared. Some tests change process-wide state, such as PATH or a file in the firmware
 * folder, and restore it in finally blocks.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Cal6320WinApp.Utility;
using Dorsaro.Net.TFtp;
using Xunit;

namespace Cal6320WinApp.Tests
{
    /// <summary>
    /// The "6X12 Production" tab against the Flash Magic stand-in, the serial port that test.sh
    /// makes (/dev/ttyUSB-test) and the unit stand-in.
    /// </summary>
    public class ProductionTests : IClassFixture<UnitStandIn>
    {
        /// <summary>
        /// Serial port name the download tests select; it must appear in the list the port
        /// drop-down handler fills, as the first download test checks.
        /// </summary>
        const string Port = "/dev/ttyUSB-test";

        /// <summary>
        /// Looks up a control of the form by its member name given as a string, so renaming a
        /// control breaks these tests only at run time.
        /// </summary>
        static T Get<T>(Cal6320WinApp form, string name)
        {
            return FormAccess.Get<T>(form, name);
        }

        /// <summary>
        /// Runs an event handler by its method name with any message boxes answered, returning
        /// their texts; an empty result means the handler raised no box.
        /// </summary>
        static string Click(Cal6320WinApp form, string handler)
        {
            return FormAccess.AnsweringMessageBoxes(() => FormAccess.Invoke(form, handler));
        }

        /// <summary>
        /// The download, skin and update handlers report progress here, so most assertions compare
        /// or search this text.
        /// </summary>
        static string Results(Cal6320WinApp form)
        {
            return Get<RichTextBox>(form, "FWTextBoxResults").Text;
        }

        /// <summary>The form set up for a download of the shipped images to the stand-in port.</summary>
        static Cal6320WinApp DownloadForm()
        {
            // Starts from the shared main-form setup, then turns full flash erase off and types
            // the MAC boxes 12, 34 and 56 and the port; the tests below change one field at a time
            // from this baseline.
            var form = UnitConnectionTests.NewMainForm();
            Get<CheckBox>(form, "FullFlashEraseChk").Checked = false;
            Get<TextBox>(form, "FWTextBoxMAC04").Text = "12";
            Get<TextBox>(form, "FWTextBoxMAC05").Text = "34";
            Get<TextBox>(form, "FWTextBoxMAC06").Text = "56";
            Get<ComboBox>(form, "FWComboBoxCOMPort").Text = Port;
            return form;
        }

        [Fact]
        public void DownloadFlashesTheBootImageWithTheTypedMacAndSfgThenTheFirmware()
        {
            using (var form = DownloadForm())
            {
                ComboBox ports = Get<ComboBox>(form, "FWComboBoxCOMPort");
                // The drop-down handler refreshes the port list, and the configured port must be
                // among the ports it finds.
                FormAccess.Invoke(form, "FWComboBoxCOMPort_DropDown");
                Assert.Contains(Port, ports.Items.Cast<string>());
                // These two selections end up in the boot image rows checked after the download.
                Get<ComboBox>(form, "FWComboBoxSFG").SelectedItem = "PH6412_V230";
                Get<ComboBox>(form, "FWComboBoxHardware").Text = "REV D";

                // An empty answer means the download raised no message box.
                Assert.Equal("", Click(form, "buttonDownloadFirmware_Click"));

                Assert.Contains("Successfully wrote the boot image to device.", Results(form));
                Assert.EndsWith("Download complete.", Results(form));
                // The download writes the patched boot image into the working folder; rows 4 and 5
                // (zero-based) carry the typed MAC and the SFG values.
                string[] boot = File.ReadAllLines(Path.Combine(FlashLoader.WorkingFolder, "bootwithMAC.hex"));
                // the MAC and SFG1 9 (PH6412_V230), SFG2 1 (REV D), checksums recomputed
                Assert.Equal(":100040000021B61234560001020304050607080910", boot[4]);
                Assert.Equal(":10005000090000000100000000010203040506077A", boot[5]);
                // The firmware image must reach the working folder byte for byte as it is in the
                // firmware folder.
                Assert.Equal(File.ReadAllText(Path.Combine(FlashLoader.FirmwarePath, "PH6X12-FW-V1.47.hex")),
                    File.ReadAllText(Path.Combine(FlashLoader.WorkingFolder, "PH6X12-FW-V1.47.hex")));
            }
        }

        [Fact]
        public void IncrementCarriesAcrossTheMacBoxesAndABadBoxStopsDownload()
        {
            using (var form = DownloadForm())
            {
                // With the last box at FF, one increment wraps it to 00 and carries into the
                // middle box (34 to 35), while the first box stays 12.
                Get<TextBox>(form, "FWTextBoxMAC06").Text = "FF";
                Click(form, "FWButtonIncrementMAC_Click");
                Assert.Equal(new[] { "12", "35", "00" }, new[] { "FWTextBoxMAC04", "FWTextBoxMAC05", "FWTextBoxMAC06" }.Select(n => Get<TextBox>(form, n).Text));

                // G is not a hex digit, so validation rejects the box before anything is written
                // to the results, which stay empty.
                Get<TextBox>(form, "FWTextBoxMAC05").Text = "G1";
                Assert.Contains("Each MAC address box must hold two hex digits.", Click(form, "buttonDownloadFirmware_Click"));
                Assert.Equal("", Results(form));
            }
        }

        [Fact]
        public void DownloadReportsMissingImagesAClosedPortAndAFailedProgramming()
        {
            // A firmware file created only for this test and removed in the finally block below.
            string bad = Path.Combine(FlashLoader.FirmwarePath, "PH6X12-FW-V0.01.hex");
            using (var form = DownloadForm())
            {
                ComboBox firmware = Get<ComboBox>(form, "FWComboBoxFirmware");
                // Each step below corrects the previous fault and sets up the next, so the order
                // matters: missing firmware, missing boot image, a port that cannot open, a bad
                // image and a missing programmer.
                firmware.Text = "PH6X12-FW-V9.99";
                Click(form, "buttonDownloadFirmware_Click");
                // A missing file is reported without the "Download did not complete." line that
                // the later failures end with.
                Assert.Equal("Firmware file does not exist.\n", Results(form));

                firmware.Text = "PH6X12-FW-V1.47";
                Get<ComboBox>(form, "FWComboBoxBootload").Text = "PH6X12-BL-V9.99";
                Click(form, "buttonDownloadFirmware_Click");
                Assert.Equal("Bootload file does not exist.\n", Results(form));

                Get<ComboBox>(form, "FWComboBoxBootload").Text = "PH6X12-BL-V1.02";
                // A port name that is not present makes opening the serial port fail.
                Get<ComboBox>(form, "FWComboBoxCOMPort").Text = "COM 42";
                Click(form, "buttonDownloadFirmware_Click");
                Assert.Equal("Cannot open serial port.\nDownload did not complete.", Results(form));

                // a firmware image that isn't Intel HEX: Flash Magic fails to program it
                Get<ComboBox>(form, "FWComboBoxCOMPort").Text = Port;
                // The record has the Intel HEX start code, but its data are not hex digits, so the
                // boot image still programs and only the firmware step fails.
                File.WriteAllText(bad, ":10000000not a hex record\n");
                try
                {
                    firmware.Text = "PH6X12-FW-V0.01";
                    Click(form, "buttonDownloadFirmware_Click");
                }
                finally
                {
                    // Deleted even if the click throws, so later tests do not see an extra
                    // firmware file.
                    File.Delete(bad);
                }
                Assert.Contains("Successfully wrote the boot image to device.", Results(form));
                Assert.Contains("Failed to write foreground image to device:", Results(form));
                Assert.Contains("Hex file programming failed", Results(form));
                Assert.EndsWith("Download did not complete.", Results(form));

                // Flash Magic isn't installed: the reason it couldn't be run is shown
                firmware.Text = "PH6X12-FW-V1.47";
                string path = Environment.GetEnvironmentVariable("PATH");
                // Rebuilds the colon-separated PATH without any directory holding an FMPS file, so
                // the programmer cannot be started and its name appears in the error.
                Environment.SetEnvironmentVariable("PATH", string.Join(":", path.Split(':').Where(d => !File.Exists(Path.Combine(d, "FMPS")))));
                try
                {
                    Click(form, "buttonDownloadFirmware_Click");
                }
                finally
                {
                    // PATH is process-wide, so it is restored even when the click fails.
                    Environment.SetEnvironmentVariable("PATH", path);
                }
                // This time the boot image step fails, since it is the first to run the
                // programmer.
                Assert.Contains("Failed to write boot image to device:", Results(form));
                Assert.Contains("FMPS", Results(form));
                Assert.EndsWith("Download did not complete.", Results(form));
            }
        }

        /// <summary>
        /// Starts the backup-image transfer, which finishes after the click returns, then waits
        /// until the results show a "Software download " line or 30 seconds pass.
        /// </summary>
        static void SendBackupLoad(Cal6320WinApp form)
        {
            Click(form, "FWButtonSendBackupLoad_Click");
            for (DateTime until = DateTime.Now.AddSeconds(30); !Results(form).Contains("Software download ") && DateTime.Now < until; )
            {
                // DoEvents runs pending UI messages so the results text can change while this
                // thread waits.
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void SendItPutsTheChosenFirmwareToTheConnectedUnitAsBkimage()
        {
            using (var form = UnitConnectionTests.NewMainForm())
            {
                // Connecting fills the backup-firmware box, which is expected to hold the V1.47
                // image.
                UnitConnectionTests.Connect(form, "127.0.0.2");
                Assert.Equal("PH6X12-FW-V1.47", Get<ComboBox>(form, "FWComboBoxBackupFirmware").Text);

                SendBackupLoad(form);

                Assert.Contains("Attempting tftp of the backup image to 127.0.0.2", Results(form));
                Assert.DoesNotContain("FAILED", Results(form));
                // Reads the file back from the unit under the name bkimage to prove the transfer
                // stored the exact bytes of the chosen image.
                var kept = new MemoryStream();
                new TFtpClient().Get(IPAddress.Parse("127.0.0.2"), "bkimage", kept, false);
                Assert.Equal(File.ReadAllBytes(Path.Combine(FlashLoader.FirmwarePath, "PH6X12-FW-V1.47.hex")), kept.ToArray());
            }
        }

        [Fact]
        public void TFtpPutCountsEveryBlockSentAndGetClosesTheLocalFileItWrites()
        {
            // 1000 bytes with values cycling through 0..255 span two TFTP blocks of at most 512
            // bytes, 512 then 488, so the count must cover more than one block.
            byte[] file = Enumerable.Range(0, 1000).Select(i => (byte)i).ToArray();
            var tftp = new TFtpClient();
            int sent = 0;
            // The handler keeps the latest reported byte count; it must reach the full 1000 after
            // Put, so the count is cumulative across blocks.
            tftp.SentData += (sender, bytes, total) => sent = bytes;
            tftp.Put(IPAddress.Parse("127.0.0.2"), new MemoryStream(file), "counted");
            Assert.Equal(file.Length, sent);

            string local = Path.GetTempFileName();
            try
            {
                // Fetches the same remote file into a temp path and compares its bytes with what
                // Put sent.
                new TFtpClient().Get(IPAddress.Parse("127.0.0.2"), "counted", local, false);
                Assert.Equal(file, File.ReadAllBytes(local));
            }
            finally
            {
                File.Delete(local);
            }
        }

        [Fact]
        public void SendItToAnAddressWithNoUnitReportsTheFailedTransfer()
        {
            using (var form = UnitConnectionTests.NewMainForm())
            {
                // The address is set directly rather than by connecting, so the transfer is
                // attempted to an address where no unit answers.
                form.UnitInfo.ConfigurationInfo.IPAddress = "127.0.0.9";

                SendBackupLoad(form);

                Assert.Contains("Backup firmware image transfer FAILED", Results(form));
                Assert.EndsWith("Software download failed.", Results(form));
            }
        }

        [Fact]
        public void SkinItGivesTheConnectedUnitTheVendorsModelNameAndBannerPrefix()
        {
            using (var form = UnitConnectionTests.NewMainForm())
            {
                UnitConnectionTests.Connect(form, "127.0.0.2");
                // Choosing the vendor at index 1 fills the banner prefix and the skin model box,
                // as the next asserts show.
                Get<ComboBox>(form, "SkinCombo").SelectedIndex = 1;
                Assert.Equal("Zallanex", Get<ComboBox>(form, "SkinCombo").Text);
                Assert.Equal("POWERLOGIC", Get<TextBox>(form, "FWTextBoxWebBannerPrefix").Text);
                Assert.Equal("EM480516", Get<ComboBox>(form, "FWComboBoxSkin").Text);

                Assert.Equal("", Click(form, "FWButtonSkinIt_Click"));

                // Each skinned setting is logged as its XML element followed by the
                // comma-separated form it becomes.
                Assert.Contains("<ModelPrefix>POWERLOGIC</ModelPrefix> -> ModelPrefix,0,1,POWERLOGIC", Results(form));
                Assert.Contains("<Element_Current>7,2,5</Element_Current> -> Element_Current,0,1,7,2,5", Results(form));
                Assert.EndsWith("Skin It complete.\n", Results(form));
                // Reconnecting rereads the configuration, confirming the unit now reports the
                // skinned model number.
                UnitConnectionTests.Connect(form, "127.0.0.2");
                Assert.Equal("EM480516-3P-08", form.UnitInfo.ConfigurationInfo.ModelNumber);
            }
        }

        [Fact]
        public void SkinModelsFollowTheSfgAndAVendorWithoutOneCannotSkin()
        {
            using (var form = UnitConnectionTests.NewMainForm())
            {
                ComboBox models = Get<ComboBox>(form, "FWComboBoxSkin");
                // the V240 models, not listed as an SFG, are offered for skinning
                Get<ComboBox>(form, "FWComboBoxSFG").SelectedItem = "PH6412_V230";
                // The skin model list follows the selected SFG.
                Assert.Equal(new[] { "6412-230V", "6412-240V" }, models.Items.Cast<string>());

                // For an SFG the chosen vendor has no model for, the list is empty and Skin It
                // refuses with a message box, writing nothing to the results.
                Get<ComboBox>(form, "FWComboBoxSFG").SelectedItem = "PH6203_V120";
                Get<ComboBox>(form, "SkinCombo").SelectedIndex = 1;
                Assert.Empty(models.Items);
                Assert.Contains("Zallanex has no skin model for PH6203_V120.", Click(form, "FWButtonSkinIt_Click"));
                Assert.Equal("", Results(form));
            }
        }

        [Fact]
        public void UpdateDefaultsAfterSkinItSetsTheSkinnedModelsDefaultConfiguration()
        {
            using (var form = UnitConnectionTests.NewMainForm())
            {
                // This unit starts with a 6312 model number, distinct from the model it is skinned
                // to.
                UnitConnectionTests.Connect(form, "127.0.0.5");
                Assert.Equal("6312-230V-1P-12", form.UnitInfo.ConfigurationInfo.ModelNumber);
                Get<ComboBox>(form, "FWComboBoxSFG").SelectedItem = "PH6412_V120";
                Get<ComboBox>(form, "SkinCombo").SelectedIndex = 0;
                Get<ComboBox>(form, "FWComboBoxSkin").SelectedItem = "6412-120V";
                Assert.Equal("", Click(form, "FWButtonSkinIt_Click"));
                Assert.Contains("<ModelNum>6412-120V-1P-12</ModelNum>", Results(form));

                Click(form, "UpdateMeterDefaultsBtn_Click");

                // Update Defaults replaces the skinned model's suffix: 1P-12 from Skin It becomes
                // 3P-08, and only that one setting is sent.
                Assert.Equal("<ModelNum>6412-120V-3P-08</ModelNum> -> ModelNum,0,1,6412-120V-3P-08\nUpdate Defaults complete.\n", Results(form));
                UnitConnectionTests.Connect(form, "127.0.0.5");
                Assert.Equal("6412-120V-3P-08", form.UnitInfo.ConfigurationInfo.ModelNumber);
            }
        }
    }
}
