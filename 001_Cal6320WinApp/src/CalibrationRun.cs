using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Cal6320WinApp.Utility;

namespace Cal6320WinApp
{
    /// <summary>
    /// One calibration run of a unit against the Fluke (Unit > Calibrate...): with its spec's
    /// calibration settings it drives the Fluke to each calibration point, takes the unit's
    /// readings for each phase of each energy chip (0-2) of every meter, works out the
    /// coefficients through the calibration step classes, writes them to the unit and stores the
    /// run in the database. A 6X12 unit works out its coefficients itself at each point; its
    /// register set is read back (UnitCal24And6).
    /// </summary>
    public class CalibrationRun
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(CalibrationRun));

        private static readonly short[] Chips = { 0, 1, 2 };
        private static readonly MeterPhase[] Phases = { MeterPhase.A, MeterPhase.B, MeterPhase.C };

        private readonly Unit unit;
        private readonly Transaction xaction;
        private readonly GPIB gpib;
        private readonly FenreriaCalibrationSettings settings;
        private readonly UnitType type;

        /// <summary>The readings kept from one point for a later one: "meter phase chip point" -> reading.</summary>
        private readonly Dictionary<string, int> readings = new Dictionary<string, int>();

        public CalibrationsTable Meters { get; private set; }
        public DateTime LastUpdated { get; private set; }
        public bool Passed { get; private set; }
        /// <summary>Why the run stopped; null when it ran to its end.</summary>
        public string Error { get; private set; }
        public string Results { get; private set; }
        /// <summary>A 6X12 unit's register set after its run.</summary>
        public UnitCal24And6 Results6X12 { get; private set; }

        public CalibrationRun(Unit unit, Transaction xaction, GPIB gpib)
        {
            this.unit = unit;
            this.xaction = xaction;
            this.gpib = gpib;
            settings = unit.UnitSpec.getCalSettings();
            type = unit.UnitSpec.TypeOfUnit;
            Meters = new CalibrationsTable();
            LastUpdated = Var.ToWholeSecond(DateTime.Now);
        }

        /// <summary>
        /// Runs the calibration; false when it stopped (Error tells why). Passed tells whether
        /// every coefficient was within its limits.
        /// </summary>
        public bool Run()
        {
            Passed = true;
            try
            {
                if (settings == null)
                    return Stop("The unit's model has no calibration settings.");
                if (!gpib.Open())
                    return Stop(gpib.Results);
                if (!gpib.SetupGPIBEquipmentForCalibration(type, settings.Voltage, settings.Current, settings.Frequency))
                    return Stop("The Fluke did not take its calibration setup.");
                return unit.Is6XFamily ? Run6X12() && Store6X12() : RunMeters() && WriteToUnit() && Store();
            }
            finally
            {
                gpib.Write("OUTP:STAT OFF");
            }
        }

        private bool Stop(string error)
        {
            Error = error;
            log.Error("Calibration of " + unit.ConfigurationInfo.SerialNumber + " stopped: " + error);
            return false;
        }

        private bool Check(bool ok, string what)
        {
            return ok || Stop("The unit did not answer " + what + ".");
        }

        /// <summary>
        /// Sets the Fluke to a point and lets it settle; angle 60 is the power factor 0.5 point.
        /// </summary>
        private bool SetPoint(float voltage, float current, int angle)
        {
            bool ok = angle == 0
                ? gpib.SetupGPIBVoltageAndCurrent(type, voltage, current, settings.SettlingTime)
                : gpib.SetupGPIBEquipmentForPhaseCalibration(type, voltage, current, settings.SettlingTime);
            return ok || Stop(string.Format("The Fluke did not take {0} V, {1} A.", voltage, current));
        }

        private string Key(short meter, MeterPhase phase, short chip, object point)
        {
            return meter + " " + phase + chip + " " + point;
        }

        /// <summary>
        /// Starts an energy accumulation on the chip's phase of every meter and waits until it is done.
        /// </summary>
        private void Measure(short chip, MeterPhase phase, int lincyc)
        {
            int laenergy = new LAENERGY_Msrmt(chip, phase, lincyc, 0, xaction).Get();
            Results += "Chip " + chip + " phase " + phase + ": LAENERGY " + laenergy + " over " + lincyc + " line cycles\r\n";
        }

        private bool RunMeters()
        {
            for (short meter = 0; meter < unit.CircuitsInfo.Count; meter++)
                Meters.List.Add(meter, new Calibration(settings.LINCYC, settings.LINCYC2, settings.Voltage, settings.Current,
                    settings.Current2, settings.ImpulseWattHour, xaction));
            float f = settings.Frequency;

            // Unity power factor: gain, apparent energy gain, the high RMS points, sag and peak.
            if (!SetPoint(settings.Voltage, settings.Current, 0)) return false;
            if (!Readings(CalibrationType.Gain, settings.Current, settings.LINCYC,
                    (phase, chip) => Check(new ApparentEnergyGainCalibration(xaction).GetLVAEnergyResults(Meters, settings.Current, phase, settings.LINCYC, xaction), "<Get_LVAENERGY>")
                        && ReadRms(RMSCalibrationType.HiVRms, phase, chip) && ReadRms(RMSCalibrationType.HiIRms, phase, chip),
                    (meter, cal, phase, chip) =>
                    {
                        readings[Key(meter, phase, chip, CalibrationType.Gain)] = cal.GainCal.LAENERGY;
                        Passed &= cal.GainCal.PerformCalibration(chip, phase, phase + "WG_" + chip, settings.LINCYC,
                            settings.Voltage, settings.Current, f, settings.ImpulseWattHour, settings.GainLimits);
                        ApparentEnergyGain(cal, phase, chip);
                    })) return false;
            SagAndPeakCalibration sagAndPeak = new SagAndPeakCalibration(xaction);
            if (!Check(sagAndPeak.GetInfo(Meters, SagAndPeakCalibration.CalibrationType.Sag, xaction), "<Get_Sag>")) return false;
            if (!Check(sagAndPeak.GetInfo(Meters, SagAndPeakCalibration.CalibrationType.Peak, xaction), "<Get_Peak>")) return false;

            // The second current: power offset and the low RMS current point.
            if (!SetPoint(settings.Voltage, settings.Current2, 0)) return false;
            if (!Readings(CalibrationType.PowerOffset, settings.Current2, settings.LINCYC2,
                    (phase, chip) => ReadRms(RMSCalibrationType.LoIRms, phase, chip),
                    (meter, cal, phase, chip) => Passed &= cal.PowerOffsetCal.PerformCalibration(chip, f, phase, phase + "APOS_" + chip, settings.LINCYC,
                        settings.LINCYC2, cal.GainCal.CFDEN, readings[Key(meter, phase, chip, CalibrationType.Gain)], settings.Current, settings.Current2)))
                return false;

            // Power factor 0.5: phase, against the unity power factor reading.
            if (!SetPoint(settings.Voltage, settings.Current, 60)) return false;
            if (!Readings(CalibrationType.Phase, settings.Current, settings.LINCYC, (phase, chip) => true,
                    (meter, cal, phase, chip) =>
                    {
                        cal.PhaseCal.LAENERGY_PF_1_0 = readings[Key(meter, phase, chip, CalibrationType.Gain)];
                        Passed &= cal.PhaseCal.PerformCalibration(phase, phase + "PHCAL_" + chip, f);
                    })) return false;

            // The second voltage: the low RMS voltage point.
            if (!gpib.SetupGPIBVoltage(settings.LoVoltage)) return Stop(string.Format("The Fluke did not take {0} V.", settings.LoVoltage));
            Thread.Sleep(settings.SettlingTime * 1000);
            foreach (MeterPhase phase in Phases)
            {
                foreach (short chip in Chips)
                {
                    new LAENERGY_Msrmt(chip, phase, settings.LINCYC, 0, xaction).SetRegisters();
                    if (!ReadRms(RMSCalibrationType.LoVRms, phase, chip)) return false;
                }
            }

            foreach (DictionaryEntry e in Meters.List)
            {
                Calibration cal = (Calibration)e.Value;
                RmsCoefficients((short)e.Key, cal);
                cal.Results = "Meter " + ((short)e.Key + 1) + "\r\n" + cal.GainCal.Results + cal.PowerOffsetCal.Results + cal.PhaseCal.Results;
                Results += cal.Results;
            }
            return true;
        }

        /// <summary>
        /// For each phase of each chip: an energy accumulation, the LAENERGY reading of every meter
        /// (type), then the chip's further readings, then the step for each meter.
        /// </summary>
        private bool Readings(CalibrationType type, float current, int lincyc, Func<MeterPhase, short, bool> further,
                              Action<short, Calibration, MeterPhase, short> step)
        {
            foreach (MeterPhase phase in Phases)
            {
                foreach (short chip in Chips)
                {
                    Measure(chip, phase, lincyc);
                    if (!Check(LAENERGY_Results.Get(Meters, type, this.type, current, phase, lincyc, xaction), "<Get_LAENERGY>")) return false;
                    if (!further(phase, chip)) return false;
                    foreach (DictionaryEntry e in Meters.List)
                        step((short)e.Key, (Calibration)e.Value, phase, chip);
                }
            }
            return true;
        }

        /// <summary>
        /// Reads one RMS point of every meter on the chip and keeps it for the chip's phase.
        /// </summary>
        private bool ReadRms(RMSCalibrationType point, MeterPhase phase, short chip)
        {
            bool voltage = point == RMSCalibrationType.HiVRms || point == RMSCalibrationType.LoVRms;
            float volts = point == RMSCalibrationType.LoVRms ? settings.LoVoltage : settings.Voltage;
            float amps = point == RMSCalibrationType.LoIRms ? settings.Current2 : settings.Current;
            RMSCalibration rms = new RMSCalibration(xaction);
            if (!Check(rms.GetRmsInfo(Meters, volts, amps, point, chip, xaction), voltage ? "<Get_VRMS>" : "<Get_IRMS>")) return false;
            foreach (DictionaryEntry e in Meters.List)
            {
                RMSCalibration r = ((Calibration)e.Value).RMSCal;
                int[] values = { r.LoVRms, r.HiVRms, r.LoIRms, r.HiIRms };
                readings[Key((short)e.Key, phase, chip, point)] = values[(int)point];
            }
            return true;
        }

        /// <summary>
        /// The RMS offsets (counts at no input) and scales (volts or amps per count) from the two
        /// points of each phase: the voltage ones of each chip, the current ones of chip 0.
        /// </summary>
        private void RmsCoefficients(short meter, Calibration cal)
        {
            RMSCalibration r = cal.RMSCal;
            foreach (MeterPhase phase in Phases)
            {
                foreach (short chip in Chips)
                {
                    int lo = readings[Key(meter, phase, chip, RMSCalibrationType.LoVRms)];
                    int hi = readings[Key(meter, phase, chip, RMSCalibrationType.HiVRms)];
                    float scale = (r.HiVoltage - r.LoVoltage) / (hi - lo);
                    int offset = (int)Math.Round(lo - r.LoVoltage / scale);
                    r.VRmsOffsetList.Add(phase + "VrmsOS_" + chip, new Coefficient(offset, offset.GetType().ToString(), true));
                    r.VRmsScaleList.Add(phase + "VrmsScale_" + chip, new Coefficient(scale, scale.GetType().ToString(), true));
                }
                int ilo = readings[Key(meter, phase, 0, RMSCalibrationType.LoIRms)];
                int ihi = readings[Key(meter, phase, 0, RMSCalibrationType.HiIRms)];
                float iscale = (r.HiCurrent - r.LoCurrent) / (ihi - ilo);
                int ioffset = (int)Math.Round(ilo - r.LoCurrent / iscale);
                r.IRmsOffsetList.Add(phase + "IrmsOS", new Coefficient(ioffset, ioffset.GetType().ToString(), true));
                r.IRmsScaleList.Add(phase + "IrmsScale", new Coefficient(iscale, iscale.GetType().ToString(), true));
            }
        }

        /// <summary>
        /// The apparent energy gain of the chip's phase, worked out like the power gain against the
        /// apparent power, and the VA scale from the first reading.
        /// </summary>
        private void ApparentEnergyGain(Calibration cal, MeterPhase phase, short chip)
        {
            ApparentEnergyGainCalibration va = cal.ApparentEnergyGainCal;
            float seconds = settings.LINCYC / (2.0f * settings.Frequency);
            float voltAmps = settings.Voltage * settings.Current;
            int vag = 0;
            if (va.LVAENERGY != 0)
                vag = (int)Math.Round((voltAmps * settings.ImpulseWattHour / 3600f * (4f * seconds / va.LVAENERGY) * cal.GainCal.CFDEN - 1f) * 4096f);
            va.VAGList.Add(phase + "VAG_" + chip, new Coefficient(vag, vag.GetType().ToString(), true));
            if (va.VA_Scale == 0f && va.LVAENERGY != 0)
            {
                va.VA_Scale = voltAmps * seconds / va.LVAENERGY / (1f + vag / 4096f);
                va.VA_ScaleList.Add("VA_Scale", new Coefficient(va.VA_Scale, va.VA_Scale.GetType().ToString(), true));
            }
        }

        /// <summary>
        /// Writes each meter's CFDEN and its chips' gain, power offset and phase registers to the
        /// unit, the meter's circuit selected.
        /// </summary>
        private bool WriteToUnit()
        {
            foreach (DictionaryEntry e in Meters.List)
            {
                Calibration cal = (Calibration)e.Value;
                xaction.Execute("<Circuit><Number>" + e.Key + "</Number></Circuit>");
                foreach (short chip in Chips)
                    xaction.Execute(Register.SetCommand(chip, new Register(RegNumber.CFDEN) { Value = cal.GainCal.CFDEN }));
                foreach (Hashtable list in new[] { cal.GainCal.PowerGainList, cal.PowerOffsetCal.PowerOffsetList, cal.PhaseCal.PhaseList })
                {
                    foreach (DictionaryEntry c in list)
                    {
                        // "BAPOS_2": register BAPOS of chip 2
                        string[] tag = ((string)c.Key).Split('_');
                        Register register = new Register((RegNumber)Enum.Parse(typeof(RegNumber), tag[0]));
                        register.Value = (int)((Coefficient)c.Value).Value;
                        if (!xaction.Execute(Register.SetCommand(Convert.ToInt16(tag[1]), register)).Contains(",0,"))
                            return Stop("The unit did not take " + c.Key + ".");
                    }
                }
            }
            return true;
        }

        /// <summary>Stores the run's settings and whether it passed (CalibrationParameters).</summary>
        private bool StoreParameters(string serial)
        {
            DBCalibrationParameters parameters = new DBCalibrationParameters(serial, LastUpdated, Passed, settings.Voltage, settings.Current,
                settings.Current2, settings.ImpulseWattHour, settings.LINCYC, settings.LINCYC2);
            if (!parameters.Insert())
                return Stop("The run could not be stored: " + parameters.Msg);
            return true;
        }

        private bool Store()
        {
            string serial = unit.ConfigurationInfo.SerialNumber;
            if (!StoreParameters(serial))
                return false;
            DBCalibrationResults results = new DBCalibrationResults(serial, LastUpdated);
            DBRmsAndApparentPowerCalibrationResults rms = new DBRmsAndApparentPowerCalibrationResults(serial, LastUpdated);
            foreach (DictionaryEntry e in Meters.List)
            {
                Calibration cal = (Calibration)e.Value;
                RMSCalibration r = cal.RMSCal;
                ApparentEnergyGainCalibration va = cal.ApparentEnergyGainCal;
                SagAndPeakCalibration sp = cal.SagAndPeakCal;
                int meterNumber = (short)e.Key + 1;
                if (!results.Insert(meterNumber, cal.GainCal.CFDEN, cal.GainCal.W_Scale, cal.GainCal.PowerGainList, cal.PowerOffsetCal.PowerOffsetList,
                        cal.PhaseCal.PhaseList, r.VRmsOffsetList, r.IRmsOffsetList, r.VRmsScaleList, r.IRmsScaleList, va.VAGList, va.VA_ScaleList,
                        sp.SagCyclesList, sp.SagList, sp.PeakList))
                    return Stop("The results could not be stored: " + results.Msg);
                if (!rms.Insert(meterNumber, r.VRmsOffsetList, r.IRmsOffsetList, r.VRmsScaleList, r.IRmsScaleList, va.VAGList, va.VA_ScaleList))
                    return Stop("The RMS results could not be stored: " + rms.Msg);
            }
            return true;
        }

        /// <summary>
        /// A 6X12 (24 meters) or 6X03 (6 meters) unit: at each Fluke point the unit is told the
        /// point ("<Calibrate>Gain,120,5</Calibrate>") and works out its own coefficients; then its
        /// register set is read back and the gains checked against the limits.
        /// </summary>
        private bool Run6X12()
        {
            Results6X12 = new UnitCal24And6(unit.UnitSpec.getCurrentMeterConfig().getName(), unit.UnitSpec is FenreriaUnitSpec6X03 ? 6 : 24);
            if (!SetPoint(settings.Voltage, settings.Current, 0) || !Tell6X12(CalibrationType.Gain, settings.Current)) return false;
            if (!SetPoint(settings.Voltage, settings.Current2, 0) || !Tell6X12(CalibrationType.PowerOffset, settings.Current2)) return false;
            if (!SetPoint(settings.Voltage, settings.Current, 60) || !Tell6X12(CalibrationType.Phase, settings.Current)) return false;

            UnitCal24And6 r = Results6X12;
            Func<string, string> get = name => xaction.Execute("<Get_" + name + "></Get_" + name + ">");
            if (!(r.setVrmOS(get("VRMOS")) && r.setIrmOS(get("IRMOS")) && r.setWgVag(get("WGVAG")) && r.setVScale(get("VSCALE"))
                  && r.setIScale(get("ISCALE")) && r.setVArg(get("VARG")) && r.setPHCal1(get("PHCAL1")) && r.setPHCal2(get("PHCAL2"))
                  && r.setWattOS(get("WATTOS")) && r.setVAROS(get("VAROS"))))
                return Stop(r.errorMsg);
            foreach (CalibrationMeterResult6X12 meter in r.Meters)
            {
                int gain = Convert.ToInt32(meter.wattGain);
                Passed &= gain >= settings.GainLimits.LowerValue && gain <= settings.GainLimits.UpperValue;
            }
            Results = r.getTabularResults();
            return true;
        }

        private bool Tell6X12(CalibrationType point, float current)
        {
            string command = string.Format("<Calibrate>{0},{1},{2}</Calibrate>", point, settings.Voltage, current);
            return Check(xaction.Execute(command).Split(',')[1] == "0", command);
        }

        /// <summary>
        /// Stores the run and writes the register set in OIF form beside the program
        /// (serial number.oif).
        /// </summary>
        private bool Store6X12()
        {
            string serial = unit.ConfigurationInfo.SerialNumber;
            if (!StoreParameters(serial))
                return false;
            System.IO.File.WriteAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, serial + ".oif"),
                Results6X12.getOifFormat(unit, LastUpdated.ToString("yyyy-MM-dd HH:mm:ss")));
            return true;
        }
    }
}
