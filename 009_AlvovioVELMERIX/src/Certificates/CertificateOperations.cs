using System;
using System.Collections.Generic;
using System.Linq;
using CryptoAPIs = Alvovio.VELMERIX.ManagementServices.CAClient.PKCS;
using Alvovio.Logging;
using Alvovio.Resources;
using Alvovio.CCS.Configuration;

using Alvovio.VELMERIX.ManagementServices.CAClient;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using Alvovio.CCS.Common.Certificate;
using System.ComponentModel;
using System.Security.Cryptography.Pkcs;
using System.IO;

namespace Alvovio.VELMERIX.Certificates
{
    /// <summary>
    /// Provides methods to work with certificate store
    /// </summary>
    public class CertificateOperations
    {
        private static CategoryLogger _logger;

        private static CategoryLogger Logger
        {
            get { return _logger; }
        }

        static CertificateOperations()
        {
            _logger = LogSingleton.Instance["CertificateOperations"];
        }

        /// <summary>
        /// Parse the string to convert it into ServiceType enum
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static ServiceType ParseServiceType(string str)
        {
            // Enum.Parse also accepts numeric text, so "2" parses as AppServer, and an undefined
            // number such as "9" parses without error to a value outside the named members.
            ServiceType enumServiceType;

            try
            {
                enumServiceType = (ServiceType)System.Enum.Parse(typeof(ServiceType), str, true);
            }
            catch(Exception exc)
            {
                enumServiceType = ServiceType.Ignore;

                MyLogging.Log.Error(exc, "Failed to parse ServiceType [{0}]", str);
            }

            MyLogging.Log.Verbose("ParseServiceType - string [{0}] parsed as [{1}]", str, enumServiceType);

            return enumServiceType;
        }

        /// <summary>
        /// Get the Subject Common Name by service type and host name
        /// </summary>
        /// <param name="serviceType"></param>
        /// <param name="host"></param>
        /// <returns></returns>
        public static KeyValuePair<string, string> GetSubjectCommonName(string serviceType, string host)
        {
            return GetSubjectCommonName(ParseServiceType(serviceType), host);
        }

        /// <summary>
        /// Get the Subject Common Name by service type and host name
        /// </summary>
        /// <param name="serviceType"></param>
        /// <param name="host"></param>
        /// <returns></returns>
        public static KeyValuePair<string, string> GetSubjectCommonName(ServiceType serviceType, string host)
        {
            // The key always carries the enum name and the raw host. For example, AppServer on
            // "web01" gives "AppServer-web01".
            string cn = string.Format("{0}-{1}", serviceType, host);
            string result = cn;

            // For these two types the value is only the host. AppServerSSL on "web01" gives the
            // key "AppServerSSL-web01" and the value "web01".
            if (ServiceType.Ignore == serviceType ||
                ServiceType.AppServerSSL == serviceType)
            {
                result = host;
            }

            // Only the value is cleaned for subject use. The key keeps the host text unchanged.
            result = CertUtils.ReplaceInvalidCharactersForCertificateSubject(result);

            MyLogging.Log.Verbose("GetSubjectCommonName - for [{0}] on host [{1}] returns: key [{2}], value [{3}]", serviceType, host, cn, result);
            return new KeyValuePair<string, string>(cn, result);
        }

        /// <summary>
        /// Gets the component namespace URI for the given service type
        /// </summary>
        /// <param name="svcType"></param>
        /// <returns></returns>
        public static string GetComponentURI(ServiceType svcType)
        {
            string uri = null;

            // Ignore, AppServerSSL and any undefined value fall through and return null.
            switch (svcType)
            {
                case ServiceType.AppServer:
                    uri = Namespace.AppServer;
                    break;
                case ServiceType.CCSManager:
                    uri = Namespace.Blades;
                    break;
                case ServiceType.ManagementServices:
                    uri = Namespace.EncryptionManagementService;
                    break;
            }

            MyLogging.Log.Verbose("GetComponentURI - service type [{0}] returns [{1}]", svcType, uri);
            return uri;
        }

