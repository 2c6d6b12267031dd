using System;
using System.Configuration;
using System.Xml;

namespace Cal6320WinApp
{
    /// <summary>
    /// The "unitSettings" section of the program's configuration: one sfg element per model,
    /// e.g. &lt;sfg model="PH6412_V120" voltage="V120" frequency="F60HZ" ct="CT5A"
    /// meterConstant="1" firmware="FW6X12" /&gt;, optionally with an sfg2 attribute for a variant.
    /// </summary>
    public class UnitSettings : ConfigurationSection
    {
        private XmlDocument section;

        protected override void DeserializeSection(XmlReader reader)
        {
            section = new XmlDocument();
            section.Load(reader);
        }

        /// <summary>
        /// The settings of the model's sfg2 variant, else of the model; null for a model the
        /// section does not list.
        /// </summary>
        public SFGSpec GetSFGSpec(SFGEnum model, int sfg2)
        {
            XmlNode n = section.SelectSingleNode(String.Format("unitSettings/sfg[@model='{0}' and @sfg2='{1}']", model, sfg2))
                     ?? section.SelectSingleNode(String.Format("unitSettings/sfg[@model='{0}' and not(@sfg2)]", model));
            if (n == null)
                return null;
            return new SFGSpec(model,
                               (SFGVoltage)Enum.Parse(typeof(SFGVoltage), n.Attributes["voltage"].Value),
                               (SFGFreqency)Enum.Parse(typeof(SFGFreqency), n.Attributes["frequency"].Value),
                               (SFGCT)Enum.Parse(typeof(SFGCT), n.Attributes["ct"].Value),
                               Double.Parse(n.Attributes["meterConstant"].Value, System.Globalization.CultureInfo.InvariantCulture),
                               (SFGFW)Enum.Parse(typeof(SFGFW), n.Attributes["firmware"].Value));
        }
    }
}
