using System;

namespace Alvovio.CCS.Configuration.Exceptions
{
    /// <summary>
    /// Serializable so the exception can cross application-domain boundaries.
    /// </summary>
    [Serializable]
    public class ComponentNotFoundException : Exception
    {
        public ComponentNotFoundException(string message)
            : base(message)
        {
        }
    }
}
