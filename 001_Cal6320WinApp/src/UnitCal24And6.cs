/*
 * Collects calibration register values read back from a unit for a set of meters, 24 unless told
 * otherwise, and formats them as text. Each set method takes one comma-separated response, checks
 * through checkResponse that it holds enough fields, and copies the fields in order into one
 * property of each CalibrationMeterResult6X12 in Meters. getTabularResults and getOifFormat then
 * walk Meters in the same order under a header built from phaseConfig. Only the constructor taking
 * a phase configuration creates Meters, which the set and get methods read.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace Cal6320WinApp
{
    public class UnitCal24And6
    {
        public int NumMeters { get; protected set; }
        public List<CalibrationMeterResult6X12> Meters { get; protected set; }
        public string phaseConfig { get; protected set; }
        public string errorMsg { get; set; }

        /// <summary>
        /// Only the count is recorded; Meters and phaseConfig stay null.
        /// </summary>
        public UnitCal24And6(int numMeters = 24)
        {
            this.NumMeters = numMeters;
        }

        public UnitCal24And6(string pc, int numMeters = 24)
        {
            this.NumMeters = numMeters;
            this.phaseConfig = pc;
            this.Meters = new List<CalibrationMeterResult6X12>();

            // Meters are named with two digits in order, so with 24 meters the names run from "01"
            // to "24", and list position i holds meter i+1.
            for (int i = 1; i <= NumMeters; i++)
            {
                Meters.Add(new CalibrationMeterResult6X12(String.Format("{0:00}", i)));
            }

        }

        public void setPhaseConfig(string pc)
        {
            this.phaseConfig = pc;
        }

        /// <summary>
        /// At least count fields are needed, and extra fields pass. On failure errorMsg keeps msg,
        /// which includes the whole response, and a later success does not clear it.
        /// </summary>
        private bool checkResponse(string[] values, int count, string msg)
        {
            if (values.Length < count)
            {
                errorMsg = msg;
                return false;
            }

            return true;

        }

        // set volts rms
        public bool setVrmOS(string response)
        {
            // The first field is skipped and values[1] onward map to Meters in list order: with 24
            // meters the response needs 25 fields, meter "01" gets values[1] and meter "24" gets
            // values[24]. Each single-value set method below uses the same layout.
            var values = response.Split(Convert.ToChar(","));

            // The check runs before any assignment, so a short response leaves every meter
            // unchanged.
            if (!checkResponse(values, (NumMeters + 1), "Error while retrieving VRM OS values: " + response))
                return false;

            int i = 1;
            // The length check uses NumMeters while this loop runs over Meters.Count; the two
            // match because the constructor fills the list to NumMeters.
            Meters.ForEach(mr => mr.vrmsOS = values[i++]);

            return true;

        }

        // set amps RMS
        public bool setIrmOS(string response)
        {

            var values = response.Split(Convert.ToChar(","));

            if (!checkResponse(values, (NumMeters + 1), "Error while retrieving IRM OS values: " + response))
                return false;

            int i = 1;
            Meters.ForEach(mr => mr.irmOS = values[i++]);

            return true;
        }

        // set watt gain and va gain
        public bool setWgVag(string response)
        {

            var values = response.Split(Convert.ToChar(","));

            // This response carries two blocks: with 24 meters, values[1] to values[24] are watt
            // gains and values[25] to values[48] are VA gains, 49 fields in all.
            if (!checkResponse(values, NumMeters * 2 + 1, "Error while retrieving WG VAG values: " + response))
                return false;

            int i = 1;
            Meters.ForEach(mr => mr.wattGain = values[i++]);
            // Both lambdas share i, so this second pass continues from where the watt-gain pass
            // stopped instead of restarting at 1.
            Meters.ForEach(mr => mr.vaGain = values[i++]);

            return true;
        }

        // set volts rms scaling multiplier
        public bool setVScale(string response)
        {
            var values = response.Split(Convert.ToChar(","));

            if (!checkResponse(values, NumMeters + 1, "Error while retrieving VSCALE values: " + response))
                return false;

            int i = 1;
            Meters.ForEach(mr => mr.vScale = values[i++]);

            return true;
        }

        // set amps rms scaling multiplier
        public bool setIScale(string response)
        {
            var values = response.Split(Convert.ToChar(","));

            if (!checkResponse(values, NumMeters + 1, "Error while retrieving ISCALE values: " + response))
                return false;

            int i = 1;
            Meters.ForEach(mr => mr.iScale = values[i++]);

            return true;
        }

        // set volt amp reactive gain
        public bool setVArg(string response)
        {
            var values = response.Split(Convert.ToChar(","));

            if (!checkResponse(values, NumMeters + 1, "Error while retrieving VARG values: " + response))
                return false;

            int i = 1;
            Meters.ForEach(mr => mr.varg = values[i++]);

            return true;
        }

        // set phase calibration register 1
        public bool setPHCal1(string response)
        {
            var values = response.Split(Convert.ToChar(","));

            if (!checkResponse(values, NumMeters + 1, "Error while retrieving PH CAL1 values: " + response))
                return false;

            int i = 1;
            Meters.ForEach(mr => mr.phCal1 = values[i++]);

            return true;
        }

        // set phase calibration register 2
        public bool setPHCal2(string response)
        {
            var values = response.Split(Convert.ToChar(","));

            if (!checkResponse(values, NumMeters + 1, "Error while retrieving PH CAL2 values: " + response))
                return false;

            int i = 1;
            Meters.ForEach(mr => mr.phCal2 = values[i++]);

            return true;
        }

        // set watt offset
        public bool setWattOS(string response)
        {
            var values = response.Split(Convert.ToChar(","));

            if (!checkResponse(values, NumMeters + 1, "Error while retrieving WATT OS values: " + response))
                return false;

            int i = 1;
            Meters.ForEach(mr => mr.wattOS = values[i++]);

            return true;
        }

        public bool setVAROS(string response)
        {
            var values = response.Split(Convert.ToChar(","));

            if (!checkResponse(values, NumMeters + 1, "Error while retrieving VAR OS values: " + response))
                return false;

            int i = 1;
            Meters.ForEach(mr => mr.varOS = values[i++]);

            return true;
        }

        public string getTabularResults()
        {
            StringBuilder sb = new StringBuilder();

            // Lines end with a bare \n, and each meter's row comes from its own getTabularResults,
            // in list order, under this single heading.
            sb.Append("Phase " + phaseConfig + "\n\n");
            sb.Append("METER");
            sb.Append("  VRMS");
            sb.Append("  IRMS");
            sb.Append("  WGAIN");
            sb.Append(" VAGAIN");
            sb.Append("      VSCALE");
            sb.Append("      ISCALE");
            sb.Append("  VARG");
            sb.Append(" PH1");
            sb.Append(" WATTOS");
            sb.Append("  VAROS");
            sb.Append(" PH2\n");

            for (int i = 0; i < Meters.Count; i++)
            {
                var mr = Meters[i];

                sb.Append(mr.getTabularResults());

            }

            return sb.ToString();
        }

        public string getOifFormat(Unit unitInfo, string date)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("CalibrationResults6X12\n");
            sb.Append("name             " + phaseConfig + "\n");
            // unitInfo must carry ConfigurationInfo for the serial; date is copied as given and is
            // also passed, with phaseConfig, to each meter's block.
            sb.Append("serialNumber     " + unitInfo.ConfigurationInfo.SerialNumber + "\n");
            sb.Append("testDate         " + date + "\n\n");

            for (int i = 0; i < Meters.Count; i++)
            {
                var mr = Meters[i];

                sb.Append(mr.getOifFormat(unitInfo, date, phaseConfig));

            }

            return sb.ToString();

        }
    }
}
