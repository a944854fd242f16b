/*
 * Exception for a root certificate password that cannot be found, with a fixed localizable message
 * and the serialization support that its [Serializable] mark needs.
 */
using System;
using System.Runtime.Serialization;
using Alvovio.VELMERIX.Certificates.Resources;
using Alvovio.VELMERIX.ManagementServices.CAClient.Exceptions;

namespace Alvovio.VELMERIX.Certificates.Exceptions
{
    /// <summary>
    /// The root certificate's password is not in local secure storage.
    /// </summary>
    [Serializable]
    public class RootCertificatePasswordNotFoundException : CertificateBaseException
    {
        /// <summary>
        /// Callers pass no text: the message always comes from LocalizableResources.
        /// </summary>
        public RootCertificatePasswordNotFoundException()
            : base(LocalizableResources.Error_RootCertificatePasswordNotFound)
        {
        }

        /// <summary>
        /// Used when the exception is deserialized; the base class restores its state.
        /// </summary>
        protected RootCertificatePasswordNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
