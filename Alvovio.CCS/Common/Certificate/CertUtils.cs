using System.Text.RegularExpressions;

namespace Alvovio.CCS.Common.Certificate
{
    public static class CertUtils
    {
        /// <summary>
        /// Replaces each character other than a letter, a digit, '-' and '_' with '_', so that a
        /// host name can stand in a certificate subject: "HOST.domain" gives "HOST_domain".
        /// </summary>
        public static string ReplaceInvalidCharactersForCertificateSubject(string name)
        {
            return Regex.Replace(name, "[^A-Za-z0-9_-]", "_");
        }
    }
}
