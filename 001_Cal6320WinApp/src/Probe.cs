namespace Cal6320WinApp
{
    //---------------------------------------------------------------------------------------------------
    // Probe
    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Probe class, representing a probe on a specific Channel of an AXRS65, secured or otherwise
    /// </summary>
    public class Probe : System.IComparable<Probe>
    {
        #region --- Fields ---

        private int myNumber;
        private string myName;
        private ProbeType myType;
        private string myPhase;
        private int myCurrent;
        private Entity.MsrmtType myMsrmtTypeId;
        private int myEngUnitId;
        private float myScaleFactor;

        #endregion

        #region --- Properties ---

        public int Number
        {
            get { return myNumber; }
            set { myNumber = value; }
        }

        /// <summary>
        /// No constructor sets Name. It stays null until assigned.
        /// </summary>
        public string Name
        {
            get { return myName; }
            set { myName = value; }
        }

        public ProbeType Type
        {
            get { return myType; }
            set { myType = value; }
        }

        public string Phase
        {
            get { return myPhase; }
            set { myPhase = value; }
        }

        public int Current
        {
            get { return myCurrent; }
            set { myCurrent = value; }
        }


        public Entity.MsrmtType MsrmtTypeId
        {
            get { return myMsrmtTypeId; }
            set { myMsrmtTypeId = value; }
        }


        public int EngUnitId
        {
            get { return myEngUnitId; }
            set { myEngUnitId = value; }
        }

        public float ScaleFactor
        {
            get { return myScaleFactor; }
            set { myScaleFactor = value; }
        }

        #endregion

        #region --- Constructors ---

        /// <summary>
        /// Constructor for Probe of the given type
        /// </summary>
        public Probe(ProbeType type)
        {
            // Only this constructor sets defaults: phase 'A', measurement type Unknown, unit 0 and
            // scale factor 1. Number and Current stay 0.
            myType = type;
            myPhase = "A";
            myMsrmtTypeId = Entity.MsrmtType.Unknown;
            myEngUnitId = 0;
            myScaleFactor = 1;
        }

        /// <summary>
        /// Constructor for main Probe
        /// </summary>
        public Probe(int num, string phase, int current)
        {
            // Main probe. Measurement type, unit id and ScaleFactor keep their type defaults, so
            // ScaleFactor is 0 here rather than 1.
            myNumber = num;
            myPhase = phase;
            myCurrent = current;
            myType = ProbeType.Main;
        }

        /// <summary>
        /// Constructor for a probe of the given type on the given phase
        /// </summary>
        public Probe(ProbeType type, string phase, int current)
            : this(type)
        {
            myPhase = phase;
            myCurrent = current;
        }

        /// <summary>
        /// Constructor for pulse Probe
        /// </summary>
        public Probe(int num, Entity.MsrmtType msrmtType, int engUnitId, float scaleFactor)
        {
            // Pulse probe. Phase stays null and Current stays 0, as neither is set here.
            myNumber = num;
            myType = ProbeType.Pulse;
            myMsrmtTypeId = msrmtType;
            myEngUnitId = engUnitId;
            myScaleFactor = scaleFactor;
        }
        #endregion

        /// <summary>
        /// Probes sort by their number.
        /// </summary>
        public int CompareTo(Probe other)
        {
            return myNumber.CompareTo(other.myNumber);
        }
    }
}
