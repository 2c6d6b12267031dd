namespace Cal6320WinApp
{
    using System.Collections;

    //---------------------------------------------------------------------------------------------------
    // ProbeTable
    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Table of Probe objects.  Used to manage Probes on a given meter
    /// </summary>
    public class ProbeTable
    {
        #region --- Fields ---

        private Hashtable myList;

        #endregion

        #region --- Properties ---

        public Hashtable List
        {
            get { return myList; }
            set { myList = value; }
        }

        #endregion

        #region --- Constructors ---

        /// <summary>
        /// Constructor for Probe Table.  Initiates the hash table
        /// </summary>
        public ProbeTable()
        {
            // Starts empty, and this class fixes no key type. The public setter can replace the
            // table, even with null, and code holding the old reference keeps seeing the old one.
            myList = new Hashtable();
        }

        #endregion
    }
}
