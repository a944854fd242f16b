/*
 * Exercises CertStore, Services, Param and Certificate on a configuration file, a directory-server
 * folder and a secure storage, each kept in the test's own folder. The certificates come from the
 * openssl command line: they are made once in a shared folder and reused by every test. The
 * constructor points three environment variables at the folder, then loads, extends and saves the
 * configuration, so the library reads and writes that folder's files. Store, Saved and Status wrap
 * the library's calls; Saved reloads the file so that a test checks what was saved, not what is in
 * memory.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Alvovio.CCS.Common.Security;
using Alvovio.CCS.Configuration;
using Alvovio.Resources;
using Alvovio.VELMERIX.Certificates.Exceptions;
using Alvovio.VELMERIX.ManagementServices.CAClient;
using Alvovio.VELMERIX.SecureStorage;
using Xunit;

namespace Alvovio.VELMERIX.Tests
{
    /// <summary>
    /// The certificate library's jobs, on a configuration of a CA instance and two service
    /// instances (AppServer and EncryptionManagementService) on HOST1, with certificates made by
    /// the openssl command line. Each test has its own configuration file, directory-server folder
    /// and secure storage.
    /// </summary>
    public class CertStoreTests
    {
        /// <summary>
        /// The Lazy runs MakeCertificates only on the first use of Value, so openssl runs once per
        /// test process and every test reads the same PEM files.
        /// </summary>
        private static readonly Lazy<string> Certificates = new Lazy<string>(MakeCertificates);

        /// <summary>
        /// Both instance names are for HOST1, the one host the constructor configures.
        /// </summary>
        private static readonly string CAInstance = ConfigurationHelper.InstanceURI(Namespace.ManagementServices + "/CA", "HOST1");
        private static readonly string AppServerInstance = ConfigurationHelper.InstanceURI(Namespace.AppServer, "HOST1");

        /// <summary>
        /// xUnit makes a new instance of the class for each test, so each test gets a new folder.
        /// </summary>
        private readonly string _folder = ProgramRun.NewFolder();

        public CertStoreTests()
        {
            // These are set before Load, so that Load and Save already use this test's files.
            Environment.SetEnvironmentVariable("ALVOVIO_CONFIGURATION_FILE", Path.Combine(_folder, "Configuration.xml"));
            Environment.SetEnvironmentVariable("ALVOVIO_ADAM_FOLDER", Directory.CreateDirectory(Path.Combine(_folder, "adam")).FullName);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(_folder, "xdg"));

            Configuration.Instance.Load();
            // Each of the three components is added together with its HOST1 instance. No instance
            // exists for HOST2, and a later test relies on that.
            foreach (string component in new[] { Namespace.ManagementServices + "/CA", Namespace.AppServer, Namespace.EncryptionManagementService })
            {
                Configuration.Components.Add(new Component(component, "1"));
                Configuration.Components.Add(new Component(ConfigurationHelper.InstanceURI(component, "HOST1"), "1"));
            }
            Configuration.Instance.Save();
        }

        private static string MakeCertificates()
        {
            string folder = ProgramRun.NewFolder();
            // Without -CA, req -x509 signs the new certificate with its own new key, which makes
            // CA.pem a self-signed root.
            OpenSsl(folder, "-keyout cakey.pem -out CA.pem -subj /O=Org/CN=SYVENOR-C1-ROOT");
            foreach (string name in new[] { "AppServer-HOST1", "ManagementServices-HOST1", "AppServer-HOST2" })
            {
                // Each leaf is issued by CA.pem and overwrites key.pem; only the certificate files
                // are used afterwards.
                OpenSsl(folder, "-keyout key.pem -out " + name + ".pem -subj /O=Org/CN=" + name + " -CA CA.pem -CAkey cakey.pem");
            }
            return folder;
        }

        private static void OpenSsl(string folder, string args)
        {
            ProcessStartInfo info = new ProcessStartInfo("openssl", "req -x509 -newkey rsa:2048 -nodes -days 30 " + args);
            info.WorkingDirectory = folder;
            info.UseShellExecute = false;
            info.RedirectStandardError = true;
            using (Process process = Process.Start(info))
            {
                // Standard error is redirected, so it is read to the end before WaitForExit; a
                // full pipe could otherwise block openssl, and the text is discarded.
                process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
        }

        private static string CertFile(string name)
        {
            return Path.Combine(Certificates.Value, name + ".pem");
        }

        private static string Store(string name, string netBiosName = "HOST1", string adamServer = null)
        {
            // The host name is the NetBIOS name in lower case plus .example, so HOST1 gives
            // host1.example, which the Services test expects; every host gets the one address
            // 192.0.2.1.
            return CertStore.storeCertificateInAdam(CertFile(name), CertFile("CA"), netBiosName.ToLower() + ".example", netBiosName, name,
                adamServer, new List<string> { "192.0.2.1" });
        }

        /// <summary>
        /// The component of that name, as the saved file has it.
        /// </summary>
        private static IComponent Saved(string name)
        {
            // Reloading drops any unsaved change, so the lookup that follows sees only what
            // reached the file.
            Configuration.Instance.Load();
            return Lookup.Component(name);
        }

        private static string Status(string name)
        {
            string status;
            // Only the status text is used; the returned value is discarded.
            CertStore.CertificateIsBound(Lookup.Component(name), out status);
            return status;
        }

        [Fact]
        public void StoreWritesTheCertificateAndItsHostAndReturnsTheName()
        {
            string name = Store("AppServer-HOST1");

            IComponent cert = Saved(name);
            // The returned name is the display name followed by an underscore and a suffix, under
            // the ManagementServices certificates path.
            Assert.StartsWith(Namespace.Certificates + "/Components/ManagementServices/AppServer-HOST1_", name);
            Assert.Equal("CN=AppServer-HOST1, O=Org", cert.Properties["CertSubject"]);
            Assert.Equal(Namespace.AppServer, cert.Properties["CertComponent"]);
            Assert.Equal("True", cert.Properties["Registered"]);
            // The host is a component of its own, reached through the certificate's CertHost
            // property.
            IComponent host = Lookup.Component(cert.Properties["CertHost"]);
            Assert.Equal("HOST1", host.Properties["NetBIOSName"]);
            Assert.Equal(new[] { "192.0.2.1" }, host.Properties.Values("IPAddress").Select(v => v.Value));
        }

        [Fact]
        public void LookUpFindsTheCertificateByItsDisplayNameAndReadsItBack()
        {
            string name = Store("AppServer-HOST1");
            // Reloading here makes the lookups below read the saved file.
            Configuration.Instance.Load();

            Assert.Equal(name, CertStore.findCertNameSpace("AppServer-HOST1"));
            Assert.Equal(new X509Certificate2(CertFile("AppServer-HOST1")).Thumbprint, CertStore.GetCertificateFromAdam(name).Thumbprint);
            // The stored bytes are the PEM text without its trailing newline, so the file is
            // trimmed before comparing.
            Assert.Equal(File.ReadAllText(CertFile("AppServer-HOST1")).Trim(), System.Text.Encoding.ASCII.GetString(CertStore.GetCertBytesFromAdam(name)));
            // The certificate is written as clientcert.pem beside the binaries and that path is
            // returned; a display name that was never stored gives null.
            Assert.Equal(ProgramRun.BinPath("clientcert.pem"), CertStore.getMyCertFromAdam(name));
            Assert.Equal(File.ReadAllText(CertFile("AppServer-HOST1")).Trim(), File.ReadAllText(ProgramRun.BinPath("clientcert.pem")));
            Assert.Null(CertStore.getMyCertFromAdam("AppServer-HOST2"));
        }

        [Fact]
        public void BindUnbindRegisterUpdateAndRemoveAreSaved()
        {
            string name = Store("AppServer-HOST1");

            CertStore.BindCertificateInConfigStore(name);
            Assert.Equal(name, Saved(AppServerInstance).Properties["Certificate"]);
            // Binding writes the certificate's name into the AppServer instance's Certificate
            // property, and the status then reads BOUND.
            Assert.Equal(MgtServicesResources.BOUND, Status(name));

            CertStore.UnbindCertificateInConfigStore(name);
            Assert.Null(Saved(AppServerInstance).Properties["Certificate"]);
            // Once unbound, the instance loses the property and the status reads DISABLED_UNBOUND;
            // marking the certificate registered again turns it into UNBOUND.
            Assert.Equal(MgtServicesResources.DISABLED_UNBOUND, Status(name));

            CertStore.SetCertificateRegistered(name, true);
            Assert.Equal("True", Saved(name).Properties["Registered"]);
            Assert.Equal(MgtServicesResources.UNBOUND, Status(name));

            // The update both replaces the stored certificate with the given file and saves the
            // given expiration text as written.
            Assert.True(CertStore.UpdateCertificateExpirationDate(name, CertFile("ManagementServices-HOST1"), "2001-01-01T00:00:00.0000000Z"));
            Assert.Equal("2001-01-01T00:00:00.0000000Z", Saved(name).Properties["CertExpiration"]);
            Assert.Equal("CN=ManagementServices-HOST1, O=Org", CertStore.GetCertificateFromAdam(name).Subject);

            // The host is read before removal, because removal deletes the host component together
            // with the certificate.
            string host = Lookup.Component(name).Properties["CertHost"];
            Assert.True(CertStore.removeCertFromAdam(name, false));
            Assert.True(Component.IsNull(Saved(name)));
            Assert.True(Component.IsNull(Lookup.Component(host)));
        }

        [Fact]
        public void ServicesListBoundAndUnboundCertificatesAndWriteTheCAParameters()
        {
            string app = Store("AppServer-HOST1");
            Store("ManagementServices-HOST1");
            Store("CA");
            CertStore.BindCertificateInConfigStore(app);

            // The bound list also holds the stored CA certificate, with the status "Root
            // certificate".
            CertFields[] bound = Services.getBoundCertificateList();
            CertFields[] unbound = Services.getUnboundCertificateList();

            Assert.Equal(new[] { "AppServer-HOST1 Bound host1.example", "CA Root certificate host1.example" },
                bound.Select(f => f.getComponent + " " + f.getStatus + " " + f.getHostName));
            // Unbound entries are checked without a host name.
            Assert.Equal(new[] { "ManagementServices-HOST1 Unbound" }, unbound.Select(f => f.getComponent + " " + f.getStatus));
            Assert.Equal(new X509Certificate2(CertFile("AppServer-HOST1")).SerialNumber, bound[0].getSerialNumber);

            Param p = new Param();
            p.expirationDays = "720";
            p.organization = "MyOrg";
            p.years = "5";
            Assert.True(Services.writeCAParams(p));
            // writeCAParams saves expirationDays as the CA instance's CAExpiration. A new Param
            // reads the organization back, and the signature algorithm is saved as sha256RSA
            // although p sets none.
            Assert.Equal("720", Saved(CAInstance).Properties["CAExpiration"]);
            Assert.Equal("MyOrg", new Param().organization);
            Assert.Equal("sha256RSA", Lookup.Component(CAInstance).Properties["CASignatureAlgorithm"]);
        }

        [Fact]
        public void ANamedDirectoryServerHasItsOwnConfiguration()
        {
            // The directory-server folder holds one file per named server; ADAM1.xml starts as a
            // copy of the default configuration.
            File.Copy(Path.Combine(_folder, "Configuration.xml"), Path.Combine(_folder, "adam", "ADAM1.xml"));
            Configuration.Instance.LoadFromAdam("ADAM1", null, null);
            Lookup.Component(CAInstance).Properties["CAOrg"] = "AdamOrg";
            Configuration.Instance.SaveToAdam("ADAM1", null, null);
            // After the change is saved to ADAM1, the default file is loaded again, so CAOrg
            // differs between the two.
            Configuration.Instance.Load();

            Assert.Equal("AdamOrg", new Param("ADAM1").organization);
            string name = Store("AppServer-HOST1", "HOST1", "ADAM1");

            // A certificate stored on ADAM1 is absent from the default file and present once ADAM1
            // is loaded.
            Assert.True(Component.IsNull(Saved(name)));
            Configuration.Instance.LoadFromAdam("ADAM1", null, null);
            Assert.Equal("CN=AppServer-HOST1, O=Org", Lookup.Component(name).Properties["CertSubject"]);
            // ADAM2 has no file in the folder, so storing there returns the null component's name.
            Assert.Equal(Component.NullComponent.Name, Store("AppServer-HOST1", "HOST1", "ADAM2"));
        }

        [Fact]
        public void TheRootPasswordIsKeptInSecureStorageAndTheLegacyKeyIsUpgraded()
        {
            Certificate.StoreRootPasswrodInLSS("first");
            // The second password replaces the first.
            Certificate.StoreRootPasswrodInLSS("s3cret");
            Assert.Equal("s3cret", Certificate.getPassword());

            LocalSecureStorage storage = new LocalSecureStorage();
            // Removing the current entry and writing one under the legacy key makes the upgrade
            // path the only way to find a password.
            storage.Delete("Alvovio_CCS_CA_Key");
            storage.Put("MgtSvcPvt", "legacy".CreateSecureString(), "DirectoryCredential");

            // The upgrade returns the legacy password, deletes the legacy entry and saves the
            // password so that getPassword finds it.
            Assert.Equal("legacy", Certificate.UpgradeLSSCAPassword());
            Assert.False(storage.Exists("MgtSvcPvt"));
            Assert.Equal("legacy", Certificate.getPassword());
        }

        [Fact]
        public void AnUnknownComponentIsRefused()
        {
            // The name lies under the certificates namespace, but no component of that name
            // exists.
            string unknown = Namespace.Certificates + "/Components/ManagementServices/Nothing";

            Assert.Contains("could not be resolved", Assert.Throws<ApplicationException>(() => CertStore.BindCertificateInConfigStore(unknown)).Message);
            Assert.Contains("could not be resolved", Assert.Throws<ApplicationException>(() => CertStore.SetCertificateRegistered(unknown, true)).Message);
            Assert.False(CertStore.removeCertFromAdam(unknown, true));
            Assert.Null(CertStore.GetCertBytesFromAdam(unknown));

            // MakeCertificates makes no Unknown-HOST1 file; storing it returns the null
            // component's name and adds nothing under the certificates namespace.
            Assert.Equal(Component.NullComponent.Name, Store("Unknown-HOST1"));
            Assert.Empty(Enumerate.ComponentsWithNamespace(Namespace.Certificates));
        }

        [Fact]
        public void BindRefusesAMissingInstanceAndAComponentThatIsNoCertificate()
        {
            // The certificate is stored for HOST2, which has no AppServer instance, so binding it
            // fails.
            string name = Store("AppServer-HOST2", "HOST2");

            Assert.Contains("Application Server SSL Certificate is being unbound",
                Assert.Throws<ApplicationException>(() => CertStore.BindCertificateInConfigStore(name)).Message);
            // An instance name is not a certificate component, so binding it is refused.
            Assert.Contains("is not a valid certificate component",
                Assert.Throws<ApplicationException>(() => CertStore.BindCertificateInConfigStore(AppServerInstance)).Message);
        }

        [Fact]
        public void AnAbsentRootPasswordThrows()
        {
            // This test's secure storage holds no password, so reading one throws.
            Assert.Equal("The root certificate password not found",
                Assert.Throws<RootCertificatePasswordNotFoundException>(() => Certificate.getPassword()).Message);
            // With no legacy entry either, the upgrade finds nothing and returns null.
            Assert.Null(Certificate.UpgradeLSSCAPassword());
        }
    }
}
