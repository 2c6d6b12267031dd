// Stand-in for the PowerHawk units (devices): their TFTP server (protocols.md 1.7), UDP 69 on the
// unit's address. A write request (WRQ; octet or netascii, kept as sent) stores the file under its
// name, e.g. the backup firmware load "bkimage"; a read request (RRQ) sends a stored file back, and
// one for a file the unit doesn't hold gets error 1. The options blksize, timeout and tsize are
// answered with an OACK (then the transfer starts), a request without them with ACK 0 (WRQ) or the
// first block (RRQ). Each transfer runs on its own port (its transfer id). The files are kept in
// memory while the process runs; each one received is logged with its size and SHA-1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace PowerHawkUnit
{
    public class TftpServer
    {
        public const int Port = 69;
        private const int Retries = 5;
        private readonly Unit unit;
        /// <summary>The files the unit holds: name -> content.</summary>
        private readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
        private UdpClient listener;

        public TftpServer(Unit unit)
        {
            this.unit = unit;
        }

        public void Start()
        {
            listener = new UdpClient(new IPEndPoint(unit.Ip, Port));
            new Thread(Listen) { IsBackground = true }.Start();
        }

        private void Listen()
        {
            while (true)
            {
                IPEndPoint client = new IPEndPoint(IPAddress.Any, 0);
                byte[] request;
                try
                {
                    request = listener.Receive(ref client);
                }
                catch (SocketException)
                {
                    continue;   // an ICMP error from an earlier datagram
                }
                new Thread(() => Transfer(request, client)) { IsBackground = true }.Start();
            }
        }

        private void Transfer(byte[] request, IPEndPoint client)
        {
            string me = "TFTP " + client + " -> " + unit.Ip + ":69 ";
            using (UdpClient socket = new UdpClient(new IPEndPoint(unit.Ip, 0)))
            {
                socket.Client.ReceiveTimeout = 1000;
                socket.Connect(client);
                int op = request.Length >= 4 ? request[1] : 0;
                string[] fields = Encoding.ASCII.GetString(request, 2, Math.Max(0, request.Length - 2)).TrimEnd('\0').Split('\0');
                if ((op != 1 && op != 2) || fields.Length < 2)
                {
                    Send(socket, Error(4, "Illegal TFTP operation"));
                    Program.Log(me + "ignored " + request.Length + "-byte datagram");
                    return;
                }
                string name = fields[0];
                Dictionary<string, string> options = new Dictionary<string, string>();
                for (int i = 2; i + 1 < fields.Length; i += 2)
                    options[fields[i].ToLowerInvariant()] = fields[i + 1];
                int blockSize = options.ContainsKey("blksize") ? int.Parse(options["blksize"]) : 512;
                try
                {
                    if (op == 2)
                    {
                        byte[] data = Receive(socket, options, blockSize);
                        lock (files)
                            files[name] = data;
                        using (SHA1 sha1 = SHA1.Create())
                            Program.Log(me + "WRQ " + name + ": kept " + data.Length + " bytes, SHA-1 " +
                                BitConverter.ToString(sha1.ComputeHash(data)).Replace("-", "").ToLowerInvariant());
                    }
                    else
                    {
                        byte[] data;
                        lock (files)
                            files.TryGetValue(name, out data);
                        if (data == null)
                        {
                            Send(socket, Error(1, "File not found"));
                            Program.Log(me + "RRQ " + name + ": not found");
                            return;
                        }
                        SendFile(socket, options, blockSize, data);
                        Program.Log(me + "RRQ " + name + ": sent " + data.Length + " bytes");
                    }
                }
                catch (Exception e)
                {
                    Program.Log(me + (op == 2 ? "WRQ " : "RRQ ") + name + " failed: " + e.Message);
                }
            }
        }

        /// <summary>Takes the blocks of a WRQ, acknowledging each; returns the file.</summary>
        private byte[] Receive(UdpClient socket, Dictionary<string, string> options, int blockSize)
        {
            MemoryStream file = new MemoryStream();
            byte[] last = options.Count > 0 ? Oack(options, -1) : Ack(0);
            ushort expected = 1;
            while (true)
            {
                byte[] packet = Exchange(socket, last);
                if (packet[1] != 3)
                    throw new Exception("expected DATA, got opcode " + packet[1]);
                ushort block = (ushort)(packet[2] << 8 | packet[3]);
                if (block != expected)
                    continue;   // a repeat: the ACK sent again below answers it
                file.Write(packet, 4, packet.Length - 4);
                last = Ack(block);
                expected++;
                if (packet.Length - 4 < blockSize)
                {
                    Send(socket, last);
                    return file.ToArray();
                }
            }
        }

        /// <summary>Sends a file for a RRQ, block by block, each once acknowledged.</summary>
        private void SendFile(UdpClient socket, Dictionary<string, string> options, int blockSize, byte[] data)
        {
            ushort block = 0;
            if (options.Count > 0)
                WaitForAck(socket, Oack(options, data.Length), block);
            for (int offset = 0; ; offset += blockSize)
            {
                int length = Math.Min(blockSize, data.Length - offset);
                byte[] packet = new byte[4 + length];
                block++;
                packet[1] = 3;
                packet[2] = (byte)(block >> 8);
                packet[3] = (byte)block;
                Array.Copy(data, offset, packet, 4, length);
                WaitForAck(socket, packet, block);
                if (length < blockSize)
                    return;   // the short block is the last one
            }
        }

        private static void WaitForAck(UdpClient socket, byte[] packet, ushort block)
        {
            byte[] ack = Exchange(socket, packet);
            while (ack[1] != 4 || (ushort)(ack[2] << 8 | ack[3]) != block)
                ack = Exchange(socket, packet);
        }

        /// <summary>Sends the packet and returns the peer's answer, sending it again on a timeout.</summary>
        private static byte[] Exchange(UdpClient socket, byte[] packet)
        {
            for (int attempt = 0; attempt <= Retries; attempt++)
            {
                Send(socket, packet);
                try
                {
                    IPEndPoint from = null;
                    byte[] answer = socket.Receive(ref from);
                    if (answer.Length >= 4 && answer[1] == 5)
                        throw new Exception("the client sent error: " + Encoding.ASCII.GetString(answer, 4, answer.Length - 4).TrimEnd('\0'));
                    if (answer.Length >= 4)
                        return answer;
                }
                catch (SocketException)
                {
                }
            }
            throw new Exception("no answer after " + Retries + " retries");
        }

        private static void Send(UdpClient socket, byte[] packet)
        {
            socket.Send(packet, packet.Length);
        }

        private static byte[] Ack(ushort block)
        {
            return new byte[] { 0, 4, (byte)(block >> 8), (byte)block };
        }

        private static byte[] Error(int code, string message)
        {
            return Packet(5, new byte[] { 0, (byte)code }, message);
        }

        /// <summary>The options acknowledged as asked; tsize is the file's size on a RRQ (size >= 0).</summary>
        private static byte[] Oack(Dictionary<string, string> options, int size)
        {
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, string> option in options)
                if (option.Key == "blksize" || option.Key == "timeout" || option.Key == "tsize")
                    text.Append(option.Key).Append('\0').Append(option.Key == "tsize" && size >= 0 ? size.ToString() : option.Value).Append('\0');
            return Packet(6, new byte[0], text.ToString().TrimEnd('\0'));
        }

        private static byte[] Packet(byte op, byte[] head, string text)
        {
            byte[] body = Encoding.ASCII.GetBytes(text);
            byte[] packet = new byte[2 + head.Length + body.Length + 1];
            packet[1] = op;
            head.CopyTo(packet, 2);
            body.CopyTo(packet, 2 + head.Length);
            return packet;
        }
    }
}
