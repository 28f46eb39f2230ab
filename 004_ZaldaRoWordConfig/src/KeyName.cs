/*
 * Holds one named config entry with a value, a change state and an optional update time; assigning
 * Value marks it as State.Create, and Text renders the value as a string.
 */
using System;

namespace ZaldaRo.Word.Config
{
    public class KeyName : IKeyName
    {

        private string _mode = "plain";
        private string _name = "plain";
        /// <summary>
        /// Until Value is assigned, Text returns "plain" and State stays None.
        /// </summary>
        private object _value = "plain";
        private State _state = State.None;
        /// <summary>
        /// Updated starts at construction time and may later be set to null.
        /// </summary>
        private DateTime? _updated = DateTime.Now;

        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                _name = value;
            }
        }

        public DateTime? Updated
        {
            get
            {
                return _updated;
            }

            set
            {
                _updated = value;
            }
        }

        public object Value
        {
            get
            {
                return _value;
            }

            set
            {
                _value = value;
                // Every assignment, even of null or an unchanged value, overwrites whatever State
                // held with Create.
                _state = ZaldaRo.Word.Config.State.Create;
            }
        }

        public State State
        {
            get
            {
                return _state;
            }

            set
            {
                _state = value;
            }
        }

        public string Text()
        {
            // A null Value yields an empty string instead of throwing.
            if (this.Value == null)
                return string.Empty;
            else
                return this.Value.ToString();
        }
    }
}
