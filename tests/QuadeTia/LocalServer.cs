/*
 * Gives the network and publish tests a throwaway HTTP endpoint. The constructor takes a free
 * loopback port, starts an HttpListener on it, and runs a background loop. The loop stores each
 * request body in Bodies and replies with the fixed answer. Dispose closes the listener, which
 * makes the pending GetContext throw and ends the loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Tests.QuadeTia
{
    /// <summary>
    /// A listener on 127.0.0.1 that answers every request with one text and keeps the bodies it
    /// was sent.
    /// </summary>
    public sealed class LocalServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        public string Url { get; }
        public List<string> Bodies { get; } = new List<string>();

        public LocalServer(string answer)
        {
            // The trailing slash is required for an HttpListener prefix.
            Url = "http://127.0.0.1:" + FreePort() + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            // Requests are served one at a time on a pool thread.
            Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    using (var reader = new StreamReader(context.Request.InputStream))
                    {
                        // The lock guards the list against the loop thread while the test reads
                        // it.
                        lock (Bodies) Bodies.Add(reader.ReadToEnd());
                    }
                    var bytes = Encoding.UTF8.GetBytes(answer);
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    // No status is set, so the reply goes out with HttpListenerResponse's default
                    // 200, which NetworkTests checks.
                    context.Response.Close();
                }
            });
        }

        /// <summary>
        /// A port on 127.0.0.1 that nothing listens on.
        /// </summary>
        public static int FreePort()
        {
            // Port 0 makes the system choose a free port. Reading LocalEndpoint after Start gives
            // the chosen number, and Stop releases it for the listener.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
