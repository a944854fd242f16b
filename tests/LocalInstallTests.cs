using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Alvovio.CCS.Configuration;
using Alvovio.VELMERIX.Certificates;
using Alvovio.VELMERIX.ManagementServices.CAClient;
using Alvovio.VELMERIX.ManagementServices.LocalInstall;
using Microsoft.Win32;
using Xunit;
using Certificate = Alvovio.VELMERIX.ManagementServices.CAClient.Certificate;
using LocalCertificate = Alvovio.VELMERIX.ManagementServices.LocalInstall.Certificate;
using MX = Mono.Security.X509;

namespace Alvovio.VELMERIX.Tests
{
    /// <summary>
    /// The local install's jobs, called as the installer and the services call them, on an
    /// install folder with the services' configuration files, a directory server ADAM1, and a CA
    /// and certificates that the jobs make themselves.
    /// </summary>
    public class LocalInstallTests : IDisposable
    {
        private const string Password = "ca password";

        private static readonly string Host = Environment.MachineName;

        private readonly string _install = ProgramRun.NewFolder();

        static LocalInstallTests()
        {
            if (Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH") == null)
            {
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", ProgramRun.NewFolder());
            }
        }

        public LocalInstallTests()
        {
            Environment.SetEnvironmentVariable("ALVOVIO_CONFIGURATION_FILE", F("Configuration.xml"));
            Environment.SetEnvironmentVariable("ALVOVIO_ADAM_FOLDER", _install);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", F("xdg"));
            File.WriteAllText(F("ADAM1.xml"), "<Configuration/>");
            foreach (string config in new[] { ServiceType.CCSManager, ServiceType.AppServer, ServiceType.ManagementServices }
                .Select(type => LocalCertificate.GetAppConfigFileName(type, _install)).Concat(new[] { F("Certificate Management Console/Alvovio.VELMERIX.ManagementServices.exe.config") }))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(config));
                File.WriteAllText(config, "<configuration/>");
            }
        }

        /// <summary>
        /// The test's root leaves the run's Root store, where other tests look for a root of theirs.
        /// </summary>
        public void Dispose()
        {
            X509Store root = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
            root.Open(OpenFlags.ReadWrite);
            root.RemoveRange(root.Certificates.Find(X509FindType.FindBySubjectName, Path.GetFileName(_install), false));
            root.Close();
        }

        private string F(string name)
        {
            return Path.Combine(_install, name);
        }

        private string Certs(string name)
        {
            return F("Certificate Management Console/DefaultCerts/" + name);
        }

        /// <summary>
        /// The root CA of the install, as the installer makes it, with its password stored. Its
        /// organization is the test's own, so that roots of other tests are told from it.
        /// </summary>
        private string MakeCA()
        {
            string ca = RootCertificate.GetCADirectoryName(_install);
            Param param = new Param();
            param.organization = Path.GetFileName(_install);
            string name = RootCertificate.CreateAndInstallRootCertificate(
                new OpenSSLConfig(param, "SYVENOR-C1-ROOT", ca, F("work"), ConfigFormat.SELFCSR),
                new OpenSSLConfig(param, "SYVENOR-C1-ROOT", ca, F("work"), ConfigFormat.CERT), Password, "ADAM1");
            RootCertificate.StoreRootPassword(Password);
            return name;
        }

