/*
 * Derives paging values from TotalRecord, PageSize, PageIndex and the window width Slot. Every
 * derived property is recomputed on each read, so a change made through a setter, SetTotal,
 * Increment or Decrement shows at once. Increment and Decrement move PageIndex by way of NextPage
 * and PreviousPage: NextPage never passes TotalPage, and PreviousPage never drops below 1. ToUrl
 * checks a page against AvailablePages before it builds the link.
 */
using System;
using System.Collections.Generic;

namespace QuadeTia.Blogger.Models
{
    public class Pager
    {
        public string UriPrefix { get; set; }
        public string Method { get; set; }

        private Random rander = new Random();
        public int TotalRecord { get; set; } = 100;
        public int PageIndex { get; set; } = 1;
        public int PageSize { get; set; } = 10;
        public int Slot { get; set; } = 8;

        public Pager() { }
        /// <summary>
        /// A null total falls back to 100. Size and index are read with .Value, so they must not be
        /// null despite their nullable types.
        /// </summary>
        public Pager(int? total, int? size = 10, int? index = 1)
        {
            this.TotalRecord = total == null ? 100 : total.Value;
            this.PageSize = size.Value;
            this.PageIndex = index.Value;
        }

        public bool IsValidPage(int pointer)
        {
            if (pointer > 0 && pointer < TotalPage)
            {
                return true;
            }
            return false;
        }

        public string ToUrl(int index)
        {
            // AvailablePages holds negated numbers for pages past TotalPage. So a page outside the
            // current window, or beyond the last page, gets the "#" placeholder.
            if (!this.AvailablePages.Contains(index)) return "#";
            // The start parameter carries the page number, not a record offset like Start.
            string sample = string.Format("{0}&size={1}&start={2}&total={3}", this.UriPrefix, this.PageSize, index, this.TotalRecord);
            string url = string.Format(sample);
            return url;
        }

        public int Mid { get => Slot / 2; }
        public int Rand { get => rander.Next(); }

        public string Key { get { return $"~Key~{this.TotalRecord}~{this.PageIndex}~{this.PageSize}"; } }

        public void SetTotal(int totalRecords)
        {
            this.TotalRecord = totalRecords;
        }
        public int Increment()
        {
            this.PageIndex = this.NextPage;
            return this.PageIndex;
        }

        public int Decrement()
        {
            this.PageIndex = this.PreviousPage;
            return this.PageIndex;
        }

        /// <summary>
        /// Zero-based record offset of the current page: PageIndex 3 and PageSize 10 give 20. A
        /// PageIndex below 1 is treated as page 1.
        /// </summary>
        public int Start
        {
            get
            {
                var currpage = this.PageIndex >= 1 ? this.PageIndex - 1 : 0;
                return currpage * this.PageSize;
            }
        }

        /// <summary>
        /// Not capped by TotalRecord: PageIndex 2 and PageSize 10 give 30, one page past End.
        /// </summary>
        public int MaxLimit
        {
            get
            {
                int maxLimit = (this.PageIndex + 1) * this.PageSize;
                return maxLimit;
            }
        }

        /// <summary>
        /// One page beyond Start, so with PageIndex 2, PageSize 10, TotalRecord 100 this gives 20; the
        /// result is capped at TotalRecord.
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

        /// <summary>
        /// PageIndex minus Mid (Slot / 2), but at least 1. PageIndex 7 with Slot 8 gives 3, so the
        /// window runs from 3 to 10.
        /// </summary>
        public int Pointer
        {
            get
            {
                var pointer = this.PageIndex - this.Mid;
                if (pointer < 1)
                {
                    pointer = 1;
                }
                return pointer;
            }
        }

        public int NextSlotPage
        {
            get
            {
                var next = this.Pointer + this.Slot;
                return next;
            }
        }

        /// <summary>
        /// With a positive PageSize this matches Start, clamped to 0 for PageIndex 1 or below.
        /// </summary>
        public int Skip
        {
            get
            {
                var skip = (this.PageIndex - 1) * this.PageSize;
                if (skip <= 0)
                {
                    return 0;
                }
                return skip;
            }
        }

        public int Take
        {
            get { return this.PageSize; }
        }

        /// <summary>
        /// Always holds Slot entries, counting up from Pointer; entries past TotalPage are negated
        /// rather than dropped. With TotalRecord 25, PageSize 10 and PageIndex 1 the list is 1, 2,
        /// 3, -4, -5, -6, -7, -8.
        /// </summary>
        public List<int> AvailablePages
        {
            get
            {
                var list = new List<int>();
                for (int i = 0; i < this.Slot; i++)
                {
                    var next = this.Pointer + i;
                    if (next <= this.TotalPage)
                    {
                        list.Add(next);
                    }
                    else
                    {
                        list.Add(next * -1);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Ceiling of TotalRecord / PageSize: 25 records at 10 per page give 3, and 0 records give
        /// 0. A PageSize of 0 throws DivideByZeroException.
        /// </summary>
        public int TotalPage
        {
            get
            {
                var extra = this.TotalRecord % this.PageSize;
                int totalPage = extra == 0 ? this.TotalRecord / this.PageSize : (this.TotalRecord / this.PageSize) + 1;
                return totalPage;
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
                return 1;
            }
        }

        /// <summary>
        /// Capped at TotalPage, so with no records this is 0 and Increment sets PageIndex to 0.
        /// </summary>
        public int NextPage
        {
            get
            {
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
