// Stand-in for the PowerHawk units (devices): the production commands that change a unit's
// identity (the 6X12 Production tab's Skin It and Update Defaults), carried out on its state.
// Unit.Execute hands every command line here first; null means "not one of these", or refused as
// any setting is while the programming switch is off.
//   <ModelNum>name</ModelNum>             the unit's model number (stored as any tag); a unit whose
//                                         discovery text is its model number (6X12, 6X03) answers
//                                         discovery with the new one.
//   <Element_Current>m,e,a</Element_Current>  element e (0-2) of meter m (0-based) gets a probe
//                                         current of a amps: circuit m's P<e+1>_Current.
// The web banner prefix (<ModelPrefix>) is a setting like any other.
namespace PowerHawkUnit
{
    public static class Production
    {
        public static string Execute(Unit unit, string tag, string inner)
        {
            string value;
            if (inner == "?" || inner == "" || (unit.Tags.TryGetValue("Read_Prog_Switch", out value) && value != "Prog On"))
                return null;
            switch (tag)
            {
                case "ModelNum":
                    if (unit.Tags.TryGetValue(tag, out value) && unit.Discovery == value)
                        unit.Discovery = inner;
                    return null;
                case "Element_Current":
                    string[] f = inner.Split(',');
                    int meter, element, amps;
                    if (f.Length != 3 || !int.TryParse(f[0], out meter) || !int.TryParse(f[1], out element) || !int.TryParse(f[2], out amps)
                        || meter < 0 || meter >= unit.Circuits.Count || element < 0 || element > 2)
                        return tag + ",1,Invalid Element,Error";
                    unit.Circuits[meter]["P" + (element + 1) + "_Current"] = amps.ToString();
                    return tag + ",0,1," + inner;
            }
            return null;
        }
    }
}
