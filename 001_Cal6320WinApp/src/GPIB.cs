using System;
using NationalInstruments.NI4882;
using System.IO;
using Cal6320WinApp.Model;
using System.Windows.Forms;
using System.Threading;
using C5;
using System.Collections.Generic;
using System.Globalization;


namespace Cal6320WinApp
{
    /// <summary>
    /// Encapsulates all necessary information required by DCClampMeter and
    /// provides methods for using a Digital Multimetor
    /// </summary>
    public class GPIB
    {
        //This is used so that code can be tested without having the Fluke device plugged in.
        private bool testMode;

        private int myBoardId;
        private byte myPrimaryAddress;
        private byte mySecondaryAddress;
        private Device myDev;
        private string myResults;//same object as returned in the device (DCClampMeter) object.
        private bool myIgnoreGPIB;

        /// <summary>
        /// Initializes a new instance of the <see cref="GPIB"/> class.
        /// </summary>
        /// <param name="boardId">Board id.</param>
        /// <param name="primaryAddress">Primary addr.</param>
        /// <param name="secondaryAddress">Secondary addr.</param>
        public GPIB(int boardId, byte primaryAddress, byte secondaryAddress)
        {
            myBoardId = boardId;
            myPrimaryAddress = primaryAddress;
            mySecondaryAddress = secondaryAddress;
            testMode = false;
            if (File.Exists("IgnoreGPIB"))
            {
                myIgnoreGPIB = true;
            }
            else
            {
                myIgnoreGPIB = false;
            }
        }

        /// <summary>
        /// Sets the test mode.
        /// </summary>
        /// <param name="f">if set to <c>true</c> [f].</param>
        public void setTestMode(bool f)
        {
            testMode = f;
        }


        /// <summary>
        /// Gets the board id.
        /// </summary>
        /// <value>The board id.</value>
        public int BoardId
        {
            get { return myBoardId; }
        }

        /// <summary>
        /// Gets the primary address.
        /// </summary>
        /// <value>The primary address.</value>
        public byte PrimaryAddress
        {
            get { return myPrimaryAddress; }
        }

        /// <summary>
        /// Gets the secondary address.
        /// </summary>
        /// <value>The secondary address.</value>
        public byte SecondaryAddress
        {
            get { return mySecondaryAddress; }
        }

        /// <summary>
        /// Gets the dev.
        /// </summary>
        /// <value>The dev.</value>
        public Device Dev
        {
            get { return myDev; }
        }

        /// <summary>
        /// Gets or sets the results.
        /// </summary>
        /// <value>The results.</value>
        public string Results
        {
            get { return myResults; }
            set { myResults = value; }
        }

        public bool IgnoreGPIB
        {
            get => myIgnoreGPIB;
            set => myIgnoreGPIB = value;
        }

        /// <summary>
        /// Opens this instance.
        /// </summary>
        /// <returns></returns>
        public bool Open()
        {
            bool result = true;
            if (testMode) return result;
            try
            {
                myDev = new Device(myBoardId, myPrimaryAddress, mySecondaryAddress);
            }
            catch (Exception ex)
            {
                result = false;
                myResults = ex.Message + "\nBoard ID: " + myBoardId +
                    "  Primary: " + myPrimaryAddress + "  Secondary: " +
                    mySecondaryAddress;
            }
            finally
            {
            }
            return result;
        }

        /// <summary>
        /// Picks the voltage range row for the requested volts and sends it. Skipped in test mode,
        /// and Write itself is a no-op when external sending is off or GPIB is ignored.
        /// </summary>
        public bool SetVoltageRange(float volts)
        {
            if (testMode) return true;
            // Ranges are half-open, lower limit inclusive and upper exclusive, and only the first
            // matching row is sent. A value outside every row sends nothing and still returns
            // true.
            VoltageTable vt = new VoltageTable();
            for (int i=0;i<vt.List.Count;i++)
            {
                Voltage v = (Voltage)vt.List[i];
                if (volts >= v.LowerLimit && volts < v.UpperLimit)
                {
                    //Set the range.
                    if (!Write("SOUR:PHAS1:VOLT:RANG " + v.Range))
                    {
                        return false;
                    }
                    break;
                }
            }
            return true;
        }

