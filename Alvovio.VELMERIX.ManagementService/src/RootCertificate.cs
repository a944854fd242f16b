/*
 * Builds and installs the local root certificate authority, and offers helpers for its private key
 * and password. CreateAndInstallRootCertificate writes two OpenSSL configurations into a working
 * directory. It then has the certificate library make a request and a self-signed certificate,
 * stores cacert.pem in ADAM and installs it as a CA certificate. It throws at the first step that
 * reports failure. The validation methods build the CA key path through GetCADirectoryName and
 * pass it to the CA client, and StoreRootPassword keeps the password in local secure storage under
 * a fixed key.
 */
using Alvovio.CCS.Common;
using Alvovio.VELMERIX.ManagementServices.CAClient;
using Alvovio.VELMERIX.SecureStorage;
using Alvovio.Logging;
using System;
using System.Text;
using Alvovio.CCS.Common.Security;
using Alvovio.VELMERIX.Certificates;
using System.Security.Cryptography.X509Certificates;
using System.IO;

namespace Alvovio.VELMERIX.ManagementServices.LocalInstall
{
    public class RootCertificate
    {
        /// <summary>
        /// Create the default certificate authority & store the public certificate for root install.
        /// </summary>
        /// <param name="selfCSR">The self-signed certificate request configuration.</param>
        /// <param name="certificateConfiguration">The signed certificate configuration.</param>
        /// <param name="rootCertificatePassword">The password for the self-signed certificate.</param>
        /// <param name="adamServer">The local ADAM server.</param>
        public static string CreateAndInstallRootCertificate(OpenSSLConfig selfCSR,
            OpenSSLConfig certificateConfiguration,
            string rootCertificatePassword,
            string adamServer)
        {
            // Starts as the null component name, the same value that marks a failed ADAM store; it
            // is returned only when every step succeeds, since any failure is rethrown.
            var adamDN = Alvovio.CCS.Configuration.Component.NullComponent.Name;

            using (var logScope = new Alvovio.Logging.ScopeLogger(MyLogging.Log.Category))
            {
                try
                {
                    // Collapses each pair of backslashes into one, so C:\\CA becomes C:\CA; only
                    // the working directory uses this form, while the cacert.pem path below uses
                    // caDirectory as given.
                    var workingDir = certificateConfiguration.caDirectory.Replace("\\\\", "\\");
                    using (var tempDirectory = new TempDirectory(workingDir))
                    {
                        var csrPath = Path.Combine(tempDirectory.Path, "selfCSR.cnf");
                        // Both configuration files must exist before the library calls below,
                        // which take their paths rather than the objects.
                        selfCSR.WriteToConfigurationFile(csrPath);
                        MyLogging.Log.Verbose("Written configuration to '{0}'", csrPath);

                        var certPath = Path.Combine(tempDirectory.Path, "cert.cnf");
                        certificateConfiguration.WriteToConfigurationFile(certPath);
                        MyLogging.Log.Verbose("Written configuration to '{0}'", certPath);

                        // Must come before NewRequest and CreateCertificate, which use the library
                        // loaded here.
                        CertificateLibrary.Initialize(CertificateLibraryPathHelper.Purpose.Runtime);
                        MyLogging.Log.Verbose("Creating ROOT certificate");
                        var param = new Param();

                        // The request uses selfCSR.cnf and the root password; a fresh Param
                        // supplies the signature algorithm, which CreateCertificate also uses.
                        var retValue = CertificateLibrary.NewRequest(csrPath, "", "", rootCertificatePassword, param.SignatureAlgorithm);

                        // The library reports success as 1; any other value is logged and aborts
                        // before a certificate is made.
                        if (1 != retValue)
                        {
                            MyLogging.Log.Error("newreq returns {0}", retValue);
                            throw new ApplicationException(Resources.LocalizableResources.Error_ErrorWhileCreatingCertificate);
                        }

                        // Runs only after the request succeeded, using cert.cnf, the same password
                        // and the true flag.
                        retValue = CertificateLibrary.CreateCertificate(certPath, "", "", "", "", true, rootCertificatePassword, param.SignatureAlgorithm);

                        if (1 != retValue)
                        {
                            MyLogging.Log.Error("newcert returns {0}", retValue);
                            throw new ApplicationException(Resources.LocalizableResources.Error_ErrorWhileCreatingCertificate);
                        }

                        // The certificate is read from caDirectory itself, not from the working
                        // directory created above.
                        var certificateFile = Path.Combine(certificateConfiguration.caDirectory, "cacert.pem");

                        // Input and target are the same file, and the subject parts come from the
                        // local host name, the machine name and the fixed unit "CA".
                        adamDN = CertStore.storeCertificateInAdam(
                           /* input file */ certificateFile,
                           /* target file */ certificateFile,
                           /* cn - computer name */ CAClient.Certificate.localHostName(),
                           /* o - organization */ System.Environment.MachineName,
                           /* ou - organizational unit*/ "CA",
                           /* adam server */ adamServer
                        );

                        // A returned name equal to the null component name means the certificate
                        // was not stored, so installation stops before touching the local
                        // certificate stores.
                        if (string.Compare(adamDN, Alvovio.CCS.Configuration.Component.NullComponent.Name) == 0)
                        {
                            MyLogging.LogDebug.Error("storeCertificateInAdam returns [{0}]", adamDN);
                            throw new ApplicationException("storeCertificateInAdam returns " + adamDN);
                        }

                        MyLogging.LogDebug.Verbose("storeCertificateInAdam returns [{0}]", adamDN);

                        // Runs only after the ADAM store succeeded, using the same cacert.pem.
                        var bRet = CAClient.Certificate.InstallCACertificate(certificateFile);

                        if (!bRet)
                        {
                            MyLogging.LogDebug.Error("InstallCACertificate returns {0}", bRet);
                            throw new ApplicationException(Resources.LocalizableResources.Error_ErrorWhileInstallingCertificate);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Every failure above, including the library return codes, is logged once
                    // here; the bare throw keeps the original exception and stack.
                    MyLogging.Log.Error(ex, "Error occurred while generating self-signed certificate");
                    throw;
                }
            }
            return adamDN;
        }

        /// <summary>
        /// Gets the directory of the CA location.
        /// </summary>
        /// <param name="installDirectory">Destination directory of install.</param>
        /// <returns>The directory of the CA cert.</returns>
        public static string GetCADirectoryName(string installDirectory)
        {
            MyLogging.Log.Verbose("GetCADirectoryName - Install directory [{0}]", installDirectory);
            // For an install directory C:\App the result is C:\App\Certificate Management
            // Console\ca.
            string pkiDir = System.IO.Path.Combine(installDirectory, "Certificate Management Console");
            var ca_dir = System.IO.Path.Combine(pkiDir, "ca");
            MyLogging.Log.Verbose("GetCADirectoryName - CA directory [{0}]", ca_dir);
            return ca_dir;
        }

        /// <summary>
        /// Validates the store password for the CA certificate.
        /// </summary>
        /// <param name="installDirectory">Directory where it is installed</param>
        /// <param name="password">string</param>
        public static bool ValidatePassword(string installDirectory, string password)
        {
            MyLogging.Log.Verbose("ValidatePassword - install directory [{0}]", installDirectory);
            string ca_dir = RootCertificate.GetCADirectoryName(installDirectory);
            // The CA private key is expected at ca\private\cakey.pem under the path from
            // GetCADirectoryName.
            var cakeyFile = System.IO.Path.Combine(ca_dir, "private", "cakey.pem");
            return CAClient.Certificate.VerifyCAPrivateKeyPassword(cakeyFile, password);

        }
        /// <summary>
        /// Validates the store password for the CA certificate and converts format if required
        /// </summary>
        /// <param name="installDirectory">Directory where it is installed</param>
        /// <param name="password">string</param>
        public static bool ValidateAndConvertCAPrivateKey(string installDirectory, string password)
        {
            MyLogging.Log.Verbose("ValidateAndConvertCAPrivateKey - install directory [{0}]", installDirectory);
            string ca_dir = RootCertificate.GetCADirectoryName(installDirectory);
            // Same key path as ValidatePassword; whether and how the file is converted is decided
            // by the CA client call.
            var cakeyFile = System.IO.Path.Combine(ca_dir, "private", "cakey.pem");
            return CAClient.Certificate.VerifyAndConvertCAPrivateKey(cakeyFile, password);
        }

        /// <summary>
        /// Validate password - uses this machine's install directory.
        /// </summary>
        public static bool ValidatePassword(string password)
        {
            // Uses this machine's installation path, so the check needs no caller-supplied
            // directory.
            var installDirectory = Certificate.GetInstallDirectory();

            if (installDirectory == null)
            {
                // A missing path raises an exception instead of returning false, so callers can
                // tell a wrong password from a missing install.
                throw new ApplicationException("Could not retrieve the installation path.");
            }

            return ValidatePassword(installDirectory, password);
        }

        /// <summary>
        /// Store root password in local storage.
        /// </summary>
        /// <param name="password">root password to store</param>
        public static void StoreRootPassword(string password)
        {
            var localStorage = new LocalSecureStorage();
            var secureString = Cryptography.CreateSecureString(password);
            // The password is kept as a SecureString under the key Alvovio_CCS_CA_Key with the
            // DirectoryCredential argument; reading it back must use the same key.
            localStorage.Put("Alvovio_CCS_CA_Key", secureString, "DirectoryCredential");

            // Read back out the stored secure string for verification
            var secureStringRead = localStorage.GetString("Alvovio_CCS_CA_Key");
            var textRead = SecurityHelper.GetTextFromSecureString(secureStringRead);

            MyLogging.Log.Verbose("The root certificate password was stored.");
        }
    }
}
