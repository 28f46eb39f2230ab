namespace ZaldaRo.WindowsKeyMapper.Models
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// The result of one key: the strokes to send, in order.
    /// </summary>
    public class TranslatedKey
    {
        public VirtualKeyArgs KeyEvent { get; set; }
        public List<CharacterModel> KeyStrokes { get; set; } = new List<CharacterModel>();

        public TranslatedKey(VirtualKeyArgs keyEvent)
        {
            this.KeyEvent = keyEvent;
        }

        public void AddTranslatedWord(CharacterModel model)
        {
            this.KeyStrokes.Add(model);
        }

        public void AddTranslatedWord(string text)
        {
            this.KeyStrokes.Add(new CharacterModel(text));
        }

        /// <summary>
        /// Adds a backspace stroke.
        /// </summary>
        public void AddBack()
        {
            this.KeyStrokes.Add(new CharacterModel { KeyCode = Keys.Back });
        }
    }
}
