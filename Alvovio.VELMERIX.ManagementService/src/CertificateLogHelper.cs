using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography.X509Certificates;

namespace Alvovio.VELMERIX.ManagementServices.LocalInstall
{
    /// <summary>
    /// This class is helping with logging certificate information
    /// by overriding the ToString method that the logging layer uses
    /// when you pass in an object of this type as the parameter to the
    /// logging method.
    /// Basically, this is a lazy way of doing the logging.
    /// </summary>
    public class CertificateLogHelper
    {
        private X509Certificate _cert;
        /// <summary>
        /// A null certificate is allowed; ToString prints a placeholder for it.
        /// </summary>
        public CertificateLogHelper(X509Certificate cert)
        {
            _cert = cert;
        }

        // In Windows 7, this function throws CryptographicException - The system cannot find the file specified.
        // Here, wrap it with a try catch statement to catch this bad boy.
        public override string ToString()
        {
            // Logging must not throw, so any failure reading the certificate is turned into text.
            StringBuilder sb = new StringBuilder();
            try
            {
                if (_cert != null)
                {
                    sb.Append("(");
                    sb.Append(_cert.Subject);
                    sb.Append(")");
                    sb.Append("-");
                    sb.Append(_cert.GetSerialNumberString());
                }
                else
                {
                    // Keeps the same "(subject)-serial" shape as a real certificate.
                    sb.Append("(NULL)-NULL");
                }
            }
            catch (Exception e)
            {
                sb.Append("CertificateLogHelper - failed: ");
                sb.Append(e.Message);
            }
            return sb.ToString();
        }
    }
}
