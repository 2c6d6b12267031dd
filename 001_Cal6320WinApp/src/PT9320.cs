using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Threading;
using System.Diagnostics;
using System.ComponentModel;
using System.Net.Sockets;
using System.IO;
using System.Globalization;
using log4net;
using Cal6320WinApp;


namespace Cal6320WinApp
{
    /// <summary>
    /// Client for the networked 9320 pulse counter. It holds 20 meter slots keyed by meter number,
    /// sends their settings over a telnet-port connection, then starts a test and reads one result
    /// line per enabled meter.
    /// </summary>
    public class PT9320 : AsyncOperation
    {
        // Message Codes
        public static int TELNET_PORT = 23;
        /// <summary>
        /// Field positions in a result line as PerformTest parses it: position 1 is tested as the
        /// error code and position 2 is taken as the meter number.
        /// </summary>
        public static int EVENT_POS = 0;
        public static int ERROR_POS = 1;
        public static int METER_POS = 2;
        public static int RAW_POS = 3;
        public static int PERCENT_POS = 4;
        private String ipAddress;
        private int pulsesToCount;
        private int refConstant;
        private int timeout;
        private NetworkStream netStream;
        private StreamReader readStream = null;
        private StreamWriter writeStream = null;
        /// <summary>
        /// Keys are the meter numbers, so GetByIndex walks the meters in ascending number order.
        /// </summary>
        private SortedList meters;


        public delegate void PTEvent(PulseTestEvent response);

        // Array List of PT9320Meter objects
        public SortedList Meters
        {
            get { return meters; }
            protected set { meters = value; }
        }

        // Logger
        private static readonly ILog log = LogManager.GetLogger(typeof(PT9320));
       
        // Allow clients to register with this object to receive notification
        // when data changes on this object. This type of event is called a
        // delegate-event model event. Once the delegate is added then
        // this object owns a reference to the client's methods and thus it
        // will not getting garbage collected until the client remove the subscription.
        public event PTEvent PTEventHandler;

        // Construct our object
        public PT9320(System.ComponentModel.ISynchronizeInvoke isi, String ip):base(isi)
        {
            ipAddress = ip;
            // -1 in either field means that setting is not sent to the device.
            pulsesToCount = -1;
            refConstant = -1;
            Meters = new SortedList();
            initMeters();
        }

        // Initialize the list of meters.
        private void initMeters()
        {
            // Meters 1 to 20 are created once. Add throws on a repeated number, and a lookup by
            // any other number returns null.
            PT9320Meter newMeter = new PT9320Meter(1, false, 0, true);
            this.Meters.Add(newMeter.Meter, newMeter);

            newMeter = new PT9320Meter(2, false, 0, true);
            this.Meters.Add(newMeter.Meter, newMeter);

            newMeter = new PT9320Meter(3, false, 0, true);
            this.Meters.Add(newMeter.Meter, newMeter);

            newMeter = new PT9320Meter(4, false, 0, true);
            this.Meters.Add(newMeter.Meter, newMeter);

            newMeter = new PT9320Meter(5, false, 0, true);
            this.Meters.Add(newMeter.Meter, newMeter);

            newMeter = new PT9320Meter(6, false, 0, true);
            this.Meters.Add(newMeter.Meter, newMeter);

            newMeter = new PT9320Meter(7, false, 0, true);
            this.Meters.Add(newMeter.Meter, newMeter);

            newMeter = new PT9320Meter(8, false, 0, true);
            this.Meters.Add(newMeter.Meter, newMeter);

            newMeter = new PT9320Meter(9, false, 0, true);
            this.Meters.Add(newMeter.Meter, newMeter);

            newMeter = new PT9320Meter(10, false, 0, true);
            this.Meters.Add(newMeter.Meter, newMeter);

            newMeter = new PT9320Meter(11, false, 0, false);
            this.Meters.Add(newMeter.Meter, newMeter);

            newMeter = new PT9320Meter(12, false, 0, false);
            this.Meters.Add(newMeter.Meter, newMeter);

            newMeter = new PT9320Meter(13, false, 0, false);
            this.Meters.Add(newMeter.Meter, newMeter);

            newMeter = new PT9320Meter(14, false, 0, false);
            this.Meters.Add(newMeter.Meter, newMeter);

            newMeter = new PT9320Meter(15, false, 0, false);
            this.Meters.Add(newMeter.Meter, newMeter);

            newMeter = new PT9320Meter(16, false, 0, false);
            this.Meters.Add(newMeter.Meter, newMeter);

            newMeter = new PT9320Meter(17, false, 0, false);
            this.Meters.Add(newMeter.Meter, newMeter);

            newMeter = new PT9320Meter(18, false, 0, false);
            this.Meters.Add(newMeter.Meter, newMeter);

            newMeter = new PT9320Meter(19, false, 0, false);
            this.Meters.Add(newMeter.Meter, newMeter);

            newMeter = new PT9320Meter(20, false, 0, false);
            this.Meters.Add(newMeter.Meter, newMeter);
        }

