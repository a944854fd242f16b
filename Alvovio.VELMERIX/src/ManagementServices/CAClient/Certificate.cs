/*
 * Static helpers that convert certificate bytes to and from PEM text, install certificates into
 * LocalMachine stores, read fields from certificate files and keep the root certificate password
 * in local secure storage. The install overloads chain from file path to PEM bytes to
 * X509Certificate2, each decoding its input for the next, and end in a store write: component
 * certificates go with their private key into the "Alvovio_Components" store through Mono's store
 * manager, CA certificates into the Root store. Many methods log a failure and return false or
 * null, while getPassword, ReadFileAsBytes and the key verifiers log and rethrow. One lazily
 * created ClassLogger serves them all.
 */
using System;
using System.IO;
using System.Net;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Text;
using System.Threading;

using Alvovio.VELMERIX.SecureStorage;

using Alvovio.VELMERIX.Certificates;
using Alvovio.VELMERIX.Certificates.Exceptions;

using Alvovio.VELMERIX.ManagementServices.CAClient;

using Alvovio.Logging;
using Alvovio.Logging.Utility;
using Alvovio.CCS.Configuration;
using Alvovio.CCS.Common.Security;

using RSA = System.Security.Cryptography.RSA;
using MX = Mono.Security.X509;

namespace Alvovio.VELMERIX.ManagementServices.CAClient
{
    public class Certificate
    {
        #region Constants

        /// <summary>
        /// Both the PEM builders and the tag-stripping helpers use these markers. GetPEMCertString
        /// puts them directly around the base64 text, with no line breaks in between.
        /// </summary>
        public const string PEM_B_TAG = "-----BEGIN CERTIFICATE-----";
        public const string PEM_E_TAG = "-----END CERTIFICATE-----";

        /// <summary>
        /// This is the return value from the native key checks that means a wrong password. The two
        /// verifiers report it as false, while any other non-zero value becomes a Win32Exception.
        /// </summary>
        private const int WINDOWS_ERROR_INVALID_PASSWORD = 0x56;

        #endregion // Constants

        #region LOGGING

        private static ClassLogger _log = null;

        /// <summary>
        /// A static constructor, even an empty one, makes the runtime run the static initialisers
        /// exactly at the first use of the type rather than at a time of its own choosing.
        /// </summary>
        static Certificate()
        {
        }

        /// <summary>
        /// Creates the logger on first use with double-checked locking. The unlocked null test
        /// skips the lock once the logger exists, and the second test inside the lock stops two
        /// threads that both saw null from each creating one.
        /// </summary>
        private static ClassLogger Log
        {
            get
            {
                if (_log == null)
                {
                    lock (typeof (Certificate))
                    {
                        if (_log == null)
                        {
                            // Interlocked.Exchange stores the reference with a full memory
                            // barrier, so a thread taking the unlocked path sees a fully built
                            // ClassLogger.
                            Interlocked.Exchange(ref _log, new ClassLogger(MyLogging.Log, "Certificate"));
                        }
                    }
                }

                return _log;
            }
        }

        #endregion

        #region PEM_FUNCTIONS

        /// <summary>
        /// Returns the text between the two tags by cutting the begin tag and everything before it,
        /// then the end tag and everything after it. A missing tag leaves that side untouched, and
        /// null or empty input comes back as is. Example: "x-----BEGIN CERTIFICATE-----AQID-----END
        /// CERTIFICATE-----y" gives "AQID".
        /// </summary>
        public static string GetTextBetweenTags(string str, string begTag, string endTag)
        {
            if (!string.IsNullOrEmpty(str))
            {
                int p = str.IndexOf(begTag);
                if (p >= 0)
                {
                    str = str.Substring(p + begTag.Length);
                }

                p = str.IndexOf(endTag);
                if (p > 0)
                {
                    str = str.Substring(0, p);
                }
            }

            return str;
        }

