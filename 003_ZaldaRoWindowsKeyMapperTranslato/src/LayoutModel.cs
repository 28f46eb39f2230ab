namespace ZaldaRo.WindowsKeyMapper.Models
{
    using System.Collections.Generic;

    /// <summary>
    /// A phonetic layout as read from its JSON file.
    /// </summary>
    public class LayoutModel
    {
        /// <summary>
        /// "ban" gives the taka sign; anything else the rupee sign.
        /// </summary>
        public string Currency { get; set; }
        public List<KeyLayoutTemplate2> SingleKeyMap { get; set; } = new List<KeyLayoutTemplate2>();
        public List<JuktoAkhsarTemplate> JuktoKeyMap { get; set; } = new List<JuktoAkhsarTemplate>();
    }

    /// <summary>
    /// One key of the layout and its translation.
    /// </summary>
    public class KeyLayoutTemplate2
    {
        public VirtualKeyArgs Key { get; set; }
        public CharacterModel Translation { get; set; }
    }

    /// <summary>
    /// A conjunct or digraph written when the typed Latin keys end with Pattern; Continue false
    /// ends the conjunct there.
    /// </summary>
    public class JuktoAkhsarTemplate
    {
        public string Pattern { get; set; }
        public Printable Akshar { get; set; }
        public bool Continue { get; set; }
    }
}
