// Stand-in for the mine-monitoring (KJA) data server: the console program.
// Usage: mono KJAServerStandIn.exe [port] [interval in ms]
// (port 0 or none: the port of KJAServerObject in MSRPSettings.xml; interval 0 or none: SampleInterv of HostConfig).
using System;
using System.Threading;

namespace KJAServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            KJAServerHost host = new KJAServerHost();
            host.Start(args.Length > 0 ? Convert.ToInt32(args[0]) : 0, args.Length > 1 ? Convert.ToInt32(args[1]) : 0);
            Console.WriteLine("KJA server stand-in listening on tcp port {0}, broadcasting every {1} ms", host.Port, host.Interval);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
