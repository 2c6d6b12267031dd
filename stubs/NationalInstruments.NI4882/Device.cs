// Stand-in for the NI-488.2 GPIB driver library (a device driver that can't be had here):
// Device and the members the program calls. It keeps what was written to the instrument,
// and answers a read with what a test or a run queued for it.
using System;
using System.Collections.Generic;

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

        public int BoardNumber { get; private set; }
        public byte PrimaryAddress { get; private set; }
        public byte SecondaryAddress { get; private set; }

        public Device(int boardNumber, byte primaryAddress, byte secondaryAddress)
        {
            BoardNumber = boardNumber;
            PrimaryAddress = primaryAddress;
            SecondaryAddress = secondaryAddress;
        }

        public void Write(string data)
        {
            lock (Written)
                Written.Add(string.Format("{0}:{1}:{2} {3}", BoardNumber, PrimaryAddress, SecondaryAddress, data));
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
}
