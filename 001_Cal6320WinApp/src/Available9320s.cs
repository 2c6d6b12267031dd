using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net;
using UnitDiscovery;
using System.Linq;
using System.Net.NetworkInformation;
using UnitDiscovery.Utility;

namespace Cal6320WinApp
{
    /// <summary>
    /// Wraps UDP discovery of 9320 reference units and keeps the last discovered set keyed by IP
    /// address.
    /// </summary>
    public class Available9320s
    {
        public SortedList<string, string> Pt9320list { get; protected set; }
        /// <summary>
        /// Returns 0 for a parsable IP address, 1 for null and 2 for a malformed string; the caller
        /// keys its warning messages off these codes.
        /// </summary>
        public int checkformat(string ip)
        {
            try
            {
                var valid = IPAddress.Parse(ip);
                return 0;
            }
            catch (ArgumentNullException e)
            {
                Console.WriteLine("ArgumentNullException caught!!!");
                return 1;
            }
            catch (FormatException e)
            {
                Console.WriteLine("FormatException caught!!!");
                return 2;
            }
        }
        /// <summary>
        /// Fills a ComboBox control with 9320 IP Address, to avoid repeated code. This is specifically not an extension method
        /// so that it doesn't fail to be found and can be called from other non-form back-end classes
        /// </summary>
        /// <param name="control"></param>
        public void FillComboWith9320s(ComboBox control, string preferredIp)
        {
            // Validated before discovery starts so the result can be checked later inside the UI
            // callback without parsing again.
            int formatCode = checkformat(preferredIp);
            UnitUDPDiscovery udp = new UnitUDPDiscovery();
            // Replaced on every call, so the list only ever holds units from the latest discovery.
            Pt9320list = new SortedList<string, string>();
            bool finished = false;

            // First clear out the combo box item
            control.Items.Clear();
            Cursor.Current = Cursors.WaitCursor;

            // Indicate which net interface to look for app
            if (Cal6320WinApp.App != null)
            {
                // Check if a preferred NetIf is set (For Non-Standard Network Configurations)
                if (string.IsNullOrEmpty(Cal6320WinApp.App.UDF.PreferredNetIf))
                {
                    udp.NetIF = UnitDiscoveryForm.GetDefaultInterface();
                }
                else
                {
                    // Yields null when no live interface has the preferred name.
                    udp.NetIF = AdapterInfo.GetLiveInterfaces().FirstOrDefault(nic => nic.Name == Cal6320WinApp.App.UDF.PreferredNetIf);
                }
            }
            else
            {
                udp.NetIF = UnitDiscoveryForm.GetDefaultInterface();
            }

            // Runs when discovery completes, possibly off the UI thread, which is why control
            // updates go through Invoke below.
            udp.FinishedFindingUnits += (unused, units) =>
            {
                try
                {
                    Cursor.Current = Cursors.Default;

                    var u9320s = units
                        .Where(u => u.Value.Contains("9320"))
                        .Select(u => u.Key.Address.ToString()).Distinct().ToList();

                    foreach (var ad in u9320s)
                    {
                        // Each address once (a unit may answer from more than one port), as
                        // SortedList.Add throws on a duplicate key.
                        Pt9320list.Add(ad, "9320");
                    }

                    // Invoke returns whatever the passed function returns, same as using a Lambda
                    control.Invoke(new MethodInvoker(delegate
                    {
                        // populate our combo's items with the little devices we found, IP addressses in list form
                        foreach (string ip in u9320s)
                        {
                            control.Items.Add(ip);
                        }

                        // Attempt to set 9320 combo box to the preferred IP
                        if (!string.IsNullOrEmpty(preferredIp))
                        {
                            // Codes 1 and 2 come from checkformat; an empty preferred IP skips
                            // this block, so neither warning appears for it.
                            if (formatCode == 1)
                            {
                                MessageBox.Show("Prefered 9320 Address Not Set", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if (formatCode == 2)
                            {
                                MessageBox.Show("Prefered 9320 Address Not Valid Address", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                // If our preferred IP wasn't discovered, include it in the list manually
                                if (!u9320s.Contains(preferredIp))
                                {
                                    // Added both to the combo and to the local list so the
                                    // empty-list check below sees it.
                                    control.Items.Add(preferredIp);
                                    u9320s.Add(preferredIp);
                                }
                            
                                // This will throw exceptions even if nothing is available
                                // We can get the index of 9320, even if list is zero, but then
                                // the next line will break
                                var index = control.Items.IndexOf(preferredIp);
                                // IndexOf returns -1 when the item is absent, and -1 clears the
                                // selection.
                                control.SelectedIndex = index;
                            }
                        
                        }
                    }));

                    // Read after Invoke returns, so the count includes the items added inside the
                    // delegate.
                    if (control.Items.Count == 0)
                        MessageBox.Show("No Cal9320 units were found in the network!", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                }
                catch { }
                finally
                {
                    // Set in finally so the wait loop below ends even when the callback throws.
                    finished = true;
                }
            };

            // Completion is reported through FinishedFindingUnits; if that event never fires, the
            // loop below never ends.
            udp.FindUnits();

            // Wait until the call back finishes, while preventing the GUI from freezing            
            while (!finished)
            {
                // Pumps messages so the control.Invoke in the callback can run on this thread;
                // blocking here without pumping would deadlock.
                Application.DoEvents();
            }
        }
    }  
}
