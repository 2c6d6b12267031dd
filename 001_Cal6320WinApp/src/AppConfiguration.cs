using System.Collections.Generic;
using System.Configuration;
using System.Text.RegularExpressions;
using System.Xml;

namespace Cal6320WinApp
{
    /// <summary>
    /// The supplemental manufacturing fields of each product: product -> field name -> default.
    /// </summary>
    public class ManufacturingInfoConfiguration
    {
        public ManufacturingInfoConfiguration()
        {
            ManufacturingInfoFields = new Dictionary<string, Dictionary<string, string>>();
        }

        public Dictionary<string, Dictionary<string, string>> ManufacturingInfoFields { get; private set; }
    }

    /// <summary>
    /// Rules that turn a model number a unit reports into one the program knows: the
    /// "unitMatchingRules" section, &lt;rule name="..." pattern="regex" result="replacement" /&gt;.
    /// </summary>
    public class UnitMatchingRules
    {
        private readonly XmlNode section;

        public UnitMatchingRules(XmlNode section)
        {
            this.section = section;
        }

        /// <summary>
        /// The model number made by the first rule of that name whose pattern matches, or null.
        /// </summary>
        public string FindMatchFor(string ruleName, string modelNumber)
        {
            if (section != null)
            {
                foreach (XmlNode rule in section.SelectNodes("rule"))
                {
                    if (rule.Attributes["name"].Value != ruleName)
                        continue;
                    Regex pattern = new Regex(rule.Attributes["pattern"].Value);
                    if (pattern.IsMatch(modelNumber))
                        return pattern.Replace(modelNumber, rule.Attributes["result"].Value);
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Hands a configuration section to its reader as XML.
    /// </summary>
    public class XmlSectionHandler : IConfigurationSectionHandler
    {
        public object Create(object parent, object configContext, XmlNode section)
        {
            return section;
        }
    }

    /// <summary>
    /// Reads the program's own configuration sections.
    /// </summary>
    public static class AppConfiguration
    {
        /// <summary>
        /// The "manufacturingInfo" section:
        /// &lt;product name="..."&gt;&lt;field name="..." value="..." /&gt;&lt;/product&gt;.
        /// </summary>
        public static ManufacturingInfoConfiguration GetManufacturingSettings()
        {
            ManufacturingInfoConfiguration config = new ManufacturingInfoConfiguration();
            XmlNode section = (XmlNode)ConfigurationManager.GetSection("manufacturingInfo");
            if (section != null)
            {
                foreach (XmlNode product in section.SelectNodes("product"))
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    foreach (XmlNode field in product.SelectNodes("field"))
                    {
                        XmlAttribute value = field.Attributes["value"];
                        fields[field.Attributes["name"].Value] = value == null ? string.Empty : value.Value;
                    }
                    config.ManufacturingInfoFields[product.Attributes["name"].Value] = fields;
                }
            }
            return config;
        }

        public static UnitMatchingRules GetUnitMatchingRules()
        {
            return new UnitMatchingRules((XmlNode)ConfigurationManager.GetSection("unitMatchingRules"));
        }
    }
}
