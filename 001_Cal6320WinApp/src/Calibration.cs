/*
 * Holds the inputs of one meter calibration run (two line-cycle counts, a voltage, two currents
 * and an impulse count per watt-hour) and creates one object per calibration step. All six step
 * objects receive the same Transaction, so every step sends its commands over one channel; Results
 * gathers text output.
 */
using System.Security.Cryptography.X509Certificates;
using Npgsql;
using NationalInstruments.NI4882;




namespace Cal6320WinApp
{
    public class Calibration
    {

        public Transaction Xaction { get; private set; }
        public float Voltage { get; private set; }
        public float Current { get; private set; }
        public float Current2 { get; private set; }
        public int LINCYC { get; private set; }
        public int LINCYC2 { get; private set; }


        public int ImpulseWattHour { get; private set; }



        public GainCalibration GainCal { get; set; }
        public PowerOffsetCalibration PowerOffsetCal { get; set; }
        public PhaseCalibration PhaseCal { get; set; }
        public RMSCalibration RMSCal { get; set; }
        public ApparentEnergyGainCalibration ApparentEnergyGainCal { get; set; }
        public SagAndPeakCalibration SagAndPeakCal { get; set; }


        // Calibration results

        public string Results { get; set; }

        /// <summary>
        /// Stores the arguments as given, with no range checks, then builds the step objects;
        /// Xaction is assigned first because each step object is handed this.Xaction.
        /// </summary>
        public Calibration(int lincyc, int lincyc2, float Voltage, float Current, float Current2,
                                int ImpulseWattHour, Transaction Xaction)
        {
            LINCYC = lincyc;
            LINCYC2 = lincyc2;
            this.Voltage = Voltage;
            this.Current = Current;
            this.Current2 = Current2;
            this.Xaction = Xaction;
            this.ImpulseWattHour = ImpulseWattHour;

            GainCal = new GainCalibration(this.Xaction);
            PowerOffsetCal = new PowerOffsetCalibration(this.Xaction);
            PhaseCal = new PhaseCalibration(this.Xaction);
            RMSCal = new RMSCalibration(this.Xaction);
            ApparentEnergyGainCal = new ApparentEnergyGainCalibration(this.Xaction);
            SagAndPeakCal = new SagAndPeakCalibration(this.Xaction);
        }


    }
}
