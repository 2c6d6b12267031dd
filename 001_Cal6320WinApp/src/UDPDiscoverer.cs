using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Net.Sockets;
using Cal6320WinApp;
using System.Diagnostics;
using CustomerLibrary;
using log4net;

namespace Cal6320WinApp
{
	/// <summary>
	/// Runs discovery on a worker thread: broadcast, collect replies, then either query units for
	/// info or ping them and read their MAC addresses, and finally fire DiscoveryCompleteEvent.
	/// </summary>
	public class UDPDiscoverer: AsyncOperation
	{
        private static readonly ILog log = LogManager.GetLogger(typeof(UDPDiscoverer));
        /// <summary>
		/// Discovery of all units has finished
		/// </summary>
		public delegate void DiscoveryCompleteEvent(SortedList units);
        public delegate void UnitCompleteEvent(DiscoveredUnitInfo unit);
        public delegate void UnitFoundEvent(DiscoveredUnitInfo unit);
		/// <summary>
		/// Hook up your event handler to this event. A DiscoveryCompleteEvent is sent once
		/// discovery has finished.
		/// </summary>
		public event DiscoveryCompleteEvent DiscoveryCompleteEventHandler;
        /// <summary>
        /// Hook up your event handler to this event. A UnitFoundEvent is created and sent every
        /// time a unit responds to our discovery broadcast.
        /// </summary>
        public event  UnitFoundEvent UnitFoundEventHandler;
        /// <summary>
        /// Hook up your event handler to this event. A UnitCompleteEvent is created and sent every
        /// time a unit is finished getting its serial number, build id, mac address etc. set.
        /// </summary>
        public event UnitCompleteEvent UnitCompleteEventHandler;
		/// <summary>
		/// Steps of coordinate(). The worker callbacks move the state forward, and coordinate()
		/// polls it in a loop until STATE_MAPPINGCOMPLETE.
		/// </summary>
		private const int STATE_INIT = 0;
		private const int STATE_WAITING = 1;
		private const int STATE_DISCOVERYCOMPLETE = 2;
		private const int STATE_PINGCOMPLETE = 3;
		private const int STATE_MAPPINGCOMPLETE = 4;
        private const int STATE_INFOCOMPLETE = 5;
		/// <summary>
		/// Both lists are keyed by IP address string. Adding the same address twice throws.
		/// </summary>
		SortedList discoveredUnits;
		SortedList otherUnits; 
		public UDPDiscoveryBroadcaster broadcaster;
		UDPResponseListener listener;
		private bool powerHawkMode;
		// Set by the worker threads and polled by coordinate(), so every read must see the latest value.
		private volatile int currentState;
		private int pingResponses;

		public UDPDiscoverer(ISynchronizeInvoke isi, bool p): base(isi)
		{			
			discoveredUnits = null;
			otherUnits = null;
			broadcaster = null;
			listener = null;
			powerHawkMode = p;
			currentState = STATE_INIT;
			pingResponses = 0;
		}
		protected override void DoWork()
		{

			discoveredUnits = new SortedList();
			otherUnits = new SortedList();
			broadcaster = new UDPDiscoveryBroadcaster();
			listener = new UDPResponseListener(this);		
			// Clears the ARP cache before broadcasting so that the later "arp -a" read only lists
			// hosts contacted during this run.
			clearARPCache();
			currentState = STATE_INIT;
			pingResponses = 0;
			coordinate();
			if (CancelRequested)
			{
				// if you issue a cancel request (not a required call), you must acknowledge the request to
				// avoid the main program hanging
				AcknowledgeCancel();
			}			
		}
		private void clearARPCache()
		{		
			Process process = new Process();
			try
			{
				// Stop the process from opening a new window
				ProcessStartInfo psi = new ProcessStartInfo("netsh", "interface ip delete arpcache");
				psi.UseShellExecute = false;
				psi.RedirectStandardOutput = true;
				process.StartInfo = psi;
				process.StartInfo.CreateNoWindow = true;
			
				// Start the process
				process.Start();

				// Read the process output
				StreamReader sr = process.StandardOutput;
				// Lines are echoed only while the process runs. Output still buffered at exit is
				// not read.
				while(!process.HasExited)
				{
				    string str = sr.ReadLine();
					System.Console.WriteLine(str);
				}		
			}
			catch (System.Exception e)
			{
				Console.WriteLine("ERROR while clearing ARP cache\n" + e.StackTrace.ToString());
			}
			finally
			{
				// Close the process
				process.Close();
			}	
		}

