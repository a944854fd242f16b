using System;

namespace Alvovio.Logging
{
    /// <summary>
    /// Writes the messages of one category to the log. A format without arguments is written as
    /// it is, so text holding braces needs no escaping.
    /// </summary>
    public class CategoryLogger
    {
        private readonly string _prefix;

        internal CategoryLogger(string category)
        {
            Category = category;
        }

        protected CategoryLogger(CategoryLogger parent, string prefix)
        {
            Category = parent.Category;
            _prefix = prefix + ": ";
        }

        public string Category { get; private set; }

        /// <summary>
        /// True when messages are written anywhere, so that callers can skip building them.
        /// </summary>
        public bool Enabled
        {
            get { return LogSingleton.Instance.Enabled; }
        }

        public void Error(Exception exception, string format, params object[] args)
        {
            Write(LogMessageLevels.Error, "{0}{1}{2}", Format(format, args), Environment.NewLine, exception);
        }

        public void Error(string format, params object[] args)
        {
            Write(LogMessageLevels.Error, format, args);
        }

        public void Warning(string format, params object[] args)
        {
            Write(LogMessageLevels.Warning, format, args);
        }

        public void Message(string format, params object[] args)
        {
            Write(LogMessageLevels.Message, format, args);
        }

        public void Verbose(string format, params object[] args)
        {
            Write(LogMessageLevels.Verbose, format, args);
        }

        public void Write(LogMessageLevels level, string format, params object[] args)
        {
            LogSingleton.Instance.Write(Category, level, _prefix + Format(format, args));
        }

        private static string Format(string format, object[] args)
        {
            return (args == null || args.Length == 0) ? format : string.Format(format, args);
        }
    }
}
