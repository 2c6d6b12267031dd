using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace Cal6320WinApp.Tests
{
    /// <summary>
    /// Runs stubs/PowerHawkUnit with its own units (a 6X12 unit on 127.0.0.2, a PH6320 unit on
    /// 127.0.0.3) and the tests' units.xml (127.0.0.4 to 127.0.0.8) while a test class runs.
    /// </summary>
    public class UnitStandIn : IDisposable
    {
        readonly Process process;

        public UnitStandIn() : this("")
        {
        }

        /// <summary>
        /// `more`: further data files, each as " \"path\"".
        /// </summary>
        protected UnitStandIn(string more)
        {
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
            process = Process.Start(new ProcessStartInfo("mono",
                string.Format("\"{0}/stubs/PowerHawkUnit/bin/Debug/PowerHawkUnit.exe\" \"{0}/stubs/PowerHawkUnit/units.xml\" \"{0}/tests/Cal6320WinApp.Tests/units.xml\"", root) + more)
            { UseShellExecute = false, RedirectStandardOutput = true });
            process.OutputDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.5", 23).Close(); return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new Exception("the unit stand-in did not start");
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }
}
