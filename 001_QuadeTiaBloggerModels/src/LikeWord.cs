/*
 * Holds one word with ranking metadata; the constructor sets the rank to 1 and uses the creation
 * time's ticks as the ID.
 */
using System;

namespace QuadeTia.Blogger.Models {
    public class LikeWord {
        /// <summary>
        /// Size is the word's character count, so a null word makes this constructor throw.
        /// </summary>
        public LikeWord(string word) {
            Word = word;
            On = DateTime.Now;
            ID = On.Ticks;
            Source = "Auto";
            POS = "1";
            Rank = 1;
            Size = Word.Length;
        }

        public long ID { get; set; }
        public int Rank { get; set; }
        public int Size { get; set; }
        public string Word { get; set; }
        public string POS { get; set; }
        public string Script { get; set; }
        public string Source { get; set; }
        public DateTime On { get; set; }

        public LikeWord SetRank(int rank) {
            Rank = rank;
            return this;
        }

        public void SetSyllableCount(int count) {
            Size = Word.Length;
        }
    }
}
