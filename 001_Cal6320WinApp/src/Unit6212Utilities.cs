using System;

namespace Cal6320WinApp
{
    /// <summary>
    /// Summary description for Unit6212Utilities.
    /// </summary>
    public class Unit6212Utilities : UnitUtilities
    {
        /// <summary>
        /// Initializes a new instance of the Unit6212Utilities class
        /// </summary>
        public Unit6212Utilities()
            : base()
        {
            // initializes the models collection with the string values shown
            models.Add("6212-1P-12");
            models.Add("6212-1P-24");
            models.Add("6212-2P-12");
            models.Add("6212-2P-24");
            models.Add("6212-3P-08");
        }

        /// <summary>
        /// Rebuilds the circuit list from the model number. A model number not listed here leaves
        /// CircuitsInfo and MeterConfig unchanged. MeterConfig follows the probes per meter passed
        /// to createMeters. 1P models rotate A,B, while 2P and 3P models rotate A,B,C.
        /// </summary>
        public void populateCircuitInfo(Unit unit)
        {
            switch (unit.ConfigurationInfo.ModelNumber)
            {
                case ("6212-1P-12"):
                    // setup unit circuit info
                    createMeters(unit, 12, 2, 2, MeterType.Single);
                    unit.ConfigurationInfo.MeterConfig = 2;
                    break;
                case ("6212-1P-24"):
                    // setup unit circuit info
                    createMeters(unit, 24, 1, 2, MeterType.Single);
                    unit.ConfigurationInfo.MeterConfig = 1;
                    break;
                case ("6212-2P-12"):
                    // setup unit circuit info
                    createMeters(unit, 12, 2, 3, MeterType.Two);
                    unit.ConfigurationInfo.MeterConfig = 2;
                    break;
                case ("6212-2P-24"):
                    // setup unit circuit info
                    createMeters(unit, 24, 1, 3, MeterType.Two);
                    unit.ConfigurationInfo.MeterConfig = 1;
                    break;
                case ("6212-3P-08"):
                    // setup unit circuit info
                    createMeters(unit, 8, 3, 3, MeterType.Three);
                    unit.ConfigurationInfo.MeterConfig = 3;
                    break;
            }

        }
    }
}
