/*
 * Collects log messages in an in-memory queue and appends them in small batches to the file named
 * by the log setting, once Configure has started a one-second timer. Log and WriteError only
 * enqueue. WriteDebug and WriteLine skip the queue and go straight to Trace and Debug output. The
 * queue object also serves as the lock shared by the enqueuing methods and the timer callback. A
 * static Console instance is available for shared use.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Claims;
using System.Threading;

namespace QuadeTia.Core
{
    public class Diagnostic : IDisposable
    {
        public static Diagnostic Console { get; set; } = new Diagnostic();

        public LogSetting Setting { get; set; } = new LogSetting(); 

        private bool writeInProgress = false;
        bool _disposed = false;

        Queue<Message> messages = new Queue<Message>();

        public Diagnostic()
        {

        }

        Timer timer = null;

        /// <summary>
        /// Log file setting
        /// </summary>
        public void Configure(LogSetting setting)
        {
            // The timer starts only when Setting.File is above zero. Calling Configure again
            // replaces any running timer, and until a timer runs, queued messages stay in memory.
            Setting = setting;
            if (Setting.File > 0)
            {
                if (timer != null)
                {
                    timer.Dispose();
                    timer = null;
                }
                timer = new Timer(OnTimerCallback, messages, 0, 1000);
            }
        }

        ~Diagnostic()
        {
            if (!_disposed)
            {
                if (timer != null)
                {
                    timer.Dispose();
                    timer = null;
                }
                _disposed = true;
            }
        }

        public void Log(string message, EventLogEntryType type = EventLogEntryType.Information)
        {
            // Each entry is stamped by FormatMessage when it is enqueued, so the file shows when
            // Log was called, not when the batch was written.
            lock (messages) messages.Enqueue(new Message(FormatMessage(message)) { Type = type });
        }

        public string FormatMessage(string message)
        {
            return $"{DateTime.Now}:{message}";
        }

        public void WriteDebug(string message)
        {
            Trace.WriteLine(FormatMessage(message));
            Debug.WriteLine(FormatMessage(message));
        }

        public void WriteLine(string message)
        {
            WriteDebug(message);
        }

        public void WriteError(string message)
        {
            Log(message, EventLogEntryType.Error);
        }

        public void WriteError(Exception exception, bool full = true)
        {
            if (full)
            {
                Log(exception.ToString(), EventLogEntryType.Error);
            }
            else
            {
                Log(exception.Message, EventLogEntryType.Error);
            }
        }


        /// <summary>
        /// Listen to logging queue and write to log file
        /// </summary>
        public void OnTimerCallback(Object state)
        {
            // The flag skips a tick that fires while an earlier tick is still writing. The finally
            // block clears it even after a caught failure, so the next tick can try again.
            if (!writeInProgress)
            {
                writeInProgress = true;
                try
                {
                    // The lock stays held while the file is open, so Log calls wait until the
                    // batch is written.
                    lock (messages)
                    if (messages.Any())
                    {
                        using (var writer = new StreamWriter(Setting.FullFileName, true))
                        {
                            // At most ten messages are written per tick. For example, 25 queued
                            // messages drain as 10, 10 and 5 over three ticks, about three
                            // seconds.
                            for (int i = 0; i < 10; i++)
                            {
                                if (messages.Any())
                                {
                                    var msg = messages.Dequeue();
                                    writer.WriteLine(msg?.Line);
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    writeInProgress = false;
                }
            }
        }

        /// <summary>
        /// Appends one timestamped line directly to the given file without using the queue; any
        /// failure is ignored.
        /// </summary>
        public void WriteToFile(string path, string data)
        {
            try
            {
                FileInfo fl = new FileInfo(path);
                using (var writer = new StreamWriter(fl.FullName, true))
                {
                    var outline = FormatMessage(data);
                    writer.WriteLine(outline);
                }
            }
            catch (Exception)
            {
                //failed
            }
        }
        public void Dispose()
        {
            // Pending messages are discarded, not written, before the timer is stopped.
            lock (messages) messages.Clear();
            if (!_disposed)
            {
                if (timer != null)
                {
                    timer.Dispose();
                    timer = null;
                }
                _disposed = true;
            }
        }
    }
}
