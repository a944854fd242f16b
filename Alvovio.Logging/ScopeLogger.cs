using System;
using System.Diagnostics;
using System.Reflection;

namespace Alvovio.Logging
{
    /// <summary>
    /// Writes a verbose line to a category when the calling method enters the scope and another
    /// when the scope is disposed.
    /// </summary>
    public class ScopeLogger : IDisposable
    {
        private readonly CategoryLogger _logger;
        private readonly string _scope;
        private bool _disposed;

        public ScopeLogger(string category)
            : this(category, null, 2)
        {
        }

        /// <summary>
        /// Format is applied only when args are given, so a lone text containing braces is not
        /// parsed.
        /// </summary>
        public ScopeLogger(string category, string format, params object[] args)
            : this(category, (args == null || args.Length == 0) ? format : string.Format(format, args), 2)
        {
        }

        private ScopeLogger(string category, string text, int callerFrame)
        {
            _logger = LogSingleton.Instance[category];
            // Frame 0 is this constructor and frame 1 the public one chaining to it, so frame 2 is
            // the calling method.
            MethodBase method = new StackFrame(callerFrame).GetMethod();
            _scope = (method == null) ? "?" : method.DeclaringType.Name + "." + method.Name;
            _logger.Verbose(string.IsNullOrEmpty(text) ? "Entering {0}" : "Entering {0}: {1}", _scope, text);
        }

        public void Dispose()
        {
            // A second Dispose writes no second Leaving line.
            if (!_disposed)
            {
                _disposed = true;
                _logger.Verbose("Leaving {0}", _scope);
            }
        }
    }
}
