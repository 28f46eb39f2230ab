namespace ZaldaRo.ML.Builder
{
    /// <summary>
    /// Builds text out of lines; each line keeps the builder that owns it.
    /// </summary>
    public class TextBuilder
    {
    }
}
