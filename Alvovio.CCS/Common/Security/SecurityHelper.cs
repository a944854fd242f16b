using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Alvovio.CCS.Common.Security
{
    public static class SecurityHelper
    {
        public static string GetTextFromSecureString(SecureString secureString)
        {
            IntPtr text = Marshal.SecureStringToGlobalAllocUnicode(secureString);
            try
            {
                return Marshal.PtrToStringUni(text, secureString.Length);
            }
            finally
            {
                // Zeroes the unmanaged plain-text copy before freeing it, even when building the
                // string throws.
                Marshal.ZeroFreeGlobalAllocUnicode(text);
            }
        }
    }
}
