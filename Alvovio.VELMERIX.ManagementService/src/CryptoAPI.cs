using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Alvovio.VELMERIX.ManagementServices.LocalInstall
{
    /// <summary>
    /// Holds the native CRYPT32 declaration; SetLastError lets callers read the Win32 error after a
    /// false result.
    /// </summary>
    static class CryptoAPI
    {
        /// <summary>
        /// Sets information, context, and handles of the cryptographic message to retrieve from this function.
        /// This function supports three types of inputs, identified by dwObjectType: Memory blob, File name, Store handle. 
        /// </summary>
        [DllImport("CRYPT32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern Boolean CryptQueryObject(
            UInt32 dwObjectType,
            IntPtr pvObject,
            UInt32 dwExpectedContentTypeFlags,
            UInt32 dwExpectedFormatTypeFlags,
            UInt32 dwFlags,
            IntPtr pdwMsgAndCertEncodingType,
            IntPtr pdwContentType,
            IntPtr pdwFormatType,
            IntPtr phCertStore,
            IntPtr phMsg,
            IntPtr ppvContext);
    }
}
