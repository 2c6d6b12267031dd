/*
 * Implements a synchronous TFTP client over UDP. Put uploads a stream and Get downloads into a
 * stream, and the class builds and parses the wire packets itself. Both transfers send a request
 * with blksize, timeout and tsize options. Each then sends to whatever port the server's latest
 * reply came from, and after each socket timeout it resends the last packet it sent, within the
 * MaxRetries limit. Put answers an OACK or a matching ACK with the next DATA block read from the
 * stream, while Get answers an OACK with ACK 0 and each in-order DATA block with its ACK, writing
 * the payload out. BlockSize, Timeout and TransferSize are instance state that option parsing
 * overwrites mid-transfer and that later transfers start from, and all events are raised on the
 * calling thread.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Dorsaro.Net.TFtp
{
    /// <summary>
    /// Holds the transfer settings and the negotiated option values as instance fields and
    /// properties that persist between calls; Put and Get block until their transfer ends or
    /// throws.
    /// </summary>
    public class TFtpClient
    {
        /// <summary>
        /// Transfer mode names written into requests; Mode starts as OCTET.
        /// </summary>
        public const String NETASCII = "netascii";
        public const String OCTET = "octet";
        /// <summary>
        /// Well-known TFTP port and the initial value of Port.
        /// </summary>
        public const int DEFAULT_PORT = 69;

        /// <summary>
        /// Offered as tsize in both kinds of request. Put sets it from the stream length, an OACK's
        /// tsize overwrites it, and it is the total passed to the progress events.
        /// </summary>
        protected int TransferSize;

        /// <summary>
        /// Fallback texts for ERROR packets that carry no message, indexed by the received code;
        /// positions 0 to 7 line up with the ErrorCode values.
        /// </summary>
        public readonly String[] ErrorCodeStrings = new[]
        {
            "Not defined, see error message (if any).", "File not found.", "Access violation.", "Disk full or allocation exceeded.",
            "Illegal TFTP operation.", "Unknown transfer ID.", "File already exists.", "No such user. "
        };

        public TFtpClient()
        {
            Port = DEFAULT_PORT;
            Mode = OCTET;
            BlockSize = 512;
            Timeout = 1; // Must be 1..255 (seconds)
            // Counts consecutive socket timeouts within one transfer; a negative value turns the
            // limit off, and with 14 the fifteenth timeout in a row ends the transfer.
            MaxRetries = 14;
        }

        public int PacketSize
        {
            // Size of a full DATA packet: 2 opcode bytes and 2 block-number bytes before the
            // payload, so a BlockSize of 512 gives 516.
            get { return BlockSize + 4; }
        }

        #region Protocol methods

        /// <summary>
        /// Layout is the opcode as two big-endian bytes, then the null-terminated ASCII filename
        /// and mode, then blksize, timeout and tsize as name/value pairs with decimal values. For a
        /// WRQ of a.bin in octet mode with BlockSize 512, Timeout 1 and TransferSize 1000, the
        /// bytes are 00 02, a.bin\0, octet\0, blksize\0, 512\0, timeout\0, 1\0, tsize\0, 1000\0.
        /// </summary>
        protected byte[] BuildRrqWrqPacket(OpCodes opCode, String filename, String mode)
        {
            var ms = new MemoryStream();
            var bw = new BinaryWriter(ms);

            // Only the low byte of the opcode follows the zero byte, which is enough because every
            // OpCodes value is below 256.
            bw.Write((byte)0);
            bw.Write((byte)opCode);
            // Encoding.ASCII turns characters outside ASCII into '?', so such names reach the
            // server altered.
            bw.Write(Encoding.ASCII.GetBytes(filename));
            bw.Write((byte)0);
            bw.Write(Encoding.ASCII.GetBytes(mode));
            bw.Write((byte)0);
            bw.Write(Encoding.ASCII.GetBytes("blksize"));
            bw.Write((byte)0);
            bw.Write(Encoding.ASCII.GetBytes(BlockSize.ToString()));
            bw.Write((byte)0);
            bw.Write(Encoding.ASCII.GetBytes("timeout"));
            bw.Write((byte)0); 
            bw.Write(Encoding.ASCII.GetBytes(Timeout.ToString()));
            bw.Write((byte)0);
            bw.Write(Encoding.ASCII.GetBytes("tsize"));
            bw.Write((byte)0);
            bw.Write(Encoding.ASCII.GetBytes(TransferSize.ToString()));
            bw.Write((byte)0);

            bw.Flush();
            // Closing the writer also closes the MemoryStream, but ToArray still works on a closed
            // MemoryStream.
            bw.Close();

            return ms.ToArray();
        }

        /// <summary>
        /// A DATA packet holds opcode 3 and the block number as big-endian 16-bit values, then the
        /// payload. The payload may be shorter than BlockSize, or empty, to mark the last block.
        /// The block number is cast to ushort, so 65536 goes out as 0.
        /// </summary>
        protected byte[] BuildDataPacket(int blockNum, byte[] data)
        {
            if (data.Length > BlockSize)
            {
                throw new ArgumentException("Data length cannot exceed BlockSize in bytes");
            }

            ushort opCode = (ushort)OpCodes.DATA;
            var packetBlockNum = (ushort)blockNum;
            var offset = 0;
            var packet = new byte[4 + data.Length];

            packet[offset++] = (byte)(opCode >> 8 & 0xff);
            packet[offset++] = (byte)(opCode & 0xff);
            packet[offset++] = (byte)(packetBlockNum >> 8 & 0xff);
            packet[offset++] = (byte)(packetBlockNum & 0xff);

            Buffer.BlockCopy(data, 0, packet, offset, data.Length);

            return packet;
        }

        /// <summary>
        /// An ACK packet is exactly four bytes: opcode 4 and the block number. Block 0 is the one
        /// that answers an OACK.
        /// </summary>
        protected byte[] BuildAckPacket(int blockNum)
        {
            ushort opCode = (ushort)OpCodes.ACK;
            var packetBlockNum = (ushort)blockNum;
            var offset = 0;
            var packet = new byte[4];

            packet[offset++] = (byte)(opCode >> 8 & 0xff);
            packet[offset++] = (byte)(opCode & 0xff);
            packet[offset++] = (byte)(packetBlockNum >> 8 & 0xff);
            packet[offset] = (byte)(packetBlockNum & 0xff);

            return packet;
        }

        /// <summary>
        /// An ERROR packet holds opcode 5, the big-endian error code, the ASCII message and a
        /// closing zero byte, so code 1 with message x gives 00 05 00 01 'x' 00. The length check
        /// counts characters, which equals bytes because ASCII encodes one byte per character.
        /// </summary>
        protected byte[] BuildErrorPacket(int errorCode, String message)
        {
            if (message.Length > BlockSize)
            {
                throw new ArgumentException("Message length cannot exceed BlockSize in bytes");
            }

            ushort opCode = (ushort)OpCodes.ERROR;
            var packetErrorCode = (ushort)errorCode;
            var offset = 0;
            var bMsg = Encoding.ASCII.GetBytes(message);
            var packet = new byte[4 + bMsg.Length + 1];

            packet[offset++] = (byte)(opCode >> 8 & 0xff);
            packet[offset++] = (byte)(opCode & 0xff);
            packet[offset++] = (byte)(packetErrorCode >> 8 & 0xff);
            packet[offset++] = (byte)(packetErrorCode & 0xff);

            Buffer.BlockCopy(bMsg, 0, packet, offset, bMsg.Length);

            offset += bMsg.Length;
            packet[offset] = 0;

            return packet;
        }

        /// <summary>
        /// An OACK packet starts with the option/value pair, then reads args as further name/value
        /// pairs. The loop advances i twice per pass. An odd count of args drops all of them, and
        /// any element that is not a String throws on the cast.
        /// </summary>
        protected byte[] BuildOackPacket(String option, String value, params Object[] args)
        {
            var ms = new MemoryStream();
            var bw = new BinaryWriter(ms);

            bw.Write((byte)0);
            bw.Write((byte) OpCodes.OACK);
            bw.Write(Encoding.ASCII.GetBytes(option));
            bw.Write((byte)0);
            bw.Write(Encoding.ASCII.GetBytes(value));
            bw.Write((byte)0);

            if (args != null && args.Length % 2 == 0)
            {
                for (var i = 0; i < args.Length; i++)
                {
                    bw.Write(Encoding.ASCII.GetBytes((String)args[i++]));
                    bw.Write((byte) 0);
                    bw.Write(Encoding.ASCII.GetBytes((String) args[i]));
                    bw.Write((byte)0);
                }
            }

            bw.Flush();
            bw.Close();

            return ms.ToArray();
        }

        /// <summary>
        /// Walks the name/value pairs after the 2-byte opcode and applies tsize, blksize and
        /// timeout to instance state. It then hands every pair, known or not, to fn, which runs
        /// after that state has been updated. Names match case-sensitively, and a non-numeric value
        /// for any of the three known options throws FormatException from int.Parse.
        /// </summary>
        protected void ReadProcessOackPacket(byte[] packet, Action<String, String> fn)
        {
            var off = 2;
            var foundBlkSize = false;

            while (off < packet.Length)
            {
                var start = off;
                // Scans to the next zero byte; without one, the name runs to the end of the
                // packet.
                for (; off < packet.Length; off++)
                {
                    if (packet[off] == 0) break;
                }
                var option = Encoding.ASCII.GetString(packet, start, off - start);

                start = off = off + 1;
                for (; off < packet.Length; off++)
                {
                    if (packet[off] == 0) break;
                }
                var value = Encoding.ASCII.GetString(packet, start, off - start);

                // Steps past the value's terminator so the next pass starts at the next option
                // name.
                off++;

                switch (option)
                {
                    case "tsize":
                        TransferSize = int.Parse(value);
                        break;
                    case "blksize":
                        var blkSize = int.Parse(value);
                        // A blksize outside 8..65464, like a timeout outside 1..255 below, throws
                        // before assignment, leaving the earlier value in place.
                        if (blkSize < 8 || blkSize > 65464)
                        {
                            throw new TFtpException("Invalid blksize option value received: " + value);
                        }
                        BlockSize = blkSize;
                        foundBlkSize = true;
                        break;
                    case "timeout":
                        var timeout = int.Parse(value);
                        if (timeout < 1 || timeout > 255)
                        {
                            throw new TFtpException("Invalid timeout option value received: " + value);
                        }
                        Timeout = timeout;
                        break;
                }

                fn(option, value);
            }

            // Without blksize in the OACK, the requested size counts as declined, so blocks fall
            // back to the 512-byte default.
            if (!foundBlkSize)
            {
                BlockSize = 512;
            }
        }

        /// <summary>
        /// Filename is the bytes from offset 2 up to the first zero, and mode is everything after
        /// that zero except the final byte. For 00 01 'a' 00 'octet' 00 (10 bytes), off stops at 3,
        /// filename is a, modeStart is 4 and the count is 10 - 4 - 1 = 5, giving octet. Min and Max
        /// give an empty mode when the terminator is missing.
        /// </summary>
        protected void ReadRequestData(byte[] packet, Action<String, String> fn)
        {
            var off = 2;
            for (; off < packet.Length; off++)
            {
                if (packet[off] == 0) break;
            }

            var filename = Encoding.ASCII.GetString(packet, 2, off - 2);
            var modeStart = Math.Min(off + 1, packet.Length);
            var mode = Encoding.ASCII.GetString(packet, modeStart, Math.Max(0, packet.Length - modeStart - 1));
            
            fn(filename, mode);
        }

        /// <summary>
        /// The error code comes from bytes 2-3, big-endian. The message runs from byte 4 up to, but
        /// not including, the final byte, which is taken as the terminator. Codes above 7 still
        /// cast to ErrorCode and keep their number.
        /// </summary>
        protected void ReadErrorData(byte[] packet, Action<ErrorCode, String> fn)
        {
            ushort errorCode = 0;
            errorCode |= packet[3];
            errorCode |= (ushort)(packet[2] << 8);

            var message = Encoding.ASCII.GetString(packet, 4, packet.Length - 5);

            fn((ErrorCode) errorCode, message);
        }

        /// <summary>
        /// Assembles the 16-bit block number from byte 2 (high) and byte 3 (low).
        /// </summary>
        protected void ReadAckData(byte[] packet, Action<int> fn)
        {
            ushort blockNum = 0;
            blockNum |= packet[3];
            blockNum |= (ushort)(packet[2] << 8);

            fn(blockNum);
        }

        /// <summary>
        /// Copies everything after the 4-byte header as the payload; a 4-byte packet gives an empty
        /// payload, which marks the final block.
        /// </summary>
        protected void ReadData(byte[] packet, Action<int, byte[]> fn)
        {
            ushort blockNum = 0;
            blockNum |= packet[3];
            blockNum |= (ushort)(packet[2] << 8);

            var data = new byte[packet.Length - 4];
            Buffer.BlockCopy(packet, 4, data, 0, packet.Length - 4);

            fn(blockNum, data);
        }

        /// <summary>
        /// Reads the opcode from the first two bytes, big-endian. A packet under two bytes makes
        /// the indexing throw, which is reported as TFtpException. A number outside OpCodes is
        /// returned as is and lands in the default case of the transfer loops.
        /// </summary>
        protected OpCodes ReadOpCode(byte[] packet)
        {
            try
            {
                ushort opCode = 0;
                opCode |= (ushort) (packet[0] << 8);
                opCode |= packet[1];

                return (OpCodes)opCode;
            }
            catch (Exception) 
            {
                throw new TFtpException("Invalid TFTP OpCode received");
            }
        }

        #endregion

        #region Public methods/fields

        /// <summary>
        /// Wire values of the opcodes. UNDEFINED is the loops' starting value before a packet is
        /// decoded; a received 0 decodes to it and ends the transfer with an exception.
        /// </summary>
        public enum OpCodes
        {
            UNDEFINED = 0,
            RRQ = 1,
            WRQ = 2,
            DATA = 3,
            ACK = 4,
            ERROR = 5,
            OACK = 6
        }

        /// <summary>
        /// Error codes carried in ERROR packets; their numbers index ErrorCodeStrings.
        /// </summary>
        public enum ErrorCode
        {
            NotDefined = 0,
            FileNotFound = 1,
            AccessViolation = 2,
            DiskFull = 3,
            Illegal = 4,
            Unknown = 5,
            FileExists = 6,
            NoSuchUser = 7
        }

        /// <summary>
        /// Progress callback arguments are the bytes moved so far and TransferSize as the total.
        /// </summary>
        public delegate void TftpSendReceiveHandler(object sender, int numBytesSentOrReceived, int totalToSendOrReceive);
        public delegate void TftpSendReceiveCompleteHandler(object sender);

        /// <summary>
        /// Parses a literal address first and only otherwise queries DNS, taking the first listed
        /// address; a failed lookup throws from Dns.GetHostEntry. Returns null when the lookup
        /// yields no address, which the Put and Get overloads turn into TFtpException.
        /// </summary>
        private IPAddress IPFromString(String to)
        {
            IPAddress ip;
            if (!IPAddress.TryParse(to, out ip))
            {
                IPHostEntry entry = Dns.GetHostEntry(to); 
                if (entry != null && entry.AddressList.Length > 0) 
                { 
                    ip = entry.AddressList[0]; 
                } 
            }

            return ip;

        }

        /// <summary>
        /// Resolves the host string, then forwards to the IPAddress overload with the same file
        /// name.
        /// </summary>
        public void Put(String to, String fileName, String targetName)
        {
            IPAddress ip = IPFromString(to);
            if (ip == null)
            {
                throw new TFtpException("Could not resolve addresss string into an IP address");
            }
            Put(ip, fileName, targetName);
        }

        public void Put(String to, Stream data, String targetName)
        {
            IPAddress ip = IPFromString(to);
            if (ip == null)
            {
                throw new TFtpException("Could not resolve addresss string into an IP address");
            }
            Put(ip, data, targetName);
        }

        public void Put(IPAddress to, String fileName, String targetName)
        {
            // The file is opened here for shared reading and closed by the stream overload's
            // finally block, whether or not the transfer succeeds.
            var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);

            Put(to, fs, targetName);
        }

        /// <summary>
        /// Destination port for the request only; each transfer then redirects its sends to the
        /// port the server answers from, without changing this property.
        /// </summary>
        public int Port { get; set; }
        /// <summary>
        /// Requested block size, sent as blksize. Transfers overwrite it with the negotiated or
        /// default value, and it keeps that value afterwards.
        /// </summary>
        public int BlockSize { get; set; }
        /// <summary>
        /// Seconds for the socket timeouts and the timeout option; a transfer replaces any value
        /// outside 1..255 with 8 when it starts.
        /// </summary>
        public int Timeout { get; set; }
        public String Mode { get; set; }
        public int MaxRetries { get; set; }

        /// <summary>
        /// SentData fires after each acknowledged block and ReceivedData after each in-order block.
        /// The completed events fire only when Put or Get returns without an exception.
        /// </summary>
        public event TftpSendReceiveHandler SentData;
        public event TftpSendReceiveHandler ReceivedData;
        public event TftpSendReceiveCompleteHandler SendCompleted;
        public event TftpSendReceiveCompleteHandler ReceiveCompleted;

        /// <summary>
        /// Uploads data as targetName. It sends a WRQ, then loops on Receive, answering an OACK, or
        /// an ACK for the current block, with the next DATA block. On timeouts it resends the last
        /// packet. The loop ends at the ACK of a block shorter than BlockSize, and data is closed
        /// on every exit.
        /// </summary>
        public void Put(IPAddress to, Stream data, String targetName)
        {
            // Set remote end point
            var remote = new IPEndPoint(to, Port);
            // Receive fills this with the sender of each datagram.
            var inbound = new IPEndPoint(IPAddress.Any, 0);

            // Setup socket/with specific operations
            var tftp = new UdpClient();

            // Sent as the tsize option and reported as the total in SentData, so the stream must
            // support Length.
            TransferSize = (int)data.Length;

            // Checked before the WRQ is built, so the replacement value is also the one offered in
            // the timeout option.
            if (Timeout < 1 || Timeout > 255)
            {
                Timeout = 8; // This was set to 5 and it would cause transfers to fail on comcast
            }

            // Receive then fails with a SocketException after Timeout seconds without a datagram,
            // which drives the retry path.
            tftp.Client.ReceiveTimeout = Timeout * 1000; // Timeout is seconds
            tftp.Client.SendTimeout = Timeout * 1000; // Timeout is seconds

            var buffer = default(byte[]);

            // ReadBytes returns fewer bytes than requested only at the end of the stream, which is
            // how the last block is detected.
            var br = new BinaryReader(data);

            // send always holds the last packet sent, so a timeout or a stray ACK can resend it.
            var send = BuildRrqWrqPacket(OpCodes.WRQ, targetName, Mode);

            // Number of the last DATA block sent. It stays 0 while the WRQ is unanswered, so an
            // ACK 0 from a server that ignores options matches it. Being a ushort, it wraps from
            // 65535 to 0 on increment.
            ushort blockNum = 0;

            tftp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);

            try
            {
                // Send write request packet
                if (tftp.Send(send, send.Length, remote) > 0)
                {
                    var sending = true;
                    var totalBytesSent = 0;
                    var numRetries = 0;
                    // Reset only after the WRQ with the requested size was built: a plain ACK 0
                    // reply means 512-byte blocks, and an OACK overwrites this.
                    BlockSize = 512; // Default
                    // Set once a block shorter than BlockSize has gone out. Its ACK then ends the
                    // loop, and running out of retries while it is set raises
                    // TFtpLastTransferUnknown.
                    var lastPacketSent = false;

                    while (sending)
                    {
                        var opCode = OpCodes.UNDEFINED;

                        try
                        {
                            // Inbound port is 0 so that the receive works with a remote
                            // port that might not be 69. Also, update remote so writes go to the correct port
                            inbound.Port = 0;
                            buffer = tftp.Receive(ref inbound);
                            // The server replies from a new port, so every later send, including
                            // retries, goes to the port of the latest datagram.
                            remote.Port = inbound.Port;

                            opCode = ReadOpCode(buffer);
                        }
                        catch (SocketException ex)
                        {
                            // Only these socket errors count as timeouts to retry; any other
                            // SocketException leaves the transfer.
                            if (ex.SocketErrorCode == SocketError.TimedOut || ex.SocketErrorCode == SocketError.NoBufferSpaceAvailable
                                || ex.SocketErrorCode == SocketError.IOPending || ex.SocketErrorCode == SocketError.WouldBlock)
                            {
                                numRetries++;
                                // With MaxRetries 14, the fifteenth consecutive timeout throws and
                                // the message reports 14 retries; a negative MaxRetries retries
                                // without limit.
                                if (MaxRetries >= 0 && numRetries > MaxRetries)
                                {
                                    // The final block may have arrived even though its ACK did
                                    // not, so this case gets its own exception type.
                                    if (lastPacketSent)
                                    {
                                        try { tftp.Close(); }
                                        catch { }
                                        throw new TFtpLastTransferUnknown { BlockNum = blockNum };
                                    }
                                    throw new TFtpException(String.Format("Timeout occurred after {0} retries", (numRetries - 1))) { BlockNum = blockNum };
                                }

                                // Resends the last packet: the WRQ before any reply, otherwise the
                                // latest DATA block.
                                tftp.Send(send, send.Length, remote);
                                continue;
                            }
                            throw;
                        }

                        // Any decoded datagram, even one the switch ignores, restarts the retry
                        // count.
                        numRetries = 0;

                        switch (opCode)
                        {
                            case OpCodes.OACK:
                                if (opCode == OpCodes.OACK)
                                {
                                    // Applies the accepted options before the first block is read,
                                    // so block 1 already uses the negotiated BlockSize. The
                                    // callback reapplies the socket timeouts when timeout was
                                    // accepted.
                                    ReadProcessOackPacket(buffer, (option, value) => ProcessOptions(tftp, option));

                                    // If we are at the end as in size < block size we break out
                                    if (lastPacketSent)
                                    {
                                        // Put on WRQ is not acknowledged, assume that the last send that we did was completed
                                        tftp.Close();
                                        sending = false;
                                    }
                                    else
                                    {
                                        // With 512-byte blocks, a 1024-byte stream sends blocks 1
                                        // and 2 full and block 3 empty, because only a short read,
                                        // including zero bytes, marks the last block. An empty
                                        // stream sends one empty block 1.
                                        buffer = br.ReadBytes(BlockSize);
                                        totalBytesSent += buffer.Length;
                                        send = BuildDataPacket(++blockNum, buffer);

                                        // Both branches send the same packet; only the last-block
                                        // flag differs.
                                        if (buffer.Length < BlockSize)
                                        {
                                            tftp.Send(send, send.Length, remote);
                                            lastPacketSent = true;
                                        }
                                        else
                                        {
                                            tftp.Send(send, send.Length, remote);
                                        }
                                    }
                                }
                                break;

                            case OpCodes.ACK:
                                // An ACK for the current block advances the transfer; any other
                                // number, such as a duplicate ACK, resends the last packet
                                // instead.
                                ReadAckData(buffer, block =>
                                {
                                    if (block == blockNum)
                                    {
                                        // Ok
                                        if (SentData != null) 
                                        {
                                            // totalBytesSent already includes the block just
                                            // acknowledged; for ACK 0 it is 0.
                                            SentData(this, totalBytesSent, TransferSize);
                                        }

                                        // If we are at the end as in size < block size we break out
                                        if (lastPacketSent)
                                        {
                                            // Put on WRQ is not acknowledged, assume that the last send that we did was completed
                                            tftp.Close();
                                            // Leaving the loop sends nothing more; the finally
                                            // block closes the stream and the socket.
                                            sending = false;
                                        }
                                        else
                                        {
                                            buffer = br.ReadBytes(BlockSize);
                                            totalBytesSent += buffer.Length;
                                            // Pre-increments, so the packet carries the next
                                            // number and blockNum now waits for that block's ACK.
                                            send = BuildDataPacket(++blockNum, buffer);

                                            if (buffer.Length < BlockSize)
                                            {
                                                tftp.Send(send, send.Length, remote);
                                                lastPacketSent = true;
                                            }
                                            else
                                            {
                                                tftp.Send(send, send.Length, remote);
                                            }
                                        }
                                    }
                                    else if (send != null)
                                    {
                                        tftp.Send(send, send.Length, remote);
                                    }
                                    else
                                    {
                                        // Bad block number and we don't have a last packet that we can try to send
                                        throw new TFtpException("Block number does not match and send packet is null.") { BlockNum = blockNum };
                                    }
                                });
                                break;

                            case OpCodes.DATA:
                                if (tftp != null)
                                {
                                    try { tftp.Close(); }
                                    catch { }
                                }
                                // A DATA packet has no place in an upload, so the transfer ends
                                // with an exception.
                                throw new TFtpException("Received data packet during send operation. This is invalid.") { BlockNum = blockNum };

                            case OpCodes.ERROR:
                                ReadErrorData(buffer, (errorCode, message) =>
                                {
                                    if (tftp != null)
                                    {
                                        try { tftp.Close(); }
                                        catch { }
                                    }
                                    // The server's text is preferred, and an empty message falls
                                    // back to the default text for the code. The exception leaves
                                    // both ReadErrorData and the loop.
                                    throw new TFtpException(String.IsNullOrEmpty(message) ? ErrorCodeStrings[(int)errorCode] : message) { BlockNum = blockNum };
                                });
                                break;

                            case OpCodes.UNDEFINED:
                                if (tftp != null)
                                {
                                    try { tftp.Close(); }
                                    catch { }
                                }
                                throw new TFtpException("OpCode is undefined after an operation. Fix me please.");

                            default:
                                // Other opcodes, including RRQ, WRQ and unknown numbers, are
                                // ignored; the loop waits again without resending.
                                break;
                        }
                    }
                }
            }
            finally
            {
                // Close out file
                data.Close(); 
                // data is closed on every path, so Put also closes a stream the caller supplied.
                tftp.Close();
            }

            // Notify that we completed
            if (SendCompleted != null)
            {
                SendCompleted(this);
            }
        }

        /// <summary>
        /// Runs once per accepted option from ReadProcessOackPacket, after Timeout was updated. An
        /// accepted timeout is thereby applied to the socket for the rest of the transfer; other
        /// options need no socket change.
        /// </summary>
        private void ProcessOptions(UdpClient tftp, String option)
        {
            // If timeout option was returned as accepted, verify new timeout value
            if (option == "timeout" && tftp.Client != null)
            {
                // New timeout
                tftp.Client.ReceiveTimeout = Timeout * 1000; // Timeout is seconds
                tftp.Client.SendTimeout = Timeout * 1000; // Timeout is seconds
            }
        }

        /// <summary>
        /// Retrieves a remote file named remoteFileName on remote server named address onto the specified 
        /// local file name exact Use Get(IPaddress to...) to avoid DNS resolution.
        /// </summary>
        /// <param name="address">Hostname or IP address of FTP server containing remote file</param>
        /// <param name="remoteFileName">Name of file on remote server</param>
        /// <param name="localFileName">Name of file to write locally</param>
        /// <param name="closeOnExit">Not used: localFileName, opened here, is always closed on exit</param>
        public void Get(String address, String remoteFileName, String localFileName, Boolean closeOnExit = true)
        {
            IPAddress ip = IPFromString(address);
            if (ip == null)
            {
                throw new TFtpException("Could not resolve addresss string into an IP address");
            }
            // FileMode.Create truncates or creates the file before the request is sent, so a
            // failed download leaves it empty or partial.
            Get(ip, remoteFileName, new FileStream(localFileName, FileMode.Create, FileAccess.Write), true);
        }

        /// <summary>
        /// Retrieves a remote file named remoteFileName on remote server named address onto the specified 
        /// local file name exact.
        /// </summary>
        /// <param name="to">Address of remote FTP server containing remote file.</param>
        /// <param name="remoteFileName">Name of file on remote server</param>
        /// <param name="localFileName">Name of file to write locally</param>
        /// <param name="closeOnExit">Not used: localFileName, opened here, is always closed on exit</param>
        public void Get(IPAddress to, String remoteFileName, String localFileName, Boolean closeOnExit = true)
        {
            Get(to, remoteFileName, new FileStream(localFileName, FileMode.Create, FileAccess.Write), true);
        }

        /// <summary>
        /// Retrieves a remote file named remote file name into the Stream data using an IP address resolved from 
        /// the string address
        /// </summary>
        /// <param name="address">Hostname or IP of server containing remote file. Resulting IP is DNS resolved.</param>
        /// <param name="remoteFileName">Name of remote file</param>
        /// <param name="data">Stream to write to. The Close() method is called when data transfer completes if closeOnExit is set.</param>
        /// <param name="closeOnExit">Close data on exit</param>
        public void Get(String address, String remoteFileName, Stream data, Boolean closeOnExit = true)
        {
            IPAddress ip = IPFromString(address);
            if (ip == null)
            {
                throw new TFtpException("Could not resolve addresss string into an IP address");
            }
            Get(ip, remoteFileName, data, closeOnExit);
        }

        /// <summary>
        /// Retrieves a remote file named remote file name into the Stream data.
        /// </summary>
        /// <param name="to">IP address of remote FTP server that contains the remote file.</param>
        /// <param name="remoteFileName">Name of remote file</param>
        /// <param name="data">Stream to write to. The Close() method is called when data transfer completes if closeOnExit is set.</param>
        /// <param name="closeOnExit">Close data on exit</param>
        public void Get(IPAddress to, String remoteFileName, Stream data, Boolean closeOnExit = true)
        {
            // Set remote end point
            var remote = new IPEndPoint(to, Port);
            var inbound = new IPEndPoint(IPAddress.Any, 0);

            // Setup socket with specific UDP operations
            var tftp = new UdpClient();

            if (Timeout < 1 || Timeout > 255)
            {
                Timeout = 8; // This was set to 5 and it would cause transfers to fail on comcast
            }

            tftp.Client.ReceiveTimeout = Timeout * 1000; // Timeout is seconds
            tftp.Client.SendTimeout = Timeout * 1000; // Timeout is seconds

            // Every in-order payload is written through this writer to data.
            var bw = new BinaryWriter(data);

            // Built with the current BlockSize, Timeout and TransferSize, so values left by an
            // earlier transfer are what this request offers.
            var send = BuildRrqWrqPacket(OpCodes.RRQ, remoteFileName, Mode);

            // Number of the last in-order block received and acknowledged; 0 before any data
            // arrives.
            ushort blockNum = 0;

            tftp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);

            try
            {
                // Send request
                if (tftp.Send(send, send.Length, remote) > 0)
                {
                    var receiving = true;
                    var receivedByteCount = 0;
                    var numRetries = 0;
                    // Stays true until an OACK arrives. If block 1 comes first, the server took no
                    // options, so BlockSize drops back to 512 before that block is judged.
                    var revertTftpOptions = true;
                    // Here it means the ACK of a block shorter than BlockSize has been sent; the
                    // next timeout then ends the loop normally.
                    var lastPacketSent = false;

                    while (receiving)
                    {
                        var buffer = default(byte[]);
                        var opCode = OpCodes.UNDEFINED;

                        try
                        {
                            // Inbound port is 0 so that the receive works with a remote
                            // port that might not be 69. We will update the remote end point port number with
                            // the result of the call below
                            inbound.Port = 0;
                            buffer = tftp.Receive(ref inbound);
                            remote.Port = inbound.Port;

                            opCode = ReadOpCode(buffer);
                        }
                        catch (SocketException ex)
                        {
                            if (ex.SocketErrorCode == SocketError.TimedOut || ex.SocketErrorCode == SocketError.NoBufferSpaceAvailable
                                || ex.SocketErrorCode == SocketError.IOPending || ex.SocketErrorCode == SocketError.WouldBlock)
                            {
                                // If the last block was acknowledged and nothing more arrives, the transfer is complete
                                if (lastPacketSent)
                                {
                                    // A Get therefore lasts at least one Timeout period after the
                                    // final ACK. A resent final block arriving in that window is
                                    // acknowledged again by the out-of-sequence branch.
                                    try { tftp.Close(); }
                                    catch { }
                                    receiving = false;
                                    continue;
                                }

                                numRetries++;
                                if (MaxRetries >= 0 && numRetries > MaxRetries)
                                {
                                    try { tftp.Close(); }
                                    catch { }
                                    throw new TFtpException(String.Format("Timeout occurred after {0} retries", (numRetries - 1))) { BlockNum = blockNum };
                                }

                                // Resends the RRQ before any reply, otherwise the latest ACK.
                                tftp.Send(send, send.Length, remote);
                                continue;
                            }
                            throw;
                        }

                        numRetries = 0;

                        switch (opCode)
                        {
                            case OpCodes.OACK:
                                if (opCode == OpCodes.OACK)
                                {
                                    ReadProcessOackPacket(buffer, (option, value) => ProcessOptions(tftp, option));

                                    revertTftpOptions = false;

                                    // We need to send ACK, 0 regardless of the block size so we have to override regular send behavior
                                    send = BuildAckPacket(blockNum); // ACK without a DATA
                                    // blockNum is still 0 here, so the OACK is acknowledged as
                                    // block 0 and the server then sends block 1.
                                    tftp.Send(send, send.Length, remote);
                                }
                                break;

                            case OpCodes.ACK:
                                try { tftp.Close(); }
                                catch { }
                                // An ACK has no place in a download, so it ends the transfer.
                                throw new TFtpException("Received Ack but should have received data") { BlockNum = blockNum };

                            case OpCodes.DATA:
                                ReadData(buffer, (block, tftpData) =>
                                {
                                    // As per the spec, the tsize and blk size are ACK'd in ACK packet number 0,
                                    // then datagram block number 1 OR the first datagram is an Error or normal data
                                    if (revertTftpOptions && block == 1)
                                    {
                                        BlockSize = 512; // Reset to default
                                        revertTftpOptions = false;
                                    }

                                    // Sequence numbers are block - 1
                                    var lastBlockNum = (ushort)block;
                                    // Subtracting in ushort makes wraparound work: after block
                                    // 65535, an incoming block 0 gives 65535 and matches.
                                    lastBlockNum--;
                                    if (blockNum == lastBlockNum)
                                    {
                                        blockNum = (ushort)block;

                                        bw.Write(tftpData);
                                        receivedByteCount += tftpData.Length;

                                        if (ReceivedData != null)
                                        {
                                            // TransferSize is the tsize from the OACK when the
                                            // server sent one; Get does not reset it, so otherwise
                                            // it keeps its earlier value.
                                            ReceivedData(this, receivedByteCount, TransferSize);
                                        }

                                        // Ack the package
                                        send = BuildAckPacket(blockNum);
                                        tftp.Send(send, send.Length, remote);

                                        // If we are at the end as in size < block size we break out
                                        if (tftpData.Length < BlockSize)
                                        {
                                            // With BlockSize 512, a 300-byte block ends the
                                            // transfer, while a file of exactly 1024 bytes needs
                                            // an empty block 3 to end it.
                                            lastPacketSent = true;
                                        }
                                    }
                                    else
                                    {
                                        // Duplicates and gaps are answered by re-acknowledging the
                                        // last in-order block, and their payload is dropped.
                                        send = BuildAckPacket(blockNum);
                                        if (send != null)
                                        {
                                            tftp.Send(send, send.Length, remote);
                                        }
                                        else
                                        {
                                            try { tftp.Close(); }
                                            catch { }
                                            throw new TFtpException("Data packet is out of sequence and last send ack packet is null") { BlockNum = blockNum };
                                        }
                                    }
                                });
                                break;

                            case OpCodes.ERROR:
                                ReadErrorData(buffer, (errorCode, message) =>
                                {
                                    try { tftp.Close(); }
                                    catch { }
                                    // Same fallback to ErrorCodeStrings as in Put when the server
                                    // sends no message.
                                    throw new TFtpException(String.IsNullOrEmpty(message) ? ErrorCodeStrings[(int)errorCode] : message) { BlockNum = blockNum };
                                });
                                break;

                            case OpCodes.UNDEFINED:
                                try { tftp.Close(); }
                                catch { }
                                throw new TFtpException("OpCode is undefined after an operation. Fix me please.");

                            default:
                                break;
                        }
                    }
                }
            }
            finally
            {
                tftp.Close();
                // Close out file
                if (closeOnExit)
                {
                    // Unlike Put, data is closed only when closeOnExit is true, so a caller can
                    // keep a stream such as a MemoryStream open and read it back.
                    data.Close();
                }
            }


            // Notify that we completed
            if (ReceiveCompleted != null)
            {
                ReceiveCompleted(this);
            }
        }

        #endregion
    }
}
