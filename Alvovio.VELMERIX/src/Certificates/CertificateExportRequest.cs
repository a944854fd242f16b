/*
 * Gathers the certificate, key, root certificate, output PKCS#12 and password file paths for an
 * export. WriteToFile writes them as one Name:value line each to a fresh temporary file and
 * returns its path.
 */
using System;
using System.IO;

namespace Alvovio.VELMERIX.Certificates
{
    class CertificateExportRequest
    {
        public String CertificateFile { get; set; }
        public String KeyFile { get; set; }
        public String RootCertificateFile { get; set; }
        public String OutputPKCS12File { get; set; }
        public String PasswordFile { get; set; }

        /// <summary>
        /// A null path comes out as an empty value, e.g. "KeyFile:". The temp file is left for the
        /// caller to remove.
        /// </summary>
        public String WriteToFile()
        {
            String filenameLocation = System.IO.Path.GetTempFileName();

            StreamWriter writer = new StreamWriter(filenameLocation);
            writer.WriteLine("CertificateFile:" + CertificateFile);
            writer.WriteLine("KeyFile:" + KeyFile);
            writer.WriteLine("RootCertificateFile:" + RootCertificateFile);
            writer.WriteLine("OutputPKCS12File:" + OutputPKCS12File);
            writer.WriteLine("PasswordFile:" + PasswordFile);
            writer.Close();

            return filenameLocation;
        }
    }
}
