using System;
using System.Collections;

namespace Cal6320WinApp
{
   /* To support remanufacturing, SFGs that share the same platform,
    * but have a different marketing name will need to store the
    * part revision letter rather than the revision ID.
    * 
    * This is because different marketing locations could append .01 to
    * an older revision than the current revision for the other marketing
    * location.  The result would be 2 different marketing revision ids.
    *
    * Example:
    *    A new marketing location (Marketing 2) shares the same platform
    *    for the 500-003-02 (PM6320) and that platform already exists 
    *    at another marketing location and has been produced already.  
    *    Let's assume that it has been produced with various engineering 
    *    change notices (ECNs), which are product revisions, causing the 
    *    revision ID to be something like 500-003-01.01.   This is the 
    *    current revision ID for all existing marketing locations.  The 
    *    new marketing location must use the latest marketing revision letter 
    *    for the 500-003 platform (e.g. B).   If it starts with its own 
    *    default (.01) it would conflict with the existing 
    *    [marketing 1]revision ID(.01.01).
    *    Therefore, the [marketing 2]revision ID would become 500-003-02.01.01 
    *    even though it was the first marketing revision for that location.
    *    However, every other existing marketing location would remain untouched.  
    *    Instead, the marketing location-specific part number (e.g. 500-003-02) 
    *    would be unique for "Marketing 2", so if each marketing location only
    *    increments their specific part number based on their revision tables,
    *    rather than looking at a majority of MMI rev IDs, then they will be 
    *    able to increment their revision ID properly.
    * 
    * To solve this issue, the MMI for all existing SFGs (PM6320, PM6312, 
    * PM6412, and PM6212) will need to set their [umgr].default.notetipRev
    * in MMI to something like B.00, so that the first revision ID stored will be 
    * that for the next marketing revision.
    *
    * To support this system change in Cermetek Controller, all 
    * [umgr].default.notetipRev entries in the property files will have to 
    * be changed to "A.00", so that the default entry will only apply if no 
    * revision number is identified during startup in READ_IDS.
     */
     
	
	/// <summary>
	/// Summary description for MmiManufacturingInfo.
	/// </summary>
	/// 
    public class MmiInfo
    {
        protected string partNumber;
        protected string partNumber1;
        protected string partNumber2;
        protected string partNumber3;

        protected string revisionNumber;
        protected string revisionLetter;
        protected string revisionID;
        
        protected string serialNumber;        
        protected string serialManufacturer;       
        protected string serialYear;
        protected string serialWeek;
        protected string serialID;

        public MmiInfo(string pn, string rn)
        {
            partNumber = pn;
            revisionNumber = rn;
            serialNumber = "";
            initialize();
        }

        public MmiInfo(string pn, string rn, string sn)
        {
            partNumber = pn;
            revisionNumber = rn;
            serialNumber = sn;
            initialize();
        }

        /// <summary>
        /// The part number must have at least three '-'-separated fields, e.g. "500-003-01" splits
        /// to 500, 003, 01, and the revision must contain a '.', e.g. "B.01" gives letter B and ID
        /// 01; otherwise the constructor throws.
        /// </summary>
        private void initialize()
        {
            string[] values = partNumber.Split(Convert.ToChar("-"));
            partNumber1 = values[0];
            partNumber2 = values[1];
            partNumber3 = values[2];

            string[] revisionNumberValues = revisionNumber.Split(Convert.ToChar("."));
            revisionLetter = revisionNumberValues[0];
            revisionID = revisionNumberValues[1];

            // A non-empty serial must have at least 10 characters: 2 manufacturer, 2 year, 2 week,
            // 4 ID; e.g. "AB12340007" gives AB, 12, 34, 0007. Shorter serials throw.
            if (serialNumber.Length > 0)
            {
                serialManufacturer = serialNumber.Substring(0, 2);
                serialYear = serialNumber.Substring(2, 2);
                serialWeek = serialNumber.Substring(4, 2);
                serialID = serialNumber.Substring(6, 4);
            }
        }

        public void debugPrint()
        {
            Console.WriteLine("pn    " + partNumber);
            Console.WriteLine("pn1   " + partNumber1);
            Console.WriteLine("pn2   " + partNumber2);
            Console.WriteLine("pn3   " + partNumber3);
            Console.WriteLine("rev   " + revisionNumber);
            Console.WriteLine("revL  " + revisionLetter);
            Console.WriteLine("revID " + revisionID);
            Console.WriteLine("ser   " + serialNumber);
            Console.WriteLine("serMM " + serialManufacturer);
            Console.WriteLine("serYY " + serialYear);
            Console.WriteLine("serWW " + serialWeek);
            Console.WriteLine("serID " + serialID);
        }