        public void setPulsesToCount(int pulses)
        {
            pulsesToCount = pulses;
        }

        public int getPulsesToCount()
        {
            return pulsesToCount;
        }

        public String getIpAddress()
        {
            return ipAddress;
        }

        public void setReferenceMeterPulseConstant(int constant)
        {
            refConstant = constant;
        }

        public int getReferenceMeterPulseConstant()
        {
            return refConstant;
        }

        public PT9320Meter getMeter(int m)
        {
            return (PT9320Meter)Meters[m];
        }

        /// <summary>
        /// Applies the same settings to meters start through stop inclusive and clears their
        /// results to zero. Both ends must be meter numbers from 1 to 20, or the lookup yields null
        /// and the property set throws.
        /// </summary>
        public void configureMeters(int start, int stop, Boolean enable, int constant)
        {
            for (int m = start; m <= stop; m++)
            {
                PT9320Meter meter = (PT9320Meter)Meters[m];
                log.DebugFormat("\n9320 meter[{0}]:- enable: {1} constant: {2}", meter.Meter, enable, constant);
                meter.Enable = enable;
                meter.Constant = constant;
                meter.RawCount = 0;
                meter.PercentageError = 0.0f;
            }
        }

        /// <summary>
        /// A meter number of -1 makes this a no-op. The expected count is what a run with external
        /// sending off copies into RawCount.
        /// </summary>
        public void configureMeter(int meter, Boolean enable, double constant, double test)
        {
            if (meter != -1)
            {
                PT9320Meter m = (PT9320Meter)Meters[meter];
                log.DebugFormat("\n9320 meter[{0}]:- enable: {1} constant: {2} expectedCountTest: {3}", m.Meter, enable, constant, test);
                m.Enable = enable;
                m.Constant = constant;
                m.RawCount = 0;
                m.PercentageError = 0.0f;
                m.ExpectedCountTest = test;
            }
        }

        /// <summary>
        /// Sent as the argument of the start command.
        /// </summary>
        public void setTimeout(int t)
        {
            timeout = t;
        }

        public int getTimeout()
        {
            return timeout;
        }

        /// <summary>
        /// Runs the test without the Fluke, on a group of its own. An exception is written to the
        /// console and raised as a FAILED event. A pending cancel is acknowledged after the test
        /// returns.
        /// </summary>
        protected override void DoWork()
        {
            try
            {
                PerformTest(null, null, new PTPulseTestMeterGroup());
            }
            catch (Exception ex)
            {
                Console.WriteLine("Execute problem");
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
                sendEvent(new PulseTestEvent(PulseTestEventType.FAILED, ex.Message));
            }

            if (CancelRequested)
            {
                AcknowledgeCancel();
            }
        }

