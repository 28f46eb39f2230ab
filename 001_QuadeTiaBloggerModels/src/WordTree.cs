/*
 * Links a word to the words after and before it; both lists start empty.
 */
using System.Collections.Generic;

namespace QuadeTia.Blogger.Models {
    public class WordTree {
        public LikeWord Word { get; set; }

        public List<WordTree> NextWords { get; set; } = new List<WordTree>();
        public List<WordTree> PreviousWords { get; set; } = new List<WordTree>();
    }
}
