/*
 * Holds one calibration's sag-cycle, sag-level and peak coefficients and fills them from a meter
 * reply. GetInfo sends a Get_Sag or Get_Peak command through a Transaction and splits the
 * comma-separated answer. For each key of meterCalibrations.List in sorted order, it reads a
 * "calId:value" field, adjusts the value, and adds a Coefficient to that calibration's own
 * SagAndPeakCal lists. The constructor seeds only the cycle count.
 */
using System;
using System.Collections;

namespace Cal6320WinApp
{
    public class SagAndPeakCalibration
    {
        public enum CalibrationType
        {
            Sag,
            Peak
        }

        private Hashtable mySagCyclesList;
        private Hashtable mySagList;
        private Hashtable myPeakList;
        private Transaction myXaction;
        private string myResults;

        #region Accessors
        public Hashtable SagCyclesList
        {
            get { return mySagCyclesList; }
        }
        public Hashtable SagList
        {
            get { return mySagList; }
        }
        public Hashtable PeakList
        {
            get { return myPeakList; }
        }
        public Transaction Xaction
        {
            get { return myXaction; }
        }
        public string Results
        {
            get { return myResults; }
            set { myResults = value; }
        }
        #endregion

        /// <summary>
        /// The raw reply is split on commas, so field 1 is the status and per-calibration fields
        /// begin at index 2.
        /// </summary>
        private static string[] Get(Transaction xaction, string command)
        {
            string xactionResult = xaction.Execute(command);
            return xactionResult.Split(Convert.ToChar(","));
        }
        public static string[] GetSagParms(Transaction xaction)
        {
            return Get(xaction, "<Get_Sag></Get_Sag>");
        }
        public static string[] GetPeakParms(Transaction xaction)
        {
            return Get(xaction, "<Get_Peak></Get_Peak>");
        }

        /// <summary>
        /// Only SAGCYC, fixed at 6, is added here, while SAGLVL and VPEAK are added later by
        /// GetInfo on the target calibration's own instance.
        /// </summary>
        public SagAndPeakCalibration(Transaction Xaction)
        {
            mySagList = new Hashtable();
            myPeakList = new Hashtable();
            mySagCyclesList = new Hashtable();
            int nCycle = 6;
            Coefficient coef = new Coefficient(nCycle, nCycle.GetType().ToString(), true);
            mySagCyclesList.Add("SAGCYC", coef);
            myXaction = Xaction;
        }

        public bool GetInfo(CalibrationsTable meterCalibrations, CalibrationType calType, Transaction xaction)
        {
            // The 100-element array is replaced by the split reply, so its size places no limit on
            // how many fields are read.
            string[] reply = new string[100];
            string[] parms = new string[2];
            int val;
            Coefficient coef;
            Calibration calibration;
            int calId;
            bool returnVal = true;

            switch (calType)
            {
                case (CalibrationType.Peak):
                    reply = GetPeakParms(xaction);
                    break;
                case (CalibrationType.Sag):
                    reply = GetSagParms(xaction);
                    break;
                default:
                    return false;
            }

            // Only a reply whose second field is "0" is parsed, and any other value makes GetInfo
            // return false without changing any list.
            if (reply[1]=="0")
            {
                ArrayList keylist = new ArrayList(meterCalibrations.List.Keys);
                keylist.Sort();
                for (short j=0; j < keylist.Count; j++)
                {
                    // Key k reads field k+2. For reply "x,0,0:10,1:20", key 1 reads "1:20", giving
                    // calId 1 and val 20.
                    parms = reply[Convert.ToInt32(keylist[j].ToString()) + 2].Split(Convert.ToChar(":"));
                    calId = Convert.ToInt32(parms[0]);
                    // The calibration is found by the id inside the field, converted to Int16, not
                    // by the key that chose the field.
                    calibration = (Calibration)meterCalibrations.List[Convert.ToInt16(calId)];
                    val = Convert.ToInt32(parms[1]);
                    switch (calType)
                    {
                        case (CalibrationType.Peak):
                            // Peak is stored as the reply value plus 3, so 20 becomes 23.
                            coef = new Coefficient(val + 3, val.GetType().ToString(), true);
                            // Hashtable.Add throws ArgumentException on an existing key, so a
                            // second GetInfo of the same type for the same calibration throws.
                            calibration.SagAndPeakCal.PeakList.Add("VPEAK", coef);
                            break;
                        case (CalibrationType.Sag):
                            // Sag level is stored as the reply value minus 2, so 20 becomes 18.
                            coef = new Coefficient(val - 2, val.GetType().ToString(), true);
                            calibration.SagAndPeakCal.SagList.Add("SAGLVL", coef);
                            break;
                    }
                }
            }
            else
                returnVal = false;

            return returnVal;
        }
    }
}
