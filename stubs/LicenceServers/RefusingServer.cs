// Stand-in for the outside licence servers (trial service, named-user sessions and licences API,
// Azure AD B2C sign-in host): a listener on this machine that refuses every request. It grants no
// trial, no session, no sign-in and no licence.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace LicenceServers
{
    public sealed class RefusingServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        /// <summary>The paths asked for, in order.</summary>
        public List<string> Requests { get; } = new List<string>();

        public string BaseUrl { get; }

        public RefusingServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUrl = $"http://127.0.0.1:{port}";
            listener.Prefixes.Add(BaseUrl + "/");
            listener.Start();
            Task.Run(Serve);
        }

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync().ConfigureAwait(false); }
                catch { return; }
                lock (Requests) Requests.Add(context.Request.Url.AbsolutePath);
                // The trial service's e-mail check answers "reachable", so no verification is skipped.
                string body = context.Request.Url.AbsolutePath.EndsWith("/analyze_email")
                    ? "false"
                    : "{\"success\":false,\"error\":{\"errorType\":\"refused\",\"code\":403,\"message\":\"refused\"}}";
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = (int)HttpStatusCode.Forbidden;
                context.Response.ContentType = "application/json";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose() => listener.Close();
    }
}
