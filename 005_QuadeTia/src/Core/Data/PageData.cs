/*
 * Pairs one page of items with the Pager that describes it and the search that produced it;
 * constructors given no pager use index 0, size 12 and total 100.
 */
using System.Collections.Generic;
using System.Linq;

namespace QuadeTia.Core.Data
{
        public class PageData<T>
    {
        public int Status { get; set; }
        public List<T> List { get; set; }
        public Pager Pager { get; set; }
        public SearchQuery Query { get; set; } = new SearchQuery()
        {
            ID = "0",
            Query = ""
        };
        public PageData()
        {
            this.List = new List<T>();
            this.Pager = new Pager(0, 12, 100);
        }

        public PageData(List<T> inlst)
        {
            this.List = inlst;
            this.Pager = new Pager(0, 12, 100);
        }

        public PageData(Pager pager)
        {
            this.Pager = pager ?? new Pager(0, 12, 100);
            this.List = new List<T>();
        }
        public PageData(Pager pager, List<T> list)
        {
            this.Pager = pager ?? new Pager(0, 12, 100);
            this.List = list;
        }

        /// <summary>
        /// Keeps only the first Pager.Take items and skips none, so the list should already start
        /// at the page's first record; 30 items with size 12 keep 12. A null list throws.
        /// </summary>
        public void Consume(List<T> list)
        {
            this.List =
                list
                .Take(this.Pager.Take)
                .ToList() ?? new List<T>();
        }
    }


}
