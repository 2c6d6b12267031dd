/*
 * Two result kinds, numbered 0 and 1: calibration and pulse testing.
 */
namespace Cal6320WinApp
{
    public enum ResultsType{
        Calibration = 0,
        PulseTesting = 1
    }
}
