using System;
using System.Xml;

namespace Cal6320WinApp.Utility
{
    /// <summary>
    /// Var's conversions of an XML node's text, called on the node itself.
    /// </summary>
    public static class VarExtensions
    {
        public static T Nval<T>(this XmlNode n) where T : struct
        {
            return Var.Nval<T>(n);
        }

        public static T Eval<T>(this XmlNode n, T errValue) where T : struct, IConvertible
        {
            return Var.Eval<T>(n, errValue);
        }
    }
}
