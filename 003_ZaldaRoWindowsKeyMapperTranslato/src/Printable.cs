namespace ZaldaRo.WindowsKeyMapper.Models
{
    /// <summary>
    /// Output text; a layout file gives it as a plain JSON string.
    /// </summary>
    public class Printable
    {
        public string Text { get; set; }

        public Printable(string text)
        {
            this.Text = text;
        }

        public static implicit operator Printable(string text)
        {
            return new Printable(text);
        }

        public string ToCharacter()
        {
            return this.Text ?? "";
        }
    }
}
