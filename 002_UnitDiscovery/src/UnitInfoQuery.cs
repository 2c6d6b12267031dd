/*
 * Queries one networked unit over a TCP connection to port 23 for its identity and version
 * details, and stores each answer in a property. BuildCommands fills the shared Commands stack
 * with query commands. Each command pairs a request line, a regex that recognises a complete
 * reply, and a setter lambda for the target property. GetUnitInformation then runs on a background
 * task: it connects once, pops and sends each command, reads until the regex matches or the read
 * ends, and passes the last comma-separated field of the reply to the setter. Timeouts,
 * connection-limit replies and error replies set flags instead of stopping the run, while any
 * other failure sets NetworkError, and UnitInfoQueryFinished fires at the end either way.
 * Discovery and TimeoutMs should be set before the call, since both are read while the commands
 * are built and sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Net.Sockets;
using System.Net;

using UnitDiscovery.Utility;
using System.IO;

namespace UnitDiscovery
{
    public class UnitInfoQuery : ICloneable
    {
        /// <summary>
        /// Each request string is sent as written plus CRLF, and each _RESP constant repeats the
        /// tag name and goes into the command's QueryIdentifier.
        /// </summary>
        public const string QUERY_MACADDRESS = "<MAC_Address>?</MAC_Address>";
        public const string QUERY_MACADDRESS_RESP = "MAC_Address";

        public const string QUERY_BUILDID = "<Build>?</Build>";
        public const string QUERY_BUILDID_RESP = "Build";

        public const string QUERY_FIRMWAREID = "<Firmware>?</Firmware>";
        public const string QUERY_FIRMWAREID_RESP = "Firmware";

        public const string QUERY_MODELNUM = "<ModelNum>?</ModelNum>";
        public const string QUERY_MODELNUM_RESP = "ModelNum";

        public const string QUERY_PROGSWITCH = "<Read_Prog_Switch></Read_Prog_Switch>";
        public const string QUERY_PROGSWITCH_RESP = "Read_Prog_Switch";

        public const string QUERY_SERIAL = "<UnitSerial>?</UnitSerial>";
        public const string QUERY_SERIAL_RESP = "UnitSerial";

        public const string QUERY_SFG1 = "<SFG1>?</SFG1>";
        public const string QUERY_SFG1_RESP = "SFG1";

        public const string QUERY_SFG2 = "<SFG2>?</SFG2>";
        public const string QUERY_SFG2_RESP = "SFG2";

        /// <summary>
        /// Milliseconds used for both the send and the receive timeout of the socket.
        /// </summary>
        public const int DefaultTimeout = 350;

        /// cached outstanding Task objects
        private Task _runTask;

        /// <summary>
        /// Each reply regex matches text of the form tag,0,digit,value anywhere in what has been
        /// received so far, and reading stops as soon as it matches. Here the value is twelve word
        /// characters, and IgnoreCase lets the tag differ in case.
        /// </summary>
        public readonly Regex MacResponseRx =
             new Regex("MAC_Address,0,\\d,\\w{12}", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        /// <summary>
        /// The value is exactly four digits, e.g. "Build,0,1,1234".
        /// </summary>
        public readonly Regex BuildRx =
             new Regex("Build,0,\\d,\\d{4}", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        /// <summary>
        /// The SFG replies carry a single digit as their value.
        /// </summary>
        public readonly Regex Sfg1Rx =
             new Regex("SFG1,0,\\d,\\d", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        public readonly Regex Sfg2Rx =
             new Regex("SFG2,0,\\d,\\d", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        public readonly Regex UnitSerialRx =
             new Regex("UnitSerial,0,\\d,\\w{10}", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        /// <summary>
        /// The value must be "Prog On" or "Prog Off", so the stored ProgSwitch includes the word
        /// Prog.
        /// </summary>
        public readonly Regex ReadProgSwitchRx =
             new Regex("Read_Prog_Switch,0,\\d,Prog (On|Off)", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        /// <summary>
        /// The value is at least five word characters or hyphens.
        /// </summary>
        public readonly Regex ModelNumRx =
             new Regex(@"ModelNum,0,\d,[\w-]{5,}", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        /// <summary>
        /// The value is one digit, a dot and two digits, e.g. "Firmware,0,1,2.05" stores "2.05".
        /// </summary>
        public readonly Regex FirmwareRx =
             new Regex(@"Firmware,0,\d,\d\.\d\d", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        /// <summary>
        /// Filled by BuildCommands and drained by the background task in GetUnitInformation; as a
        /// stack, the command pushed last is sent first.
        /// </summary>
        protected Stack<Command> Commands = new Stack<Command>();

        /// <summary>
        /// Leaves Discovery null, so unless it is set before GetUnitInformation the SFG1 and SFG2
        /// queries are included.
        /// </summary>
        public UnitInfoQuery(IPAddress ip)
        {
            IP = ip;
            TimeoutMs = DefaultTimeout;
            Discovery = null;
        }

        /// <summary>
        /// Set to true on a connection-limit reply; nothing in this class sets it back to false, so
        /// it stays true across later runs.
        /// </summary>
        public bool ConnectionsExceeded
        {
            get;
            protected set;
        }

        /// <summary>
        /// Set when the connection or an exchange fails with anything other than a receive timeout;
        /// the remaining commands are then not sent.
        /// </summary>
        public bool NetworkError
        {
            get;
            protected set;
        }

        /// <summary>
        /// Set on an error reply; that command is skipped and the run goes on with the next one.
        /// </summary>
        public bool HasErrorMessages
        {
            get;
            protected set;
        }

        /// <summary>
        /// Mac, BuildId, FwId, ProgSwitch and SerialNo are written only by the setter lambdas in
        /// BuildCommands. A query with no usable reply leaves the earlier value, which is null at
        /// first.
        /// </summary>
        public string Mac
        {
            get;
            protected set;
        }

        public string BuildId
        {
            get;
            protected set;
        }

        public string FwId
        {
            get;
            protected set;
        }

        private string _modelNum;
        /// <summary>
        /// Contains the model number.
        /// </summary>
        public string ModelNum
        {
            get { return _modelNum; }
            set { _modelNum = value; }
        }

        public string ProgSwitch
        {
            get;
            protected set;
        }

        public string SerialNo
        {
            get;
            protected set;
        }

        public IPAddress IP
        {
            get;
            protected set;
        }

        private string _sfg1;
        /// <summary>
        /// Contains the Slot 1 Firmware version if any;
        /// </summary>
        public string SFG1
        {
            get { return _sfg1; }
            set { _sfg1 = value; }
        }

        private string _sfg2;
        /// <summary>
        /// Contains the Slot 2 Firmware version if any;
        /// </summary>
        public string SFG2
        {
            get { return _sfg2; }
            set { _sfg2 = value; }
        }

        /// <summary>
        /// Checked by substring in BuildCommands and GetUnitInformation to leave out the SFG
        /// queries and to lengthen the receive timeout.
        /// </summary>
        private string _discovery;
        public string Discovery
        {
            get { return _discovery; }
            set { _discovery = value; }
        }

        public int TimeoutMs
        {
            get;
            set;
        }

        /// <summary>
        /// Clears the stack first so commands from an earlier run are not sent again. Pushing in
        /// MAC, build, firmware, model, switch, serial order means they are sent in reverse: SFG2
        /// and SFG1 first when present, then serial, switch, model, firmware, build, and MAC last.
        /// </summary>
        protected void BuildCommands()
        {
            Commands.Clear();

            Commands.Push(new Command(QUERY_MACADDRESS, (val) => Mac = val )
            {
                QueryIdentifier = QUERY_MACADDRESS_RESP,
                ResponseRx = MacResponseRx
            });

            Commands.Push(new Command(QUERY_BUILDID, val => BuildId = val )
            {
                QueryIdentifier = QUERY_BUILDID_RESP,
                ResponseRx = BuildRx
            });

            Commands.Push(new Command(QUERY_FIRMWAREID, val => FwId = val)
            {
                QueryIdentifier = QUERY_FIRMWAREID_RESP,
                ResponseRx = FirmwareRx
            });

            Commands.Push(new Command(QUERY_MODELNUM, val => ModelNum = val)
            {
                QueryIdentifier = QUERY_MODELNUM_RESP,
                ResponseRx = ModelNumRx
            });

            Commands.Push(new Command(QUERY_PROGSWITCH, val => ProgSwitch = val)
            {
                QueryIdentifier = QUERY_PROGSWITCH_RESP,
                ResponseRx = ReadProgSwitchRx
            });

            Commands.Push(new Command(QUERY_SERIAL, val => SerialNo = val)
            {
                QueryIdentifier = QUERY_SERIAL_RESP,
                ResponseRx = UnitSerialRx
            });

            // When Discovery contains any of these substrings the SFG queries are left out and
            // SFG1 and SFG2 keep whatever value they had; a null Discovery includes them.
            if (Discovery != null &&
                (Discovery.Contains("6320") || Discovery.Contains("6220") || Discovery.Contains("6420") || Discovery.Contains("3350") || Discovery.Contains("3340"))) 
            {

            }
            else
            {
                 Commands.Push(new Command(QUERY_SFG1, val => SFG1 = val)
                 {
                     QueryIdentifier = QUERY_SFG1_RESP,
                     ResponseRx = Sfg1Rx
                 });

                 Commands.Push(new Command(QUERY_SFG2, val => SFG2 = val)
                 {
                     QueryIdentifier = QUERY_SFG2_RESP,
                     ResponseRx = Sfg2Rx
                }); 
            }
        }

        /// <summary>
        /// A reply that ended without a match: with no data, or with a connection-limit or error
        /// reply (whose flag it sets), the command is skipped.
        /// </summary>
        private bool SkipsReply(string data)
        {
            if (string.IsNullOrEmpty(data))
                return true;

            // The connection-limit test runs before the error test, so a reply that passes both
            // sets only ConnectionsExceeded.
            if (UnitCommand.ConnectionLimitExceeded(data))
            {
                this.ConnectionsExceeded = true;
                return true;
            }
            else if (UnitCommand.IsErrorReply(data))
            {
                this.HasErrorMessages = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns as soon as the task is started; results arrive through the properties and the
        /// UnitInfoQueryFinished event, which is raised on the task's thread rather than the
        /// caller's.
        /// </summary>
        public void GetUnitInformation()
        {
            BuildCommands();

            _runTask = Task.Factory.StartNew(() =>
            {
                try
                {
                    // One connection serves every command, and both timeouts start at TimeoutMs.
                    using (TcpClient tc = new TcpClient() { SendTimeout = TimeoutMs, ReceiveTimeout = TimeoutMs })
                    {
                        if (Discovery != null && Discovery.Contains("6320")){
                            // Only the receive timeout grows: with the default 350 ms it becomes
                            // 950 ms while sends keep 350 ms.
                            tc.ReceiveTimeout += 600;
                        }

                        tc.Connect(new IPEndPoint(IP, 23));
                        NetworkStream stream = tc.GetStream();

                        byte[] buffer = new byte[1024];

                        string data = string.Empty;

                        while (Commands.Count > 0)
                        {
                            Command cmd = Commands.Pop();
                            // Trimming and then appending CRLF gives every request exactly one
                            // trailing line ending, e.g. "<Build>?</Build>" is sent as
                            // "<Build>?</Build>\r\n".
                            cmd.CommandText = cmd.CommandText.Trim();                            
                            // Reset for each command so text from an earlier reply cannot satisfy
                            // this command's regex or be parsed for it.
                            data = string.Empty;
                            try
                            {
                                if (!cmd.CommandText.EndsWith("\r\n"))
                                    cmd.CommandText += "\r\n";

                                byte[] outData = System.Text.Encoding.ASCII.GetBytes(cmd.CommandText);
                                stream.Write(outData, 0, outData.Length);

                                // Reads up to 1024 bytes at a time and appends them. The regex is
                                // tried on the whole accumulated text, so a reply split over
                                // several reads still matches. A Read returning 0 means the unit
                                // closed the connection.
                                int read = stream.Read(buffer, 0, 1024);
                               
                                while (read > 0)
                                {
                                    data += System.Text.Encoding.ASCII.GetString(buffer, 0, read);

                                    if (cmd.ResponseRx.Match(data).Success)
                                        break;

                                    read = stream.Read(buffer, 0, 1024);
                                }

                                // The unit closed the connection without a matching reply: what it
                                // sent is judged as on a timeout.
                                if (read == 0 && SkipsReply(data))
                                    continue;
                            }
                            catch (IOException iex)
                            {
                                // A receive timeout is not fatal. With no data the command is
                                // skipped, and a connection-limit or error reply sets its flag and
                                // skips. Any other partial data falls through and is still parsed
                                // below.
                                // Mono reports a receive timeout as WouldBlock.
                                SocketException sex = iex.InnerException as SocketException;
                                if (sex != null && (sex.SocketErrorCode == SocketError.TimedOut || sex.SocketErrorCode == SocketError.WouldBlock))
                                {
                                    if (SkipsReply(data))
                                        continue;
                                }
                                else
                                    throw iex;
                            }
                            catch (SocketException se)
                            {
                                // Same handling as the IOException path, but only for TimedOut;
                                // timed-out data that is neither empty nor flagged falls through
                                // and is parsed.
                                if (se.SocketErrorCode == SocketError.TimedOut)
                                {
                                    if (string.IsNullOrEmpty(data))
                                        continue;

                                    if (UnitCommand.ConnectionLimitExceeded(data))
                                    {
                                        this.ConnectionsExceeded = true;
                                        continue;
                                    }
                                    else if (UnitCommand.IsErrorReply(data))
                                    {
                                        this.HasErrorMessages = true;
                                        continue;
                                    }
                                }
                                else
                                    throw se;
                            }

                            // Takes the text after the last comma and strips CR, LF, space and
                            // tab, e.g. "Build,0,1,1234\r\n" gives "1234". Partial data kept after
                            // a timeout goes through the same split.
                            string[] parts = data.Split(',');
                            cmd.Set(parts[parts.Length - 1].Trim("\r\n \t".ToCharArray()));
                        }

                        tc.Close();
                    }
                }
                catch (Exception)
                {
                    // Any failure outside the per-command timeout handling ends the whole run
                    // here, including a failed connect and a rethrown socket error; commands still
                    // on the stack are not sent.
                    this.NetworkError = true;
                }
                finally
                {
                    // raise the completed event
                    UnitInfoQueryFinishedHandler handler = UnitInfoQueryFinished;
                    // Reading the event into a local before the check means an unsubscribe on
                    // another thread cannot turn the call into a null invocation.
                    if (handler != null)
                        handler(this);
                }
            });
        }

        /// The event handler that contains all delegates that will handle the finished event
        public event UnitInfoQueryFinishedHandler UnitInfoQueryFinished;

        /// <summary>
        /// The sender passed is the UnitInfoQuery whose run finished.
        /// </summary>
        public delegate void UnitInfoQueryFinishedHandler(object sender);

        #region ICloneable Members

        /// <summary>
        /// Shallow copy: the clone shares the Commands stack, the Regex instances and the event's
        /// subscribers with the original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        #endregion

        /// <summary>
        /// Pairs one request line with the regex that recognises its complete reply and the setter
        /// that stores the parsed value.
        /// </summary>
        protected class Command
        {
            public bool Failed;

            public string CommandText
            {
                get;
                set;
            }

            /// <summary>
            /// CommandText is changed in place while sending, when CRLF is appended.
            /// </summary>
            public Command(string cmd, Action<string> set)
            {
                CommandText = cmd;
                Failed = false;
                this.Set = set;
            }

            public string QueryIdentifier
            {
                get;
                set;
            }

            /// <summary>
            /// Assigned only by the constructor; GetUnitInformation calls it with the parsed last
            /// field of the reply.
            /// </summary>
            public Action<string> Set
            {
                get;
                protected set;
            }

            public Regex ResponseRx
            {
                get;
                set;
            }
        }
    }
}
