using System;
using QuadeTia.Local;
using Xunit;

namespace Tests.QuadeTia
{
    public class LocalConfigTests
    {
        [Fact]
        public void IndianDateFormatsTheDayOrTheDefault()
        {
            Assert.Equal("02-Jan-2020", Config.IndianDate(new DateTime(2020, 1, 2)));
            Assert.Equal("01-Jan-0001", Config.IndianDate(null));
        }
    }
}
