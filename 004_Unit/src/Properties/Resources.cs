using System;
using System.IO;
using System.Reflection;

namespace Unit.Properties
{
    /// <summary>
    /// Resources embedded in the Unit assembly.
    /// </summary>
    internal class Resources
    {
        private const string SKINS_RESOURCE = "Unit.Properties.Skins.dat";

        /// <summary>
        /// The XML skin catalogue (the same content as Cal6320WinApp's Templates\Skins.dat).
        /// </summary>
        internal static byte[] Skins
        {
            get
            {
                using (Stream s = typeof(Resources).Assembly.GetManifestResourceStream(SKINS_RESOURCE))
                using (MemoryStream ms = new MemoryStream())
                {
                    s.CopyTo(ms);
                    return ms.ToArray();
                }
            }
        }
    }
}
