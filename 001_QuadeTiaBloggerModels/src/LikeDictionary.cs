/*
 * Groups LikeWord entries by a text key, along with a starting character and a numeric index; the
 * constructor starts with an empty map.
 */
using System;
using System.Collections.Generic;

namespace QuadeTia.Blogger.Models {
    public class LikeDictionary {
        public LikeDictionary() {
            WordList = new Dictionary<string, LikeWord>();
        }
        public long Index { get; set; }
        public char Start { get; set; }
        public Dictionary<string, LikeWord> WordList { get; set; }
    }
}
