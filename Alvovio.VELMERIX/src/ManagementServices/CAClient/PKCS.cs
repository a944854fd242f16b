using System;
using System.IO;
using System.Runtime.InteropServices;
using Alvovio.Logging;
using Alvovio.VELMERIX.Certificates;

/*
 * A word of warning on installing certificates into stores.  In order to 
 * access machine wide certificate stores an application needs to run with 
 * administrative privileges. (Must run as admin).
 */

namespace Alvovio.VELMERIX.ManagementServices.CAClient
{
    /// <summary>
    /// Writing to machine-wide certificate stores requires the process to run with administrative
    /// rights.
    /// </summary>
    public class PKCS
    {
        #region records

        /* Flags for PFXImportCertStore */
        private const uint CRYPT_EXPORTABLE = 0x00000001;
        /// <summary>
        /// These values are the Crypt32 flags for PFXImportCertStore and are passed unchanged to
        /// native code, so they must match the Windows definitions.
        /// </summary>
        private const uint CRYPT_USER_PROTECTED = 0x00000002;
        private const uint CRYPT_MACHINE_KEYSET = 0x00000020;
        private const uint CRYPT_USER_KEYSET = 0x00001000;

        /* typedef struct _CRYPT_DATA_BLOB {
            DWORD cbData;               DWORD 32bit unsigned integer.
            BYTE* pbData;               pointer to an array of bytes denoted as pbData
            } CRYPT_DATA_BLOB, *PCRYPT_DATA_BLOB;

        Notes: BYTE is an alias for unsigned char.  Both are unsigned 8b quantities
               DWORD is an alias for unsigned long.  Unsigned 32b quantities  
        */
        [StructLayout(LayoutKind.Sequential)]
        public struct CRYPT_DATA_BLOB
        {
            /// <summary>
            /// The native field is a 32-bit DWORD, so an Int32 matches in size; data of 2 GB or
            /// more cannot be described by this field.
            /// </summary>
            public Int32 cbData;
            /// <summary>
            /// Points to unmanaged memory; the struct does not own or free it.
            /// </summary>
            public IntPtr pbData;
        }

        #endregion

        #region pkcs12 imports

        /* pPFX - Pointer to a CRYPT_DATA_BLOB structure that identifies
         *        a Personal Information Exchange (PFX) blob.
         * Return - true or false, true if its a valid PFX
        */
        [DllImport("Crypt32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool
            PFXIsPFXBlob(
                ref PKCS.CRYPT_DATA_BLOB pPFX);                    
              


        /* pPFX - Pointer to a CRYPT_DATA_BLOB structure that identifies the PFX blob
         * passwd - NULL terminated Unicode string that contains the password.
         * dwFlags - Import options.  See the CRYPT_* flags above
         * return - HCERTSTORE handle
         *      to the CERTSTORE or NULL on failure.
        */
        [DllImport("Crypt32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr
            PFXImportCertStore(
                ref PKCS.CRYPT_DATA_BLOB pPFX,
                [MarshalAs(UnmanagedType.LPWStr)]
                string passwd,
                uint dwFlags
                );                     
            

        /* returns the next certificate context in the store
         * hCertStore - HCERTSTORE the handle of the cert store to be enumerated
         * hCertCntxt - PCCERT_CONTEXT pointer to the previous CERT_CONTEXT structure
         *              in the store, or NULL to get the first one.
        */
        [DllImport("Crypt32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr                 //pointer to a certificate context
            CertEnumCertificatesInStore(            //pre-existing certificate store handle
                IntPtr hCertStore,
                IntPtr hCertCntxt);
        #endregion

        #region helpers

        /* Reads a whole file as an array of bytes
         * name - path and file name 
         * return - array of bytes contained in the file
         */
        private static byte[] ReadFileAsBytes(string name) {
            // ReadAllBytes loads the whole file into memory at once.
            try {
                return System.IO.File.ReadAllBytes(name);
            }
            catch (Exception e)
            {
                MyLogging.Log.Error(e, "ReadFileAsBytes failed {0}", name);
                // Rethrows after logging, so callers see the original exception and its stack.
                throw;                
            }
        }
        #endregion

        /* certificate file path */
        public static bool CreatePKCS12FileWithRootCert(string cert, string key, string rootcert, string outfile, string passwd, string passFile)
        {
            // Only String.Empty triggers a default; null is passed to the native call unchanged.
            // The default cert and rootcert paths are the same file.
            if (cert == String.Empty)
                cert = "C:\\ca\\cacert.pem";
            if (key == String.Empty)
                key = "C:\\ca\\private\\cakey.pem";
            if (rootcert == String.Empty)
                rootcert = "C:\\ca\\cacert.pem";
            if (outfile == String.Empty)
                outfile = "C:\\ca\\cacert.p12";

            // An empty password is replaced with a fixed literal before the export.
            if (passwd == String.Empty)
                passwd = "password";
            
            
            try
            {
                int exportResult = CertificateLibrary.ExportToPKCS12FileWithRootCertificate(cert, key, rootcert, outfile, passwd, passFile);
                // A positive return from the native export means success; zero or a negative value
                // means failure.
                return (exportResult <= 0) ? false : true;
            }
            catch (Exception e)
            {
                MyLogging.Log.Error(e, "CreatePKCS12FileWithRootCert failed");
            }
            return false;
        }
    }
}
