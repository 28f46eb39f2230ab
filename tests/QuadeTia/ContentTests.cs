/*
 * Checks ContentSetting's text form and DiskIO's moves between folders.
 */
using System.IO;
using QuadeTia.CDN.Core;
using Xunit;

namespace Tests.QuadeTia
{
    public class ContentTests
    {
        [Fact]
        public void ContentSettingTextAndFolderMoves()
        {
            var setting = new ContentSetting { Email = "a@b.c", Subscription = "s", UserName = "u", Password = "p", BaseUrl = "http://x" };
            // Keys are lower case, and the "name=value" pairs are joined by "; ".
            Assert.Equal("email=a@b.c; subscription=s; username=u; password=p; contenturi=http://x", setting.ToString());

            var sep = Path.DirectorySeparatorChar;
            var disk = new DiskIO(string.Join(sep.ToString(), "", "a", "b", "c"));
            Assert.Equal(sep + "a" + sep + "b", disk.OneLevelUp());
            // OneLevelDown adds the child to the parent folder, so from /a/b/c it gives /a/b/d.
            Assert.Equal(Path.Combine(sep + "a" + sep + "b", "d"), disk.OneLevelDown("d"));
            // A path with no separator comes back unchanged.
            Assert.Equal("top", new DiskIO("top").OneLevelUp());
        }
    }
}
