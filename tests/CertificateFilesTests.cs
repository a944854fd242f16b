using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Alvovio.CCS.Configuration;
using Alvovio.VELMERIX.Certificates;
using Alvovio.VELMERIX.ManagementServices.CAClient;
using Xunit;
using MX = Mono.Security.X509;

namespace Alvovio.VELMERIX.Tests
{
    /// <summary>
    /// Certificate files, Mono's machine certificate stores and CRLs, on a root, a certificate
    /// it signed, their PKCS#12 (legacy encryption; one without a password), PKCS#7 and DER forms and two CRLs of the root, made
    /// by the openssl command line. The test command gives the run a store folder of its own.
    /// </summary>
    public class CertificateFilesTests
    {
        private static readonly Lazy<string> Files = new Lazy<string>(MakeFiles);

        private static string MakeFiles()
        {
            string folder = ProgramRun.NewFolder();
            File.WriteAllText(Path.Combine(folder, "ca.cnf"), "[ca]\ndefault_ca=d\n[d]\ndatabase=index.txt\ndefault_md=sha256\n");
            File.WriteAllText(Path.Combine(folder, "index.txt"), "");
            OpenSsl(folder, "req -x509 -newkey rsa:2048 -nodes -days 30 -keyout cakey.pem -out ca.pem -subj /O=Org/CN=SYVENOR-C1-ROOT");
            OpenSsl(folder, "req -x509 -newkey rsa:2048 -nodes -days 30 -keyout key.pem -out cert.pem -subj /O=Org/CN=AppServer-HOST1 -CA ca.pem -CAkey cakey.pem");
            OpenSsl(folder, "x509 -in cert.pem -outform DER -out cert.cer");
            OpenSsl(folder, "pkcs12 -export -legacy -in cert.pem -inkey key.pem -certfile ca.pem -passout pass:secret -out chain.p12");
            OpenSsl(folder, "pkcs12 -export -legacy -in ca.pem -inkey cakey.pem -passout pass:secret -out ca.p12");
            OpenSsl(folder, "pkcs12 -export -legacy -in cert.pem -inkey key.pem -passout pass: -out nopass.p12");
            OpenSsl(folder, "crl2pkcs7 -nocrl -certfile cert.pem -certfile ca.pem -outform DER -out chain.p7b");
            foreach (string year in new[] { "2025", "2026" })
            {
                OpenSsl(folder, "ca -batch -config ca.cnf -gencrl -keyfile cakey.pem -cert ca.pem -crl_lastupdate " + year +
                    "0101000000Z -crl_nextupdate 20350101000000Z -out crl.pem");
                OpenSsl(folder, "crl -in crl.pem -outform DER -out " + year + ".crl");
            }
            return folder;
        }

        private static void OpenSsl(string folder, string args)
        {
            ProcessStartInfo info = new ProcessStartInfo("openssl", args);
            info.WorkingDirectory = folder;
            info.UseShellExecute = false;
            info.RedirectStandardError = true;
            using (Process process = Process.Start(info))
            {
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.True(0 == process.ExitCode, error);
            }
        }

        private static string FilePath(string name)
        {
            return Path.Combine(Files.Value, name);
        }

        private static IEnumerable<string> Read(string name, string password = null)
        {
            return CertificateOperations.GetCertificatesFromFile(FilePath(name), password).Select(c => c.Subject + " " + c.HasPrivateKey).ToList();
        }

        private static bool InStore(X509Store store, string name)
        {
            store.Open(OpenFlags.ReadOnly);
            return store.Certificates.Find(X509FindType.FindByThumbprint, new X509Certificate2(FilePath(name)).Thumbprint, false).Count == 1;
        }

