/*
 * Holds the Bangla keyboard layout that the translator queries. Fill builds fixed character tables
 * in memory and then loads the key map and the joined-letter map from a JSON file into Keyboard.
 * That load also sets the shared currency symbol. Lookups search Keyboard.SingleKeyMap by key and
 * shift state, or Keyboard.JuktoKeyMap by pattern suffix, and return an empty CharacterModel when
 * nothing matches. Each lookup dereferences Keyboard, so a successful Fill must come first.
 * Constructing an instance makes it the static Default.
 */
namespace ZaldaRo.WindowsKeyMapper.Translator
{
    using ZaldaRo.WindowsKeyMapper.IO;
    using ZaldaRo.WindowsKeyMapper.Models;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using QuadeTia.Core;
    using QuadeTia.Core.Data;

    public class KeyboardLayout
    {
        #region Statics
        /// <summary>
        /// Set by the constructor, so it points to whichever instance was created last.
        /// </summary>
        public static KeyboardLayout Default { get; set; }

        /// <summary>
        /// Despite the region name these are per-instance fields. InitializeStaticMap fills them,
        /// so they stay null until Fill runs.
        /// </summary>
        public string[] VOWEL_KARS;
        public string[] VOWELS;
        public string[] NUMBERS;
        public string[] CONSOTANTS;
        /// <summary>
        /// Maps a letter to the letter that a following h produces; GetHEquivalent reads it.
        /// </summary>
        public Dictionary<string, string> H_CONSOTANTS;
        public Dictionary<string, string> MATRA_CONSOTANTS;
        public Dictionary<string, string> JUKTO_CONSOTANTS;

        public LayoutModel Keyboard { get; set; }
        #endregion

        /// <summary>
        /// Both paths are relative, so they resolve against the process's current directory.
        /// InitializeAvroKeyboard reads the JSON path.
        /// </summary>
        public string AVRO_LAYOUT_FILE_1 = @".\Translator\avro.json";
        public string AVRO_JUKTO_FILE_2 = @".\Translator\Jukto.csv";

        public string Name { get; set; } = "QWERT";

        public KeyboardLayout()
        {
            Default = this;
        }

        /// <summary>
        /// Becomes true only after the JSON layout loads without throwing.
        /// </summary>
        bool loaded = false;

        /// <summary>
        /// We want the app to load immediately to get more time sync with desktop
        /// So lazily fetching keyboard.. no worries those static variables are already in Loaded State
        /// </summary>
        public void Fill()
        {
            // Loading runs until it succeeds once; after a failed JSON load the next call tries
            // again.
            if (!loaded)
            {
                // The fixed tables are rebuilt on every attempt and before the file load, so they
                // are filled even when the load fails.
                InitializeStaticMap();
                try
                {
                    InitializeAvroKeyboard();
                    loaded = true;
                }
                catch (Exception ex)
                {
                    // A bad or missing layout file is logged and left unloaded, so Fill reads it
                    // again; until then Keyboard may be null or partly checked.
                    Diagnostic.Console.WriteLine(ex.ToString());
                }
            }
        }

