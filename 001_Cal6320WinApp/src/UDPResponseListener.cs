/*
 * Reads discovery replies from the broadcaster's socket on a worker thread and turns each one into
 * a DiscoveredUnitInfo. Each unit goes to UDPDiscoverer.unitFound or, when there is no discoverer,
 * is raised through ResponseEventHandler. The text after the 8-byte header is looked up with
 * FenreriaUnitManager, and text it does not recognise yields an "UNKNOWN" unit that carries an
 * error message. When the loop ends, both broadcaster sockets are closed and discoveryComplete
 * moves the discoverer on.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.ComponentModel;
using System.Text;
using log4net;

namespace Cal6320WinApp
{
	/// <summary>
	/// Receives discovery replies on the broadcaster's socket until the self-sent STOP datagram
	/// arrives from STOPMSGPORT, or a cancel is requested.
	/// </summary>
	public sealed class UDPResponseListener: AsyncOperation
	{
		private UDPDiscoverer discoverer;
		private static readonly ILog log = LogManager.GetLogger(typeof(UDPResponseListener));
		private UDPDiscoveryBroadcaster broadcaster;
		public delegate void UDPResponseEvent(DiscoveredUnitInfo response);
		public event UDPResponseEvent ResponseEventHandler;

		public UDPResponseListener(ISynchronizeInvoke isi,
			UDPDiscoveryBroadcaster udbc): base(isi)
		{
			broadcaster = udbc;			
		}
		public UDPResponseListener(UDPDiscoverer d): base(null)
		{
			discoverer = d;
			// The broadcaster reference is copied now, so the discoverer must create its
			// broadcaster before this listener, as UDPDiscoverer.DoWork does.
			broadcaster = discoverer.broadcaster;
		}
		protected override void DoWork()
		{
			Listen(broadcaster.getClient(), broadcaster.getIPEndpoint());
			if (CancelRequested)
			{
				// if you issue a cancel request (not a required call), you must acknowledge the request to
				// avoid the main program hanging
				AcknowledgeCancel();
			}
		}
		private void Listen(UdpClient client, IPEndPoint ep)
		{
			// Receive blocks, so a cancel is only noticed after the next datagram arrives, such as
			// the STOP message.
			while(!CancelRequested)
			{
				if (!CancelRequested)
				{
					Byte[] receiveBytes = client.Receive(ref ep);
					try
					{						
						if (ep.Port == UDPDiscoveryBroadcaster.STOPMSGPORT)
						{							
							break;
						}
						else
						{
							// A reply shorter than 8 bytes makes GetString throw; the catch logs
							// it and listening continues.
							string str  = Encoding.ASCII.GetString(receiveBytes  , 8 ,receiveBytes .Length - 8 );
							string ipAddress = ep.Address.ToString();							
							string name = null;							
							FenreriaUnitSpec spec = FenreriaUnitManager.getDiscoveredUnitSpec(str);
							if (spec == null)
							{
								// The last character is cut off before the text goes into the
								// error, and an empty payload makes Substring throw into the
								// catch.
								str = str.Substring(0, str.Length - 1);
								DiscoveredUnitInfo errorUnit = new DiscoveredUnitInfo("UNKNOWN", ipAddress, spec);
								errorUnit.supportsQuery = false;
								errorUnit.errors = ipAddress + " misconfigured as model: " + str;
								if (discoverer != null)
									discoverer.unitFound(errorUnit);
								else
									this.sendResponse(errorUnit);
								continue;
							}

                            // DEBUG
                            Console.WriteLine("DEBUG - found unit spec for: " + str + "\n\n");
							name = spec.ModelName;
						    
							DiscoveredUnitInfo unit = new DiscoveredUnitInfo(name, ipAddress, spec);
							// 9320 units are marked as not queryable, so UnitInfoGrabber reports
							// them without opening a connection.
							if (unit.unitType == "9320")
							{
								unit.supportsQuery = false;
							}    
							if (discoverer != null)
								discoverer.unitFound(unit);
							else
								this.sendResponse(unit);

						}
					}
					catch(Exception e)
					{
                        log.Error("UDPResponseListener general exception. Operation aborted.", e);
					}
				}
			}

			broadcaster.closePorts();		
			if (discoverer != null)
				discoverer.discoveryComplete();
		}

		private void sendResponse(DiscoveredUnitInfo r)
		{
			lock(this)
			{FireAsync(ResponseEventHandler, new object[]{r});}
		}
	}
}
