namespace Alvovio.Resources
{
    /// <summary>
    /// Texts of the management services: messages ({0}, {1}... as noted), certificate states, and
    /// the names that also serve as configuration namespace segments.
    /// </summary>
    public static class MgtServicesResources
    {
        /// <summary>{0}: the path.</summary>
        public const string FILE_NOT_FOUND = "The file '{0}' was not found.";
        /// <summary>{0}: the path.</summary>
        public const string INVALID_PFX_BLOB = "The file '{0}' is not a valid PKCS#12 (PFX) file.";
        /// <summary>{0}: the path.</summary>
        public const string CANT_READ_FILE = "The file '{0}' cannot be read.";
        /// <summary>{0}: the subject, {1}: the path.</summary>
        public const string CERT_MUST_HAVE_PRIVATE_KEY = "The certificate '{0}' in '{1}' must have a private key.";
        /// <summary>{0}: the service type, {1}: the certificate's name.</summary>
        public const string CERT_TYPE_DOESNT_MATCH_CERT = "The service type '{0}' does not match the certificate '{1}'.";
        /// <summary>{0}: the service type, {1}: the host found, {2}: the local name, {3}: the machine name.</summary>
        public const string CERT_TYPE_DOESNT_MATCH_REQUEST = "The {0} certificate is for host '{1}', not for this machine '{2}' ({3}).";
        /// <summary>{0}: the exception.</summary>
        public const string ERROR_PROCESSING_CERT = "Error while processing the certificate: {0}";
        public const string SUCCESS = "Success";

        /// <summary>The prefix of a DPS certificate's name.</summary>
        public const string DPS = "DPS";
        /// <summary>The web services' namespace segment.</summary>
        public const string WEBSERVICES = "WebServices";
        /// <summary>The root certificate's component name and namespace segment.</summary>
        public const string ROOTCERTIFICATE = "CA";

        public const string UNKNOWN = "Unknown";
        public const string BOUND = "Bound";
        public const string UNBOUND = "Unbound";
        public const string DISABLED_UNBOUND = "Disabled";
        public const string ROOT_CERTIFICATE = "Root certificate";
        public const string EXPIRED = "Expired";
    }
}
