/*
 * Launches the server executable found under the nearest ancestor "stubs" folder as a child
 * process under mono, waits until its port accepts TCP connections, and kills it on disposal. The
 * port comes from the RenderServer.Port app setting, so the client under test and the launched
 * process use the same port. xUnit shares one instance across every test class in the "server"
 * collection. Login opens a context with the fixed reader credentials.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using DrasaBex.Aquarius.ManagedNvr;
using Xunit;

/// <summary>
/// Starts the render/database server stand-in on 127.0.0.1 with the sample data folder, on the port
/// App.config names for the native client (RenderServer.Port), and stops it after the tests.
/// </summary>
public sealed class ServerFixture : IDisposable
{
    public const string User = "reader";
    public const string Password = "reader-pass";
    public const string StudyUID = "1.2.826.0.1.3680043.10.1.2.1";
    public const string SeriesUID = "1.2.826.0.1.3680043.10.1.3.1";

    private readonly Process server;

    public ServerFixture()
    {
        string root = AppDomain.CurrentDomain.BaseDirectory;
        // Walks up from the test output directory one level at a time until a directory containing
        // "stubs" is reached.
        while (!Directory.Exists(Path.Combine(root, "stubs")))
        {
            root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
        }
        string port = System.Configuration.ConfigurationManager.AppSettings["RenderServer.Port"];
        string exe = Path.Combine(root, "stubs", "RenderServer", "Server", "bin", "Debug", "net48", "RenderServer.exe");
        server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" --port " + port + " --data \"" + Path.Combine(root, "stubs", "RenderServer", "data") + "\"")
        {
            UseShellExecute = false,
            RedirectStandardOutput = true
        });
        // Polls up to 100 times with 100 ms sleeps, about 10 seconds; if no connection succeeds,
        // the constructor still returns without error.
        for (int i = 0; i < 100; i++)
        {
            try
            {
                using (new TcpClient("127.0.0.1", int.Parse(port)))
                {
                    // The first accepted connection shows the server is listening, and the using
                    // block closes it at once.
                    return;
                }
            }
            catch (SocketException)
            {
                Thread.Sleep(100);
            }
        }
    }

    public VLIContext Login()
    {
        return VLIContext.Create("127.0.0.1", User, Password);
    }

    public void Dispose()
    {
        // Kill throws InvalidOperationException on a process that has already exited, hence the
        // check.
        if (!server.HasExited)
        {
            server.Kill();
        }
        server.Dispose();
    }
}

[CollectionDefinition("server")]
public class ServerCollection : ICollectionFixture<ServerFixture>
{
}
