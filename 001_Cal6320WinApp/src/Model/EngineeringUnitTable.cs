/*
 * Builds a fixed lookup of EngineeringUnit objects keyed by unit id, with each unit stored under a
 * key equal to its Id. The ids are not contiguous, so lookups must go by key rather than by
 * position, and a missing id returns null. Gas cubic meters carry a 0.05 scale factor; every other
 * unit carries 1.0.
 */
using System.Collections;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Cal6320WinApp.Model
{
    /// <summary>
    /// NotMapped keeps Entity Framework from mapping this class to a database table.
    /// </summary>
    [NotMapped]
    public class EngineeringUnitTable
    {
        private Hashtable list;

        public Hashtable List
        {
            get { return list; }
            // The setter replaces the whole table, including the default entries.
            set { this.list = value; }
        }

        public EngineeringUnitTable()
        {
            list = new Hashtable();
            list.Add(0, new EngineeringUnit(0, "Unknown", "", Entity.MsrmtType.Unknown, 1.0F, true));
            list.Add(1, new EngineeringUnit(1, "Energy", "KWH", Entity.MsrmtType.Electricity, 1.0F, true));
            list.Add(3, new EngineeringUnit(3, "Energy", "KVARH", Entity.MsrmtType.Electricity, 1.0F, true));
            list.Add(4, new EngineeringUnit(4, "Energy", "KVAH", Entity.MsrmtType.Electricity, 1.0F, true));
            list.Add(11, new EngineeringUnit(11, "Voltage", "Volts", Entity.MsrmtType.Electricity, 1.0F, true));
            list.Add(12, new EngineeringUnit(12, "Current", "Amps", Entity.MsrmtType.Electricity, 1.0F, true));
            list.Add(41, new EngineeringUnit(41, "Energy", "MWH", Entity.MsrmtType.Electricity, 1.0F, true));
            list.Add(81, new EngineeringUnit(81, "Volume", "Cubic Meters", Entity.MsrmtType.Gas, 0.05F, true));
            list.Add(83, new EngineeringUnit(83, "Volume", "Liters", Entity.MsrmtType.Water, 1.0F, true));
            list.Add(84, new EngineeringUnit(84, "Power", "KW", Entity.MsrmtType.Electricity, 1.0F, true));
            list.Add(85, new EngineeringUnit(85, "Power", "KVAR", Entity.MsrmtType.Electricity, 1.0F, true));
            list.Add(86, new EngineeringUnit(86, "Power", "KVA", Entity.MsrmtType.Electricity, 1.0F, true));

        }
    }
}
