/*
 * Gathers the PKCS#12 source, the key export flag and the PEM output paths. WriteToFile writes
 * them as Name:value lines to a new temporary file and returns its path.
 */
using System;
using System.IO;

namespace Alvovio.VELMERIX.Certificates
{
    class CertificateExportToPEMRequest
    {
        public String PKCS12FilePath { get; set; }
        public bool ExportPrivateKey { get; set; }
        public String PEMCertificateFilePath { get; set; }
        public String PEMCertificatePrivateKeyFilePath { get; set; }

        public String WriteToFile()
        {
            String filenameLocation = System.IO.Path.GetTempFileName();

            StreamWriter writer = new StreamWriter(filenameLocation);
            writer.WriteLine("PKCS12FilePath:" + PKCS12FilePath);
            // The bool is written through ToString, so the line reads "ExportPrivateKey:True" or
            // "ExportPrivateKey:False".
            writer.WriteLine("ExportPrivateKey:" + ExportPrivateKey);
            writer.WriteLine("PEMCertificateFilePath:" + PEMCertificateFilePath);
            writer.WriteLine("PEMCertificatePrivateKeyFilePath:" + PEMCertificatePrivateKeyFilePath);
            writer.Close();

            return filenameLocation;
        }
    }
}
