using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Tests
{
    /// <summary>
    /// An HTTP server on 127.0.0.1, on a free port, for the client tests: each request goes to the handler with its
    /// body, and the handler's status, content type (none when null) and text are the answer. Stops when disposed.
    /// </summary>
    internal sealed class LocalHttpServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Func<HttpListenerRequest, string, Tuple<int, string, string>> _answer;
        private readonly Thread _thread;

        /// <summary>The server's root, "http://127.0.0.1:port/".</summary>
        public readonly string Root;

        public LocalHttpServer(Func<HttpListenerRequest, string, Tuple<int, string, string>> answer)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Root = "http://127.0.0.1:" + port + "/";
            _answer = answer;
            _listener.Prefixes.Add(Root);
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (Exception) { return; }
                string body;
                using (var reader = new StreamReader(context.Request.InputStream)) body = reader.ReadToEnd();
                var reply = _answer(context.Request, body);
                byte[] bytes = Encoding.UTF8.GetBytes(reply.Item3);
                context.Response.StatusCode = reply.Item1;
                if (reply.Item2 != null)
                    context.Response.ContentType = reply.Item2;
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
            _thread.Join(2000);
        }
    }
}
