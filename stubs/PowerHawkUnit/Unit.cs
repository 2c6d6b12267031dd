// Stand-in for the PowerHawk units (devices): the state of one unit (its tags and its
// circuits, read from the data file) and the answer to one TCP 23 command line.
//
// Data file:
//   <units>
//     <unit ip="127.0.0.2" discovery="6412-120V-3P-08" circuits="20" ModelNum="..." Build="...">
//       <circuit Name="Meter 1" Enabled="1" P1_Phase="0" P1_Current="100" ... />
//     </unit>
//   </units>
// Every attribute of <unit> except ip, discovery and circuits is a tag the unit answers.
// Every attribute of <circuit> is a field of that circuit (circuits numbered from 0 in file
// order). The unit has `circuits` circuits (default 20); those not listed hold the defaults.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml;

namespace PowerHawkUnit
{
    public partial class Unit
    {
        public IPAddress Ip;
        /// <summary>Text of the discovery reply, e.g. "Powerhawk PH6320 downloader".</summary>
        public string Discovery;
        /// <summary>Unit tags: tag name -> value (ModelNum, Build, MAC_Address, ...).</summary>
        public Dictionary<string, string> Tags = new Dictionary<string, string>();
        /// <summary>Circuit i's fields: field name -> value (Name, Enabled, P1_Phase, ...).</summary>
        public List<Dictionary<string, string>> Circuits = new List<Dictionary<string, string>>();

        /// <summary>The utility password: the Set_Util_PW tag, "password" until set.</summary>
        private string Password
        {
            get { return Tags.ContainsKey("Set_Util_PW") ? Tags["Set_Util_PW"] : "password"; }
        }

        /// <summary>Fields every circuit has, with the value of a circuit the file doesn't list.</summary>
        private static readonly string[,] CircuitDefaults = {
            { "Name", "" }, { "Enabled", "0" },
            { "P1_Phase", "0" }, { "P2_Phase", "0" }, { "P3_Phase", "0" },
            { "P1_Current", "0" }, { "P2_Current", "0" }, { "P3_Current", "0" },
        };

        // "<Tag>inner</Tag>", the only shape of command line the unit understands.
        private static readonly Regex TagLine = new Regex(@"^<(\w+)>(.*)</\1>$");
        private static readonly Regex CircuitSelect = new Regex(@"^<Number>\s*(\d+)\s*</Number>$");

        public static List<Unit> LoadAll(string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            List<Unit> units = new List<Unit>();
            foreach (XmlElement u in doc.SelectNodes("/units/unit"))
            {
                Unit unit = new Unit();
                unit.Ip = IPAddress.Parse(u.GetAttribute("ip"));
                unit.Discovery = u.GetAttribute("discovery");
                int count = u.HasAttribute("circuits") ? int.Parse(u.GetAttribute("circuits")) : 20;
                foreach (XmlAttribute a in u.Attributes)
                    if (a.Name != "ip" && a.Name != "discovery" && a.Name != "circuits")
                        unit.Tags[a.Name] = a.Value;

                XmlNodeList listed = u.SelectNodes("circuit");
                for (int i = 0; i < Math.Max(count, listed.Count); i++)
                {
                    Dictionary<string, string> circuit = new Dictionary<string, string>();
                    for (int d = 0; d < CircuitDefaults.GetLength(0); d++)
                        circuit[CircuitDefaults[d, 0]] = CircuitDefaults[d, 1];
                    if (i < listed.Count)
                        foreach (XmlAttribute a in listed[i].Attributes)
                            circuit[a.Name] = a.Value;
                    unit.Circuits.Add(circuit);
                }
                units.Add(unit);
            }
            if (units.Count == 0)
                throw new Exception("no <unit> in /units");
            return units;
        }

        /// <summary>
        /// Answers one command line. `selected` is the connection's selected circuit (-1: none);
        /// the circuit select command changes it. Returns the reply line without its CRLF.
        ///   <T>?</T> or <T></T>   query:  "T,0,1,value"
        ///   <T>value</T>           set:    "T,0,1,value" (the value is stored; a new tag is added),
        ///                          only with the switch "Prog On"
        ///   <Util_PW>password</Util_PW>   "Util_PW,0,1,OK", or the error form for a wrong password
        ///   <Circuit><Number>i</Number></Circuit>   select circuit i: "Circuit,0,1,i"
        ///   unknown tag: "T,1,Unknown Tag,Error";  not a tag line: "Got Unknown command"
        /// A field of the selected circuit takes precedence over a unit tag of the same name.
        /// </summary>
        public string Execute(string line, ref int selected)
        {
            Match m = TagLine.Match(line.Trim());
            if (!m.Success)
                return "Got Unknown command";
            string tag = m.Groups[1].Value;
            string inner = m.Groups[2].Value.Trim();

            lock (this)
            {
                string calibration = Calibrate(tag, inner, selected);
                if (calibration != null)
                    return calibration;
                if (tag == "Circuit" && inner != "?" && inner != "")
                {
                    Match n = CircuitSelect.Match(inner);
                    int number;
                    if (!n.Success || !int.TryParse(n.Groups[1].Value, out number) || number >= Circuits.Count)
                        return "Circuit,1,Invalid Number,Error";
                    selected = number;
                    return "Circuit,0,1," + number;
                }
                if (tag == "Circuit")
                    return selected < 0 ? "Circuit,1,No Circuit Selected,Error" : "Circuit,0,1," + selected;

                if (tag == "Util_PW")
                {
                    bool right = inner == Password || inner == "FACTORY_PASSWORD";
                    return right ? "Util_PW,0,1,OK" : "Util_PW,1,Password Incorrect,Error";
                }
                bool set = inner != "?" && inner != "";
                Dictionary<string, string> state =
                    selected >= 0 && Circuits[selected].ContainsKey(tag) ? Circuits[selected]
                    : Tags.ContainsKey(tag) || set ? Tags
                    : null;
                if (state == null)
                    return tag + ",1,Unknown Tag,Error";
                if (set)
                {
                    // Settings change only with the programming switch on.
                    if (Tags.ContainsKey("Read_Prog_Switch") && Tags["Read_Prog_Switch"] != "Prog On")
                        return tag + ",1,Prog Switch Off,Error";
                    state[tag] = inner;
                }
                return tag + ",0,1," + state[tag];
            }
        }
    }
}
