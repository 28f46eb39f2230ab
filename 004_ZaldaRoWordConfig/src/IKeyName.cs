using System;

namespace ZaldaRo.Word.Config
{
    /// <summary>
    /// A named config entry with its value, state and last update time.
    /// </summary>
    public interface IKeyName
    {
        string Name { get; set; }
        DateTime? Updated { get; set; }
        object Value { get; set; }
        State State { get; set; }
        string Text();
    }
}
