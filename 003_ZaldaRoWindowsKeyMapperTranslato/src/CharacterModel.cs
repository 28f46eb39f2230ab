namespace ZaldaRo.WindowsKeyMapper.Models
{
    using System.Windows.Forms;

    /// <summary>
    /// One output stroke, or the translation of a key in the layout. Akshar is the form written
    /// after a consonant, Swar the independent form.
    /// </summary>
    public class CharacterModel
    {
        public Keys KeyCode { get; set; }
        public Printable Akshar { get; set; } = new Printable("");
        public Printable Swar { get; set; } = new Printable("");
        public string Letter { get; set; }
        public bool Continue { get; set; }

        public CharacterModel()
        {
        }

        public CharacterModel(string akshar)
        {
            this.Akshar = new Printable(akshar);
        }

        /// <summary>
        /// True when the model has output text.
        /// </summary>
        public bool IsSuccess()
        {
            return !string.IsNullOrEmpty(this.Akshar.ToCharacter());
        }

        public bool IsBackSpace()
        {
            return this.KeyCode == Keys.Back;
        }
    }
}