        public string getPartNumber()
        {
            return partNumber;
        }
        public string getPartNumber1()
        {
            return partNumber1;
        }
        public string getPartNumber2()
        {
            return partNumber2;
        }
        public string getPartNumber3()
        {
            return partNumber3;
        }
        public string getRevisionNumber()
        {
            return revisionNumber;
        }
        public string getRevisionLetter()
        {
            return revisionLetter;
        }
        public string getRevisionID()
        {
            return revisionID;
        }        
        public string getSerialNumber()
        {
            return serialNumber;
        }
        public string getSerialManufacturer()
        {
            return serialManufacturer;
        }
        public string getSerialYear()
        {
            return serialYear;
        }
        public string getSerialWeek()
        {
            return serialWeek;
        }
        public string getSerialID()
        {
            return serialID;
        }
    }

    public class MmiMarketingInfo : MmiInfo 
    {
        public MmiMarketingInfo(string pn, string rn) : base(pn, rn)
        {
        }

        public MmiMarketingInfo(string pn, string rn, string sn) : base(pn, rn, sn)
        {
        }        
    }

    public class MmiMechanicalInfo : MmiInfo 
    {
        public MmiMechanicalInfo(string pn, string rn) : base(pn, rn)
        {
        }

        public MmiMechanicalInfo(string pn, string rn, string sn) : base(pn, rn, sn)
        {
        }       
    }

    public class MmiMainAssemblyInfo : MmiInfo 
    {
        public MmiMainAssemblyInfo(string pn, string rn) : base(pn, rn)
        {
        }

        public MmiMainAssemblyInfo(string pn, string rn, string sn) : base(pn, rn, sn)
        {
        }      
    }

    public class MmiDaughterAssemblyInfo : MmiInfo 
    {
        public MmiDaughterAssemblyInfo(string pn, string rn) : base(pn, rn)
        {
        }

        public MmiDaughterAssemblyInfo(string pn, string rn, string sn) : base(pn, rn, sn)
        {
        }        
    }

    public class MmiAdapterAssemblyInfo : MmiInfo 
    {
        public MmiAdapterAssemblyInfo(string pn, string rn) : base(pn, rn)
        {
        }

        public MmiAdapterAssemblyInfo(string pn, string rn, string sn) : base(pn, rn, sn)
        {
        }        
    }


    public class MmiUnitSpec
    {
        private SFGSpec sfgSpec;
        private UnitSkin skin;
        private string key;

        private MmiMarketingInfo marketingInfo;
        private MmiMechanicalInfo mechanicalInfo;
        private MmiMainAssemblyInfo mainAssemblyInfo;
        private MmiDaughterAssemblyInfo daughterAssemblyInfo;
        private MmiAdapterAssemblyInfo adapterAssemblyInfo;

        public MmiUnitSpec(SFGEnum sfge, UnitSkinEnum se)
        {
            sfgSpec = SFGPresets.getSFGSpec(sfge);
            skin = UnitSkinPresets.getSkin((int)se);
            // The key is the SFG number followed directly by the skin number as text;
            // getDefaultInfo must build it the same way, or lookups return null.
            key = ((int)sfge) + "" + (int)se;
        }

        public MmiUnitSpec(SFGEnum sfge)
        {
            sfgSpec = SFGPresets.getSFGSpec(sfge);
            skin = null;
            key = ((int)sfge) + "";
        }

        /* ********************
         * REMANUFACTURING NOTE
         *
         * For setMarketingInfo() with SFGs that support
         * remanufacturing (i.e. PM6320)
         * revisionNumber "B.00" will be replaced by the 
         * most up to date marketing revision letter once the
         * X.00 version has been built
         * ********************/
        public void setMarketingInfo(string pn, string rn)
        {
            marketingInfo = new MmiMarketingInfo(pn, rn);
        }


        /* ********************
         * REMANUFACTURING NOTE
         * No change to this method for
         * remanufacturing
         * ********************/
        public void setMechanicalInfo(string pn, string rn)
        {
            mechanicalInfo = new MmiMechanicalInfo(pn, rn);
        }

        /* ********************
         * REMANUFACTURING NOTE
         * No change to this method for
         * remanufacturing
         * ********************/
        public void setMainAssemblyInfo(string pn, string rn)
        {
            mainAssemblyInfo = new MmiMainAssemblyInfo(pn, rn);
        }
        
        /* ********************
         * REMANUFACTURING NOTE
         * No change to this method for
         * remanufacturing
         * ********************/        
        public void setDaughterAssemblyInfo(string pn, string rn)
        {
            daughterAssemblyInfo = new MmiDaughterAssemblyInfo(pn, rn);
        }

