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
    /// A power factor a pulse test runs at: its name, its value, and the phase angle of the Fluke's
    /// current.
    /// </summary>
    public class PTPowerFactor
    {
        private PowerFactorType type;
        private string name;
        private float powerFactor;
        private float phaseAngle;

        public PTPowerFactor(PowerFactorType type, string name, float powerFactor, float phaseAngle)
        {
            this.type = type;
            this.name = name;
            this.powerFactor = powerFactor;
            this.phaseAngle = phaseAngle;
        }

        public PowerFactorType getType() { return type; }
        public string getName() { return name; }
        public float getPowerFactor() { return powerFactor; }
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
        public string getName() { return name; }
        public PTEnergyTypeEnum getType() { return type; }
        public string getFlukeSetting() { return flukeSetting; }
    }

    public enum PTCoilPosition
    {
        NONE,
        INNER,
        MIDDLE,
        OUTER
    }

    /// <summary>
    /// The meters of a unit that a pulse test counts together.
    /// </summary>
    public class PTPulseTestMeterGroup
    {
        private bool isReliable;
        private System.Collections.ArrayList meters = new System.Collections.ArrayList();

        /// <summary>Results are judged per coil position.</summary>
        public bool SplitResults { get; set; }
        public PTCoilPosition CoilPos { get; set; }

        public void setIsReliable(bool reliable) { isReliable = reliable; }
        public bool getIsReliable() { return isReliable; }
        public PTCoilPosition getCoilPosition() { return CoilPos; }

        /// <summary>The group's meters (PTMeterPoint).</summary>
        public System.Collections.ArrayList getMeters() { return meters; }
        public void addMeter(PTMeterPoint meter) { meters.Add(meter); }

        public void resetTestResults()
        {
            foreach (PTMeterPoint meter in meters)
                meter.resetTestResults();
        }
    }

    public enum PulseTestEventType
    {
        FAILED
    }
}
