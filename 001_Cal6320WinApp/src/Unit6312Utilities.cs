using System;

namespace Cal6320WinApp
{
    /// <summary>
    /// Summary description for Unit6312Utilities.
    /// </summary>
    public class Unit6312Utilities : UnitUtilities
    {
        /// <summary>
        /// Initializes a new instance of the Unit6312Utilities class
        /// </summary>
        public Unit6312Utilities()
            : base()
        {
            // initializes the models collection with the string values shown
            models.Add("6312-1P-12");
            models.Add("6312-1P-24");
            models.Add("6312-2P-12");
            models.Add("6312-2P-24");
            models.Add("6312-3P-08");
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
                case ("6312-1P-12"):
                    // setup unit circuit info
                    createMeters(unit, 12, 2, 2, MeterType.Single);
                    unit.ConfigurationInfo.MeterConfig = 2;
                    break;
                case ("6312-1P-24"):
                    // setup unit circuit info
                    createMeters(unit, 24, 1, 2, MeterType.Single);
                    unit.ConfigurationInfo.MeterConfig = 1;
                    break;
                case ("6312-2P-12"):
                    // setup unit circuit info
                    createMeters(unit, 12, 2, 3, MeterType.Two);
                    unit.ConfigurationInfo.MeterConfig = 2;
                    break;
                case ("6312-2P-24"):
                    // setup unit circuit info
                    createMeters(unit, 24, 1, 3, MeterType.Two);
                    unit.ConfigurationInfo.MeterConfig = 1;
                    break;
                case ("6312-3P-08"):
                    // setup unit circuit info
                    createMeters(unit, 8, 3, 3, MeterType.Three);
                    unit.ConfigurationInfo.MeterConfig = 3;
                    break;
            }

        }
    }
}
