/*
 * Holds the paths, signature algorithm and self-signed flag for a certificate request. WriteToFile
 * writes them as Name:value lines to a new temporary file and returns that file's path to the
 * caller.
 */
using System;
using System.IO;

namespace Alvovio.VELMERIX.Certificates
{
    public class CertificateCreationRequest
    {
        public String RequestConfigurationFile { get; set;}
        public String RequestKeyFile { get; set; }
        public String RequestFile { get; set; }
        public string Algorithm { get; set; }
        public String CertificateConfigurationFile { get; set; }
        public String CertificateKeyFile { get; set; }
        public String CACertificateFile { get; set; }
        public String CAKeyFile { get; set; }
        public bool SelfSigned { get; set; }

        /// <summary>
        /// Each property becomes one line, such as "SelfSigned:True". A null path gives a line with
        /// nothing after the colon. Nothing here deletes the temp file, so it outlives the call.
        /// </summary>
        public String WriteToFile()
        {
            String filenameLocation = System.IO.Path.GetTempFileName();

            StreamWriter writer = new StreamWriter(filenameLocation);
            writer.WriteLine("RequestConfigurationFile:" + RequestConfigurationFile);
            writer.WriteLine("RequestKeyFile:" + RequestKeyFile);
            writer.WriteLine("RequestFile:" + RequestFile);
            writer.WriteLine("Algorithm:" + Algorithm);
            writer.WriteLine("CertificateConfigurationFile:" + CertificateConfigurationFile);
            writer.WriteLine("CertificateKeyFile:" + CertificateKeyFile);
            writer.WriteLine("CACertificateFile:" + CACertificateFile);
            writer.WriteLine("CAKeyFile:" + CAKeyFile);
            writer.WriteLine("SelfSigned:" + SelfSigned);
            // Close flushes the buffered lines to disk, so the file is complete only after this
            // call.
            writer.Close();

            return filenameLocation;
        }
    }
}
