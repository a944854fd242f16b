using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Alvovio.CCS.Configuration;
using Alvovio.VELMERIX.Certificates;
using Alvovio.VELMERIX.ManagementServices.CAClient;
using Microsoft.Win32;
using Xunit;

namespace Alvovio.VELMERIX.Tests
{
    /// <summary>
    /// The certificate library's own jobs over its native modules, called as CAClientTest, the CA
    /// client and the local install call them: a root CA made from OpenSSLConfig's files
    /// (selfCSR.cnf and rootcert.cnf), a service's request and certificate (clientCSR.cnf and
    /// cert.cnf in work/), PKCS#12 files, revocation, renewal and the CA key's password; and in
    /// FIPS mode through the helper.
    /// </summary>
    public class CertificateLibraryTests
    {
        private const string Password = "ca password";
        private const string FipsKey = @"System\CurrentControlSet\Control\Lsa\FIPSAlgorithmPolicy";

        private readonly string _folder = ProgramRun.NewFolder();
        private readonly string _sigAlg;

        static CertificateLibraryTests()
        {
            if (Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH") == null)
            {
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", ProgramRun.NewFolder());
            }
        }

        public CertificateLibraryTests()
        {
            Environment.SetEnvironmentVariable("ALVOVIO_CONFIGURATION_FILE", Path.Combine(_folder, "Configuration.xml"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(_folder, "xdg"));
            Configuration.Instance.Load();
            Param param = new Param();
            _sigAlg = param.SignatureAlgorithm;
            Write(param, "SYVENOR-C1-ROOT", "root", ConfigFormat.SELFCSR, "selfCSR.cnf");
            Write(param, "SYVENOR-C1-ROOT", "root", ConfigFormat.CERT, "rootcert.cnf");
            Write(param, "AppServer.HOST1", "work", ConfigFormat.CLIENTCSR, "clientCSR.cnf");
            Write(param, "AppServer.HOST1", "work", ConfigFormat.CERT, "cert.cnf");
            Assert.Equal(1, CertificateLibrary.Initialize(0));
        }

        private void Write(Param param, string commonName, string workDir, ConfigFormat format, string file)
        {
            new OpenSSLConfig(param, commonName, F("ca"), F(workDir), format).WriteToConfigurationFile(F(file));
        }

        private string F(string name)
        {
            return Path.Combine(_folder, name);
        }

        private static string Run(string program, string args)
        {
            ProcessStartInfo info = new ProcessStartInfo(program, args);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        private void MakeCA(string password)
        {
            Assert.Equal(1, CertificateLibrary.NewRequest(F("selfCSR.cnf"), "", "", password, _sigAlg));
            Assert.Equal(1, CertificateLibrary.CreateCertificate(F("rootcert.cnf"), "", "", "", "", true, password, _sigAlg));
        }

        /// <summary>
        /// The service's request, as the local install makes it, signed by the CA into work/cert.pem.
        /// </summary>
        private void Issue()
        {
            Assert.Equal(1, CertificateLibrary.NewRequest(F("clientCSR.cnf"), F("work/key.pem"), F("work/req.pem"), Password, _sigAlg));
            Assert.Equal(1, CertificateLibrary.CreateCertificate(F("cert.cnf"), F("work/req.pem"), "", "", "", false, Password, _sigAlg));
        }

        [Fact]
        public void CASignsTheClientRequestThatItsConfigurationNames()
        {
            MakeCA(Password);
            Certificate.StoreRootPasswrodInLSS(Password);
            string currentDirectory = Environment.CurrentDirectory;
            Environment.CurrentDirectory = _folder;
            try
            {
                Assert.True(Certificate.CreateClientCSR());
                Assert.Equal(F("work/key.pem"), CertificateLibrary.GetConfigurationValue("clientCSR.cnf", "PRIV_FILE"));
            }
            finally
            {
                Environment.CurrentDirectory = currentDirectory;
            }
            Assert.Equal(0, CertificateLibrary.CreateCertificate(F("cert.cnf"), "", "", "", "", false, "wrong", _sigAlg));
            Assert.Equal(1, CertificateLibrary.CreateCertificate(F("cert.cnf"), "", "", "", "", false, Password, _sigAlg));

            Assert.Contains("work/cert.pem: OK", Run("openssl", "verify -CAfile " + F("ca/cacert.pem") + " " + F("work/cert.pem")));
            Assert.Equal("CN=AppServer.HOST1", new X509Certificate2(F("work/cert.pem")).Subject);
            Assert.Null(CertificateLibrary.GetConfigurationValue(F("clientCSR.cnf"), "CA_FILE"));
            Assert.Equal(0, CertificateLibrary.NewRequest("missing.cnf", "", "", Password, _sigAlg));

            // Two arguments: the signature; three: also that the password opens PRIV_FILE, the request's key.
            Assert.Equal(1, CertificateLibrary.VerifyRequestSignature(F("work/req.pem"), ""));
            Assert.Equal(1, CertificateLibrary.VerifyRequestSignature("", F("clientCSR.cnf"), Password));
            Assert.Equal(0, CertificateLibrary.VerifyRequestSignature("", F("selfCSR.cnf"), "wrong"));

            Assert.Equal(1, CertificateLibrary.SecureCertificate(F("cert.cnf")));
            Assert.Equal("600 600 700", Run("stat", "-c %a " + F("work/key.pem") + " " + F("work/cert.pem") + " " + F("work")).Replace("\n", " ").Trim());
        }

        [Fact]
        public void PKCS12FilesOpenInOpenSSLAndMonoAndExportToPEM()
        {
            MakeCA(Password);
            Issue();
            Certificate.StoreRootPasswrodInLSS(Password);
            Assert.True(Services.CreatePKCS12File(F("work/cert.pem"), F("work/key.pem"), F("a.p12")));
            Assert.Equal(1, CertificateLibrary.ExportToPKCS12File(F("work/cert.pem"), F("work/key.pem"), F("b.p12"), Password, "export"));
            Assert.True(PKCS.CreatePKCS12FileWithRootCert(F("work/cert.pem"), F("work/key.pem"), F("ca/cacert.pem"), F("c.p12"), "export", Password));
            Assert.False(PKCS.CreatePKCS12FileWithRootCert(F("work/cert.pem"), F("work/key.pem"), F("ca/cacert.pem"), F("d.p12"), "export", "wrong"));

            foreach (string file in new[] { "a.p12", "b.p12", "c.p12" })
            {
                string password = file == "a.p12" ? Password : "export";
                Assert.True(new X509Certificate2(F(file), password).HasPrivateKey);
                string info = Run("openssl", "pkcs12 -info -noout -in " + F(file) + " -passin \"pass:" + password + "\"");
                Assert.Contains("MAC: sha1", info);
                Assert.Contains("Shrouded Keybag: pbeWithSHA1And3-KeyTripleDES-CBC", info);
            }
            Assert.Contains("subject=CN = SYVENOR-C1-ROOT", Run("openssl", "pkcs12 -nokeys -cacerts -in " + F("c.p12") + " -passin pass:export"));

            Assert.Equal(1, CertificateLibrary.ExportPKCS12FileToPEMFiles(F("c.p12"), true, "export", F("pem/cert.pem"), F("pem/key.pem"), "pem"));
            Assert.Equal(File.ReadAllText(F("work/cert.pem")), File.ReadAllText(F("pem/cert.pem")));
            Assert.Equal(0, CertificateLibrary.VerifyCAPrivateKeyPassword(F("pem/key.pem"), "pem"));
            Assert.Equal(0, CertificateLibrary.ExportPKCS12FileToPEMFiles(F("c.p12"), false, "wrong", F("pem/cert2.pem"), "", ""));

            // A legacy-encrypted file (RC2-40), as older Windows exports and Mono's own form.
            Run("openssl", "pkcs12 -export -legacy -in " + F("work/cert.pem") + " -inkey " + F("work/key.pem") + " -passin \"pass:" + Password + "\" -passout pass:export -out " + F("legacy.p12"));
            Assert.Equal(1, CertificateLibrary.ExportPKCS12FileToPEMFiles(F("legacy.p12"), true, "export", F("legacy/cert.pem"), F("legacy/key.pem"), "pem"));
            Assert.Equal(File.ReadAllText(F("work/cert.pem")), File.ReadAllText(F("legacy/cert.pem")));
            Assert.Equal(0, CertificateLibrary.VerifyCAPrivateKeyPassword(F("legacy/key.pem"), "pem"));
        }

        [Fact]
        public void RevocationIsInTheCRLAndRenewalReissues()
        {
            MakeCA(Password);
            Issue();
            Assert.Equal(0, CertificateLibrary.RevokeCertificate(F("cert.cnf"), F("work/cert.pem"), "wrong", _sigAlg));
            Assert.Equal(1, CertificateLibrary.RevokeCertificate(F("cert.cnf"), F("work/cert.pem"), Password, _sigAlg));
            Assert.Contains("Serial Number: 02", Run("openssl", "crl -noout -text -in " + F("ca/crl.pem")));
            Assert.Equal(0, CertificateLibrary.RevokeCertificate(F("cert.cnf"), F("work/cert.pem"), Password, _sigAlg));

            Assert.Equal(1, CertificateLibrary.RenewCertificate(F("work/cert.pem"), F("cert.cnf"), Password, _sigAlg));
            X509Certificate2 renewed = new X509Certificate2(F("work/cert.pem"));
            Assert.Equal("03", renewed.SerialNumber);
            Assert.Equal("CN=AppServer.HOST1", renewed.Subject);
            Assert.Contains("work/cert.pem: OK", Run("openssl", "verify -CAfile " + F("ca/cacert.pem") + " " + F("work/cert.pem")));
        }

        [Fact]
        public void CAKeyPasswordIsCheckedAndTheKeyConvertedToPKCS1()
        {
            Run("openssl", "genpkey -algorithm RSA -aes256 -pass pass:secret -out " + F("pkcs8.pem"));
            Assert.StartsWith("-----BEGIN ENCRYPTED PRIVATE KEY-----", File.ReadAllText(F("pkcs8.pem")));
            Assert.True(Certificate.VerifyCAPrivateKeyPassword(F("pkcs8.pem"), "secret"));
            Assert.False(Certificate.VerifyCAPrivateKeyPassword(F("pkcs8.pem"), "wrong"));
            Assert.Equal(0x56, CertificateLibrary.VerifyAndConvertCAPrivateKey(F("pkcs8.pem"), "wrong"));
            Assert.Throws<Win32Exception>(() => Certificate.VerifyCAPrivateKeyPassword(F("missing.pem"), "secret"));

            Assert.True(Certificate.VerifyAndConvertCAPrivateKey(F("pkcs8.pem"), "secret"));
            Assert.StartsWith("-----BEGIN RSA PRIVATE KEY-----", File.ReadAllText(F("pkcs8.pem")));
            Assert.True(Certificate.VerifyCAPrivateKeyPassword(F("pkcs8.pem"), "secret"));
        }

        [Fact]
        public void FipsModeRunsTheCallsInTheHelper()
        {
            // Backslashes and a quote, as CertificateLibrary escapes them for the helper's command line.
            const string password = "a\\\\b\"c\\";
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(FipsKey))
            {
                key.SetValue("Enabled", 1);
            }
            try
            {
                Assert.Equal(1, CertificateLibrary.Initialize(0));
                MakeCA(password);
                Assert.Equal(0x56, CertificateLibrary.VerifyCAPrivateKeyPassword(F("ca/private/cakey.pem"), "wrong"));
                Assert.Equal(1, CertificateLibrary.ExportToPKCS12File(F("ca/cacert.pem"), F("ca/private/cakey.pem"), F("ca.p12"), password));

                // A request file the helper can't read (a line break in a path cuts a line of it)
                // or a missing argument fails with the verb's failure code.
                Assert.Equal(0, CertificateLibrary.NewRequest(F("selfCSR.cnf"), F("key\nfile.pem"), "", password, _sigAlg));
                Assert.Equal(0, ProgramRun.Run("CreateAndInstallCertificate.exe", null, null, "NewRequest", F("missing.txt"), password).ExitCode);
                Assert.Equal(1, ProgramRun.Run("CreateAndInstallCertificate.exe", null, null, "VerifyCAPrivateKeyPassword", "NA", password).ExitCode);
            }
            finally
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(FipsKey))
                {
                    key.DeleteValue("Enabled");
                }
            }
            Assert.Equal(0, CertificateLibrary.VerifyCAPrivateKeyPassword(F("ca/private/cakey.pem"), password));
            Assert.Equal("CN=SYVENOR-C1-ROOT", new X509Certificate2(F("ca.p12"), password).Subject);
        }
    }
}
