namespace ZaldaRo.WindowsKeyMapper.Example
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using ZaldaRo.WindowsKeyMapper.Models;
    using ZaldaRo.WindowsKeyMapper.Translator;

    /// <summary>
    /// Types its argument through the phonetic layout, as a keyboard would, and prints the
    /// Bangla text.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var layout = new KeyboardLayout();
            layout.Fill();
            var translator = new AvroKeyTranslator(layout);
            Console.OutputEncoding = new UTF8Encoding(false);
            Console.WriteLine(Type(translator, ToKeyEvents(string.Join(" ", args))));
        }

        /// <summary>
        /// One key event a character: Shift for capitals, space for anything the layout lacks.
        /// </summary>
        public static IEnumerable<VirtualKeyArgs> ToKeyEvents(string text)
        {
            foreach (char c in text)
            {
                if (c >= 'a' && c <= 'z' || c >= 'A' && c <= 'Z')
                    yield return new VirtualKeyArgs((Keys)char.ToUpper(c), char.IsUpper(c));
                else if (c >= '0' && c <= '9')
                    yield return new VirtualKeyArgs(Keys.D0 + (c - '0'));
                else if (c == '.')
                    yield return new VirtualKeyArgs(Keys.OemPeriod);
                else if (c == ';')
                    yield return new VirtualKeyArgs(Keys.OemSemicolon);
                else
                    yield return new VirtualKeyArgs(Keys.Space);
            }
        }

        /// <summary>
        /// Translates each key and applies its strokes in order; a backspace removes the last
        /// character.
        /// </summary>
        public static string Type(KeyTranslator translator, IEnumerable<VirtualKeyArgs> keys)
        {
            var text = new StringBuilder();
            foreach (var stroke in keys.SelectMany(key => translator.Translate(key).KeyStrokes))
            {
                if (!stroke.IsBackSpace())
                    text.Append(stroke.Akshar.ToCharacter());
                else if (text.Length > 0)
                    text.Length--;
            }
            return text.ToString();
        }
    }
}