		/// <summary>
		/// When a 9320 MAC is configured, every other entry is removed from otherUnits itself, not
		/// from a copy. Returns null if discovery has not run.
		/// </summary>
		public SortedList getOtherUnits()
		{
            // we only show the 9320 that is configured
            if (PTPulseConfigReader.get9320ToUse() != null)
            {
                if (otherUnits != null)
                {
                    // Keys are copied first because removing entries while walking the live key
                    // list would shift the indexes.
                    ArrayList keysToRemove = new ArrayList(otherUnits.Keys);
                    for (int i = 0 ; i < keysToRemove.Count ; i++ )
                    {
                        DiscoveredUnitInfo unit = (DiscoveredUnitInfo)otherUnits[keysToRemove[i]];                       
                        if (!unit.macAddress.Equals(PTPulseConfigReader.get9320ToUse()))
                        {
                            otherUnits.Remove(keysToRemove[i]);
                        }
                    }
                }
            }
            return otherUnits;

		}
		/// <summary>
		/// Busy-polls currentState. Workers run on other threads and set the next state through the
		/// callbacks below.
		/// </summary>
		private void coordinate()
		{
			bool working = true;
			bool gettingUnitInfo = false;
			bool gettingMacAddress = false;
            UnitInfoGrabber infoGrabber = null;
            MACAddressMapper macMapper = null;
			listener.Start();
			broadcaster.sendBroadcast();
			currentState = STATE_WAITING;
			while(working)
			{
				// In powerHawkMode the discovered units are queried for info first. Only the 9320
				// units in otherUnits are then pinged and MAC-mapped.
				if (powerHawkMode)
				{
					switch(currentState)
					{
					case STATE_WAITING:
						if (CancelRequested == true) 
						{
							if (gettingUnitInfo)
							{
								infoGrabber.Cancel();
							}
							if (gettingMacAddress)
							{
								macMapper.Cancel();
							}

						}
						break;
					case STATE_DISCOVERYCOMPLETE:
						infoGrabber = new UnitInfoGrabber(this, discoveredUnits);
						currentState = STATE_WAITING;
						infoGrabber.Start();
						gettingUnitInfo = true;
						break;
					case STATE_INFOCOMPLETE:
						DebugUtil.basic("STATE_INFOCOMPLETE");
						// With no 9320 units there is nothing to ping, so mapping is skipped and
						// discovery ends.
						if (otherUnits != null && otherUnits.Count > 0 )
						{
							currentState = STATE_WAITING;
							for(int j = 0 ; j < otherUnits.Count ; j++)
							{
								Pinger pinger = new Pinger(this, (DiscoveredUnitInfo)otherUnits.GetByIndex(j));
								pinger.Start();
							}
						}
						else
						{
							currentState = STATE_MAPPINGCOMPLETE;
						}
						break;
					case STATE_PINGCOMPLETE :
						DebugUtil.basic("STATE_PINGCOMPLETE");
						if (otherUnits != null && otherUnits.Count > 0 )
						{
							macMapper = new MACAddressMapper(this, otherUnits);  
							currentState = STATE_WAITING;   
							macMapper.Start();
						}
						else
						{
							currentState = STATE_MAPPINGCOMPLETE;
						}

						break;
					case STATE_MAPPINGCOMPLETE:
						DebugUtil.basic("STATE_MAPPINGCOMPLETE");								
						working = false;
						break;
					}
				}
				else
				{
					switch(currentState)
					{
					case STATE_WAITING:
						// wait for stuff to happen
						break;
					case STATE_DISCOVERYCOMPLETE:
						// If no units were found, nothing is pinged, so mapping is skipped and
						// discovery ends. The state is set before the pingers start, as they move it on.
						currentState = discoveredUnits.Count > 0 ? STATE_WAITING : STATE_MAPPINGCOMPLETE;
						for(int i = 0 ; i < discoveredUnits.Count ; i++)
						{
							Pinger pinger = new Pinger(this, (DiscoveredUnitInfo)discoveredUnits.GetByIndex(i));
							pinger.Start();
						}
						break;
					case STATE_PINGCOMPLETE :
						macMapper = new MACAddressMapper(this, discoveredUnits);
						currentState = STATE_WAITING;
						macMapper.Start();
						break;
					case STATE_MAPPINGCOMPLETE:
						working = false;
						break;
					}
				}
			}			
			sendDiscoveryCompleteEvent(discoveredUnits);
		}
		
