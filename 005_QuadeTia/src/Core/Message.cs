/*
 * Holds one log line, the time the object was created, and its event severity, which defaults to
 * Information.
 */
using System;
using System.Diagnostics;

namespace QuadeTia.Core
{
    public class Message
    {
        public string Line { get;  set; }

        public DateTime Timestamp { get; set; }

        public EventLogEntryType Type { get; set; } = EventLogEntryType.Information;

        public Message()
        {
            Timestamp = DateTime.Now;
        }

        public Message(string message)
        {
            Line = message;
            Timestamp = DateTime.Now;
        }
    }
}
