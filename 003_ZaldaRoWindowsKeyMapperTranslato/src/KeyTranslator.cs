namespace ZaldaRo.WindowsKeyMapper.Translator
{
    using ZaldaRo.WindowsKeyMapper.Models;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Keeps the keys of the conjunct being typed, oldest first, so a translator can read what
    /// it has already sent.
    /// </summary>
    public abstract class KeyTranslator
    {
        public List<TranslatedKey> OutboundKeys { get; } = new List<TranslatedKey>();

        private TranslatedKey continued;

        public abstract TranslatedKey Translate(VirtualKeyArgs keyEvent);

        /// <summary>
        /// Adds the key to the buffer when JuktoContinue was called last for it, else empties the
        /// buffer.
        /// </summary>
        public void AddTranslation(TranslatedKey key)
        {
            if (this.continued == key)
            {
                this.OutboundKeys.Add(key);
            }
            else
            {
                this.OutboundKeys.Clear();
            }
        }

        public void JuktoContinue(TranslatedKey key)
        {
            this.continued = key;
        }

        public void JuktoDiscontinue(TranslatedKey key)
        {
            this.continued = null;
        }

        /// <summary>
        /// The last stroke in the buffer that is not a backspace; an empty model when there is none.
        /// </summary>
        public CharacterModel LastKeyInBuffer()
        {
            return this.OutboundKeys.SelectMany(x => x.KeyStrokes).LastOrDefault(x => !x.IsBackSpace()) ?? new CharacterModel();
        }

        /// <summary>
        /// The buffer's latest output ends in a consonant, by the shared KeyboardLayout.Default.
        /// </summary>
        public bool HasConsonantInBuffer()
        {
            return KeyboardLayout.Default.IsConsonant(this.LastKeyInBuffer().Akshar.ToCharacter());
        }

        public List<string> GetSourceSequenceAsEnglishCharacter()
        {
            return this.OutboundKeys.Select(x => x.KeyEvent.ToEnglishCharacter()).ToList();
        }
    }
}
