using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Data.SqlClient;
using IXVOTEC.MSRP.SystemConfig;
using SqlServerStandIn;

// Forms and remoting channels are shared by the whole run: the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace WFPClient.Tests
{
    /// <summary>
    /// One SQL Server stand-in for the whole test run, on a free loopback port, with the schema of db/schema.sql;
    /// the settings the plug-in reads (MSRP_SETTINGS) point at it, and at free ports for the WFP and KJA servers.
    /// </summary>
    public static class TestDatabase
    {
        private static readonly object m_Lock = new object();
        private static TdsServer m_Server;
        private static int m_WFPServerPort;
        private static int m_KJAServerPort;

        public static string RepoRoot
        {
            get
            {
                // If the assembly has no "RepoRoot" metadata this is null, and Path.Combine in
                // Ensure then throws ArgumentNullException.
                foreach (AssemblyMetadataAttribute a in typeof(TestDatabase).Assembly.GetCustomAttributes(typeof(AssemblyMetadataAttribute), false))
                    if (a.Key == "RepoRoot") return a.Value;
                return null;
            }
        }

        public static int WFPServerPort { get { Ensure(); return m_WFPServerPort; } }
        public static int KJAServerPort { get { Ensure(); return m_KJAServerPort; } }

        public static void Ensure()
        {
            lock (m_Lock)
            {
                // Later calls return at once. The lock keeps two first calls from starting two
                // servers or writing two settings files.
                if (m_Server != null) return;
                string dir = Path.Combine(Path.GetTempPath(), "wfp-tests-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(dir);
                // The settings below use m_Server.Port, read after Start, not the 0 given here.
                m_Server = new TdsServer(0, Path.Combine(dir, "msrp.db"), Path.Combine(RepoRoot, "db", "schema.sql"));
                m_Server.Start();
                m_WFPServerPort = FreePort();
                m_KJAServerPort = FreePort();
                // The fixed loopback ports in the repository's settings are swapped for this run's
                // ports. Replace leaves the text unchanged where a pattern is not found.
                string settings = File.ReadAllText(Path.Combine(RepoRoot, "settings", "MSRPSettings.xml"))
                    .Replace("127.0.0.1,14330", "127.0.0.1," + m_Server.Port)
                    .Replace("TCP:18085", "TCP:" + m_WFPServerPort)
                    .Replace("TCP:18086", "TCP:" + m_KJAServerPort);
                string file = Path.Combine(dir, "MSRPSettings.xml");
                File.WriteAllText(file, settings);
                // Set only after the file is written, so the variable never points at a missing or
                // partial file. It is process-wide, so every application domain sees it.
                Environment.SetEnvironmentVariable("MSRP_SETTINGS", file);
            }
        }

        /// <summary>
        /// Runs a statement with parameters given as name, value, name, value...; returns the first column of the first row.
        /// </summary>
        public static object Exec(string Sql, params object[] NameValues)
        {
            Ensure();
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand(Sql, conn);
                // NameValues must alternate names and values. An odd length throws
                // IndexOutOfRangeException on the last name, and a name that is not a string
                // throws InvalidCastException.
                for (int i = 0; i < NameValues.Length; i += 2) cmd.Parameters.AddWithValue((string)NameValues[i], NameValues[i + 1]);
                // ExecuteScalar gives null when the statement returns no rows, as DELETE and
                // INSERT do.
                return cmd.ExecuteScalar();
            }
        }

        public static int Scalar(string Sql, params object[] NameValues)
        {
            // Convert.ToInt32 turns null into 0, but a DBNull value throws InvalidCastException.
            return Convert.ToInt32(Exec(Sql, NameValues));
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick a free loopback port. The listener is stopped at once so
            // the server can bind that port later.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
