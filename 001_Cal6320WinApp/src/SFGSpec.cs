/*
 * Lookup tables translate between SFGEnum model values, UnitType values, firmware SFG codes and
 * meter counts, and SFGSpec instances hold one model's voltage, frequency, CT type, meter constant
 * and firmware. A typical path runs from a unit string through GetUnitType to a UnitType, then,
 * with a voltage, through GetSFGIDForMeter(UnitType, int) to an SFGEnum, and through
 * GetSFGIDForMeter(SFGEnum) to the firmware code, which GetSfgEnumFromSfgId maps back. The static
 * members share no state beyond the two regexes. GetUnitType and GetUnitTypeFromSpec return
 * UnitType.Unknown for unmatched input, while the other lookups throw ArgumentException. Instance
 * properties other than Firmware are set only by the constructor or a subclass; derived views such
 * as VoltageInt come from SFGPresets.
 */
using System;
using System.Linq;
using Cal6320WinApp.Utility;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Cal6320WinApp.Model;
using C5;

namespace Cal6320WinApp
{
    public class SFGSpec
    {
        /// <summary>
        /// Matches an optional digit 1-3, "P" or "p", an optional "1" and a hyphen anywhere in the
        /// string, and captures the two digits that follow; e.g. "3P-06" and "p1-12" both match,
        /// with groups "06" and "12". It is protected, so subclasses can use it.
        /// </summary>
        protected static Regex NumMetersRx = new Regex(@"[1-3]?P1?-(\d{2})", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// Populates the available models.
        /// </summary>
        /// <param name="box">The box.</param>
        public static void PopulateAvailableModels(ComboBox box)
        {
            // Passes SFGEnum.INVALID, which the main overload filters out, so no entry equals it
            // and the first sorted entry ends up selected; the predicate excludes nothing.
            PopulateAvailableModels(box, SFGEnum.INVALID, (sfg) => false);
        }

        /// <summary>
        /// Rebuilds the box from scratch. The SFGEnum values that survive the filters are collected
        /// in a C5 SortedArray, so they come out in ascending order of their underlying numbers
        /// rather than by name, and each is added as its member name. selectedSFG picks the entry
        /// to select; if it was filtered out or is not a member, index 0 is selected.
        /// </summary>
        public static void PopulateAvailableModels(ComboBox box, SFGEnum selectedSFG, Func<SFGEnum, bool>isExcluded)
        {
            // As a sorted set it holds each value once, so enum members that share a number would
            // appear only once.
            SortedArray<SFGEnum> sorted = new SortedArray<SFGEnum>();
            int selected = 0;

            // Clearing first means repeated calls do not stack entries.
            box.Items.Clear();

            foreach( SFGEnum sfg in Enum.GetValues(typeof(SFGEnum)))
            {
                // The member name, not the number, is tested for "V240".
                if( sfg == SFGEnum.INVALID || sfg == 0 || isExcluded(sfg) || sfg.ToString().Contains("V240"))
                    continue;

                sorted.Add(sfg);
            }

            foreach( SFGEnum sfg in sorted)
            {
                // Items.Add returns the index where the entry landed, so the selection stays right
                // even if the box sorts its own items.
                int ix = box.Items.Add(sfg.ToString());
                if (sfg == selectedSFG)
                    selected = ix;
            }

            box.SelectedIndex = selected;
        }

        /// <summary>
        /// Matches the first unit number found anywhere in the string, e.g. "6212", "6303", "3350",
        /// "4124" or "4318".
        /// </summary>
        static readonly Regex UnitTypeRx = new Regex(@"6[234](12|20|03)|3350|41(?:24|06)|4[1-4](?:12|18)",RegexOptions.Compiled);
        /// <summary>
        /// Gets the type of the unit.
        /// </summary>
        /// <param name="u">The u.</param>
        /// <returns></returns>
        public static UnitType GetUnitType(string u)
        {
            // Takes the leftmost match anywhere in u, even inside a longer run of digits: "X62120"
            // gives "6212". A null u makes Regex.Match throw before the try is reached.
            Match match = UnitTypeRx.Match(u);
            if (match.Success)
            {
                try
                {
                    // Builds a member name such as "Unit_4318" and parses it case-sensitively. A
                    // matched number with no UnitType member of that name throws inside the try,
                    // and the empty catch turns that into Unknown.
                    return (UnitType)Enum.Parse(typeof(UnitType), String.Format("Unit_{0}", match.Value));
                }
                catch
                {
                }
            }
            return UnitType.Unknown;
        }

        /// <summary>
        /// Divides the meter count of sfg by the two-digit count captured from config, using
        /// integer division, so the result is truncated. PH6212_V120 has 24 meters, so a config
        /// "3P-12" whose group parses to 12 gives 2; PH6320 with 20 meters and the same config
        /// gives 1.
        /// </summary>
        public static int GetNumMeterProbes(SFGEnum sfg, string config)
        {
            Match match = NumMetersRx.Match(config);
            // Any failure here is swallowed and reported as the same ArgumentException below,
            // whether it is a format mismatch, an exception from Var.Nval, a zero count that makes
            // the division throw, or an sfg that GetNumberOfMetersForSfg rejects.
            try
            {
                if (match.Success)
                {
                    int configMeterCount = Var.Nval<int>(match.Groups[1].Value);
                    int numMeters = GetNumberOfMetersForSfg(sfg);
                    return numMeters/configMeterCount;
                }
            }
            catch
            {
            }
            throw new ArgumentException("Config string does not conform to expected format.");
            
        }

        
        /// <summary>
        /// Gets the unit num.
        /// </summary>
        /// <param name="sfg">The unit.</param>
        /// <returns></returns>
        public static int GetNumberOfMetersForSfg(SFGEnum sfg)
        {
            switch (sfg)
            {
                case SFGEnum.PH6203_V120:
                case SFGEnum.PH6203_V230:
                case SFGEnum.PH6203_V240:
                case SFGEnum.PH6303_V120:
                case SFGEnum.PH6303_V230:
                case SFGEnum.PH6303_V240:
                case SFGEnum.PH6403_V120:
                case SFGEnum.PH6403_V230:
                case SFGEnum.PH6403_V240:
                case SFGEnum.PH4106_V120:
                    return 6;
                case SFGEnum.PH4112_V120:
                case SFGEnum.PH4312_V120:
                case SFGEnum.PH4212_V120:
                case SFGEnum.PH4412_V120:
                    return 12;
                case SFGEnum.PH4118_V120:
                case SFGEnum.PH4318_V120:
                case SFGEnum.PH4218_V120:
                case SFGEnum.PH4418_V120:
                    return 18;
                case SFGEnum.PH6212_V120:
                case SFGEnum.PH6212_V230:
                case SFGEnum.PH6312_V120:
                case SFGEnum.PH6312_V230:
                case SFGEnum.PH6412_V120:
                case SFGEnum.PH6412_V230:
                case SFGEnum.PH6212_V240:
                case SFGEnum.PH6312_V240:
                case SFGEnum.PH6412_V240:
                case SFGEnum.PH4124_V120:
                    return 24;
                case SFGEnum.PH6220:
                case SFGEnum.PH6320:
                case SFGEnum.PH6420:
                    return 20;
                case SFGEnum.PH3350:
                    return 50;
                default:
                    throw new ArgumentException("Unsupported meter type for meter number request.");
            }
        }

        /// <summary>
        /// Units the type of the enum to.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <returns></returns>
        public static UnitType GetUnitTypeFromSpec(SFGEnum e)
        {
            switch (e)
            {
                case SFGEnum.PH3350: return UnitType.Unit_3350;
                case SFGEnum.PH6220: return UnitType.Unit_6220;
                case SFGEnum.PH6212_V120: return UnitType.Unit_6212;
                case SFGEnum.PH6212_V230: return UnitType.Unit_6212;
                case SFGEnum.PH6312_V120: return UnitType.Unit_6312;
                case SFGEnum.PH6312_V230: return UnitType.Unit_6312;
                case SFGEnum.PH6320: return UnitType.Unit_6320;
                case SFGEnum.PH6412_V120: return UnitType.Unit_6412;
                case SFGEnum.PH6412_V230: return UnitType.Unit_6412;
                case SFGEnum.PH6420: return UnitType.Unit_6420;
                case SFGEnum.PH6212_V240: return UnitType.Unit_6212;
                case SFGEnum.PH6312_V240: return UnitType.Unit_6312;
                case SFGEnum.PH6412_V240: return UnitType.Unit_6412;
                case SFGEnum.PH6203_V120: return UnitType.Unit_6203;
                case SFGEnum.PH6203_V230: return UnitType.Unit_6203;
                case SFGEnum.PH6203_V240: return UnitType.Unit_6203;
                case SFGEnum.PH6303_V120: return UnitType.Unit_6303;
                case SFGEnum.PH6303_V230: return UnitType.Unit_6303;
                case SFGEnum.PH6303_V240: return UnitType.Unit_6303;
                case SFGEnum.PH6403_V120: return UnitType.Unit_6403;
                case SFGEnum.PH6403_V230: return UnitType.Unit_6403;
                case SFGEnum.PH6403_V240: return UnitType.Unit_6403;
                case SFGEnum.PH4106_V120: return UnitType.Unit_4106;
                case SFGEnum.PH4124_V120: return UnitType.Unit_4124;
                case SFGEnum.PH4112_V120: return UnitType.Unit_4112;
                case SFGEnum.PH4118_V120: return UnitType.Unit_4118;
                case SFGEnum.PH4312_V120: return UnitType.Unit_4312;
                case SFGEnum.PH4318_V120: return UnitType.Unit_4318;
                case SFGEnum.PH4212_V120: return UnitType.Unit_4212;
                case SFGEnum.PH4218_V120: return UnitType.Unit_4218;
                case SFGEnum.PH4412_V120: return UnitType.Unit_4412;
                case SFGEnum.PH4418_V120: return UnitType.Unit_4418;
                default: return UnitType.Unknown;
            }
        }

        /// <summary>
        /// Gets the SFG ID for meter.
        /// </summary>
        /// <param name="sfg">The sfg.</param>
        /// <returns></returns>
        public static int GetSFGIDForMeter(SFGEnum sfg)
        {
            switch (sfg)
            {
                case SFGEnum.PH3350: return 1;
                case SFGEnum.PH6220: return 2;
                case SFGEnum.PH6212_V120: return 3;
                case SFGEnum.PH6212_V230: return 4;
                case SFGEnum.PH6312_V120: return 5;
                case SFGEnum.PH6312_V230: return 6;
                case SFGEnum.PH6320: return 7;
                case SFGEnum.PH6412_V120: return 8;
                case SFGEnum.PH6412_V230: return 9;
                case SFGEnum.PH6420: return 10;
                case SFGEnum.PH6203_V120: return 11;
                case SFGEnum.PH6203_V230: return 12;
                case SFGEnum.PH6203_V240: return 12;
                case SFGEnum.PH6303_V120: return 13;
                case SFGEnum.PH6303_V230: return 14;
                case SFGEnum.PH6303_V240: return 14;
                case SFGEnum.PH6403_V120: return 15;
                case SFGEnum.PH6403_V230: return 16;
                case SFGEnum.PH6403_V240: return 16;
                case SFGEnum.PH6212_V240: return 4;
                case SFGEnum.PH6312_V240: return 6;
                case SFGEnum.PH6412_V240: return 9;
                case SFGEnum.PH4124_V120: return 18;
                case SFGEnum.PH4106_V120: return 19;
                case SFGEnum.PH4112_V120: return 20;
                case SFGEnum.PH4118_V120: return 21;
                case SFGEnum.PH4312_V120: return 22;
                case SFGEnum.PH4318_V120: return 23;
                case SFGEnum.PH4212_V120: return 24;
                case SFGEnum.PH4218_V120: return 25;
                case SFGEnum.PH4412_V120: return 26;
                case SFGEnum.PH4418_V120: return 27;
            }

            throw new ArgumentException("The specified SFG Enum is not mapped to a valid firmware SFG.");
        }

        /// <summary>
        /// Reverses GetSFGIDForMeter(SFGEnum). Shared codes come back as the V230 member, so
        /// PH6403_V240 gives 16, which gives PH6403_V230; the round trip does not keep V240. Code
        /// 17 and anything outside 1 to 27 throw ArgumentException.
        /// </summary>
        public static SFGEnum GetSfgEnumFromSfgId(int i)
        {
            switch (i)
            {
                case 1: return SFGEnum.PH3350;
                case 2: return SFGEnum.PH6220;
                case 3: return SFGEnum.PH6212_V120;
                case 4: return SFGEnum.PH6212_V230;
                case 5: return SFGEnum.PH6312_V120;
                case 6: return SFGEnum.PH6312_V230;
                case 7: return SFGEnum.PH6320;
                case 8: return SFGEnum.PH6412_V120;
                case 9: return SFGEnum.PH6412_V230;
                case 10: return SFGEnum.PH6420;
                case 11: return SFGEnum.PH6203_V120;
                case 12: return SFGEnum.PH6203_V230;
                case 13: return SFGEnum.PH6303_V120;
                case 14: return SFGEnum.PH6303_V230;
                case 15: return SFGEnum.PH6403_V120;
                case 16: return SFGEnum.PH6403_V230;
                case 18: return SFGEnum.PH4124_V120;
                case 19: return SFGEnum.PH4106_V120;
                case 20: return SFGEnum.PH4112_V120;
                case 21: return SFGEnum.PH4118_V120;
                case 22: return SFGEnum.PH4312_V120;
                case 23: return SFGEnum.PH4318_V120;
                case 24: return SFGEnum.PH4212_V120;
                case 25: return SFGEnum.PH4218_V120;
                case 26: return SFGEnum.PH4412_V120;
                case 27: return SFGEnum.PH4418_V120;
            }

            throw new ArgumentException("The specified SFG Enum is not mapped to a valid firmware SFG.");
        }

        /// <summary>
        /// Fixes the voltage at 240; the result is the SFGEnum model, which
        /// GetSFGIDForMeter(SFGEnum) turns into the firmware code.
        /// </summary>
        public static SFGEnum GetSFGIDFor240VMeter(UnitType unitType)
        {
            return GetSFGIDForMeter(unitType, 240);
        }

        public static SFGEnum GetSFGIDFor230VMeter(UnitType unitType)
        {
            return GetSFGIDForMeter(unitType, 230);
        }

        public static SFGEnum GetSFGIDFor120VMeter(UnitType unitType)
        {
            return GetSFGIDForMeter(unitType, 120);
        }
		
		/// <summary>
		/// Checks each supported pair of unit type and voltage in turn and returns the first match,
		/// e.g. Unit_6312 with 240 gives PH6312_V240. Only the 6203, 6303, 6403, 6212, 6312 and
		/// 6412 units accept 230 and 240; every other listed type accepts only 120, so Unit_6320
		/// with 230 throws ArgumentException, as do other voltages and unlisted types.
		/// </summary>
		public static SFGEnum GetSFGIDForMeter(UnitType unitType, int voltage)
        {
            if(unitType == UnitType.Unit_3350 && voltage==120)
                return SFGEnum.PH3350;

            if((unitType == UnitType.Unit_6220) && (voltage == 120))
                return SFGEnum.PH6220;

            if(unitType == UnitType.Unit_6212 && voltage==120)
                return SFGEnum.PH6212_V120;

            if(unitType == UnitType.Unit_6212 && voltage==230)
                return SFGEnum.PH6212_V230;

            if(unitType == UnitType.Unit_6212 && voltage == 240)
                return SFGEnum.PH6212_V240;

            if(unitType == UnitType.Unit_6312 && voltage==120)
                return SFGEnum.PH6312_V120;

            if(unitType == UnitType.Unit_6312 && voltage == 230)
                return SFGEnum.PH6312_V230;

            if(unitType == UnitType.Unit_6312 && voltage == 240)
                return SFGEnum.PH6312_V240;

            if(unitType == UnitType.Unit_6320 && voltage==120)
                return SFGEnum.PH6320;

            if(unitType == UnitType.Unit_6412 && voltage==120)
                return SFGEnum.PH6412_V120;

            if(unitType == UnitType.Unit_6412 && voltage==230)
                return SFGEnum.PH6412_V230;

            if(unitType == UnitType.Unit_6412 && voltage == 240)
                return SFGEnum.PH6412_V240;

            if(unitType == UnitType.Unit_6420 && voltage==120)
                return SFGEnum.PH6420;

            if(unitType == UnitType.Unit_6203 && voltage==120)
                return SFGEnum.PH6203_V120;

            if(unitType == UnitType.Unit_6203 && voltage==230)
                return SFGEnum.PH6203_V230;

            if(unitType == UnitType.Unit_6203 && voltage == 240)
                return SFGEnum.PH6203_V240;

            if(unitType == UnitType.Unit_6303 && voltage==120)
                return SFGEnum.PH6303_V120;

            if(unitType == UnitType.Unit_6303 && voltage==230)
                return SFGEnum.PH6303_V230;

            if(unitType == UnitType.Unit_6303 && voltage == 240)
                return SFGEnum.PH6303_V240;

            if(unitType == UnitType.Unit_6403 && voltage==120)
                return SFGEnum.PH6403_V120;

            if(unitType == UnitType.Unit_6403 && voltage==230)
                return SFGEnum.PH6403_V230;

            if(unitType == UnitType.Unit_6403 && voltage == 240)
                return SFGEnum.PH6403_V240;

            if(unitType == UnitType.Unit_4124 && voltage == 120)
                return SFGEnum.PH4124_V120;

            if (unitType == UnitType.Unit_4106 && voltage == 120)
                return SFGEnum.PH4106_V120;

            if (unitType == UnitType.Unit_4112 && voltage == 120)
                return SFGEnum.PH4112_V120;

            if (unitType == UnitType.Unit_4118 && voltage == 120)
                return SFGEnum.PH4118_V120;

            if (unitType == UnitType.Unit_4212 && voltage == 120)
                return SFGEnum.PH4212_V120;

            if (unitType == UnitType.Unit_4218 && voltage == 120)
                return SFGEnum.PH4218_V120;

            if (unitType == UnitType.Unit_4312 && voltage == 120)
                return SFGEnum.PH4312_V120;

            if (unitType == UnitType.Unit_4318 && voltage == 120)
                return SFGEnum.PH4318_V120;

            if (unitType == UnitType.Unit_4412 && voltage == 120)
                return SFGEnum.PH4412_V120;

            if (unitType == UnitType.Unit_4418 && voltage == 120)
                return SFGEnum.PH4418_V120;


            throw new ArgumentException("The specified UnitType and voltage is not convertible.");
        }
		
		
 	    private SFGEnum _id;
        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>
        /// The ID.
        /// </value>
        public SFGEnum ID
        {
            get { return _id; }
            protected set { _id = value; }
        }

        
 	    private SFGVoltage _voltage;
        /// <summary>
        /// Gets or sets the voltage.
        /// </summary>
        /// <value>
        /// The voltage.
        /// </value>
        public SFGVoltage Voltage
        {
            get { return _voltage; }
            protected set { _voltage = value; }
        }

        
 	    private SFGFreqency _frequency;
        /// <summary>
        /// Gets or sets the frequency.
        /// </summary>
        /// <value>
        /// The frequency.
        /// </value>
        public SFGFreqency Frequency
        {
            get { return _frequency; }
            protected set { _frequency = value; }
        }

        
 	    private SFGCT _ct;
        /// <summary>
        /// Gets or sets the CT.
        /// </summary>
        /// <value>
        /// The CT.
        /// </value>
        public SFGCT CT
        {
            get { return _ct; }
            protected set { _ct = value; }
        }

        
 	    private SFGFW _firmware;
        /// <summary>
        /// Gets or sets the firmware.
        /// </summary>
        /// <value>
        /// The firmware.
        /// </value>
        public SFGFW Firmware
        {
            get { return _firmware; }
            set { _firmware = value; }
        }

        
 	    private double _meterConstant;
        /// <summary>
        /// Gets or sets the meter constant.
        /// </summary>
        /// <value>
        /// The meter constant.
        /// </value>
        public double MeterConstant
        {
            get { return _meterConstant; }
            protected set { _meterConstant = value; }
        }

        /// <summary>
        /// Stores the arguments as given. An INVALID id or unlisted enum values are accepted here
        /// and only show up later, as exceptions from getIDInt or as null and -1 from the string
        /// and integer views.
        /// </summary>
        public SFGSpec(SFGEnum id, SFGVoltage voltage, SFGFreqency freq, SFGCT ctType, double meterConstant, SFGFW firmwareType)
        {
            ID = id;
            Voltage = voltage;
            Frequency = freq;
            CT = ctType;
            MeterConstant = meterConstant;
            Firmware = firmwareType;
        }

        /// <summary>
        /// Gets the int ID.
        /// </summary>
        /// <value>
        /// The int ID.
        /// </value>
        public int IntID
        {
            get { return (int)ID; }
        }

        /// <summary>
        /// The firmware SFG code of this model, which the unit reports as its SFG1.
        /// </summary>
        public int getIDInt()
        {
            // Throws ArgumentException for models absent from that table, such as INVALID.
            return GetSFGIDForMeter(ID);
        }

        /// <summary>
        /// Gets the name of the model.
        /// </summary>
        /// <value>
        /// The name of the model.
        /// </value>
        public string ModelName
        {
            // Returns the enum member name, e.g. "PH6212_V120", the same text
            // PopulateAvailableModels puts in the ComboBox.
            get { return ID.ToString(); }
        }

        /// <summary>
        /// Gets the voltage string.
        /// </summary>
        /// <value>
        /// The voltage string.
        /// </value>
        public string VoltageString
        {
            get
            {
                // Returns null when Voltage is not V120, V230 or V240.
                return SFGPresets.getVoltage(this.Voltage);
            }
        }

        /// <summary>
        /// Gets the voltage int.
        /// </summary>
        /// <value>
        /// The voltage int.
        /// </value>
        public int VoltageInt
        {
            get
            {
                // Returns -1 when Voltage has no case in getVoltageInt.
                return SFGPresets.getVoltageInt(this.Voltage);
            }
        }

        /// <summary>
        /// Gets the frequency int.
        /// </summary>
        /// <value>
        /// The frequency int.
        /// </value>
        public int FrequencyInt
        {
            get
            {
                // Returns 50 or 60, or -1 for any other Frequency value.
                return SFGPresets.getFrequencyInt(Frequency);
            }
        }
    }
}
