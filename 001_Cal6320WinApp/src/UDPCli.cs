using System;
using System.Net;
using System.Net.Sockets;

namespace Cal6320WinApp
{
    /// <summary>
    /// A UDP socket for broadcast discovery: send one request, then receive replies until a
    /// receive times out.
    /// </summary>
    public class UDPCli
    {
        private readonly UdpClient client;

        /// <summary>
        /// The sender of the last reply received.
        /// </summary>
        public IPEndPoint m_Endpoint;

        public UDPCli()
        {
            client = new UdpClient(0);
            client.EnableBroadcast = true;
        }

        /// <summary>
        /// Receive timeout in milliseconds.
        /// </summary>
        public int Timeout
        {
            get { return client.Client.ReceiveTimeout; }
            set { client.Client.ReceiveTimeout = value; }
        }

        public void Send(byte[] data, int length, string address, int port)
        {
            client.Send(data, length, address, port);
        }

        /// <summary>
        /// The next reply, or an empty array when none came within the timeout.
        /// </summary>
        public byte[] DoReceive(ref IPEndPoint ep)
        {
            try
            {
                byte[] data = client.Receive(ref ep);
                m_Endpoint = ep;
                return data;
            }
            catch (SocketException)
            {
                return new byte[0];
            }
        }

        public void Close()
        {
            client.Close();
        }
    }
}