        public void InitializeStaticMap()
        {
            // Holds the kar signs plus three extra marks. IsKarMatra tests membership by exact
            // string.
            this.VOWEL_KARS = new string[]
            {
                // Kar
                BanglaKeys.Instance.KA,
                BanglaKeys.Instance.KI,
                BanglaKeys.Instance.KII,
                BanglaKeys.Instance.KU,
                BanglaKeys.Instance.KUU,
                BanglaKeys.Instance.KE,
                BanglaKeys.Instance.KEI,
                BanglaKeys.Instance.KO,
                BanglaKeys.Instance.KOU,
                BanglaKeys.Instance.KRI,

                // Shortcut
                BanglaKeys.Instance.KNG,
                BanglaKeys.Instance.BISARGA,
                BanglaKeys.Instance.CHANDRABINDU
            };

            this.VOWELS = new string[] { "অ", "আ", "ই", "ঈ", "উ", "ঊ", "ঋ", "এ", "ঐ", "ও", "ঔ" };
            this.NUMBERS = new string[] { "১", "২", "৩", "৪", "৫", "৬", "৭", "৮", "৯", "০" };
            this.CONSOTANTS = new string[]
            {
                "ক", "খ", "গ", "ঘ", "ঙ",
                "চ", "ছ", "জ", "ঝ", "ঞ",
                "ট", "ঠ", "ড", "ঢ", "ণ",
                "ত", "থ", "দ", "ধ", "ন",
                "প", "ফ", "ব", "ভ", "ম",
                "য", "র", "ল", "শ", "ষ",
                "স", "হ",

                "য়",
            };
            // Pairs each independent vowel except অ with its sign from BanglaKeys.
            this.MATRA_CONSOTANTS = new Dictionary<string, string>();
            this.MATRA_CONSOTANTS["আ"] = BanglaKeys.Instance.KA;
            this.MATRA_CONSOTANTS["ই"] = BanglaKeys.Instance.KI;
            this.MATRA_CONSOTANTS["ঈ"] = BanglaKeys.Instance.KII;
            this.MATRA_CONSOTANTS["উ"] = BanglaKeys.Instance.KU;
            this.MATRA_CONSOTANTS["ঊ"] = BanglaKeys.Instance.KUU;
            this.MATRA_CONSOTANTS["ঋ"] = BanglaKeys.Instance.KRI;
            this.MATRA_CONSOTANTS["এ"] = BanglaKeys.Instance.KE;
            this.MATRA_CONSOTANTS["ঐ"] = BanglaKeys.Instance.KEI;
            this.MATRA_CONSOTANTS["ও"] = BanglaKeys.Instance.KO;
            this.MATRA_CONSOTANTS["ঔ"] = BanglaKeys.Instance.KOU;

            #region H very special cookie
            // Each key maps to what typing h after it yields, such as ক to খ or স to শ. Chains
            // like স → শ → ষ exist, but GetHEquivalent applies only one step per h.
            this.H_CONSOTANTS = new Dictionary<string, string>
            {
                { "ক", "খ" },
                { "গ", "ঘ" },
                { "চ", "ছ" },
                { "জ", "ঝ" },
                { "ট", "ঠ" },
                { "ড", "ঢ" },
                { "ত", "থ" },
                { "থ", "দ" },
                { "দ", "ধ" },
                { "প", "ফ" },
                { "ব", "ভ" },
                { "র", "ড়" },
                { "ড়", "ঢ়" },
                { "শ", "ষ" },
                { "স", "শ" }
            };
            #endregion

            #region Jukto very special cookie
            this.JUKTO_CONSOTANTS = new Dictionary<string, string>
            {
                { "ক", "খ" },
                { "গ", "ঘ" },
                { "চ", "ছ" },
                { "জ", "ঝ" },
                { "ট", "ঠ" },
                { "ড", "ঢ" },
                { "ত", "থ" },
                { "থ", "দ" },
                { "দ", "ধ" },
                { "প", "ফ" },
                { "ব", "ভ" },
                { "র", "ড়" },
                { "ড়", "ঢ়" },
                { "শ", "ষ" },
                { "স", "শ" }
            };
            #endregion
        }

        public LayoutModel InitializeAvroKeyboard()
        {
            // If the reader returns null, the Currency check below throws, and Fill catches and
            // logs it.
            this.Keyboard = this.AVRO_LAYOUT_FILE_1.ReadFromJsonFile<LayoutModel>();

            // "ban" selects TAKA. Empty, "inr" or any other value selects RUPEE. This writes a
            // global on BanglaKeys.Instance, so the most recently loaded layout decides it.
            if (string.IsNullOrEmpty(Keyboard.Currency))
            {
                BanglaKeys.Instance.CURRENCY = BanglaKeys.Instance.RUPEE;
            }
            else if (Keyboard.Currency == "inr")
            {
                BanglaKeys.Instance.CURRENCY = BanglaKeys.Instance.RUPEE;
            }
            else if (Keyboard.Currency == "ban")
            {
                BanglaKeys.Instance.CURRENCY = BanglaKeys.Instance.TAKA;
            }
            else
            {
                BanglaKeys.Instance.CURRENCY = BanglaKeys.Instance.RUPEE;
            }

            // Each single-key entry must have a non-empty Akshar. The first one without it aborts
            // the load, puts the entry's JSON in the message and leaves loaded false, while
            // Keyboard stays assigned.
            foreach (KeyLayoutTemplate2 item in Keyboard.SingleKeyMap)
            {
                if (string.IsNullOrEmpty(item.Translation.Akshar.ToCharacter()))
                {
                    throw new Exception("Layout is not in right composition. Key " + item.ToJson());
                }
            }

            return Keyboard;
        }

        public string GuessEnglish(string translated)
        {
            // Reverse lookup in which the last entry whose Akshar equals the text wins. No match
            // returns a space, and a match with a null Character returns an empty string.
            var key = Keyboard.SingleKeyMap.Where(x => x.Translation.Akshar.ToCharacter() == translated).LastOrDefault();
            if (key != null)
            {
                return key.Key.Character ?? ""; // This should be the key
            }
            else
            {
                return " "; // Anyway return a space
            }
        }

        public CharacterModel GetJuktoByDefinedCombination(string[] patterns)
        {
            // The pieces are joined and matched by suffix, and the longest matching pattern wins.
            // With entries "s" and "ks", input ["k","s"] gives "ks". OrderBy is stable, so among
            // equal lengths the later table entry wins.
            string pattern = string.Join("", patterns);
            List<JuktoAkhsarTemplate> table = Keyboard.JuktoKeyMap.Where(x => pattern.EndsWith(x.Pattern)).ToList();
            JuktoAkhsarTemplate definedJukto = table.OrderBy(x => x.Pattern.Length).LastOrDefault();
            if (definedJukto != null)
            {
                // Letter and Continue come from the table entry. The Continue flag tells
                // HandleConsonant whether to close the sequence.
                return new CharacterModel(definedJukto.Akshar.ToCharacter())
                {
                    Letter = definedJukto.Pattern,
                    Continue = definedJukto.Continue
                };
            }
            return new CharacterModel();
        }

