using System.Collections;

namespace Cal6320WinApp
{
    /// <summary>
    /// A unit model as the pulse test sees it: its name and its meters (PTMeterPoint by display index).
    /// </summary>
    public class PTModelSpec
    {
        public PTModelSpec(string name)
        {
            Name = name;
            Meters = new SortedList();
        }

        public string Name { get; set; }
        public SortedList Meters { get; private set; }
    }

    /// <summary>
    /// One meter of the unit under test: where it is shown, its name, its current transformers
    /// and the results of the runs it took part in.
    /// </summary>
    public class PTMeterPoint
    {
        private int displayIndex;
        private string name;
        private ArrayList ctList = new ArrayList();
        private ArrayList results = new ArrayList();

        public PTMeterPoint(int displayIndex, string name)
        {
            this.displayIndex = displayIndex;
            this.name = name;
        }

        public int getDisplayIndex() { return displayIndex; }
        public string getName() { return name; }
        public ArrayList getCTList() { return ctList; }

        public void addResult(TestResult result) { results.Add(result); }
        public void resetTestResults() { results.Clear(); }

        /// <summary>
        /// UNKNOWN before any result, PASSED or FAILED when all results agree, MIXED otherwise.
        /// </summary>
        public TestResult getCombinedResult()
        {
            if (results.Count == 0) return TestResult.UNKNOWN;
            if (!results.Contains(TestResult.FAILED)) return TestResult.PASSED;
            return results.Contains(TestResult.PASSED) ? TestResult.MIXED : TestResult.FAILED;
        }
    }

    /// <summary>
    /// A current transformer (probe) of a meter: where it is shown, its name, its coil position,
    /// whether it is shorted, and the colours of its black and white leads.
    /// </summary>
    public class PTCurrentTransformer
    {
        private int displayIndex;
        private string name;
        private PTCoilPosition coilPosition;
        private bool shorted;
        private WIRE blackLead;
        private WIRE whiteLead;

        public PTCurrentTransformer(int displayIndex, string name, PTCoilPosition coilPosition, bool shorted, WIRE blackLead, WIRE whiteLead)
        {
            this.displayIndex = displayIndex;
            this.name = name;
            this.coilPosition = coilPosition;
            this.shorted = shorted;
            this.blackLead = blackLead;
            this.whiteLead = whiteLead;
        }

        public int getDisplayIndex() { return displayIndex; }
        public string getName() { return name; }
        public PTCoilPosition getCoilPosition() { return coilPosition; }
        public bool getShorted() { return shorted; }
        public WIRE getBlackLead() { return blackLead; }
        public WIRE getWhiteLead() { return whiteLead; }
    }
}
