// Stand-in for the 9320 pulse counter (a device): a unit of the data file whose discovery text
// names the 9320 ("Powerhawk 9320 downloader") answers its TCP 23 pulse-test commands instead of
// the unit's tags, one session per connection:
//   count N          pulses of the reference to count      -> "1,0"
//   reference C      the reference's pulse constant        -> "1,0"
//   meter n c 1      count meter input n (1-20), constant c -> "1,0"
//   meter n c 0      don't count input n                    -> "1,0"
//   start T          no reply; then one line per counted input, in input order:
//                    "1,0,n,raw,pct": pct the input's error, raw = N * c / C * (1 + pct / 100)
// Anything else gets "0,1" (syntax error). The inputs' errors in percent come from the unit's
// PulseError attribute: a comma list for inputs 1, 2, ... (the last value stands for the inputs
// after it; default 0). "none" marks an input that sees no pulses: the 9320 waits the start's
// timeout T seconds for it, then reports it with error code 2 (not completed): "1,2,n,0,-1.0".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;

namespace PowerHawkUnit
{
    public class Pulse9320
    {
        private readonly Unit unit;
        private double count = 0;
        private double reference = 1;
        /// <summary>Counted inputs and their constants.</summary>
        private readonly SortedDictionary<int, double> meters = new SortedDictionary<int, double>();

        public Pulse9320(Unit unit)
        {
            this.unit = unit;
        }

        public static bool Is9320(Unit unit)
        {
            return unit.Discovery.Contains("9320");
        }

        /// <summary>The input's error in percent; null when it sees no pulses.</summary>
        private double? Error(int input)
        {
            string list;
            if (!unit.Tags.TryGetValue("PulseError", out list))
                return 0;
            string[] errors = list.Split(',');
            string e = errors[Math.Min(input, errors.Length) - 1].Trim();
            return e == "none" ? (double?)null : double.Parse(e, CultureInfo.InvariantCulture);
        }

        /// <summary>The reply to one command line (lines separated by CRLF), or null for none.</summary>
        public string Execute(string line)
        {
            string[] f = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            double a, b;
            int n, on;
            if (f.Length == 2 && f[0] == "count" && double.TryParse(f[1], NumberStyles.Float, CultureInfo.InvariantCulture, out a))
                count = a;
            else if (f.Length == 2 && f[0] == "reference" && double.TryParse(f[1], NumberStyles.Float, CultureInfo.InvariantCulture, out a) && a > 0)
                reference = a;
            else if (f.Length == 4 && f[0] == "meter" && int.TryParse(f[1], out n) && n >= 1 && n <= 20
                     && double.TryParse(f[2], NumberStyles.Float, CultureInfo.InvariantCulture, out b) && int.TryParse(f[3], out on))
            {
                if (on == 1) meters[n] = b; else meters.Remove(n);
            }
            else if (f.Length == 2 && f[0] == "start" && int.TryParse(f[1], out n))
                return Start(n);
            else
                return "0,1";
            return "1,0";
        }

        private string Start(int timeout)
        {
            List<string> results = new List<string>();
            bool waited = false;
            foreach (KeyValuePair<int, double> m in meters)
            {
                double? error = Error(m.Key);
                if (error == null)
                {
                    if (!waited)
                        Thread.Sleep(timeout * 1000);
                    waited = true;
                    results.Add("1,2," + m.Key + ",0,-1.0");
                    continue;
                }
                long raw = (long)Math.Round(count * m.Value / reference * (1 + error.Value / 100));
                results.Add(string.Format(CultureInfo.InvariantCulture, "1,0,{0},{1},{2:0.000}", m.Key, raw, error.Value));
            }
            return results.Count == 0 ? null : string.Join("\r\n", results);
        }
    }
}
