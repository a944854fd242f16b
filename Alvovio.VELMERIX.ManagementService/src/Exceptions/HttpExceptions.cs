/*
 * Defines two exception types with no fields or behaviour of their own. Each passes its message
 * and inner exception straight to Exception, so they differ only by type and can be caught
 * separately.
 */
using System;

namespace Alvovio.VELMERIX.ManagementServices.LocalInstall.Exceptions
{
    public class HttpStackInitializationException : Exception
    {
        public HttpStackInitializationException()
        {
        }

        public HttpStackInitializationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the underlying failure as InnerException, so its stack trace survives the wrap.
        /// </summary>
        public HttpStackInitializationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public class SSLConfigurationQueryException : Exception
    {
        public SSLConfigurationQueryException()
        {
        }

        public SSLConfigurationQueryException(string message)
            : base(message)
        {
        }

        public SSLConfigurationQueryException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
