using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Cal6320WinApp
{
    /// <summary>
    /// Holds one unit spec per known model (FenreriaUnitSpecification.cs) and finds the spec of a
    /// unit from its discovery text or its model number.
    /// </summary>
    public static class FenreriaUnitManager
    {
        /// <summary>
        /// A meter configuration such as "3P-08" or "1P-24".
        /// </summary>
        static readonly Regex ConfigRx = new Regex(@"[1-3]P1?-\d{2}", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// A new spec of every model: the 9320, the 3350, the 6X20 family, and a 6X12 or 6X03 spec
        /// for each model of the skin catalogue. A spec keeps the state of one unit (its current
        /// meter configuration), so each unit gets its own.
        /// </summary>
        public static List<FenreriaUnitSpec> CreateSpecs()
        {
            List<FenreriaUnitSpec> specs = new List<FenreriaUnitSpec>();
            specs.Add(new FenreriaUnitSpec9320());
            specs.Add(new FenreriaUnitSpec3350());
            specs.Add(new FenreriaUnitSpec6X20(SFGEnum.PH6220, UnitType.Unit_6220));
            specs.Add(new FenreriaUnitSpec6X20(SFGEnum.PH6320, UnitType.Unit_6320));
            specs.Add(new FenreriaUnitSpec6X20(SFGEnum.PH6420, UnitType.Unit_6420));
            UnitSkin.GetValidModels(delegate(string modelName)
            {
                UnitSkin skin = UnitSkin.GetUnitSkinForModel(modelName);
                if (skin == null)
                    return false;
                UnitType type = SFGSpec.GetUnitTypeFromSpec(skin.SfgModel);
                if (SFGSpec.GetNumberOfMetersForSfg(skin.SfgModel) == 6)
                    specs.Add(new FenreriaUnitSpec6X03(skin.SfgModel, type, skin, skin.Sfg2));
                else
                    specs.Add(new FenreriaUnitSpec6X12(skin.SfgModel, type, skin, skin.Sfg2));
                return false;
            });
            // The shipping (factory default) template of each model, in Templates beside the program.
            specs.ForEach(s => s.setShippingTemplate("Shipping-" + s.getModelName() + ".xml"));
            return specs;
        }

        /// <summary>
        /// The meter configuration within a model number or configuration name, e.g. "3P-08" of
        /// "6412-120V-3P-08"; a text without one is returned as it is.
        /// </summary>
        public static string ConfigFromString(string config)
        {
            Match match = ConfigRx.Match(config);
            return match.Success ? match.Value : config;
        }

        /// <summary>
        /// The spec whose discovery text is the given one, or null.
        /// </summary>
        public static FenreriaUnitSpec getDiscoveredUnitSpec(string discoveryString)
        {
            return CreateSpecs().Find(s => s.isDiscoveryMatch(discoveryString));
        }

        /// <summary>
        /// The spec that has a meter configuration of the given model number, e.g.
        /// "6412-120V-3P-08", or null. The spec's current configuration becomes that one.
        /// </summary>
        public static FenreriaUnitSpec getUnitSpecBasedOnModelNumber(string modelNumber)
        {
            return CreateSpecs().Find(s => s.isModelNumberMatch(modelNumber));
        }
    }
}
