/*
 * Defines two word-entry shapes with the same properties. WordModel's constructor fills defaults
 * for a new entry: DataSource "Auto", source language "bn" and target language "en". BaseModel
 * sets nothing beyond its property initializers.
 */
using System;

namespace QuadeTia.Blogger.Models
{
    public class WordModel
    {
        /// <summary>
        /// Shared across all WordModel instances. Each constructor call takes the current value as
        /// ID and then increments it, so the first ID is 0.
        /// </summary>
        public static int ID_COUNTER = 0;

        public  string DataSource { get; set; }
        public  string SourceLanguage { get; set; }
        public  string TargetLanguage { get; set; }
        public  DateTime AddedOn { get; set; }
        public  DateTime? UpdatedOn { get; set; }
        public  string Parent { get; set; }
        public string Word { get; set; }
        public  string Pronounce { get; set; }
        public string Meaning { get; set; }
        public string POS { get; set; } = "n";
        public string Shift { get; set; } = "p";
        public string ItemKey{ get; set; }
        public long ID { get; set; }
        public int Hits { get; set; }

        public WordModel(string word)
        {
            // A fresh GUID per instance, unlike ID, which comes from a counter that lives only in
            // the running process.
            this.ItemKey =  Guid.NewGuid().ToString();
            this.Word = word;
            this.AddedOn = DateTime.Now;
            this.DataSource = "Auto";
            this.SourceLanguage = "bn";
            this.TargetLanguage = "en";
            this.Meaning = "";
            // Overrides the "n" initializer with an empty string, since property initializers run
            // before the constructor body.
            this.POS = "";
            Hits = 0;
            ID = ID_COUNTER++;
        }
    }

    public class BaseModel
    {
        public static int ID_COUNTER = 0;

        public string DataSource { get; set; }
        public string SourceLanguage { get; set; }
        public string TargetLanguage { get; set; }
        public DateTime AddedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public string Parent { get; set; }
        public string Word { get; set; }
        public string Pronounce { get; set; }
        public string Meaning { get; set; }
        public string POS { get; set; } = "n";
        public string Shift { get; set; } = "p";
        public string ItemKey { get; set; }
        public long ID { get; set; }
        public int Hits { get; set; }
    }
}
