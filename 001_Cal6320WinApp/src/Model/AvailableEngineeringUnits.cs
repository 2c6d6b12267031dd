/*
 * Builds an in-memory table of engineering units keyed by numeric code, each entry holding a
 * quantity name, a unit label, a measurement type, a float factor and a boolean flag.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace Cal6320WinApp.Model
{
    /// <summary>
    /// NotMapped keeps this class out of the Entity Framework model, so every new instance rebuilds
    /// the table rather than loading it.
    /// </summary>
    [NotMapped]
    public class AvailableEngineeringUnits
    {
        public Dictionary<int, EngineeringUnit> EngineeringUnits { get; set; }

        public AvailableEngineeringUnits()
        {

            // Keys are sparse and match each entry's first argument, so EngineeringUnits[84] gives
            // the "KW" power entry, while an absent code such as 2 makes the indexer throw
            // KeyNotFoundException. Only code 81, Gas in Cubic Meters, has a factor other than
            // 1.0f, namely 0.05f.
            EngineeringUnits = new Dictionary<int, EngineeringUnit>()
                               {
                                   { 0, new EngineeringUnit( 0, "Unknown", "", Entity.MsrmtType.Unknown, 1.0f, true ) },
                                   { 1, new EngineeringUnit( 1, "Energy", "KWH", Entity.MsrmtType.Electricity, 1.0f, true ) },
                                   { 3, new EngineeringUnit( 3, "Energy", "KVARH", Entity.MsrmtType.Electricity, 1.0f, true ) },
                                   { 4, new EngineeringUnit( 4, "Energy", "KVAH", Entity.MsrmtType.Electricity, 1.0f, true ) },
                                   { 11, new EngineeringUnit( 11, "Voltage", "Volts", Entity.MsrmtType.Electricity, 1.0f, true ) },
                                   { 12, new EngineeringUnit( 12, "Current", "Amps" , Entity.MsrmtType.Electricity, 1.0f, true ) },
                                   { 41, new EngineeringUnit( 41, "Energy", "MWH" , Entity.MsrmtType.Electricity, 1.0f, true ) },
                                   { 81, new EngineeringUnit( 81, "Volume", "Cubic Meters", Entity.MsrmtType.Gas, 0.05f, true ) },
                                   { 83, new EngineeringUnit( 83, "Volume", "Liters", Entity.MsrmtType.Water, 1.0f, true ) },
                                   { 84, new EngineeringUnit( 84, "Power", "KW" , Entity.MsrmtType.Electricity, 1.0f, true ) },
                                   { 85, new EngineeringUnit( 85, "Power", "KVAR", Entity.MsrmtType.Electricity, 1.0f, true ) },
                                   { 86, new EngineeringUnit( 86, "Power", "KVA", Entity.MsrmtType.Electricity, 1.0f, true )}
                               };
        }
    }
}