        /// <summary>
        /// Works like GetTextBetweenTags but keeps the tags, dropping only the text before the
        /// begin tag and after the end tag. "x-----BEGIN CERTIFICATE-----AQID-----END
        /// CERTIFICATE-----y" gives the same string without the leading x and trailing y. A string
        /// with neither tag is returned unchanged.
        /// </summary>
        public static string GetTextIncludingTags(string str, string begTag, string endTag)
        {
            if (!string.IsNullOrEmpty(str))
            {
                int p = str.IndexOf(begTag);
                if (p > 0)
                {
                    str = str.Substring(p);
                }

                p = str.IndexOf(endTag);
                if (p >= 0)
                {
                    str = str.Substring(0, p + endTag.Length);
                }
            }

            return str;
        }

        /// <summary>
        /// Base64-encodes the certificate bytes and wraps them in the PEM tags; null or empty input
        /// returns null. Example: the bytes {1, 2, 3} encode to "AQID", giving "-----BEGIN
        /// CERTIFICATE-----AQID-----END CERTIFICATE-----".
        /// </summary>
        public static string GetPEMCertString(byte[] CertData)
        {
            string ret = null;

            if ((CertData != null) && (CertData.Length > 0))
            {
                string text = Convert.ToBase64String(CertData);

                StringBuilder strb = new StringBuilder();
                strb.Append(PEM_B_TAG);
                strb.Append(text);
                strb.Append(PEM_E_TAG);

                ret = strb.ToString();
            }

            return ret;
        }

        /// <summary>
        /// ASCII is enough here because the base64 text and the tags use only ASCII characters.
        /// Null or empty input yields null through GetPEMCertString.
        /// </summary>
        public static byte[] GetPEMCertBytes(byte[] CertData)
        {
            byte[] ret = null;

            string str = GetPEMCertString(CertData);
            if (!string.IsNullOrEmpty(str))
            {
                ret = Encoding.ASCII.GetBytes(str);
            }

            return ret;
        }

        /// <summary>
        /// extract the PEM cert string from a longer string containing other text
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string ExtractPEMCertString(string str)
        {
            return GetTextIncludingTags(str, PEM_B_TAG, PEM_E_TAG);
        }

        /// <summary>
        /// Reverses GetPEMCertString by stripping the tags and decoding the base64 body back to raw
        /// bytes. It returns null for null or empty input, and also when nothing remains between
        /// the tags.
        /// </summary>
        public static byte[] GetCertFromPEMString(string pemString)
        {
            byte[] ret = null;
            if (!string.IsNullOrEmpty(pemString))
            {
                // remove the tags, if they exist
                pemString = GetTextBetweenTags(pemString, PEM_B_TAG, PEM_E_TAG);
            }

            if (!string.IsNullOrEmpty(pemString))
            {
                // Convert.FromBase64String ignores whitespace such as line breaks inside the body.
                // Any other non-base64 character makes it throw FormatException, and that
                // exception reaches the caller.
                ret = Convert.FromBase64String(pemString);
            }

            return ret;
        }

        /// <summary>
        /// Decodes the bytes as ASCII and hands the text to GetCertFromPEMString, so a PEM file's
        /// contents can be passed straight from disk. Null or empty arrays return null without any
        /// decoding.
        /// </summary>
        public static byte[] GetCertFromPEMBytes(byte[] pem)
        {
            byte[] ret = null;

            if ((pem != null) && (pem.Length > 0))
            {
                string str = Encoding.ASCII.GetString(pem);
                ret = GetCertFromPEMString(str);
            }

            return ret;
        }

        #endregion // PEM_FUNCTIONS

        #region UTILITIES

        /// <summary>
        /// Reads the whole file in one call. Any failure, such as a missing file, is logged with
        /// the file name and rethrown unchanged, so callers see the original exception type.
        /// </summary>
        public static byte[] ReadFileAsBytes(string name)
        {
            try
            {
                return File.ReadAllBytes(name);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "ReadFileAsBytes failed {0}", name);
                throw;
            }
        }

        /// <summary>
        /// Any failure, such as a missing file, is wrapped in an ApplicationException that keeps
        /// the original error as its InnerException.
        /// </summary>
        private static int FileLength(string name)
        {
            try
            {
                long fileLen = new FileInfo(name).Length;
                return (int)fileLen;

            }
            catch (Exception ex)
            {
                Log.Error(ex, "FileLength failed" );
                throw new ApplicationException("FileLength()", ex);
            }
        }