        #region member methods

        public static void DeletePrivateKeyContainer(IntPtr hCertificateContext, bool throwException)
        {
            ScopeLogger logger = new ScopeLogger(Logger.Category);

            try
            {
                uint cbData = 0;

                // This first call passes no buffer and only gets the size of the key provider info
                // into cbData.
                if (!CryptoAPIs.CertGetCertificateContextProperty(hCertificateContext, PKCS.CERT_KEY_PROV_INFO_PROP_ID, IntPtr.Zero, ref cbData))
                {
                    Win32Exception exc = new Win32Exception();

                    Logger.Error(exc, "CertGetCertificateContextProperty(1) returned with error.");
                    throw exc;
                }

                // The second call below must get the same cbData the first call reported, or it
                // fails for lack of space.
                IntPtr hKeyProvInfoData = Marshal.AllocHGlobal((int)cbData);

                try
                {
                    if (!CryptoAPIs.CertGetCertificateContextProperty(hCertificateContext, PKCS.CERT_KEY_PROV_INFO_PROP_ID, hKeyProvInfoData, ref cbData))
                    {
                        Win32Exception exc = new Win32Exception();

                        Logger.Error(exc, "CertGetCertificateContextProperty(2) returned with error.");
                        throw exc;
                    }

                    // The structure is read before the buffer is freed in the finally block,
                    // because its string fields point into that buffer.
                    var keyProvInfo = (PKCS.CRYPT_KEY_PROV_INFO)Marshal.PtrToStructure(hKeyProvInfoData, typeof(PKCS.CRYPT_KEY_PROV_INFO));

                    DeleteKeyContainer(keyProvInfo.pwszContainerName, keyProvInfo.pwszProvName, keyProvInfo.dwProvType, throwException);
                }
                finally
                {
                    if (IntPtr.Zero != hKeyProvInfoData)
                    {
                        Marshal.FreeHGlobal(hKeyProvInfoData);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error occurred while deleting private key container.");

                // When throwException is false, every failure, including a certificate with no key
                // provider info, is only logged.
                if (throwException)
                {
                    throw;
                }
            }
            finally
            {
                if (null != logger)
                {
                    logger.Dispose();
                }
            }
        }

        public static void DeleteKeyContainer(string containerName, string providerName, uint providerType, bool throwException)
        {
            using (new ScopeLogger(Logger.Category, "Deleting key container: Container = [{0}] : ProviderName = [{1}] : ProviderType = [{2}]",
                containerName, providerName, providerType))
            {
                try
                {
                    // These checks throw inside the try, so with throwException false even bad
                    // arguments are only logged.
                    if (String.IsNullOrEmpty(containerName))
                    {
                        throw new ArgumentNullException("ContainerName");
                    }

                    if (String.IsNullOrEmpty(providerName))
                    {
                        throw new ArgumentNullException("ProviderName");
                    }

                    if (0 == providerType)
                    {
                        throw new ArgumentOutOfRangeException("ProviderType");
                    }

                    uint hCryptProvider = 0;

                    // With CRYPT_DELETEKEYSET no usable handle comes back, so nothing is released
                    // afterwards. CRYPT_MACHINE_KEYSET limits the deletion to machine key
                    // containers, such as those created by the PKCS#12 import below.
                    if (!CryptoAPIs.CryptAcquireContext(
                                ref hCryptProvider,
                                containerName,
                                providerName,
                                providerType,
                                0x00000010 |    // CRYPT_DELETEKEYSET
                                0x00000020))    // CRYPT_MACHINE_KEYSET
                    {
                        Win32Exception exc = new Win32Exception();

                        Logger.Error(exc, "CertGetCertificateContextProperty(1) returned with error.");
                        throw exc;
                    }

                    if (0 != hCryptProvider)
                    {
                        Logger.Warning(@"CryptAcquireContext returned value for hCryptProvider.");
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, "Exception occurred while deleting key container.");

                    if (throwException)
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Loads certificate(s) from a file.
        /// </summary>
        /// <param name="certificateFile">Certificate file.</param>
        /// <returns>Enumeration for X509Certificate2 objects.</returns>
        public static IEnumerable<X509Certificate2> GetCertificatesFromFile(
            string certificateFile, string password)
        {
            if (String.IsNullOrEmpty(certificateFile))
            {
                throw new ArgumentNullException("certificateFile");
            }

            using (new ScopeLogger(Logger.Category, "Loading certificate from [{0}]", certificateFile))
            {
                if (!File.Exists(certificateFile))
                {
                    throw new FileNotFoundException(string.Format(MgtServicesResources.FILE_NOT_FOUND, certificateFile));
                }

                byte[] allBytes = File.ReadAllBytes(certificateFile);

                var fileExt = Path.GetExtension(certificateFile);

                // The extension alone picks the parser, compared without regard to case. The
                // password is ignored for .pem and .p7b.
                if (fileExt.Equals(@".pem", StringComparison.CurrentCultureIgnoreCase))
                {
                    // The called loaders are iterators, so their argument checks and parsing run
                    // only when the result is enumerated. By then this logging scope has closed,
                    // and an empty file fails at that point.
                    return GetCertificatesFromPEMFile(allBytes);
                }
                else if (fileExt.Equals(@".p7b", StringComparison.CurrentCultureIgnoreCase))
                {
                    return GetCertificatesFromPKCS7File(allBytes);
                }
                else if (fileExt.Equals(@".pfx", StringComparison.CurrentCultureIgnoreCase) ||
                    fileExt.Equals(@".p12", StringComparison.CurrentCultureIgnoreCase))
                {
                    return GetCertificatesFromPKCS12File(allBytes, password);
                }
                else
                {
                    // Unknown extensions are left to X509Certificate2, which detects the encoding
                    // itself.
                    return GetCertificatesFromFile(allBytes, password);
                }
            }
        }

        /// <summary>
        /// Create certificate(s) object from PEM byte array.
        /// </summary>
        /// <param name="certificateBytes">Certificate (PEM) byte array.</param>
        /// <returns>Enumerator for X509Certificate2 objects.</returns>
        public static IEnumerable<X509Certificate2> GetCertificatesFromPEMFile(byte[] certificateBytes)
        {
            if ((null == certificateBytes) || (0 == certificateBytes.Length))
            {
                throw new ArgumentException(@"certificateBytes cannot be null or empty.");
            }

            // Only one certificate is produced, even if the PEM data holds more.
            var derBytes = Certificate.GetCertFromPEMBytes(certificateBytes);
            var cert = new X509Certificate2(derBytes);
            yield return cert;
        }

        /// <summary>
        /// Create certificate(s) object from PKCS#7 byte array.
        /// </summary>
        /// <param name="certificateBytes">Certificate (p7b) byte array.</param>
        /// <returns>Enumerator for X509Certificate2 objects.</returns>
        public static IEnumerable<X509Certificate2> GetCertificatesFromPKCS7File(byte[] certificateBytes)
        {
            if ((null == certificateBytes) || (0 == certificateBytes.Length))
            {
                throw new ArgumentException(@"certificateBytes cannot be null or empty.");
            }

            var signedCms = new SignedCms();
            // Decode throws on data that is not PKCS#7. The certificates it yields carry no
            // private keys.
            signedCms.Decode(certificateBytes);

            foreach (X509Certificate2 item in signedCms.Certificates)
            {
                yield return item;
            }
        }

        /// <summary>
        /// Create certificate(s) object from PKCS#12 byte array.
        /// </summary>
        /// <param name="certificateBytes">Certificate (p12/pfx) byte array.</param>
        /// <returns>Enumerator for X509Certificate2 objects.</returns>
        public static IEnumerable<X509Certificate2> GetCertificatesFromPKCS12File(
            byte[] certificateBytes, string password)
        {
            if ((null == certificateBytes) || (0 == certificateBytes.Length))
            {
                throw new ArgumentException(@"certificateBytes cannot be null or empty.");
            }

            // This is an iterator. The unmanaged buffer and the store stay allocated until
            // enumeration ends or the enumerator is disposed, and only then does the finally block
            // run.
            var hStore = IntPtr.Zero;
            var cdb = new PKCS.CRYPT_DATA_BLOB();

            try
            {
                cdb.cbData = certificateBytes.Length;
                cdb.pbData = Marshal.AllocHGlobal(certificateBytes.Length);
                Marshal.Copy(certificateBytes, 0, cdb.pbData, certificateBytes.Length);

                // This check runs before the import so that non-PFX data gets a specific error
                // rather than a generic Win32 failure.
                if (!PKCS.PFXIsPFXBlob(ref cdb))
                {
                    var error = String.Format(MgtServicesResources.INVALID_PFX_BLOB, string.Empty);
                    Logger.Error("{0}", error);
                    throw new ApplicationException(error);
                }

                // Private keys are imported as exportable into machine key containers.
                // DeletePrivateKeyContainer can remove those containers later.
                hStore = PKCS.PFXImportCertStore(ref cdb, password,
                    0x00000001 |    // CRYPT_EXPORTABLE
                    0x00000020);    // CRYPT_MACHINE_KEYSET

                if (IntPtr.Zero == hStore)
                {
                    Win32Exception win32Exc = new Win32Exception();

                    Logger.Error(win32Exc, @"PFXImportCertStore failed");
                    throw win32Exc;
                }

                IntPtr ctx = IntPtr.Zero;
                // Each call passes the previous context back so that the enumeration can advance.
                // It stops when IntPtr.Zero is returned.
                ctx = PKCS.CertEnumCertificatesInStore(hStore, ctx);
                while (IntPtr.Zero != ctx)
                {
                    yield return new X509Certificate2(ctx);                   
                    ctx = PKCS.CertEnumCertificatesInStore(hStore, ctx);
                }
            }
            finally
            {
                // FreeHGlobal on IntPtr.Zero does nothing, so this is also correct when the
                // allocation above never happened.
                Marshal.FreeHGlobal(cdb.pbData);
                if (IntPtr.Zero != hStore)
                {
                    Marshal.FreeHGlobal(hStore);
                }
            }
        }

        /// <summary>
        /// Create certificate(s) object from byte array.
        /// </summary>
        /// <param name="certificateBytes">Certificate byte array.</param>
        /// <param name="password">Password for the certificate (or null).</param>
        /// <returns>Enumeration for X509Certificate2 objects.</returns>
        public static IEnumerable<X509Certificate2> GetCertificatesFromFile(
            byte[] certificateBytes, string password)
        {
            if ((null == certificateBytes) || (0 == certificateBytes.Length))
            {
                throw new ArgumentException(@"certificateBytes cannot be null or empty.");
            }

            // The constructor detects DER, PKCS#7 or PKCS#12 itself, but it yields a single
            // certificate.
            yield return new X509Certificate2(certificateBytes, password);
        }

        /// <summary>
        /// Computes days elapsing for a given number of year. Works for leap years.
        /// </summary>
        /// <param name="years">Number of years between now and a futuristic date.</param>
        public static double DaysFromYearsNow(int years)
        {
            // The result depends on the current time of day (see DaysFromYears).
            return DaysFromYears(DateTime.Now, years);
        }

        /// <summary>
        /// Computes days elapsing for a given number of year. Works for leap years.
        /// </summary>
        /// <param name="dt">Date from which to start computing the number of years.</param>
        /// <param name="years">Number of years between the given date and a futuristic date.</param>
        public static double DaysFromYears(DateTime dt, int years)
        {
            // AddYears keeps the time of day and moves 29 February to 28 February in a non-leap
            // target year.
            var futureDate = dt.AddYears(years);
            // The end keeps the time of day but the start is midnight, so the result has a
            // fractional part. For example, one year from 18:00 over a span with no leap day gives
            // 365.75. Negative years give a negative result.
            return (futureDate - dt.Date).TotalDays;
        }

        #endregion
    }
}
