/*
 * Describes a run of meters numbered Start to Finish, inclusive, and turns it into Meter and Probe
 * objects appended to a Unit's circuit list. The first constructor builds three-phase meters with
 * fixed A, B and C probes; the others take a phase string, and the last one also takes a probe
 * count per meter and a meter type. populateCircuitInfo only appends, so the caller clears the
 * list; FenreriaMeterConfiguration does so before calling each of its groups in turn.
 */
using System;
using Cal6320WinApp.Model;

namespace Cal6320WinApp
{
    public class FenreriaMeterGroupDef
    {
        protected int Start;
        protected int Finish;
        protected bool Adjacent;
        /// <summary>
        /// Phase letters are read in order across the whole group, one per probe, not restarted for
        /// each meter.
        /// </summary>
        protected char[] Phases;
        protected int ProbesPerMeter;

        protected MeterType Mtype;


        public FenreriaMeterGroupDef(int s, int f)
        {
            Start = s;
            Finish = f;
            Mtype = MeterType.Three;
            Phases = null;
            Adjacent = true;
            ProbesPerMeter = -1;
        }

        public FenreriaMeterGroupDef(int s, int f, string p, bool a)
        {
            Start = s;
            Finish = f;
            Mtype = MeterType.Two;
            Phases = p.ToCharArray();
            Adjacent = a;
            ProbesPerMeter = -1;
        }
        public FenreriaMeterGroupDef(int s, int f, string p, int ppm, MeterType mt)
        {
            Start = s;
            Finish = f;
            Mtype = mt;
            Phases = p.ToCharArray();
            Adjacent = false;
            ProbesPerMeter = ppm;
        }

        public void populateCircuitInfo(Unit unit)
        {
	        Meter m = null;
	        Probe p = null;
            Int32 meternum;
            // Single and Two meters take ProbesPerMeter probes each; meter types other than
            // Single, Two and Three add no meters at all.
            if ((MeterType.Single == Mtype) || (MeterType.Two == Mtype))
            {
                // Shared by every meter in the group, so Phases needs at least (Finish - Start +
                // 1) * ProbesPerMeter letters: with Start 1, Finish 2, two probes per meter and
                // "ABCA", meter 1 gets A and B and meter 2 gets C and A. Too few letters throws
                // IndexOutOfRangeException.
                int phaseIndex = 0;
                for (meternum = Start; meternum <= Finish; meternum++)
                {
                    m = new Meter();
                    // Number is zero-based while Name keeps the one-based meter number: meter 3
                    // gets Number 2 and Name "Meter 3".
                    m.Number = meternum - 1;
                    m.Name = "Meter " + meternum;
                    m.Type = Mtype;
                    m.BadgeNumber = "NONE";
                    for (int j = 0; j < ProbesPerMeter; j++)
                    {
                        p = new Probe(ProbeType.Main);
                        p.Number = j + 1;
                        // Probe current is 5 for Unit_6412 and Unit_6403 and 200 for every other
                        // unit type; the three-phase branch repeats the same rule for each probe.
                        if (unit.Type == UnitType.Unit_6412 || unit.Type == UnitType.Unit_6403)
                            p.Current = 5;
                        else
                            p.Current = 200;
                        p.Phase = Phases[phaseIndex++].ToString();
                        m.Probes.Add(p);
                        Console.WriteLine("DEBUG  Meter " + meternum + " Probe " + p.Number + " " + p.Phase);
                    }
                    unit.CircuitsInfo.Add(m);
                }
            }

            if (MeterType.Three == Mtype)
            {
                // Each three-phase meter gets exactly three probes, numbered 1 to 3 on phases A, B
                // and C, whatever Phases and ProbesPerMeter hold.
                for (int i = Start; i <= Finish; i++)
                {
                    m = new Meter();
                    m.Number = i-1;
                    m.Name = "Meter " + i;
                    m.Type = Mtype;
                    m.BadgeNumber = "NONE";

                    p = new Probe(ProbeType.Main);
                    p.Number = 1;
                    if (unit.Type == UnitType.Unit_6412 || unit.Type == UnitType.Unit_6403)
                        p.Current = 5;
                    else
                        p.Current = 200;
                    p.Phase = "A";
                    m.Probes.Add(p);
                    Console.WriteLine("DEBUG Meter " + i + " Probe " + p.Number + " " + p.Phase);

                    p = new Probe(ProbeType.Main);
                    p.Number = 2;
                    if (unit.Type == UnitType.Unit_6412 || unit.Type == UnitType.Unit_6403)
                        p.Current = 5;
                    else
                        p.Current = 200;
                    p.Phase = "B";
                    m.Probes.Add(p);
                    Console.WriteLine("DEBUG Meter " + i + " Probe " + p.Number + " " + p.Phase);

                    p = new Probe(ProbeType.Main);
                    p.Number = 3;
                    if (unit.Type == UnitType.Unit_6412 || unit.Type == UnitType.Unit_6403)
                        p.Current = 5;
                    else
                        p.Current = 200;
                    p.Phase = "C";
                    m.Probes.Add(p);
                    Console.WriteLine("DEBUG Meter " + i + " Probe " + p.Number + " " + p.Phase);
                    // The meter is added to the unit only after all three probes are attached.
                    unit.CircuitsInfo.Add(m);
                }
            }
        }
    
    }

}
