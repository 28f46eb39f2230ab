/*
 * Checks the StringOperator name helpers against the exact or pattern-matched outputs they
 * produce.
 */
using System.Text.RegularExpressions;
using QuadeTia.Core.Data;
using Xunit;

namespace Tests.QuadeTia
{
    public class StringOperatorTests
    {
        [Fact]
        public void FileAndUniqueNames()
        {
            // The id is padded to ten digits between "i" and "o", followed by six random lowercase
            // letters, "x" and the lowercased name.
            Assert.Matches("^i0000000042o[a-z]{6}xreport\\.pdf$", StringOperator.PaddedFileName(42, "Report.PDF"));
            // A name with no extension is cut to ten characters and given ".blob".
            Assert.Matches("^i0000000001o[a-z]{6}xabcdefghij\\.blob$", StringOperator.PaddedFileName(1, "ABCDEFGHIJKLM"));
            Assert.Equal("hlloworld_1.txt", StringOperator.RemoveSpecialButDotUnderscore("Héllo World_1.TXT"));
            // AsciifyName keeps case, dots and underscores and turns "-" into "t". Asciify also
            // turns "." into "u" and lowercases.
            Assert.Equal("atTb.c_", StringOperator.AsciifyName("a-Tb.c_"));
            Assert.Equal("atbuc", StringOperator.Asciify("a-b.c"));
            // UrlSafe turns spaces into "-" and newlines into "_", and returns "" for null.
            Assert.Equal("a-b_c", StringOperator.UrlSafe("a b\nc"));
            Assert.Equal("", StringOperator.UrlSafe(null));
            Assert.Matches("^x[a-z]{11}$", StringOperator.UniqueName("x"));
            Assert.Matches("^[0-9a-f]{32}$", StringOperator.GetKey());
        }
    }
}
