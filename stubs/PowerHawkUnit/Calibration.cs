// Stand-in for the PowerHawk units (devices): what their calibration commands answer. Each
// circuit (meter) has three ADE7754 energy chips (0-2) with their registers; the line input
// the unit measures is the Fluke's output, read from the Fluke stand-in's command log (the
// file named by the environment variable NI4882_LOG). How the unit measures that line comes
// from its data file: CalError (gain error, %, or "a,b,c" for phases A, B, C), CalOffset (W),
// CalPhase (phase error, degrees),
// RSTATUS (the status register, default 0x0400: accumulation finished).
//   <Set_Register>chip,NAME,value</Set_Register>   to the selected circuit, or to all when none is
//                                                  selected; writing WATMODE makes the chip the
//                                                  one the Get_* readings come from
//   <Get_Register>chip,NAME</Get_Register>         "Get_Register,0,1,value" (LAENERGY: the energy
//                                                  over the chip's LINCYC line cycles)
//   <Get_LAENERGY>A,cycles</Get_LAENERGY>, <Get_LVAENERGY>..., <Get_VRMS></Get_VRMS>,
//   (the energy of that phase on the chip that last had its WATMODE written)
//   <Get_IRMS></Get_IRMS>, <Get_Sag></Get_Sag>, <Get_Peak></Get_Peak>
//                                                  "Tag,0,k:value,..." for every circuit k
//                                                  (VRMS, IRMS: "k:chip0/chip1/chip2")
// A 6X12 unit (Channels meters, default 24) works out its own register set at each Fluke point:
//   <Calibrate>Gain|PowerOffset|Phase,volts,amps</Calibrate>   the Fluke's reference output
//   <Get_VRMOS></Get_VRMOS>, IRMOS, WGVAG, VSCALE, ISCALE, VARG, PHCAL1, PHCAL2, WATTOS, VAROS
//                                                  "Get_X,v1,...,vN" (WGVAG: the WG values, then VAG)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace PowerHawkUnit
{
    public partial class Unit
    {
        // LAENERGY counts per joule, VRMS counts per volt, IRMS counts per amp
        const double EnergyCounts = 20, VrmsCounts = 100, IrmsCounts = 1000;
        static readonly string[] Phases = { "A", "B", "C" };

        /// <summary>Per circuit, per chip: register name -> value.</summary>
        private readonly Dictionary<int, Dictionary<string, int>[]> registers = new Dictionary<int, Dictionary<string, int>[]>();
        private int measuringChip;

        private Dictionary<string, int> Chip(int circuit, int chip)
        {
            if (!registers.ContainsKey(circuit))
                registers[circuit] = new[] { new Dictionary<string, int>(), new Dictionary<string, int>(), new Dictionary<string, int>() };
            return registers[circuit][chip];
        }

        private int Reg(int circuit, int chip, string name)
        {
            int value;
            return Chip(circuit, chip).TryGetValue(name, out value) ? value : 0;
        }

        /// <summary>
        /// A setting of the data file; one of "a,b,c" takes the phase's.
        /// </summary>
        private double Setting(string name, string phase = "A")
        {
            string value;
            if (!Tags.TryGetValue(name, out value))
                return 0;
            string[] values = value.Split(',');
            return double.Parse(values[Math.Min(Array.IndexOf(Phases, phase), values.Length - 1)], CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The Fluke's output: volts, amps, the current's phase angle (degrees) and the frequency.
        /// </summary>
        private static double[] Line()
        {
            double v = 0, i = 0, angle = 0, f = 60;
            bool on = false;
            string log = Environment.GetEnvironmentVariable("NI4882_LOG");
            if (!string.IsNullOrEmpty(log) && File.Exists(log))
            {
                foreach (string line in File.ReadAllLines(log))
                {
                    string cmd = line.Substring(line.IndexOf(' ') + 1).Trim();
                    string[] args = cmd.Substring(cmd.IndexOf(' ') + 1).Split(',');
                    Func<int, double> arg = n => double.Parse(args[n], CultureInfo.InvariantCulture);
                    if (cmd == "*RST") { v = i = angle = 0; f = 60; on = false; }
                    else if (cmd.StartsWith("OUTP:STAT ")) on = cmd.EndsWith("ON");
                    else if (cmd.StartsWith("SOUR:PHAS1:VOLT:MHAR:HARM1 ")) v = arg(0);
                    else if (cmd.StartsWith("SOUR:PHAS1:CURR:MHAR:HARM1 ")) { i = arg(0); angle = arg(1); }
                    else if (cmd.StartsWith("SOUR:FREQ ")) f = arg(0);
                }
            }
            return on ? new[] { v, i, angle, f } : new[] { 0, 0, 0, f };
        }

        /// <summary>
        /// The LAENERGY (or, apparent, LVAENERGY) a circuit's chip accumulates over the given line
        /// cycles on the given phase (null: the one its WATMODE selects), with its gain, offset and
        /// phase registers.
        /// </summary>
        private int Energy(int circuit, int chip, int cycles, bool apparent, string phase = null)
        {
            double[] line = Line();
            phase = phase ?? Phases[Math.Max(0, Array.IndexOf(new[] { 0x24, 0x12, 0x09 }, Reg(circuit, chip, "WATMODE")))];
            double seconds = cycles / (2 * line[3]);
            double phaseError = Setting("CalPhase", phase) * Math.PI / 180 - Reg(circuit, chip, phase + "PHCAL") * 2 * Math.PI * line[3] * 2.4e-6;
            double power = line[0] * line[1] * (1 + Setting("CalError", phase) / 100);
            if (!apparent)
                power = power * Math.Cos(line[2] * Math.PI / 180 + phaseError) + (line[1] > 0 ? Setting("CalOffset", phase) : 0);
            double counts = EnergyCounts * power * seconds;
            if (!apparent)
                counts = (counts + Reg(circuit, chip, phase + "APOS") * seconds / (4e-7 * Math.Pow(2, 28))) * (1 + Reg(circuit, chip, phase + "WG") / 4096.0);
            return (int)Math.Round(counts);
        }

        /// <summary>A 6X12 unit's register set: name -> the values of its meters.</summary>
        private readonly Dictionary<string, string[]> registerSet = new Dictionary<string, string[]>();

        private string[] RegisterSet(string name)
        {
            int channels = Tags.ContainsKey("Channels") ? int.Parse(Tags["Channels"]) : 24;
            if (!registerSet.ContainsKey(name))
                registerSet[name] = Enumerable.Repeat("0", channels).ToArray();
            return registerSet[name];
        }

        /// <summary>
        /// A 6X12 unit's own calibration at one point: each meter (phase A, B, C in turn) compares
        /// what it measures of the line with the reference the command gives.
        /// </summary>
        private void CalibrateRegisterSet(string point, double volts, double amps)
        {
            double[] line = Line();
            CultureInfo inv = CultureInfo.InvariantCulture;
            for (int k = 0; k < RegisterSet("WG").Length; k++)
            {
                string phase = Phases[k % 3];
                double gain = 1 + Setting("CalError", phase) / 100;
                double phaseError = Setting("CalPhase", phase) * Math.PI / 180;
                double measured = line[0] * line[1] * gain * Math.Cos(line[2] * Math.PI / 180 + phaseError) + (line[1] > 0 ? Setting("CalOffset", phase) : 0);
                double corrected = measured * (1 + int.Parse(RegisterSet("WG")[k]) / 4096.0);
                if (point == "Gain" && measured > 0)
                {
                    RegisterSet("WG")[k] = Math.Round((volts * amps / measured - 1) * 4096).ToString(inv);
                    RegisterSet("VAG")[k] = RegisterSet("VARG")[k] = Math.Round((1 / gain - 1) * 4096).ToString(inv);
                    RegisterSet("VSCALE")[k] = (volts / (line[0] * VrmsCounts * gain)).ToString("0.000000000", inv);
                    RegisterSet("ISCALE")[k] = (amps / (line[1] * IrmsCounts * gain)).ToString("0.000000000", inv);
                }
                else if (point == "PowerOffset")
                    RegisterSet("WATTOS")[k] = Math.Round((volts * amps - corrected) * 1000).ToString(inv);
                else if (point == "Phase" && corrected > 0)
                {
                    // the current lags 60 degrees: the reading is volts * amps * cos(60 + error)
                    double error = Math.Acos(Math.Min(1, corrected / (volts * amps))) - Math.PI / 3;
                    RegisterSet("PHCAL1")[k] = RegisterSet("PHCAL2")[k] = Math.Round(error / (2 * Math.PI * line[3] * 2.4e-6)).ToString(inv);
                }
            }
        }

        private string PerCircuit(string tag, Func<int, string> value)
        {
            return tag + ",0," + string.Join(",", Enumerable.Range(0, Circuits.Count).Select(k => k + ":" + value(k)));
        }

        /// <summary>
        /// Answers a calibration command, or returns null for any other.
        /// </summary>
        private string Calibrate(string tag, string inner, int selected)
        {
            string[] args = inner.Split(',');
            double gain = 1 + Setting("CalError") / 100;
            double[] line;
            switch (tag)
            {
                case "Set_Register":
                    int value = int.Parse(args[2]);
                    foreach (int circuit in selected < 0 ? Enumerable.Range(0, Circuits.Count) : new[] { selected })
                        Chip(circuit, int.Parse(args[0]))[args[1]] = value;
                    if (args[1] == "WATMODE")
                        measuringChip = int.Parse(args[0]);
                    return tag + ",0,1," + value;
                case "Get_Register":
                    int chip = int.Parse(args[0]), at = Math.Max(selected, 0);
                    if (args[1] == "RSTATUS")
                        return tag + ",0,1," + (Tags.ContainsKey("RSTATUS") ? Tags["RSTATUS"] : "1024");
                    if (args[1] == "LAENERGY")
                        return tag + ",0,1," + Energy(at, chip, Reg(at, chip, "LINCYC"), false);
                    return tag + ",0,1," + Reg(at, chip, args[1]);
                case "Get_LAENERGY":
                case "Get_LVAENERGY":
                    return PerCircuit(tag, k => Energy(k, measuringChip, int.Parse(args[1]), tag == "Get_LVAENERGY", args[0]).ToString());
                case "Get_VRMS":
                    line = Line();
                    return PerCircuit(tag, k => string.Join("/", Enumerable.Repeat(Math.Round(line[0] * VrmsCounts * gain), 3)));
                case "Get_IRMS":
                    line = Line();
                    return PerCircuit(tag, k => string.Join("/", Enumerable.Repeat(Math.Round(line[1] * IrmsCounts * gain), 3)));
                case "Calibrate":
                    CalibrateRegisterSet(args[0], double.Parse(args[1], CultureInfo.InvariantCulture), double.Parse(args[2], CultureInfo.InvariantCulture));
                    return tag + ",0,1," + args[0];
                case "Get_WGVAG":
                    return tag + "," + string.Join(",", RegisterSet("WG").Concat(RegisterSet("VAG")));
                case "Get_VRMOS": case "Get_IRMOS": case "Get_VSCALE": case "Get_ISCALE": case "Get_VARG":
                case "Get_PHCAL1": case "Get_PHCAL2": case "Get_WATTOS": case "Get_VAROS":
                    return tag + "," + string.Join(",", RegisterSet(tag.Substring(4)));
                case "Get_Sag":
                case "Get_Peak":
                    // the peak of the line voltage, in the 1/4 V steps of the sag and peak levels
                    line = Line();
                    return PerCircuit(tag, k => Math.Round(line[0] * Math.Sqrt(2) * 4 * gain).ToString());
            }
            return null;
        }
    }
}
