using System;
using System.Diagnostics;

namespace Alvovio.Logging.Utility
{
    /// <summary>
    /// Writes, at the given level, how long a named scope took when it is disposed, and also
    /// a line on entry when logEntry is true.
    /// </summary>
    public class TimedScopeLogger : IDisposable
    {
        private readonly CategoryLogger _logger;
        private readonly LogMessageLevels _level;
        private readonly string _name;
        private readonly Stopwatch _watch = Stopwatch.StartNew();
        private bool _disposed;

        public TimedScopeLogger(CategoryLogger logger, LogMessageLevels level, bool logEntry, string name)
        {
            _logger = logger;
            _level = level;
            _name = name;
            if (logEntry)
            {
                _logger.Write(_level, "Entering {0}", _name);
            }
        }

        public void Dispose()
        {
            if (!_disposed)
            {
                _disposed = true;
                _logger.Write(_level, "Leaving {0} after {1} ms", _name, _watch.ElapsedMilliseconds);
            }
        }
    }
}
