/*
 * Static extension helpers for parsing text into numbers with fallbacks, a base-36 encoding with
 * no zero digit, text trimming, JSON and XML conversion, and date, enum and file-name helpers.
 * Every JSON method gets its settings from UpdateJsonSerializerSettings, so the resolver,
 * converters and null handling are set in one place. Short codes are made by LongToShortCode,
 * which adds BASICNUMBER and then calls ToAlpha. ShortCodeToLong reverses this through ToNumeric.
 * The static fields are public and mutable, so encoding and decoding agree only while ALPHASET and
 * CountBase stay the same between the two calls.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace QuadeTia.Core.Data
{
    public static class DataExtensions
    {
        /// <summary>
        /// Digit table for the base-36 codes: the character at position n stands for digit value n
        /// + 1, so ALPHASET must keep exactly CountBase characters for encoders and decoders to
        /// agree.
        /// </summary>
        public static string ALPHASET = "abcdefghijklmnopqrstuvwxyz0123456789";
        public static string ALPHASET_SPACE = "abcdefghijklmnopqrstuvwxyz_";
        /// <summary>
        /// Radix used by ColumnLabel, ColumnIndex, ToAlpha and ToNumeric; it must equal ALPHASET's
        /// length.
        /// </summary>
        public static int CountBase = 36;
        /// <summary>
        /// Offset added before encoding short codes and removed again when decoding them.
        /// </summary>
        public static long BASICNUMBER = 10000000;

        public const int numberOfNumbersNeeded = 100;
        public const int numberOfBytesNeeded = sizeof(Int64);

        public static int ShortLength = 20;


        /// <summary>
        /// Sets the shared JSON options on the given settings object, or on a new one when null,
        /// and returns that same object. Converters is replaced, not appended to, so any converters
        /// the caller had set are dropped. Each call builds a new list and new resolver and
        /// converter instances, so a caller can change the returned settings without affecting
        /// other calls.
        /// </summary>
        public static JsonSerializerSettings UpdateJsonSerializerSettings(JsonSerializerSettings settings = null)
        {

            if (settings == null)
            {
                settings = new JsonSerializerSettings();
            }

            // Resets Required on every property, so JSON that lacks a member marked as required
            // still deserializes.
            settings.ContractResolver = new NeverRequiredContractResolver();
            // Date-like strings stay strings instead of being turned into DateTime values when
            // they are read as untyped tokens.
            settings.DateParseHandling = DateParseHandling.None;
            settings.Converters = new List<JsonConverter> { new FixedIsoDateTimeOffsetConverter() };
            // When writing, null members are left out, and a loop back to an object that is
            // already being written is skipped instead of throwing.
            settings.NullValueHandling = NullValueHandling.Ignore;
            settings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;

            return settings;
        }

        public static RandomNumberGenerator GeRandom()
        {
            RandomNumberGenerator rng = RandomNumberGenerator.Create();

            for (int i = 0; i < numberOfNumbersNeeded; i++)
            {
                byte[] indexBytes = new byte[numberOfBytesNeeded];
                rng.GetBytes(indexBytes);
            }

            return rng;
        }

        /// <summary>
        /// Returns the number of ticks (100-nanosecond units) between the fixed base date built
        /// below and the given time, ignoring DateTimeKind; times before the base date give a
        /// negative result.
        /// </summary>
        public static long GetRandomResidue(this DateTime current)
        {
            var tick = current.Ticks;
            var res = new DateTime(2000, 1, 1).Ticks;

            return tick - res;
        }

        /// <summary>
        /// Int64.TryParse writes 0 into lval when parsing fails, including for null input, so
        /// unparsable text yields 0.
        /// </summary>
        public static long ToLong(this string val)
        {
            var lval = Int64.MinValue;
            Int64.TryParse(val, out lval);
            return lval;
        }

        /// <summary>
        /// Unlike ToInt, a failed parse is reported as null instead of as a number.
        /// </summary>
        public static int? ToNInt(this string s)
        {
            int i;
            if (int.TryParse(s, out i)) return i;
            return null;
        }
        public static long? ToNLong(this string s)
        {
            long i;
            if (long.TryParse(s, out i)) return i;
            return null;
        }
        /// <summary>
        /// A failed parse leaves 0, so IpToInt counts a non-numeric octet as 0.
        /// </summary>
        public static int ToInt(this string val)
        {
            var ival = Int32.MinValue;
            Int32.TryParse(val, out ival);
            return ival;
        }
        /// <summary>
        /// A failed parse leaves 0; parsing follows the current culture's number format.
        /// </summary>
        public static double ToDouble(this string val)
        {
            var dval = Double.MinValue;
            Double.TryParse(val, out dval);
            return dval;
        }

        /// <summary>
        /// Only text that Boolean.TryParse recognizes, such as "true" or "False", can give true;
        /// anything else, including null, gives false.
        /// </summary>
        public static bool ToBool(this string val)
        {
            var bval = false;
            Boolean.TryParse(val, out bval);
            return bval;
        }
        /// <summary>
        /// Keeps the first size characters and appends " ...", so a shortened result is size + 4
        /// characters long; null or empty input comes back unchanged.
        /// </summary>
        public static string ShortenText(this string content, int size = 100)
        {
            if (string.IsNullOrEmpty(content)) return content;
            if (content.Length < size) return content;
            content = content.Substring(0, size) + " ...";
            return content;
        }
        public static long ConvertDateTimeToTicks(this DateTime dtInput)
        {
            return dtInput.Ticks;
        }

        /// <summary>
        /// Ticks outside the range DateTime supports make the constructor throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static DateTime ConvertTicksToDateTime(this long lticks)
        {
            DateTime dtDateTime = new DateTime(lticks);

            return dtDateTime;

        }
        /// <summary>
        /// Turns a positive number into a base-36 label over ALPHASET in which 'a' is 1 and there
        /// is no zero digit; 0 and negative numbers give an empty string. For 37 the modulo is 0,
        /// giving 'a', and the dividend becomes 1, giving 'a' again, so the result is "aa"; 36
        /// gives "9".
        /// </summary>
        public static string ColumnLabel(this int col)
        {
            var dividend = col;
            string columnName = String.Empty;
            while (dividend > 0)
            {
                // Subtracting 1 first maps the remainders onto ALPHASET positions 0 to 35, and
                // this is what removes the zero digit.
                int modulo = (dividend - 1) % CountBase;
                columnName = ALPHASET[modulo] + columnName;
                dividend = (dividend - modulo) / CountBase;

            }
            return columnName;
        }

        /// <summary>
        /// Reverses ColumnLabel: each character counts as its ALPHASET position plus one, weighted
        /// by 36 to the power of its distance from the end, so "aa" is 1*36 + 1 = 37. A character
        /// that is not in ALPHASET, uppercase letters included, adds 0; null input throws.
        /// </summary>
        public static int ColumnIndex(this string colLabel)
        {

            int sum = 0;

            for (int i = 0, j = colLabel.Count() - 1; i < colLabel.Count(); i++, j--)
            {
                var let = colLabel[i];
                int x = ALPHASET.IndexOf(let.ToString(), StringComparison.Ordinal) + 1;
                sum += (x * (Int32)Math.Pow(CountBase, j));
            }
            return sum;
        }

        /// <summary>
        /// Convert Large Long to Short
        /// </summary>
        public static string ToAlpha(this long col)
        {
            // Uses the same step as ColumnLabel on a long value: 38 gives 'b' and then 'a', so the
            // result is "ab", and values of 0 or less give an empty string.
            var dividend = col;
            string columnName = String.Empty;
            while (dividend > 0)
            {
                long modulo = (dividend - 1) % CountBase;
                columnName = ALPHASET[(int)modulo] + columnName;
                dividend = (dividend - modulo) / CountBase;

            }
            return columnName;
        }

        /// <summary>
        /// Encode Long Int numbers to Alpha String
        /// </summary>
        public static string LongToShortCode(this long randLongNumber)
        {
            // Every value is shifted up by BASICNUMBER, so codes have a steady minimum length and
            // ShortCodeToLong can take the shift off again.
            var num = BASICNUMBER + randLongNumber;
            return ToAlpha(num);
        }

        /// <summary>
        /// Encode Int Number to Alpha String
        /// </summary>
        public static string IntToShortCode(this int randLongNumber)
        {
            // The int is widened to long before the offset is added, so int.MaxValue cannot
            // overflow here; values at or below -BASICNUMBER encode as an empty string.
            var num = BASICNUMBER + randLongNumber;
            return ToAlpha(num);
        }

        /// <summary>
        /// Convert Code to Long Number
        /// </summary>
        public static long ShortCodeToLong(this string code)
        {
            // Undoes the shift that LongToShortCode and IntToShortCode add.
            var val = ToNumeric(code);
            // Values below BASICNUMBER are returned without removing the shift, so a code not made
            // by the encoders decodes to its raw value, for example "ab" to 38.
            var num = val >= BASICNUMBER ? val - BASICNUMBER : val;
            return num;
        }




        /// <summary>
        /// Returns the text between the first StartString and the next EndString, or null when
        /// either is missing.
        /// </summary>
        public static string Substring(this string str, string StartString, string EndString)
        {
            if (str.Contains(StartString))
            {
                int Start = str.IndexOf(StartString) + StartString.Length;
                // The search for EndString starts just after StartString, so characters inside
                // StartString are never taken as the end; only the first StartString is used.
                int End = str.IndexOf(EndString, Start);
                return End < 0 ? null : str.Substring(Start, End - Start);
            }
            else
            { return null; }
        }

        /// <summary>
        /// Long counterpart of ColumnIndex and the inverse of ToAlpha: "ab" gives 1*36 + 2 = 38,
        /// and characters not in ALPHASET add 0.
        /// </summary>
        public static long ToNumeric(this string alpha)
        {

            long sum = 0;

            for (int i = 0, j = alpha.Count() - 1; i < alpha.Count(); i++, j--)
            {
                var let = alpha[i];
                int x = ALPHASET.IndexOf(let.ToString(), StringComparison.Ordinal) + 1;
                sum += (x * (long)Math.Pow(CountBase, j));
            }
            return sum;
        }

        /// <summary>
        /// Never returns null: on any parse failure, including null input, the exception message
        /// goes to Debug output and the current local time is returned. Parsing follows the current
        /// culture.
        /// </summary>
        public static DateTime? ToNDate(this string dateval)
        {
            DateTime? ret = DateTime.Now;
            try
            {
                ret = DateTime.Parse(dateval);
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Cant execute the method. Reason: " + ex.Message);
            }
            return ret;

        }

        /// <summary>
        /// Rebuilds the text from words split on spaces or newlines, skipping empty pieces, and
        /// stops adding words once the length reaches lenght. The last word is added whole, so the
        /// result can run past lenght. With lenght 5, "hello world" stops after " hello" (6
        /// characters) and returns "hello".
        /// </summary>
        public static string ShortendText(this string plaintext, int lenght = 400)
        {
            if (string.IsNullOrEmpty(plaintext)) return "";
            var words = plaintext.Split(" \n".ToCharArray()).ToList();
            var buildr = "";
            foreach (var w in words)
            {
                if (string.IsNullOrEmpty(w)) continue;

                if (buildr.Length < lenght)
                {
                    buildr = buildr + " " + w;
                }
            }
            return buildr.Trim();
        }

        /// <summary>
        /// Uses the same cut-off rule as ShortendText but joins the words with no separator, so "ab
        /// cd" becomes "abcd".
        /// </summary>
        public static string ShortendCompleteWordWithNoSpace(this string plaintext, int lenght = 400)
        {
            if (string.IsNullOrEmpty(plaintext)) return "";
            var words = plaintext.Split(" \n".ToCharArray()).ToList();
            var buildr = "";
            foreach (var w in words)
            {
                if (string.IsNullOrEmpty(w)) continue;

                if (buildr.Length < lenght)
                {
                    buildr += w;
                }
            }
            return buildr.Trim();
        }

        /// <summary>
        /// Joins every public instance property as Name=Value with '&amp;', using each value's
        /// ToString; values are not URL-encoded, and a null value leaves just "Name=".
        /// </summary>
        public static string ToFlatNameValue(this object obj)
        {
            if (obj == null) return string.Empty;
            var props = obj.GetType().GetProperties();

            return string.Join("&", props.Select(p => p.Name + "=" + p.GetValue(obj)));
        }

        /// <summary>
        /// Null returns default(T); any other text is read with the shared settings, so members
        /// marked as required may be absent.
        /// </summary>
        public static T ToObject<T>(this string json)
        {
            if (json == null) return default(T);
            var settings = UpdateJsonSerializerSettings(null);
            var ins = JsonConvert.DeserializeObject<T>(json, settings);
            return ins;
        }

        /// <summary>
        /// Writes indented JSON with the shared settings, so null members are omitted and reference
        /// loops are skipped; null input gives an empty string, not "null".
        /// </summary>
        public static string ToJson(this object obj)
        {
            if (obj == null) return string.Empty;

            var settings = UpdateJsonSerializerSettings(null);
            var val = JsonConvert.SerializeObject(obj, Newtonsoft.Json.Formatting.Indented, settings);
            return val;
        }




        /// <summary>
        /// Uses the same settings and indentation as ToJson.
        /// </summary>
        public static string ToJsonIgnoreCase(this object obj)
        {
            if (obj == null) return string.Empty;

            var settings = UpdateJsonSerializerSettings(null);
            string val = JsonConvert.SerializeObject(obj, Newtonsoft.Json.Formatting.Indented, settings);
            return val;
        }

        public static string ToHtmlJson(this object obj)
        {
            if (obj == null) return string.Empty;

            var settings = UpdateJsonSerializerSettings(null);
            // Clearing is allowed because UpdateJsonSerializerSettings built a new list for this
            // call. As a result CaseSensitiveDeserializer is the only converter, and
            // FixedIsoDateTimeOffsetConverter does not apply here.
            settings.Converters.Clear();
            settings.Converters.Add(new CaseSensitiveDeserializer());
            string val = JsonConvert.SerializeObject(obj, Newtonsoft.Json.Formatting.Indented, settings);
            return val;
        }

        public static T ToInstance<T>(this string input)
        {
            // Unlike ToObject, an empty string also returns default(T).
            if (string.IsNullOrEmpty(input)) return default(T);

            var settings = UpdateJsonSerializerSettings(null);
            var rets = JsonConvert.DeserializeObject<T>(input, settings);
            return rets;

        }

        /// <summary>
        /// Copies a model into a new T by writing it to JSON and reading it back. Members are
        /// matched by JSON name, and anything that T lacks is dropped.
        /// </summary>
        public static T Cast<T>(this object model)
        {
            if (model == null) return default(T);

            var jsm = ToJson(model);
            var settings = UpdateJsonSerializerSettings(null);
            var ret = JsonConvert.DeserializeObject<T>(jsm, settings);

            return ret;

        }


        /// <summary>
        /// Null or empty XML returns null; malformed XML, or a root element that does not match T,
        /// makes XmlSerializer throw InvalidOperationException.
        /// </summary>
        public static T XmlToObject<T>(this string xml) where T : class
        {                      
            if (string.IsNullOrEmpty(xml)) { return null; }
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringReader reader = new StringReader(xml))
            {
                return (T)(serializer.Deserialize(reader));
            }
        }

        /// <summary>
        /// A new XmlSerializer is built on each call, and because a StringWriter reports UTF-16,
        /// the XML declaration names that encoding.
        /// </summary>
        public static string ObjectToXml<T>(this T input) where T : class
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, input);
                return writer.ToString();
            }
        }

        /// <summary>
        /// A key with several values maps to them joined by commas, which is how the
        /// NameValueCollection indexer returns them.
        /// </summary>
        public static IDictionary<string, string> ToDictionary(this NameValueCollection source)
        {
            return source.AllKeys.ToDictionary(k => k, k => source[k]);
        }

        /// <summary>
        /// Returns 0 when total is null or not positive, or when count is not positive; otherwise
        /// returns the mean, so total 9 and count 2 give 4.5.
        /// </summary>
        public static double AverageRating(this double? total, int count)
        {
            double rate = 0.0;
            if (total > 0.0 && count > 0)
            {
                rate = total.Value / count;
            }
            return rate;
        }


        /// <summary>
        /// A missing date becomes the current local time as of each call.
        /// </summary>
        public static DateTime SafePublishDate(this DateTime? PublishDate)
        {
            if (PublishDate.HasValue)
            {
                return PublishDate.Value;
            }
            else
            {
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Writes a two-digit day and month and a four-digit year, separated by hyphens; null
        /// becomes the text "NoDate".
        /// </summary>
        public static string ToSafeDateString(this DateTime? date)
        {
            if (date.HasValue)
            {
                return date.Value.ToString("dd-MM-yyyy");
            }
            else
            {
                return "NoDate";
            }
        }

        public static string ToSafeDateString(this DateTime date)
        {
            return date.ToString("dd-MM-yyyy");
        }

        public static bool IsPublished(this DateTime? PublishDate)
        {
            return PublishDate.HasValue;
        }


        /// <summary>
        /// Remove all the unsafe chars from the filename.
        /// </summary>
        public static string ToSafeFile(this string filename)
        {
            if (filename == null)
                return "";
            // Each character the platform reports as invalid in file names becomes '_', one
            // underscore per character, so "a:b" gives "a_b" where ':' is invalid.
            return string.Join("_", filename.Split(Path.GetInvalidFileNameChars()));
        }

        /// <summary>
        /// Plain Title 
        /// </summary>
        public static string PlainTitle(this string Title)
        {
            // Spaces become hyphens and newlines become underscores; all other characters stay as
            // they are.
            if (Title == null) return ""; var UrlFriendly = Title.Replace(" ", "-").Replace("\n", "_"); return UrlFriendly;
        }

        /// <summary>
        /// Encode a string
        /// </summary>
        public static string ToBase64Encode(this string text)
        {
            // Base64-encodes the UTF-8 bytes of the text; null text makes GetBytes throw.
            var coded = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(text)); return coded;
        }

        /// <summary>
        /// Decode a string
        /// </summary>
        public static string ToBase64Decode(this string text)
        {
            // Text that is not valid Base64 throws FormatException.
            var coded = System.Convert.FromBase64String(text);
            string decoded = System.Text.Encoding.UTF8.GetString(coded); return decoded;
        }


        /// <summary>
        /// Convert an int to bool! 0=false, >0=true
        /// </summary>
        public static bool ToBool(this int number)
        {
            // Negative numbers also give false.
            return (number > 0);
        }

        /// <summary>
        /// Only the type parameter matters, because the argument's value is never read. Maps each
        /// enum value's integer to its name. Unboxing with (int) needs an enum whose underlying
        /// type is int; any other underlying type throws InvalidCastException.
        /// </summary>
        public static Dictionary<int, string> ToDictionary<T>(this T enumType)
        {
            if (!typeof(T).IsEnum) throw new ArgumentException("Type must be an enum");
            var enums = Enum.GetValues(typeof(T));
            var dict = new Dictionary<int, string>();

            foreach (var e in enums)
                dict[(int)e] = e.ToString();

            return dict;
        }

    }
}
