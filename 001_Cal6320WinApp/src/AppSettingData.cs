/*
 * Keeps the pulse-test window's settings between runs in an XML file beside the program. The
 * Settings property reads that file once, on first use, into a name-to-text dictionary. Each typed
 * getter goes through Get, which parses the text and falls back to the getter's own default when
 * the name is missing or the text does not parse. Set changes one entry and then rewrites the
 * whole file from the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Cal6320WinApp
{
    /// <summary>Where the probes sit on the test cable.</summary>
    public enum PTProbeLocation
    {
        INSIDE,
        MIDDLE,
        OUTSIDE
    }

    /// <summary>The reference the pulse test runs against.</summary>
    public enum ReferenceMeterType
    {
        FLUKE,
        EXTERNAL,
        MSTAR
    }

    /// <summary>How the pulse-test window shows the unit's meters, in the order of its combo box.</summary>
    public enum PTDisplayOption
    {
        ONE_SOURCE,
        INNER,
        MIDDLE,
        OUTER,
        SIX_STATOR,
        TWELVE_STATOR
    }

    /// <summary>
    /// The user's settings of the pulse-test window, kept between runs in AppSettingData.xml beside
    /// the program (one &lt;setting name=".." value=".."/&gt; each). A setting never saved has its default.
    /// </summary>
    public static class AppSettingData
    {
        /// <summary>
        /// FileName is read only on the first access to Settings, so a change to it after that
        /// affects where Set saves but not what was loaded.
        /// </summary>
        public static string FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AppSettingData.xml");

        /// <summary>
        /// Null until first access, then held for the life of the process.
        /// </summary>
        private static Dictionary<string, string> settings;

        private static Dictionary<string, string> Settings
        {
            get
            {
                // Loaded once, so later edits to the file on disk are not seen; with no file,
                // every getter returns its default, and a name repeated in the file keeps its last
                // value.
                if (settings == null)
                {
                    settings = new Dictionary<string, string>();
                    if (File.Exists(FileName))
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(FileName);
                        foreach (XmlElement e in doc.SelectNodes("/settings/setting"))
                            settings[e.GetAttribute("name")] = e.GetAttribute("value");
                    }
                }
                return settings;
            }
        }

        /// <summary>
        /// T is inferred from the default, so the literal's type picks the parsing:
        /// Get("PTGPIBPrimary", 4m) parses a decimal, while a plain 4 would parse an int.
        /// </summary>
        private static T Get<T>(string name, T defaultValue)
        {
            string text;
            if (!Settings.TryGetValue(name, out text))
                return defaultValue;
            try
            {
                // Enum.Parse takes the member name that Set writes, e.g. "OUTSIDE", and also a
                // numeric string such as "2".
                if (typeof(T).IsEnum)
                    return (T)Enum.Parse(typeof(T), text);
                // Invariant culture matches Set, so "120.5" reads back as 120.5f whatever the
                // user's locale is.
                return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                // Text that does not fit the type, e.g. "abc" for an int, gives the default
                // instead of throwing.
                return defaultValue;
            }
        }

        /// <summary>
        /// Keeps a setting (by the name its getter reads, e.g. "PTFlukeVoltage") and saves the file.
        /// </summary>
        public static void Set(string name, object value)
        {
            // An enum is stored by its name and a bool as "True" or "False"; Get reads both back.
            Settings[name] = Convert.ToString(value, CultureInfo.InvariantCulture);
            // The file is rebuilt from every entry in the dictionary, including names that no
            // getter reads.
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("settings");
            doc.AppendChild(root);
            foreach (KeyValuePair<string, string> s in Settings)
            {
                XmlElement e = doc.CreateElement("setting");
                e.SetAttribute("name", s.Key);
                e.SetAttribute("value", s.Value);
                root.AppendChild(e);
            }
            // If the save throws, the new value has already been kept in memory.
            doc.Save(FileName);
        }

        public static Font GetFontInSize(float size)
        {
            // Keeps the default control font's family and changes only its size.
            return new Font(Control.DefaultFont.FontFamily, size);
        }

        public static decimal GetPTGPIBBoard() { return Get("PTGPIBBoard", 0m); }
        public static decimal GetPTGPIBPrimary() { return Get("PTGPIBPrimary", 4m); }
        public static decimal GetPTGPIBSecondary() { return Get("PTGPIBSecondary", 0m); }
        public static string GetPT9320Address() { return Get("PT9320Address", ""); }
        public static int GetPT9320Timeout() { return Get("PT9320Timeout", 60); }
        public static float GetPTFlukeVoltage() { return Get("PTFlukeVoltage", 120f); }
        public static float GetPTFlukeCurrent() { return Get("PTFlukeCurrent", 5f); }
        public static float GetPTFlukeFrequency() { return Get("PTFlukeFrequency", 60f); }
        public static int GetPTFlukeWarmup() { return Get("PTFlukeWarmup", 5); }
        public static PTProbeLocation GetPTProbeLocation() { return Get("PTProbeLocation", PTProbeLocation.INSIDE); }
        public static ReferenceMeterType GetPTMeterType() { return Get("PTMeterType", ReferenceMeterType.FLUKE); }
        public static bool GetOverridePTFrequency() { return Get("OverridePTFrequency", false); }
        public static decimal GetPTPrimaryTurns() { return Get("PTPrimaryTurns", 1m); }
        public static decimal GetPTDuration() { return Get("PTDuration", 100m); }
        public static bool GetPT0_5Lagging() { return Get("PT0_5Lagging", true); }
        public static bool GetPT0_866Leading() { return Get("PT0_866Leading", true); }
        public static bool GetPT0_5Leading() { return Get("PT0_5Leading", true); }
        public static bool GetPT1() { return Get("PT1", true); }
        public static bool GetPT0Reactive() { return Get("PT0Reactive", true); }
        public static bool GetPTAll() { return Get("PTAll", false); }
        public static bool GetPTActive() { return Get("PTActive", true); }
        public static bool GetPTReactive() { return Get("PTReactive", false); }
        public static bool GetPTApparent() { return Get("PTApparent", false); }
        public static PTDisplayOption GetPTMeterMode() { return Get("PTMeterMode", PTDisplayOption.ONE_SOURCE); }

        /// <summary>
        /// The position is kept as two separate settings, and each Set call rewrites the file, so
        /// saving a location writes the file twice.
        /// </summary>
        public static Point GetPTFormLocation() { return new Point(Get("PTFormX", 50), Get("PTFormY", 50)); }
        public static void SetPTFormLocation(Point location) { Set("PTFormX", location.X); Set("PTFormY", location.Y); }
        public static FormWindowState GetPTWindowState() { return Get("PTWindowState", FormWindowState.Normal); }
        public static void SetPTWindowState(FormWindowState state) { Set("PTWindowState", state); }
        /// <summary>
        /// The default size is 960 by 720 when nothing has been saved; the width and height are
        /// read as two separate settings, like the location.
        /// </summary>
        public static Size getPTFormSize() { return new Size(Get("PTFormWidth", 960), Get("PTFormHeight", 720)); }
        public static void setPTFormSize(Size size) { Set("PTFormWidth", size.Width); Set("PTFormHeight", size.Height); }
    }
}
