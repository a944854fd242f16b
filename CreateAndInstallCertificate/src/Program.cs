using System;
using System.Collections.Generic;
using System.IO;
using Alvovio.VELMERIX.Certificates;

namespace CreateAndInstallCertificate
{
    /// <summary>
    /// The helper that CertificateLibrary starts in FIPS mode, one operation a run:
    /// <c>VERB REQUESTFILE PASSWORD [PEMKEYPASSWORD]</c>, where the request file holds the
    /// operation's "Name:value" lines; the key checks take <c>VERB NA PASSWORD KEYFILE</c>. It does
    /// the operation with the native modules and exits with their result.
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            try
            {
                return Run(args);
            }
            catch (Exception e)
            {
                // What means failure for the verb: the key checks give 0 for success and 0x56 for a
                // wrong password, the other operations 1 for success.
                Console.Error.WriteLine(e);
                return args.Length > 0 && args[0].StartsWith("Verify") ? 1 : 0;
            }
        }

        private static int Run(string[] args)
        {
            RequestModule.InitializeOpenSSL(1);
            string verb = args[0];
            string password = args[2];
            switch (verb)
            {
                case "VerifyCAPrivateKeyPassword":
                    return CAModule.VerifyCAPrivateKeyPassword(args[3], password);
                case "VerifyAndConvertCAPrivateKey":
                    return CAModule.VerifyAndConvertCAPrivateKey(args[3], password);
            }

            Dictionary<string, string> request = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(args[1]))
            {
                int colon = line.IndexOf(':');
                request[line.Substring(0, colon)] = line.Substring(colon + 1);
            }
            switch (verb)
            {
                case "NewRequest":
                    return RequestModule.NewRequest(request["CertificateConfigurationFile"], request["CertificateKeyFile"], request["RequestFile"], password, request["Algorithm"]);
                case "CreateCertificate":
                    return CAModule.CreateCertificate(request["CertificateConfigurationFile"], request["RequestFile"], request["CertificateKeyFile"], request["CACertificateFile"], request["CAKeyFile"], bool.Parse(request["SelfSigned"]), password, request["Algorithm"]);
                case "RevokeCertificate":
                    return CAModule.RevokeCertificate(request["CertificateConfigurationFile"], request["CACertificateFile"], password, request["Algorithm"]);
                case "RenewCertificate":
                    return CAModule.RenewCertificate(request["CACertificateFile"], request["CertificateConfigurationFile"], password, request["Algorithm"]);
                case "ExportToPKCS12File":
                    return RequestModule.ExportToPKCS12File(request["CertificateFile"], request["KeyFile"], request["OutputPKCS12File"], password);
                case "ExportToPKCS12FileWithRootCertificate":
                    return RequestModule.ExportToPKCS12FileWithRootCertificate(request["CertificateFile"], request["KeyFile"], request["RootCertificateFile"], request["OutputPKCS12File"], password, request["PasswordFile"]);
                case "ExportPKCS12FileToPEMFiles":
                    return CAModule.ExportPKCS12FileToPEMFiles(request["PKCS12FilePath"], bool.Parse(request["ExportPrivateKey"]), password, request["PEMCertificateFilePath"], request["PEMCertificatePrivateKeyFilePath"], args[3]);
            }
            Console.Error.WriteLine("Unknown operation {0}", verb);
            return 0;
        }
    }
}