        /* ********************
         * REMANUFACTURING NOTE
         * No change to this method for
         * remanufacturing
         * ********************/
        public void setAdapterAssemblyInfo(string pn, string rn)
        {
            adapterAssemblyInfo = new MmiAdapterAssemblyInfo(pn, rn);
        }        

        /* ********************
         * REMANUFACTURING NOTE
         * No change to this method for
         * remanufacturing
         * ********************/
        public MmiMarketingInfo getMarketingInfo()
        {
            return marketingInfo;
        }

        /* ********************
         * REMANUFACTURING NOTE
         * No change to this method for
         * remanufacturing
         * ********************/
        public MmiMechanicalInfo getMechanicalInfo()
        {
            return mechanicalInfo;
        }

        /* ********************
         * REMANUFACTURING NOTE
         * No change to this method for
         * remanufacturing
         * ********************/
        public MmiMainAssemblyInfo getMainAssemblyInfo()
        {
            return mainAssemblyInfo;
        }

        /* ********************
         * REMANUFACTURING NOTE
         * No change to this method for
         * remanufacturing
         * ********************/
        public MmiDaughterAssemblyInfo getDaughterAssemblyInfo()
        {
            return daughterAssemblyInfo;
        }

        /* ********************
         * REMANUFACTURING NOTE
         * No change to this method for
         * remanufacturing
         * ********************/
        public MmiAdapterAssemblyInfo getAdapterAssemblyInfo()
        {
            return adapterAssemblyInfo;
        }

        /* ********************
         * REMANUFACTURING NOTE
         * No change to this method for
         * remanufacturing
         * ********************/
        public string getKey()
        {
            return key;
        }        
    }

