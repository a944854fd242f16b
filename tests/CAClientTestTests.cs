/*
 * Runs CAClientTest.exe end to end in a fresh folder for each test. The constructor fills the
 * folder with the CA files and links C:/ca back to it. Run optionally stores the CA password
 * through a separate csharp.exe process, then starts the program with its configuration file and
 * XDG config folder inside the test folder. Tests then check the exit code, the output, the PEM
 * files written, the LocalMachine stores and Configuration.xml. Dispose takes the run's
 * certificates back out of those stores.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Xunit;

namespace Alvovio.VELMERIX.Tests
{
    /// <summary>
    /// CAClientTest as the README runs it: in a fresh copy of CAClientTest/ca, which is
    /// also C:\ca (C:/ca, as the native modules read it, links to it), with the CA password in the
    /// folder's secure storage.
    /// </summary>
    public class CAClientTestTests : IDisposable
    {
        private readonly string _folder = ProgramRun.NewFolder();

        public CAClientTestTests()
        {
            // Only the files directly in the ca folder are copied; subfolders are not.
            foreach (string file in Directory.GetFiles(ProgramRun.BinPath("../CAClientTest/ca")))
            {
                File.Copy(file, F(Path.GetFileName(file)));
            }
            Directory.CreateDirectory(F("C:"));
            // The link is named ca inside the C: folder and points to "..", which resolves
            // relative to the link's own folder, so C:/ca names the test folder itself.
            using (Process ln = Process.Start("ln", "-s .. " + F("C:/ca")))
            {
                ln.WaitForExit();
            }
        }

        /// <summary>
        /// The run's root and client certificates leave the run's stores, where other tests look
        /// for theirs.
        /// </summary>
        public void Dispose()
        {
            foreach (string store in new[] { "Root", "Alvovio_Components" })
            {
                X509Store s = new X509Store(store, StoreLocation.LocalMachine);
                s.Open(OpenFlags.ReadWrite);
                foreach (string file in new[] { "cacert.pem", "cert.pem" })
                {
                    // A run that failed early may have written neither PEM file, so only files
                    // that exist are read for a thumbprint.
                    if (File.Exists(F(file)))
                    {
                        // The last argument false also matches certificates that are expired or do
                        // not chain, so every copy with that thumbprint is removed.
                        s.RemoveRange(s.Certificates.Find(X509FindType.FindByThumbprint, new X509Certificate2(F(file)).Thumbprint, false));
                    }
                }
                s.Close();
            }
        }

        private string F(string name)
        {
            return Path.Combine(_folder, name);
        }

        /// <summary>
        /// The password is stored as the README stores it, by a process of its own: Mono keeps the
        /// folder of its ProtectedData key from the first use in a process.
        /// </summary>
        private ProgramRun Run(string password)
        {
            Dictionary<string, string> env = new Dictionary<string, string>
            {
                { "XDG_CONFIG_HOME", F("xdg") },
                { "ALVOVIO_CONFIGURATION_FILE", F("Configuration.xml") }
            };
            // A null password skips the storing process, which leaves the secure storage empty for
            // the RootCertificatePasswordNotFoundException case.
            if (password != null)
            {
                // A nonzero exit from the storing process fails the test before CAClientTest
                // starts.
                Assert.Equal(0, ProgramRun.Run("/usr/lib/mono/4.5/csharp.exe", _folder, env, "-r:" + ProgramRun.BinPath("Alvovio.VELMERIX.dll"), "-e",
                    "Alvovio.VELMERIX.ManagementServices.CAClient.Certificate.StoreRootPasswrodInLSS(\"" + password + "\");").ExitCode);
            }
            return ProgramRun.Run("CAClientTest.exe", _folder, env);
        }

        private static bool InStore(string store, X509Certificate2 certificate)
        {
            X509Store s = new X509Store(store, StoreLocation.LocalMachine);
            s.Open(OpenFlags.ReadOnly);
            // Exactly one match counts as found; two copies of the same certificate would read as
            // absent.
            bool found = s.Certificates.Find(X509FindType.FindByThumbprint, certificate.Thumbprint, false).Count == 1;
            s.Close();
            return found;
        }

        [Fact]
        public void TheSequenceRunsThrough()
        {
            ProgramRun run = Run("password");

            Assert.Equal(0, run.ExitCode);
            // The output's lines are joined with a bare \n, and the last line names the key file
            // the unbound list reports.
            Assert.Equal("InstallCertificate return successfully\nInstallCACertificate return successfully\n" +
                "getBoundCertificateList return successfully\ngetUnboundCertificateList return successfully\nclientkey.pem\n", run.Output);
            X509Certificate2 root = new X509Certificate2(F("cacert.pem"));
            X509Certificate2 client = new X509Certificate2(F("cert.pem"));
            Assert.Equal("CN=SYVENOR-C1-ROOT, O=MyOrg", root.Subject);
            Assert.Equal(root.Subject, client.Issuer);
            // The root in ca.p12, opened with the same password the test stored, must be the very
            // certificate written as cacert.pem.
            Assert.Equal(root.Thumbprint, new X509Certificate2(F("ca.p12"), "password").Thumbprint);
            Assert.True(InStore("Root", root));
            Assert.True(InStore("Alvovio_Components", client));
            // The program writes the CA expiration (720) as a Data property of the saved
            // configuration.
            Assert.Contains("<Property name=\"CAExpiration\" type=\"Data\">720</Property>", File.ReadAllText(F("Configuration.xml")));
        }

        [Theory]
        [InlineData("wrong", null, "System.IO.FileNotFoundException: The file 'client.p12' was not found.")]
        [InlineData("password", "cert.cnf", "System.IO.FileNotFoundException: The file 'client.p12' was not found.")]
        [InlineData(null, null, "Alvovio.VELMERIX.Certificates.Exceptions.RootCertificatePasswordNotFoundException: The root certificate password not found")]
        public void AWrongOrMissingPasswordOrConfigurationEndsTheRun(string password, string missing, string error)
        {
            if (missing != null)
            {
                // Deleting a copied file before the run makes that configuration file absent from
                // the folder.
                File.Delete(F(missing));
            }

            ProgramRun run = Run(password);

            Assert.NotEqual(0, run.ExitCode);
            // Only the start of the unhandled exception is compared; the stack trace that follows
            // is ignored.
            Assert.Contains("Unhandled Exception:\n" + error, run.Output);
        }
    }
}
