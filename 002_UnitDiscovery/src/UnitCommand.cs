using System;

namespace UnitDiscovery
{
    /// <summary>
    /// Classifies the text a unit sends back on its telnet port.
    /// </summary>
    public static class UnitCommand
    {
        public const string REPLY_UNKNOWN_COMMAND = "Got Unknown command";
        public const string REPLY_UNKNOWN_TAG = "Unknown Tag";
        public const string REPLY_READ_ACCESS_DENIED = "Read access denied";
        public const string REPLY_ERROR = "Error";

        /// <summary>
        /// True when the reply says the unit's telnet connection limit was exceeded.
        /// </summary>
        public static bool ConnectionLimitExceeded(string reply)
        {
            if (string.IsNullOrEmpty(reply))
                return false;

            return reply.IndexOf("connection limit", StringComparison.OrdinalIgnoreCase) >= 0
                || reply.IndexOf("too many connections", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// True when the reply is one of the unit's error replies: field[0] "Got Unknown command",
        /// field[2] "Unknown Tag", or field[3] "Read access denied" or "Error" (fields split on ',').
        /// </summary>
        public static bool IsErrorReply(string reply)
        {
            if (string.IsNullOrEmpty(reply))
                return false;

            string[] fields = reply.Trim().Split(',');

            if (fields[0].Trim() == REPLY_UNKNOWN_COMMAND)
                return true;

            if (fields.Length > 2 && fields[2].Trim() == REPLY_UNKNOWN_TAG)
                return true;

            if (fields.Length > 3)
            {
                string value = fields[3].Trim();
                if (value == REPLY_READ_ACCESS_DENIED || value == REPLY_ERROR)
                    return true;
            }

            return false;
        }
    }
}
