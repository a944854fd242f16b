/*
 * Declares P/Invoke bindings to two native libraries, CAModule.dll and RequestModule.dll, with one
 * internal static class for each library. Each method names its export explicitly, sends strings
 * as UTF-16 wide strings through CharSet.Unicode, and passes Boolean arguments as 4-byte Win32
 * BOOL values. The managed side keeps no state between calls. A library loads on its first call,
 * and a missing library or export throws DllNotFoundException or EntryPointNotFoundException at
 * that call.
 */
using System;
using System.Runtime.InteropServices;
using Alvovio.Logging;

#region Calls
namespace Alvovio.VELMERIX.Certificates
{
    /// <summary>
    /// Every member hands back the native return value as it is, so callers must interpret the
    /// integer codes themselves.
    /// </summary>
    internal static class CAModule
    {
        [DllImport("CAModule.dll", EntryPoint = "newcert", CharSet = CharSet.Unicode)]
        public static extern int CreateCertificate(string configfile, string reqfile, string keyfile, string cacertfile, string cakeyfile, Boolean self, string password, string sig_alg);

        [DllImport("CAModule.dll", EntryPoint = "revoke", CharSet = CharSet.Unicode)]
        public static extern int RevokeCertificate(string configfile, string certfile, string password, string sig_alg);

        [DllImport("CAModule.dll", EntryPoint = "renewcert", CharSet = CharSet.Unicode)]
        public static extern int RenewCertificate(string certfile, string configfile, string password, string sig_alg);

        [DllImport("CAModule.dll", EntryPoint = "getConfigValue", CharSet = CharSet.Unicode)]
        public static extern string GetConfigurationValue(string configfile, string name);

        /// <summary>
        /// This overload and the next one share the verifyRequestSignature export, and C# chooses
        /// between them by argument count, so the native side receives either two or three
        /// arguments.
        /// </summary>
        [DllImport("CAModule.dll", EntryPoint = "verifyRequestSignature", CharSet = CharSet.Unicode)]
        public static extern int VerifyRequestSignature(string certfile, string configfile);

        [DllImport("CAModule.dll", EntryPoint = "verifyRequestSignature", CharSet = CharSet.Unicode)]
        public static extern int VerifyRequestSignature(string certfile, string configfile, string password);

        [DllImport("CAModule.dll", EntryPoint = "VerifyCAPrivateKeyPassword", CharSet = CharSet.Unicode)]
        public static extern int VerifyCAPrivateKeyPassword(string caPrivateKeyLocation, string password);

        [DllImport("CAModule.dll", EntryPoint = "VerifyAndConvertCAPrivateKey", CharSet = CharSet.Unicode)]
        public static extern int VerifyAndConvertCAPrivateKey(string caPrivateKeyLocation, string password);

        [DllImport("CAModule.dll", EntryPoint = "ExportPKCS12FileToPEMFiles", CharSet = CharSet.Unicode)]
        public static extern int ExportPKCS12FileToPEMFiles(string pkcs12FilePath, Boolean bExportPrivateKey, string pkcs12FilePassword, string pemCertificateFilePath, string pemCertificatePrivateKeyFilePath, string pemCertificatePrivateKeyFilePassword);
    }

    /// <summary>
    /// These are bindings to RequestModule.dll, which loads separately from CAModule.dll, so a
    /// problem with either library surfaces only on calls into that library.
    /// </summary>
    internal static class RequestModule
    {
        [DllImport("RequestModule.dll", EntryPoint = "OSSLInit", CharSet = CharSet.Unicode)]
        public static extern int InitializeOpenSSL(int flags);

        [DllImport("RequestModule.dll", EntryPoint = "newreq", CharSet = CharSet.Unicode)]
        public static extern int NewRequest(string configfile, string keyfile, string reqfile, string password, string sig_alg);

        [DllImport("RequestModule.dll", EntryPoint = "pkcs12convert", CharSet = CharSet.Unicode)]
        public static extern int ExportToPKCS12File(string certfile, string keyfile, string outfile, string password);

        /// <summary>
        /// This extends the four-argument pkcs12convert binding with root certificate and pass file
        /// paths, each marshaled like the other strings.
        /// </summary>
        [DllImport("RequestModule.dll", EntryPoint = "pkcs12convertWithRootCert", CharSet = CharSet.Unicode)]
        public static extern int ExportToPKCS12FileWithRootCertificate(string certfile, string keyfile, string rootcertfile, string outfile, string password, string passFile);

        [DllImport("RequestModule.dll", EntryPoint = "SecureCertificate", CharSet = CharSet.Unicode)]
        public static extern int SecureCertificate(string type);

        /// <summary>
        /// This has the same C# name as the four-argument ExportToPKCS12File but binds a different
        /// export, pkcs12convert2, and the fifth argument is what selects this binding.
        /// </summary>
        [DllImport("RequestModule.dll", EntryPoint = "pkcs12convert2", CharSet = CharSet.Unicode)]
        public static extern int ExportToPKCS12File(string certificateFile, string privateKeyFilename,
                                                                        string outputPKCS12FileName, string privateKeyFilePassword,
                                                                        string certificateExportPassword);

    }
}
#endregion
