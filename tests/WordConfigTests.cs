/*
 * Checks KeyName's change tracking through IKeyName. Assigning Value, even null, sets State to
 * Create. Text gives "plain" before any assignment, the value's text afterward, and "" for null.
 */
using ZaldaRo.Word.Config;
using Xunit;

namespace Tests
{
    public class WordConfigTests
    {
        [Fact]
        public void SettingAValueMarksTheEntryCreated()
        {
            IKeyName entry = new KeyName();
            Assert.Equal(State.None, entry.State);
            Assert.Equal("plain", entry.Text());

            entry.Value = 42;
            Assert.Equal(State.Create, entry.State);
            Assert.Equal("42", entry.Text());

            // State is reset first so the check below shows that assigning null marks the entry as
            // created again.
            entry.State = State.None;
            entry.Value = null;
            Assert.Equal(State.Create, entry.State);
            Assert.Equal("", entry.Text());
        }
    }
}
