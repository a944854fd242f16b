namespace Alvovio.Logging
{
    /// <summary>
    /// Severity of a log message. The values are the native modules' levels; each level has two
    /// names, the native one (ERROR, WARN, MESG, VERBOSE) and the managed one.
    /// </summary>
    public enum LogMessageLevels
    {
        ERROR = 1,
        WARN = 2,
        MESG = 3,
        VERBOSE = 4,

        Error = ERROR,
        Warning = WARN,
        Message = MESG,
        Verbose = VERBOSE
    }
}