        private static X509Certificate2 InStore(string store, string thumbprint)
        {
            X509Store x509Store = new X509Store(store, StoreLocation.LocalMachine);
            x509Store.Open(OpenFlags.ReadOnly);
            return x509Store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, false).Cast<X509Certificate2>().SingleOrDefault();
        }

        /// <summary>
        /// Whether the machine store keeps the certificate's private key with it, as Mono's store
        /// has it (Mono's X509Store hands on no key whose exponent is a byte shorter than the
        /// modulus).
        /// </summary>
        private static bool KeyInStore(X509Certificate2 cert)
        {
            return !((RSACryptoServiceProvider)MX.X509StoreManager.LocalMachine.Open("Alvovio_Components", false).Certificates
                .Cast<MX.X509Certificate>().Single(c => c.RawData.SequenceEqual(cert.RawData)).RSA).PublicOnly;
        }

        /// <summary>
        /// Whether a machine key container (a file of Mono's keypairs folder) holds the certificate's key.
        /// </summary>
        private static bool KeyPairKept(X509Certificate2 cert)
        {
            string modulus = Convert.ToBase64String(((RSA)cert.PublicKey.Key).ExportParameters(false).Modulus);
            return Directory.GetFiles("/usr/share/.mono/keypairs").Any(file => File.ReadAllText(file).Contains(modulus));
        }

        private string AppSetting(ServiceType type, string key)
        {
            return new ApplicationSettingsReader(LocalCertificate.GetAppConfigFileName(type, _install))[key];
        }

        [Fact]
        public void TheRootCAIsMadeStoredAndInstalledAndItsPasswordChecked()
        {
            string name = MakeCA();

            string ca = F("Certificate Management Console/ca");
            X509Certificate2 root = new X509Certificate2(Path.Combine(ca, "cacert.pem"));
            Assert.Equal("CN=SYVENOR-C1-ROOT, O=" + Path.GetFileName(_install), root.Subject);
            Assert.NotNull(InStore("Root", root.Thumbprint));
            Assert.True(File.Exists(Path.Combine(ca, "private", "cakey.pem")));
            Configuration.Instance.LoadFromAdam("ADAM1", null, null);
            Assert.Equal("CA", Lookup.Component(name).Properties["ComponentDisplayName"]);
            Assert.Equal(Password, Certificate.getPassword());

            Assert.True(RootCertificate.ValidatePassword(_install, Password));
            Assert.False(RootCertificate.ValidatePassword(_install, "wrong"));
            Assert.True(RootCertificate.ValidateAndConvertCAPrivateKey(_install, Password));
            Assert.StartsWith("-----BEGIN RSA PRIVATE KEY-----", File.ReadAllText(Path.Combine(ca, "private", "cakey.pem")));
        }

        [Fact]
        public void ServiceCertificatesAreIssuedExportedInstalledWithTheirKeysAndBound()
        {
            MakeCA();
            string name = LocalCertificate.CreateAndInstallCertificate("ADAM1", "ManagementServices", _install);
            LocalCertificate.CreateAndInstallCertificate("ADAM1", "AppServerSSL", _install, 8443);

            X509Certificate2 service = new X509Certificate2(Certs("ManagementServices-" + Host + ".p12"), Password);
            Assert.Equal("CN=ManagementServices-" + Host, service.Subject);
            Assert.True(KeyInStore(service));
            Assert.Equal(service.Thumbprint, AppSetting(ServiceType.ManagementServices, "CertificateFingerprint"));
            Assert.Equal("ManagementServices-" + Host, AppSetting(ServiceType.ManagementServices, "CertificateSubject"));
            Assert.Equal(service.SerialNumber, new ApplicationSettingsReader(F("Certificate Management Console/Alvovio.VELMERIX.ManagementServices.exe.config"))["CertificateSerial"]);
            Configuration.Instance.LoadFromAdam("ADAM1", null, null);
            Assert.Equal(service.Thumbprint, Lookup.Component(name).Properties["CertThumbprint"]);
            Assert.Empty(Directory.GetDirectories(F("Certificate Management Console"), "*-*-*-*-*"));

            X509Certificate2 ssl = new X509Certificate2(Certs("AppServerSSL-" + Host + ".p12"), Password);
            Assert.Equal(ssl.Thumbprint, AppSetting(ServiceType.AppServerSSL, "SSLCertificateFingerprint"));
            Assert.Contains("The certificate was registered with the HTTPS port 9443.",
                LocalCertificate.LoadInstallPKCS12File(Certs("AppServerSSL-" + Host + ".p12"), Password, (int)ServiceType.AppServerSSL, _install, 9443));
            Assert.Contains("The HTTPS port -1 is not valid.",
                LocalCertificate.LoadInstallPKCS12File(Certs("AppServerSSL-" + Host + ".p12"), Password, ServiceType.AppServerSSL, _install));
            Assert.True(KeyInStore(ssl));
            foreach (string port in new[] { "8443", "9443" })
            {
                using (RegistryKey binding = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\HTTP\SslBindings\127.0.0.1:" + port))
                {
                    Assert.Equal("Alvovio_Components", binding.GetValue("Store"));
                    Assert.Equal(ssl.GetCertHash(), binding.GetValue("Hash"));
                }
            }
        }

        [Fact]
        public void AFileThatFailsTheChecksIsRefused()
        {
            MakeCA();
            LocalCertificate.CreateAndInstallCertificate("ADAM1", "AppServer", _install);
            string file = Certs("AppServer-" + Host + ".p12");
            string status;
            Assert.True(LocalCertificate.CheckPKCS12File(file, Password, ServiceType.AppServer, out status));
            Assert.Equal("Success", status);
            Assert.True(KeyInStore(new X509Certificate2(file, Password)));
            // A file named Component.Host.domain is this machine's too.
            File.Copy(file, Certs("AppServer." + Host + ".example.com.p12"));
            Assert.True(LocalCertificate.CheckPKCS12File(Certs("AppServer." + Host + ".example.com.p12"), Password, ServiceType.AppServer, out status));

            Assert.False(LocalCertificate.CheckPKCS12File(file, "wrong", (int)ServiceType.AppServer, out status));
            Assert.Contains("cannot be read", status);
            Assert.False(LocalCertificate.CheckPKCS12File(file, Password, ServiceType.CCSManager, out status));
            Assert.Contains("does not match the certificate", status);
            foreach (string other in new[] { "AppServer-otherhost.p12", "AppServer.p12" })
            {
                File.Copy(file, Certs(other));
                Assert.False(LocalCertificate.CheckPKCS12File(Certs(other), Password, ServiceType.AppServer, out status));
                Assert.Contains("not for this machine", status);
            }
            Assert.Contains("otherhost", Assert.Throws<ApplicationException>(() => LocalCertificate.LoadInstallPKCS12File(Certs("AppServer-otherhost.p12"), Password, ServiceType.AppServer)).Message);

            string keyless = F("AppServer-" + Host + ".p12");
            File.WriteAllBytes(keyless, new X509Certificate2(new X509Certificate2(file, Password).RawData).Export(X509ContentType.Pfx, Password));
            Assert.False(LocalCertificate.CheckPKCS12File(keyless, Password, ServiceType.AppServer, out status));
            Assert.Contains("must have a private key", status);

            string notPkcs12 = F("AppServer-" + Host + ".pfx");
            File.Copy(F("Certificate Management Console/ca/cacert.pem"), notPkcs12);
            Assert.False(LocalCertificate.CheckPKCS12File(notPkcs12, Password, ServiceType.AppServer, out status));
            Assert.Contains("is not a valid PKCS#12", status);
            Assert.Throws<ApplicationException>(() => LocalCertificate.LoadInstallPKCS12File(notPkcs12, Password, ServiceType.AppServer));
        }

        [Fact]
        public void UninstallRemovesTheCertificateAndTheRootNoneElseNeedsAndBackupWritesTheChain()
        {
            MakeCA();
            LocalCertificate.CreateAndInstallCertificate("ADAM1", "CCSManager", _install);
            LocalCertificate.CreateAndInstallCertificate("ADAM1", "AppServer", _install);
            X509Certificate2 root = new X509Certificate2(F("Certificate Management Console/ca/cacert.pem"));
            X509Certificate2 dps = InStore("Alvovio_Components", AppSetting(ServiceType.CCSManager, "CertificateFingerprint"));

            string currentDirectory = Environment.CurrentDirectory;
            Environment.CurrentDirectory = _install;
            try
            {
                Assert.True(LocalCertificate.BackupChainCertificates(dps));
                Assert.True(LocalCertificate.BackupChainCertificates(dps, false, X509ContentType.Pfx, "backup"));
            }
            finally
            {
                Environment.CurrentDirectory = currentDirectory;
            }
            Assert.Equal(dps.Thumbprint, new X509Certificate2(F("CCSManager-" + Host + "-" + dps.SerialNumber + ".p12"), "backup").Thumbprint);

            Assert.True(KeyPairKept(dps));
            Assert.Equal("(CN=CCSManager-" + Host + ")-" + dps.SerialNumber, LocalCertificate.UninstallCertificate((int)ServiceType.CCSManager, _install));
            Assert.Null(InStore("Alvovio_Components", dps.Thumbprint));
            // Its key goes too, where Mono's X509Store hands it on, as the local install deletes a key it sees.
            Assert.Equal(!dps.HasPrivateKey, KeyPairKept(dps));
            Assert.NotNull(InStore("Root", root.Thumbprint));
            LocalCertificate.UninstallCertificate(ServiceType.AppServer, _install);
            Assert.Null(InStore("Root", root.Thumbprint));
            Assert.Contains("0 were found", Assert.Throws<ApplicationException>(() => LocalCertificate.UninstallCertificate(ServiceType.AppServer, _install)).Message);

            Assert.True(LocalCertificate.InstallCertificate(F("SYVENOR-C1-ROOT-" + root.SerialNumber + ".cer")));
            Assert.NotNull(InStore("Root", root.Thumbprint));
            Assert.False(LocalCertificate.InstallCertificate(F("missing.pem")));
        }

        [Fact]
        public void ACrlOfTheCAGoesToTheDisallowedStoreWhenNewer()
        {
            MakeCA();
            string ca = F("Certificate Management Console/ca");
            Param param = new Param();
            new OpenSSLConfig(param, "x", ca, F("work"), ConfigFormat.CERT).WriteToConfigurationFile(F("cert.cnf"));
            string[] types = { "AppServer", "CCSManager" };
            X509Certificate2[] revoked = new X509Certificate2[types.Length];
            for (int i = 0; i < types.Length; i++)
            {
                LocalCertificate.CreateAndInstallCertificate("ADAM1", types[i], _install);
                revoked[i] = new X509Certificate2(Certs(types[i] + "-" + Host + ".p12"), Password);
                File.WriteAllText(F(types[i] + ".pem"), "-----BEGIN CERTIFICATE-----\n" + Convert.ToBase64String(revoked[i].RawData) + "\n-----END CERTIFICATE-----\n");
            }

            Assert.Equal(1, CertificateLibrary.RevokeCertificate(F("cert.cnf"), F("AppServer.pem"), Password, param.SignatureAlgorithm));
            File.Copy(Path.Combine(ca, "crl.pem"), F("first.crl"));
            Assert.True(CRLContext.LoadInstallCRL(F("first.crl")));
            Assert.False(CRLContext.LoadInstallCRL(F("first.crl")));
            System.Threading.Thread.Sleep(1100);
            Assert.Equal(1, CertificateLibrary.RevokeCertificate(F("cert.cnf"), F("CCSManager.pem"), Password, param.SignatureAlgorithm));
            Assert.True(CRLContext.LoadInstallCRL(Path.Combine(ca, "crl.pem")));
            Assert.False(CRLContext.LoadInstallCRL(F("AppServer.pem")));

            MX.X509Crl crl = MX.X509StoreManager.LocalMachine.Open("Disallowed", false).Crls.Cast<MX.X509Crl>()
                .Single(c => c.IssuerName.Contains(Path.GetFileName(_install)));
            Assert.Equal(revoked.Select(cert => cert.GetSerialNumber()), crl.Entries.Cast<MX.X509Crl.X509CrlEntry>().Select(entry => entry.SerialNumber));
        }

        [Fact]
        public void ThePasswordIsAskedInADialogAndItsLengthAndCharactersChecked()
        {
            Timer timer = new Timer();
            timer.Tick += (sender, e) =>
            {
                timer.Stop();
                Form dialog = Application.OpenForms.Cast<Form>().Single();
                Assert.Equal("Enter the password", dialog.Text);
                dialog.Controls.OfType<TextBox>().Single().Text = "secret";
                ((Button)dialog.AcceptButton).PerformClick();
            };
            timer.Start();
            Assert.Equal("secret", LocalInstallUtils.PromptForPassword());

            Assert.True(LocalInstallUtils.ValidatePasswordLength(new string('p', 255)));
            Assert.False(LocalInstallUtils.ValidatePasswordLength(new string('p', 256)));
            Assert.True(LocalInstallUtils.ValidatePasswordCharacters("p\u00e4ss"));
            Assert.False(LocalInstallUtils.ValidatePasswordCharacters("p\u20acss"));
            X509Store root = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
            root.Open(OpenFlags.ReadOnly);
            Assert.Equal(root.Certificates.Count, LocalInstallUtils.DisplayCertificate(new CertificateSearchParams { StoreName = "Root", StoreLocation = StoreLocation.LocalMachine }));
        }

        [Fact]
        public void AWorkAreaIsRemovedWithItsFiles()
        {
            string path;
            using (TempDirectory workArea = new TempDirectory())
            {
                path = workArea.Path;
                Assert.Equal(Path.GetTempPath(), Path.GetDirectoryName(path) + Path.DirectorySeparatorChar);
                File.WriteAllText(Path.Combine(path, "file"), "");
            }
            Assert.False(Directory.Exists(path));
        }
    }
}
