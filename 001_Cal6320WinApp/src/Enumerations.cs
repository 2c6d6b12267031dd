/*
 * Enumerations for firmware, supply voltage, line frequency, CT type, unit model, test outcome,
 * wire colour, phase bits, login role and validator state. Several place a placeholder member at
 * zero, so an unset value reads as undefined.
 */
namespace Cal6320WinApp
{
    public enum SFGFW
    {
        Undefined,
        FW3350,
        FW6320,
        FW6X12
    }

    public enum SFGVoltage
    {
        Undefined,
        V120,
        V230,
        V240
    }

    public enum SFGFreqency
    {
        Undefined,
        F50HZ,
        F60HZ
    }

    public enum SFGCT
    {
        Undefined,
        CT333MV,
        CT5A,
        CT80M
    }


    public enum SFGEnum
    {
        /// <summary>
        /// With INVALID at -1, PC9320 is 0 and each later member adds one in declared order, so
        /// inserting a member shifts every value after it.
        /// </summary>
        INVALID = -1,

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
        PH4106_V120,//4.1x6
        PH4112_V120,//4.1x12
        PH4118_V120,//4.1x18
        PH4312_V120,
        PH4318_V120,
        PH4212_V120,
        PH4218_V120,
        PH4412_V120,
        PH4418_V120
     }

    /// <summary>
    /// Test Result
    /// </summary>
    public enum TestResult
    {
        UNKNOWN = -1,
        /// <summary>
        /// MIXED is 0, which is also the value of an unassigned TestResult.
        /// </summary>
        MIXED = 0,
        PASSED = 1,
        FAILED = 2,
        SKIPPED = 3
    }

    public enum WIRE
    {
        WHITE = 1,
        BLACK = 2,
        RED = 3,
        GREEN = 4,
        BLUE = 5,
        YELLOW = 6,
        ORANGE = 7,
        BROWN = 8
    }

    public enum WATMODE_PhaseValue : short
    {
        /// <summary>
        /// Each phase occupies its own two bits (0x24 is 100100, 0x12 is 010010, 0x09 is 001001),
        /// so OR-ing all three gives 0x3F.
        /// </summary>
        A = 0x24,
        B = 0x12,
        C = 0x09
    }

    public enum UserLoginType
    {
        Factory,
        MeterShop,
        Installer
    }

    public enum ValidatorState {
        Unknown = 0,
        NotApplicable = 1,
        Success = 2,
        Failed = 4
    }

}
