namespace ZaldaRo.ML.Builder
{
    /// <summary>
    /// A line of plain text owned by a text builder.
    /// </summary>
    public class PlainTextLine
    {
        /// <summary>
        /// Constructs the new text line.
        /// </summary>
        /// <param name="parent">The text builder that owns the text line.</param>
        /// <param name="backward">True when the line precedes another line, false when it continues one.</param>
        public PlainTextLine(TextBuilder parent, bool backward)
        {
            Parent = parent;
            IsBackward = backward;
        }

        /// <summary>
        /// The text builder that owns the text line.
        /// </summary>
        public TextBuilder Parent { get; }

        /// <summary>
        /// True when the line precedes another line, false when it continues one.
        /// </summary>
        public bool IsBackward { get; }
    }
}
