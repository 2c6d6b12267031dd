using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Dorsaro;

namespace Cal6320WinApp
{
    public class GainCalibration
    {
        private Transaction xaction = null;
        private string ipAddress = null;
        private CalibrationFrequency cf = null;
        private int laenergy = 0;
        private int cfden = 0;
        private int lincyc = 0;

        // Added following members so a new Single Phase 
        // calibration record can be written to the database
        private Hashtable powerGainList = null;                 // Collection of gain Coefficient objects
        private float w_Scale           = 0.0f;                 // W_Scale = P_cal * AT_cal / LAenergy / (1+GAIN_Phase/4096)
        private float accumulationTime  = 0.0f;
        private float voltage           = 0.0f;
        private float current           = 0.0f;                 // Amps
        private int   impulseWattHour   = 0;                    // Board.Energy.ImpulseWh
        private float powerKw           = 0;
        private string results          = null;

        public Transaction Xaction
        {
            get { return xaction; }
            private set { xaction = value; }
        }
        public string IpAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; }
        }
        public CalibrationFrequency CF
        {
            get { return cf; }
            private set { cf = value; }
        }
        public int LAENERGY
        {
            get { return laenergy; }
            set { laenergy = value; }
        }
        public int CFDEN
        {
            get { return cfden; }
            set { cfden = value; }
        }
        public int LINCYC
        {
            get { return lincyc; }
            private set { lincyc = value; }
        }
        public Hashtable PowerGainList
        {
            get { return powerGainList; }
            private set { powerGainList = value; }
        }
        public float W_Scale
        {
            get { return w_Scale; }
            private set { w_Scale = value; }
        }
        public float AccumulationTime
        {
            get { return accumulationTime; }
            private set { accumulationTime = value; }
        }
        public float Voltage
        {
            get { return voltage; }
            private set { voltage = value; }
        }
        public float Current
        {
            get { return current; }
            private set { current = value; }
        }
        public int ImpulseWattHour
        {
            get { return impulseWattHour; }
            private set { impulseWattHour = value; }
        }
        public float PowerKw
        {
            get { return powerKw; }
            private set { powerKw = value; }
        }
        public string Results
        {
            get { return results; }
            set { results = value; }
        }

        public bool PerformCalibration(short chip, MeterPhase phase, string wgXmlTag, int lincyc, float Voltage, float Current, float Frequency,
                                       int ImpulseWattHour, ThresholdLimits gainCalLimits)
        {
            // This only turns false when the gain has to be clamped to a limit.
            bool pass = true;   // assume the gain passed the threshold limit testing

            // Added to end of each logging call.
            Results += "\r\n";
            Results += "\tPhase: " + phase;
            Results += "\r\n";

            // Initialize CalParam class members to be used for updating database
            this.Voltage = Voltage;
            this.Current = Current;
            this.ImpulseWattHour = ImpulseWattHour;
            this.LINCYC = lincyc;
        
            // Calculate the meter's accumulation time
            AccumulationTime = LINCYC / (2.0f * Frequency);

            // Calculate the Power
            PowerKw = Voltage * Current;

            // Solve the new CF value for the meter...now we also set CF.Calculated property
            CF.Calculated = LAENERGY / (4.0f * AccumulationTime);

            // Desired CF value (also sets CF.Desired property)
            CF.Desired = (PowerKw * ImpulseWattHour) / 3600.0f;

            // Adjust the constant if 0 exists already in the meter
            if (CFDEN == 0)
            {
                // A CFDEN of 0 means none is set yet, so it is derived from the ratio of the
                // calculated CF to the desired CF. Math.Round rounds halves to even, so 1025 / 2.0
                // = 512.5 gives 512. Once set, CFDEN is kept on later calls with this instance.
                CFDEN = Convert.ToInt32(Math.Round((CF.Calculated / CF.Desired), 0));
                if (CFDEN > 4095)
                {
                    // The value is clamped to 4095 at the top only; no lower bound is applied
                    // here.
                    CFDEN = 4095;   // 0xFFF
                }
            }

            // The CF that the meter would read before any gain calibration set properties CF.New and CF.Error
            CF.New = CF.Calculated / CFDEN;
            // CF.Error is a ratio, so 1.0 means the CF already matches and no gain is needed.
            CF.Error = CF.New / CF.Desired;

            // Calculate the new calibration gain value
            // Initialize PowerGain obj and add to hashtable for writing to database
            PowerGain pg = new PowerGain(wgXmlTag);

            // When LAENERGY is 0, no gain is computed and no limit check runs, so pass stays true
            // and pg.Value keeps whatever PowerGain gave it.
            if (LAENERGY != 0)
            {
                // Gain in 1/4096 steps that brings the CF of this phase to the desired CF.
                // Example: LINCYC 100 at 50 Hz gives AccumulationTime 1.0 s. With LAENERGY 4100,
                // CFDEN 512 and desired CF 2.0, the inner term is 2.0 * 4/4100 * 512 = 0.99902, so
                // (0.99902 - 1) * 4096 = -3.996, which rounds to -4.
                pg.Value = Convert.ToInt32(Math.Round((((CF.Desired * (4f * AccumulationTime / LAENERGY) * CFDEN) - 1f) * 4096f), 0)); 

                // An out-of-range gain is clamped to the nearest limit and still stored and used
                // for W_Scale, but the phase is reported as failed.
                if (pg.Value < (int)gainCalLimits.LowerValue)
                {
                    pg.Value = (int)gainCalLimits.LowerValue;
                    pass = false;
                }
                else if (pg.Value > (int)gainCalLimits.UpperValue)
                {
                    pg.Value = (int)gainCalLimits.UpperValue;
                    pass = false;
                }
            }

            // Store the gain calibration correction factor which is really needed to calculate Watt_Scale
            pg.CorrectionFactor = 1.0f + (pg.Value / 4096.0f);

            // Store this after calculating the Gain_Phase constant so you can use the adjusted value for Watt_Scale!
            CF.Adjusted = CF.New * pg.CorrectionFactor;     // update CF Adjusted property ... Note - 4096 = 1 << 12

            // Save out the Watt_Scale calibration value.
            // Only need to do this once since all meters based on core have a
            // single W_scale.  For the post-6250 sample meters, it is only necessary
            // to write the W_scale to one of the four gain registers for each chip.
            // Store the W_Scale from the first time through the loop
            if (W_Scale == 0.0f)
            {
                if (LAENERGY != 0)
                {
                    // Dividing by the correction factor makes W_Scale reflect the gain that was
                    // actually stored, including a clamped gain.
                    W_Scale = PowerKw * AccumulationTime / LAENERGY / pg.CorrectionFactor;
                }
            }

            // Each time a gain is calculated then store it in our table of IObjects
            Coefficient c = new Coefficient(pg.Value, pg.Value.GetType().ToString(), pass);
            // Hashtable.Add throws on a duplicate key, so each wgXmlTag may be calibrated only
            // once per instance.
            PowerGainList.Add(pg.XmlTag, c);

            // Added to end of each logging call.
            Results += "\t\tLAENERGY = " + LAENERGY + "\r\n";
            Results += "\t\tCFDEN = " + CFDEN + "\r\n";
            Results += "\t\tW_Scale = " + W_Scale + "\r\n";
            Results += "\t\t" + pg.XmlTag + " = " + pg.Value + "\r\n";

            return pass;
        }

        /// <summary>
        /// PowerGainList and CF are created here because PerformCalibration writes into both
        /// without checking them for null.
        /// </summary>
        public GainCalibration(Transaction Xaction)
        {
            this.cf = new CalibrationFrequency();
            PowerGainList = new Hashtable();

            this.Xaction = Xaction;
        }
    }

    public class ParamInfo
    {
        private string xmlTag = null;
        private int value     = 0;

        public string XmlTag
        {
            get { return xmlTag; }
            set { xmlTag = value; }
        }
        public int Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public ParamInfo(string tag, int value)
        {
            this.XmlTag = tag;
            this.Value  = value; 
        }
    }

    public class CalParamInfo
    {
        private MeterPhase phase = MeterPhase.kNotSet;
        private int sequenceIndex = 0;

        // Data base fields that will be written to CS_Calibration during a successful System Calibration run
        private ParamInfo gainCalInfo = null;
        private ParamInfo powerOffsetCalInfo = null;
        private ParamInfo phaseCalInfo = null;

        public MeterPhase Phase
        {
            get { return phase; }
            set { phase = value; }
        }
        public int SequenceIndex
        {
            get { return sequenceIndex; }
            set { sequenceIndex = value; }
        }
        public ParamInfo GainCalInfo
        {
            get { return gainCalInfo; }
            set { gainCalInfo = value; }
        }
        public ParamInfo PowerOffsetCalInfo
        {
            get { return powerOffsetCalInfo; }
            set { powerOffsetCalInfo = value; }
        }
        public ParamInfo PhaseCalInfo
        {
            get { return phaseCalInfo; }
            set { phaseCalInfo = value; }
        }

        public CalParamInfo(MeterPhase phase, int sequenceIndex)
        {
            this.Phase = phase;
            this.SequenceIndex = sequenceIndex;

            // The tags combine the phase name, a parameter name and the sequence index, for
            // example "...WG_2" for index 2. They must match the tags used elsewhere when values
            // are stored.
            this.GainCalInfo = new ParamInfo(phase.ToString() + "WG_" + sequenceIndex.ToString(), 0);
            this.PowerOffsetCalInfo = new ParamInfo(phase.ToString() + "APOS_" + sequenceIndex.ToString(), 0);
            this.PhaseCalInfo = new ParamInfo(phase.ToString() + "PHCAL_" + sequenceIndex.ToString(), 0);
        }
    }

    public class CalParamInfoTable
    {
        private Hashtable list;

        public Hashtable List
        {
            get { return list; }
            set { list = value; }
        }

        public CalParamInfoTable()
        {
            List = new Hashtable();
        }
    }
}
