namespace ZaldaRo.Word.Config
{
    /// <summary>
    /// Where a config entry stands: untouched, or given a value.
    /// </summary>
    public enum State
    {
        None,
        Create
    }
}
