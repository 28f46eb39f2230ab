/*
 * Turns each Windows virtual-key event into Bangla output for a phonetic layout, and also holds
 * language display names. Translate dispatches on the key to HandleConsonant, HandleVowel or
 * HandleVowelWhenBufferEmpty. These look the key up in the KeyboardLayout and append characters or
 * back steps to one TranslatedKey. HasConsonantInBuffer decides whether a key may join the keys
 * before it, and JuktoContinue or JuktoDiscontinue is called after each step to keep or end the
 * running sequence. When the pending letters plus the new one match a joined-letter pattern, the
 * earlier output is erased with as many back steps as CalculateEffectiveDeletes counts, and the
 * combined form is written in its place.
 */
namespace ZaldaRo.WindowsKeyMapper.Translator
{
    using ZaldaRo.WindowsKeyMapper.Models;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Plain mutable static strings, not constants. The two Bangla entries hold the same text, so
    /// comparing by value cannot tell them apart.
    /// </summary>
    public static class SupportedLanguage
    {
        public static string English = "English";

        /// <summary>
        /// translation using ...
        /// http://unicode.org/faq/indian_encodings.html
        /// Check FAQ page and how unicodes are calculated
        /// </summary>
        ///
        public static string BanglaIndia = "বাংলা";
        public static string BanglaBangladesh = "বাংলা";
    }

    public class AvroKeyTranslator : KeyTranslator
    {
        /// <summary>
        /// Every handler dereferences this layout and its loaded Keyboard model, so
        /// KeyboardLayout.Fill must have loaded the JSON map before the first key arrives.
        /// </summary>
        public KeyboardLayout Keyboard { get; set; }

        public AvroKeyTranslator(KeyboardLayout layout)
        {
            this.Keyboard = layout;
        }

