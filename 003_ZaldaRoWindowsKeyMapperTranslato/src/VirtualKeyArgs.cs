namespace ZaldaRo.WindowsKeyMapper.Models
{
    using System.Windows.Forms;

    /// <summary>
    /// One key event, or the key of a layout entry: the key, its Shift state and, in a layout,
    /// the Latin character it types.
    /// </summary>
    public class VirtualKeyArgs
    {
        public Keys Key { get; set; }
        public bool Shift { get; set; }
        public string Character { get; set; }

        public VirtualKeyArgs()
        {
        }

        public VirtualKeyArgs(Keys key, bool shift = false)
        {
            this.Key = key;
            this.Shift = shift;
        }

        public bool IsCapital()
        {
            return this.Shift;
        }

        /// <summary>
        /// The Latin character the key types: "k" or "K", the digit, "." or ";"; "" for other keys.
        /// </summary>
        public string ToEnglishCharacter()
        {
            if (this.Key >= Keys.A && this.Key <= Keys.Z)
            {
                string letter = this.Key.ToString();
                return this.IsCapital() ? letter : letter.ToLower();
            }
            if (this.Key >= Keys.D0 && this.Key <= Keys.D9)
            {
                return (this.Key - Keys.D0).ToString();
            }
            if (this.Key == Keys.OemPeriod)
            {
                return ".";
            }
            if (this.Key == Keys.OemSemicolon)
            {
                return ";";
            }
            return "";
        }
    }
}
