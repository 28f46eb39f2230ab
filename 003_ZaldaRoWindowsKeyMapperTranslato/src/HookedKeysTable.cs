/*
 * Pairs keys with the words SendKeys uses for them, which SendKeys expects inside braces, as
 * "{PGUP}" for Keys.PageUp. HookedKeysTable lists the navigation and editing keys and F1 to F12;
 * letters, digits and punctuation have no entry.
 */
namespace ZaldaRo.WindowsKeyMapper.Models
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// A key and the word SendKeys names it by.
    /// </summary>
    public class KeyStringEquivalent
    {
        /// <summary>
        /// The key as the Keys value that a key event carries.
        /// </summary>
        public Keys VK { get; set; }
        /// <summary>
        /// The SendKeys word, without the braces.
        /// </summary>
        public string Keyword { get; set; }

        /// <summary>
        /// Both values are stored as given; nothing checks that the word matches the key.
        /// </summary>
        public KeyStringEquivalent(Keys vk, string keyword)
        {
            this.VK = vk;
            this.Keyword = keyword;
        }
    }

    /// <summary>
    /// The keys that are sent on by their SendKeys word.
    /// </summary>
    public static class HookedKeysTable
    {
        /// <summary>
        /// This is a public static field, not a read-only one, so the list is shared by the whole
        /// process and callers can add to it. A lookup by VK finds a single entry because each key
        /// appears once.
        /// </summary>
        public static List<KeyStringEquivalent> KeyStringEquivalents = new List<KeyStringEquivalent>
        {
            new KeyStringEquivalent(Keys.Back, "BACKSPACE"),
            new KeyStringEquivalent(Keys.Enter, "ENTER"),
            new KeyStringEquivalent(Keys.Tab, "TAB"),
            new KeyStringEquivalent(Keys.Escape, "ESC"),
            new KeyStringEquivalent(Keys.Delete, "DELETE"),
            new KeyStringEquivalent(Keys.Up, "UP"),
            new KeyStringEquivalent(Keys.Down, "DOWN"),
            new KeyStringEquivalent(Keys.Left, "LEFT"),
            new KeyStringEquivalent(Keys.Right, "RIGHT"),
            new KeyStringEquivalent(Keys.Home, "HOME"),
            new KeyStringEquivalent(Keys.End, "END"),
            new KeyStringEquivalent(Keys.PageUp, "PGUP"),
            new KeyStringEquivalent(Keys.PageDown, "PGDN"),
            new KeyStringEquivalent(Keys.Insert, "INSERT"),
            new KeyStringEquivalent(Keys.F1, "F1"),
            new KeyStringEquivalent(Keys.F2, "F2"),
            new KeyStringEquivalent(Keys.F3, "F3"),
            new KeyStringEquivalent(Keys.F4, "F4"),
            new KeyStringEquivalent(Keys.F5, "F5"),
            new KeyStringEquivalent(Keys.F6, "F6"),
            new KeyStringEquivalent(Keys.F7, "F7"),
            new KeyStringEquivalent(Keys.F8, "F8"),
            new KeyStringEquivalent(Keys.F9, "F9"),
            new KeyStringEquivalent(Keys.F10, "F10"),
            new KeyStringEquivalent(Keys.F11, "F11"),
            new KeyStringEquivalent(Keys.F12, "F12")
        };
    }
}
