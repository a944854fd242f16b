using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Alvovio.Logging;
using MX = Mono.Security.X509;

namespace Alvovio.VELMERIX.ManagementServices.CAClient
{
    /// <summary>
    /// Installs DER-encoded certificate revocation lists into the local machine store.
    /// </summary>
    public class CRL
    {
        #region records

        /// <summary>
        /// The layout must match the native CRYPT_DATA_BLOB: a 32-bit length followed by a pointer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct CRL_DATA_BLOB
        {
            public UInt32 cbData;
            public IntPtr pbData;
        }


        /* Encoding types for CertCreateCRLContext */
        public const uint X509_ASN_ENCODING = 0x00000001;
        /// <summary>
        /// Combined with X509_ASN_ENCODING in LoadInstallCRLFile, so either encoding is accepted.
        /// </summary>
        public const uint PKCS_7_ASN_ENCODING = 0x00010000;

        /*Defined for CertAddCRLContextToStore */
        private const uint CERT_STORE_ADD_NEW = 1;
        /// <summary>
        /// These values are the Crypt32 CERT_STORE_ADD_* dispositions and must match the Windows
        /// definitions.
        /// </summary>
        private const uint CERT_STORE_ADD_USE_EXISTING = 2;
        private const uint CERT_STORE_ADD_REPLACE_EXISTING = 3;
        private const uint CERT_STORE_ADD_ALWAYS = 4;
        private const uint CERT_STORE_ADD_REPLACE_EXISTING_INHERIT_PROPERTIES = 5;
        /// <summary>
        /// With NEWER, the add fails when an equal or newer CRL from the same issuer is already in
        /// the store; that failure shows up as a false result.
        /// </summary>
        private const uint CERT_STORE_ADD_NEWER = 6;
        private const uint CERT_STORE_ADD_NEWER_INHERIT_PROPERTIES = 7;

        #endregion

        #region crypt32 imports

        /*
        Parameters
        dwCertCodingType [in]
           The encoding type used to store this context. For the currently supported certificates, the dwCertCodingType can be one of the following values: 
           the X509_ASN_ENCODING or the PKCS_7_ASN_ENCODING. To retrieve both encoding types, use the bitwise OR 
           (in C/C++, expressed as the pipe symbol) to combine the values, 
           for example (X509_ASN_ENCODING | PKCS_7_ASN_ENCODING).
        pbCrlEncoded [in]
            The array of bytes, containing the encoded CRL used to create the new context. 
        cbCrlEncoded [in]
            The number of bytes in the encoded CRL in pbCrlEncoded.
           
        Once you are finished with the returned CRL context, you should call the CertFreeCRLContext 
        function to free the context.
        */
        [DllImport("Crypt32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr //pointer to a CRL structure
            CertCreateCRLContext(
                UInt32 dwCertCodingType,     //integer cert encoding type 
                byte[] pbCrlEncoded,         //Byte Array containing encoded CRL
                UInt32 cbCrlEncoded);        //integer represeting unsigned 32bit value of array length

        /*
        hCertStore - A handle of the certificate store. 
        pCrlContext - A pointer to the CRL_CONTEXT structure to be added.
        dwAddDisposition - The action to take if a matching CRL already exists in the store, 
        one of the CERT_STORE_ADD_* values above.
        ppStoreContext - An optional parameter, which, 
        if not NULL, receives a pointer to the added CRL context.
        */
        [DllImport("Crypt32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern Boolean //true or false, true indicates SUCCESS else there was a problem
            CertAddCRLContextToStore(
                IntPtr hCertStore,
                IntPtr pCrlContext,
                UInt32 dwAddDisposition,
                IntPtr ppStoreContext);

        /* returns a pointer to a CRL context
         * pCrlContext - A pointer to the CRL context to be duplicated. 
           This parameter can be NULL.
        */
        [DllImport("Crypt32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr//pointer to crl context
            CertDuplicateCRLContext(
                IntPtr pCrlContext);//pointer to a crl context

        /* 
        Frees a CRL context by decrementing its reference count. 

        Parameters 
        pCrlContext [in]
            A pointer to the CRL context to be freed. 

        This parameter can NULL. 
        If NULL, CertFreeCRLContext returns TRUE.
        */
        [DllImport("Crypt32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern Boolean //true or false, true indicates Success
            CertFreeCRLContext(
                IntPtr pCrlContext);//pointer to a crl context
        #endregion

        #region wrapper code

        /* Helper method, reads file as an array of bytes.
         * name - path and file name
         * return bytes
         * */
        private static byte[] ReadFileAsBytes(string name)
        {
            // ReadAllBytes never returns null; the null check in the caller only guards against a
            // later change here.
            try{
                return System.IO.File.ReadAllBytes(name);
            }catch (Exception e)
            {
                MyLogging.Log.Error(e, "ReadFileAsBytes failed {0}", name);
                throw;                
            }
        }
        /* Reads a CRL file and installs it
         * crlfile - path to a file containing a DER encoded CRL 
         * Returns - true or false, true if crl could be installed
         */
        public static bool LoadInstallCRLFile(string crlfile)
        {
            // The existence check and the read are separate steps, so the file can still vanish in
            // between; the read then throws, and that exception is not caught here.
            if (!File.Exists(crlfile))
            {
                MyLogging.Log.Error("CRL.LoadInstallCRLFile - File \"{0}\" not found", crlfile);
                return false;
            }

            byte[] crlData = ReadFileAsBytes(crlfile);
            // An empty file is rejected before the parser sees a zero-length buffer.
            if (crlData == null || crlData.Length == 0)
            {
                return false;
            }

            return InstallCRLData(crlData, PKCS_7_ASN_ENCODING | X509_ASN_ENCODING);
        }

        /* Assumes the data is arranged in DER encoding for a CRL
         * crldata - an array of bytes containing a DER encoded CRL 
         * encoding - PKCS_7_ASN_ENCODING | X509_ASN_ENCODING;
         * Returns - true or false, true if crl could be installed
         */
        public static bool InstallCRLData(Byte[] crlData, UInt32 encoding)
        {
            bool result = false;
            try
            {
                // Data that is not a DER-encoded CRL throws here, and the catch below turns that
                // into false.
                MX.X509Crl crl = new MX.X509Crl(crlData);

                /*Open the local machine Disallowed store that holds CRLs */
                // Writing to a LocalMachine store needs administrative rights; without them
                // Import throws, and the catch turns that into false.
                MX.X509Store crlStore = MX.X509StoreManager.LocalMachine.Open(StoreName.Disallowed.ToString(), true);

                // As CERT_STORE_ADD_NEWER: the add fails when an equal or newer CRL from the same
                // issuer is already in the store, and an older one is replaced.
                MX.X509Crl existing = crlStore.Crls.Cast<MX.X509Crl>().FirstOrDefault(c => c.IssuerName == crl.IssuerName);
                result = (existing == null) || (existing.ThisUpdate < crl.ThisUpdate);
                if (result)
                {
                    if (existing != null)
                    {
                        crlStore.Remove(existing);
                    }
                    crlStore.Import(crl);
                }
                else
                {
                    MyLogging.Log.Error("CRLContext.LoadInstallCRL failed: the store holds a CRL of [{0}] updated [{1}], not older than this one",
                        crl.IssuerName, existing.ThisUpdate);
                }
            }
            catch (Exception e) 
            {
                MyLogging.Log.Error(e, "CRL.InstallCRLData - failed");
            }
            // True only when the CRL was actually added to the store.
            return result;

        }

        #endregion
    }
}
