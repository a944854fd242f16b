using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.ComponentModel;

namespace Alvovio.VELMERIX.ManagementServices.LocalInstall
{
    /// <summary>
    /// Owns one native CRL context reference, which is freed by Dispose or by the finalizer.
    /// </summary>
    public class CRLContext : IDisposable
    {
        #region PInvoke Section

        // Certificate encoding types.
        private const uint X509_ASN_ENCODING = 0x00000001; // The certificate is in X509 encoding format.
        private const uint PKCS_7_ASN_ENCODING = 0x00010000; // The certificate is in PKCS #7 encoding format.

        // Certificate store add types.
        private const uint CERT_STORE_ADD_NEW = 1;
        private const uint CERT_STORE_ADD_USE_EXISTING = 2;
        private const uint CERT_STORE_ADD_REPLACE_EXISTING = 3;
        private const uint CERT_STORE_ADD_ALWAYS = 4;
        private const uint CERT_STORE_ADD_REPLACE_EXISTING_INHERIT_PROPERTIES = 5;
        private const uint CERT_STORE_ADD_NEWER = 6;
        private const uint CERT_STORE_ADD_NEWER_INHERIT_PROPERTIES = 7;

        // Certificate Query Types
        private const uint CERT_QUERY_CONTENT_CERT = 1;
        private const uint CERT_QUERY_CONTENT_CTL = 2;
        private const uint CERT_QUERY_CONTENT_CRL = 3;

        // Certificate Source Types
        private const uint CERT_QUERY_OBJECT_FILE = 1;
        private const uint CERT_QUERY_OBJECT_BLOB = 2;

        // Certificate Query Formats
        private const uint CERT_QUERY_FORMAT_BINARY = 1;
        private const uint CERT_QUERY_FORMAT_BASE64_ENCODED = 2;
        private const uint CERT_QUERY_FORMAT_ASN_ASCII_HEX_ENCODED = 3;

        // Certificate Query Flags
        private const uint CERT_QUERY_FORMAT_FLAG_BASE64_ENCODED = (1 << (int)CERT_QUERY_FORMAT_BASE64_ENCODED);
        private const uint CERT_QUERY_FORMAT_FLAG_ASN_ASCII_HEX_ENCODED = (1 << (int)CERT_QUERY_FORMAT_ASN_ASCII_HEX_ENCODED);
        private const uint CERT_QUERY_FORMAT_FLAG_BINARY = (1 << (int)CERT_QUERY_FORMAT_BINARY);
        /// <summary>
        /// Each query flag is 1 shifted by its type value, so CRL (3) gives 0x8.
        /// </summary>
        private const uint CERT_QUERY_CONTENT_FLAG_CRL = (1 << (int)CERT_QUERY_CONTENT_CRL);
        /// <summary>
        /// Binary 0x2 | Base64 0x4 | ASN hex 0x8 = 0xE, so a CRL file in any of the three formats
        /// is accepted.
        /// </summary>
        private const uint CERT_QUERY_FORMAT_FLAG_ALL =
            (CERT_QUERY_FORMAT_FLAG_BASE64_ENCODED |
             CERT_QUERY_FORMAT_FLAG_ASN_ASCII_HEX_ENCODED |
             CERT_QUERY_FORMAT_FLAG_BINARY);

        /// <summary>
        /// Last Win32 error code from loading the CRL.
        /// </summary>
        private int LastErrorCode;

