/*
 * Abstract exception base: derived types inherit its constructors, each passing message, inner
 * exception or serialized data straight to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Alvovio.VELMERIX.ManagementServices.CAClient.Exceptions
{
    public abstract class CertificateBaseException : Exception
    {
        public CertificateBaseException() { }
        public CertificateBaseException(string message): base(message) { }
        public CertificateBaseException(string message, Exception innerException): base(message, innerException) { }

        /// <summary>
        /// Protected, so only derived types can call it to rebuild an exception from serialized
        /// data.
        /// </summary>
        protected CertificateBaseException(SerializationInfo info, StreamingContext context): base(info, context) { }
    }
}
