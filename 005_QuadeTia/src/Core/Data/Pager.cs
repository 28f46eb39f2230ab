/*
 * Computes paging values from PageIndex, PageSize and TotalRecord. These cover offsets for
 * querying (Start, Skip, Take, End), page counts and moves (TotalPage, NextPage, PreviousPage),
 * and a window of Slot page links for display (Pointer, AvailablePages, ToUrl). Nothing is cached:
 * every property recomputes from the current fields, so changing PageSize or calling SetTotal
 * updates all of them at once. PageIndex is 1-based in Start, Skip and the link window, and Start
 * and Skip treat an index of 0 like page 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuadeTia.Core.Data
{
    public class Pager
    {
        private Random rander = new Random();

        public int TotalRecord { get; set; }

        public int PageIndex { get; set; }

        private int pageSize = 1;
        public int PageSize
        {
            get
            {
                // A size of 0 set after construction becomes 10 on first read, while the
                // constructors turn 0 into 1 instead; either way TotalPage never divides by zero.
                if(pageSize==0)
                {
                    pageSize = 10;
                }
                return pageSize; }
            set { pageSize = value; }
        }

        public int Slot { get; set; } = 8;

        public string UriPrefix { get; set; }

        public string Method { get; set; }

        /// <summary>
        /// Returns "#" for any index outside the link window, including pages past TotalPage,
        /// because those are stored negated. The start parameter carries the page index, not a
        /// record offset, and the parameters are joined to UriPrefix with '&amp;', so UriPrefix is
        /// expected to hold the '?' part.
        /// </summary>
        public string ToUrl(int index)
        {
            if (!this.AvailablePages.Contains(index))
                return "#";

            return string.Format($"{UriPrefix}&size={PageSize}&start={index}&total={TotalRecord}");
        }

        public int Mid
        {
            get
            {
                return (this.Slot / 2);
            }
        }

        public int Rand
        {
            get
            {
                return this.rander.Next();
            }
        }
        public string Key
        {
            get
            {
                // Changes whenever the total, index or size changes, for example "~Key~100~2~10".
                return "~Key~" + TotalRecord.ToString() + "~" + PageIndex.ToString() + "~" + PageSize.ToString();
            }
        }
        public Pager()
        {
            this.TotalRecord = 100;
            this.PageSize = 10;
            this.PageIndex = 1;
        }


        /// <summary>
        /// size must not be null, because size.Value would throw.
        /// </summary>
        public Pager(int? size = 10)
        {
            this.TotalRecord = 100;
            this.PageSize = (size == 0 ? 1 : size.Value);
            this.PageIndex = 1;
        }



        public Pager(int? size = 10, int? index = 0)
        {
            this.TotalRecord = 100;
            this.PageSize = (size == 0 ? 1 : size.Value);
            this.PageIndex = index.Value;
        }

        /// <summary>
        /// A null total falls back to 100, but a null size or index throws at .Value.
        /// </summary>
        public Pager(int? index = 0, int? size = 10, int? total = 100)
        {
            this.TotalRecord = total == null ? 100 : total.Value;
            this.PageSize = (size == 0 ? 1 : size.Value);
            this.PageIndex = index.Value;
        }

        public void SetTotal(int totalRecords)
        {
            this.TotalRecord = totalRecords;

        }

        /// <summary>
        /// Stops at TotalPage; with no records it sets PageIndex to 0.
        /// </summary>
        public int Increment()
        {
            this.PageIndex = this.NextPage;
            return this.PageIndex;
        }

        /// <summary>
        /// Never goes below 1.
        /// </summary>
        public int Decrement()
        {
            this.PageIndex = this.PreviousPage;
            return this.PageIndex;
        }

        public int Start
        {
            get
            {
                // Pages 1 and 0 both start at record 0; page 3 with size 10 starts at 20.
                int pagesBefore = (this.PageIndex >= 1) ? this.PageIndex - 1 : 0;
                return pagesBefore * this.PageSize;
            }
        }
        public int MaxLimit
        {
            get
            {
                // Record index just past the following page, so index 1 with size 10 gives 20.
                return (this.PageIndex + 1) * this.PageSize;
            }
        }
        /// <summary>
        /// Upper bound one page beyond Start, clamped to TotalRecord, e.g. index 3, size 10, total
        /// 35 gives 30.
        /// </summary>
        public int End
        {
            get
            {
                int end = this.Start + this.PageSize;
                if (end >= this.TotalRecord)
                {
                    return this.TotalRecord;
                }
                return end;
            }
        }

        public int LastPage
        {
            get
            {
                return this.TotalPage - 1;
            }
        }

        public int Pointer
        {
            get
            {
                // First page of the link window, centred on PageIndex but never below 1: Slot 8
                // with index 10 gives 6.
                int calPoint = this.PageIndex - this.Mid;
                if (calPoint < 1)
                {
                    calPoint = 1;
                }

                return calPoint;
            }
        }
        public int NextSlotPage
        {
            get
            {
                // First page after the window: 6 + 8 = 14 in that example.
                int calPoint = this.Pointer + this.Slot;
                return calPoint;
            }
        }



        public int Skip
        {
            get
            {
                int skip = (this.PageIndex - 1) * this.PageSize;
                if (skip <= 0)
                {
                    return 0;
                }
                return skip;
            }
        }
        public int Take
        {
            get
            {
                return this.PageSize;
            }
        }
        /// <summary>
        /// True only for pages 1 through LastPage.
        /// </summary>
        public bool IsValidPage(int pointer)
        {
            if (pointer > 0 && pointer < this.TotalPage)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Lists Slot page numbers starting at Pointer, and stores pages beyond TotalPage negated
        /// so that ToUrl refuses them. Total 100, size 10 and index 10 give 6, 7, 8, 9, 10, -11,
        /// -12, -13.
        /// </summary>
        public List<int> AvailablePages
        {
            get
            {
                List<int> availableLinks = new List<int>();
                for (int i = 0; i < this.Slot; i++)
                {
                    int page = this.Pointer + i;
                    if (page <= this.TotalPage)
                    {
                        availableLinks.Add(page);
                    }
                    else
                    {
                        availableLinks.Add(page * -1);
                    }

                }
                return availableLinks;
            }
        }

        public int TotalPage
        {
            get
            {
                int rem = this.TotalRecord % this.PageSize;
                // Ceiling division: 35 records in pages of 10 give 4 pages, and 0 records give 0.
                int page = (rem == 0) ? this.TotalRecord / this.PageSize : (this.TotalRecord / this.PageSize) + 1;

                return page;
            }
        }

        public int PreviousPage
        {
            get
            {
                int previous = this.PageIndex - 1;
                if (previous > 1)
                {
                    return previous;
                }
                else
                {
                    return 1;
                }
            }
        }
        public int NextPage
        {
            get
            {
                // Clamped to TotalPage, which is 0 when there are no records.
                int next = this.PageIndex + 1;
                if (next <= this.TotalPage)
                {
                    return next;
                }

                return this.TotalPage;
            }
        }
    }
}
