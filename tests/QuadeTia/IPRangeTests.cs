/*
 * Checks that IPRange.IsInRange includes both bounds and compares across octets, and how IpToInt
 * packs an address.
 */
using QuadeTia.Core.Data;
using Xunit;

namespace Tests.QuadeTia
{
    public class IPRangeTests
    {
        [Fact]
        public void AddressesInAndOutOfARange()
        {
            Assert.True(IPRange.IsInRange("10.0.0.0", "10.0.0.255", "10.0.0.7"));
            Assert.True(IPRange.IsInRange("10.0.0.0", "10.0.0.255", "10.0.0.255"));
            Assert.False(IPRange.IsInRange("10.0.0.0", "10.0.0.255", "10.0.1.0"));
            Assert.True(IPRange.IsInRange("10.0.0.0", "200.0.0.0", "150.0.0.1"));
            Assert.False(IPRange.IsInRange("10.0.0.0", "200.0.0.0", "200.0.0.1"));
            // The first octet is most significant: 1×16777216 + 2×65536 + 3×256 + 4 = 16909060.
            Assert.Equal(16909060, IPRange.IpToInt("1.2.3.4"));
        }
    }
}
