using System;
using System.Collections.Generic;
using Unit;
using Unit.Dorsaro;
using System.IO;
using Properties = Unit.Properties;

namespace Cal6320WinApp
{
    /// <summary>
    /// This is an immutable-from-outside snapshot of one catalog model entry together with its
    /// parent vendor's id and prefix.
    /// </summary>
    public class UnitSkin
    {
        public UnitSkin(int sfg1, int sfg2, int skinId, string modelName, SfgFwm model, string prefix)
        {
            Sfg1 = sfg1;
            Sfg2 = sfg2;
            SkinId = skinId;
            ModelName = modelName;
            SfgModel = model;
            ModelNamePrefix = prefix;
        }

        public string ModelName { get; protected set; }
        public SfgFwm SfgModel { get; protected set; }
        public int Sfg1 { get; protected set; }
        public int Sfg2 { get; protected set; }
        /// <summary>
        /// This holds the parent skin element's id, which is the same value the OEM lookups take as
        /// oemId.
        /// </summary>
        public int SkinId { get; protected set; }
        public string ModelNamePrefix { get; protected set; }

        /// <summary>
        /// Gets the unit skin for the specified model.  Is vendor neutral and tries to parse the one meant for the unit.
        /// </summary>
        public static UnitSkin GetUnitSkinForModel(string model)
        {
            // Passing 0 only matches models whose sfg2 element equals 0; it does not act as a
            // wildcard.
            return GetUnitSkinForModel(model, 0 /*naive search, will find the first match*/);
        }

        /// <summary>
        /// Returns the first skin along with the given SFG2 value.
        /// Since skins are organized by vendor, it's possible for the same model to show up under multiple vendors.
        /// This function, without a vendor, will find the first match.
        /// If you really want one for a specific vendor, use the GetOEMUnitSkinForModel
        /// </summary>
        public static UnitSkin GetUnitSkinForModel(string model, int sfg2)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // Every call reparses the embedded catalog from scratch, so callers that loop over
            // lookups pay that cost each time.
            doc.Load(new MemoryStream(Properties.Resources.Skins));
            // The model name is inserted verbatim inside single quotes, so a name containing an
            // apostrophe makes the XPath invalid and SelectSingleNode throws.
            string unitXPath = string.Format("skins/skin/model[@name='{0}' and sfg2={1}]", model, sfg2);
            System.Xml.XmlNode skinNode = doc.SelectSingleNode(unitXPath);
            // A null return means no model matched; callers must check for null before reading any
            // property.
            if (skinNode != null && skinNode.ParentNode != null && skinNode.Attributes != null)
            {
                int sfg1 = Var.Nval(skinNode.SelectSingleNode("sfg1"), 0);
                int sfg2Node = Var.Nval(skinNode.SelectSingleNode("sfg2"), 0);
                int oemId = Var.Nval(skinNode.ParentNode.Attributes["id"], 0);
                // The name attribute is always present here because the XPath filtered on it.
                String modelName = skinNode.Attributes["name"].Value;
                // An internal element that is missing or unparsable yields SfgFwm.Invalid rather
                // than failing.
                SfgFwm skinModel = Var.Eval(skinNode.SelectSingleNode("internal"), SfgFwm.Invalid);
                // A skin element without a prefix attribute throws a NullReferenceException
                // instead of returning null.
                string prefix = skinNode.ParentNode.Attributes["prefix"].Value;

                return (new UnitSkin(sfg1, sfg2Node, oemId, modelName, skinModel, prefix));
            }
            return null;
        }

        /// <summary>
        /// Gets the vendor specific unit skin for the internal model.
        /// </summary>
        public static UnitSkin GetOEMUnitSkinForModel(SfgFwm e, int sfg2, int oemId)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(new MemoryStream(Properties.Resources.Skins));
            // The enum is matched by its ToString name, so renaming an SfgFwm member breaks
            // lookups against the catalog text.
            string unitXPath = string.Format("skins/skin[@id={0}]/model[internal='{1}' and sfg2={2}]", oemId, e.ToString(), sfg2);
            System.Xml.XmlNode skinNode = doc.SelectSingleNode(unitXPath);            
            if (skinNode != null && skinNode.ParentNode != null && skinNode.Attributes != null)
            {
                int sfg1 = Var.Nval(skinNode.SelectSingleNode("sfg1"), 0);
                int sfg2Node = Var.Nval(skinNode.SelectSingleNode("sfg2"), 0);
                int skinId = Var.Nval(skinNode.ParentNode.Attributes["id"], 0);
                String model = skinNode.Attributes["name"].Value;
                SfgFwm skinModel = Var.Eval(skinNode.SelectSingleNode("internal"), SfgFwm.Invalid);
                string prefix = skinNode.ParentNode.Attributes["prefix"].Value;

                return (new UnitSkin(sfg1, sfg2Node, skinId, model, skinModel, prefix));
            }

