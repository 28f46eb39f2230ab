namespace ZaldaRo.ML.Builder
{
    /// <summary>
    /// The text line that continues another line of text.
    /// </summary>
    public class ForwardTextLine : PlainTextLine
    {
        /// <summary>
        /// Constructs the new forward text line.
        /// </summary>
        /// <param name="parent">The text builder that owns the text line.</param>
        public ForwardTextLine(TextBuilder parent) : base(parent, false)
        {
        }
    }
}
