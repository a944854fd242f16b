using System;
using System.Security;

namespace Alvovio.CCS.Common.Security
{
    public static class Cryptography
    {
        /// <summary>
        /// A read-only SecureString holding the text.
        /// </summary>
        public static SecureString CreateSecureString(this string text)
        {
            if (text == null)
            {
                throw new ArgumentNullException("text");
            }

            SecureString secureString = new SecureString();
            foreach (char c in text)
            {
                secureString.AppendChar(c);
            }
            // Made read-only so no holder of the returned string can append to or change the
            // secret.
            secureString.MakeReadOnly();
            return secureString;
        }
    }
}