        /// <summary>
        /// Shortcut for localHostName(true), which returns the fully qualified form.
        /// </summary>
        public static string localHostName()
        {
            return localHostName( true );
        }

        /// <summary>
        /// Starts from Dns.GetHostName and, when fqn is true, resolves that name through DNS to get
        /// the full host name. The resolved name replaces the short one only when
        /// CertStore.IsValidIP returns false for it, so a resolver that answers with an address
        /// leaves the short name in place.
        /// </summary>
        public static string localHostName(bool fqn)
        {
            try
            {
                string hostName = Dns.GetHostName();
                if (fqn)
                {
                    try
                    {
                        System.Net.IPHostEntry hostEntry = System.Net.Dns.GetHostEntry(hostName);

                        // Do not resolve IP address in DNS entries
                        //
                        if(!CertStore.IsValidIP( hostEntry.HostName ))
                        {
                            hostName = hostEntry.HostName;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed lookup is only logged, so the short name from Dns.GetHostName
                        // is returned. Only a failure of GetHostName itself reaches the outer
                        // catch.
                        Log.Error(ex, "localHostName failed to calculate fully qualified name");
                    }
                }
                return hostName;

            }
            catch (Exception ex)
            {
                Log.Error(ex, "localHostName failed");
                // Failures of Dns.GetHostName surface as an ApplicationException that wraps the
                // original error.
                throw new ApplicationException("localHostName()", ex);
            }
        }

        /// <summary>
        /// UnicodeEncoding with default settings is UTF-16 little-endian, and GetBytes adds no byte
        /// order mark, so each char becomes two bytes. Example: "ab" gives {0x61, 0x00, 0x62,
        /// 0x00}.
        /// </summary>
        private static byte[] string2Bytes(string name)
        {
            UnicodeEncoding ByteConverter = new UnicodeEncoding();
            return ByteConverter.GetBytes(name);
        }

        /// <summary>
        /// Inverse of string2Bytes; it reads the bytes as UTF-16 little-endian.
        /// </summary>
        private static string bytes2String(byte[] bytes)
        {
            UnicodeEncoding ByteConverter = new UnicodeEncoding();
            return ByteConverter.GetString(bytes);
        }
        #endregion // UTILITIES

        #region CERTIFICATES

        /// <summary>
        /// Initialises the certificate library for runtime use, then asks it to build a new request
        /// from "clientCSR.cnf", protected by the root certificate password and using the signature
        /// algorithm from Param. Returns true only when NewRequest returns 1. Any other value, a
        /// missing password or any other exception in the try gives false.
        /// </summary>
        public static bool CreateClientCSR()
        {
            int retAction;
            // Initialize sits outside the try, so an exception from it reaches the caller instead
            // of becoming false.
            CertificateLibrary.Initialize(CertificateLibraryPathHelper.Purpose.Runtime);
            try
            {
                Param param = new Param();
                retAction = CertificateLibrary.NewRequest("clientCSR.cnf", "", "", getPassword(), param.SignatureAlgorithm);
                if (retAction != 1)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "CreateClientCSR failed");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the install status of the certificate for Alvovio Components
        /// </summary>
        /// <returns>Returns a boolean representation of certificate install status</returns>
        public static bool IsCertificateInstalled()
        {
            // Any certificate in the "Alvovio_Components" LocalMachine store counts; none is
            // checked for subject or expiry. OpenExistingOnly makes Open throw if the store does
            // not exist, and that exception reaches the caller instead of a false result.
            X509Store store = new X509Store("Alvovio_Components", StoreLocation.LocalMachine);
            store.Open(OpenFlags.OpenExistingOnly);
            try
            {
                X509Certificate2Collection clientCertificates = store.Certificates;
                return ( clientCertificates.Count > 0 );
            }
            finally
            {
                store.Close();
            }
        }

        /// <summary>
        /// convert a pkcs 12 into a .NET cert, and then install it in the component certificate store
        /// </summary>
        /// <param name="cert"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static bool InstallMyCertificate(string cert, string password)
        {
            using (new ScopeLogger(MyLogging.LogDebug.Category))
            {
                try
                {
                    // Loads the PKCS#12 file with its password and marks the key exportable. The
                    // X509Certificate2 overload then reads PrivateKey to copy it into the Mono
                    // store. A wrong password or an unreadable file is logged and returns false.
                    X509Certificate2 cert2 = new X509Certificate2(cert, password, X509KeyStorageFlags.Exportable);
                    return InstallMyCertificate(cert2);
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "InstallMyCertificate(pkcs12) - Failed to install certificate: {0}", cert);
                    return false;
                }
            }
        }

        public static bool InstallMyCertificate(string cert)
        {
            using (new ScopeLogger(MyLogging.LogDebug.Category))
            {
                try
                {
                    // Expects a file of PEM text. Reading or decoding failures are caught here and
                    // reported as false.
                    byte[] pemBytes = ReadFileAsBytes(cert);
                    return InstallMyCertificate(pemBytes);
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "InstallMyCertificate(pemFile) - Failed to install certificate: {0}", cert);
                    return false;
                }
            }
        }

