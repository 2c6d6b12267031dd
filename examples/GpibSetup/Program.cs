// Example: 007's GPIBDevice sets the instrument at GPIB board 0, primary address 4 up for a voltage
// and a current (mono GpibSetup.exe VOLTS AMPS) on the NI-488.2 stand-in, then prints what the
// instrument was told, one command a line.
using System;
using System.Globalization;
using MeldaVo;
using NationalInstruments.NI4882;

public static class Program
{
    public static int Main(string[] args)
    {
        float volts, amps;
        if (args.Length != 2 || !float.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out volts)
            || !float.TryParse(args[1], NumberStyles.Float, CultureInfo.InvariantCulture, out amps))
        {
            Console.Error.WriteLine("usage: mono GpibSetup.exe VOLTS AMPS");
            return 2;
        }
        GPIBDevice device = new GPIBDevice(0, 4, 0);
        if (!device.Open())
        {
            Console.Error.WriteLine("cannot open the GPIB device: " + device.Results);
            return 1;
        }
        bool done = device.Setup(volts, amps);
        device.Close();
        foreach (string command in Device.Written)
            Console.WriteLine(command);
        Console.WriteLine(done ? "set up" : "setup failed");
        return done ? 0 : 1;
    }
}
