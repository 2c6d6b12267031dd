using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Cal6320WinApp.Utility;
using UnitDiscovery;

namespace Cal6320WinApp
{
	/// <summary>Summary description for UnitConnectForm.</summary>
	public class UnitConnectForm : Form
	{
		#region Fields

		/// <summary>Static 'Downloader' identifier matcher.</summary>
		protected static Regex MatchDownloaderRx = new Regex(@"\s+[dD]ownloader$", RegexOptions.Compiled);

		/// <summary>Static 'Powerhawk' identifier matcher.</summary>
		protected static Regex MatchPowerhawkRx = new Regex(@"^[Pp]owerhawk\s+", RegexOptions.Compiled);

		private Label label1;
		private TextBox TextBoxIPAddress;
		private Button ButtonOK;
		private Button ButtonCancel;
		private TextBox ProgressTextBox;

		/// <summary>Required designer variable.</summary>
		private Container components = null;

		#endregion Fields

		#region Constructors

		/// <summary>Initializes a new instance of the UnitConnectForm class.</summary>
		public UnitConnectForm()
		{
			InitializeComponent();
		}

		#endregion Constructors

		#region Properties

		/// <summary>Gets or sets the unit info.</summary>
		public UnitInfoQuery UnitInfo { get; protected set; }

		#endregion Properties

		#region Methods

		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>Create and lay out the form controls.</summary>
		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.TextBoxIPAddress = new TextBox();
			this.ButtonOK = new Button();
			this.ButtonCancel = new Button();
			this.ProgressTextBox = new TextBox();
			this.SuspendLayout();

