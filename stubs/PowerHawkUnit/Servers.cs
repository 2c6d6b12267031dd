// Stand-in for the PowerHawk units (devices): their network side.
//  - DiscoveryResponder: UDP 2000. A request (8 bytes, first byte 0x01) that reaches
//    0.0.0.0:2000 (sent to 127.0.0.1, 127.255.255.255, ...) is answered once by every unit;
//    one sent to a unit's own address:2000 only by that unit. Each reply is
//    01 00 00 00 00 00 00 00, the unit's discovery text in ASCII, 00, sent from the unit's
//    address:2000 to the request's source address and port.
//  - TelnetServer: TCP 23 on the unit's address. One reply line (CRLF) per command line,
//    no banner, no telnet negotiation; a thread per connection, each with its own selected circuit
//    (a 9320's connections each with its own pulse-test session, Pulse9320.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace PowerHawkUnit
{
    public class DiscoveryResponder
    {
        public const int Port = 2000;
        private readonly List<Unit> units;
        /// <summary>Each unit's socket, bound to its address:2000; its replies go out from it.</summary>
        private readonly Dictionary<Unit, Socket> unitSockets = new Dictionary<Unit, Socket>();

        public DiscoveryResponder(List<Unit> units)
        {
            this.units = units;
        }

        private static Socket Bind(IPAddress address)
        {
            Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            s.ExclusiveAddressUse = false;
            s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            s.EnableBroadcast = true;
            s.Bind(new IPEndPoint(address, Port));
            return s;
        }

        public void Start()
        {
            // Linux hands a unicast datagram to the most specific bound socket, so a request
            // sent to a unit's own address lands on that unit's socket, and any other
            // (127.0.0.1, a broadcast address) on the wildcard one.
            foreach (Unit unit in units)
                unitSockets[unit] = Bind(unit.Ip);
            StartListening(Bind(IPAddress.Any), null);
            foreach (Unit unit in units)
                StartListening(unitSockets[unit], unit);
        }

        private void StartListening(Socket socket, Unit only)
        {
            Thread t = new Thread(() => Listen(socket, only)) { IsBackground = true };
            t.Start();
        }

        private void Listen(Socket socket, Unit only)
        {
            byte[] buffer = new byte[2048];
            while (true)
            {
                EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                int length;
                try
                {
                    length = socket.ReceiveFrom(buffer, ref from);
                }
                catch (SocketException e)
                {
                    Program.Log("UDP " + socket.LocalEndPoint + " receive error: " + e.Message);
                    continue;
                }
                string to = only == null ? "any" : only.Ip.ToString();
                if (length != 8 || buffer[0] != 0x01)
                {
                    Program.Log("UDP " + from + " -> " + to + ":2000 ignored " + length + "-byte datagram");
                    continue;
                }
                foreach (Unit unit in units)
                {
                    if (only != null && unit != only)
                        continue;
                    byte[] reply = DiscoveryReply(unit);
                    try
                    {
                        unitSockets[unit].SendTo(reply, from);
                        Program.Log("UDP " + from + " -> " + to + ":2000 discovery, " + unit.Ip + " answers \"" + unit.Discovery + "\"");
                    }
                    catch (SocketException e)
                    {
                        Program.Log("UDP " + unit.Ip + " reply to " + from + " failed: " + e.Message);
                    }
                }
            }
        }

        private static byte[] DiscoveryReply(Unit unit)
        {
            byte[] text = Encoding.ASCII.GetBytes(unit.Discovery);
            byte[] reply = new byte[8 + text.Length + 1];
            reply[0] = 0x01;
            Array.Copy(text, 0, reply, 8, text.Length);
            return reply;
        }
    }

    public class TelnetServer
    {
        public const int Port = 23;
        private readonly Unit unit;
        private TcpListener listener;

        public TelnetServer(Unit unit)
        {
            this.unit = unit;
        }

        public void Start()
        {
            listener = new TcpListener(unit.Ip, Port);
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception e)
                {
                    Program.Log("TCP " + unit.Ip + ":23 accept error: " + e.Message);
                    continue;
                }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            string peer = "?";
            string me = unit.Ip + ":23";
            int selected = -1;
            Pulse9320 pulse = Pulse9320.Is9320(unit) ? new Pulse9320(unit) : null;
            try
            {
                // A client that has already reset the connection throws here, as anywhere below.
                peer = client.Client.RemoteEndPoint.ToString();
                Program.Log("TCP " + peer + " -> " + me + " connected");
                using (client)
                using (NetworkStream stream = client.GetStream())
                using (StreamReader reader = new StreamReader(stream, Encoding.ASCII))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (line.Trim() == "")
                            continue;   // blank lines get no reply, so replies stay in step
                        string reply = pulse != null ? pulse.Execute(line) : unit.Execute(line, ref selected);
                        if (reply == null)
                            continue;
                        Program.Log("TCP " + peer + " -> " + me + " " + line.Trim() + " => " + reply);
                        byte[] bytes = Encoding.ASCII.GetBytes(reply + "\r\n");
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }
            }
            catch (Exception e)
            {
                if (!(e is IOException || e is SocketException || e is ObjectDisposedException))
                    Program.Log("TCP " + peer + " -> " + me + " error: " + e);
            }
            Program.Log("TCP " + peer + " -> " + me + " closed");
        }
    }
}
