using System;

namespace Cal6320WinApp
{
    /// <summary>
    /// Debug and trace helpers.
    /// </summary>
    public static class DebugUtil
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(DebugUtil));

        /// <summary>
        /// A basic trace line.
        /// </summary>
        public static void basic(string text)
        {
            log.Info(text);
        }

        /// <summary>
        /// A detailed trace line.
        /// </summary>
        public static void Verbose(string text)
        {
            log.Debug(text);
        }

        /// <summary>
        /// False turns off everything sent to the instruments (the Fluke, the 9320).
        /// </summary>
        public static bool GetSendExternal()
        {
            return sendExternal;
        }

        private static bool sendExternal = true;

        public static string getCurrentStack()
        {
            return Environment.StackTrace;
        }
    }
}