        public bool SetCurrentRange(float amps, bool DisableEnablePower)
        {
            // With external sending disabled, no range is looked up at all and the call reports
            // success.
            if (!DebugUtil.GetSendExternal()) return true;
            if (testMode) return true;
            CurrentTable ct = new CurrentTable();
            for (int i = 0; i < ct.List.Count; i++)
            {
                Current c = (Current)ct.List[i];
                // Same half-open match as the voltage table; amps that fall in no row leave the
                // range unchanged and return true.
                if (amps >= c.LowerLimit && amps < c.UpperLimit)
                {
                    if (DisableEnablePower)
                    {
                        if (!Write("OUTP:STAT OFF")) return false;
                    }
                    if (!Write("SOUR:PHAS1:CURR:RANG " + c.Range))
                    {
                        return false;
                    }
                    // One second for the range change to settle, whether or not output was cycled.
                    Thread.Sleep(1000);
                    if (DisableEnablePower)
                    {
                        if (!Write("OUTP:STAT ON")) return false;
                        // RampUpTime is in seconds; wait for the soft start to finish after output
                        // comes back on.
                        if (RampUpTime > 0)
                        {
                            Thread.Sleep(RampUpTime*1000);
                        }
                    }
                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the multiplier of the first row whose closed interval holds the derived voltage
        /// amplitude, or 1 when no row matches.
        /// </summary>
        public static float GetCurrentOffsetMultiplier(float current)
        {
            CurrentChannelToOutputVoltageTable ctable = new CurrentChannelToOutputVoltageTable();
            CurrentChannelToOutputVoltage cv;
            float VoltageAmplitude = GetVoltageAmplitude(current);
            float result = 1f;

            //Look up what range to use.
            for (int i = 0; i < ctable.List.Count; i++)
            {
                cv = (CurrentChannelToOutputVoltage)ctable.List[i];
                if (VoltageAmplitude >= cv.LowerLimit && VoltageAmplitude <= cv.UpperLimit)
                {
                    result = cv.Multiplier;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Chooses and sends the current-channel voltage range for a given amplitude. The ref
        /// parameter is read but never changed here.
        /// </summary>
        private bool SetCurrentChannelToOutputVoltageRange(ref float VoltageAmplitude, bool DisableEnablePower)
        {
            //Iterate over the table and determine what range number to use based on the amp value.
            CurrentChannelToOutputVoltageTable ctable = new CurrentChannelToOutputVoltageTable();
            // Starts from row 0 so the smallest lower limit is tracked even if no row matches.
            // This throws if the table is empty.
            CurrentChannelToOutputVoltage cv = (CurrentChannelToOutputVoltage)ctable.List[0];
            float MinRangeValue = cv.LowerLimit;
            string range = cv.Range;
            bool rangeIsSet = false;
            string rangeToUse = string.Empty;

            //Look up what range to use.
            for (int i = 0; i < ctable.List.Count && !rangeIsSet; i++)
            {
                cv = (CurrentChannelToOutputVoltage)ctable.List[i];
                // Both limits are inclusive here, unlike the range tables used by SetVoltageRange
                // and SetCurrentRange.
                if (VoltageAmplitude >= cv.LowerLimit && VoltageAmplitude <= cv.UpperLimit)
                {
                    rangeIsSet = true;
                    rangeToUse = cv.Range;
                }
                else
                {
                    // Only non-matching rows feed the minimum search. It is only needed when no
                    // row matches, and then every row has been seen.
                    if (cv.LowerLimit < MinRangeValue)
                    {
                        MinRangeValue = cv.LowerLimit;
                        range = cv.Range;
                    }
                }
            }
                        
            // An amplitude below every row falls back to the lowest range. An amplitude above
            // every row leaves rangeIsSet false, nothing is written and the method returns false.
            if (!rangeIsSet)
            {
                if (VoltageAmplitude < MinRangeValue)
                {
                    rangeIsSet = true;
                    rangeToUse = range;
                }
            }

            //Set the range.
            if (rangeIsSet)
            {
                if (DisableEnablePower)
                {
                    if (!Write("OUTP:STAT OFF")) return false;
                }
                if (!Write("SOUR:PHAS1:CURR:RANG:VOLT " + rangeToUse))
                {
                    return false;
                }
                // One second for the range change to settle before output is re-enabled.
                Thread.Sleep(1000);
                if (DisableEnablePower)
                {
                    if (!Write("OUTP:STAT ON")) return false;
                    if (RampUpTime > 0)
                    {
                        Thread.Sleep(RampUpTime * 1000);
                    }
                }
            }
            
            if (rangeIsSet)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps rms current to the current channel's output voltage at 0.333 V per 200 A, for
        /// example 100 A gives 0.1665 V and 200 A gives 0.333 V.
        /// </summary>
        public static float GetVoltageAmplitude(float current)
        {
            return current * 0.333f / 200f;
        }

        /// <summary>
        /// The amplitude is sent as a voltage harmonic on the current channel, so the range must be
        /// set first. Any failure stops before the amplitude is written.
        /// </summary>
        public bool SetCurrentChannelToOutputVoltage(float current, int phaseAngle, bool DisablePower)
        {
            float VoltageAmplitude = GetVoltageAmplitude(current);
            if (!SetCurrentChannelToOutputVoltageRange(ref VoltageAmplitude, DisablePower))return false;
            // The invariant culture keeps a decimal point in the command whatever the machine's
            // locale.
            if (!Write("SOUR:PHAS1:CURR:MHAR:HARM " + VoltageAmplitude.ToString(CultureInfo.InvariantCulture) + "," + phaseAngle.ToString()))return false;
            return true;
        }

        private int myRampUpTime;
        /// <summary>
        /// Seconds of soft start configured on the front panel. Zero or less skips the prompts and
        /// the post-enable waits.
        /// </summary>
        public int RampUpTime
        {
            get => myRampUpTime;
            set => myRampUpTime = value;
        }

        /// <summary>
        /// Setup the Fluke to calibrate a specific set of values for a 3350/3500/35600.
        /// </summary>
        /// <param name="type">Type of unit</param>
        /// <param name="Voltage">Voltage (rms)</param>
        /// <param name="Current">Current (rms)</param>
        /// <param name="Frequency">Frequency</param>
        /// <returns>Return result of setup, true if no issues.</returns>
        public bool SetupGPIBEquipmentForCalibration(UnitType type, float Voltage, float Current, float Frequency)
        {
            // When GPIB is ignored nothing is sent and setup reports success.
            if (myIgnoreGPIB)
            {
                return true;
            }
            // Output off before *RST so the reset never happens with the outputs live. The one
            // second sleep lets the reset complete.
            if (!Write("OUTP:STAT OFF")) return false;
            if (!Write("*RST")) return false;
            Thread.Sleep(1000);
            if (RampUpTime > 0)
            {
                // The soft start cannot be set over the bus here, so the operator is asked to set
                // it by hand. The message box blocks until acknowledged.
                MessageBox.Show(Cal6320WinApp.App, string.Format("Please make needed change to fluke front panel: Soft start of ({0} secs.\r\nClick OK when done.)",RampUpTime));
            }

            //# This is a special case.  If you're doing this parameter setup just for the sampling
            //# checks, then the output channel for the Fluke must be disabled.  If you don't disable 
            //# this channel, the output current value would be limited to 29 A because of the 
            //# 600137 cable.
            sendCommand("OUTP:SENS OFF");
            // Absolute units must be selected before any amplitude or range is sent.
            if (!Write("UNIT:MHAR:VOLT ABS")) return false;
            if (!SetVoltageRange(Voltage)) return false;
            if (!Write("SOUR:PHAS1:VOLT:MHAR:HARM1 " + Voltage.ToString(CultureInfo.InvariantCulture) + ",0")) return false;
            if (!Write("SOUR:FREQ " + Frequency.ToString(CultureInfo.InvariantCulture))) return false;
            if (!Write("SOUR:FREQ:LINE OFF")) return false;
            if (!Write("SOUR:PHAS1:VOLT:STAT ON")) return false;
            // Unit_3350 is driven through the current channel's voltage output. Every other type
            // is driven with absolute current.
            switch (type)
            {
                case UnitType.Unit_3350:
                    // Power is not cycled here because the current channel has not been enabled
                    // yet.
                    if (!SetCurrentChannelToOutputVoltage(Current, 0, false)) return false;
                    break;
                default:
                    if (!Write("UNIT:MHAR:CURR ABS")) return false;
                    if (!SetCurrentRange(Current, false)) return false;
                    if (!Write("SOUR:PHAS1:CURR:MHAR:HARM1 " + Current.ToString(CultureInfo.InvariantCulture) + ",0")) return false;
                    break;
            }
            // The current channel is enabled only after its range and amplitude are in place, then
            // one second for the output to settle.
            if (!Write("SOUR:PHAS1:CURR:STAT ON")) return false;
            Thread.Sleep(1000);
            return true;
        }


        /// <summary>
        /// Setup the GPIB amp value specifically for burden tests.
        /// </summary>
        /// <param name="type">Type of unit</param>
        /// <param name="Current">Current (rms)</param>
        /// <param name="phaseAngle">Phase Angle</param>
        /// <returns>True if setup good, false if not.</returns>
        public bool SetupGPIBCurrent(UnitType type, float Current, int phaseAngle)
        {
            if (myIgnoreGPIB) return true;
            if (!SetCurrentRange(Current, true)) return false;
            // Amplitude is in amps rms, phase in degrees.
            if (!Write("SOUR:PHAS1:CURR:MHAR:HARM1 " + Current.ToString(CultureInfo.InvariantCulture) + "," + phaseAngle.ToString())) return false;
            return true;
        }

        /// <summary>
        /// Setup the GPIB voltage value specifically for burden tests.
        /// </summary>
        /// <param name="Voltage">Voltage (rms)</param>
        /// <returns>True if setup good, false if not.</returns>
        public bool SetupGPIBVoltage(float Voltage)
        {
            if (myIgnoreGPIB) return true;
            if (!SetVoltageRange(Voltage)) return false;
            if (!Write("SOUR:PHAS1:VOLT:MHAR:HARM1 " + Voltage.ToString(CultureInfo.InvariantCulture) + ",0")) return false;
            return true;
        }

        /// <summary>
        /// Setup the GPIB voltage/amp values specifically for burden tests.
        /// </summary>
        /// <param name="type">Type of unit</param>
        /// <param name="Voltage">Voltage (rms)</param>
        /// <param name="Current">Current (rms)</param>
        /// <returns>True if setup good, false if not.</returns>
        public bool SetupGPIBVoltageAndCurrent(UnitType type, float Voltage, float Current, int SettlingTime)
        {
            if (myIgnoreGPIB) return true;
            if (!SetupGPIBVoltage(Voltage)) return false;
            switch (type)
            {
                case UnitType.Unit_3350:
                    if (!SetCurrentChannelToOutputVoltage(Current, 0, true)) return false;
                    break;
                default:
                    if (!SetupGPIBCurrent(type, Current, 0)) return false;
                    break;
            }
            Thread.Sleep(SettlingTime*1000);
            return true;
        }

        /// <summary>
        /// Setup the Fluke for phase testing.
        /// </summary>
        /// <param name="type">Type of unit</param>
        /// <param name="Voltage">Voltage (rms)</param>
        /// <param name="Current">Current (rms)</param>
        /// <param name="SettlingTime">How long to wait after done with setup.</param>
        /// <returns>true if sucessful, false no.</returns>
        public bool SetupGPIBEquipmentForPhaseCalibration(UnitType type, float Voltage, float Current, int SettlingTime)
        {
            if (myIgnoreGPIB)
            {
                return true;
            }


            if (!SetupGPIBVoltage(Voltage)) return false;            
            switch (type)
            {
                case UnitType.Unit_3350:
                    if (!SetCurrentChannelToOutputVoltage(Current, 60, true)) return false;
                    break;
                default:
                    if (!SetupGPIBCurrent(type, Current, 60)) return false;
                    break;
            }
            Thread.Sleep(SettlingTime * 1000);
            return true;
        }
        /// <summary>
        /// Setup the fluke for pulse testing.
        /// </summary>
        /// <param name="type">Type of unit</param>
        /// <param name="Voltage">Volts (RMS)</param>
        /// <param name="Current">Curent (RMS)</param>
        /// <param name="Frequency">Frequency in Hertz</param>
        /// <param name="PowerFactor">Power Factor</param>
        /// <param name="WarmUpPeriod">Warm up value</param>
        /// <param name="TestPeriod">Test value</param>
        /// <returns>true if no errors.</returns>
        public bool SetupGPIBEquipmentForPulseTesting(UnitType type, float Voltage, float Current, float Frequency, float PowerFactor, int WarmUpPeriod, int TestPeriod)
        {
            // Do not talk to the Fluke when GPIB is ignored.
            if (myIgnoreGPIB)
            {
                return true;
            }

            // Output off and reset first so pulse testing starts from a known instrument state.
            if (!Write("OUTP:STAT OFF")) return false;
            if (!Write( "*RST" )) return false;
            Thread.Sleep(1000);
            if (RampUpTime > 0)
            {
                MessageBox.Show(Cal6320WinApp.App, string.Format("Please make needed change to fluke front panel: Soft start of ({0} secs.\r\nClick OK when done.)", RampUpTime));
            }
            if (!Write( "UNIT:MHAR:VOLT ABS" )) return false;
            if (!SetVoltageRange(Voltage)) return false;
            if (!Write( "SOUR:PHAS1:VOLT:MHAR:HARM1 " + Voltage.ToString(CultureInfo.InvariantCulture) + ",0" )) return false;
            if (!Write( "SOUR:FREQ " + Frequency.ToString(CultureInfo.InvariantCulture) )) return false;
            if (!Write( "SOUR:FREQ:LINE OFF")) return false;
            if (!Write( "SOUR:PHAS1:VOLT:STAT ON" )) return false;
            // Only a power factor of exactly 0.5 gives 60 degrees, a cos(60°) of 0.5. Any other
            // value, including near-0.5 floats, runs at 0 degrees.
            int phaseAngle = 0;
            if (PowerFactor == 0.5f)
            {	
                phaseAngle = 60;
            }

            // The current path here always uses absolute current, even for Unit_3350.
            if(!SetCurrentRange(Current, false)) return false;
            if(!Write( "SOUR:PHAS1:CURR:MHAR:HARM1 " + Current.ToString(CultureInfo.InvariantCulture) + "," + phaseAngle.ToString() )) return false;
            if(!Write( "SOUR:PHAS1:CURR:STAT ON" )) return false;
            // Energy mode is selected once the current channel is on. The one second sleep lets it
            // take effect before the energy parameters that follow.
            if(!Write( "SOUR:ENER:MODE TCOU" )) return false;
            Thread.Sleep(1000);
            if(!Write( "SOUR:ENER:UNIT REAL" )) return false;
            if(!Write( "SOUR:ENER:PRES ENER,PERR" )) return false;
            if(!Write( "SOUR:ENER:WUP:PSOU CH1" )) return false;
            // Warm-up is set as a count, while the test duration is given in watt-hours.
            if(!Write( "SOUR:ENER:WUP:DUR COUN," + WarmUpPeriod.ToString() )) return false;
            if(!Write( "SOUR:ENER:TEST:PSOU CH1" )) return false;
            if(!Write( "SOUR:ENER:TEST:DUR WH," + TestPeriod.ToString() )) return false;
            if(!Write( "SOUR:ENER:MUT:SOUR CH1" )) return false;
            if(!Write( "SOUR:ENER:MUT:PULL R1000" )) return false;
            if(!Write( "SOUR:ENER:REF:SOUR MAIN" )) return false;
            if(!Write( "SOUR:ENER:REF:PULL R1000" )) return false;
            if(!Write( "SOUR:ENER:OUTP:CONS 100000" )) return false;
            if(!Write( "SOUR:ENER:OUTP:PULL OFF" )) return false;

            return true;
        }

        /// <summary>
        /// Unlike the Setup methods, this path throws on failure instead of returning false, and it
        /// does not check IgnoreGPIB.
        /// </summary>
        public void setCommonPulseTestingParameters(PTFlukeConfig config, PT9320 config9320)
        {
            sendCommand("OUTP:STAT OFF");
            sendCommand("OUTP:SENS OFF");
            sendCommand("*RST");
            Thread.Sleep(1000);

            sendCommand("UNIT:MHAR:VOLT ABS");

            // SetVoltageRange reports failure only when the write fails, so this throws only on a
            // communication error.
            if (!SetVoltageRange(config.getVoltage()))
            {
                throw new Exception("Failed to set voltage range.");
            }//end if
            sendCommand("SOUR:PHAS1:VOLT:MHAR:HARM1 " + config.getVoltage().ToString(CultureInfo.InvariantCulture) + ",0");
            sendCommand("SOUR:FREQ " + config.getFrequency().ToString(CultureInfo.InvariantCulture));
            sendCommand("SOUR:FREQ:LINE OFF");
            sendCommand("SOUR:PHAS1:VOLT:STAT ON");
            
            sendCommand("SOUR:ENER:PRES ENER,PERR");
            sendCommand("SOUR:ENER:WUP:PSOU CH1");
            sendCommand("SOUR:ENER:WUP:DUR COUN," + config.getWarmup().ToString());
            sendCommand("SOUR:ENER:TEST:PSOU CH1");
            sendCommand("SOUR:ENER:TEST:DUR WH," + config9320.getPulsesToCount().ToString());
            sendCommand("SOUR:ENER:MUT:SOUR CH1");
            sendCommand("SOUR:ENER:MUT:PULL R1000");
            sendCommand("SOUR:ENER:REF:SOUR MAIN");
            sendCommand("SOUR:ENER:REF:PULL R1000");
            sendCommand("SOUR:ENER:OUTP:CONS " + config9320.getReferenceMeterPulseConstant().ToString());
            sendCommand("SOUR:ENER:OUTP:PULL OFF");
        }

        /// <summary>
        /// Current range and amplitude are sent before energy mode is chosen, matching the order
        /// used in SetupGPIBEquipmentForPulseTesting.
        /// </summary>
        public void setPowerFactorAndEnergyType(PTFlukeConfig config, PTPowerFactor pf, PTEnergyType et)
        {
            float current = config.getCurrent();

            if (!SetCurrentRange(current, false))
            {
                throw new Exception("Failed to set current range.");
            }
            sendCommand("SOUR:PHAS1:CURR:MHAR:HARM1 " + current.ToString(CultureInfo.InvariantCulture) + "," + pf.getPhaseAngle().ToString() );
            sendCommand("SOUR:PHAS1:CURR:STAT ON");
            sendCommand("SOUR:ENER:MODE TCOU");
            Thread.Sleep(1000);
            // The energy-type command string comes from et as-is.
            sendCommand(et.getFlukeSetting());
        }


        /// <summary>
        /// Writes the specified string to write.
        /// </summary>
        /// <param name="stringToWrite">The string to write.</param>
        public bool Write(string stringToWrite)
        {
            // Returns true without sending when external sending is off or GPIB is ignored, so
            // callers cannot tell a skipped write from a sent one.
            if (!DebugUtil.GetSendExternal()) return true;
            if (myIgnoreGPIB)
            {
                return true;
            }
            bool result = true;
            try
            {
                myDev.Write(stringToWrite);
                // Blocks until the device raises service request or message available, then a
                // further half second before the next command.
                myDev.Wait(GpibStatusFlags.RqsAndMav);//just wait for reads
                Thread.Sleep(500);
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }



        /// <summary>
        /// Throwing counterpart of Write. It skips on test mode rather than on IgnoreGPIB, and
        /// wraps device errors with the command text.
        /// </summary>
        public void sendCommand(string command)
        {
            if(!DebugUtil.GetSendExternal()) return;
            if(testMode) return;
            try {
                myDev.Write(command);
                myDev.Wait(GpibStatusFlags.RqsAndMav);//just wait for reads
                Thread.Sleep(500);
            } catch(Exception e){
                throw new Exception("Failed to send: " + command, e);
            }
        }

        /// <summary>
        /// Reads a string from the device.
        /// </summary>
        public string Read()
        {
            string retval = "";
            if (!myIgnoreGPIB)
            {
                try
                {
                    // CR and LF are stripped anywhere in the reply, not only at the end. Any read
                    // error yields an empty string.
                    retval = myDev.ReadString().Replace("\n","").Replace("\r","");
                }
                catch
                {
                }
                finally
                {
                }
            }
            return retval;
        }

 


    }
}