        [Fact]
        public void CertificatesAreInstalledIntoTheComponentAndRootStores()
        {
            Assert.True(Certificate.InstallMyCertificate(FilePath("chain.p12"), "secret"));
            // With its private key, in the store's machine key container.
            Assert.False(((RSACryptoServiceProvider)MX.X509StoreManager.LocalMachine.Open("Alvovio_Components", false).Certificates
                .Cast<MX.X509Certificate>().Single(c => c.RawData.SequenceEqual(File.ReadAllBytes(FilePath("cert.cer")))).RSA).PublicOnly);
            Assert.True(Certificate.InstallMyCertificate(FilePath("cert.pem")));
            Assert.True(Certificate.InstallMyCertificate(File.ReadAllBytes(FilePath("cert.pem"))));
            Assert.True(Certificate.InstallMyCertificate(new X509Certificate2(FilePath("cert.cer"))));
            Assert.True(InStore(new X509Store("Alvovio_Components", StoreLocation.LocalMachine), "cert.cer"));
            Assert.True(Certificate.IsCertificateInstalled());
            Assert.True(Certificate.DisplayMyCertificate());
            Assert.Equal("AppServer-HOST1", Certificate.GetSubjectFromCertStore("AppServer-HOST1"));
            Assert.Null(Certificate.GetSubjectFromCertStore("AppServer-HOST2"));
            Assert.Equal("AppServer-HOST1", Certificate.getPrincipalName(null, FilePath("cert.cer")));

            Assert.True(Certificate.InstallCACertificate(FilePath("cert.cer")));
            Assert.True(Certificate.InstallCACertificate(File.ReadAllBytes(FilePath("cert.pem"))));
            Assert.True(Certificate.InstallCACertificate(new X509Certificate2(FilePath("cert.cer"))));
            Assert.True(InStore(new X509Store(StoreName.Root, StoreLocation.LocalMachine), "cert.cer"));

            Assert.False(Certificate.InstallMyCertificate(FilePath("chain.p12"), "wrong"));
            Assert.False(Certificate.InstallMyCertificate(FilePath("key.pem")));
            Assert.False(Certificate.InstallCACertificate(FilePath("ca.cnf")));
        }

        [Fact]
        public void ACertificateFileIsReadInDerAndPem()
        {
            X509Certificate2 expected = new X509Certificate2(FilePath("cert.cer"));
            foreach (string file in new[] { FilePath("cert.cer"), FilePath("cert.pem") })
            {
                Assert.Equal(expected.GetPublicKey(), Certificate.GetPublicKeyFromCertFile(file));
                Assert.Equal(expected.SerialNumber, Certificate.GetSerialNumberFromCertFile(file));
                Assert.Equal(expected.Thumbprint, Certificate.GetThumbprintFromCertFile(file));
                Assert.Equal(expected.NotAfter, Certificate.GetExpirationDateFromCertFile(file));
                Assert.Equal(expected.NotAfter.ToString("o"), Certificate.GetExpirationFromCertFile(file));
                Assert.Equal("CN=AppServer-HOST1, O=Org", Certificate.GetSubjectFromCertFile(file));
            }

            string pem = Certificate.GetPEMCertString(expected.RawData);
            Assert.Equal(expected.RawData, Certificate.GetCertFromPEMString(Certificate.ExtractPEMCertString("before " + pem + " after")));
            Assert.Equal(expected.RawData, Certificate.GetCertFromPEMBytes(File.ReadAllBytes(FilePath("cert.pem"))));

            Assert.Null(Certificate.GetSubjectFromCertFile(FilePath("key.pem")));
            Assert.Null(Certificate.GetExpirationFromCertFile(FilePath("key.pem")));
        }

        [Fact]
        public void ACrlIsAddedOnlyWhenNewerThanTheOneOfItsIssuer()
        {
            Assert.True(CRL.LoadInstallCRLFile(FilePath("2025.crl")));
            Assert.True(CRL.LoadInstallCRLFile(FilePath("2026.crl")));
            Assert.False(CRL.LoadInstallCRLFile(FilePath("2025.crl")));
            Assert.False(CRL.InstallCRLData(File.ReadAllBytes(FilePath("2026.crl")), CRL.X509_ASN_ENCODING));
            Assert.False(CRL.InstallCRLData(File.ReadAllBytes(FilePath("cert.cer")), CRL.X509_ASN_ENCODING));
        }

        [Fact]
        public void TheRootIsFoundInTheRootStoreAndTheCAPkcs12GoesToTheComponentStore()
        {
            Assert.False(Services.IsCACertificateInstalled());
            Assert.True(Certificate.InstallCACertificate(FilePath("ca.pem")));
            Assert.True(Services.IsCACertificateInstalled());

            Assert.False(Services.InstallCACertificate(FilePath("ca.p12"), "wrong"));
            Assert.True(Services.InstallCACertificate(FilePath("ca.p12"), "secret"));
            Assert.True(InStore(new X509Store("Alvovio_Components", StoreLocation.LocalMachine), "ca.pem"));
        }

