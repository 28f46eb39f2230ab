/*
 * Static helpers that build padded storage file names, reduce strings to a small ASCII set or a
 * hyphenated slug, and make random letter strings and GUID-based keys. Each random helper seeds a
 * fresh Random from a new Guid hash, so calls share no state.
 */
using System;
using System.Linq;

namespace QuadeTia.Core.Data
{
    public class StringOperator
    {
        /// <summary>
        /// PadLeft only widens, so an id longer than ten digits stays whole, while the name part is
        /// cut to ten characters and the random part to six.
        /// </summary>
        public const int FILEID_LEN_PADDING = 10;
        public const int FILENAME_LEN_PADDING = 10;
        public const int UNIQUENAME_LEN_PADDING = 6;
        /// <summary>
        /// For fileId 42 and "Report.PDF" this yields "i0000000042o", then six random lowercase
        /// letters, then "xreport.pdf"; a name with no extension gets ".blob".
        /// </summary>
        public static string PaddedFileName(long fileId, string filename)
        {
            var idstring = fileId.ToString().PadLeft(FILEID_LEN_PADDING, '0');
            var ext = System.IO.Path.GetExtension(filename);
            var fn = System.IO.Path.GetFileNameWithoutExtension(filename);
            if (string.IsNullOrEmpty(fn))
            {
                fn = "";
            }
            else
            {
                fn = fn.ToLower();
            }
            if (string.IsNullOrEmpty(ext))
            {
                ext = ".blob";
            }
            else
            {
                ext = ext.ToLower();
            }
            int flen = fn.Length;
            var fncut = flen > FILENAME_LEN_PADDING ? fn.Substring(0, FILENAME_LEN_PADDING) : fn;
            // UniqueAlphaLowerString(16) returns 17 letters, so taking the first six never runs
            // short.
            var uniqueName = UniqueAlphaLowerString(16).ToLower().Substring(0, UNIQUENAME_LEN_PADDING);
            return "i" + idstring + "o" + uniqueName + "x" + fncut + ext;
        }
        /// <summary>
        /// Keeps only ASCII letters, digits, underscore and dot, then lowercases, so "My
        /// File(1).TXT" becomes "myfile1.txt"; a null input makes Regex.Replace throw.
        /// </summary>
        public static string RemoveSpecialButDotUnderscore(string original)
        {
            System.Text.RegularExpressions.Regex rgx = new System.Text.RegularExpressions.Regex("[^a-zA-Z0-9_.]");
            var str = rgx.Replace(original, "");
            return str.ToLower();
        }
        /// <summary>
        /// Returns limit plus one letters: one from the builder's starting character and one for
        /// each loop pass.
        /// </summary>
        public static string UniqueAlphaLowerString(int limit = 16)
        {
            var random = new Random(Guid.NewGuid().GetHashCode());
            var ch = "abcdefghijklmnopqrstuvwxyz";
            var len = ch.Length - 1;
            var builder =
               new System.Text.StringBuilder(ch[random.Next(len)].ToString() ?? "");
            for (int i = 0; i < limit; i++)
            {
                int index = random.Next(len);
                builder.Append(ch[index]);
            }
            return builder.ToString();
        }
        public static string UniqueAlphaNumeric(int limit = 16)
        {
            var random = new Random(Guid.NewGuid().GetHashCode());
            // The alphabet omits I, O, X, their lowercase forms and the digit 0.
            var ch = "ABCDEFGHJKLMNPQRSTUVWYZabcdefghjklmnpqrstuvwyz123456789";
            var len = ch.Length - 1;
            var builder =
               new System.Text.StringBuilder(ch[random.Next(len)].ToString() ?? "");
            for (int i = 0; i < limit; i++)
            {
                int index = random.Next(len);
                builder.Append(ch[index]);
            }
            return builder.ToString();
        }
        /// <summary>
        /// Null or empty gives an empty string; spaces become hyphens and newlines underscores, and
        /// other characters pass through.
        /// </summary>
        public static string UrlSafe(string title)
        {
            if (string.IsNullOrEmpty(title)) return "";
            return (title ?? "").Replace(" ", "-").Replace("\n", "_");
        }
        /// <summary>
        /// Emits one character per UTF-16 unit: a character is kept when its uppercase form is an
        /// ASCII digit, letter, dot or underscore, and otherwise becomes the letter at that
        /// uppercase code modulo 26, so a space (32) gives 'g'.
        /// </summary>
        public static string AsciifyName(string unicodeString)
        {
            var myChars = "abcdefghijklmnopqrstuvwxyz";
            string asciiString = "";
            foreach (var itm in unicodeString.ToList())
            {
                var askey = (int)Char.ToUpper(itm);
                if ((askey >= 48 && askey <= 57) || (askey >= 65 && askey <= 90) || askey == 46 || askey == 95)
                {
                    asciiString += itm.ToString();
                }
                else
                {
                    var mod = askey % myChars.Length;
                    asciiString += myChars[mod];
                }
            }
            return asciiString;
        }

        /// <summary>
        /// Same as AsciifyName except dot and underscore are mapped too, so '.' (46) becomes 'u'
        /// and '_' (95) becomes 'r'.
        /// </summary>
        public static string Asciify(string unicodeString)
        {
            var myChars = "abcdefghijklmnopqrstuvwxyz";
            string asciiString = "";
            foreach (var itm in unicodeString.ToList())
            {   
                var askey = (int)Char.ToUpper(itm);
                
                if ((askey >= 48 && askey <= 57) || (askey >= 65 && askey <= 90)){
                    asciiString += itm.ToString();
                
                }
                else
                {
                    var mod = askey % myChars.Length;
                    asciiString +=  myChars[mod];
                }
               
            }
            return asciiString;
        }
        public static string GetKey() { 
            return Guid.NewGuid().ToString().Replace("-","");
        }
        public static string GUID()
        {
          return Guid.NewGuid().ToString();
        }
        /// <summary>
        /// Appends a random lowercase string
        /// to the end of the given string.
        /// </summary>
        public static string UniqueName(string v)
        {
            return v + UniqueAlphaLowerString(10);
        }
    }
}
