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
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.IO;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;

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

        public static void DeletePrivateKeyContainer(X509Certificate2 certificate, bool throwException)
        {
            ScopeLogger logger = new ScopeLogger(Logger.Category);

            try
            {
                // The key provider info of the certificate's private key gives the provider type.
                // Under Mono it names no container or provider: Mono.Security's store keeps the key
                // of a machine-store certificate in the machine key container named by the hex of
                // the certificate's hash. Mono ignores the provider's name; this is the one that
                // Windows imports a PKCS#12 file's RSA keys with.
                CspKeyContainerInfo keyProvInfo = ((ICspAsymmetricAlgorithm)certificate.PrivateKey).CspKeyContainerInfo;
                string containerName = Mono.Security.Cryptography.CryptoConvert.ToHex(new Mono.Security.X509.X509Certificate(certificate.RawData).Hash);

                // That container is the key of the installed copy, which looks the same as one
                // read from a file: it is deleted only when no machine store (no file of Mono's
                // machine certificate folders) still holds the certificate.
                string machineCertificates = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ".mono", "certs");
                if (Directory.GetFiles(machineCertificates, "*", SearchOption.AllDirectories).Any(file => File.ReadAllBytes(file).SequenceEqual(certificate.RawData)))
                {
                    Logger.Verbose("The key container [{0}] is kept: a machine store holds its certificate.", containerName);
                    return;
                }

                DeleteKeyContainer(containerName, "Microsoft Enhanced Cryptographic Provider v1.0", (uint)keyProvInfo.ProviderType, throwException);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error occurred while deleting private key container.");

                // When throwException is false, every failure, including a certificate with no
                // private key, is only logged.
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

                    // As CRYPT_DELETEKEYSET with CRYPT_MACHINE_KEYSET: only an existing machine key
                    // container is opened, and it is deleted when the provider is cleared without
                    // keeping its key.
                    CspParameters cspParameters = new CspParameters((int)providerType, providerName, containerName);
                    cspParameters.Flags = CspProviderFlags.UseMachineKeyStore | CspProviderFlags.UseExistingKey;
                    RSACryptoServiceProvider provider = new RSACryptoServiceProvider(cspParameters);
                    provider.PersistKeyInCsp = false;
                    provider.Clear();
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
            yield return new X509Certificate2(derBytes);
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

            // This check runs before the import so that non-PFX data gets a specific error
            // rather than a generic failure.
            try
            {
                Pfx.GetInstance(certificateBytes);
            }
            catch (Exception)
            {
                var error = String.Format(MgtServicesResources.INVALID_PFX_BLOB, string.Empty);
                Logger.Error("{0}", error);
                throw new ApplicationException(error);
            }

            // Every certificate of the file: each key entry's certificate, with its private key
            // (exportable), then the chain the file holds for it, and the other certificates the
            // file names. A wrong password throws here; a null one reads a file without a password.
            Pkcs12Store store = new Pkcs12StoreBuilder().Build();
            store.Load(new MemoryStream(certificateBytes), (password ?? string.Empty).ToCharArray());

            HashSet<string> thumbprints = new HashSet<string>();
            foreach (string alias in store.Aliases)
            {
                X509CertificateEntry[] entries = store.IsKeyEntry(alias) ? store.GetCertificateChain(alias) : new[] { store.GetCertificate(alias) };
                for (int i = 0; i < entries.Length; i++)
                {
                    X509Certificate2 cert = new X509Certificate2(entries[i].Certificate.GetEncoded());
                    if (0 == i && store.IsKeyEntry(alias))
                    {
                        // Mono takes every private key from a PKCS#12 file, but drops some that it
                        // is handed as RSA objects: the key entry alone, in the encryption Mono reads.
                        Pkcs12Store keyEntry = new Pkcs12StoreBuilder().SetCertAlgorithm(PkcsObjectIdentifiers.PbeWithShaAnd3KeyTripleDesCbc).Build();
                        keyEntry.SetKeyEntry(alias, store.GetKey(alias), new[] { entries[0] });
                        MemoryStream pfx = new MemoryStream();
                        keyEntry.Save(pfx, (password ?? string.Empty).ToCharArray(), new SecureRandom());
                        cert = new X509Certificate2(pfx.ToArray(), password, X509KeyStorageFlags.Exportable);
                    }
                    if (thumbprints.Add(cert.Thumbprint))
                    {
                        yield return cert;
                    }
                }
            }

            // The certificates that no key entry holds and no name marks, which Bouncy Castle
            // leaves out, as Mono reads them (in the legacy encryption only).
            X509Certificate2Collection others = new X509Certificate2Collection();
            try
            {
                others.Import(certificateBytes, password, X509KeyStorageFlags.Exportable);
            }
            catch (CryptographicException)
            {
            }
            foreach (X509Certificate2 cert in others)
            {
                if (thumbprints.Add(cert.Thumbprint))
                {
                    yield return cert;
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