			// label1
			this.label1.ImageAlign = ContentAlignment.MiddleRight;
			this.label1.Location = new Point(42, 23);
			this.label1.Margin = new Padding(2, 0, 2, 0);
			this.label1.Name = "label1";
			this.label1.Size = new Size(86, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "Hostname or IP:";
			this.label1.TextAlign = ContentAlignment.MiddleRight;

			// TextBoxIPAddress
			this.TextBoxIPAddress.Location = new Point(132, 24);
			this.TextBoxIPAddress.Margin = new Padding(2, 2, 2, 2);
			this.TextBoxIPAddress.Name = "TextBoxIPAddress";
			this.TextBoxIPAddress.Size = new Size(97, 20);
			this.TextBoxIPAddress.TabIndex = 1;

			// ButtonOK
			this.ButtonOK.Location = new Point(53, 79);
			this.ButtonOK.Margin = new Padding(2, 2, 2, 2);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.Size = new Size(72, 21);
			this.ButtonOK.TabIndex = 2;
			this.ButtonOK.Text = "Connect";
			this.ButtonOK.Click += this.ButtonOK_Click;

			// ButtonCancel
			this.ButtonCancel.Location = new Point(145, 79);
			this.ButtonCancel.Margin = new Padding(2, 2, 2, 2);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Size = new Size(72, 21);
			this.ButtonCancel.TabIndex = 3;
			this.ButtonCancel.Text = "Cancel";
			this.ButtonCancel.Click += this.ButtonCancel_Click;

			// ProgressTextBox
			this.ProgressTextBox.BackColor = SystemColors.Control;
			this.ProgressTextBox.BorderStyle = BorderStyle.None;
			this.ProgressTextBox.Location = new Point(4, 59);
			this.ProgressTextBox.Margin = new Padding(2, 2, 2, 2);
			this.ProgressTextBox.Name = "ProgressTextBox";
			this.ProgressTextBox.Size = new Size(263, 13);
			this.ProgressTextBox.TabIndex = 4;

			// UnitConnectForm
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.ClientSize = new Size(271, 116);
			this.Controls.Add(this.ProgressTextBox);
			this.Controls.Add(this.ButtonCancel);
			this.Controls.Add(this.ButtonOK);
			this.Controls.Add(this.TextBoxIPAddress);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Margin = new Padding(2, 2, 2, 2);
			this.Name = "UnitConnectForm";
			this.Text = "Connect to Unit";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>Get meter String At IP.</summary>
		/// <param name="ip">Unit ip address</param>
		/// <returns>Meter String At IP</returns>
		private string GetMeterStringAtIP(IPAddress ip)
		{
			byte[] bytedata = new byte[8];
			bytedata[0] = (byte)'\x01';

			UdpClient client = this.GetUdpClient();

			string retval = null;

			// No socket to ask the unit with: no discovery text, as with a time out.
			if (client == null)
			{
				return retval;
			}

			// A 100 ms receive timeout raises SocketException, which leaves the result null.
			client.Client.SendTimeout = 100;
			client.Client.ReceiveTimeout = 100;
			try
			{
				// Port 0 is only a placeholder; Receive replaces it with the sender's endpoint.
				IPEndPoint remote = new IPEndPoint(ip, 0);
				IPEndPoint meter = new IPEndPoint(ip, UDPDiscoveryBroadcaster.DISCOVERYPORT);
				client.Send(bytedata, bytedata.Length, meter);

				byte[] rbytedata = client.Receive(ref remote);
				// Skips the first 8 bytes of the reply and trims spaces, tabs and NULs; a reply
				// shorter than 8 bytes throws here, outside the SocketException catch.
				retval = Encoding.ASCII.GetString(rbytedata).Substring(8).Trim(" \t\0".ToCharArray());

				// remove the "space + Downloader" suffix from the POWER-GAUGE meter id
				retval = MatchDownloaderRx.Replace(retval, string.Empty);

				// remove the "Powerhawk + space" prefix from the POWER-HAWK meter id
				retval = MatchPowerhawkRx.Replace(retval, string.Empty);
			}
			catch (SocketException)
			{
				// ignore time outs
			}
			finally
			{
				try
				{
					client.Close();
				}
				catch (SocketException)
				{
					// ignore time outs
				}
			}

			return retval;
		}

		/// <summary>Get UDP client.</summary>
		/// <returns>UDP client</returns>
		private UdpClient GetUdpClient()
		{
			PerformanceCounter cpu = new PerformanceCounter
			{
				CategoryName = "Processor",
				CounterName = "% Processor Time",
				InstanceName = "_Total"
			};

			int attempts = 0;

			UdpClient udpClient;

			do
			{
				udpClient = new UdpClient();

				// Read CPU load to decide if we should wait
				float load = cpu.NextValue();
				Thread.Sleep(100);
				// The first NextValue only sets a baseline and reads 0, so a second sample 100 ms
				// later gives the real load.
				load = cpu.NextValue();

				// If load is above 95%, then sleep extra
				if (load > 95)
				{
					Thread.Sleep(200);
				}

				try
				{
					// Must be set before Bind so port 2000 can be bound while another socket holds
					// it.
					udpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
					NetworkInterface nic = Nic.GetFirstLivePhysicalInterface();
					UnicastIPAddressInformation ip = nic.GetIPProperties().UnicastAddresses.FirstOrDefault(
						ip2 => ip2.Address.AddressFamily == IPAddress.Broadcast.AddressFamily);

					if (ip != null)
					{
						udpClient.Client.Bind(new IPEndPoint(ip.Address, UDPDiscoveryBroadcaster.DISCOVERYPORT));
						break;
					}
					else
					{
						udpClient.Close();
						cpu.Dispose();
						MessageBox.Show("Failed to find an interface to bind to", "Network error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return null;
					}
				}
				catch
				{
					udpClient.Close();

					// Allows 5 retries after the first failure, so 6 tries in all, before giving
					// up with null.
					if (attempts++ < 5)
					{
						Thread.Sleep(100);
						continue;
					}

					cpu.Dispose();
					return null;
				}
			}
			while (true);

			cpu.Dispose();
			return udpClient;
		}

		/// <summary>Button OkLabel Click event.</summary>
		/// <param name="sender">The source object</param>
		/// <param name="e">Event arguments</param>
		private void ButtonOK_Click(object sender, EventArgs e)
		{
			Cursor currentCursor = Cursor.Current;

			// The form stays disabled until the query finishes or the catch re-enables it.
			this.Enabled = false;
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				// Only the first resolved address is used; an empty result throws and shows the
				// address error.
				IPAddress address = Dns.GetHostAddresses(this.TextBoxIPAddress.Text)[0];
				this.UnitInfo = new UnitInfoQuery(address);
				this.UnitInfo.Discovery = this.GetMeterStringAtIP(address);
				// Subscribed before GetUnitInformation starts so the finish event cannot be
				// missed; Invoke brings the handler onto the UI thread.
				this.UnitInfo.UnitInfoQueryFinished += (oq) =>
					{
						this.Invoke((MethodInvoker)delegate ()
							{
								// connected
								this.DialogResult = DialogResult.OK;
								Cursor.Current = currentCursor;
								this.Enabled = true;
								this.Hide();
							});
					};

				this.UnitInfo.GetUnitInformation();
			}
			catch
			{
				SysDialog.Error(this, "Please check address entered");
				this.Enabled = true;
				Cursor.Current = currentCursor;
			}
		}

		/// <summary>Called by a UnitInfoGrabber, from its thread, when it has finished with the unit.</summary>
		public void infoGrabComplete()
		{
			this.BeginInvoke((MethodInvoker)delegate ()
				{
					this.DialogResult = DialogResult.OK;
					this.Hide();
				});
		}

		/// <summary>Button Cancel Click event.</summary>
		/// <param name="sender">The source object</param>
		/// <param name="e">Event arguments</param>
		private void ButtonCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;		// returns DialogResult.Cancel from ShowDialog
			this.Hide();									// hide the window
		}

		#endregion Methods
	}
}
