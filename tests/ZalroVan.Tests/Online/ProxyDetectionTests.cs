using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Xunit;
using ZalroVan.UI.Helpers;

namespace ZalroVan.Tests.Online
{
    public class ProxyDetectionTests
    {
        /// <summary>
        /// Behind a proxy that asks for a password, the connection check with the back end passes
        /// with the right password and is refused with a wrong one, as the password dialog tells.
        /// </summary>
        [Fact]
        public void ConnectionCheckPassesTheProxyWithTheRightPasswordOnly()
        {
            using (var server = new BasicProxy("proxy-user", "proxy-pass"))
            {
                var proxy = new WebProxy(server.Address) { Credentials = new NetworkCredential("proxy-user", "proxy-pass") };
                Assert.Equal("Succeeded", TryToConnect(proxy));

                proxy.Credentials = new NetworkCredential("proxy-user", "wrong-pass");
                Assert.Equal("WrongCredentials", TryToConnect(proxy));
            }
        }

        /// <summary>
        /// ProxyDetector's connection check, which DetectProxy and its password dialog make (DetectProxy
        /// itself takes WPF's Dispatcher, which the test host lacks).
        /// </summary>
        private static string TryToConnect(IWebProxy proxy) =>
            typeof(ProxyDetector).GetMethod("TryToConnect", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { proxy }).ToString();

        /// <summary>
        /// An HTTP proxy on a free loopback port that asks for one Basic user name and password
        /// (407) and forwards the GETs that bring it, answering with the server's status.
        /// </summary>
        private sealed class BasicProxy : IDisposable
        {
            private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
            private readonly HttpClient _client = new HttpClient(new HttpClientHandler { UseProxy = false });
            private readonly string _credentials;

            public BasicProxy(string userName, string password)
            {
                _credentials = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(userName + ":" + password));
                _listener.Start();
                Task.Run(AcceptAsync);
            }

            public string Address => $"http://127.0.0.1:{((IPEndPoint)_listener.LocalEndpoint).Port}/";

            public void Dispose()
            {
                _listener.Stop();
                _client.Dispose();
            }

            private async Task AcceptAsync()
            {
                while (true)
                {
                    TcpClient connection;
                    try
                    {
                        connection = await _listener.AcceptTcpClientAsync();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    _ = Task.Run(() => ServeAsync(connection));
                }
            }

            private async Task ServeAsync(TcpClient connection)
            {
                using (connection)
                using (var stream = connection.GetStream())
                {
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    string requestLine;
                    while (!string.IsNullOrEmpty(requestLine = await reader.ReadLineAsync()))
                    {
                        string header, authorization = null;
                        while (!string.IsNullOrEmpty(header = await reader.ReadLineAsync()))
                        {
                            if (header.StartsWith("Proxy-Authorization:", StringComparison.OrdinalIgnoreCase))
                            {
                                authorization = header.Substring("Proxy-Authorization:".Length).Trim();
                            }
                        }

                        var status = "407 Proxy Authentication Required\r\nProxy-Authenticate: Basic realm=\"proxy\"";
                        if (authorization == _credentials)
                        {
                            var answer = await _client.GetAsync(requestLine.Split(' ')[1]);
                            status = $"{(int)answer.StatusCode} {answer.ReasonPhrase}";
                        }
                        var response = Encoding.ASCII.GetBytes($"HTTP/1.1 {status}\r\nContent-Length: 0\r\n\r\n");
                        await stream.WriteAsync(response, 0, response.Length);
                    }
                }
            }
        }
    }
}