        // Translate just a single key to bangla
        public override TranslatedKey Translate(VirtualKeyArgs keyEvent)
        {
            // Every branch below writes into this one object, and it is what Translate returns.
            TranslatedKey keyEquivalent = new TranslatedKey(keyEvent);
            // Only the Space and Y branches use this model; the other branches get their
            // characters inside the handlers.
            CharacterModel unicodeKey = new CharacterModel();

            // Let user know which key it was
            unicodeKey.KeyCode = keyEvent.Key;

            switch (keyEvent.Key)
            {
                // Space writes a literal space and then ends the running sequence, so the next
                // letter starts fresh instead of joining the previous consonant.
                case Keys.Space:
                    {
                        unicodeKey.Akshar = new Printable(" ");

                        // Careful broski, This is how you empty a word..
                        keyEquivalent.AddTranslatedWord(unicodeKey);

                        this.JuktoDiscontinue(keyEquivalent);
                        break;
                    }
                // Backspace emits one back step and ends the sequence, so no joined letter can
                // form across an erased character.
                case Keys.Back:
                    {
                        keyEquivalent.AddBack();
                        this.JuktoDiscontinue(keyEquivalent);
                        break;
                    }
                // Escape writes nothing of its own; it only ends the running sequence.
                case Keys.Escape:
                    {
                        this.JuktoDiscontinue(keyEquivalent);
                        break;
                    }
                // Digits, period and semicolon take the consonant path, so their mapped characters
                // can also complete patterns from the layout's joined-letter table.
                case Keys.D0:
                case Keys.D1:
                case Keys.D2:
                case Keys.D3:
                case Keys.D4:
                case Keys.D5:
                case Keys.D6:
                case Keys.D7:
                case Keys.D8:
                case Keys.D9:
                case Keys.OemPeriod:
                case Keys.OemSemicolon:
                    {
                        this.HandleConsonant(keyEvent, keyEquivalent);
                        break;
                    }
                // With no consonant pending, the vowel is written in its Swar form. After a
                // consonant, HandleVowel tries a joined pattern or writes the mapped form, and the
                // sequence then ends.
                case Keys.A:
                case Keys.E:
                case Keys.I:
                case Keys.U:
                    {
                        if (!this.HasConsonantInBuffer())
                        {
                            this.HandleVowelWhenBufferEmpty(keyEvent, keyEquivalent);
                        }
                        else
                        {
                            this.HandleVowel(keyEvent, keyEquivalent);
                            this.JuktoDiscontinue(keyEquivalent);
                        }
                        break;
                    }
                // Capital O behaves like the other vowel keys. Lowercase o after a consonant
                // writes nothing and only closes the sequence. Lowercase o with nothing pending
                // writes its mapped character through HandleVowel.
                case Keys.O:
                    {
                        if (keyEvent.IsCapital())
                        {
                            if (!this.HasConsonantInBuffer())
                            {
                                this.HandleVowelWhenBufferEmpty(keyEvent, keyEquivalent);
                            }
                            else
                            {
                                this.HandleVowel(keyEvent, keyEquivalent);
                                this.JuktoDiscontinue(keyEquivalent);
                            }
                        }
                        else
                        {
                            if (this.HasConsonantInBuffer())
                            {
                                this.JuktoDiscontinue(keyEquivalent);
                            }
                            else
                            {
                                this.HandleVowel(keyEvent, keyEquivalent);
                                this.JuktoDiscontinue(keyEquivalent);
                            }
                        }

                        break;
                    }
                case Keys.W:
                    HandleConsonant(keyEvent, keyEquivalent);
                    break;

                // Y writes the Akshar form after a consonant and the Swar form otherwise. Both
                // shift branches run the same statements, so shift only matters through
                // GetMappedKey's lookup. Unlike the vowels, Y leaves the sequence open.
                case Keys.Y:
                    {
                        unicodeKey = Keyboard.GetMappedKey(keyEvent);
                        if (keyEvent.IsCapital())
                        {
                            keyEquivalent.AddTranslatedWord(this.HasConsonantInBuffer() ? unicodeKey.Akshar.ToCharacter() : unicodeKey.Swar.ToCharacter());
                            JuktoContinue(keyEquivalent);
                        }
                        else
                        {
                            keyEquivalent.AddTranslatedWord(this.HasConsonantInBuffer() ? unicodeKey.Akshar.ToCharacter() : unicodeKey.Swar.ToCharacter());
                            JuktoContinue(keyEquivalent);
                        }
                        break;
                    }

                // Consonants
                case Keys.B:
                case Keys.C:
                case Keys.D:
                case Keys.F:
                case Keys.G:
                case Keys.H:
                case Keys.J:
                case Keys.K:
                case Keys.L:
                case Keys.M:
                case Keys.N:
                case Keys.P:
                case Keys.Q:
                case Keys.R:
                case Keys.S:
                case Keys.T:
                case Keys.V:
                case Keys.X:
                case Keys.Z:
                    {
                        HandleConsonant(keyEvent, keyEquivalent);
                        break;
                    }
                // No JuktoDiscontinue runs here, so a consonant that is still pending can still
                // combine with a later letter key.
                default:
                    {
                        // Not known keys, passed along to OS
                        // Say Ctrl + A select all
                        // Say Ctrl + V paste
                        keyEquivalent.KeyStrokes.Clear();

                        break;
                    }
            }

            // Every path, the cleared default case included, passes through AddTranslation before
            // the result is returned.
            this.AddTranslation(keyEquivalent);

            return keyEquivalent;
        }

