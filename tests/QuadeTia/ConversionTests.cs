/*
 * Checks the QuadeTia.Core.Data extension methods: JSON and XML round trips and how they treat
 * null and empty input, number, text and date parsing, short codes and column labels, and the
 * dictionary and rating helpers.
 */
using System;
using System.Collections.Specialized;
using Newtonsoft.Json.Linq;
using QuadeTia.Core.Data;
using Xunit;

namespace Tests.QuadeTia
{
    public class ConversionTests
    {
        [Fact]
        public void JsonAndXmlRoundTrips()
        {
            var query = new SearchQuery { ID = "7", Query = "bhalo" };

            var json = query.ToJson();
            Assert.Equal("bhalo", json.ToInstance<SearchQuery>().Query);
            Assert.Equal("7", json.ToObject<SearchQuery>().ID);
            // Cast copies the matching properties and ignores the extra one.
            Assert.Equal("bhalo", new { ID = "7", Query = "bhalo", Extra = 1 }.Cast<SearchQuery>().Query);
            // Once both are parsed, ToHtmlJson gives the same JSON content as ToJson, even if the
            // raw text differs.
            Assert.Equal(JToken.Parse(json).ToString(), JToken.Parse(query.ToHtmlJson()).ToString());

            var xml = query.ObjectToXml();
            Assert.Equal("7", xml.XmlToObject<SearchQuery>().ID);
        }

        [Fact]
        public void JsonRules()
        {
            // Null serializes to "", and empty or null input deserializes to null, with no
            // exception.
            Assert.Equal("", ((object)null).ToJson());
            Assert.Equal("", ((object)null).ToHtmlJson());
            Assert.Null("".ToInstance<SearchQuery>());
            Assert.Null(((string)null).ToObject<SearchQuery>());
            Assert.Null(((object)null).Cast<SearchQuery>());
            Assert.Null("".XmlToObject<SearchQuery>());

            // A property left null is left out of the JSON.
            Assert.DoesNotContain("Query", new SearchQuery { ID = "1" }.ToJson());
            var parsed = "{\"On\":\"2020-01-02T03:04:05\"}".ToObject<JObject>();
            // Text that looks like a date stays a string; ToObject does not turn it into a date.
            Assert.Equal(JTokenType.String, parsed["On"].Type);
        }

        [Fact]
        public void NumbersTextAndDates()
        {
            Assert.Equal(12, "12".ToInt());
            // Text that does not parse gives 0, or null for the nullable variants.
            Assert.Equal(0, "x".ToInt());
            Assert.Equal(0L, "x".ToLong());
            // ToLong accepts values beyond the int range.
            Assert.Equal(5000000000L, "5000000000".ToLong());
            Assert.Null("x".ToNInt());
            Assert.Equal(3, "3".ToNInt());
            Assert.Null("x".ToNLong());
            Assert.Equal(1.5, "1.5".ToDouble());
            Assert.True("true".ToBool());
            // "yes" is false, while a nonzero number is true.
            Assert.False("yes".ToBool());
            Assert.True(2.ToBool());

            // Non-ASCII text survives the Base64 round trip.
            Assert.Equal("আমি", "আমি".ToBase64Encode().ToBase64Decode());
            // The text is cut to 3 characters and " ..." is added; text within the limit comes
            // back unchanged.
            Assert.Equal("abc ...", "abcdef".ShortenText(3));
            Assert.Equal("ab", "ab".ShortenText(3));
            Assert.Null(((string)null).ShortenText());
            // The cut at 5 falls inside "two" and is widened to take the whole word.
            Assert.Equal("one two", "one two\nthree".ShortendText(5));
            // The same cut, with the spaces removed.
            Assert.Equal("onetwo", "one two three".ShortendCompleteWordWithNoSpace(5));
            // Null gives "" here, while ShortenText keeps null.
            Assert.Equal("", ((string)null).ShortendText());
            Assert.Equal("b", "a[b]c".Substring("[", "]"));
            Assert.Null("abc".Substring("[", "]"));
            // Both markers must be present, or the result is null.
            Assert.Null("a[bc".Substring("[", "]"));
            Assert.Equal("a_b", "a/b".ToSafeFile());
            Assert.Equal("", ((string)null).ToSafeFile());

            var day = new DateTime(2020, 1, 2, 3, 4, 5);
            // Day, month and year joined by dashes; a null date gives "NoDate".
            Assert.Equal("02-01-2020", day.ToSafeDateString());
            Assert.Equal("NoDate", ((DateTime?)null).ToSafeDateString());
            Assert.Equal(day, day.ConvertDateTimeToTicks().ConvertTicksToDateTime());
            Assert.Equal(day, ((DateTime?)day).SafePublishDate());
            Assert.False(((DateTime?)null).IsPublished());
            Assert.Equal(day, "2020-01-02 03:04:05".ToNDate());
            // Text that does not parse gives the current time, not null.
            Assert.True(("bad".ToNDate().Value - DateTime.Now).Duration() < TimeSpan.FromMinutes(1));
            Assert.Equal(0L, new DateTime(2000, 1, 1).GetRandomResidue());
        }

        [Fact]
        public void ShortCodesAndColumnLabelsComeBack()
        {
            // 1 is "a", 36 is "9", and 37 is the first two-place label, "aa", so one place holds
            // 36 symbols. 0 gives "".
            Assert.Equal("a", 1.ColumnLabel());
            Assert.Equal("9", 36.ColumnLabel());
            Assert.Equal("aa", 37.ColumnLabel());
            Assert.Equal("", 0.ColumnLabel());
            // Each value from 1 to 2999 must come back from its label and from both short-code
            // forms.
            for (int i = 1; i < 3000; i++)
            {
                Assert.Equal(i, i.ColumnLabel().ColumnIndex());
                Assert.Equal(i, ((long)i).LongToShortCode().ShortCodeToLong());
                Assert.Equal(i, i.IntToShortCode().ShortCodeToLong());
            }
            // Zero, a value past seven digits and int.MaxValue also round-trip.
            Assert.Equal(9999999L, 9999999L.LongToShortCode().ShortCodeToLong());
            Assert.Equal(0L, 0L.LongToShortCode().ShortCodeToLong());
            Assert.Equal(10000005L, 10000005L.LongToShortCode().ShortCodeToLong());
            Assert.Equal(int.MaxValue, int.MaxValue.IntToShortCode().ShortCodeToLong());
        }

        [Fact]
        public void FlatNameValueListsThePublicProperties()
        {
            // Names and values are joined with "&" as in a query string; a null property gives an
            // empty value.
            Assert.Equal("ID=7&Query=", new SearchQuery { ID = "7" }.ToFlatNameValue());
            Assert.Equal("", ((object)null).ToFlatNameValue());
        }

        [Fact]
        public void DictionariesAndRatings()
        {
            var collection = new NameValueCollection { { "a", "1" }, { "b", "2" } };
            Assert.Equal("2", collection.ToDictionary()["b"]);
            // An enum maps its numeric values to names, so Google is key 1. A plain int is not an
            // enum and throws.
            Assert.Equal("Google", PushType.Google.ToDictionary()[1]);
            Assert.Throws<ArgumentException>(() => 5.ToDictionary());

            // 10 / 4 = 2.5. A null total or a count of 0 gives 0 instead of dividing.
            Assert.Equal(2.5, ((double?)10.0).AverageRating(4));
            Assert.Equal(0.0, ((double?)null).AverageRating(4));
            Assert.Equal(0.0, ((double?)10.0).AverageRating(0));
        }
    }
}
