/*
 * Groups a word with its provider, a hit count and two WordModel result lists. The constructor
 * creates both lists empty, so they start non-null.
 */
using System.Collections.Generic;

namespace QuadeTia.Blogger.Models
{
    public class WordExtractModel
    {
        public string Provider{ get; set; }
        public string Word { get; set; }
        public int Hits { get; set; } = 0;
        public List<WordModel> Search1 { get; set; }
        public List<WordModel> Search2 { get; set; }
        public WordExtractModel()
        {
            this.Search1 = new List<WordModel>();
            this.Search2 = new List<WordModel>();
        }
    }
}