        /// <summary>
        /// Includes Jukto Logic
        /// </summary>
        /// <param name="keyEvent"></param>
        /// <param name="keyEquivalent"></param>
        public TranslatedKey HandleConsonant(VirtualKeyArgs keyEvent, TranslatedKey keyEquivalent)
        {
            // This mapped form follows the event's shift state, and it is what gets written
            // whenever no joined pattern or h pair applies.
            CharacterModel translatedObject = Keyboard.GetMappedKey(keyEvent);

            // Check collection with buffer
            // First match the letter without the last key entered
            if (this.HasConsonantInBuffer())
            {
                // The pending keys' English letters plus this key's letter form the candidate. For
                // example, a pending "k" followed by "s" is tested as "ks".
                List<string> data = this.GetSourceSequenceAsEnglishCharacter();


                data.Add(keyEvent.ToEnglishCharacter());


                var jukto = Keyboard.GetJuktoByDefinedCombination(data.ToArray());
                if (jukto.IsSuccess())
                {
                    // On a match, the whole pending output is erased by repeated back steps and
                    // the combined form is written in one piece. A zero or negative count adds no
                    // back steps.
                    int deleteCount = this.CalculateEffectiveDeletes();
                    for (int i = 0; i < deleteCount; i++)
                    {
                        keyEquivalent.AddBack();
                    }
                    keyEquivalent.AddTranslatedWord(jukto);

                    // The sequence stays open by default. A table entry whose Continue flag is
                    // false closes it at once, so no longer pattern can build on this one.
                    this.JuktoContinue(keyEquivalent);

                    if (!jukto.Continue)
                    {
                        this.JuktoDiscontinue(keyEquivalent);
                    }

                    // We are sure this is jukto akkhor
                    return keyEquivalent;
                }
                else if (keyEvent.IsCapital())
                {
                    // When no pattern matches, a capital consonant is written as mapped, with no h
                    // substitution.
                    keyEquivalent.AddTranslatedWord(translatedObject.Akshar.ToCharacter());
                    JuktoContinue(keyEquivalent);
                }
                else
                {
                    switch (keyEvent.Key)
                    {
                        case Keys.H:
                            {
                                // Lowercase h after a consonant tries to swap the last letter for
                                // its H_CONSOTANTS pair: one back step, then the pair. For
                                // example, a pending ক becomes খ. With no pair, h is written as
                                // its own mapped character.
                                var lastKey = this.LastKeyInBuffer();
                                var hEquivalent = Keyboard.GetHEquivalent(lastKey.Akshar.ToCharacter());
                                if (hEquivalent.IsSuccess())
                                {
                                    keyEquivalent.AddBack();
                                    keyEquivalent.AddTranslatedWord(hEquivalent);
                                    JuktoContinue(keyEquivalent);
                                }
                                else
                                {
                                    keyEquivalent.AddTranslatedWord(translatedObject.Akshar.ToCharacter());
                                    JuktoContinue(keyEquivalent);
                                }
                                break;
                            }
                        default:
                            {
                                keyEquivalent.AddTranslatedWord(translatedObject.Akshar.ToCharacter());
                                JuktoContinue(keyEquivalent);
                                break;
                            }
                    }


                }
            }
            else
            {
                // With nothing pending, the consonant is written and the sequence is opened so the
                // next key can join it.
                keyEquivalent.AddTranslatedWord(translatedObject.Akshar.ToCharacter());
                // Start collecting for jukto
                JuktoContinue(keyEquivalent);
            }
            return keyEquivalent;
        }
        public TranslatedKey HandleVowelWhenBufferEmpty(VirtualKeyArgs keyEvent, TranslatedKey keyEquivalent)
        {
            // Shift picks the capital entry in the layout. The sequence is opened and closed back
            // to back, so this vowel never joins a following key.
            bool kar = keyEvent.IsCapital();
            CharacterModel vowel = Keyboard.GetMappedKey(keyEvent, kar);

            keyEquivalent.AddTranslatedWord(vowel.Swar.ToCharacter());

            // Start collecting for jukto
            this.JuktoContinue(keyEquivalent);
            this.JuktoDiscontinue(keyEquivalent);
            return keyEquivalent;
        }

