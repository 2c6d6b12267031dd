/*
 * Builds a fixed lookup of engineering units keyed by unit id. The table is filled once in the
 * constructor and exposed as a Hashtable. Each key equals the id passed as the first argument of
 * its EngineeringUnit, so a lookup by id returns the matching unit, or null for an id not listed.
 */
namespace Cal6320WinApp
{
    using System.Collections;

    //---------------------------------------------------------------------------------------------------
    // EngineeringUnitTable
    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Table of EngineeringUnit objects.  Set of possible EngineeringUnits
    /// </summary>
    public class EngineeringUnitTable
    {
        #region --- Fields ---

        /// <summary>
        /// Keys are ints, and the id set has gaps (for example no 2 or 5), so ids cannot be used as
        /// indexes.
        /// </summary>
        private Hashtable myList;

        #endregion

        #region --- Properties ---

        /// <summary>
        /// The setter lets a caller replace the whole table, including the entries the constructor
        /// added.
        /// </summary>
        public Hashtable List
        {
            get { return myList; }
            set { myList = value; }
        }

        #endregion

        #region --- Constructors ---

        /// <summary>
        /// Constructor for Engineering Unit Table
        /// </summary>
        public EngineeringUnitTable()
        {
            myList = new Hashtable();

            // Hashtable.Add throws on a duplicate key, so each id may appear only once. Id 0 is
            // the entry with MsrmtType.Unknown.
            myList.Add(0, new EngineeringUnit(0, "Unknown", "", Entity.MsrmtType.Unknown, 1, true));
            myList.Add(1, new EngineeringUnit(1, "Energy", "KWH", Entity.MsrmtType.Electricity, 1, true));
            myList.Add(3, new EngineeringUnit(3, "Energy", "KVARH", Entity.MsrmtType.Electricity, 1, true));
            myList.Add(4, new EngineeringUnit(4, "Energy", "KVAH", Entity.MsrmtType.Electricity, 1, true));
            myList.Add(11, new EngineeringUnit(11, "Voltage", "Volts", Entity.MsrmtType.Electricity, 1, true));
            myList.Add(12, new EngineeringUnit(12, "Current", "Amps", Entity.MsrmtType.Electricity, 1, true));
            myList.Add(41, new EngineeringUnit(41, "Energy", "MWH", Entity.MsrmtType.Electricity, 1, true));
            // The only entry whose fifth argument is not 1; it is also the only Gas entry.
            myList.Add(81, new EngineeringUnit(81, "Volume", "Cubic Meters", Entity.MsrmtType.Gas, 0.05f, true));
            myList.Add(83, new EngineeringUnit(83, "Volume", "Liters", Entity.MsrmtType.Water, 1, true));
            myList.Add(84, new EngineeringUnit(84, "Power", "KW", Entity.MsrmtType.Electricity, 1, true));
            myList.Add(85, new EngineeringUnit(85, "Power", "KVAR", Entity.MsrmtType.Electricity, 1, true));
            myList.Add(86, new EngineeringUnit(86, "Power", "KVA", Entity.MsrmtType.Electricity, 1, true));
        }

        #endregion
    }
}
