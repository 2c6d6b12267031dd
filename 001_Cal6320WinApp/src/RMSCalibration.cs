/*
 * Records one meter's RMS calibration points: the DAC readings taken at a low and a high voltage
 * and current, alongside the applied values, plus scale and offset fields. GetRmsInfo sends a
 * Get_VRMS or Get_IRMS command through a Transaction and splits the comma-separated reply. When
 * the status field is "0", it writes each meter's selected reading into the RMSCal of the matching
 * Calibration in the table. The four hashtables are created in the constructor; their setters are
 * private, so callers can fill them but not replace them.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Cal6320WinApp.Model;
using System.Collections.Generic;

namespace Cal6320WinApp
{
	public class RMSCalibration
	{
		private int _loIRms;
		/// <summary>
		/// This correlates to the DAC while calibrating 0.25 (or smallest) Current coil.
		/// </summary>
		public int LoIRms
		{
			get{ return _loIRms; }
			set{ _loIRms = value; }
		}
		
		private int _hiIRms;
		/// <summary>
		/// This correlates to the DAC while calibrating full scale of Current coil.
		/// </summary>
		public int HiIRms
		{
			get{ return _hiIRms; }
			set{ _hiIRms = value; }
		}
		private int _loVRms;
		/// <summary>
		/// This correlates to the DAC while calibrating a nominal voltage (277 or 69)
		/// </summary>
		public int LoVRms
		{
			get{ return _loVRms; }
			set{ _loVRms = value; }
		}
		private int _hiVRms;
		/// <summary>
		/// This correlates to the DAC while calibrating a full scale (600 or 150) voltage.
		/// </summary>
		public int HiVRms
		{
			get{ return _hiVRms; }
			set{ _hiVRms = value; }
		}
		/// <summary>
		/// Voltage Rms output scalar
		/// </summary>
		private float _vRmsScale;
		public float VRmsScale
		{
			get{ return _vRmsScale; }
			set{ _vRmsScale = value; }
		}
		/// <summary>
		/// Current Rms output scalar
		/// </summary>
		private float _iRmsScale;
		public float IRmsScale
		{
			get{ return _iRmsScale; }
			set{ _iRmsScale = value; }
		}
		private float _hiCurrent;
		public float HiCurrent
		{
			get { return _hiCurrent; }
			set { _hiCurrent = value; }
		}
		private float _loCurrent;
		public float LoCurrent
		{
			get { return _loCurrent; }
			set { _loCurrent = value; }
		}
		private float _hiVoltage;
		public float HiVoltage
		{
			get { return _hiVoltage; }
			set { _hiVoltage = value; }
		}
		private float _loVoltage;
		public float LoVoltage
		{
			get { return _loVoltage; }
			set { _loVoltage = value; }
		}
		private System.Collections.Hashtable _vrmsOffsetList;
		public System.Collections.Hashtable VRmsOffsetList
		{
			get{ return _vrmsOffsetList; }
		    private set{ _vrmsOffsetList = value; }
		}
		private System.Collections.Hashtable _irmsOffsetList;
		public System.Collections.Hashtable IRmsOffsetList
		{
			get{ return _irmsOffsetList; }
		    private set{ _irmsOffsetList = value; }
		}
		private System.Collections.Hashtable _vrmsScaleList;
		public System.Collections.Hashtable VRmsScaleList
		{
			get{ return _vrmsScaleList; }
		    private set{ _vrmsScaleList = value; }
		}
		private System.Collections.Hashtable _irmsScaleList;
		public System.Collections.Hashtable IRmsScaleList
		{
			get{ return _irmsScaleList; }
		    private set{ _irmsScaleList = value; }
		}
		private Transaction _xaction;
		/// <summary>
		/// Transaction object for communicating with the unit under test.
		/// </summary>
		public Transaction Xaction
		{
			get{ return _xaction; }
		    private set{ _xaction = value; }
		}
		private string _results;
		
		public string Results
		{
			get{ return _results; }
			set{ _results = value; }
		}
		/// <summary>
		/// The Transaction is kept in Xaction, but GetRmsInfo uses its own xaction argument
		/// instead.
		/// </summary>
		public RMSCalibration(Transaction Xaction)
		{
			VRmsOffsetList = new Hashtable();
			VRmsScaleList = new Hashtable();
			IRmsOffsetList = new Hashtable();
			IRmsScaleList = new Hashtable();
			this.Xaction = Xaction;
		}
		
		/// <summary>
		/// Sends the command and splits the raw reply on commas; callers pick fields by position.
		/// </summary>
		private static string[] Get(Transaction xaction, string command)
		{
		    string retString = xaction.Execute(command);
		    return retString.Split(Convert.ToChar(","));
		}
		
		public static string[] GetVRmsParms(Transaction xaction)
		{
		    return Get(xaction, "<Get_VRMS></Get_VRMS>");
		}

	    public static string[] GetIRmsParms(Transaction xaction)
		{
		    return Get(xaction, "<Get_IRMS></Get_IRMS>");
		}
		
		/// <summary>
		/// Returns false, with nothing written, when calType is outside the four RMS cases or when
		/// the reply's second field is not "0".
		/// </summary>
		public bool GetRmsInfo(CalibrationsTable meterCalibrations, float voltage, float current, RMSCalibrationType calType, int rmsResultSequenceIndex, Transaction xaction)
		{
			string[] rmsParms = new string[100];
			string[] rmsParm = new string[2];
			string[] rmsValues = new string[3];
			Calibration meterCal;
			int meterIndex;
			bool rc = true;
			
            switch (calType)
            {
                case RMSCalibrationType.LoVRms:
                case RMSCalibrationType.HiVRms:
                    rmsParms = GetVRmsParms(xaction);
                    break;
                case RMSCalibrationType.LoIRms:
                case RMSCalibrationType.HiIRms:
                    rmsParms = GetIRmsParms(xaction);
                    break;
                default:
                    return false;
            }
            if (rmsParms[1] == "0")
			{

                // Keys are sorted so fields are read in ascending key order; key k reads reply
                // field k+2, because the first two fields come before the per-meter data.
                var keys = new ArrayList(meterCalibrations.List.Keys);
                keys.Sort();

                for(short j = 0; j < keys.Count; j++)
                {
                    // Each field looks like "meter:reading/reading/...". For key 1, reply field 3,
                    // say "1:512/520/530", gives meterIndex 1, and with rmsResultSequenceIndex 1
                    // it gives the reading 520.
                    string field = rmsParms[Convert.ToInt32(keys[j].ToString()) + 2];
                    char[] splitChar = { Convert.ToChar(":") };
                    rmsParm = field.Split(splitChar);
                    meterIndex = Convert.ToInt32(rmsParm[0]);
                    // The Calibration is chosen by the meter number inside the field, not by the
                    // loop key, so the two must agree for the intended meter to be updated.
                    meterCal = (Calibration)(meterCalibrations.List[Convert.ToInt16(meterIndex)]);
                    string readings = rmsParm[1];
                    char[] slash = { Convert.ToChar("/") };
                    rmsValues = readings.Split(slash);

	                // Each case stores the applied voltage or current next to the reading taken at
	                // it, so each RMSCal holds matching low and high pairs.
	                switch (calType)
	                {
	                    case RMSCalibrationType.HiVRms:
	                        meterCal.RMSCal.HiVoltage = voltage;
	                        meterCal.RMSCal.HiVRms = Convert.ToInt32(rmsValues[rmsResultSequenceIndex]);
	                        break;
	                    case RMSCalibrationType.LoVRms:
	                        meterCal.RMSCal.LoVoltage = voltage;
	                        meterCal.RMSCal.LoVRms = Convert.ToInt32(rmsValues[rmsResultSequenceIndex]);
	                        break;
	                    case RMSCalibrationType.HiIRms:
	                        meterCal.RMSCal.HiCurrent = current;
	                        // Current readings are divided by GPIB.GetCurrentOffsetMultiplier for
	                        // the applied current and rounded to a whole number. A reading of 1000
	                        // with a multiplier of 4 gives 250, and since Math.Round rounds halves
	                        // to even, a quotient of 2.5 would give 2.
	                        meterCal.RMSCal.HiIRms = (int)Math.Round(Convert.ToInt32(rmsValues[rmsResultSequenceIndex]) / GPIB.GetCurrentOffsetMultiplier(current), 0);
	                        break;
	                    case RMSCalibrationType.LoIRms:
	                        meterCal.RMSCal.LoCurrent = current;
	                        meterCal.RMSCal.LoIRms = (int)Math.Round(Convert.ToInt32(rmsValues[rmsResultSequenceIndex]) / GPIB.GetCurrentOffsetMultiplier(current), 0);
	                        break;

	                }
                }
			} //end if
			else//There is an error, report it.
			{
				rc = false;
			} //end else
			return rc;
		}
	}
}