        /// <summary>
        /// The echanism in this functionality is how we broke the letters earlier.
        ///
        ///     A t o m s
        ///     অ্া ট ো ম স
        ///
        /// we broke 7 key strokes into 6 chunks as a word
        /// So context analysis is on chunks..
        /// </summary>
        /// <returns></returns>
        public int CalculateConsonantCount()
        {
            // Walks every stroke of every chunk in OutboundKeys. A back stroke subtracts one. A
            // written stroke adds its length in chars with BanglaKeys.Instance.HASANT removed, so
            // a three-char stroke holding one HASANT adds 2.
            int count = 0;
            bool removedFromChunk = false;
            foreach (var chunks in OutboundKeys)
            {
                foreach (var keyStroke in chunks.KeyStrokes)
                {
                    if (keyStroke.KeyCode == Keys.Back)
                    {
                        count--;
                    }
                    else if (keyStroke.IsBackSpace())
                    {
                        count--;
                        removedFromChunk = true;
                    }
                    else
                    {
                        // 1 consonant = 1 key tappping
                        // Not 1 consonant = 1 Akshar
                        int lengthInAkshar = keyStroke.Akshar.ToCharacter().Replace(BanglaKeys.Instance.HASANT, "").Count();
                        count += lengthInAkshar;
                    }
                }
            }
            return count;
        }

        public int CalculateEffectiveDeletes()
        {
            // Counts the back steps needed to erase the pending output. Each written stroke adds
            // its full UTF-16 length, hasant included, and each back or backspace stroke subtracts
            // one. For example, a one-char stroke, then a three-char joined letter, then one back
            // gives 1 + 3 - 1 = 3.
            int count = 0;
            bool removedFromChunk = false;
            foreach (var chunks in OutboundKeys)
            {
                foreach (var keyStroke in chunks.KeyStrokes)
                {
                    if (keyStroke.KeyCode == Keys.Back || keyStroke.IsBackSpace()) // This is how we keep tab that some delete is already messed
                    {
                        count--;
                    }
                    else if (keyStroke.IsBackSpace())
                    {
                        count--;
                        removedFromChunk = true;
                    }
                    else
                    {
                        // 1 consonant = 1 key tappping
                        // Not 1 consonant = 1 Akshar
                        //
                        // Adding akkhar lenght reduces unnecessary delete key strokes.

                        int lengthInAkshar = keyStroke.Akshar.ToCharacter().Count();

                        count += lengthInAkshar;
                    }
                }
            }
            return count - (removedFromChunk ? 1 : 0);
        }

        public TranslatedKey HandleVowel(VirtualKeyArgs keyEvent, TranslatedKey keyEquivalent)
        {
            // Follows the same pattern test as HandleConsonant. A match erases the pending output
            // and writes the combined form; otherwise the vowel's mapped Akshar is written. Every
            // path closes the sequence, so a vowel always ends it.
            var translatedObject = Keyboard.GetMappedKey(keyEvent);

            if (this.HasConsonantInBuffer())
            {
                List<string> data = this.GetSourceSequenceAsEnglishCharacter();


                data.Add(keyEvent.ToEnglishCharacter());


                var jukto = Keyboard.GetJuktoByDefinedCombination(data.ToArray());
                if (jukto.IsSuccess())
                {
                    int deleteCount = this.CalculateEffectiveDeletes();
                    for (int i = 0; i < deleteCount; i++)
                    {
                        keyEquivalent.AddBack();
                    }


                    //This is where magic needs to be done
                    //E.g. if it is V then add AV
                    //E.g. if it is J then add AJ
                    //Because, BBOVISSOTE, BBOVISSOTA and BBOVISSOTI all needs to be handled as diverse condition
                    if (jukto.Letter.Count() >= 3 && jukto.Akshar.ToCharacter().Length <= 1)
                    {
                        keyEquivalent.AddTranslatedWord(this.OutboundKeys.FirstOrDefault().KeyStrokes.FirstOrDefault());
                    }
                    keyEquivalent.AddTranslatedWord(jukto);
                    this.JuktoDiscontinue(keyEquivalent);
                    return keyEquivalent;
                }
                else
                {
                    keyEquivalent.AddTranslatedWord(translatedObject.Akshar.ToCharacter());
                    this.JuktoDiscontinue(keyEquivalent);
                    return keyEquivalent;
                }
            }
            else
            {
                keyEquivalent.AddTranslatedWord(translatedObject.Akshar.ToCharacter());
                this.JuktoDiscontinue(keyEquivalent);
                return keyEquivalent;
            }
        }
    }
}
