// Stand-in for the MSRP prewarning (WFP) server: the console program.
// Usage: mono WFPServerStandIn.exe [port] [console user LoginID]
// (port 0 or none: the port of WFPServerObject in MSRPSettings.xml). Commands on standard input:
//   online | say <LoginID> <text> | advance <WorkFaceCode> | quit
using System;
using System.Threading;

namespace WFPServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            WFPServerHost host = new WFPServerHost();
            host.Start(args.Length > 0 ? Convert.ToInt32(args[0]) : 0, args.Length > 1 ? args[1] : "wfpserver");
            Console.WriteLine("WFP server stand-in listening on tcp port {0}", host.Port);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Trim().Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                try
                {
                    if (words[0] == "quit") { host.Stop(); return 0; }
                    else if (words[0] == "online") Console.WriteLine(string.Join(Environment.NewLine, host.OnlineClients()));
                    else if (words[0] == "say" && words.Length == 3) Console.WriteLine("sent to {0} client(s)", host.Say(words[1], words[2]));
                    else if (words[0] == "advance" && words.Length == 2) host.Advance(words[1]);
                    else Console.WriteLine("commands: online | say <LoginID> <text> | advance <WorkFaceCode> | quit");
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            //没有标准输入时一直运行
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
