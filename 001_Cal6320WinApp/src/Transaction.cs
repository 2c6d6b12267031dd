using System.IO;
using System.Text;

namespace Cal6320WinApp
{
    public enum ResultsLogLevel
    {
        Normal
    }

    /// <summary>
    /// The port-23 channel to a unit: one command line out, one reply line back.
    /// </summary>
    public class Transaction
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(Transaction));

        private readonly StreamWriter writer;
        private readonly StreamReader reader;
        private readonly ResultsLogLevel logLevel;

        public Transaction(Stream stream, ResultsLogLevel logLevel)
        {
            this.logLevel = logLevel;
            writer = new StreamWriter(stream, Encoding.ASCII);
            writer.NewLine = "\r\n";
            writer.AutoFlush = true;
            reader = new StreamReader(stream, Encoding.ASCII);
        }

        /// <summary>
        /// Sends the command and returns the unit's reply, e.g. "Build,0,1,1034"; "" when the unit
        /// closed the channel.
        /// </summary>
        public string Execute(string command)
        {
            writer.WriteLine(command);
            string reply;
            // Blank lines are skipped so that each command gets its own reply.
            do
            {
                reply = reader.ReadLine();
            } while (reply != null && reply.Trim().Length == 0);

            if (logLevel == ResultsLogLevel.Normal)
                log.Debug(command + " -> " + reply);
            return reply ?? string.Empty;
        }
    }
}
