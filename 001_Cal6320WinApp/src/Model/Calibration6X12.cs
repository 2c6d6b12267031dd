/*
 * Holds the settings for one calibration run and the results it collects, extending the base
 * calibration with plain get/set properties. Every setting is kept as text exactly as assigned:
 * nothing here parses, range-checks or converts it, so callers must convert values before use. The
 * results field starts null, and Init is what gives it an empty list here.
 */
using System.Collections.Generic;

namespace Cal6320WinApp.Model
{
    public class Calibration6X12 : Calibration
    {
        /// <summary>
        /// Each backing field stays null until its property is set, since no constructor or
        /// initialiser assigns them.
        /// </summary>
        private string warmUpDuration;
        private string hiVoltage;
        private string lowVoltage;
        private string hiCurrent;
        private string lowCurrent;
        private string frequency;
        private string primaryTurns;
        private string pulsesToCount;
        private string timeout;
        private string settlingTime;
        private string MUTmeterConstant;
        private string MUTlineCycles;
        private string MUTlineCycles2;
        private string cfden;
        private ICollection<Calibration6x12Result> results;

        /// <summary>
        /// Runs the base initialisation first, then replaces Results with a new empty list, so any
        /// results held before the call are dropped from this object.
        /// </summary>
        public override void Init()
        {
            base.Init();
            Results = new List<Calibration6x12Result>();
        }

        public string WarmUpDuration { get => warmUpDuration; set => warmUpDuration = value; }
        public string HiVoltage { get => hiVoltage; set => hiVoltage = value; }
        public string LowVoltage { get => lowVoltage; set => lowVoltage = value; }
        public string HiCurrent { get => hiCurrent; set => hiCurrent = value; }
        public string LowCurrent { get => lowCurrent; set => lowCurrent = value; }
        public string Frequency { get => frequency; set => frequency = value; }
        public string PrimaryTurns { get => primaryTurns; set => primaryTurns = value; }
        public string PulsesToCount { get => pulsesToCount; set => pulsesToCount = value; }
        public string Timeout { get => timeout; set => timeout = value; }
        public string SettlingTime { get => settlingTime; set => settlingTime = value; }
        public string MUTMeterConstant { get => MUTmeterConstant; set => MUTmeterConstant = value; }
        public string MUTLineCycles { get => MUTlineCycles; set => MUTlineCycles = value; }
        public string MUTLineCycles2 { get => MUTlineCycles2; set => MUTlineCycles2 = value; }
        public string CFDEN { get => cfden; set => cfden = value; }
        /// <summary>
        /// Virtual, so a derived type can override it; the getter returns whatever collection was
        /// last assigned, null included.
        /// </summary>
        public virtual ICollection<Calibration6x12Result> Results { get => results; set => results = value; }
    }
}