		/// <summary>
		/// Called from the listener thread for each reply. powerHawkMode keeps non-9320 units as
		/// the main list; otherwise only 9320 units are kept.
		/// </summary>
		public void unitFound(DiscoveredUnitInfo unit)
		{
			if (powerHawkMode)
			{
				// if it's power hawk mode, we are going to limit discovery to just the 9320 units
				// for the purpose of querying them for serial number and build numbers
				if (unit.unitType != "9320")
				{
					discoveredUnits.Add(unit.ipAddress, unit);
					sendUnitFoundEvent(unit);
				} 
				else
				{
					otherUnits.Add(unit.ipAddress, unit);				
				}
			}
			else
			{
				if (unit.unitType == "9320")
				{
					discoveredUnits.Add(unit.ipAddress, unit);
					sendUnitFoundEvent(unit);
				} 				
			}
		}
		public void discoveryComplete()
		{
			currentState = STATE_DISCOVERYCOMPLETE;
		}
		/// <summary>
		/// Moves on only after every pinged unit has answered, whether the ping succeeded or not.
		/// The Pinger threads may finish together, so the counter is counted up atomically.
		/// </summary>
		public void pingComplete(DiscoveredUnitInfo unit, bool ok)
		{
			Console.WriteLine("DEBUG pingComplete " + unit.ipAddress + "  " + ok);
			SortedList pingedUnits = powerHawkMode ? otherUnits : discoveredUnits;
			if (System.Threading.Interlocked.Increment(ref pingResponses) == pingedUnits.Count)
				currentState = STATE_PINGCOMPLETE;
		}
		public void mappingFinished()
		{
			Console.WriteLine("DEBUG mappingFinished " );
			currentState = STATE_MAPPINGCOMPLETE;
		}
        public void singleUnitRetrievalComplete(DiscoveredUnitInfo unit)
        {
            sendUnitCompleteEvent(unit);

        }
		public void infoRetrievalComplete()
		{
			Console.WriteLine("DEBUG infoRetrievalComplete " );
			currentState = STATE_INFOCOMPLETE;
		}

		/// <summary>
		/// The discovered list is passed as is, not copied.
		/// </summary>
		private void sendDiscoveryCompleteEvent(SortedList units)
		{
			lock(this)
			{FireAsync(DiscoveryCompleteEventHandler, new object[]{units});}
		}
        private void sendUnitCompleteEvent(DiscoveredUnitInfo unit)
        {
            lock (this)
            { FireAsync(UnitCompleteEventHandler, new object[] { unit }); }
        }
        private void sendUnitFoundEvent(DiscoveredUnitInfo unit)
        {
            lock (this)
            { FireAsync(UnitFoundEventHandler, new object[] { unit }); }
        }
	}
}
