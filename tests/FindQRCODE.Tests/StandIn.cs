using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace 万图找码.Tests
{
    /// <summary>
    /// Runs stubs/AppServer on a free loopback port for the tests and points the program's settings at it.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        readonly Process server;
        readonly List<string> lines = new List<string>();

        public StandIn()
        {
            // Port 0 asks the system for a free port, which is released again before the server
            // binds it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AppServer.exe");
            server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + Url) { UseShellExecute = false, RedirectStandardOutput = true });
            // Lines arrive on another thread, so they are locked here and in Last.
            server.OutputDataReceived += (sender, e) => { lock (lines) { if (e.Data != null) lines.Add(e.Data); } };
            server.BeginOutputReadLine();
            // This waits for the start line so that no request goes out before the listener is up.
            FindQRCODETests.Wait(() => Last("stand-in server on") != null);
            // This must be set before any FindQRCODE is built, because its constructor reads
            // AppUrl.
            Environment.SetEnvironmentVariable("AppUrl", Url);
            Environment.SetEnvironmentVariable("PingHost", "127.0.0.1");
        }

        public string Url { get; }

        /// <summary>The last line the stand-in printed that starts with what, or null.</summary>
        public string Last(string what)
        {
            lock (lines) { return lines.LastOrDefault(line => line.StartsWith(what)); }
        }

        public void Dispose()
        {
            server.Kill();
        }
    }
}
