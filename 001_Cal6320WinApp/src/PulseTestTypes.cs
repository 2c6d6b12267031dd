namespace Cal6320WinApp
{
    /// <summary>
    /// The Fluke 6100's source settings for a pulse test.
    /// </summary>
    public class PTFlukeConfig
    {
        private float voltage;
        private float current;
        private float frequency;
        private int warmup;

        public PTFlukeConfig(float voltage, float current, float frequency, int warmup)
        {
            this.voltage = voltage;
            this.current = current;
            this.frequency = frequency;
            this.warmup = warmup;
        }

        public float getVoltage() { return voltage; }
        public float getCurrent() { return current; }
        public float getFrequency() { return frequency; }
        /// <summary>Warm-up, in seconds.</summary>
        public int getWarmup() { return warmup; }
    }

    /// <summary>
    /// A power factor a pulse test runs at, as the phase angle of the Fluke's current.
    /// </summary>
    public class PTPowerFactor
    {
        private float phaseAngle;

        public PTPowerFactor(float phaseAngle)
        {
            this.phaseAngle = phaseAngle;
        }

        public float getPhaseAngle() { return phaseAngle; }
    }

    public enum PTEnergyTypeEnum
    {
        ACTIVE,
        REACTIVE
    }

    /// <summary>
    /// An energy type a pulse test counts, with the Fluke command that selects it.
    /// </summary>
    public class PTEnergyType
    {
        private string name;
        private PTEnergyTypeEnum type;
        private string flukeSetting;
        private bool enabled;

        public PTEnergyType(string name, PTEnergyTypeEnum type, string flukeSetting)
        {
            this.name = name;
            this.type = type;
            this.flukeSetting = flukeSetting;
        }

        public void setEnabled(bool f) { enabled = f; }
        public PTEnergyTypeEnum getType() { return type; }
        public string getFlukeSetting() { return flukeSetting; }
    }

    public enum PTCoilPosition
    {
        NONE
    }

    /// <summary>
    /// The meters of a unit that a pulse test counts together.
    /// </summary>
    public class PTPulseTestMeterGroup
    {
        private bool isReliable;

        /// <summary>Results are judged per coil position.</summary>
        public bool SplitResults { get; set; }
        public PTCoilPosition CoilPos { get; set; }

        public void setIsReliable(bool reliable) { isReliable = reliable; }
    }

    public enum PulseTestEventType
    {
        FAILED
    }
}
