/*
 * Supplies WebClient instances whose requests allow up to ten connections to the same service
 * point, and creates HttpWebRequest objects for a URL.
 */
using System;
using System.Net;

namespace QuadeTia.Local
{
    public class FreeWebClient: WebClient
    {
        protected override WebRequest GetWebRequest(Uri address)
        {
            var request = (HttpWebRequest)base.GetWebRequest(address);
            request.ServicePoint.ConnectionLimit = 10;
            return request;
        }
    }
    public  static class Network
    {
        public static WebClient GetClient()
        {
            WebClient client = new FreeWebClient();
            return client;
        }

        public static HttpWebRequest GetRequest(string url)
        {
            // The cast throws for URLs whose scheme WebRequest.Create does not map to
            // HttpWebRequest, such as ftp.
            var httpWebRequest =(HttpWebRequest) WebRequest.Create(url);
            return httpWebRequest;
        }
    }
}