        [Fact]
        public void EveryCertificateOfAFileIsReadWithThePrivateKeyItHolds()
        {
            Assert.Equal(new[] { "CN=AppServer-HOST1, O=Org True", "CN=SYVENOR-C1-ROOT, O=Org False" }, Read("chain.p12", "secret"));
            Assert.Equal(new[] { "CN=AppServer-HOST1, O=Org False", "CN=SYVENOR-C1-ROOT, O=Org False" }, Read("chain.p7b"));
            Assert.Equal(new[] { "CN=AppServer-HOST1, O=Org False" }, Read("cert.pem"));
            Assert.Equal(new[] { "CN=AppServer-HOST1, O=Org False" }, Read("cert.cer"));
            Assert.Equal(new[] { "CN=AppServer-HOST1, O=Org True" }, Read("nopass.p12"));

            Assert.Contains("wrong password", Assert.Throws<IOException>(() => Read("chain.p12", "wrong")).Message);
            Assert.Throws<ApplicationException>(() => CertificateOperations.GetCertificatesFromPKCS12File(File.ReadAllBytes(FilePath("cert.cer")), "secret").ToList());
        }

        [Fact]
        public void AMachineKeyContainerIsDeleted()
        {
            CspParameters csp = new CspParameters(1, "Microsoft Enhanced Cryptographic Provider v1.0", "Test-" + Guid.NewGuid());
            csp.Flags = CspProviderFlags.UseMachineKeyStore;
            new RSACryptoServiceProvider(csp).PersistKeyInCsp = true;

            CertificateOperations.DeleteKeyContainer(csp.KeyContainerName, csp.ProviderName, 1, true);
            Assert.Throws<CryptographicException>(() => CertificateOperations.DeleteKeyContainer(csp.KeyContainerName, csp.ProviderName, 1, true));
        }

        [Fact]
        public void StoreCertificatesAreFoundBySubjectSerialThumbprintAndPublicKey()
        {
            X509Certificate2 cert = new X509Certificate2(FilePath("cert.cer"));
            Assert.True(Certificate.InstallMyCertificate(cert));
            CertificateSearchParams search = new CertificateSearchParams
            {
                StoreLocation = StoreLocation.LocalMachine,
                StoreName = "Alvovio_Components",
                SubjectName = "AppServer-HOST1",
                SerialNumber = cert.SerialNumber,
                Thumbprint = cert.Thumbprint,
                PublicKey = cert.GetPublicKeyString().ToLower()
            };

            Assert.Equal(cert.Thumbprint, Assert.Single(CertificateSearchParams.SearchCertificates(search).Cast<X509Certificate2>()).Thumbprint);
            search.PublicKey = new X509Certificate2(FilePath("ca.pem")).GetPublicKeyString();
            Assert.Empty(CertificateSearchParams.SearchCertificates(search));
        }

        [Fact]
        public void AServiceTypeGivesItsSubjectAndComponent()
        {
            Assert.Equal(ServiceType.AppServer, CertificateOperations.ParseServiceType("appserver"));
            Assert.Equal(ServiceType.Ignore, CertificateOperations.ParseServiceType("Nothing"));
            Assert.Equal(new KeyValuePair<string, string>("AppServer-HOST1", "AppServer-HOST1"), CertificateOperations.GetSubjectCommonName("AppServer", "HOST1"));
            Assert.Equal(new KeyValuePair<string, string>("AppServerSSL-HOST1", "HOST1"), CertificateOperations.GetSubjectCommonName(ServiceType.AppServerSSL, "HOST1"));
            Assert.Equal(Namespace.Blades, CertificateOperations.GetComponentURI(ServiceType.CCSManager));
            Assert.Null(CertificateOperations.GetComponentURI(ServiceType.AppServerSSL));
            Assert.Equal(366.75, CertificateOperations.DaysFromYears(new DateTime(2024, 1, 1, 18, 0, 0), 1));
        }
    }
}
