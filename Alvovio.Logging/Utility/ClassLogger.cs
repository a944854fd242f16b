namespace Alvovio.Logging.Utility
{
    /// <summary>
    /// Writes to its parent's category, each message prefixed with the class name.
    /// </summary>
    public class ClassLogger : CategoryLogger
    {
        public ClassLogger(CategoryLogger parent, string className)
            : base(parent, className)
        {
        }
    }
}
