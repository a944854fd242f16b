using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Alvovio.Logging
{
    /// <summary>
    /// The process's log: one CategoryLogger per category, all writing to the file that the
    /// ALVOVIO_LOG_FILE environment variable names. Without that setting nothing is written.
    /// </summary>
    public class LogSingleton
    {
        /// <summary>
        /// Indexed by (int)level, so the order must follow the enum; a level outside 0..4 throws
        /// IndexOutOfRangeException in Write.
        /// </summary>
        private static readonly string[] LevelNames = { "", "ERROR", "WARN", "MESG", "VERBOSE" };

        private static readonly LogSingleton _instance = new LogSingleton();

        private readonly Dictionary<string, CategoryLogger> _categories = new Dictionary<string, CategoryLogger>();

        private readonly string _file = Environment.GetEnvironmentVariable("ALVOVIO_LOG_FILE");

        public static LogSingleton Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Messages above this level are not written.
        /// </summary>
        public LogMessageLevels Severity
        {
            // Fixed at Verbose, so every level up to Verbose passes the filter in Write.
            get { return LogMessageLevels.Verbose; }
        }

        public CategoryLogger this[string category]
        {
            get
            {
                // The first caller for a category creates its one shared logger; the lock stops
                // two threads from adding it twice.
                lock (_categories)
                {
                    CategoryLogger logger;
                    if (!_categories.TryGetValue(category, out logger))
                    {
                        logger = new CategoryLogger(category);
                        _categories.Add(category, logger);
                    }
                    return logger;
                }
            }
        }

        internal bool Enabled
        {
            get { return !string.IsNullOrEmpty(_file); }
        }

        internal void Write(string category, LogMessageLevels level, string message)
        {
            // Checked before formatting, so a disabled log costs no string work.
            if (!Enabled || level > Severity)
            {
                return;
            }

            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}:{2}] {3,-7} {4}: {5}{6}",
                DateTime.Now, Process.GetCurrentProcess().Id, Thread.CurrentThread.ManagedThreadId,
                LevelNames[(int)level], category, message, Environment.NewLine);
            // Serializes appends from this process's threads only; other processes writing the
            // same file do not take this lock.
            lock (this)
            {
                File.AppendAllText(_file, line);
            }
        }
    }
}
