using System.Collections;

namespace Cal6320WinApp
{
    /// <summary>
    /// The phase of a meter's energy chip.
    /// </summary>
    public enum MeterPhase
    {
        kNotSet,
        A,
        B,
        C
    }

    /// <summary>
    /// The point an LAENERGY reading is taken at: unity power factor at the first current, the
    /// second current, or power factor 0.5.
    /// </summary>
    public enum CalibrationType
    {
        Gain,
        PowerOffset,
        Phase
    }

    public enum RMSCalibrationType
    {
        LoVRms,
        HiVRms,
        LoIRms,
        HiIRms
    }

    /// <summary>
    /// A calibration result: its value, the name of the value's type (which picks the database
    /// column type) and whether it was within its limits.
    /// </summary>
    public class Coefficient
    {
        public object Value { get; set; }
        public string Type { get; set; }
        public bool Pass { get; set; }

        public Coefficient(object value, string valueType, bool pass)
        {
            Value = value;
            Type = valueType;
            Pass = pass;
        }
    }

    /// <summary>
    /// The calibration of each meter of a unit: meter number (short) -> Calibration.
    /// </summary>
    public class CalibrationsTable
    {
        public Hashtable List { get; private set; }

        public CalibrationsTable()
        {
            List = new Hashtable();
        }
    }

    /// <summary>
    /// The range a calibration value must lie in.
    /// </summary>
    public class ThresholdLimits
    {
        public double LowerValue { get; set; }
        public double UpperValue { get; set; }

        public ThresholdLimits(double lowerValue, double upperValue)
        {
            LowerValue = lowerValue;
            UpperValue = upperValue;
        }
    }
}
