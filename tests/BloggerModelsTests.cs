/*
 * Checks the blog models by their outputs: how FetchModel turns a URL into storage names, its
 * status codes and cloning, Pager paging and windows, and the defaults of the word records. The
 * assembly turns off parallel test runs. The consecutive WordModel IDs asserted here, and the
 * shared config and cache state in the other test classes, depend on tests not running at the same
 * time.
 */
using System;
using QuadeTia.Blogger.Models;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class BloggerModelsTests
    {
        [Fact]
        public void FetchModelGivesTheStorageLocationOfAUrl()
        {
            // Mixed case, a path and a query string show which parts each name keeps.
            var model = new FetchModel("https://Example.com/Blog/post-1.html?p=2");

            Assert.Equal("https://example.com", model.GetDomain());
            // The scheme is dropped and the dots are removed, so "Example.com" becomes
            // "examplecom".
            Assert.Equal("examplecom", model.GetServerDns());
            Assert.Equal("httpsexamplecom", model.GetFolder());
            // The path is lower-cased and the query "?p=2" is dropped.
            Assert.Equal("https://example.com/blog/post-1.html", model.GetPath());
            // Unlike the folder names, the file name keeps the original case and the query. It
            // strips every character that is not a letter or digit, then adds ".json".
            Assert.Equal("httpsExamplecomBlogpost1htmlp2.json", model.FileName);
            Assert.Equal("httpsExamplecomBlogpost1htmlp2json", model.GetSubFolder());
            Assert.Equal("httpsexamplecom", FetchModel.GetFolderName("https://Example.com/Blog/"));
            Assert.Equal("httpsexamplecomblogjson", FetchModel.GetSubFolderName("https://Example.com/Blog/"));
            // The "%41" escape is decoded to "A".
            Assert.Equal("aAb", FetchModel.GetSafeFileName("a%41b"));
            // A model built from a URL is not delayed; a blank one is.
            Assert.False(model.IsDelayed());
            Assert.True(new FetchModel().IsDelayed());
        }

        [Fact]
        public void FetchModelStatusChecksAndText()
        {
            // Status 2 counts as started and downloaded, but not complete.
            var model = new FetchModel("http://a.org/x") { Status = 2 };
            Assert.True(model.IsStarted());
            Assert.True(model.IsDownloaded());
            Assert.False(model.IsComplete());

            model.Status = 0;
            Assert.False(model.IsStarted());
            // Status 0 is not started, yet its text is "Started".
            Assert.Equal("Started", model.GetStatusText());
            model.Status = 40;
            // Status 40 is complete and reads "Done"; status 5 reads "Message".
            Assert.True(model.IsComplete());
            Assert.Equal("Done", model.GetStatusText());
            model.Status = 5;
            Assert.Equal("Message", model.GetStatusText());
        }

        [Fact]
        public void FetchModelCloneCopiesEveryField()
        {
            var model = new FetchModel("http://a.org/x") { Data = "d", Status = 3, Downloaded = DateTime.Now };
            var clone = model.Clone();

            Assert.Equal(model.ID, clone.ID);
            Assert.Equal(model.FileName, clone.FileName);
            Assert.Equal("d", clone.Data);
            Assert.Equal(3, clone.Status);
            Assert.Equal(model.Downloaded, clone.Downloaded);
            // With no URL, GetDomain throws ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => new FetchModel().GetDomain());
        }

        [Fact]
        public void PagerWindowLinksAndMoves()
        {
            // 35 records at 10 a page, starting on page 1.
            var pager = new Pager(35, 10, 1) { UriPrefix = "/find?q=x" };

            // 35 / 10 rounded up gives 4 pages.
            Assert.Equal(4, pager.TotalPage);
            // The window has eight slots: pages 1 to 4, then the pages past the end, 5 to 8, as
            // negatives.
            Assert.Equal(new[] { 1, 2, 3, 4, -5, -6, -7, -8 }, pager.AvailablePages);
            Assert.Equal("/find?q=x&size=10&start=2&total=35", pager.ToUrl(2));
            // A page past the last gives "#" instead of a URL.
            Assert.Equal("#", pager.ToUrl(5));
            Assert.Equal(2, pager.Increment());
            // On page 2, Start and Skip are (2 - 1) * 10 = 10, Take is the page size, and End is
            // 10 + 10 = 20.
            Assert.Equal(10, pager.Start);
            Assert.Equal(10, pager.Skip);
            Assert.Equal(10, pager.Take);
            Assert.Equal(20, pager.End);
            Assert.Equal(1, pager.Decrement());
            // Decrement stops at page 1.
            Assert.Equal(1, pager.Decrement());
        }

        [Fact]
        public void PagerBoundaries()
        {
            // 101 records at 10 a page, starting on page 11.
            var pager = new Pager(101, 10, 11);
            Assert.Equal(11, pager.TotalPage);
            // 101 / 10 rounded up is 11. Increment on the last page stays there, and End is capped
            // at the 101 records instead of 110.
            Assert.Equal(11, pager.Increment());
            Assert.Equal(101, pager.End);
            Assert.Equal(7, pager.Pointer);
            Assert.True(pager.IsValidPage(10));
            // Page 11 is not valid even though it is the last page; page 0 is not valid either.
            Assert.False(pager.IsValidPage(11));
            Assert.False(pager.IsValidPage(0));

            // With no total given, TotalRecord defaults to 100. A null page size throws, and a
            // page size of 0 divides by zero when the page count is read.
            Assert.Equal(100, new Pager(null).TotalRecord);
            Assert.Throws<InvalidOperationException>(() => new Pager(10, null));
            Assert.Throws<DivideByZeroException>(() => new Pager(10, 0).TotalPage);
        }

        [Fact]
        public void WordRecordsStartWithTheirDefaults()
        {
            var first = new WordModel("bhalo");
            var second = new WordModel("kal");
            // IDs come from a running counter, so two records made in a row differ by one.
            Assert.Equal(first.ID + 1, second.ID);
            Assert.Equal("", first.POS);
            Assert.Equal("p", first.Shift);
            Assert.Equal("bn", first.SourceLanguage);
            Assert.Equal("en", first.TargetLanguage);
            Assert.Equal("Auto", first.DataSource);
            Assert.NotEqual(first.ItemKey, second.ItemKey);

            var like = new LikeWord("ami");
            // SetRank returns the same object, so calls can be chained.
            Assert.Same(like, like.SetRank(5));
            Assert.Equal(5, like.Rank);
            like.SetSyllableCount(9);
            // Size is not the count passed in: 9 gives 3.
            Assert.Equal(3, like.Size);
            Assert.Equal("Auto", like.Source);
            Assert.Throws<NullReferenceException>(() => new LikeWord(null));

            var dictionary = new LikeDictionary();
            dictionary.WordList["Ami"] = like;
            // Keys are case-sensitive, so "Ami" does not match "ami".
            Assert.False(dictionary.WordList.ContainsKey("ami"));
            Assert.Empty(new WordTree().NextWords);
            Assert.Empty(new WordExtractModel().Search2);
        }
    }
}