        /*
        PCCRL_CONTEXT WINAPI CertCreateCRLContext(
          _In_ DWORD  dwCertEncodingType,
          _In_ const BYTE *pbCrlEncoded,
          _In_ DWORD  cbCrlEncoded
        );
        */
        [DllImport("Crypt32.dll", PreserveSig = true, SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern IntPtr CertCreateCRLContext(uint dwCertCodingType, byte[] pbCrlEncoded, uint cbCrlEncoded);

        /*
        BOOL WINAPI CertAddCRLContextToStore(
          _In_   HCERTSTORE hCertStore,
          _In_   PCCRL_CONTEXT(Pointer to a CRL_CONTEXT structure) pCrlContext,
          _In_   DWORD dwAddDisposition,
          _Out_  PCCRL_CONTEXT *ppStoreContext
        );
        */
        [DllImport("Crypt32.dll", PreserveSig = true, SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern bool CertAddCRLContextToStore(IntPtr hCertStore, IntPtr pCrlContext, uint dwAddDisposition, IntPtr ppStoreContext);

        /*
        PCCRL_CONTEXT WINAPI CertDuplicateCRLContext(
          _In_  PCCRL_CONTEXT pCrlContext
        );
        */
        [DllImport("Crypt32.dll", PreserveSig = true, SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern IntPtr CertDuplicateCRLContext(IntPtr pCrlContext);

        /*
        BOOL WINAPI CertFreeCRLContext(
          _In_  PCCRL_CONTEXT pCrlContext
        );
        */
        [DllImport("Crypt32.dll", PreserveSig = true, SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern bool CertFreeCRLContext(IntPtr pCrlContext);
        #endregion PInvoke Section

        /// <summary>
        /// Actual CRLContext object
        /// </summary>
        private IntPtr hContext = IntPtr.Zero;

        /// <summary>
        /// The CRL read from a file, DER-encoded.
        /// </summary>
        private byte[] crlData;

        /// <summary>
        /// Create a copy of the CRL Context from an existing CRL Context.
        /// </summary>
        /// <param name="Context">Existing CRL Context</param>
        public CRLContext(IntPtr Context)
        {
            // Duplicating adds a reference, so this instance frees its own copy and the caller
            // still frees the one it passed in.
            hContext = CertDuplicateCRLContext(Context);
        }

        /// <summary>
        /// Create the CRL Context from a CRL file.
        /// </summary>
        /// <param name="crlFileName">CRL File to create Context from</param>
        public CRLContext(string crlFileName)
        {
            // Pull the CRL from the file: binary, or Base64 (PEM) with or without its tags. A
            // failure is recorded in LastErrorCode, which callers must check before using the CRL.
            try
            {
                crlData = File.ReadAllBytes(crlFileName);
                if (crlData.Length > 0 && crlData[0] != 0x30)
                {
                    crlData = Convert.FromBase64String(CAClient.Certificate.GetTextBetweenTags(
                        System.Text.Encoding.ASCII.GetString(crlData), "-----BEGIN X509 CRL-----", "-----END X509 CRL-----"));
                }
            }
            catch (Exception e)
            {
                LastErrorCode = Marshal.GetHRForException(e);
            }
        }

        /// <summary>
        /// Add the CRL to a Certificate Store.
        /// </summary>
        /// <param name="Store">Certificate Store to update.</param>
        /// <param name="AddDisposition">How to update the certificate store.</param>
        /// <param name="StoreContext">Store Context (if passed), otherwise Zero.</param>
        /// <returns>T/F if the CRL was added to the store.</returns>
        public unsafe bool AddToStore(X509Store Store, uint AddDisposition, ref IntPtr StoreContext)
        {
            IntPtr ppStoreContext = IntPtr.Zero;
            // ppStoreContext is a stack local, so taking its address needs no pinning.
            bool Result = CertAddCRLContextToStore(Store.StoreHandle, hContext, AddDisposition, new IntPtr(&ppStoreContext));
            // When set, this is a separate context held by the store; the caller owns it and frees
            // it with CertFreeCRLContext.
            StoreContext = ppStoreContext;
            return Result;
        }

        /// <summary>
        /// Add the CRL to a Certificate Store. Mono keeps CRLs in store files of its own: the CRL
        /// goes to the machine's Disallowed store there, as CERT_STORE_ADD_NEWER adds it.
        /// </summary>
        /// <param name="Store">Certificate Store to update.</param>
        /// <param name="AddDisposition">How to update the certificate store.</param>
        /// <returns>T/F if the CRL was added to the store.</returns>
        public bool AddToStore(X509Store Store, uint AddDisposition)
        {
            return CAClient.CRL.InstallCRLData(crlData, X509_ASN_ENCODING);
        }

        /// <summary>
        /// IDisposable interface.  Called when object is to automatically cleanup.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// IDisposable interface.  Called when object is to manually cleanup.
        /// </summary>
        /// <param name="Disposing">False when called by the finalizer</param>
        public void Dispose(bool Disposing)
        {
            // Close the underlying CRL context.
            if (hContext != IntPtr.Zero)
            {
                // Zeroing the handle keeps a second Dispose or the finalizer from freeing it
                // twice.
                CertFreeCRLContext(hContext);
                hContext = IntPtr.Zero;
            }

            // Only an explicit Dispose suppresses the finalizer; the finalizer passes false.
            if (Disposing)
            {
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// CRLContext Destructor
        /// </summary>
        ~CRLContext()
        {
            Dispose(false);
        }



        /// <summary>
        /// Loads the CRL to be used at the time of Push Install.
        /// </summary>
        /// <param name="crlFileName">CRL File name.</param>
        /// <returns>T/F if the CRL was added to the store.</returns>
        public static bool LoadInstallCRL(string crlFileName)
        {
            bool result = false;

            try
            {
                using (CRLContext context = new CRLContext(crlFileName))
                {
                    // The constructor records failures instead of throwing, so the error is raised
                    // here and the catch below turns it into false.
                    if (context.LastErrorCode != 0)
                    {
                        throw new Win32Exception(context.LastErrorCode);
                    }

                    // The Disallowed store holds the CRL that push installs check, so certificates
                    // it revokes are rejected.
                    X509Store store = new X509Store(StoreName.Disallowed, StoreLocation.LocalMachine);

                    // Writing to the LocalMachine store needs enough rights; otherwise Open throws
                    // and the method returns false.
                    store.Open(OpenFlags.ReadWrite);

                    try
                    {
                        // A matching CRL already in the store is only replaced when this one is
                        // newer; otherwise the add fails and false is returned.
                        uint Disposition = CERT_STORE_ADD_NEWER;
                        result = context.AddToStore(store, Disposition);

                        if (!result)
                        {
                            // Read right after the add, because any later P/Invoke call could
                            // overwrite the last error.
                            int Win32Error = Marshal.GetLastWin32Error();
                            MyLogging.Log.Error("CRLContext.LoadInstallCRL failed with WIN32 error code: {0}", Win32Error);
                        }
                    }
                    finally
                    {
                        // The store is closed whether or not the add succeeds.
                        store.Close();
                    }
                }
            }
            catch (Exception e)
            {
                // Every failure is logged and swallowed, so callers see only the false result.
                MyLogging.Log.Error(e, "CRLContext.LoadInstallCRL failed");
            }

            return result;
        }
    }
}
