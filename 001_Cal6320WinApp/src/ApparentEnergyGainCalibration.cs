/*
 * Reads apparent-energy (LVAENERGY) counts from the meter for one phase and stores them on the
 * ApparentEnergyGainCalibration object of each calibration curve. GetLVAEnergyResults sends one
 * Get_LVAENERGY request over the Transaction it is given and checks the status field. It then
 * walks the calibration table's keys in sorted order, taking a "curve:count" field for each key
 * and writing the scaled count back to the matching Calibration. The Transaction given to the
 * constructor and the two hashtables are only stored and exposed; the request itself uses the
 * transaction passed to the method.
 */
namespace Cal6320WinApp {
  using System;
  using System.Collections;

  public class ApparentEnergyGainCalibration {

    //Private Members
    private Int32     myLVAENERGY;
    private Int32     myPhaseA_Ref0_LVAENERGY;
    private Single    myVA_Scale;
    private Hashtable     myVAGList;
    private Hashtable     myVA_ScaleList;
    private Transaction   myXaction;
    private string      myResults;
    // -----------
    // Public Interfaces
    // -----------
    public Int32 LVAENERGY {
      get {return myLVAENERGY;}
      set {myLVAENERGY=value;}
    }

    public Int32 PhaseA_Ref0_LVAENERGY {
      get {return myPhaseA_Ref0_LVAENERGY;}
      set {myPhaseA_Ref0_LVAENERGY=value;}
    }

    public Single VA_Scale {
      get {return myVA_Scale;}
      set {myVA_Scale=value;}
    }

    public Hashtable VAGList {
      get {return myVAGList;}
    }

    public Hashtable VA_ScaleList {
      get {return myVA_ScaleList;}
    }
    public Transaction Xaction {
      get {return myXaction;}
    }

    public string Results {
      get {return myResults;}
      set {myResults = value;}
    }
    //-----------
    // The Constructor
    //-----------
    public ApparentEnergyGainCalibration(Transaction Xaction) {
      myVAGList = new Hashtable();
      myVA_ScaleList = new Hashtable();
      myXaction = Xaction;
    }

    public bool GetLVAEnergyResults(CalibrationsTable meterCalibrations, float current, MeterPhase phase, int lineCycles, Transaction xaction) {
      string[] returnString = new string[100];
      string[] calSetString = new string[2];
      bool     setSucceeded = true;

      var response = xaction.Execute("<Get_LVAENERGY>" + phase + "," + lineCycles + "</Get_LVAENERGY>");
      returnString = response.Split(Convert.ToChar(","));
      // Field 1 is the status; any value other than "0" skips every update and returns false.
      if(returnString[1] == "0") {

        var keys = new System.Collections.ArrayList(meterCalibrations.List.Keys);
        keys.Sort();

        for (short i=0;i<keys.Count;i++) {
          // Key k reads comma field k+2, so key 1 reads field 3; the curve number inside that
          // field, not k, picks the Calibration to update.
          string cals = returnString[Convert.ToInt32(keys[i].ToString())+2];
          calSetString = cals.Split(Convert.ToChar(":"));
          int curve = Convert.ToInt32(calSetString[0]);
          var c = (Calibration)meterCalibrations.List[Convert.ToInt16(curve)];
          // For example, "2:1000" with a multiplier of 2 stores 500 on curve 2.
          c.ApparentEnergyGainCal.LVAENERGY = (int)(Math.Round((Convert.ToInt32(calSetString[1]) / GPIB.GetCurrentOffsetMultiplier(current)), 0));
        }
      } else {
        setSucceeded = false;
      }
      return setSucceeded;
    }
  }
}
