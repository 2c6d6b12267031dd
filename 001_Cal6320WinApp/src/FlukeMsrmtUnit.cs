using System.Collections;
using System.Windows.Forms;

namespace Cal6320WinApp
{
    /// <summary>
    /// Plain holder of one range: lower and upper limits plus its text name; no check that lower is
    /// below upper.
    /// </summary>
    public class FlukeMsrmtUnit
    {
        private float myLowerLimit;

        public float LowerLimit
        {
            set { myLowerLimit = value; }
            get { return myLowerLimit; }
        }
        private float myUpperLimit;

        public float UpperLimit
        {
            set { myUpperLimit = value; }
            get { return myUpperLimit; }
        }
        private string myRange;

        public string Range
        {
            set { myRange = value; }
            get { return myRange; }
        }

        /// <summary>
        /// Leaves the limits at 0 and Range null until the properties are set.
        /// </summary>
        public FlukeMsrmtUnit() { }
        
        public FlukeMsrmtUnit(float lower, float upper, string range)
        {
            myLowerLimit = lower;
            myUpperLimit = upper;
            myRange = range;
        }
    }

    public class CurrentChannelToOutputVoltage : FlukeMsrmtUnit
    {
        private float mMultiplier;

        public float Multiplier
        {
            set { mMultiplier = value; }
            get { return mMultiplier; }
        }
        /// <summary>
        /// Uses the parameterless base constructor and sets the inherited limits through their
        /// properties.
        /// </summary>
        public CurrentChannelToOutputVoltage(float lower, float upper, string range, float multiplier)
        {
            LowerLimit = lower; UpperLimit = upper; Range = range; Multiplier = multiplier;
        }

    }

    public class CurrentChannelToOutputVoltageTable
    {
        private Hashtable mList;
        public Hashtable List
        {
            set { mList = value; }
            get { return mList; }
        }
        public CurrentChannelToOutputVoltageTable()
        {
            // Keys are consecutive ints from 0 in insertion order, so row N is fetched with
            // List[N]; Hashtable does not keep order when enumerated, so iterate by key rather
            // than with foreach.
            int i = 0;
            List = new Hashtable();
            // Range text is the two limits joined by a comma, so it must be edited together with
            // the limit values.
            List.Add( i++, new CurrentChannelToOutputVoltage( 0.05F, 0.250F, "0.05,0.25", 0.997506F));
            List.Add( i++, new CurrentChannelToOutputVoltage( 0.150F, 1.500F, "0.15,1.5", 0.983598F));
            // Ranges overlap (0.15-0.25 and 1-1.5 fall in two rows), so a lookup by value can
            // match more than one entry.
            List.Add( i++, new CurrentChannelToOutputVoltage(1.000F, 10.000F, "1,10", 0.909F));

        }
    }

    public class Voltage : FlukeMsrmtUnit
    {
        public Voltage(float lower, float upper, string range) : base(lower, upper, range) { }
    }

    public class Current : FlukeMsrmtUnit
    {
        public Current(float lower, float upper, string range) : base(lower, upper, range) { }
    }

    /// <summary>
    /// The Fluke's voltage ranges, row 0 up, each sent as its range text.
    /// </summary>
    public class VoltageTable
    {
        public Hashtable List { get; set; }

        public VoltageTable()
        {
            int i = 0;
            List = new Hashtable();
            List.Add(i++, new Voltage(1f, 16f, "1,16"));
            List.Add(i++, new Voltage(2.3f, 33f, "2.33,33"));
            List.Add(i++, new Voltage(5.6f, 78f, "5.6,78"));
            List.Add(i++, new Voltage(11f, 168f, "11,168"));
            List.Add(i++, new Voltage(23f, 336f, "23,336"));
        }
    }

    /// <summary>
    /// The Fluke's current ranges, row 0 up, each sent as its range text.
    /// </summary>
    public class CurrentTable
    {
        public Hashtable List { get; set; }

        public CurrentTable()
        {
            int i = 0;
            List = new Hashtable();
            List.Add(i++, new Current(.05f, .25f, "0.05,0.25"));
            List.Add(i++, new Current(.05f, .5f, "0.05,0.5"));
            List.Add(i++, new Current(.1f, 1f, "0.1,1"));
            List.Add(i++, new Current(.2f, 2f, "0.2,2"));
            List.Add(i++, new Current(.5f, 5f, "0.5,5"));
            List.Add(i++, new Current(1f, 10f, "1,10"));
            List.Add(i++, new Current(2f, 21f, "2,21"));
        }
    }
}
namespace Cal6320WinApp
{

    /// <summary>
    /// Class containing information for a checked result type from the list box on the BoardData page.
    /// </summary>
    /// <remarks>
    /// This is necessary because, due to the fact that versions of software will exist with different 
    /// list of result types (SW only tests) that might be checked, the List of results must be dynamicly
    /// set up. This Class helps with that dynamic set up.
    /// </remarks>
    public class ResultTypeSelection
    {
        private CheckBox myCB;
        public CheckBox CB
        {
            set { myCB = value; }
            get { return myCB; }
        }

        /// <summary>
        /// This member contains an array of strings to search for.
        /// </summary>
        private string[] mySubString;
        public string[] SubString
        {
            set { mySubString = value; }
            get { return mySubString; }
        }

        /// <summary>
        /// A string that indicates which serial # type to limit the search to!
        /// </summary>
        private string mySelection;
        public string Selection
        {
            set { mySelection = value; }
            get { return mySelection; }
        }

        /// <summary>
        /// ctor
        /// </summary>
        public ResultTypeSelection(CheckBox cb, string[] subString, string selection)
        {
            // Stores the arrays and checkbox as given without copying, so later changes by the
            // caller are seen here.
            myCB = cb; mySubString = subString; mySelection = selection;
        }
    }

}
