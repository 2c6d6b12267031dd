namespace Cal6320WinApp
{
    /// <summary>
    /// Power factors a pulse test runs at.
    /// </summary>
    public enum PowerFactorType
    {
        PF_1_0,
        PF_0_5_LEADING,
        PF_0_866_LEADING,
        PF_0_5_LAGGING,
        PF_0_REACTIVE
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
