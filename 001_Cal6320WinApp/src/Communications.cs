using System.IO;
using System.Net.Sockets;

namespace Cal6320WinApp
{
    /// <summary>
    /// A TCP connection to a unit's command port; a Transaction runs over its Stream.
    /// </summary>
    public class Communications
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(Communications));

        private readonly string address;
        private readonly int port;
        private TcpClient client;

        public Communications(string address, int port)
        {
            this.address = address;
            this.port = port;
        }

        public Stream Stream
        {
            get { return client == null ? null : client.GetStream(); }
        }

        /// <summary>
        /// Connects; false when the unit can't be reached.
        /// </summary>
        public bool Open()
        {
            try
            {
                client = new TcpClient(address, port);
                return true;
            }
            catch (SocketException e)
            {
                log.Warn("Cannot connect to " + address + ":" + port + ": " + e.Message);
                client = null;
                return false;
            }
        }

        public void Close()
        {
            if (client != null)
                client.Close();
            client = null;
        }
    }
}