        /// <summary>
        /// Get's Key by user defined Character combination
        /// e.g. jh => {
        ///     "Key": {
        ///         "Key": "J",
        ///         "Shift": false
        ///     },
        ///     "Translation": {
        ///         "Letter": "jh",
        ///         "Akshar": "ঢ়",
        ///         "AkkharCode": "09dd",
        ///         "Halant": false,
        ///         "KarOrDirgho": false,
        ///         "Kar": false,
        ///         "Swar": false,
        ///         "KeyCode": 74,
        ///         "Backspace": false,
        ///         "Space": false,
        ///         "Escape": false,
        ///         "Dirgho": false,
        ///         "Special": false,
        ///         "Type": 1,
        ///         "State": 0,
        ///         "LastHit": "0001-01-01T00:00:00",
        ///         "Continue": false
        ///     }
        ///}
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public KeyLayoutTemplate2 GetConfiguredKey(VirtualKeyArgs key)
        {
            // Returns the raw entry, or null, for the key with the same shift state. Unlike
            // GetMappedKey, it does not substitute an empty model.
            KeyLayoutTemplate2 data = null;
            if (key.IsCapital())
            {
                data = this.Keyboard.SingleKeyMap.Where(x => x.Key.Key == key.Key && x.Key.IsCapital()).FirstOrDefault();
            }
            else
            {
                data = this.Keyboard.SingleKeyMap.Where(x => x.Key.Key == key.Key && !x.Key.IsCapital()).FirstOrDefault();
            }
            return data;
        }

        public CharacterModel GetMappedKey(VirtualKeyArgs key, bool capitalize = false)
        {
            KeyLayoutTemplate2 data = null;
            // Passing capitalize = true forces the shifted entry even for an unshifted event. The
            // first match wins, and no match gives an empty CharacterModel.
            if (key.IsCapital() || capitalize)
            {
                data = this.Keyboard.SingleKeyMap.Where(x => x.Key.Key == key.Key && x.Key.IsCapital()).FirstOrDefault();
            }
            else
            {
                data = this.Keyboard.SingleKeyMap.Where(x => x.Key.Key == key.Key && !x.Key.IsCapital()).FirstOrDefault();
            }

            if (data != null)
            {
                return data.Translation;
            }
            else
            {
                return new CharacterModel();
            }
        }

        public CharacterModel GetMappedKey(Keys key, bool capital = false)
        {
            // This overload takes a bare Keys value and compares shift state exactly against
            // capital.
            KeyLayoutTemplate2 data = this.Keyboard.SingleKeyMap.Where(x => x.Key.Key == key && x.Key.IsCapital() == capital).FirstOrDefault();
            if (data != null)
            {
                return data.Translation;
            }
            else
            {
                return new CharacterModel();
            }
        }

        public string ToStringEquivalent(Keys key)
        {
            // Wraps the key's keyword from HookedKeysTable in braces. An unlisted key gives an
            // empty string.
            var stringEquivalent = HookedKeysTable.KeyStringEquivalents.Where(x => x.VK == key).FirstOrDefault();
            return stringEquivalent == null ? "" : "{" + stringEquivalent.Keyword + "}";
        }

        public CharacterModel GetHEquivalent(string name)
        {
            // Tries the whole string first, then only its last char, so longer output ending in a
            // listed letter still maps. Letter keeps the full input either way. An empty input
            // yields '\0', which is not a key, so the result is empty.
            if (this.H_CONSOTANTS.ContainsKey(name))
            {
                var akshar = this.H_CONSOTANTS[name];
                return new CharacterModel(akshar) { Letter = name };
            }
            else
            {
                string lastChar = name.LastOrDefault().ToString() ?? "";
                if (this.H_CONSOTANTS.ContainsKey(lastChar))
                {
                    var akshar = this.H_CONSOTANTS[lastChar];
                    return new CharacterModel(akshar) { Letter = name };
                }
                else
                {
                    return new CharacterModel();
                }
            }
        }

        // All Confifured Keys
        // Available only in C#6.0+ :)
        public string GetKeyEquivalent(Keys key) => ToStringEquivalent(key);

        public bool IsVowel(string word)
        {
            // Exact whole-string match. Enumerable.Contains throws on a null source, so this and
            // IsKarMatra fail if called before Fill.
            return this.VOWELS.Contains(word);
        }

        public bool IsKarMatra(string word)
        {
            return this.VOWEL_KARS.Contains(word);
        }

        public bool IsConsonant(string word)
        {
            // Empty input is checked as-is and returns false. Otherwise only the last char is
            // tested, so a consonant followed by a sign fails, while a sign followed by a
            // consonant passes.
            if (word.Length == 0)
            {
                return this.CONSOTANTS.Contains(word);
            }
            else
            {
                return this.CONSOTANTS.Contains(word.LastOrDefault().ToString() ?? ""); // Last char
            }
        }
    }
}
