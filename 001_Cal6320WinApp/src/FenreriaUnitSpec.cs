/*
 * Holds the specification of one unit model: its model name, unit type, SFG spec, meter
 * configurations keyed by full model number, XML start tags, discovery responses and pulse-test
 * limits. Subclasses decide whether a discovery response belongs to the model and fill in a unit's
 * fields. The matching and selection methods may replace CurrentMeterConfig, and most also record
 * its XML start tag. FullModelName and getPulseTestName then read that selection. The unknown-unit
 * constructor leaves the configuration tables null, so only lookups that check for null work on
 * such a spec.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Linq;
using System.Text;
using System.IO;
using Cal6320WinApp.Model;
using Cal6320WinApp.Properties;
using System.Windows.Forms;


namespace Cal6320WinApp
{
    /**
     * Specification of a Fenreria ModelName; e.g. "TS122-2S-DE-ABC-..."
     */
    public abstract class FenreriaUnitSpec
    {
        /// <summary>
        /// Maps an XML start tag to its FenreriaMeterConfiguration. It is null for unknown units,
        /// in which case both match methods return false.
        /// </summary>
        protected SortedList xmlStartTags;
        /// <summary>
        /// Set from whichever configuration a match or selection picked. A failed match leaves it
        /// unchanged, so it keeps the last successful tag.
        /// </summary>
        protected string lastMatchedXMLStartTag;

        /// <summary>
        /// Keyed by PowerFactorType with PTLimits values and created on first use. Because
        /// SortedList.Add throws ArgumentException on a duplicate key, each power factor can be set
        /// only once.
        /// </summary>
        protected SortedList FactoryPulseLimits;
        /// <summary>
        /// Stays null until setMetershopPulseTestLimit is first called, since no constructor fills
        /// it.
        /// </summary>
        protected SortedList MetershopPulseLimits;

        protected Boolean MayBeCorrupt;
        protected string ShippingTemplate;
        protected SortedList badgeSupportByBuild;


        /**
         * Specifications related to SFG
         */
        SFGSpec sfgSpec;


        /// <summary>
        /// Implemented per model to judge from the raw response text whether the unit belongs to
        /// this spec.
        /// </summary>
        public abstract Boolean isDiscoveryMatch(String response);
        ///
        /// Looks up definitions internally and sets the unit's fields as needed
        ///
        public abstract void initUnitInfo(Unit unitInfo);


        /**
         * ctor
         */
        public FenreriaUnitSpec(SFGEnum sfge, String mn, UnitType t, int rev)
        {
            // Picks the preset for the enum and revision. The unknown-unit constructor leaves this
            // null, and getPulseTestName then throws NullReferenceException.
            this.sfgSpec = SFGPresets.GetSfgSpec(sfge, rev);
            ModelName = mn;
            TypeOfUnit = t;
            // These tables start empty for subclasses to fill. MeterConfigAliases is not created
            // here and stays null unless a subclass sets it, which is why getMeterConfig and
            // setSelectedModelNumberIndex test it.
            MeterConfigs = new SortedList();
            DiscoveryResponses = new SortedList();
            this.xmlStartTags = new SortedList();
            ExternalPulseProbes = 0;
            SupportsPulseTesting = true;
            this.Skin = null;
            this.CurrentMeterConfig = null;
            this.CalSettings = null;


            this.badgeSupportByBuild = null;

            // Pulse-test limits in percent (active, reactive, apparent) per power factor
            setFactoryPulseTestLimit(PowerFactorType.PF1, 0.5f, 1.0f, 1.0f);
            setFactoryPulseTestLimit(PowerFactorType.PF0_5Leading, 0.6f, 1.0f, 1.0f);
            setFactoryPulseTestLimit(PowerFactorType.PF0_866Leading, 0.6f, 1.0f, 1.0f);
            setFactoryPulseTestLimit(PowerFactorType.PF0_5Lagging, 0.6f, 1.0f, 1.0f);
            // A subclass that calls setFactoryPulseTestLimit again for any of these five power
            // factors gets an ArgumentException from SortedList.Add.
            setFactoryPulseTestLimit(PowerFactorType.PF0Reactive, 1.0f, 1.0f, 1.0f);
        }

        /**
         * Default constructor for unkown Units
         */
        public FenreriaUnitSpec(String mn)
        {
            // No SFG spec, no configuration tables and no factory limits, so
            // getFactoryPulseTestLimits returns null. Methods that iterate or index MeterConfigs
            // without a null test throw NullReferenceException on such a spec.
            this.sfgSpec = null;

            ModelName = mn;
            TypeOfUnit = UnitType.Unknown;
            MeterConfigs = null;
            DiscoveryResponses = new SortedList();
            this.xmlStartTags = null;
            ExternalPulseProbes = 0;
            SupportsPulseTesting = true;
            this.Skin = null;
            this.CurrentMeterConfig = null;
            this.CalSettings = null;
        }


        public SFGSpec SFGSpec
        {
            get { return sfgSpec; }
            protected set { sfgSpec = value; }
        }

        public String ModelName { get; protected set; }


        public UnitType TypeOfUnit { get; protected set; }


        public SortedList MeterConfigs { get; protected set; }


        public FenreriaMeterConfiguration CurrentMeterConfig { get; set; }


        public SortedList MeterConfigAliases { get; protected set; }


        public SortedList DiscoveryResponses { get; protected set; }


        public int ExternalPulseProbes { get; protected set; }


        public bool SupportsPulseTesting { get; protected set; }


        public UnitSkin Skin { get; protected set; }


        public FenreriaMeterConfiguration DefaultMeterConfig { get; protected set; }


        public FenreriaCalibrationSettings CalSettings { get; protected set; }


        /**
         * Displays current values for this unit spec.
         */
        public override String ToString()
        {
            StringBuilder bld = new StringBuilder();
            bld.Append("FenreriaUnitSpec\n");
            bld.Append("modelName           " + ModelName + "\n");
            bld.Append("unitType\t           " + TypeOfUnit + "\n");

            if (CurrentMeterConfig != null)
                bld.Append("currentMeterConfig  " + CurrentMeterConfig.getName() + "\n");

            bld.Append("\n");

            return bld.ToString();
        }

        public string FullModelName
        {
            get
            {
                // For example, ModelName "TS122-2S" with a current configuration named "DE-ABC"
                // gives "TS122-2S-DE-ABC". If there is no model name or no selected configuration,
                // the result is null.
                if (ModelName != null && ModelName.Length > 0 && CurrentMeterConfig != null)
                {
                    return String.Format("{0}-{1}", ModelName, CurrentMeterConfig.getName());
                }
                return null;
            }
        }

        /// <summary>
        /// Only stores the flag for callers to read back through getMayBeCorrupt.
        /// </summary>
        public void setMayBeCorrupt(Boolean f)
        {
            this.MayBeCorrupt = f;
        }

        public Boolean getMayBeCorrupt()
        {
            return this.MayBeCorrupt;
        }

        /**
         * Matches the xmlStartTag against the known start tags
         */
        public Boolean isStartTagMatch(String tag)
        {
            Boolean match = false;
            if (this.xmlStartTags == null)
                return match;
            // The SortedList indexer returns null for an unknown tag and throws
            // ArgumentNullException for a null one.
            FenreriaMeterConfiguration cmc = (FenreriaMeterConfiguration)xmlStartTags[tag];
            if (cmc != null)
            {
                lastMatchedXMLStartTag = cmc.getXmlStartTag();
                CurrentMeterConfig = cmc;
                match = true;
            }
            return match;
        }

        ///
        /// Selects the first meter configuration whose key contains the given configuration string
        ///
        public FenreriaMeterConfiguration SetConfigurationWithString(string config)
        {
            // Both the argument and each key go through ConfigFromString and lowercasing before a
            // substring test. The first hit in sorted key order wins, so a short fragment that
            // fits several keys selects the lowest one. An empty normalized string matches the
            // first key.
            config = FenreriaUnitManager.ConfigFromString(config);
            config = config.ToLower();

            foreach (string key in MeterConfigs.Keys)
            {
                if (FenreriaUnitManager.ConfigFromString(key).ToLower().Contains(config))
                {
                    FenreriaMeterConfiguration ret = (FenreriaMeterConfiguration)MeterConfigs[key];
                    lastMatchedXMLStartTag = ret.getXmlStartTag();
                    return ( this.CurrentMeterConfig = ret );
                }
            }
            // With no hit, null is returned and the current configuration and last tag stay as
            // they were.
            return null;
        }

        /**
         * ModelNumber has the *full* modelNumber, e.g., TS122-2SE-DE-BCA
         */
        public Boolean isModelNumberMatch(String mn)
        {
            Boolean match = false;
            // In both constructors xmlStartTags and MeterConfigs are either both null or both
            // created, so this guard also covers the MeterConfigs lookup below.
            if (this.xmlStartTags == null)
                return match;
            FenreriaMeterConfiguration cmc = (FenreriaMeterConfiguration)MeterConfigs[mn];
            if (cmc != null)
            {
                lastMatchedXMLStartTag = cmc.getXmlStartTag();
                CurrentMeterConfig = cmc;
                match = true;
            }
            return match;
        }

        public SFGSpec getSfgSpec()
        {
            return this.SFGSpec;
        }

        public String getModelName()
        {
            return ModelName;
        }

        public UnitType getOldUnitType()
        {
            return TypeOfUnit;
        }

        public String getLastMatchedXMLStartTag()
        {
            return lastMatchedXMLStartTag;
        }

        ///
        /// Override if meter supports badge numbers
        ///
        public virtual Boolean supportsBadgeNumbers(int build)
        {
            return false;
        }

        ///
        /// Override to write unit specific skinning commands
        ///
        public virtual void addSkinningCommands(StreamWriter skinFile)
        {
        }


        public int getExternalPulseProbes()
        {
            return ExternalPulseProbes;
        }

        public Boolean getSupportsPulseTesting()
        {
            return SupportsPulseTesting;
        }

        /**
         * Populate ComboBox with modelnumbers for unitType
         */
        public void populateModelNumberComboBox(ComboBox cb)
        {
            // Items are added in the sorted key order of MeterConfigs, so combo index i is
            // MeterConfigs.GetByIndex(i). setSelectedModelNumber and setSelectedModelNumberIndex
            // depend on that mapping. If MeterConfigs is empty, GetByIndex(0) throws
            // ArgumentOutOfRangeException.
            cb.Items.Clear();
            for (int i = 0; i < MeterConfigs.Count; i++)
            {
                FenreriaMeterConfiguration mc = (FenreriaMeterConfiguration)MeterConfigs.GetByIndex(i);
                cb.Items.Add(mc.getComboSelectorString());
            }
            CurrentMeterConfig = (FenreriaMeterConfiguration)MeterConfigs.GetByIndex(0);
            cb.SelectedIndex = 0;
        }

        #region Set up calibration by Database Read


          ///
        /// Get unit specific info
        ///
        public void retrieveManufacturingInfo(Unit unit)
        {
            // Returns at once without touching the unit.
            return;
        }


        ///
        /// Find the index into the modelnumber combo and set it
        ///
        public void setSelectedModelNumberIndex(Unit unit, ComboBox cb)
        {
            int index = 0;

            // Tries the exact model number first, then the alias table. On an alias hit, the
            // unit's model number is rewritten to the canonical name so later lookups find it
            // directly.
            index = MeterConfigs.IndexOfKey(unit.ConfigurationInfo.ModelNumber);
            if (index == -1 && MeterConfigAliases != null)
            {
                FenreriaMeterConfiguration d = (FenreriaMeterConfiguration)MeterConfigAliases[unit.ConfigurationInfo.ModelNumber];
                if (d != null)
                {
                    index = MeterConfigs.IndexOfKey(d.getNameWithModel());
                    unit.ConfigurationInfo.ModelNumber = d.getNameWithModel();
                }
            }
            if (index != -1)
            {
                FenreriaMeterConfiguration d = (FenreriaMeterConfiguration)MeterConfigs.GetByIndex(index);
                lastMatchedXMLStartTag = d.getXmlStartTag();
                CurrentMeterConfig = d;
            }
            // If neither lookup succeeds the index is -1, which clears the combo selection while
            // CurrentMeterConfig keeps its earlier value.
            cb.SelectedIndex = index;
        }

        ///
        /// User selected model number in the form, so get various settings for the unit
        ///
        public void setSelectedModelNumber(ComboBox cb, Unit unit)
        {
            // Assumes the combo was filled by populateModelNumberComboBox. With nothing selected
            // (index -1), GetByIndex throws ArgumentOutOfRangeException.
            FenreriaMeterConfiguration tmc = (FenreriaMeterConfiguration)MeterConfigs.GetByIndex(cb.SelectedIndex);

            unit.ConfigurationInfo.ModelNumber = tmc.getNameWithModel();
            lastMatchedXMLStartTag = tmc.getXmlStartTag();
            CurrentMeterConfig = tmc;
        }
        #endregion


        public UnitSkin getSkin()
        {
            return Skin;
        }

        public FenreriaMeterConfiguration getDefaultMeterConfig()
        {
            return DefaultMeterConfig;
        }

        public FenreriaMeterConfiguration getCurrentMeterConfig()
        {
            return CurrentMeterConfig;
        }

        public FenreriaMeterConfiguration getMeterConfig(String n)
        {
            // Canonical names are checked before aliases. Null comes back when neither table holds
            // the name or both tables are null.
            FenreriaMeterConfiguration tmc = null;
            if (MeterConfigs != null)
                tmc = (FenreriaMeterConfiguration)MeterConfigs[n];
            if (tmc == null && MeterConfigAliases != null)
                tmc = (FenreriaMeterConfiguration)MeterConfigAliases[n];

            return tmc;
        }

        ///
        /// Get identifier like TS111-2S-AA-ABC for pulse
        ///
        public String getPulseTestName()
        {
            // Built from the SFG spec's model name rather than this spec's ModelName. It throws if
            // the SFG spec or the current configuration is null.
            return this.SFGSpec.ModelName + "-" + CurrentMeterConfig.getName();
        }


        public void setCalSettings(FenreriaCalibrationSettings cs)
        {
            this.CalSettings = cs;
        }
        public FenreriaCalibrationSettings getCalSettings()
        {
            return CalSettings;
        }


        #region Factory Test Limits

        ///
        /// Adds the factory pulse test limits for a power factor
        ///
        public void setFactoryPulseTestLimit(PowerFactorType pf, float active, float reactive, float apparent)
        {
            // Created on first use so that specs which never set limits keep the field null.
            if (FactoryPulseLimits == null)
                FactoryPulseLimits = new SortedList();

            FactoryPulseLimits.Add(pf, new PTLimits(pf, active, reactive, apparent));
        }

        ///
        /// Adds the metershop pulse test limits for a power factor
        ///
        public void setMetershopPulseTestLimit(PowerFactorType pf, float active, float reactive, float apparent)
        {
            if (MetershopPulseLimits == null)
                MetershopPulseLimits = new SortedList();

            MetershopPulseLimits.Add(pf, new PTLimits(pf, active, reactive, apparent));
        }

        ///
        /// May be null if no limits were set
        ///
        public System.Collections.SortedList getFactoryPulseTestLimits()
        {
            // Returns the live list, so changes a caller makes to it also change this spec's
            // limits.
            return FactoryPulseLimits;
        }

        ///
        /// May be null if no limits were set
        ///
        public System.Collections.SortedList getMetershopPulseTestLimits()
        {
            return MetershopPulseLimits;
        }



        #endregion Factory Test Limits

        /// <summary>
        /// Stored exactly as given; nothing here reads the template apart from getShippingTemplate.
        /// </summary>
        public void setShippingTemplate(String st)
        {
            this.ShippingTemplate = st;
        }
        public String getShippingTemplate()
        {
            return this.ShippingTemplate;
        }
    }
}
