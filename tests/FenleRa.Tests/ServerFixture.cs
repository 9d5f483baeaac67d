/*
 * Runs the Server assembly under stubs/Server as a separate dotnet process for tests, on a
 * loopback port with a new temporary database, and writes its URL into the program's settings. The
 * constructor polls with a query until the server answers, and Dispose kills the process and
 * deletes the database files. The "Server" collection makes xUnit build one fixture for all
 * classes that join that collection. The assembly attribute turns off parallel test runs, so tests
 * that change the settings file or other static state run one at a time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Core.Proxy;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FenleRa.Tests
{
    /// <summary>
    /// Starts the stand-in server (stubs/Server) on a free loopback port with a fresh database and
    /// points the program's server.url at it through its settings file.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        private readonly Process server;

        private readonly string database;

        public ServerFixture()
        {
            var root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Walks up from the test output folder until it reaches the folder that holds the
            // solution file.
            while (!File.Exists(Path.Combine(root.FullName, "FenleRa.slnx")))
            {
                root = root.Parent;
            }
            // Takes the first Server.dll found anywhere under bin, whatever configuration or
            // framework subfolder it is in.
            var dll = Directory.GetFiles(Path.Combine(root.FullName, "stubs", "Server", "bin"), "Server.dll", SearchOption.AllDirectories).First();
            Url = "http://127.0.0.1:" + FreePort();
            // A new Guid name gives each fixture its own empty database file.
            database = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            server = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" --urls {Url} --db \"{database}\"") { UseShellExecute = false });
            // The URL is written before polling, so the query below already goes to this server.
            SetSetting("server.url", Url);
            // The filter catches failures while i is 0 to 99, sleeping 200 ms after each, so there
            // are 101 tries and about 20 s of waiting. The 101st failure is thrown out of the
            // constructor.
            for (int i = 0; ; i++)
            {
                try
                {
                    DataRequest.Query("select 1 from t_config");
                    break;
                }
                catch (Exception) when (i < 100)
                {
                    Thread.Sleep(200);
                }
            }
        }

        public string Url { get; }

        /// <summary>
        /// Port 0 makes the OS choose a free port, and the bound port is read back from
        /// LocalEndpoint before the listener is stopped.
        /// </summary>
        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Writes one key of the program's settings file and makes Language read it again.
        /// </summary>
        public static void SetSetting(string key, string value)
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "Settings.txt");
            // Drops every line starting with "key=" and adds the new pair at the end, so a
            // repeated or missing key ends up as exactly one line.
            var lines = File.ReadAllLines(path).Where(line => !line.StartsWith(key + "=")).Concat(new[] { key + "=" + value });
            File.WriteAllLines(path, lines);
            // GetField returns null if this private field is renamed, and SetValue then throws
            // NullReferenceException.
            typeof(Language).GetField("texts", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        public void Dispose()
        {
            server.Kill();
            // Waiting for exit lets the server release its file handles before the deletes below.
            server.WaitForExit();
            // Also removes the SQLite write-ahead log and shared-memory files. File.Delete does
            // not throw when one of them does not exist.
            foreach (var file in new[] { database, database + "-wal", database + "-shm" })
            {
                File.Delete(file);
            }
        }
    }

    [CollectionDefinition("Server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }
}
