/*
 * Checks the Avro phonetic translator and the KeyboardLayout it reads. Type sends the events from
 * Program.ToKeyEvents for a text, plus any extra virtual keys, through a fresh AvroKeyTranslator
 * over a filled layout. Program.Type then folds the resulting key strokes into the final text. The
 * cases cover vowel and kar forms, h-forms, conjuncts, digits, keys that end a conjunct, layout
 * lookups, and a rejected layout file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ZaldaRo.WindowsKeyMapper.Example;
using ZaldaRo.WindowsKeyMapper.Models;
using ZaldaRo.WindowsKeyMapper.Translator;
using Xunit;

namespace Tests
{
    public class TranslatorTests
    {
        /// <summary>
        /// Each call builds and fills a new layout, so no test sees another test's layout object.
        /// </summary>
        private static KeyboardLayout FilledLayout()
        {
            var layout = new KeyboardLayout();
            layout.Fill();
            return layout;
        }

        private static string Type(string text, params Keys[] more)
        {
            // The extra keys follow the text's events, so Back or Escape acts on what was just
            // typed.
            var keys = Program.ToKeyEvents(text).Concat(more.Select(x => new VirtualKeyArgs(x)));
            return Program.Type(new AvroKeyTranslator(FilledLayout()), keys);
        }

        [Fact]
        public void TypingPhoneticKeysGivesBanglaText()
        {
            Assert.Equal("আমি বাংলায় গান গাই", Type("ami banglay gan gai"));
        }

        [Fact]
        public void VowelFormsHFormsAndConjuncts()
        {
            // Case matters. A word-initial "e" gives the independent vowel, while "O" gives ও
            // alone and ো after k. A bare "o" gives অ at the start and only the inherent vowel
            // after k, so "ok" is অক. "I" gives ী.
            Assert.Equal("একি ওক কো অক কী", Type("eki Ok kO ok kI"));
            Assert.Equal("খুব ভাল", Type("khub bhalo"));
            // The keys k, sh and o give ক্ষ followed by the inherent vowel.
            Assert.Equal("ক্ষমা", Type("kshoma"));
            // Digits map to Bangla digits, and "." becomes the danda.
            Assert.Equal("দেশ ১২৩।", Type("desh 123."));
            Assert.Equal("ন্থ", Type("nth"));

            var translator = new AvroKeyTranslator(FilledLayout());
            // K and S each put a character on screen before H completes the conjunct.
            translator.Translate(new VirtualKeyArgs(Keys.K));
            translator.Translate(new VirtualKeyArgs(Keys.S));
            var conjunct = translator.Translate(new VirtualKeyArgs(Keys.H)).KeyStrokes;
            // After H the translator sends two backspaces to erase what K and S produced, then one
            // stroke carrying ক্ষ.
            Assert.Equal(new[] { true, true, false }, conjunct.Select(x => x.IsBackSpace()));
            Assert.Equal("ক্ষ", conjunct.Last().Akshar.ToCharacter());
        }

        [Fact]
        public void OtherKeysEndTheConjunctOrPassOn()
        {
            // Back erases the last character, here the kar of মি.
            Assert.Equal("আম", Type("ami", Keys.Back));
            // A space ends the pending sequence, so the following h is a plain হ rather than an
            // h-form.
            Assert.Equal("ক হ", Type("k h"));
            // Escape also breaks the sequence without typing anything, giving কহ instead of খ.
            Assert.Equal("কহ", Type("k", Keys.Escape, Keys.H));
            // Enter produces no strokes from the translator.
            Assert.Empty(new AvroKeyTranslator(FilledLayout()).Translate(new VirtualKeyArgs(Keys.Enter)).KeyStrokes);
        }

        [Fact]
        public void LayoutLookups()
        {
            var layout = FilledLayout();
            Assert.Equal("৳", BanglaKeys.Instance.CURRENCY);
            Assert.Equal("k", layout.GuessEnglish("ক"));
            // A character with no mapping guesses a space.
            Assert.Equal(" ", layout.GuessEnglish("?"));
            Assert.Equal("{ENTER}", layout.GetKeyEquivalent(Keys.Enter));
            Assert.Equal("", layout.ToStringEquivalent(Keys.A));

            Assert.Equal("খ", layout.GetHEquivalent("ক").Akshar.ToCharacter());
            // For a longer string the h-form comes from the last letter: ত becomes থ.
            Assert.Equal("থ", layout.GetHEquivalent("নত").Akshar.ToCharacter());
            Assert.False(layout.GetHEquivalent("ম").IsSuccess());
            Assert.True(layout.IsVowel("আ"));
            Assert.True(layout.IsKarMatra("া"));
            Assert.True(layout.IsConsonant("ক্ষ"));
            Assert.False(layout.IsConsonant(""));

            // The second argument marks Shift, which selects the capital K.
            Assert.Equal("K", layout.GetConfiguredKey(new VirtualKeyArgs(Keys.K, true)).Key.Character);
            // With Shift, U maps to the ূ kar, while A without Shift maps to the vowel আ.
            Assert.Equal("ূ", layout.GetMappedKey(new VirtualKeyArgs(Keys.U), true).Akshar.ToCharacter());
            Assert.Equal("আ", layout.GetMappedKey(Keys.A).Swar.ToCharacter());
            Assert.False(layout.GetMappedKey(Keys.D1, true).IsSuccess());
            Assert.Equal("ক্ষ", layout.GetJuktoByDefinedCombination(new[] { "k", "s", "h" }).Akshar.ToCharacter());
            Assert.False(layout.GetJuktoByDefinedCombination(new[] { "m", "a" }).IsSuccess());
        }

        [Fact]
        public void ALayoutEntryWithNoOutputIsRejected()
        {
            var file = Path.GetTempFileName();
            // A layout whose only entry has a key but an empty translation, with "inr" as its
            // currency.
            File.WriteAllText(file, "{\"Currency\":\"inr\",\"SingleKeyMap\":[{\"Key\":{\"Key\":\"K\"},\"Translation\":{\"Letter\":\"k\"}}]}");
            var layout = new KeyboardLayout { AVRO_LAYOUT_FILE_1 = file };

            var error = Assert.Throws<Exception>(() => layout.InitializeAvroKeyboard());
            Assert.StartsWith("Layout is not in right composition", error.Message);
            // The currency from the rejected file is applied before the error, so it stays as ₹.
            Assert.Equal("₹", BanglaKeys.Instance.CURRENCY);

            // Fill with the rejected file still set leaves a usable layout and does not let the
            // error through.
            layout.Fill();
            Assert.True(layout.IsConsonant("ক"));

            // A relative path, resolved from the working directory, to the layout file that maps ল
            // back to "l".
            layout.AVRO_LAYOUT_FILE_1 = @".\Translator\avro.json";
            layout.Fill();
            Assert.Equal("l", layout.GuessEnglish("ল"));
        }
    }
}
