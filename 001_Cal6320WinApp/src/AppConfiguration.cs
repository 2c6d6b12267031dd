using System.Collections.Generic;
using System.Configuration;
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
    }
}
