/*
 * Writes log text to a file through a StreamWriter that the constructor opens and that Close or
 * Dispose releases; LogMessage also echoes the text to the console.
 */
using System;
using System.IO;


namespace CreateDb
{
    internal class LogWriter: CreateDBEngine.LogWriterInterface, IDisposable
    {
        string _logFileLocation;
        TextWriter _logWriter;

        public LogWriter(string logfile)
        {
            Open(logfile);
        }

        public void Close()
        {
            if (_logWriter != null)
            {
                _logWriter.Close();
                _logWriter.Dispose();
                // Clearing the field lets Close run again without effect and makes later writes
                // skip the file.
                _logWriter = null;
            }
        }

        public void Open(string logfile)
        {
            _logFileLocation = logfile;
            // The path-only StreamWriter constructor creates the file, or overwrites it if it
            // already exists.
            _logWriter = new StreamWriter(_logFileLocation);
        }

        public void LogMessage( string message )
        {

            // Console output happens even after Close, when the file write is skipped.
            Console.Write(message);

            LogOnlyMessage(message);
        }

        public void LogOnlyMessage( string message )
        {
            if (_logWriter != null)
            {
                _logWriter.Write(message);
            }
        }

        public string LogFile
        {
            get
            {
                // A null or empty path yields a placeholder text, not an exception.
                if (string.IsNullOrEmpty(_logFileLocation))
                {
                    return "*** Log File Not Set ***";
                }
                else
                {
                    return _logFileLocation;
                }
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            Close();
            GC.SuppressFinalize(this);
        }

        #endregion IDisposable Members
    }
}