            return null;
        }


        /// <summary>
        /// Gets the vendor specific unit skin for a well known external model name (i.e. we spotted it somewhere and want to get models that match what those are.
        /// </summary>
        public static UnitSkin GetOEMUnitSkinForModel(string modelName, int sfg2, int oemId)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(new MemoryStream(Properties.Resources.Skins));
            string unitXPath = string.Format("skins/skin[@id={0}]/model[@name='{1}' and sfg2={2}]", oemId, modelName, sfg2);
            System.Xml.XmlNode skinNode = doc.SelectSingleNode(unitXPath);
            if (skinNode != null && skinNode.ParentNode != null && skinNode.Attributes != null)
            {
                int sfg1 = Var.Nval(skinNode.SelectSingleNode("sfg1"), 0);
                int sfg2Node = Var.Nval(skinNode.SelectSingleNode("sfg2"), 0);
                int skinId = Var.Nval(skinNode.ParentNode.Attributes["id"], 0);
                String model = skinNode.Attributes["name"].Value;
                SfgFwm skinModel = Var.Eval(skinNode.SelectSingleNode("internal"), SfgFwm.Invalid);
                string prefix = skinNode.ParentNode.Attributes["prefix"].Value;

                return (new UnitSkin(sfg1, sfg2Node, skinId, model, skinModel, prefix));
            }

            return null;
        }

        /// <summary>
        /// File stream handler for when someone wants to slurp the internal models into memory for their own purposes.
        /// </summary>
        public static void GetValidModels(AvailableModelSkinHandler handler)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(new MemoryStream(Properties.Resources.Skins));
            System.Xml.XmlNodeList skinNodes = doc.SelectNodes("skins/skin/model");
            if (skinNodes != null)
            {
                foreach (System.Xml.XmlNode n in skinNodes)
                {
                    if (n.Attributes != null)
                    {
                        System.Xml.XmlAttribute a = n.Attributes["name"];
                        // The handler returns true to stop the enumeration early and false to keep
                        // receiving names.
                        if (a != null && handler(a.Value))
                            return;
                    }
                }
                
            }
        }

        /// <summary>
        /// Callback method when a model matches a querying metric.
        /// </summary>
        public delegate bool AvailableModelSkinHandler(string modelName);

        /// <summary>
        /// File stream based search for models that work with the querying SFG1 and SFG2 parameters.
        /// </summary>
        public static void GetValidModels(AvailableModelSkinHandler handler, int sfg1, int sfg2)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(new MemoryStream(Properties.Resources.Skins));
            System.Xml.XmlNodeList skinNodes = doc.SelectNodes(string.Format("skins/skin/model[sfg1={0} and sfg2={1}]", sfg1, sfg2));
            if (skinNodes != null)
            {
                foreach (System.Xml.XmlNode n in skinNodes)
                {
                    if (n.Attributes != null)
                    {
                        System.Xml.XmlAttribute a = n.Attributes["name"];
                        if (a != null && handler(a.Value))
                            return;
                    }
                }
                
            }
        }

        public static void GetValidModelsByVendor(AvailableModelSkinHandler handler, int sfg1, int vendorId)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(new MemoryStream(Properties.Resources.Skins));
            // The placeholders are out of order on purpose: {1} is the vendor id and {0} is sfg1.
            System.Xml.XmlNodeList skinNodes = doc.SelectNodes(string.Format("skins/skin[@id={1}]/model[sfg1={0}]", sfg1, vendorId));
            if (skinNodes != null)
            {
                foreach (System.Xml.XmlNode n in skinNodes)
                {
                    if (n.Attributes != null)
                    {
                        System.Xml.XmlAttribute a = n.Attributes["name"];
                        if (a != null && handler(a.Value))
                            return;
                    }
                }

            }
        }

        /// <summary>
        /// Returns a list of models that match the querying metric from a specified vendor id.
        /// </summary>
        public static void GetValidModelsByVendor(AvailableModelSkinHandler handler, int sfg1, int sfg2, int vendorId)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(new MemoryStream(Properties.Resources.Skins));
            // {2} is the vendor id here, while {0} and {1} are sfg1 and sfg2.
            System.Xml.XmlNodeList skinNodes = doc.SelectNodes(string.Format("skins/skin[@id={2}]/model[sfg1={0} and sfg2={1}]", sfg1, sfg2, vendorId));
            if (skinNodes != null)
            {
                foreach (System.Xml.XmlNode n in skinNodes)
                {
                    if (n.Attributes != null)
                    {
                        System.Xml.XmlAttribute a = n.Attributes["name"];
                        if (a != null && handler(a.Value))
                            return;
                    }
                }

            }
        }


        /// <summary>
        /// File stream based grab of all vendors supported.
        /// </summary>
        public static IList<SkinVendorInfo> GetVendorInfo()
        {
            // This stays null only if SelectNodes returns null; a catalog with no skins gives an
            // empty list.
            List<SkinVendorInfo> vendors = null;
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(new MemoryStream(Properties.Resources.Skins));
            System.Xml.XmlNodeList skinNodes = doc.SelectNodes("skins/skin");
            if (skinNodes != null)
            {
                vendors = new List<SkinVendorInfo>();
                foreach (System.Xml.XmlNode n in skinNodes)
                {
                    // An entry is added even when the node has no attributes, so its fields keep
                    // their defaults, such as OemId 0.
                    SkinVendorInfo svi = new SkinVendorInfo();

                    if (n.Attributes != null)
                    {
                        // vendor_name, prefix and template_prefix are required; a missing one
                        // throws a NullReferenceException.
                        svi.VendorName = n.Attributes["vendor_name"].Value;
                        svi.OemId = Var.Nval<int>(n.Attributes["id"]);
                        svi.Prefix = n.Attributes["prefix"].Value;
                        svi.TemplatePrefix = n.Attributes["template_prefix"].Value;
                    }
                    vendors.Add(svi);
                }

            }

            return vendors;
        }
    }

    public class SkinVendorInfo
    {
        public string VendorName { get; set; }
        public int OemId { get; set; }
        public string Prefix { get; set; }
        public string TemplatePrefix { get; set; }

        /// <summary>
        /// The vendor name is returned so that lists and combo boxes display it directly.
        /// </summary>
        public override string ToString()
        {
            return VendorName;
        }
    }
}