        /// <summary>
        /// Strips the PEM tags, base64-decodes the body and parses the result as a certificate. Any
        /// decode or parse error is logged and returns false rather than throwing.
        /// </summary>
        public static bool InstallMyCertificate(byte[] pemBytes)
        {
            using (new ScopeLogger(MyLogging.LogDebug.Category))
            {
                try
                {
                    // convert the PEM to a binary PKCS12
                    //
                    byte[] pkcs12 = GetCertFromPEMBytes(pemBytes);
                    // get a .NET cert opbject from the PKCS 12
                    //
                    X509Certificate2 cert = new X509Certificate2(pkcs12);
                    // Now install the .NET cert in the Cert Store
                    //
                    return InstallMyCertificate(cert);
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "InstallMyCertificate(pemBytes) - Failed to install certificate");
                    return false;
                }
            }
        }

        /// <summary>
        /// The .NET store object is opened read-write and always closed in the finally. The write
        /// itself goes through Mono's LocalMachine store of the same name, with the certificate's
        /// private key attached to the Mono copy.
        /// </summary>
        public static bool InstallMyCertificate(X509Certificate2 certificate)
        {
            using (new ScopeLogger(MyLogging.LogDebug.Category))
            {
                try
                {
                    X509Store store = new X509Store("Alvovio_Components", StoreLocation.LocalMachine);
                    store.Open(OpenFlags.ReadWrite);

                    try
                    {
                        // Mono's X509Store.Add keeps no private key; its own store keeps the
                        // certificate's key in a machine key container that goes with it.
                        MX.X509Certificate monoCert = new MX.X509Certificate(certificate.RawData);
                        // The cast expects an RSA private key. A key of another type makes the
                        // cast throw, and the catch below turns that into false.
                        monoCert.RSA = (RSA)certificate.PrivateKey;
                        MX.X509StoreManager.LocalMachine.Open(store.Name, true).Import(monoCert);
                    }
                    finally
                    {
                        store.Close();
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "InstallMyCertificate(X509) - Failed to install certificate");
                    return false;
                }

                // This line is reached only when the import did not throw.
                return true;
            }
        }

        public static bool InstallCACertificate(string cert)
        {
            using (new ScopeLogger(MyLogging.LogDebug.Category))
            {
                try
                {
                    // The check is case-sensitive, so only a path ending in ".pem" is read as PEM
                    // text. Any other path, including one ending in ".PEM", goes to the
                    // X509Certificate2 file constructor. A null path throws inside the try and
                    // returns false.
                    if (cert.EndsWith(".pem"))
                    {
                        byte[] pemBytes = ReadFileAsBytes(cert);
                        return InstallCACertificate(pemBytes);
                    }
                    else
                    {
                        X509Certificate2 caCertificate = new X509Certificate2(cert);
                        return InstallCACertificate(caCertificate);
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "InstallCACertificate(pemFile) failed, file {0}", cert);
                    return false;
                }
            }
        }

        /// <summary>
        /// Follows the same PEM decoding path as InstallMyCertificate(byte[]) but ends in the Root
        /// store.
        /// </summary>
        public static bool InstallCACertificate(byte[] pemBytes)
        {
            using (new ScopeLogger(MyLogging.LogDebug.Category))
            {
                try
                {
                    // convert the PEM to a binary PKCS12
                    //
                    byte[] pkcs12 = GetCertFromPEMBytes(pemBytes);
                    // get a .NET cert opbject from the PKCS 12
                    //
                    X509Certificate2 caCertificate = new X509Certificate2(pkcs12);
                    // Now install the .NET cert in the Cert Store
                    //
                    return InstallCACertificate(caCertificate);
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "InstallCACertificate(pemBytes) failed");
                    return false;
                }
            }
        }

        public static bool InstallCACertificate(X509Certificate2 certificate)
        {
            using (new ScopeLogger(MyLogging.LogDebug.Category))
            {
                try
                {
                    // CA certificates go to the LocalMachine trusted root store through the plain
                    // .NET X509Store API. Only the certificate is added; no private key is handled
                    // as it is in InstallMyCertificate.
                    X509Store store = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
                    store.Open(OpenFlags.ReadWrite);

                    try
                    {
                        store.Add(certificate);
                    }
                    finally
                    {
                        store.Close();
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "InstallCACertificate(X509) failed");
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Returns the raw public key bytes from the certificate file, or null if the file cannot
        /// be read or parsed.
        /// </summary>
        public static byte[] GetPublicKeyFromCertFile(string cert)
        {
            using (new ScopeLogger(MyLogging.LogDebug.Category))
            {
                try
                {
                    X509Certificate cert2 = X509Certificate.CreateFromCertFile(cert);
                    return cert2.GetPublicKey();
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "GetPublicKeyFromCertFile failed");
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns the certificate's serial number as a hexadecimal string, or null on any failure.
        /// </summary>
        public static string GetSerialNumberFromCertFile(string cert)
        {
            using (new ScopeLogger(MyLogging.LogDebug.Category))
            {
                try
                {
                    X509Certificate cert2 = X509Certificate.CreateFromCertFile(cert);
                    return cert2.GetSerialNumberString();
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "GetSerialNumberFromCertFile failed");
                    return null;
                }
            }
        }

        //get the Thumbprint from the certificate by it's path
        public static string GetThumbprintFromCertFile(string cert)
        {
            using (new ScopeLogger(MyLogging.LogDebug.Category))
            {
                try {
                    X509Certificate cert2 = X509Certificate.CreateFromCertFile(cert);

                    // GetCertHashString gives the SHA-1 hash of the whole certificate as hex, the
                    // value Windows shows as the thumbprint. Null is returned on any failure.
                    return cert2.GetCertHashString();
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "GetSerialNumberFromCertFile failed");
                    return null;
                }              
            }
        }

        /// <summary>
        /// Formats the expiration date with the round-trip "o" pattern, ISO 8601 text that
        /// DateTime.Parse can read back exactly. Returns null instead of throwing when the file
        /// cannot be read.
        /// </summary>
        public static string GetExpirationFromCertFile(string cert)
        {
            string str;

            try
            {
                DateTime dt = GetExpirationDateFromCertFile(cert);
                str = dt.ToString("o");
                Log.Verbose( "GetExpirationFromCertFile - returns [{0}] as [{1}] for file [{2}]", dt, str, cert);

                return str;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "GetExpirationFromCertFile failed, file [{0}]", cert);
            }

            return null;
        }

        /// <summary>
        /// Return the expiration date of the certificate from a given cert file
        /// </summary>
        /// <param name="cert"></param>
        /// <returns></returns>
        public static DateTime GetExpirationDateFromCertFile(string cert)
        {
            // Unlike the other file readers, this method has no catch, so an unreadable file
            // throws to the caller. NotAfter is given in local time.
            using (new ScopeLogger(MyLogging.LogDebug.Category))
            {
                X509Certificate2 cert2 = new X509Certificate2(cert);
                DateTime dt = cert2.NotAfter;
                Log.Verbose("GetExpirationDateFromCertFile - returns [{0}] for file [{1}]", dt, cert);
                return dt;
            }
        }

        public static string GetSubjectFromCertFile(string cert)
        {
            using (new ScopeLogger(MyLogging.LogDebug.Category, string.Empty))
            {
                try
                {
                    // Subject is the full distinguished name, e.g. "CN=host1, O=Org", not only the
                    // common name. Null is returned on failure.
                    X509Certificate cert2 = X509Certificate.CreateFromCertFile(cert);
                    return cert2.Subject;
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "GetSubjectFromCertFile failed, file [{0}]", cert);
                }

                return null;
            }
        }

        /// <summary>
        /// Return the subject from certificate store
        /// </summary>
        /// <param name="subject"></param>
        /// <returns></returns>
        public static string GetSubjectFromCertStore(string subject)
        {
            // Searches the component store for a certificate whose common name equals subject
            // exactly, with a case-sensitive match. On a match it returns the argument itself, not
            // the certificate. It returns null when nothing matches or the store cannot be opened.
            using (new ScopeLogger(MyLogging.LogDebug.Category))
            {
                try
                {
                    X509Store store = new X509Store("Alvovio_Components", StoreLocation.LocalMachine);
                    store.Open(OpenFlags.OpenExistingOnly);

                    try
                    {
                        X509Certificate2Collection certificates = store.Certificates;
                        foreach ( X509Certificate2 certificate in certificates )
                        {
                            // Takes the text after "CN=" up to the next comma, or up to the end of
                            // the subject. Example: "CN=host1, O=Org" gives begin 3, end 8 and
                            // commonName "host1".
                            int beginLocation = certificate.Subject.IndexOf("CN=") + 3;  // length of CN=
                            int endLocation = certificate.Subject.IndexOf(",", beginLocation);
                            if (endLocation < 0)
                            {
                                endLocation = certificate.Subject.Length;
                            }
                            string commonName = certificate.Subject.Substring(beginLocation, endLocation - beginLocation);
                            if (commonName.Equals(subject))
                            {
                                return subject;
                            }
                        }
                        return null;
                    }
                    finally
                    {
                            store.Close();
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "GetSubjectFromCertFile");
                }
                return null;
            }
        }

        public static string getPrincipalName(string rootCert, string clientCert)
        {
            try
            {
                // Loads the client certificate file and takes the DNS name from its subject, since
                // forIssuer is false. That is the first DNS entry of the subject alternative name,
                // or the common name when there is none. Returns null on any failure.
                X509Certificate2 dotNetCert = new X509Certificate2(clientCert);

                string principalName = dotNetCert.GetNameInfo(X509NameType.DnsName, false);
                Log.Message("getPrincipalName returned SPN: {0}", principalName);

                return principalName;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "getPrincipleName failed");
                return null;
            }
        }

        /// <summary>
        /// Display My certificate with log debug
        /// </summary>
        /// <returns>(Boolean) true if certificate found in store</returns>
        public static bool DisplayMyCertificate()
        {
            // Logs each certificate in the component store with its serial number at verbose
            // level, or logs a message when the store is empty. Returns true whenever the store
            // opens; a missing store makes Open throw to the caller.
            using (new ScopeLogger(MyLogging.LogDebug.Category))
            {
                // Open the component certificate store
                X509Store store = new X509Store("Alvovio_Components", StoreLocation.LocalMachine);
                store.Open(OpenFlags.OpenExistingOnly);

                try
                {
                    X509Certificate2Collection clientCertificates = store.Certificates;
                    if (clientCertificates.Count > 0)
                    {
                        foreach (X509Certificate2 clientCertificate in clientCertificates)
                        {
                            // Building the text is skipped when the logger is disabled.
                            if (Log.Enabled)
                            {
                                StringBuilder sb = new StringBuilder();
                                sb.AppendLine(clientCertificate.ToString());
                                sb.AppendFormat("[Serial Number] {0}", clientCertificate.GetSerialNumberString());
                                Log.Verbose(sb.ToString());
                            }
                        }
                    }
                    else
                    {
                        Log.Message("There is no certificate in {0}", store.Name);
                    }
                }
                finally
                {
                    store.Close();
                }

                return (true);
            }
        }

