/*
 * Holds one product model name tied to an SFGSpec, plus an optional older name that stays null
 * when the two-argument constructor is used.
 */
using System;

namespace Cal6320WinApp {
    public class ModelMapping {
        SFGSpec sfg;
        String modelName;
        String oldModelName;

        public ModelMapping(SFGSpec s, String n ) {
            sfg = s;
            modelName = n;
            oldModelName = null;
        }

        public ModelMapping(SFGSpec s, String n, String on ) {
            sfg = s;
            modelName = n;
            oldModelName = on;
        }

        public String getModelName() {
            return modelName;
        }
        public String getOldModelName() {
            return oldModelName;
        }
    }
}