        /// <summary>
        /// Runs one complete test on a fresh connection: configure, optionally switch on the
        /// reference source, start, then collect results. Failures inside the try block are caught,
        /// mark the group unreliable and raise a FAILED event instead of propagating. The
        /// connection is closed in every case.
        /// </summary>
        public void PerformTest(GPIB fluke, PTFlukeConfig flukeConfig, PTPulseTestMeterGroup ptmg)
        {
            TcpClient client = null;
            // Starts as reliable. A caught exception or the check after a real run may change it.
            ptmg.setIsReliable(true);

            try
            {
                // Connect to the 9320
                client = new TcpClient(ipAddress, TELNET_PORT);
                netStream = client.GetStream();
                readStream = new StreamReader(netStream);
                writeStream = new StreamWriter(netStream);

                // numMetersAttempted counts enabled meters and is the number of result lines to
                // wait for after start.
                int numMetersAttempted = 0;
                int numResponses = 0;
                string response = "";
                String[] rspPieces = null;
                PT9320Meter m9320 = null;

                log.DebugFormat("Setting 9320 pulses to count to {0}. If -1 this value is not sent.", pulsesToCount);

                // Configure
                if (pulsesToCount != -1)
                {
                    sendCommand("count " + pulsesToCount);
                }

                if (refConstant != -1)
                {
                    sendCommand("reference " + refConstant);
                }

                // Every slot gets a command. Disabled ones are sent with constant 1 and a final
                // field of 0 instead of 1.
                for (int m = 0; m < Meters.Count; m++)
                {
                    m9320 = (PT9320Meter)Meters.GetByIndex(m);

                    if (m9320.Enable)
                    {
                        sendCommand("meter " + m9320.Meter + " " + m9320.Constant.ToString(CultureInfo.InvariantCulture) + " 1");
                        numMetersAttempted++;

                        // Set the default values for this meter
                        m9320.RawCount = 0;
                        // -1 marks a meter with no reading yet. It stays that way if no result
                        // line names it.
                        m9320.PercentageError = -1.0f;
                    }
                    else
                    {
                        sendCommand("meter " + m9320.Meter + " 1 0");
                    }
                }

                // With external sending off, sendCommand wrote nothing, but the TCP connection
                // above is still opened. Results are simulated: each enabled meter gets its
                // expected count and zero error, and the reliability checks below are skipped.
                if (!DebugUtil.GetSendExternal())
                {
                    for (int m = 0; m < Meters.Count; m++)
                    {
                        m9320 = (PT9320Meter)Meters.GetByIndex(m);

                        if (m9320.Enable)
                        {
                            m9320.RawCount = m9320.ExpectedCountTest;
                            m9320.PercentageError = 0.0f;
                        }
                    }
                }
                else
                {
                    // enter energy free run mode.
                    if (fluke != null)
                    {
                        log.Debug("Send Energy Free-Run Mode command to Fluke 6100A: SOUR:ENER:MODE:FRUN");
                        // A failed write throws, and the catch below turns that into a FAILED
                        // event carrying this message.
                        if (!fluke.Write("SOUR:ENER:MODE:FRUN"))
                        {
                            throw new Exception("Unable to Setup Energy Free-Run Mode!");
                        }

                        // enable the power
                        log.Debug("Enable fluke power: OUTP:STAT ON");
                        if (!fluke.Write("OUTP:STAT ON"))
                        {
                            throw new Exception("Unable to enable Power!");
                        }

                        // Both delays are in seconds and block this thread. For example, a ramp-up
                        // of 5 and a warm-up of 10 hold it for 15 s before start is sent.
                        if (fluke.RampUpTime > 0)
                        {
                            Thread.Sleep(fluke.RampUpTime * 1000);                            
                        }

                        log.DebugFormat("Sleeping to let fluke warm up for: {0} seconds.", (flukeConfig.getWarmup() * 1000));
                        Thread.Sleep(flukeConfig.getWarmup() * 1000);
                    }

                    // Send the start command
                    log.Debug("Sending start command to 9320.");
                    // After start the stream carries result lines rather than E,R replies, so
                    // sendCommand reads no reply here.
                    sendCommand("start " + timeout);

                    // Each non-blank line counts as one response whichever meter it names, so the
                    // loop ends after exactly numMetersAttempted lines. ReadLine blocks until a
                    // line arrives.
                    while (numMetersAttempted != numResponses)
                    {
                        // Wait and see what is in the output stream
                        log.DebugFormat("Enabled meters: {0} response count: {1}", numMetersAttempted, numResponses);

                        response = "";
                        // Blank lines are skipped. At end of stream ReadLine returns null, the
                        // Split below throws, and the test is reported as failed.
                        while ((response = readStream.ReadLine()) == "")
                        {
                        }

                        numResponses++;
                        log.DebugFormat("9320 response: {0}", response);

                        // Response is "E,N,M,R,P"
                        // Where:- "E" is the result of the "E"vent (1 = "command OK")
                        //         "N" is the "N"o of the meter (1 to 10)
                        //         "M" is the "M"eter pulses counted (always "0" for the "Error reported" event)
                        //         "R" is the "R"aw pulse count
                        //         "P" is the "P"ercentage error (or the value "-1.0" when the event is the "Error reported" event)
                        rspPieces = response.Split(Convert.ToChar(","));
                        // A line without exactly five fields aborts the whole test, even if other
                        // meters have already reported.
                        if (rspPieces.Length == 5)
                        {
                            int meter = Convert.ToInt32(rspPieces[METER_POS]);
                            // A meter number outside 1 to 20 gives null here, and the next line
                            // throws.
                            m9320 = (PT9320Meter)Meters[meter];

                            m9320.RawCount = Convert.ToInt32(rspPieces[RAW_POS]);
                            m9320.PercentageError = Convert.ToSingle(rspPieces[PERCENT_POS], CultureInfo.InvariantCulture);
                            // Only an error field of exactly "0" counts as reliable.
                            m9320.IsReliable = rspPieces[ERROR_POS] == "0";
                            if (m9320.IsReliable)
                            {
                                log.DebugFormat("9320 meter[{0}] reports raw count: {1} and percentage error: {2}.",
                                    m9320.Meter, m9320.RawCount, m9320.PercentageError);
                            }
                            else
                            {
                                log.DebugFormat("9320 meter[{0}] reports error code of {1} raw count: {2} and percentage error: {3}.",
                                    m9320.Meter, rspPieces[ERROR_POS], m9320.RawCount, m9320.PercentageError);
                            }
                        }
                        else
                        {
                            Exception ex = new Exception("Invalid pulse test response: " + response);
                            log.ErrorFormat("Aborting pulse test and throwing: Invalid pulse test response error: {0}.", response);
                            throw ex;
                        }
                    }

                    // With split results and a coil position, each enabled meter must either have
                    // counted nothing where nothing was expected, or have counted pulses with an
                    // error below 0.5 either way, or the group is unreliable. Per-meter error codes
                    // are not consulted here.
                    if (ptmg.SplitResults && ptmg.CoilPos != PTCoilPosition.NONE)
                    {
                        ptmg.setIsReliable((from m in (from mtr in Meters.Values.Cast<PT9320Meter>() where mtr.Enable == true select mtr)
                             select m).All(m => (m.RawCount == 0 && m.ExpectedCountTest == 0) || (m.RawCount > 0 && Math.Abs(m.PercentageError) < 0.5)));
                    }
                    else
                    {
                        // Otherwise the group is reliable only if every enabled meter reported an
                        // error field of "0". With no enabled meters, All returns true.
                        ptmg.setIsReliable((from m in (from mtr in Meters.Values.Cast<PT9320Meter>() where mtr.Enable == true select mtr)
                                 select m).All(m => m.IsReliable == true));
                    }
                }
            }
            catch (Exception e)
            {
                log.Error("Exception occurred performing pulse test.", e);
                ptmg.setIsReliable(false);
                sendEvent(new PulseTestEvent(PulseTestEventType.FAILED, e.Message));
            }
            finally
            {
                // Close the connection
                if (readStream != null) readStream.Close();
                if (writeStream != null) writeStream.Close();
                if (client != null) client.Close();
            }
        }

