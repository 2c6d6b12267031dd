/*
 * Static helpers that fetch an SFGSpec from the application's "unitSettings" configuration section
 * and turn the SFG enums and meter constants into display strings and integers. SFGSpec calls
 * getVoltage, getVoltageInt and getFrequencyInt for its derived properties. A translator does not
 * throw for an enum value it has no case for; it returns null or -1, so callers must check for
 * those markers. getMeterConstant and getMeterConstantDouble convert in opposite directions but
 * read and write different text for the four named constants.
 */
using System;
using System.Configuration;
using System.Text.RegularExpressions;
using Cal6320WinApp.Utility;

namespace Cal6320WinApp
{
    public class SFGPresets
    {
        public static SFGSpec GetSfgSpec(SFGEnum model, int sfg2)
        {
            // The section is read through ConfigurationManager on every call. GetSection returns
            // null when no "unitSettings" section is configured, and the cast expects the section
            // object to be a UnitSettings.
            var unitSettings = (UnitSettings)ConfigurationManager.GetSection("unitSettings");
            return unitSettings.GetSFGSpec(model, sfg2);
        }

        public static SFGSpec getSFGSpec(SFGEnum model)
        {
            return GetSfgSpec(model, 0);
        }
        /// <summary>
        /// Gets the voltage.
        /// </summary>
        /// <param name="v">The v.</param>
        /// <returns></returns>
        public static string getVoltage(SFGVoltage v)
        {
            // An SFGVoltage value without a case falls through the switch and returns null.
            string ret = null;
            switch (v)
            {
                case SFGVoltage.V120:
                    ret = "120V";
                    break;
                case SFGVoltage.V230:
                    ret = "230V";
                    break;
                case SFGVoltage.V240:
                    ret = "240V";
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Gets the frequency.
        /// </summary>
        /// <param name="f">The f.</param>
        /// <returns></returns>
        public static string getFrequency(SFGFreqency f)
        {
            string ret = null;
            switch (f)
            {
                case SFGFreqency.F50HZ:
                    ret = "50HZ";
                    break;
                case SFGFreqency.F60HZ:
                    ret = "60HZ";
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Gets the frequency int.
        /// </summary>
        /// <param name="f">The f.</param>
        /// <returns></returns>
        public static int getFrequencyInt(SFGFreqency f)
        {
            // Stays -1 for any frequency other than F50HZ and F60HZ.
            int ret = -1;
            switch (f)
            {
                case SFGFreqency.F50HZ:
                    ret = 50;
                    break;
                case SFGFreqency.F60HZ:
                    ret = 60;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Gets the CT.
        /// </summary>
        /// <param name="c">The c.</param>
        /// <returns></returns>
        public static string getCT(SFGCT c)
        {
            string ret = null;
            switch (c)
            {
                case SFGCT.CT333MV:
                    ret = "333MV";
                    break;
                case SFGCT.CT5A:
                    ret = "5A";
                    break;
                case SFGCT.CT80M:
                    ret = "80M";
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Gets the meter constant.
        /// </summary>
        /// <param name="m">The m.</param>
        /// <returns></returns>
        public static string getMeterConstant(double m)
        {
            string ret = null;

            // Exact double equality picks the short labels, so 5.0 gives "5KH" while 5.0001 goes
            // to the formatted branch.
            if (m == SFGMC.MC1KH) ret = "1KH";
            else if (m == SFGMC.MC5KH) ret = "5KH";
            else if (m == SFGMC.MC10KH) ret = "10KH";
            else if (m == SFGMC.MC40KH) ret = "40KH";
            else
            {
                // Formats with three decimals in the current culture, e.g. 2.5 gives "2.500KH"; a
                // culture with a comma decimal separator writes "2,500KH".
                ret = String.Format("{0:0.000}KH", m);
            }
            return ret;
        }

        /// <summary>
        /// Finds the first unsigned decimal number in a string; a leading minus sign is not part of
        /// the match.
        /// </summary>
        static readonly Regex MCRx = new Regex(@"\d+(\.\d+)?", RegexOptions.Compiled);
        public static double getMeterConstantDouble(String m)
        {
            double ret = -1;
            // These literals are the SFGMC constant names, not the labels getMeterConstant writes,
            // so "5KH" is not caught here and is read through the regex instead, which matches
            // "5".
            if (m == "MC1KH") ret = SFGMC.MC1KH;
            else if (m == "MC5KH") ret = SFGMC.MC5KH;
            else if (m == "MC10KH") ret = SFGMC.MC10KH;
            else if (m == "MC40KH") ret = SFGMC.MC40KH;
            else
            {
                // E.g. "2.500KH" matches "2.500"; a string with no digits leaves ret at -1, and a
                // null m reaches Regex.Match, which throws ArgumentNullException.
                Match match = MCRx.Match(m);
                if(match.Success)
                    ret = Var.Nval<double>(match.Value);
                // A number equal to SFGMC.Undefined, such as the one in "0KH", is also reported as
                // -1, so -1 is the single failure marker.
                if (ret == SFGMC.Undefined)
                    ret = -1;
            }
            return ret;
        }

        /// <summary>
        /// Gets the voltage int.
        /// </summary>
        /// <param name="v">The v.</param>
        /// <returns></returns>
        public static int getVoltageInt(SFGVoltage v)
        {
            // Returns -1 for unlisted voltages, in the same way as getFrequencyInt.
            int ret = -1;
            switch (v)
            {
                case SFGVoltage.V120:
                    ret = 120;
                    break;
                case SFGVoltage.V230:
                    ret = 230;
                    break;
                case SFGVoltage.V240:
                    ret = 240;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Gets the firmware.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <returns></returns>
        public static string getFirmware(SFGFW x)
        {
            // Returns null for an SFGFW value without a case.
            string ret = null;
            switch (x)
            {
                case SFGFW.FW3350:
                    ret = "3350";
                    break;
                case SFGFW.FW6320:
                    ret = "6320";
                    break;
                case SFGFW.FW6X12:
                    ret = "6X12";
                    break;
            }
            return ret;
        }
    }
}
