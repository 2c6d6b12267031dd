/*
 * UnitSkin pairs a device model with the vendor skin it is sold under, either read from the
 * Skins.dat XML file or built from a preset vendor list. Each static lookup checks that the file
 * exists, loads it again on every call, runs an XPath query built with String.Format and turns the
 * first matching model element into a UnitSkin, or returns null when nothing matches. The
 * enumeration methods pass each matching model's name attribute to a caller's handler, which can
 * stop the walk early. GetVendorInfo reads every skin element into a SkinVendorInfo record. The
 * two constructors fill different sets of properties.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Cal6320WinApp.Utility;

namespace Cal6320WinApp
{
    #region UnitSkin Entity Class

    public class UnitSkin
    {
        #region AvailableModelSkinHandler Delegate

        /// <summary>
        /// Called once per model name in document order; returning true ends the enumeration,
        /// returning false moves on to the next model.
        /// </summary>
        public delegate bool AvailableModelSkinHandler(String modelName);

        #endregion

        #region Constructor

        /// <summary>
        /// Used by the file lookups; VendorName and ModelMappings stay null here, so
        /// addModelMapping must only be called on skins built with the other constructor.
        /// </summary>
        public UnitSkin(int sfg1, int sfg2, int skinId, string modelName, SFGEnum model, string prefix)
        {
            Sfg1 = sfg1;
            Sfg2 = sfg2;
            SkinId = skinId;
            ModelName = modelName;
            SfgModel = model;
            ModelNamePrefix = prefix;
        }

        /// <summary>
        /// A vendor skin as UnitSkinPresets lists it: its name, id and model-name prefix, with the
        /// model names it gives each SFG (addModelMapping).
        /// </summary>
        public UnitSkin(string name, UnitSkinEnum id, string prefix)
        {
            VendorName = name;
            // The enum's integer value is stored, and getID casts it back.
            SkinId = (int)id;
            ModelNamePrefix = prefix;
            // Starts empty so that addModelMapping can index into it straight away.
            ModelMappings = new Dictionary<SFGEnum, string[]>();
        }

        #endregion

        #region Getter/Setters

        public string VendorName { get; protected set; }
        public Dictionary<SFGEnum, string[]> ModelMappings { get; protected set; }

        public UnitSkinEnum getID() { return (UnitSkinEnum)SkinId; }
        public int getIDInt() { return SkinId; }
        public string getName() { return VendorName; }

        /// <summary>
        /// The skin's model name for the SFG, and the older bare model number where there is one.
        /// </summary>
        public void addModelMapping(SFGSpec sfg, params string[] modelNames)
        {
            // Assigning through the indexer replaces any earlier entry for the same SFG id, and
            // the names keep the order they were passed in.
            ModelMappings[sfg.ID] = modelNames;
        }

        public string ModelName { get; protected set; }
        public SFGEnum SfgModel { get; protected set; }
        public int Sfg1 { get; protected set; }
        public int Sfg2 { get; protected set; }
        /// <summary>
        /// Unlike the other properties, this one can be set from outside the class.
        /// </summary>
        public int SkinId { get; set; }
        public string ModelNamePrefix { get; protected set; }

        #endregion

        #region Public Methods

        public static UnitSkin GetUnitSkinForModel(String model)
        {
            // Defaults sfg2 to 0, so only models whose sfg2 child equals 0 can match.
            return GetUnitSkinForModel(model, 0);
        }

        public static UnitSkin GetUnitSkinForModel(String model, int sfg2)
        {
            if (File.Exists(DataFile))
            {
                XmlDocument d = new XmlDocument();
                d.Load(DataFile);
                // Finds the first model element, in any skin, whose name attribute equals the
                // model and whose sfg2 child compares numerically equal to sfg2.
                XmlNode n = d.SelectSingleNode(String.Format("skins/skin/model[@name='{0}' and sfg2={1}]", model, sfg2));
                if (n != null && n.ParentNode != null && n.Attributes != null)
                {
                    // Model fields come from the model element's sfg1, sfg2 and internal children,
                    // and the skin id and prefix come from the parent skin element. If the parent
                    // has no prefix attribute, reading .Value throws a NullReferenceException.
                    return new UnitSkin(n.SelectSingleNode("sfg1").Nval<int>(), n.SelectSingleNode("sfg2").Nval<int>(), n.ParentNode.Attributes["id"].Nval<int>(), n.Attributes["name"].Value,
                                        n.SelectSingleNode("internal").Eval(SFGEnum.INVALID), n.ParentNode.Attributes["prefix"].Value);
                }
            }
            // Reached when the file is absent or no model matches.
            return null;
        }

        public static UnitSkin GetOEMUnitSkinForModel(SFGEnum e, int sfg2, int oemId)
        {
            if (File.Exists(DataFile))
            {
                XmlDocument d = new XmlDocument();
                d.Load(DataFile);
                // Searches only the skin whose id equals oemId and matches the internal child's
                // text against the enum member's name from e.ToString().
                XmlNode n = d.SelectSingleNode(String.Format("skins/skin[@id={0}]/model[internal='{1}' and sfg2={2}]", oemId, e.ToString(), sfg2));
                if (n != null && n.ParentNode != null && n.Attributes != null)
                {
                    return new UnitSkin(n.SelectSingleNode("sfg1").Nval<int>(), n.SelectSingleNode("sfg2").Nval<int>(), n.ParentNode.Attributes["id"].Nval<int>(), n.Attributes["name"].Value,
                                        n.SelectSingleNode("internal").Eval(SFGEnum.INVALID), n.ParentNode.Attributes["prefix"].Value);
                }
            }
            return null;
        }

        public static UnitSkin GetOEMUnitSkinForModel(string modelName, int sfg2, int oemId)
        {
            if (File.Exists(DataFile))
            {
                XmlDocument d = new XmlDocument();
                d.Load(DataFile);
                // The same search within one skin, but matched on the model's name attribute
                // instead of its internal SFG.
                XmlNode n = d.SelectSingleNode(String.Format("skins/skin[@id={0}]/model[@name='{1}' and sfg2={2}]", oemId, modelName, sfg2));
                if (n != null && n.ParentNode != null && n.Attributes != null)
                {
                    return new UnitSkin(n.SelectSingleNode("sfg1").Nval<int>(), n.SelectSingleNode("sfg2").Nval<int>(), n.ParentNode.Attributes["id"].Nval<int>(), n.Attributes["name"].Value,
                                        n.SelectSingleNode("internal").Eval(SFGEnum.INVALID), n.ParentNode.Attributes["prefix"].Value);
                }
            }
            return null;
        }

        public static void GetValidModels(AvailableModelSkinHandler handler)
        {
            if (File.Exists(DataFile))
            {
                XmlDocument d = new XmlDocument();
                d.Load(DataFile);
                // Lists every model of every skin; models without a name attribute are skipped
                // silently and not passed to the handler.
                XmlNodeList nodes = d.SelectNodes("skins/skin/model");
                if (nodes != null)
                {
                    foreach (XmlNode node in nodes)
                    {
                        if (node.Attributes != null)
                        {
                            XmlAttribute xa = node.Attributes["name"];
                            if (xa != null)
                                if (handler(xa.Value))
                                    break;
                        }
                    }
                }
            }
        }

        public static void GetValidModels(AvailableModelSkinHandler handler, int sfg1, int sfg2)
        {
            if (File.Exists(DataFile))
            {
                XmlDocument d = new XmlDocument();
                d.Load(DataFile);
                // Both sfg1 and sfg2 must match as child-element values, across all skins.
                XmlNodeList nodes = d.SelectNodes(String.Format("skins/skin/model[sfg1={0} and sfg2={1}]", sfg1, sfg2));
                if (nodes != null)
                {
                    foreach (XmlNode node in nodes)
                    {
                        if (node.Attributes != null)
                        {
                            XmlAttribute xa = node.Attributes["name"];
                            if (xa != null)
                                if (handler(xa.Value))
                                    break;
                        }
                    }
                }
            }
        }

        public static void GetValidModelsByVendor(AvailableModelSkinHandler handler, int sfg1, int vendorId)
        {
            if (File.Exists(DataFile))
            {
                XmlDocument d = new XmlDocument();
                d.Load(DataFile);
                // The placeholders are swapped relative to the parameters. For example, sfg1=3 and
                // vendorId=7 produce "skins/skin[@id=7]/model[sfg1=3]".
                XmlNodeList nodes = d.SelectNodes(String.Format("skins/skin[@id={1}]/model[sfg1={0}]", sfg1, vendorId));
                if (nodes != null)
                {
                    foreach (XmlNode node in nodes)
                    {
                        if (node.Attributes != null)
                        {
                            XmlAttribute xa = node.Attributes["name"];
                            if (xa != null)
                                if (handler(xa.Value))
                                    break;
                        }
                    }
                }
            }
        }

        public static void GetValidModelsByVendor(AvailableModelSkinHandler handler, int sfg1, int sfg2, int vendorId)
        {
            if (File.Exists(DataFile))
            {
                XmlDocument d = new XmlDocument();
                d.Load(DataFile);
                // Here {2} is the vendor id, so sfg1=3, sfg2=1 and vendorId=7 give
                // "skins/skin[@id=7]/model[sfg1=3 and sfg2=1]".
                XmlNodeList nodes = d.SelectNodes(String.Format("skins/skin[@id={2}]/model[sfg1={0} and sfg2={1}]", sfg1, sfg2, vendorId));
                if (nodes != null)
                {
                    foreach (XmlNode node in nodes)
                    {
                        if (node.Attributes != null)
                        {
                            XmlAttribute xa = node.Attributes["name"];
                            if (xa != null)
                                if (handler(xa.Value))
                                    break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns null when the file is absent and an empty list when the file holds no skin
        /// elements.
        /// </summary>
        public static IList<SkinVendorInfo> GetVendorInfo()
        {
            List<SkinVendorInfo> sl = null;
            if (File.Exists(DataFile))
            {
                XmlDocument d = new XmlDocument();
                d.Load(DataFile);
                XmlNodeList nodes = d.SelectNodes("skins/skin");
                if (nodes != null)
                {
                    sl = new List<SkinVendorInfo>();
                    foreach (XmlNode node in nodes)
                    {
                        // A skin element with no attributes still adds a default SkinVendorInfo.
                        // When attributes are present, each of vendor_name, prefix and
                        // template_prefix must exist, or reading its .Value throws.
                        SkinVendorInfo info = new SkinVendorInfo();
                        if (node.Attributes != null)
                        {
                            info.VendorName = node.Attributes["vendor_name"].Value;
                            info.OemId = node.Attributes["id"].Nval<int>();
                            info.Prefix = node.Attributes["prefix"].Value;
                            info.TemplatePrefix = node.Attributes["template_prefix"].Value;
                        }
                        sl.Add(info);
                    }
                }
            }
            return sl;
        }

        #endregion

        /// <summary>
        /// Computed once when the type is initialized: the Templates folder beside the running
        /// executable, holding Skins.dat.
        /// </summary>
        protected static readonly String DataFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Templates", "Skins.dat");
    }

    #endregion
}
