using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

namespace ZENLELIX.Core
{
    /// <summary>
    /// Writes log lines to every open FileLogger. Lines of a named category are written only when
    /// LogSingleton's category filter names it.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// The named categories, e.g. Log.Category["NorbeTiaDetails"].
        /// </summary>
        public static LogCategories Category { get; } = new LogCategories();

        public static void Verbose(string format, params object[] args)
        {
            LogSingleton.Instance.Write("Verbose", null, format, args);
        }

        public static void Message(string format, params object[] args)
        {
            LogSingleton.Instance.Write("Message", null, format, args);
        }

        public static void Error(string format, params object[] args)
        {
            LogSingleton.Instance.Write("Error", null, format, args);
        }

        public static void Error(Exception ex)
        {
            LogSingleton.Instance.Write("Error", null, ex.ToString(), null);
        }
    }

    /// <summary>
    /// Gives the log category of a name.
    /// </summary>
    public class LogCategories
    {
        public LogCategory this[string name]
        {
            get
            {
                return new LogCategory(name);
            }
        }
    }

    /// <summary>
    /// A named log category.
    /// </summary>
    public class LogCategory
    {
        private readonly string name;

        internal LogCategory(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// True when logging is on and the category filter names this category.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return LogSingleton.Instance.IsEnabled(name);
            }
        }

        public void Verbose(string format, params object[] args)
        {
            LogSingleton.Instance.Write("Verbose", name, format, args);
        }
    }

    /// <summary>
    /// The log settings of the process and the writers of its open FileLoggers.
    /// </summary>
    public class LogSingleton
    {
        public static readonly LogSingleton Instance = new LogSingleton();

        private readonly List<TextWriter> writers = new List<TextWriter>();
        private string[] categories = new string[0];
        private bool enabled = true;

        /// <summary>
        /// The names of the categories to write, separated by ';', ',' or spaces.
        /// </summary>
        public string CategoryFilterString
        {
            set
            {
                categories = (value ?? "").Split(new char[] { ';', ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        /// <summary>
        /// False writes nothing at all.
        /// </summary>
        public bool Enabled
        {
            set
            {
                enabled = value;
            }
        }

        internal bool IsEnabled(string category)
        {
            return enabled && Array.IndexOf(categories, category) >= 0;
        }

        internal void Write(string level, string category, string format, object[] args)
        {
            if (!enabled || (category != null && !IsEnabled(category)))
            {
                return;
            }
            string message = (args == null || args.Length == 0) ? format : string.Format(format, args);
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}: {4}", DateTime.Now,
                                        Thread.CurrentThread.Name ?? Thread.CurrentThread.ManagedThreadId.ToString(),
                                        level, category == null ? "" : " " + category, message);
            lock (writers)
            {
                foreach (TextWriter writer in writers)
                {
                    writer.WriteLine(line);
                }
            }
        }

        internal void Add(TextWriter writer)
        {
            lock (writers)
            {
                writers.Add(writer);
            }
        }

        internal void Remove(TextWriter writer)
        {
            lock (writers)
            {
                writers.Remove(writer);
            }
        }
    }

    /// <summary>
    /// Appends the log to a file until disposed.
    /// </summary>
    public class FileLogger : IDisposable
    {
        private readonly StreamWriter writer;

        public FileLogger(string file)
        {
            writer = new StreamWriter(file, true);
            writer.AutoFlush = true;
            LogSingleton.Instance.Add(writer);
        }

        public void Dispose()
        {
            LogSingleton.Instance.Remove(writer);
            writer.Dispose();
        }
    }

    /// <summary>
    /// Logs the entry into a scope when created and the exit from it when disposed.
    /// </summary>
    public class ScopeLogger : IDisposable
    {
        private readonly string category;
        private readonly string scope;

        /// <summary>
        /// A scope named after the calling method.
        /// </summary>
        public ScopeLogger()
            : this(null, "{0}", new object[] { MethodName(new StackFrame(1).GetMethod()) })
        {
        }

        public ScopeLogger(string format, params object[] args)
            : this(null, format, args)
        {
        }

        protected ScopeLogger(string category, string format, object[] args)
        {
            this.category = category;
            scope = args.Length == 0 ? format : string.Format(format, args);
            LogSingleton.Instance.Write("Verbose", category, "Entering: " + scope, null);
        }

        public void Dispose()
        {
            LogSingleton.Instance.Write("Verbose", category, "Leaving: " + scope, null);
        }

        private static string MethodName(MethodBase method)
        {
            return method.DeclaringType.Name + "." + method.Name;
        }
    }

    /// <summary>
    /// A ScopeLogger that writes to a log category.
    /// </summary>
    public class ScopeLoggerWithCategory : ScopeLogger
    {
        public ScopeLoggerWithCategory(string category, string format, params object[] args)
            : base(category, format, args)
        {
        }
    }

    public static class ZENLELIXUtil
    {
        /// <summary>
        /// Shows the result of a run on the console and logs it.
        /// </summary>
        public static void WriteResult(string result)
        {
            Console.WriteLine(result);
            Log.Message(result);
        }
    }
}
