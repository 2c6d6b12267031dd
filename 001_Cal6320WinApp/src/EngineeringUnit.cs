/*
 * Holds one unit of measure: its numeric id, name, abbreviation, measurement type, scale factor
 * and active flag. The constructor sets all six, and each is exposed as a read-write property.
 * EngineeringUnitTable builds the program's fixed set of these.
 */
using Cal6320WinApp;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;

namespace Cal6320WinApp
{
    public class EngineeringUnit
    {
        private int myId;
        private string myName;
        private string myAbbreviation;
        private Entity.MsrmtType myType;
        private float myScaleFactor;
        private bool myActive;

        public int Id
        {
            get { return myId; }
            set { myId = value; }
        }

        public string Name
        {
            get { return myName; }
            set { myName = value; }
        }

        public string Abbreviation
        {
            get { return myAbbreviation; }
            set { myAbbreviation = value; }
        }

        public Entity.MsrmtType Type
        {
            get { return myType; }
            set { myType = value; }
        }

        /// <summary>
        /// Nothing here applies the factor. In EngineeringUnitTable it is 0.05 for gas cubic meters
        /// and 1.0 for every other unit.
        /// </summary>
        public float ScaleFactor
        {
            get { return myScaleFactor; }
            set { myScaleFactor = value; }
        }

        public bool Active
        {
            get { return myActive; }
            set { myActive = value; }
        }

        /// <summary>
        /// No checks are made, so a null name or abbreviation is stored as given.
        /// </summary>
        public EngineeringUnit(int id, string name, string abbreviation, Entity.MsrmtType type, float scaleFactor, bool active)
        {
            myId = id;
            myName = name;
            myAbbreviation = abbreviation;
            myType = type;
            myScaleFactor = scaleFactor;
            myActive = active;
        }
        
    }
}
