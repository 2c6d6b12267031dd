/*
 * Holds one meter configuration: its name, model, optional description, unit spec and an ordered
 * list of meter group definitions added through addMeterGroupDef. populateCircuitInfo rebuilds a
 * Unit's circuit list from those groups, so every group must be added before it is called. The
 * name accessors and getComboSelectorString build text from name, model and description, while the
 * XML start tag is only stored and returned.
 */
using System.Collections;
using Cal6320WinApp.Model;

namespace Cal6320WinApp
{
    public class FenreriaMeterConfiguration
    {
        protected string Name;
        protected string NameWithModel;
        protected string Description;
        protected string Model;
        protected FenreriaUnitSpec UnitSpec;
        protected string XmlStartTag;
        /// <summary>
        /// Group definitions in insertion order; populateCircuitInfo appends their meters in this
        /// same order.
        /// </summary>
        protected ArrayList MeterGroupInfo;
        /// <summary>
        /// -1 means the configuration leaves the unit's MeterConfig unchanged; only the constructor
        /// taking mc sets another value.
        /// </summary>
        protected int MeterConfig;


        public FenreriaMeterConfiguration(string n, string m, FenreriaUnitSpec s)
        {
            Name = n;
            // Model comes first, then the name: model "M1" and name "X" give "M1-X".
            NameWithModel = m + "-" + n;
            Model = m;
            Description = null;
            UnitSpec = s;
            XmlStartTag = null;
            MeterGroupInfo = new ArrayList();
            MeterConfig = -1;

        }

        public FenreriaMeterConfiguration(string n, string m, FenreriaUnitSpec s, int mc)
        {
            Name = n;
            NameWithModel = m + "-" + n;
            Model = m;
            Description = null;
            UnitSpec = s;
            XmlStartTag = null;
            MeterGroupInfo = new ArrayList();
            MeterConfig = mc;

        }


        public FenreriaMeterConfiguration(string n, string m, string d, FenreriaUnitSpec s)
        {
            Name = n;
            NameWithModel = m + "-" + n;
            Model = m;
            Description = d;
            UnitSpec = s;
            XmlStartTag = null;
            MeterGroupInfo = new ArrayList();
            MeterConfig = -1;

        }


        public void addMeterGroupDef(FenreriaMeterGroupDef def)
        {
            MeterGroupInfo.Add(def);
        }



        public void populateCircuitInfo(Unit unit)
        {
            // Clearing first makes repeated calls replace the circuit list rather than append a
            // second copy of every meter.
            unit.CircuitsInfo.Clear();
            if(MeterConfig != -1)
                unit.ConfigurationInfo.MeterConfig = MeterConfig;
        
            for (int i = 0; i < MeterGroupInfo.Count; i++)
            {
                ((FenreriaMeterGroupDef)(MeterGroupInfo[i])).populateCircuitInfo(unit);
            }
    	}

        public string getName()
        {
            return Name;
        }
        public string getModel()
        {
            return Model;
        }
        

        public string getNameWithModel()
        {
            return NameWithModel;
        }

        public string getComboSelectorString()
        {
            // With description "D" this yields "M1-X - D"; a null description, which two of the
            // constructors set, yields just "M1-X".
            if( Description == null )
                return NameWithModel;
            else
                return NameWithModel + " - " + Description;
        }

        public void setXmlStartTag(string t) { XmlStartTag = t; }
        public string getXmlStartTag() { return XmlStartTag; }

        public FenreriaUnitSpec getUnitSpec() { return UnitSpec; }
        
    };

}
