/*
 * Runs NavBoxInternalApiClient's ImportRoutes against a one-shot local HttpListener and checks
 * both sides. On the request side it checks the method, path and query, bearer token and JSON
 * body. On the answer side it checks that the JSON reply is mapped onto the result.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Rest;
using NavBoxApi;
using Xunit;

namespace ZalroVan.Tests
{
    public class NavBoxApiClientTests
    {
        [Fact]
        public async Task ImportRoutesSendsFileAndTokenAndReadsResult()
        {
            // Port 0 lets the system pick a free port, which is read back and released for the
            // HttpListener, whose prefix needs an explicit port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            using var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();

            string method = null, url = null, auth = null, body = null;
            // Serves exactly one request and records it; the recorded fields are read only after
            // this task is awaited.
            var serve = Task.Run(async () =>
            {
                var context = await listener.GetContextAsync();
                method = context.Request.HttpMethod;
                url = context.Request.Url.PathAndQuery;
                auth = context.Request.Headers["Authorization"];
                using (var reader = new StreamReader(context.Request.InputStream))
                {
                    body = await reader.ReadToEndAsync();
                }
                var answer = Encoding.UTF8.GetBytes("{\"imported_route_ids\":[7,8],\"update_result\":128,\"error_message\":null}");
                context.Response.ContentType = "application/json";
                await context.Response.OutputStream.WriteAsync(answer);
                context.Response.Close();
            });

            using var client = new NavBoxInternalApiClient(new Uri($"http://127.0.0.1:{port}"), new TokenCredentials("tok"));
            var result = client.NavTracker.ImportRoutes("my route.rtz", new byte[] { 1, 2, 3 });
            await serve;

            Assert.Equal("POST", method);
            // The space in the file name is escaped as %20 in the query.
            Assert.Equal("/api/NavTracker/ImportRoutes?fileName=my%20route.rtz", url);
            Assert.Equal("Bearer tok", auth);
            // The bytes 1, 2, 3 are sent as a JSON string holding their Base64 form, AQID.
            Assert.Equal("\"AQID\"", body);
            Assert.Equal(new int?[] { 7, 8 }, result.ImportedRouteIds);
            Assert.Equal(128, result.UpdateResult);
            Assert.Null(result.ErrorMessage);
        }
    }
}
