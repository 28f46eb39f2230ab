/*
 * Checks Pager arithmetic and how PageData cuts a full list down to one page.
 */
using System.Collections.Generic;
using System.Linq;
using QuadeTia.Core.Data;
using Xunit;

namespace Tests.QuadeTia
{
    public class PagingTests
    {
        [Fact]
        public void PageDataKeepsOnePageOfTheList()
        {
            // With arguments 2, 10 and 35, TotalPage is ceil(35/10) = 4. Start and Skip are (2 −
            // 1) × 10 = 10 and End is 20, so Consume keeps 10 of the 100 items.
            var pager = new Pager(2, 10, 35);
            var page = new PageData<int>(pager);
            page.Consume(Enumerable.Range(0, 100).ToList());

            Assert.Same(pager, page.Pager);
            Assert.Equal(10, page.List.Count);
            Assert.Equal(4, pager.TotalPage);
            Assert.Equal(10, pager.Start);
            Assert.Equal(10, pager.Skip);
            Assert.Equal(20, pager.End);
            Assert.Equal(new[] { 1, 2, 3, 4, -5, -6, -7, -8 }, pager.AvailablePages);
            // ToUrl appends size, start and total to UriPrefix. A page beyond TotalPage, such as
            // 9, gives "#".
            Assert.Equal("?q=a&size=10&start=3&total=35", new Pager(2, 10, 35) { UriPrefix = "?q=a" }.ToUrl(3));
            Assert.Equal("#", pager.ToUrl(9));
        }

        [Fact]
        public void PagerRules()
        {
            var pager = new Pager(4, 10, 35);
            // At the last page, Increment stays at 4.
            Assert.Equal(4, pager.Increment());
            Assert.Equal(3, pager.Decrement());
            Assert.False(pager.IsValidPage(4));
            Assert.True(pager.IsValidPage(3));

            // Assigning 0 to PageSize is ignored, while the constructor turns a zero size into 1.
            pager.PageSize = 0;
            Assert.Equal(10, pager.PageSize);
            Assert.Equal(1, new Pager(0, 0, 5).PageSize);
            Assert.Equal(0, new Pager(0, 10, 0).NextPage);
            Assert.Equal(0, new Pager(0, 10, 35).Skip);

            // A null Pager falls back to a default with Take 12, and Consume rejects a null list.
            var fallback = new PageData<int>((Pager)null);
            Assert.Equal(12, fallback.Pager.Take);
            Assert.Throws<System.ArgumentNullException>(() => fallback.Consume(null));
        }
    }
}