#region UPGRADE
        /// <summary>
        /// Upgrades the password for root certificate
        /// </summary>
        /// <returns></returns>
        public static string UpgradeLSSCAPassword()
        {
            // Moves the root certificate password from the old "MgtSvcPvt" entry to
            // "Alvovio_CCS_CA_Key" and returns it as plain text. If both keys exist, the old one
            // is deleted and the new one kept. If only the old one exists, its value is copied to
            // the new key and the old key deleted. If only the new one exists, it is just read. If
            // neither exists, or a storage error is logged, the result is null.
            string pass = null;
            try
            {
                // open local secure storage
                var localSecureStorage = new LocalSecureStorage();
                System.Security.SecureString passwd;
                string key;

                // check if the old key exist
                key = "MgtSvcPvt";
                if (localSecureStorage.Exists(key))
                {
                    Log.Verbose("UpgradeLSSCAPassword() - found old password key [{0}]", key);

                    // read the new key
                    key = "Alvovio_CCS_CA_Key";
                    if (localSecureStorage.Exists(key))
                    {
                        Log.Verbose("UpgradeLSSCAPassword() - also found password key [{0}]", key);
                        // delete old key
                        key = "MgtSvcPvt";
                        localSecureStorage.Delete(key);
                        Log.Verbose("UpgradeLSSCAPassword() - password key [{0}] was deleted", key);
                    }
                    else
                    {
                        // save password
                        key = "MgtSvcPvt";
                        // read password
                        passwd = localSecureStorage.GetString(key);

                        // delete old key
                        localSecureStorage.Delete(key);
                        Log.Verbose("UpgradeLSSCAPassword() - password key [{0}] was deleted", key);

                        // set new key to old password
                        key = "Alvovio_CCS_CA_Key";
                        // The password is stored under the same "DirectoryCredential" category
                        // that StoreRootPasswrodInLSS uses.
                        localSecureStorage.Put(key, passwd, "DirectoryCredential");
                        Log.Verbose("UpgradeLSSCAPassword() - password was stored using key [{0}]", key);
                    }

                    // Both branches above leave the password under the new key, so it is read back
                    // from there.
                    key = "Alvovio_CCS_CA_Key";
                    Log.Verbose("UpgradeLSSCAPassword() - reading password key [{0}]", key);
                    pass = CCS.Common.Security.SecurityHelper.GetTextFromSecureString(localSecureStorage.GetString(key));

                } else {
                    Log.Verbose("UpgradeLSSCAPassword() - did not found password key [{0}]", key);

                    // check if new key exists
                    key = "Alvovio_CCS_CA_Key";
                    if (localSecureStorage.Exists(key))
                    {
                        Log.Verbose("UpgradeLSSCAPassword() - found password key [{0}]", key);
                        pass = CCS.Common.Security.SecurityHelper.GetTextFromSecureString(localSecureStorage.GetString(key));
                    }
                    else
                    {
                        Log.Verbose("UpgradeLSSCAPassword() - did not found password key [{0}]", key);
                    }
                    
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "UpgradeLSSCAPassword() failed");
            }

            return pass;
        }
