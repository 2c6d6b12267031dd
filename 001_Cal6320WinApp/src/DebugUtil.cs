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

        public static string getCurrentStack()
        {
            return Environment.StackTrace;
        }
    }
}
