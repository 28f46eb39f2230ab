namespace ZaldaRo.ML.Builder
{
    /// <summary>
    /// The text line that precedes another line of text.
    /// </summary>
    public class BackwardTextLine : PlainTextLine
    {
        /// <summary>
        /// Constructs the new backward text line.
        /// </summary>
        /// <param name="parent">The text builder that owns the text line.</param>
        public BackwardTextLine(TextBuilder parent) : base(parent, true)
        {
        }
    }
}
