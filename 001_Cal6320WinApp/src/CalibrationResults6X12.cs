/*
 * Collects calibration register values for 24 meters from comma-separated device responses and
 * renders them as a fixed-width table or as a labelled text block. CalibrationResults6X12 creates
 * one CalibrationMeterResult6X12 per meter, in order 01 to 24. Each set method splits one
 * response, checks its field count, and copies fields 1 through 24 (or 1 through 48) into the
 * matching meters, never reading field 0. A failed check stores a message in errorMsg and returns
 * false without touching any meter. The two output methods walk the meters in list order and
 * append each meter's own row or block under a shared header.
 */
using System;
using System.Collections;
using System.Text;

namespace Cal6320WinApp
{
	/*****************************************************************
	 The container for a meter's calibration register values.
	 *****************************************************************/
	public class CalibrationMeterResult6X12
	{
		/// <summary>
		/// Two-digit meter label given at construction; it leads both the table row and the OIF
		/// block.
		/// </summary>
		public string name;

		// PHCAL registers
		public string vrmsOS;
		/// <summary>
		/// Register values are kept as the raw response text, not as parsed numbers, and each stays
		/// null until the matching set method on CalibrationResults6X12 succeeds.
		/// </summary>
		public string irmOS;
		public string wattGain;
		public string vaGain;

		public string vScale;
		public string iScale;

		public string varg;
		public string phCal1;
		public string wattOS;
		public string varOS;
		public string phCal2;

		public CalibrationMeterResult6X12(string n)
		{
			name = n;
		}

		/// <summary>
		/// Builds one row whose column widths match the header written by
		/// CalibrationResults6X12.getTabularResults, 83 characters in all. For example, the name
		/// gets 5 and each scale value gets 12. Values longer than their width are not cut, so they
		/// push later columns right. The two newlines leave a blank line between meters.
		/// </summary>
		public string getTabularResults()
		{
			StringBuilder b = new StringBuilder();
			b.Append(String.Format("{0,-5}", name));
			b.Append(String.Format("{0,6}", vrmsOS));
			b.Append(String.Format("{0,6}", irmOS));
			b.Append(String.Format("{0,7}", wattGain));
			b.Append(String.Format("{0,7}", vaGain));
			b.Append(String.Format("{0,12}", vScale));
			b.Append(String.Format("{0,12}", iScale));
			b.Append(String.Format("{0,6}", varg));
			b.Append(String.Format("{0,4}", phCal1));
			b.Append(String.Format("{0,7}", wattOS));
			b.Append(String.Format("{0,7}", varOS));
			b.Append(String.Format("{0,4}", phCal2));
			b.Append("\n\n");
			return b.ToString();
		}

		/// <summary>
		/// Writes one labelled line per register, with labels padded to 17 characters, and ends
		/// with a blank line; the meter name appears twice, under two labels.
		/// </summary>
		public string getOifFormat(Unit unitInfo, string date, string phaseConfig)
		{
			StringBuilder b = new StringBuilder();
			b.Append("CalibrationMeterResult6X12\n");
			b.Append("meterName        " + name + "\n");
			b.Append("cmr6xname        " + name + "\n");
			b.Append("vrmsOS           " + vrmsOS + "\n");
			b.Append("irmOS            " + irmOS + "\n");
			b.Append("wattGain         " + wattGain + "\n");
			b.Append("vaGain           " + vaGain + "\n");
			// vScale and iScale must be set before this call because Equals is called on them; a
			// value made only of asterisks in this exact count is written as 0.0 instead of as
			// text.
			if (vScale.Equals("***********"))
				b.Append("vScale           0.0\n");
			else
				b.Append("vScale           " + vScale + "\n");
			if (iScale.Equals("***********"))
				b.Append("iScale           0.0\n");
			else
				b.Append("iScale           " + iScale + "\n");
			b.Append("varg             " + varg + "\n");
			b.Append("phCal1           " + phCal1 + "\n");
			b.Append("wattOS           " + wattOS + "\n");
			b.Append("varOS            " + varOS + "\n");
			b.Append("phCal2           " + phCal2 + "\n");
			b.Append("\n");
			return b.ToString();
		}
	}

	/*****************************************************************
	 The container for the calibration results of all 24 meters.
	 *****************************************************************/
	public class CalibrationResults6X12
	{
		/// <summary>
		/// Holds the 24 meters, where index i is meter number i+1; every set method relies on that
		/// order.
		/// </summary>
		private ArrayList meters;
		private string phaseConfig;
		/// <summary>
		/// Message from the last failed field-count check; a later success does not clear it.
		/// </summary>
		public string errorMsg;

