using System;

namespace Unit.Dorsaro
{
    /// <summary>
    /// The firmware model of a unit. Members match the skin catalogue's internal element by name, so
    /// they keep the same names and order as Cal6320WinApp.SFGEnum; new models are appended.
    /// </summary>
    public enum SfgFwm
    {
        Invalid = -1,

        PC9320,
        PH3350,
        PH6220,
        PH6212_V120,
        PH6212_V230,
        PH6312_V120,
        PH6312_V230,
        PH6320,
        PH6412_V120,
        PH6412_V230,
        PH6420,
        PH6203_V120,
        PH6203_V230,
        PH6203_V240,
        PH6303_V120,
        PH6303_V230,
        PH6303_V240,
        PH6403_V120,
        PH6403_V230,
        PH6403_V240,
        PH6212_V240,
        PH6312_V240,
        PH6412_V240,
        PH4124_V120,
        PH4106_V120,
        PH4112_V120,
        PH4118_V120,
        PH4312_V120,
        PH4318_V120,
        PH4212_V120,
        PH4218_V120,
        PH4412_V120,
        PH4418_V120
    }
}
