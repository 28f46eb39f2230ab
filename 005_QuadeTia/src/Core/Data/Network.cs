/*
 * Supplies WebClient and HttpWebRequest instances for HTTP calls; the client raises the per-host
 * connection limit to 10.
 */
using System;
using System.Net;

namespace QuadeTia.Core.Data
{
    public class FreeWebClient : WebClient
    {
        protected override WebRequest GetWebRequest(Uri address)
        {
            // Because of the cast, only http and https addresses work. The limit is set on the
            // shared ServicePoint, so it applies to every request to that host.
            var req = (HttpWebRequest)base.GetWebRequest(address);
            req.ServicePoint.ConnectionLimit = 10;
            return req;
        }
    }
    public static class Network
    {

        public static WebClient GetClient()
        {
            var cli = new FreeWebClient();

            return cli;
        }

        public static HttpWebRequest GetRequest(string url)
        {
            var req = (HttpWebRequest)System.Net.HttpWebRequest.Create(url);

            return req;
        }
    }
}
