// Stand-in for the NI-488.2 GPIB driver library (a device driver that can't be had here):
// Device and the members the program calls. It keeps what was written to each instrument (and
// appends it to the file named by the environment variable NI4882_LOG, where the unit stand-in
// reads the Fluke's output), and answers a read with what a test or a run queued for it.
// Only the GPIB boards in Boards (board 0) are installed; a Device on another board throws.
using System;
using System.Collections.Generic;
using System.IO;

namespace NationalInstruments.NI4882
{
    [Flags]
    public enum GpibStatusFlags
    {
        None = 0,
        Mav = 0x0800,
        Rqs = 0x4000,
        RqsAndMav = Rqs | Mav,
    }

    public class Device : IDisposable
    {
        /// <summary>Every string written to any device, in order, as "board:primary:secondary text".</summary>
        public static readonly List<string> Written = new List<string>();

        /// <summary>Replies a read returns, in order.</summary>
        public static readonly Queue<string> Replies = new Queue<string>();

        /// <summary>The GPIB boards installed.</summary>
        public static readonly List<int> Boards = new List<int> { 0 };

        /// <summary>What was written to this device, in order.</summary>
        public readonly List<string> Commands = new List<string>();

        public int BoardNumber { get; private set; }
        public byte PrimaryAddress { get; private set; }
        public byte SecondaryAddress { get; private set; }

        public Device(int boardNumber, byte primaryAddress, byte secondaryAddress)
        {
            if (!Boards.Contains(boardNumber))
                throw new GpibException("Nonexistent GPIB interface: GPIB" + boardNumber);
            BoardNumber = boardNumber;
            PrimaryAddress = primaryAddress;
            SecondaryAddress = secondaryAddress;
        }

        public void Write(string data)
        {
            string line = string.Format("{0}:{1}:{2} {3}", BoardNumber, PrimaryAddress, SecondaryAddress, data);
            lock (Written)
            {
                Commands.Add(data);
                Written.Add(line);
                string log = Environment.GetEnvironmentVariable("NI4882_LOG");
                if (!string.IsNullOrEmpty(log))
                    File.AppendAllText(log, line + "\n");
            }
        }

        public string ReadString()
        {
            lock (Replies)
                return Replies.Count > 0 ? Replies.Dequeue() : string.Empty;
        }

        public GpibStatusFlags GetCurrentStatus()
        {
            lock (Replies)
                return Replies.Count > 0 ? GpibStatusFlags.Mav : GpibStatusFlags.None;
        }

        public GpibStatusFlags Wait(GpibStatusFlags mask)
        {
            return mask;
        }

        public void Dispose()
        {
        }
    }

    public class GpibException : Exception
    {
        public GpibException(string message) : base(message)
        {
        }
    }
}
