/*
 * A serializable record of one calibration run, holding its id, date, workstation and pass flag.
 */
using System;

namespace Cal6320WinApp.Model
{
    [Serializable()]
    public class Calibration : IModelInit
    {
        #region Properties

        public Guid CalibrationId { get; set; }
        public DateTime CalibrationDate { get; set; }
        public string Workstation { get; set; }
        public bool Passed { get; set; }
        #endregion

        /// <summary>
        /// Subclasses override Init and call this first, so every record gets a new CalibrationId
        /// from Data.GenerateComb.
        /// </summary>
        public virtual void Init()
        {
            CalibrationId = Data.GenerateComb();
        }
    }
}
