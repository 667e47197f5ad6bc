// SQL Server stand-in: the console program. Usage: SqlServerStandIn.exe <port> [<database file>] [<schema.sql>]
// Without a database file (or with "" or ":memory:") the data lives in a temporary database removed at the end.
// Runs until SIGINT (Ctrl+C) or SIGTERM.
using System;

namespace SqlServerStandIn
{
    static class Program
    {
        const string Posix = ", Mono.Posix, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756";

        static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: SqlServerStandIn.exe <port> [<database file>] [<schema.sql>]");
                return 1;
            }
            string file = args.Length > 1 && args[1] != ":memory:" ? args[1] : null;
            TdsServer server = new TdsServer(port, file, args.Length > 2 ? args[2] : null);
            server.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + server.Port + ", database " + server.DatabaseFile);
            // wait for SIGINT or SIGTERM through Mono.Posix (Mono's own), then stop
            Type signal = Type.GetType("Mono.Unix.UnixSignal" + Posix, true), signum = Type.GetType("Mono.Unix.Native.Signum" + Posix, true);
            Array signals = Array.CreateInstance(signal, 2);
            signals.SetValue(Activator.CreateInstance(signal, Enum.Parse(signum, "SIGINT")), 0);
            signals.SetValue(Activator.CreateInstance(signal, Enum.Parse(signum, "SIGTERM")), 1);
            signal.GetMethod("WaitAny", new Type[] { signals.GetType() }).Invoke(null, new object[] { signals });
            server.Stop();
            return 0;
        }
    }
}
