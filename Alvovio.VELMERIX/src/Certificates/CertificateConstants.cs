/*
 * Defines two enums, one for service types and one for RSA signature algorithms, each with integer
 * values.
 */
using Alvovio.Logging;
using System.Security.Cryptography;
using System.Security;
using System.Runtime.ConstrainedExecution;
using System.Security.Cryptography.X509Certificates;
using Alvovio.Logging.Utility;
using System.Xml.XPath;

namespace Alvovio.VELMERIX.Certificates
{
    public enum ServiceType
    {
        Ignore = 0,
        CCSManager = 1,
        /// <summary>
        /// Unassigned members count on from 1, so AppServer is 2 and AppServerSSL is 5.
        /// </summary>
        AppServer,
        WebServices,
        ManagementServices,
        AppServerSSL
    }

    public enum SignatureAlgorithmType
    {
        sha1RSA = 0,
        sha256RSA = 1,
        sha384RSA = 2,
        sha512RSA = 3
    }
}
