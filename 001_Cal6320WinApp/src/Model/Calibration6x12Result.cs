using System;

namespace Cal6320WinApp.Model {
    /// <summary>
    /// Calibration result for one meter of a 6X12 calibration (Calibration6X12.Results).
    /// </summary>
    public class Calibration6x12Result : IModelInit {
        public void Init() {
            Calibration6x12ResultId = Data.GenerateComb();
        }

        public Guid Calibration6x12ResultId { get; set; }

        public int MeterNumber { get; set; }
    }
}
