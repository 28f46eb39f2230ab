/*
 * Checks that the Network helpers in both QuadeTia.Core.Data and QuadeTia.Local produce a client
 * and a web request that reach a LocalServer answering "pong".
 */
using System.Net;
using QuadeTia.Core.Data;
using Xunit;

namespace Tests.QuadeTia
{
    public class NetworkTests
    {
        [Fact]
        public void ClientsAndRequestsReachTheUrl()
        {
            using (var server = new LocalServer("pong"))
            {
                using (var client = Network.GetClient())
                {
                    Assert.Equal("pong", client.DownloadString(server.Url));
                }
                // Inside namespace Tests.QuadeTia a bare QuadeTia would resolve to Tests.QuadeTia,
                // so global:: is needed to reach the library namespace.
                using (var client = global::QuadeTia.Local.Network.GetClient())
                {
                    Assert.Equal("pong", client.DownloadString(server.Url));
                }
                foreach (var request in new[] { Network.GetRequest(server.Url), global::QuadeTia.Local.Network.GetRequest(server.Url) })
                {
                    // Disposing the response releases the connection before the next request and
                    // before the server shuts down.
                    using (var response = (HttpWebResponse)request.GetResponse())
                    {
                        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                    }
                }
            }
        }
    }
}
