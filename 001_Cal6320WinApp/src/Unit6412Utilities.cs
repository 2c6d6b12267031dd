using System;

namespace Cal6320WinApp
{
    /// <summary>
    /// Summary description for Unit6412Utilities.
    /// </summary>
    public class Unit6412Utilities : UnitUtilities
    {

        /// <summary>
        /// Initializes a new instance of the Unit6412Utilities class
        /// </summary>
        public Unit6412Utilities()
            : base()
        {
            // initializes the models collection with the string values shown
            models.Add("6412-1P-12");
            models.Add("6412-1P-24");
            models.Add("6412-2P-12");
            models.Add("6412-2P-24");
            models.Add("6412-3P-08");
        }

        /// <summary>
        /// Rebuilds the circuit list from the model number. A model number not listed here leaves
        /// CircuitsInfo and MeterConfig unchanged. MeterConfig follows the probes per meter passed
        /// to createMeters.
        /// </summary>
        public void populateCircuitInfo(Unit unit)
        {
            switch (unit.ConfigurationInfo.ModelNumber)
            {
                case ("6412-1P-12"):
                    // setup unit circuit info
                    createMeters(unit, 12, 2, 2, MeterType.Single);
                    unit.ConfigurationInfo.MeterConfig = 2;
                    break;
                case ("6412-1P-24"):
                    // setup unit circuit info
                    createMeters(unit, 24, 1, 2, MeterType.Single);
                    unit.ConfigurationInfo.MeterConfig = 1;
                    break;
                case ("6412-2P-12"):
                    // setup unit circuit info
                    createMeters(unit, 12, 2, 3, MeterType.Two);
                    unit.ConfigurationInfo.MeterConfig = 2;
                    break;
                case ("6412-2P-24"):
                    // setup unit circuit info
                    createMeters(unit, 24, 1, 3, MeterType.Two);
                    unit.ConfigurationInfo.MeterConfig = 1;
                    break;
                case ("6412-3P-08"):
                    // setup unit circuit info
                    createMeters(unit, 8, 3, 3, MeterType.Three);
                    unit.ConfigurationInfo.MeterConfig = 3;
                    break;
            }

        }
    }
}
