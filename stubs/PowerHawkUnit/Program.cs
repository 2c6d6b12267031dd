// Stand-in for the PowerHawk units (devices) on this machine: loads the units from one or more
// data files (units.xml), then answers UDP 2000 discovery, TCP 23 commands and TFTP (UDP 69) for each
// unit from its own loopback address until the process is killed.
using System;
using System.Collections.Generic;
using System.Threading;

namespace PowerHawkUnit
{
    public static class Program
    {
        private static readonly object logLock = new object();

        /// <summary>One line per request to stdout, flushed at once.</summary>
        public static void Log(string text)
        {
            lock (logLock)
            {
                Console.Out.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + text);
                Console.Out.Flush();
            }
        }

        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: mono PowerHawkUnit.exe units.xml [more-units.xml ...]");
                return 2;
            }
            List<Unit> units = new List<Unit>();
            foreach (string file in args)
            {
                try
                {
                    units.AddRange(Unit.LoadAll(file));
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("cannot read " + file + ": " + e.Message);
                    return 2;
                }
            }

            try
            {
                new DiscoveryResponder(units).Start();
                foreach (Unit unit in units)
                {
                    new TelnetServer(unit).Start();
                    new TftpServer(unit).Start();
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("cannot open the units' ports: " + e.Message);
                return 1;
            }

            foreach (Unit unit in units)
                Log(unit.Ip + ": \"" + unit.Discovery + "\", " + unit.Circuits.Count + " circuits, listening on UDP 2000, TCP 23 and UDP 69");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