		/// <summary>
		/// The phase configuration labels the table header and becomes the name line of the OIF
		/// output.
		/// </summary>
		public CalibrationResults6X12(string pc)
		{
			phaseConfig = pc;
			meters = new ArrayList();
			meters.Add(new CalibrationMeterResult6X12("01"));
			meters.Add(new CalibrationMeterResult6X12("02"));
			meters.Add(new CalibrationMeterResult6X12("03"));
			meters.Add(new CalibrationMeterResult6X12("04"));
			meters.Add(new CalibrationMeterResult6X12("05"));
			meters.Add(new CalibrationMeterResult6X12("06"));
			meters.Add(new CalibrationMeterResult6X12("07"));
			meters.Add(new CalibrationMeterResult6X12("08"));
			meters.Add(new CalibrationMeterResult6X12("09"));
			meters.Add(new CalibrationMeterResult6X12("10"));
			meters.Add(new CalibrationMeterResult6X12("11"));
			meters.Add(new CalibrationMeterResult6X12("12"));
			meters.Add(new CalibrationMeterResult6X12("13"));
			meters.Add(new CalibrationMeterResult6X12("14"));
			meters.Add(new CalibrationMeterResult6X12("15"));
			meters.Add(new CalibrationMeterResult6X12("16"));
			meters.Add(new CalibrationMeterResult6X12("17"));
			meters.Add(new CalibrationMeterResult6X12("18"));
			meters.Add(new CalibrationMeterResult6X12("19"));
			meters.Add(new CalibrationMeterResult6X12("20"));
			meters.Add(new CalibrationMeterResult6X12("21"));
			meters.Add(new CalibrationMeterResult6X12("22"));
			meters.Add(new CalibrationMeterResult6X12("23"));
			meters.Add(new CalibrationMeterResult6X12("24"));
		}

		public void setPhaseConfig(string pc)
		{
			phaseConfig = pc;
		}

		/// <summary>
		/// Only a minimum count is enforced. A response with more fields passes and the extras are
		/// ignored, while a shorter one sets errorMsg and fails.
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

		/// <summary>
		/// Split on commas, the response needs at least 25 fields. Field 0 is skipped and field i
		/// goes to meter i, so field 1 lands in meter 01 and field 24 in meter 24.
		/// </summary>
		public bool setVrmOS(string response)
		{
			string[] values = response.Split(Convert.ToChar(","));
			if (!checkResponse(values, 25, "Error while retrieving VRM OS values: " + response))
				return false;
			for (int i=1; i<=24; i++)
			{
				CalibrationMeterResult6X12 cmr = (CalibrationMeterResult6X12)meters[i-1];
				cmr.vrmsOS = values[i];
			}
			return true;
		}

		public bool setIrmOS(string response)
		{
			string[] values = response.Split(Convert.ToChar(","));
			if (!checkResponse(values, 25, "Error while retrieving IRM OS values: " + response))
				return false;
			for (int i=1; i<=24; i++)
			{
				CalibrationMeterResult6X12 cmr = (CalibrationMeterResult6X12)meters[i-1];
				cmr.irmOS = values[i];
			}
			return true;
		}
		/// <summary>
		/// One response carries two blocks for the same meters in 49 fields: fields 1 to 24 are
		/// watt gains and fields 25 to 48 are VA gains.
		/// </summary>
		public bool setWgVag(string response)
		{
			string[] values = response.Split(Convert.ToChar(","));
			if (!checkResponse(values, 49, "Error while retrieving WG VAG values: " + response))
				return false;
			for (int i=1; i<=48; i++)
			{
				CalibrationMeterResult6X12 cmr;
				if (i<=24)
				{
					cmr = (CalibrationMeterResult6X12)meters[i-1];
					cmr.wattGain = values[i];
				}
				else
				{
					// Subtracting 25 wraps the second block back to the start of the list, so
					// field 25 goes to meter 01 and field 48 to meter 24.
					cmr = (CalibrationMeterResult6X12)meters[i-25];
					cmr.vaGain = values[i];
				}
			}
			return true;
		}

		public bool setVScale(string response)
		{
			string[] values = response.Split(Convert.ToChar(","));
			if (!checkResponse(values, 25, "Error while retrieving VSCALE values: " + response))
				return false;
			for (int i=1; i<=24; i++)
			{
				CalibrationMeterResult6X12 cmr = (CalibrationMeterResult6X12)meters[i-1];
				cmr.vScale = values[i];
			}
			return true;
		}

