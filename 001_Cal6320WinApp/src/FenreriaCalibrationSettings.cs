namespace Cal6320WinApp
{
    /// <summary>
    /// The calibration settings of one unit spec: the Fluke's calibration points (the model's
    /// nominal voltage and frequency), the energy chips' line cycles and meter constant, and the
    /// limits a gain must lie in. Settings can only be set through the constructor.
    /// </summary>
    public class FenreriaCalibrationSettings
    {
        public float Voltage { get; private set; }
        /// <summary>The second voltage point of the RMS calibration.</summary>
        public float LoVoltage { get; private set; }
        public float Current { get; private set; }
        /// <summary>The second current point: power offset and the RMS current calibration.</summary>
        public float Current2 { get; private set; }
        public float Frequency { get; private set; }
        public int LINCYC { get; private set; }
        public int LINCYC2 { get; private set; }
        public int ImpulseWattHour { get; private set; }
        /// <summary>Seconds the Fluke's output is left to settle after each change.</summary>
        public int SettlingTime { get; private set; }
        public ThresholdLimits GainLimits { get; private set; }

        public FenreriaCalibrationSettings(SFGSpec sfg)
        {
            Voltage = sfg.VoltageInt;
            LoVoltage = Voltage / 2;
            Current = 5f;
            Current2 = 0.5f;
            Frequency = sfg.FrequencyInt;
            LINCYC = 1000;
            LINCYC2 = 2000;
            ImpulseWattHour = 10;
            SettlingTime = 1;
            // A gain register step is 1/4096: +-10 %.
            GainLimits = new ThresholdLimits(-409, 409);
        }
    }
}
