/*
 * Defines per-model unit specifications. Each constructor fills inherited state: the discovery
 * strings the model answers to, the meter configurations it offers (keyed by name in MeterConfigs
 * and by XML start tag in xmlStartTags), a default configuration, and a count of external pulse
 * probes. Later calls read that state. isDiscoveryMatch checks a device response against
 * DiscoveryResponses, and initUnitInfo builds a Unit's probe lists from the probe counts. The 6X12
 * and 6X03 specs also decide badge-number support by build and write skin lines.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Cal6320WinApp.Properties;
using Cal6320WinApp.Model;
using Dorsaro.Net.TFtp;

namespace Cal6320WinApp
{
    /// <summary>
    /// Answers only to the response "Powerhawk 9320 downloader", registers no meter configurations
    /// in its own constructor, and leaves the unit untouched in initUnitInfo.
    /// </summary>
    public class FenreriaUnitSpec9320 : FenreriaUnitSpec
    {

        public FenreriaUnitSpec9320()
            : base("9320")
        {
            // Key and value are the same non-null string, so the null test in isDiscoveryMatch
            // succeeds for exactly this response.
            this.DiscoveryResponses.Add("Powerhawk 9320 downloader", "Powerhawk 9320 downloader");
            // 9320 doesnt support pulse testing:
            this.SupportsPulseTesting = false;

        }


        /// <summary>
        /// Gives true only when DiscoveryResponses holds a non-null value under the response as
        /// key. Any other response gives false.
        /// </summary>
        public override bool isDiscoveryMatch(String response)
        {
            bool matched = false;
            if (this.DiscoveryResponses[response] != null)
                matched = true;

            return matched;
        }


        /// <summary>
        /// Leaves unitInfo as it is, so whatever probe and circuit lists it already holds are kept.
        /// </summary>
        public override void initUnitInfo(Unit unitInfo)
        {


        }

    }

    public class FenreriaUnitSpec3350 : FenreriaUnitSpec
    {

        /// <summary>
        /// Count of Main probes that initUnitInfo creates; the constructor sets it to 50.
        /// </summary>
        private int internalPulseProbes = 0;


        public FenreriaUnitSpec3350()
            : base(SFGEnum.PH3350, "3350", UnitType.Unit_3350, 0)
        {
            this.DiscoveryResponses.Add("Powerhawk 3350 downloader", "Powerhawk 3350 downloader");
            this.ExternalPulseProbes = 1;
            this.internalPulseProbes = 50;
            // 3350 doesnt support pulse testing:
            this.SupportsPulseTesting = false;

            // The single configuration "P1-50" is stored under both its plain and its
            // model-qualified name. The two names must differ: MeterConfigs is a SortedList (the
            // GetByIndex calls below show it), and its Add throws on a duplicate key.
            lastMatchedXMLStartTag = "POWERHAWK_3350_SETTINGS";
            FenreriaMeterConfiguration mc = new FenreriaMeterConfiguration("P1-50", this.ModelName, this);
            mc.setXmlStartTag(lastMatchedXMLStartTag);
            this.MeterConfigs.Add(mc.getName(), mc);
            Console.WriteLine("DEBUG 3350: " + mc.getName());
            this.MeterConfigs.Add(mc.getNameWithModel(), mc);
            Console.WriteLine("DEBUG 3350: " + mc.getNameWithModel());

            // Maps the start tag to this configuration, so a lookup by "POWERHAWK_3350_SETTINGS"
            // finds P1-50.
            this.xmlStartTags.Add("POWERHAWK_3350_SETTINGS", mc);

            this.DefaultMeterConfig = mc;
        }



        /// <summary>
        /// Replaces both probe lists with new ones, so calling it again discards earlier probes.
        /// With 50 and 1 it yields Main probes numbered 0 to 49 and one Pulse probe numbered 0;
        /// numbering restarts at 0 in each list.
        /// </summary>
        public override void initUnitInfo(Unit unitInfo)
        {
            unitInfo.ProbesInfo = new List<Probe>();
            unitInfo.PulseProbesInfo = new List<Probe>();

            for (int i = 0; i < this.internalPulseProbes; i++)
            {
                Probe probe = new Probe(ProbeType.Main);
                probe.Number = i;
                unitInfo.ProbesInfo.Add(probe);
            }

            for (int i = 0; i < this.ExternalPulseProbes; i++)
            {
                Probe probe = new Probe(ProbeType.Pulse);
                probe.Number = i;
                unitInfo.PulseProbesInfo.Add(probe);
            }

        }



        public override bool isDiscoveryMatch(String response)
        {
            bool matched = false;
            if (this.DiscoveryResponses[response] != null)
                matched = true;

            return matched;
        }
    }

    /// <summary>
    /// The model name is the SFGEnum value's name. This spec offers 1P-20, 2P-20 and 3P-01 to
    /// 3P-10, and defaults to 3P-10.
    /// </summary>
    public class FenreriaUnitSpec6X20 : FenreriaUnitSpec
    {

        public FenreriaUnitSpec6X20(SFGEnum sfge, UnitType t)
            : base(sfge, sfge.ToString(), t, 0)
        {
            // SFGSpec is read here, after the base constructor has already run.
            setCalSettings(new FenreriaCalibrationSettings(SFGSpec));
            this.DiscoveryResponses.Add("Powerhawk " + this.ModelName + " downloader", "Powerhawk " + this.ModelName + " downloader");

            // The tag "POWERHAWK_<model>_SETTINGS" maps to this UNKNOWN configuration, which is
            // never added to MeterConfigs. Every real configuration below is also given that same
            // tag. So a lookup by the tag yields UNKNOWN, not any real configuration.
            FenreriaMeterConfiguration ukw =
                new FenreriaMeterConfiguration("UNKNOWN", this.ModelName, "As yet unknown meter configuration", this);

            xmlStartTags.Add("POWERHAWK_" + this.ModelName + "_SETTINGS", ukw);
            lastMatchedXMLStartTag = "POWERHAWK_" + this.ModelName + "_SETTINGS";

            // Each configuration is added under both getName and getNameWithModel. The two Add
            // calls are swapped for 3P-06 and 3P-09, which changes nothing, because a SortedList
            // orders entries by key.
            FenreriaMeterConfiguration mc1;
            mc1 = new FenreriaMeterConfiguration("1P-20", this.ModelName, "20 Single Phase Meters", this);
            mc1.setXmlStartTag(lastMatchedXMLStartTag);
            this.MeterConfigs.Add(mc1.getName(), mc1);
            this.MeterConfigs.Add(mc1.getNameWithModel(), mc1);

            mc1 = new FenreriaMeterConfiguration("2P-20", this.ModelName, "20 Network Meters", this);
            mc1.setXmlStartTag(lastMatchedXMLStartTag);
            this.MeterConfigs.Add(mc1.getName(), mc1);
            this.MeterConfigs.Add(mc1.getNameWithModel(), mc1);

            mc1 = new FenreriaMeterConfiguration("3P-01", this.ModelName, "1 3PH Meter, 19 Network Meters", this);
            mc1.setXmlStartTag(lastMatchedXMLStartTag);
            this.MeterConfigs.Add(mc1.getName(), mc1);
            this.MeterConfigs.Add(mc1.getNameWithModel(), mc1);

            mc1 = new FenreriaMeterConfiguration("3P-02", this.ModelName, "2 3PH Meter, 18 Network Meters", this);
            mc1.setXmlStartTag(lastMatchedXMLStartTag);
            this.MeterConfigs.Add(mc1.getName(), mc1);
            this.MeterConfigs.Add(mc1.getNameWithModel(), mc1);

            mc1 = new FenreriaMeterConfiguration("3P-03", this.ModelName, "3 3PH Meter, 17 Network Meters", this);
            mc1.setXmlStartTag(lastMatchedXMLStartTag);
            this.MeterConfigs.Add(mc1.getName(), mc1);
            this.MeterConfigs.Add(mc1.getNameWithModel(), mc1);

            mc1 = new FenreriaMeterConfiguration("3P-04", this.ModelName, "4 3PH Meter, 16 Network Meters", this);
            mc1.setXmlStartTag(lastMatchedXMLStartTag);
            this.MeterConfigs.Add(mc1.getName(), mc1);
            this.MeterConfigs.Add(mc1.getNameWithModel(), mc1);

            mc1 = new FenreriaMeterConfiguration("3P-05", this.ModelName, "5 3PH Meter, 15 Network Meters", this);
            mc1.setXmlStartTag(lastMatchedXMLStartTag);
            this.MeterConfigs.Add(mc1.getName(), mc1);
            this.MeterConfigs.Add(mc1.getNameWithModel(), mc1);

            mc1 = new FenreriaMeterConfiguration("3P-06", this.ModelName, "6 3PH Meter, 14 Network Meters", this);
            mc1.setXmlStartTag(lastMatchedXMLStartTag);
            this.MeterConfigs.Add(mc1.getNameWithModel(), mc1);
            this.MeterConfigs.Add(mc1.getName(), mc1);

            mc1 = new FenreriaMeterConfiguration("3P-07", this.ModelName, "7 3PH Meter, 13 Network Meters", this);
            mc1.setXmlStartTag(lastMatchedXMLStartTag);
            this.MeterConfigs.Add(mc1.getName(), mc1);
            this.MeterConfigs.Add(mc1.getNameWithModel(), mc1);

            mc1 = new FenreriaMeterConfiguration("3P-08", this.ModelName, "8 3PH Meter, 12 Network Meters", this);
            mc1.setXmlStartTag(lastMatchedXMLStartTag);
            this.MeterConfigs.Add(mc1.getName(), mc1);
            this.MeterConfigs.Add(mc1.getNameWithModel(), mc1);

            mc1 = new FenreriaMeterConfiguration("3P-09", this.ModelName, "9 3PH Meter, 11 Network Meters", this);
            mc1.setXmlStartTag(lastMatchedXMLStartTag);
            this.MeterConfigs.Add(mc1.getNameWithModel(), mc1);
            this.MeterConfigs.Add(mc1.getName(), mc1);

            // Only 3P-10 gets meter group definitions: four blocks of five meters covering 1 to
            // 20. The second and fourth blocks carry an extra pattern string and a false flag.
            mc1 = new FenreriaMeterConfiguration("3P-10", this.ModelName, "10 3PH Meter, 10 Network Meters", this);
            mc1.addMeterGroupDef(new FenreriaMeterGroupDef(1, 5));
            mc1.addMeterGroupDef(new FenreriaMeterGroupDef(6, 10, "BCABCABCAB", false));
            mc1.addMeterGroupDef(new FenreriaMeterGroupDef(11, 15));
            mc1.addMeterGroupDef(new FenreriaMeterGroupDef(16, 20, "BCABCABCAB", false));
            mc1.setXmlStartTag(lastMatchedXMLStartTag);
            this.MeterConfigs.Add(mc1.getName(), mc1);
            this.MeterConfigs.Add(mc1.getNameWithModel(), mc1);

            // mc1 was last set to 3P-10, so that configuration becomes the default.
            this.DefaultMeterConfig = mc1;

            // initUnitInfo reads this count, so one Pulse probe numbered 0 is added per call.
            this.ExternalPulseProbes = 1;
        }



        public override bool isDiscoveryMatch(String response)
        {
            bool matched = false;
            if (this.DiscoveryResponses[response] != null)
                matched = true;

            return matched;
        }


        /// <summary>
        /// Appends to the unit's existing PulseProbesInfo instead of creating it, so that list must
        /// already be non-null. A second call adds another probe, also numbered 0.
        /// </summary>
        public override void initUnitInfo(Unit unitInfo)
        {
            for (int i = 0; i < this.ExternalPulseProbes; i++)
            {
                Probe probe = new Probe(ProbeType.Pulse);
                probe.Number = i;
                unitInfo.PulseProbesInfo.Add(probe);
            }
        }

    }

    public class FenreriaUnitSpec6X12 : FenreriaUnitSpec
    {

        /// <summary>
        /// ModelName comes from the skin, and the sfg value is passed on to the base constructor.
        /// </summary>
        public FenreriaUnitSpec6X12(SFGEnum sfge, UnitType t, UnitSkin s, int sfg)
            : base(sfge, s.ModelName, t, sfg)
        {
            setCalSettings(new FenreriaCalibrationSettings(SFGSpec));

            this.Skin = s;

            FenreriaMeterConfiguration mc1;
            // The 1P and 2P configurations come in 12- and 24-meter forms. Both forms use a
            // 24-character pattern. The group's fourth argument is 2 for the 12-meter form and 1
            // for the 24-meter form, the same as the configuration's last argument.
            mc1 = new FenreriaMeterConfiguration("1P-12", this.ModelName, this, 2);
            mc1.addMeterGroupDef(new FenreriaMeterGroupDef(1, 12, "ABABABABABABABABABABABAB", 2, MeterType.Single));
            // Only the model-qualified name is used as a key here. The plain getName value is used
            // later, when the loop builds the tags and discovery strings.
            this.MeterConfigs.Add(mc1.getNameWithModel(), mc1);

            mc1 = new FenreriaMeterConfiguration("1P-24", this.ModelName, this, 1);
            mc1.addMeterGroupDef(new FenreriaMeterGroupDef(1, 24, "ABABABABABABABABABABABAB", 1, MeterType.Single));
            this.MeterConfigs.Add(mc1.getNameWithModel(), mc1);

            mc1 = new FenreriaMeterConfiguration("2P-12", this.ModelName, this, 2);
            mc1.addMeterGroupDef(new FenreriaMeterGroupDef(1, 12, "ABCABCABCABCABCABCABCABC", 2, MeterType.Two));
            this.MeterConfigs.Add(mc1.getNameWithModel(), mc1);

            mc1 = new FenreriaMeterConfiguration("2P-24", this.ModelName, this, 1);
            mc1.addMeterGroupDef(new FenreriaMeterGroupDef(1, 24, "ABCABCABCABCABCABCABCABC", 1, MeterType.Two));
            this.MeterConfigs.Add(mc1.getNameWithModel(), mc1);


            // 3P-08 has one plain group covering meters 1 to 8. It is created last, so it becomes
            // the default.
            mc1 = new FenreriaMeterConfiguration("3P-08", this.ModelName, this, 3);
            mc1.addMeterGroupDef(new FenreriaMeterGroupDef(1, 8));
            this.MeterConfigs.Add(mc1.getNameWithModel(), mc1);

            this.DefaultMeterConfig = mc1;
            this.Skin = s;

            // MeterConfigs is a SortedList, so GetByIndex visits every entry in key order, not
            // creation order. Each tag is Skin.ModelNamePrefix, "_", ModelName, "-" and the plain
            // name; for 2P-24 it ends in "-2P-24" and the discovery key is ModelName plus
            // "-2P-24". The configuration itself is stored as the discovery value, so
            // isDiscoveryMatch accepts these strings.
            for (int i = 0; i < this.MeterConfigs.Count; i++)
            {
                mc1 = (FenreriaMeterConfiguration)this.MeterConfigs.GetByIndex(i);

                String xmlTag = this.Skin.ModelNamePrefix + "_" + this.ModelName + "-" + mc1.getName();
                mc1.setXmlStartTag(xmlTag);
                Console.WriteLine("DEBUG xmlstartTag: " + xmlTag);
                this.xmlStartTags.Add(xmlTag, mc1);

                String userMessage = this.ModelName + "-" + mc1.getName();
                this.DiscoveryResponses.Add(userMessage, mc1);

            }

            // Two pulse probes, numbered 0 and 1, are created by initUnitInfo.
            this.ExternalPulseProbes = 2;
            // Maps build number to badge support. supportsBadgeNumbers reads this table only for
            // builds it does not settle by range first.
            this.badgeSupportByBuild = new SortedList() { { 1027, true } ,{ 1028, true } ,{ 1029, false } ,{ 1030, false } ,{ 1031, false } ,{ 1032, false }, {1033, true },
            {1034, true},
            {1035, true},
            {1036, true},
            {1037, true}
                                          };

        }



        /// <summary>
        /// Build 0 counts as supported. Any build up to 1026, including negatives, is not, and 1033
        /// and above always is. Only 1027 to 1032 reach the table: 1027 and 1028 give true, and
        /// 1029 to 1032 give false. The SortedList indexer returns null for a missing key, which
        /// would leave the false default in place.
        /// </summary>
        public override bool supportsBadgeNumbers(int build)
        {
            bool supported = false;

            if (build == 0)
                return true;

            if (build <= 1026)
                return supported;

            if (build >= 1033)
                return true;

            if (this.badgeSupportByBuild[build] != null)
                supported = (bool)this.badgeSupportByBuild[build];

            return supported;
        }


        /// <summary>
        /// Writes lines only when the unit type is Unit_6412; for any other type built with this
        /// spec, nothing is written. The 24 lines run the first field 0 to 7 and the second 0 to 2,
        /// all with 5 as the third field.
        /// </summary>
        public override void addSkinningCommands(System.IO.StreamWriter skinFile)
        {

            if (this.TypeOfUnit == UnitType.Unit_6412)
            {


                skinFile.WriteLine("<Element_Current>0,0,5</Element_Current>");
                skinFile.WriteLine("<Element_Current>0,1,5</Element_Current>");
                skinFile.WriteLine("<Element_Current>0,2,5</Element_Current>");

                skinFile.WriteLine("<Element_Current>1,0,5</Element_Current>");
                skinFile.WriteLine("<Element_Current>1,1,5</Element_Current>");
                skinFile.WriteLine("<Element_Current>1,2,5</Element_Current>");

                skinFile.WriteLine("<Element_Current>2,0,5</Element_Current>");
                skinFile.WriteLine("<Element_Current>2,1,5</Element_Current>");
                skinFile.WriteLine("<Element_Current>2,2,5</Element_Current>");

                skinFile.WriteLine("<Element_Current>3,0,5</Element_Current>");
                skinFile.WriteLine("<Element_Current>3,1,5</Element_Current>");
                skinFile.WriteLine("<Element_Current>3,2,5</Element_Current>");

                skinFile.WriteLine("<Element_Current>4,0,5</Element_Current>");
                skinFile.WriteLine("<Element_Current>4,1,5</Element_Current>");
                skinFile.WriteLine("<Element_Current>4,2,5</Element_Current>");

                skinFile.WriteLine("<Element_Current>5,0,5</Element_Current>");
                skinFile.WriteLine("<Element_Current>5,1,5</Element_Current>");
                skinFile.WriteLine("<Element_Current>5,2,5</Element_Current>");

                skinFile.WriteLine("<Element_Current>6,0,5</Element_Current>");
                skinFile.WriteLine("<Element_Current>6,1,5</Element_Current>");
                skinFile.WriteLine("<Element_Current>6,2,5</Element_Current>");

                skinFile.WriteLine("<Element_Current>7,0,5</Element_Current>");
                skinFile.WriteLine("<Element_Current>7,1,5</Element_Current>");
                skinFile.WriteLine("<Element_Current>7,2,5</Element_Current>");
            }

        }



        /// <summary>
        /// Maps an extra start tag to an existing configuration, so a lookup by alias a resolves to
        /// c.
        /// </summary>
        public void addStartTagAlias(String a, FenreriaMeterConfiguration c)
        {
            this.xmlStartTags.Add(a, c);
        }



        public override bool isDiscoveryMatch(String response)
        {
            bool matched = false;
            if (this.DiscoveryResponses[response] != null)
                matched = true;

            return matched;
        }

        /// <summary>
        /// Adds pulse probes to the existing list, then empties CircuitsInfo, so any circuits
        /// already on the unit are dropped. Both lists must be non-null.
        /// </summary>
        public override void initUnitInfo(Unit unitInfo)
        {
            for (int i = 0; i < this.ExternalPulseProbes; i++)
            {
                Probe probe = new Probe(ProbeType.Pulse);
                probe.Number = i;
                unitInfo.PulseProbesInfo.Add(probe);
            }

            unitInfo.CircuitsInfo.Clear();
        }

    }




    /// <summary>
    /// Built the same way as the 6X12 spec, with 3- and 6-meter single- and two-phase forms and a
    /// 3P-02 default.
    /// </summary>
    public class FenreriaUnitSpec6X03 : FenreriaUnitSpec
    {

        public FenreriaUnitSpec6X03(SFGEnum sfge, UnitType t, UnitSkin s, int sfg)
            : base(sfge, s.ModelName, t, sfg)
        {
            setCalSettings(new FenreriaCalibrationSettings(SFGSpec));

            this.Skin = s;

            FenreriaMeterConfiguration mc1;
            // The patterns here are six characters long, covering the 3- and 6-meter forms alike.
            mc1 = new FenreriaMeterConfiguration("1P-03", this.ModelName, this, 2);
            mc1.addMeterGroupDef(new FenreriaMeterGroupDef(1, 3, "ABABAB", 2, MeterType.Single));
            this.MeterConfigs.Add(mc1.getNameWithModel(), mc1);

            mc1 = new FenreriaMeterConfiguration("1P-06", this.ModelName, this, 1);
            mc1.addMeterGroupDef(new FenreriaMeterGroupDef(1, 6, "ABABAB", 1, MeterType.Single));
            this.MeterConfigs.Add(mc1.getNameWithModel(), mc1);

            mc1 = new FenreriaMeterConfiguration("2P-03", this.ModelName, this, 2);
            mc1.addMeterGroupDef(new FenreriaMeterGroupDef(1, 3, "ABCABC", 2, MeterType.Two));
            this.MeterConfigs.Add(mc1.getNameWithModel(), mc1);

            mc1 = new FenreriaMeterConfiguration("2P-06", this.ModelName, this, 1);
            mc1.addMeterGroupDef(new FenreriaMeterGroupDef(1, 6, "ABCABC", 1, MeterType.Two));
            this.MeterConfigs.Add(mc1.getNameWithModel(), mc1);

            // 3P-02 has one plain group covering meters 1 and 2. It is created last, so it becomes
            // the default.
            mc1 = new FenreriaMeterConfiguration("3P-02", this.ModelName, this, 3);
            mc1.addMeterGroupDef(new FenreriaMeterGroupDef(1, 2));
            this.MeterConfigs.Add(mc1.getNameWithModel(), mc1);

            this.DefaultMeterConfig = mc1;
            this.Skin = s;

            // Same pass as in the 6X12 spec: in key order, each configuration gets its prefixed
            // start tag and a "ModelName-name" discovery string.
            for (int i = 0; i < this.MeterConfigs.Count; i++)
            {
                mc1 = (FenreriaMeterConfiguration)this.MeterConfigs.GetByIndex(i);

                String xmlTag = this.Skin.ModelNamePrefix + "_" + this.ModelName + "-" + mc1.getName();
                mc1.setXmlStartTag(xmlTag);
                Console.WriteLine("DEBUG xmlstartTag: " + xmlTag);
                this.xmlStartTags.Add(xmlTag, mc1);

                String userMessage = this.ModelName + "-" + mc1.getName();
                this.DiscoveryResponses.Add(userMessage, mc1);

            }

            this.ExternalPulseProbes = 2;

            // There is no build table here; supportsBadgeNumbers ignores the build and returns
            // true.
            this.badgeSupportByBuild = null;

        }




        public override bool supportsBadgeNumbers(int build)
        {
            return true;
        }


        /// <summary>
        /// Writes lines only for Unit_6403: six lines, with the first field 0 to 1, the second 0 to
        /// 2, and 5 as the third.
        /// </summary>
        public override void addSkinningCommands(System.IO.StreamWriter skinFile)
        {

            if (this.TypeOfUnit == UnitType.Unit_6403)
            {
                skinFile.WriteLine("<Element_Current>0,0,5</Element_Current>");
                skinFile.WriteLine("<Element_Current>0,1,5</Element_Current>");
                skinFile.WriteLine("<Element_Current>0,2,5</Element_Current>");

                skinFile.WriteLine("<Element_Current>1,0,5</Element_Current>");
                skinFile.WriteLine("<Element_Current>1,1,5</Element_Current>");
                skinFile.WriteLine("<Element_Current>1,2,5</Element_Current>");

            }

        }



        /// <summary>
        /// Lets an alternative start tag resolve to configuration c in xmlStartTags.
        /// </summary>
        public void addStartTagAlias(String a, FenreriaMeterConfiguration c)
        {
            this.xmlStartTags.Add(a, c);
        }



        public override bool isDiscoveryMatch(String response)
        {
            bool matched = false;
            if (this.DiscoveryResponses[response] != null)
                matched = true;

            return matched;
        }


        /// <summary>
        /// Appends the two pulse probes to the unit's existing list, then clears CircuitsInfo. Both
        /// lists must already be non-null.
        /// </summary>
        public override void initUnitInfo(Unit unitInfo)
        {
            for (int i = 0; i < this.ExternalPulseProbes; i++)
            {
                Probe probe = new Probe(ProbeType.Pulse);
                probe.Number = i;
                unitInfo.PulseProbesInfo.Add(probe);
            }

            unitInfo.CircuitsInfo.Clear();
        }

    }

}
