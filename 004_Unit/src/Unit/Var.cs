using System;

namespace Unit
{
    /// <summary>
    /// The value conversions the Unit library uses; each one is UnitDiscovery.Utility.Var's.
    /// </summary>
    public static class Var
    {
        public static T Nval<T>(object n) where T : struct
        {
            return UnitDiscovery.Utility.Var.Nval<T>(n);
        }

        public static T Nval<T>(object n, T errValue) where T : struct
        {
            return UnitDiscovery.Utility.Var.Nval<T>(n, errValue);
        }

        public static T Eval<T>(object n, T errValue) where T : struct, IConvertible
        {
            return UnitDiscovery.Utility.Var.Eval<T>(n, errValue);
        }
    }
}