        // Call the event handler deletgate if it has been defined
        public void sendEvent(PulseTestEvent e)
        {
            // The lock serializes concurrent senders on this instance.
            lock (this)
            {
                FireAsync(PTEventHandler, e);
            }
        }

        // By overriding ToString we display the formatted event data.
        public override string ToString()
        {
            // One line per enabled meter in meter order, followed by a blank line.
            StringBuilder strVal = new StringBuilder();
            for (int m = 0; m < Meters.Count; m++)
            {
                PT9320Meter m9320 = (PT9320Meter)Meters.GetByIndex(m);
                if (m9320.Enable)
                {
                    strVal.Append(m9320.Meter + " - raw " + m9320.RawCount + "  % " + m9320.PercentageError + "\n");
                }
            }
            strVal.Append("\n");

            // Return a nicely formatted array of the meters
            return strVal.ToString();
        }

        // Send command to the 9320 and return the result
        private String[] sendCommand(String command)
        {
            // Returns the reply fields on success, or null when nothing is sent or the command is
            // start. A reply with fewer than two fields, or whose second field is not "0", throws.
            // The first field is not checked.
            DebugUtil.Verbose(command);

            // With external sending off, nothing reaches the device and no reply is awaited.
            if (!DebugUtil.GetSendExternal())
            {
                return null;
            }

            writeStream.WriteLine(command);
            writeStream.Flush();

            // Start turns the stream into the pulse output so don't test
            if (command.StartsWith("start"))
                return null;

            //  Read back any response and parse
            String response = "";
            // Blocks until a non-blank line arrives. A null at end of stream makes the Split
            // throw.
            while ((response = readStream.ReadLine()) == "")
            {
            }
            String[] rspPieces = response.Split(Convert.ToChar(","));
            DebugUtil.Verbose(response + "\n");

            // E,R
            // Where:- "E" is the result of the "E"vent (1 = "command OK" or 0 = "command failed")
            //         "R" is the "reason" for the "E"vent (0 = "OK", 1 = "syntax error", 2 = "Command Not Completed", 3 = "Setting Error", 4 = "Warning", 5 = "Other error code")
            if (rspPieces.Length >= 2)
            {
                if (rspPieces[1] == "0")
                    return rspPieces;
                else
                {
                    throw new Exception("Error after sending: " + command);
                }
            }
            else
            {
                throw new Exception("No parameters returned after sending: " + command);
            }
        }
    }
}
