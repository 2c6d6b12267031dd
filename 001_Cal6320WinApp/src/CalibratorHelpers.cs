/*
 * Two data holders with no logic: CalibrationFrequency carries five float figures, and PowerGain
 * ties an XML tag to a meter phase, an integer value and a float correction factor.
 */
namespace Cal6320WinApp
{
    public class CalibrationFrequency
    {
        public float Calculated { get; set; }
        public float Desired { get; set; }
        public float Adjusted { get; set; }
        public float New { get; set; }
        public float Error { get; set; }
    }

    public class PowerGain
    {
        public MeterPhase Phase { get; set; }
        public string XmlTag { get; set; }
        public int Value { get; set; }
        public float CorrectionFactor { get; set; }


        /// <summary>
        /// With this constructor, Phase keeps its default value.
        /// </summary>
        public PowerGain(string xmlTag)
        {
            XmlTag = xmlTag;
        }

        public PowerGain(string xmlTag, MeterPhase phase)
        {
            XmlTag = xmlTag;
            Phase = phase;
        }
    }
}
