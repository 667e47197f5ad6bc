// SQL Server stand-in: the console program. Usage: SqlServerStandIn.exe <port> [<database file>] [<schema.sql> [<data.sql> ...]]
// Without a database file (or with "" or ":memory:") the data lives in a temporary database removed at the end.
// The T-SQL files after the schema (e.g. db/data.sql, the reference rows) are run once, when the database is new.
// Runs until SIGINT (Ctrl+C) or SIGTERM.
using System;
using System.IO;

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
                Console.Error.WriteLine("usage: SqlServerStandIn.exe <port> [<database file>] [<schema.sql> [<data.sql> ...]]");
                return 1;
            }
            string file = args.Length > 1 && args[1] != ":memory:" ? args[1] : null;
            bool isNew = file == null || !File.Exists(file) || new FileInfo(file).Length == 0;
            TdsServer server = new TdsServer(port, file, args.Length > 2 && args[2] != "" ? args[2] : null);
            server.Start();
            for (int i = 3; i < args.Length && isNew; i++)
            {
                try { server.RunScript(File.ReadAllText(args[i])); }
                catch (Exception e)
                {
                    Console.Error.WriteLine(args[i] + ": " + e.Message);
                    server.Stop();
                    if (file != null)   // not left half loaded: the next start creates it again
                        foreach (string f in new string[] { file, file + "-wal", file + "-shm" })
                            if (File.Exists(f)) File.Delete(f);
                    return 1;
                }
            }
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