    /*
     * All these revision IDs were taken from the 
     * Marketing Manufacturing Information documents of each 
     * SFG Platform.
     */
    public class MmiManufacturingInfoManager
    {        
        private SortedList mmiList;
        /// <summary>
        /// Each SFG and skin pair may appear only once, because SortedList.Add throws on a
        /// duplicate key.
        /// </summary>
        public MmiManufacturingInfoManager()
        {
            MmiUnitSpec mmi = null;
            mmiList = new SortedList();
            
            // PM3350-1
            mmi = new MmiUnitSpec(SFGEnum.PH3350);

            mmi.setMarketingInfo("900-114-01", "A.02");
            
            /* ********************
            * REMANUFACTURING NOTE
            * No change to this method for
            * remanufacturing
            * ********************/
            mmi.setMechanicalInfo("600-005-01", "A.02");

            /* ********************
            * REMANUFACTURING NOTE
            * No change to this method for
            * remanufacturing
            * ********************/
            mmi.setMainAssemblyInfo("500-006-01", "A.02");

            /* ********************
            * REMANUFACTURING NOTE
            * No change to this method for
            * remanufacturing
            * ********************/
            mmi.setDaughterAssemblyInfo("500-004-01", "B.00");

            mmiList.Add(mmi.getKey(), mmi);

            /* ********************
            * REMANUFACTURING NOTE
            * No change to the following several lines for
            * remanufacturing
            * ********************/
            // PM6320-2
            mmi = new MmiUnitSpec(SFGEnum.PH6320);                    
            // B.00 is a placeholder revision for this remanufacturable SFG, so the first stored
            // revision is the next marketing revision, as the note above the classes explains.
            mmi.setMarketingInfo("900-112-01", "B.00");           
            mmi.setMechanicalInfo("600-003-01", "A.04");
            mmi.setMainAssemblyInfo("500-003-01", "B.01");
            mmi.setDaughterAssemblyInfo("500-004-01", "B.00");

            mmiList.Add(mmi.getKey(), mmi);
            

            /* ********************
             * REMANUFACTURING NOTE
             * It is not intended that the following multiple SFGs (PM6212, PM6312, and PM6412)
             * will be remanufactured
             * ********************/
            mmi = new MmiUnitSpec(SFGEnum.PH6212_V120, UnitSkinEnum.Dorsaro);            
            mmi.setMarketingInfo("900-118-01", "B.30");      
            mmi.setMechanicalInfo("600-008-01", "A.10");
            mmi.setMainAssemblyInfo("500-009-01", "C.20");
            mmi.setDaughterAssemblyInfo("500-010-01", "A.00");

            mmiList.Add(mmi.getKey(), mmi);

            // PM6212-2
            mmi = new MmiUnitSpec(SFGEnum.PH6212_V230, UnitSkinEnum.Dorsaro);            
            mmi.setMarketingInfo("900-118-02", "B.30");      
            mmi.setMechanicalInfo("600-008-02", "A.10");
            mmi.setMainAssemblyInfo("500-009-02", "C.20");
            mmi.setDaughterAssemblyInfo("500-010-01", "A.00");
            
            mmiList.Add(mmi.getKey(), mmi);            

            // PM6312-1
            mmi = new MmiUnitSpec(SFGEnum.PH6312_V120, UnitSkinEnum.Dorsaro);            
            mmi.setMarketingInfo("900-117-01", "B.30");
            mmi.setMechanicalInfo("600-007-01", "A.10");
            mmi.setMainAssemblyInfo("500-008-01", "C.20");
            mmi.setDaughterAssemblyInfo("500-010-01", "A.00");

            mmiList.Add(mmi.getKey(), mmi);            

            // PM6312-2
            mmi = new MmiUnitSpec(SFGEnum.PH6312_V230, UnitSkinEnum.Dorsaro);            
            mmi.setMarketingInfo("900-117-02", "B.30");            
            mmi.setMechanicalInfo("600-007-02", "A.10");
            mmi.setMainAssemblyInfo("500-008-02", "C.20");
            mmi.setDaughterAssemblyInfo("500-010-01", "A.00"); 

            mmiList.Add(mmi.getKey(), mmi);            

            // PM6412-1
            mmi = new MmiUnitSpec(SFGEnum.PH6412_V120, UnitSkinEnum.Dorsaro);
            mmi.setMarketingInfo("900-119-01", "B.30");     
            mmi.setMechanicalInfo("600-009-01", "A.11");
            mmi.setMainAssemblyInfo("500-012-01", "C.20");
            mmi.setDaughterAssemblyInfo("500-010-01", "A.00");
            mmi.setAdapterAssemblyInfo("500-011-01", "B.00");
            
            mmiList.Add(mmi.getKey(), mmi);            

            // PM6412-2
            mmi = new MmiUnitSpec(SFGEnum.PH6412_V230, UnitSkinEnum.Dorsaro);
            mmi.setMarketingInfo("900-119-02", "B.30");
            mmi.setMechanicalInfo("600-009-02", "A.11");
            mmi.setMainAssemblyInfo("500-012-02", "C.20");
            mmi.setDaughterAssemblyInfo("500-010-01", "A.00");
            mmi.setAdapterAssemblyInfo("500-011-01", "B.00");

            mmiList.Add(mmi.getKey(), mmi);

            // PM6212-1 zallanex
            mmi = new MmiUnitSpec(SFGEnum.PH6212_V120, UnitSkinEnum.Zallanex);
            mmi.setMarketingInfo("900-123-01", "A.01");
            mmi.setMechanicalInfo("600-008-01", "A.10");
            mmi.setMainAssemblyInfo("500-009-01", "C.20");
            mmi.setDaughterAssemblyInfo("500-010-01", "A.00");

            mmiList.Add(mmi.getKey(), mmi);

            // PM6312-1 zallanex
            mmi = new MmiUnitSpec(SFGEnum.PH6312_V120, UnitSkinEnum.Zallanex);
            mmi.setMarketingInfo("900-120-01", "A.01");
            mmi.setMechanicalInfo("600-007-01", "A.10");
            mmi.setMainAssemblyInfo("500-008-01", "C.20");
            mmi.setDaughterAssemblyInfo("500-010-01", "A.00");

            mmiList.Add(mmi.getKey(), mmi);

            // PM6412-1 zallanex
            mmi = new MmiUnitSpec(SFGEnum.PH6412_V120, UnitSkinEnum.Zallanex);
            mmi.setMarketingInfo("900-121-01", "A.01");     
            mmi.setMechanicalInfo("600-009-01", "A.11");
            mmi.setMainAssemblyInfo("500-012-01", "C.20");
            mmi.setDaughterAssemblyInfo("500-010-01", "A.00");
            mmi.setAdapterAssemblyInfo("500-011-01", "B.00");
            
            mmiList.Add(mmi.getKey(), mmi);            
        }

        /// <summary>
        /// Returns null when no entry matches the SFG or skin, so callers must handle a missing
        /// default.
        /// </summary>
        public MmiUnitSpec getDefaultInfo(FenreriaUnitSpec spec)
        {
            // Uses the SFG alone when the spec has no skin, matching the one-argument MmiUnitSpec
            // constructor.
            string key = spec.getSfgSpec().IntID + "";
            if (spec.getSkin() != null)
                key = spec.getSfgSpec().IntID + "" + spec.getSkin().getIDInt();

            return (MmiUnitSpec)mmiList[key];
        }
    }
}
