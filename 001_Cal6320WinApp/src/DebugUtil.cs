using System;

namespace Cal6320WinApp
{
    /// <summary>
    /// Debug and trace helpers.
    /// </summary>
    public static class DebugUtil
    {
        public static string getCurrentStack()
        {
            return Environment.StackTrace;
        }
    }
}
