namespace Cal6320WinApp
{
    /// <summary>
    /// The calibration settings of one unit spec.
    /// </summary>
    public class FenreriaCalibrationSettings
    {
    }
}
