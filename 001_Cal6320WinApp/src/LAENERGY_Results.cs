/*
 * Requests LAENERGY readings for one phase over a number of line cycles through a Transaction and
 * stores them in the per-meter calibrations. The reply is split on commas, and field 1 must be
 * "0"; otherwise Get returns false and nothing is stored. For each sorted meter key, a
 * "meter:reading" field is read, rescaled for 3350 units and written into the Calibration slot
 * that the calibration type selects.
 */
using System;
using System.Collections;

namespace Cal6320WinApp
{
    public class LAENERGY_Results
    {
        public static bool Get(CalibrationsTable meterCalibrations, CalibrationType type, global::Cal6320WinApp.Model.UnitType unitType, float current, MeterPhase phase, int lineCycles, Transaction xaction)
        {
            string[] values = new string[100];
            string[] LAE = new string[2];
            string Response;
            Calibration calibration;
            int meterNum;
            int reading;
            bool returnCode = true;

            Response = xaction.Execute("<Get_LAENERGY>" + phase + "," + lineCycles + "</Get_LAENERGY>");
            values = Response.Split(Convert.ToChar(","));
            if (values[1] == "0")
            {
                ArrayList meters = new ArrayList(meterCalibrations.List.Keys);
                meters.Sort();
                for (short i = 0; i < meters.Count; i++)
                {
                    // The field position is the key plus 2, so key 3 reads values[5]. The meter
                    // number used for the lookup below comes from the text before the colon, not
                    // from the key.
                    LAE = values[Convert.ToInt32(meters[i].ToString()) + 2].Split(Convert.ToChar(":"));
                    meterNum = Convert.ToInt32(LAE[0]);
                    reading = Convert.ToInt32(LAE[1]);

                    if (unitType == global::Cal6320WinApp.Model.UnitType.Unit_3350)
                    {
                        // Divides by the current-dependent multiplier and rounds to a whole count;
                        // Math.Round uses banker's rounding here, so 2.5 becomes 2.
                        reading = (int)Math.Round(reading / GPIB.GetCurrentOffsetMultiplier(current), 0);
                    }

                    calibration = (Calibration)meterCalibrations.List[Convert.ToInt16(meterNum)];
                    switch (type)
                    {
                        case CalibrationType.Gain:
                            // A gain reading is also saved as the first power-offset reading and
                            // as the PF 1.0 phase reading, so one gain run fills all three.
                            calibration.GainCal.LAENERGY = reading;
                            calibration.PowerOffsetCal.LAENERGY_1 = reading;
                            calibration.PhaseCal.LAENERGY_PF_1_0 = reading;
                            break;
                        case CalibrationType.PowerOffset:
                            calibration.PowerOffsetCal.LAENERGY_2 = reading;
                            break;
                        case CalibrationType.Phase:
                            calibration.PhaseCal.LAENERGY_PF_0_5 = reading;
                            break;
                    }

                }
            }
            else
            { returnCode = false; }

            return returnCode;
        }
    }



}
