using System;
using System.Collections;

namespace Cal6320WinApp
{
	/// <summary>
	/// Works out one phase's phase correction from two energy readings over the same line cycles:
	/// one at power factor 1 and one with the current lagging by 60 degrees (power factor 0.5).
	/// Each phase tag is stored once in PhaseList.
	/// </summary>
	public class PhaseCalibration
	{
		// One PHCAL step delays the current channel by 2.4 us; the register holds -32..31.
		const double PhcalStepSeconds = 2.4e-6;
		const int PhcalMin = -32;
		const int PhcalMax = 31;

		public Transaction Xaction { get; private set; }
		public int LAENERGY_PF_1_0 { get; set; }
		public int LAENERGY_PF_0_5 { get; set; }
		public int PHCAL { get; private set; }
		public Hashtable PhaseList { get; private set; }
		public string Results { get; set; }

		public PhaseCalibration(Transaction xaction)
		{
			PhaseList = new Hashtable();
			Xaction = xaction;
		}

		public bool PerformCalibration(MeterPhase phase, string phXmlTag, float Frequency)
		{
			bool res = true;
			// With a phase error e the ratio of the two readings is cos(60+e)/cos(e)
			// = 0.5 - sin(60) tan(e), so tan(e) = (1 - 2 ratio) / sqrt(3).
			double ratio = LAENERGY_PF_1_0 == 0 ? 0.5 : (double)LAENERGY_PF_0_5 / LAENERGY_PF_1_0;
			double error = Math.Atan((1 - 2 * ratio) / Math.Sqrt(3));
			PHCAL = (int)Math.Round(error / (2 * Math.PI * Frequency * PhcalStepSeconds));
			if (PHCAL < PhcalMin)
			{
				PHCAL = PhcalMin;
				res = false;
			}
			else if (PHCAL > PhcalMax)
			{
				PHCAL = PhcalMax;
				res = false;
			}
			PhaseList.Add(phXmlTag, new Coefficient(PHCAL, PHCAL.GetType().ToString(), res));
			Results += "\t\tLAENERGY PF 1.0 = " + LAENERGY_PF_1_0 + ", PF 0.5 = " + LAENERGY_PF_0_5 + "\r\n";
			Results += "\t\t" + phXmlTag + " = " + PHCAL + "\r\n";
			return res;
		}
	}
}
