/*
 * Builds a fixed catalogue of two unit skins and keeps it in a static sorted list shared by all
 * instances. Each skin maps its model names to SFGSpec presets. Constructing an instance rebuilds
 * that list. The static getSkin lookups therefore only work after at least one instance has been
 * created, because until then the list is null. populateAvailableSkins fills a combo box with the
 * skin names in the list's key order.
 */
using System.Collections;
using System.Windows.Forms;

namespace Cal6320WinApp {
    public class UnitSkinPresets {
        private static SortedList skins;

        /// <summary>
        /// Replaces the shared list on every construction; SortedList.Add throws on a duplicate
        /// key, so each skin needs a distinct ID.
        /// </summary>
        public UnitSkinPresets() {
            skins = new SortedList();
            UnitSkin skin = new UnitSkin("Dorsaro",
                        UnitSkinEnum.Dorsaro,
                        "Powerhawk");
            skins.Add(skin.getID(), skin);
            // Of all the entries, only the three 120V Dorsaro ones pass a third string.
            skin.addModelMapping(SFGPresets.getSFGSpec(SFGEnum.PH6212_V120), "6212-120V", "6212");
            skin.addModelMapping(SFGPresets.getSFGSpec(SFGEnum.PH6212_V230), "6212-230V");
            skin.addModelMapping(SFGPresets.getSFGSpec(SFGEnum.PH6212_V240), "6212-240V");
            skin.addModelMapping(SFGPresets.getSFGSpec(SFGEnum.PH6312_V120), "6312-120V", "6312");
            skin.addModelMapping(SFGPresets.getSFGSpec(SFGEnum.PH6312_V230), "6312-230V");
            skin.addModelMapping(SFGPresets.getSFGSpec(SFGEnum.PH6312_V240), "6312-240V");
            skin.addModelMapping(SFGPresets.getSFGSpec(SFGEnum.PH6412_V120), "6412-120V", "6412");
            skin.addModelMapping(SFGPresets.getSFGSpec(SFGEnum.PH6412_V230), "6412-230V");
            skin.addModelMapping(SFGPresets.getSFGSpec(SFGEnum.PH6412_V240), "6412-240V");

            skin = new UnitSkin("Zallanex",
                        UnitSkinEnum.Zallanex,
                        "PowerLogic");
            skins.Add(skin.getID(), skin);
            skin.addModelMapping(SFGPresets.getSFGSpec(SFGEnum.PH6212_V120), "EM483316");
            skin.addModelMapping(SFGPresets.getSFGSpec(SFGEnum.PH6212_V230), "EM483325");
            skin.addModelMapping(SFGPresets.getSFGSpec(SFGEnum.PH6212_V240), "EM483326");
            skin.addModelMapping(SFGPresets.getSFGSpec(SFGEnum.PH6312_V120), "EM488016");
            skin.addModelMapping(SFGPresets.getSFGSpec(SFGEnum.PH6312_V230), "EM488025");
            skin.addModelMapping(SFGPresets.getSFGSpec(SFGEnum.PH6312_V240), "EM488026");
            skin.addModelMapping(SFGPresets.getSFGSpec(SFGEnum.PH6412_V120), "EM480516");
            skin.addModelMapping(SFGPresets.getSFGSpec(SFGEnum.PH6412_V230), "EM480525");
            skin.addModelMapping(SFGPresets.getSFGSpec(SFGEnum.PH6412_V240), "EM480526");
        }


        /// <summary>
        /// Names are added in sorted-key order. When selected is given, the entry with the same
        /// getIDInt becomes selected; if none matches, the selection stays cleared by Clear. With
        /// selected null, the first entry is chosen.
        /// </summary>
        public  void populateAvailableSkins(ComboBox cb, UnitSkin selected) {
            cb.Items.Clear();
            for (int i = 0; i < skins.Count; i++) {
                UnitSkin skin = (UnitSkin) skins.GetByIndex(i);
                cb.Items.Add( skin.getName());
                if( selected != null )
                {
                    if( selected.getIDInt() == skin.getIDInt())
                        cb.SelectedIndex = cb.Items.Count - 1;
                }
            }
            if (selected == null) cb.SelectedIndex = 0;
        }

        /// <summary>
        /// Accepts only the two known skin values; any other id falls through the switch and
        /// returns null rather than throwing.
        /// </summary>
        public static UnitSkin getSkin(int id) {
            UnitSkin s = null;
            switch( id ) {
                case (int)UnitSkinEnum.Dorsaro:
                    s = (UnitSkin) skins[ UnitSkinEnum.Dorsaro];
                    break;

                case (int)UnitSkinEnum.Zallanex:
                    s = (UnitSkin) skins[ UnitSkinEnum.Zallanex];
                    break;
            }
            return s;
        }

        /// <summary>
        /// Looks up by the enum value; the SortedList indexer gives null for a key that is not
        /// present.
        /// </summary>
        public static UnitSkin getSkin(UnitSkinEnum skinID) {
            return (UnitSkin) skins[skinID];
        }
    }
}
