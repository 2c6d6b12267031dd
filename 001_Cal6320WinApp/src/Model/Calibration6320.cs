/*
 * Extends the calibration record with voltage, two current readings, ADE7754 meter-constant and
 * line-cycle settings, and the run's results.
 */
using System;
using System.Collections.Generic;

namespace Cal6320WinApp.Model
{
    [Serializable()]
    public class Calibration6320 : Calibration
    {
        #region Properties
        public float Voltage { get; set; }
        public float Current { get; set; }
        public float Current2 { get; set; }
        public int Ade7754MeterConstant { get; set; }
        public int Ade7754LineCycles { get; set; }
        public int Ade7754LineCycles2 { get; set; }

        public virtual ICollection<Calibration6320Result> Results { get; set; }

        #endregion

        #region Initialize

        public override void Init()
        {
            base.Init();
            // Results stays null until Init runs, and calling Init again replaces any existing
            // results with an empty list.
            Results = new List<Calibration6320Result>();
        }
        #endregion
    }
}
