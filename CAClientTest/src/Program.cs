/*
 * Runs a fixed sequence of certificate operations from a console entry point. It initializes the
 * certificate library, creates a certificate request and certificate from selfCSR.cnf, and exports
 * them to ca.p12. It then creates a client request, signs it with the CA files under C:\ca,
 * bundles the result into client.p12 and installs that bundle. After that it writes CA parameters,
 * installs certificate files, lists bound and unbound certificates, and prints one configuration
 * value. Later steps read files written by earlier ones, so the order of calls matters.
 */
using System;
using Alvovio.VELMERIX.ManagementServices.CAClient;
using Alvovio.VELMERIX.Certificates;

namespace CAClientTest
{
    class Program
    {
       
        private static String CallParamHC
        {
            get { return _callParam; }
        }
        /// <summary>
        /// XML envelope with a version attribute, client and connection identifiers in the headers,
        /// one string-typed key/value entry, and an empty body.
        /// </summary>
        private static String _callParam =
  "<unmanagedCall version=\"1.0\"><headers><clientUID>{F0F6407D-0F5F-43f6-AB95-954239792104}</clientUID>" +
  "<connectionUID>{F25AFB7D-BB0F-4fae-AF28-3D2E58BDD5BF}</connectionUID>" +
  "<add key=\"serverCallParam\" type=\"String\" value=\"This is my house.\" />" +
  "</headers><body></body></unmanagedCall>";

        /// <summary>
        /// Read once from the ActivatorUri app setting when the class is initialized; it is null if
        /// the key is absent.
        /// </summary>
        private static String kActivatorUri = System.Configuration.ConfigurationManager.AppSettings["ActivatorUri"];
        static void Main(string[] args)
        {       
            
            // test certificate library
            CertificateLibrary.Initialize(0);            
            string password = Certificate.getPassword();
            // Turns a null password into an empty string, so every request, signing and export
            // call below gets a non-null value.
            if (password == null) password = string.Empty;
            string sigAlg = SignatureAlgorithmType.sha1RSA.ToString();
            // Passes empty key and request paths, whereas the client steps name clientkey.pem and
            // clientreq.pem.
            CertificateLibrary.NewRequest("selfCSR.cnf", "", "", password, sigAlg);
            CertificateLibrary.CreateCertificate("cert.cnf", "", "", "", "", true, password, sigAlg);
            CertificateLibrary.ExportToPKCS12File(@"C:\ca\cacert.pem", @"C:\ca\private\cakey.pem", "ca.p12", password);
            CertificateLibrary.NewRequest("clientCSR.cnf", "clientkey.pem", "clientreq.pem", password, sigAlg);
            CertificateLibrary.CreateCertificate("cert.cnf", "clientreq.pem", "", @"C:\ca\cacert.pem", @"C:\ca\private\cakey.pem", false, password, sigAlg);
            // The signed client certificate, its key and the CA certificate go into client.p12,
            // which the next line installs with the same literal password.
            CertificateLibrary.ExportToPKCS12FileWithRootCertificate(@"C:\ca\cert.pem", "clientkey.pem", @"C:\ca\cacert.pem", "client.p12", "password", "password");
            Alvovio.VELMERIX.ManagementServices.LocalInstall.Certificate.LoadInstallPKCS12File("client.p12","password",ServiceType.Ignore);

            Param caParams = new Param();
            caParams.expirationDays = "720";
            caParams.organization = "MyOrg";
            caParams.years = "5";
            Services.writeCAParams(caParams);
            Param param = new Param();

            Certificate.DisplayMyCertificate();
            Certificate.GetSerialNumberFromCertFile("cert.pem");

            if (Certificate.InstallMyCertificate("cert.pem"))
            {
                Console.WriteLine("InstallCertificate return successfully");
            }
            Certificate.DisplayMyCertificate();
            if (Certificate.InstallCACertificate("cacert.pem"))
            {
                Console.WriteLine("InstallCACertificate return successfully");
            }
            Services.getBoundCertificateList();
            Console.WriteLine("getBoundCertificateList return successfully");

            Services.getUnboundCertificateList();
            Console.WriteLine("getUnboundCertificateList return successfully");
            // Reads the PRIV_FILE entry from the client request configuration.
            string privateKeyFile = CertificateLibrary.GetConfigurationValue("clientCSR.cnf", "PRIV_FILE");
            Console.WriteLine(privateKeyFile.ToString());

        }
    }
}
