namespace Cal6320WinApp
{
    /// <summary>
    /// Power factors a pulse test runs at.
    /// </summary>
    public enum PowerFactorType
    {
        PF1,
        PF0_5Leading,
        PF0_866Leading,
        PF0_5Lagging,
        PF0Reactive
    }

    /// <summary>
    /// Pulse-test limits, in percent, for one power factor.
    /// </summary>
    public class PTLimits
    {
        public PTLimits(PowerFactorType pf, float active, float reactive, float apparent)
        {
            PowerFactor = pf;
            Active = active;
            Reactive = reactive;
            Apparent = apparent;
        }

        public PowerFactorType PowerFactor { get; private set; }
        public float Active { get; private set; }
        public float Reactive { get; private set; }
        public float Apparent { get; private set; }
    }
}
