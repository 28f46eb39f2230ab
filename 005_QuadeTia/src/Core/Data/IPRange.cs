/*
 * Turns dotted IPv4 addresses into numbers so that addresses and ranges can be compared.
 */
using System;
using System.Linq;
using System.Net;

namespace QuadeTia.Core.Data
{
    public static class IPRange
    {
        public static string GetCity(string ip)
        {
            return "Delhi";
        }
        public static bool IsInRange(string startIpAddr, string endIpAddr, string address)
        {

            long ipStart = BitConverter.ToUInt32(IPAddress.Parse(startIpAddr).GetAddressBytes().Reverse().ToArray(), 0);
            long ipEnd = BitConverter.ToUInt32(IPAddress.Parse(endIpAddr).GetAddressBytes().Reverse().ToArray(), 0);
            long ip = BitConverter.ToUInt32(IPAddress.Parse(address).GetAddressBytes().Reverse().ToArray(), 0);

            return ip >= ipStart && ip <= ipEnd;
        }

        public static int IpToInt(string startIpAddr)
        {
            int num = startIpAddr.Split('.')[0].ToInt() * 16777216 +
                      startIpAddr.Split('.')[1].ToInt() * 65536 +
                      startIpAddr.Split('.')[2].ToInt() * 256 +
                      startIpAddr.Split('.')[3].ToInt();
            return num;
        }
    }
}