#endregion // UPGRADE

        /// <summary>
        /// Reads the root certificate password from local secure storage
        /// </summary>
        /// <returns></returns>
        public static string getPassword()
        {
            // Returns the root certificate password from "Alvovio_CCS_CA_Key" as plain text,
            // without looking at the old key. A missing entry throws
            // RootCertificatePasswordNotFoundException. That exception, and any other error, is
            // logged by the catch and rethrown, so a missing key produces two error lines.
            try
            {
                // read the credentials from LSS
                var localSecureStorage = new LocalSecureStorage();
                bool doesKeyExist = localSecureStorage.Exists("Alvovio_CCS_CA_Key");
                if (!doesKeyExist)
                {
                    Log.Error("The password for root certificate is not present.");
                    throw new RootCertificatePasswordNotFoundException();
                }

                // get the password from LSS
                var passwd = localSecureStorage.GetString("Alvovio_CCS_CA_Key");
                return CCS.Common.Security.SecurityHelper.GetTextFromSecureString(passwd);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "getPassword failed");
                throw;
            }

        }

        /// <summary>
        /// Verify the root certificate private key and convert to compatible format if required.
        /// If the RSA private key is prior to PKCS#1 standard then convert it to PKCS#1.
        /// </summary>
        /// <param name="caPrivateKeyLocation">Root certificate private key location</param>
        /// <param name="password">Root certificate private key password</param>
        /// <returns>true if backend was able to verify the private key</returns>
        public static bool VerifyAndConvertCAPrivateKey(String caPrivateKeyLocation, String password)
        {
            try
            {
                // A zero return means the key was verified and, where needed, converted. The
                // wrong-password code gives false. Every other code becomes a Win32Exception
                // carrying that code, which the catch logs a second time and rethrows.
                int retVal = CertificateLibrary.VerifyAndConvertCAPrivateKey(caPrivateKeyLocation, password);
                if (retVal == 0)
                {
                    return (true);
                }
                else
                {
                    Log.Error("Root certificate private key conversion failed [{0}] for file [{1}].", retVal, caPrivateKeyLocation);
                    if (WINDOWS_ERROR_INVALID_PASSWORD == retVal)
                    {
                        return (false);
                    }
                    throw new System.ComponentModel.Win32Exception(retVal);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Root certificate private key conversion failed for file [{0}].", caPrivateKeyLocation);
                throw;
            }
        }

        /// <summary>
        /// Verify the root certificate private key and converts to PKCS#1
        /// </summary>
        /// <param name="caPrivateKeyLocation">Root certificate private key location</param>
        /// <param name="password">Root certificate private key password</param>
        /// <returns>true if backend was able to verify the private key</returns>
        public static bool VerifyCAPrivateKeyPassword(String caPrivateKeyLocation, String password)
        {
            try
            {
                // Maps results the same way as VerifyAndConvertCAPrivateKey: 0 is true, the
                // wrong-password code is false, and anything else throws a Win32Exception.
                int retVal = CertificateLibrary.VerifyCAPrivateKeyPassword(caPrivateKeyLocation, password);
                if (retVal == 0)
                {
                    return (true);
                }
                else
                {
                    Log.Error("Root certificate password validation failed [{0}] for file [{1}].", retVal, caPrivateKeyLocation);
                    if (WINDOWS_ERROR_INVALID_PASSWORD == retVal)
                    {
                        return (false);
                    }
                    throw new System.ComponentModel.Win32Exception(retVal);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Root certificate password validation failed for file [{0}].", caPrivateKeyLocation);
                throw;
            }
        }

        /// <summary>
        /// Stores the root certificate password in LSS
        /// </summary>
        /// <param name="password">Root cert password</param>
        public static void StoreRootPasswrodInLSS(string password)
        {
            try
            {
                // Replaces any stored root certificate password by deleting an existing entry
                // before putting the new one under the same key and "DirectoryCredential"
                // category. Errors are logged through MyLogging.Log directly and rethrown.
                var localSecureStorage = new LocalSecureStorage();
                // The SecureString is built before the old entry is deleted, so a failure here
                // leaves the stored password untouched.
                var passwd = password.CreateSecureString();
                if (localSecureStorage.Exists("Alvovio_CCS_CA_Key"))
                {
                    localSecureStorage.Delete("Alvovio_CCS_CA_Key");
                }
                localSecureStorage.Put("Alvovio_CCS_CA_Key", passwd, "DirectoryCredential");
            }
            catch (Exception ex)
            {
                MyLogging.Log.Error(ex, "Couldn't store the root certificate password to LSS");
                throw;
            }
        }

        #endregion // CERTIFICATES
    }
}