		public bool setIScale(string response)
		{
			string[] values = response.Split(Convert.ToChar(","));
			if (!checkResponse(values, 25, "Error while retrieving ISCALE values: " + response))
				return false;
			for (int i=1; i<=24; i++)
			{
				CalibrationMeterResult6X12 cmr = (CalibrationMeterResult6X12)meters[i-1];
				cmr.iScale = values[i];
			}
			return true;
		}

		/// <summary>
		/// Like the other single-block setters, this one fills only its own register and leaves the
		/// rest as they were, so the set methods can be called in any order.
		/// </summary>
		public bool setVArg(string response)
		{
			string[] values = response.Split(Convert.ToChar(","));
			if (!checkResponse(values, 25, "Error while retrieving VARG values: " + response))
				return false;
			for (int i=1; i<=24; i++)
			{
				CalibrationMeterResult6X12 cmr = (CalibrationMeterResult6X12)meters[i-1];
				cmr.varg = values[i];
			}
			return true;
		}

		public bool setPHCal1(string response)
		{
			string[] values = response.Split(Convert.ToChar(","));
			if (!checkResponse(values, 25, "Error while retrieving PH CAL1 values: " + response))
				return false;
			for (int i=1; i<=24; i++)
			{
				CalibrationMeterResult6X12 cmr = (CalibrationMeterResult6X12)meters[i-1];
				cmr.phCal1 = values[i];
			}
			return true;
		}

		public bool setPHCal2(string response)
		{
			string[] values = response.Split(Convert.ToChar(","));
			if (!checkResponse(values, 25, "Error while retrieving PH CAL2 values: " + response))
				return false;
			for (int i=1; i<=24; i++)
			{
				CalibrationMeterResult6X12 cmr = (CalibrationMeterResult6X12)meters[i-1];
				cmr.phCal2 = values[i];
			}
			return true;
		}

		public bool setWattOS(string response)
		{
			string[] values = response.Split(Convert.ToChar(","));
			if (!checkResponse(values, 25, "Error while retrieving WATT OS values: " + response))
				return false;
			for (int i=1; i<=24; i++)
			{
				CalibrationMeterResult6X12 cmr = (CalibrationMeterResult6X12)meters[i-1];
				cmr.wattOS = values[i];
			}
			return true;
		}

		public bool setVAROS(string response)
		{
			string[] values = response.Split(Convert.ToChar(","));
			if (!checkResponse(values, 25, "Error while retrieving VAR OS values: " + response))
				return false;
			for (int i=1; i<=24; i++)
			{
				CalibrationMeterResult6X12 cmr = (CalibrationMeterResult6X12)meters[i-1];
				cmr.varOS = values[i];
			}
			return true;
		}


		// Logging methods
		///////////////////////////////////////////////////////////////////
		public string getTabularResults()
		{
			// Writes the phase line and the column header first; each header segment has the same
			// width as the matching per-meter format, so rows line up under it.
			StringBuilder b = new StringBuilder();
			b.Append("Phase " + phaseConfig + "\n\n");
			b.Append("METER");
			b.Append("  VRMS");
			b.Append("  IRMS");
			b.Append("  WGAIN");
			b.Append(" VAGAIN");
			b.Append("      VSCALE");
			b.Append("      ISCALE");
			b.Append("  VARG");
			b.Append(" PH1");
			b.Append(" WATTOS");
			b.Append("  VAROS");
			b.Append(" PH2\n");
            
			for (int i=0; i<meters.Count; i++)
			{
				CalibrationMeterResult6X12 cmr = (CalibrationMeterResult6X12)meters[i];
				b.Append(cmr.getTabularResults());
			}
			return b.ToString();
		}

		/// <summary>
		/// Writes a header with the phase configuration, the unit's serial number and the given
		/// date, then appends each meter's block in list order. unitInfo and its ConfigurationInfo
		/// must not be null, since both are dereferenced here.
		/// </summary>
		public string getOifFormat(Unit unitInfo, string date)
		{
			StringBuilder b = new StringBuilder();
			b.Append("CalibrationResults6X12\n");
			b.Append("name             " + phaseConfig + "\n");
			b.Append("serialNumber     " + unitInfo.ConfigurationInfo.SerialNumber + "\n");
			b.Append("testDate         "  + date + "\n\n");

			// Output each meter's values
			for (int i=0; i<meters.Count; i++)
			{
				CalibrationMeterResult6X12 cmr = (CalibrationMeterResult6X12)meters[i];
				// The same unitInfo, date and phaseConfig are passed through to every meter.
				b.Append(cmr.getOifFormat(unitInfo, date, phaseConfig));
			}
			return b.ToString();
		}

	}
}
