using System.IO;
using System.Text;

namespace Alvovio.VELMERIX.ManagementServices.CAClient
{
    /// <summary>
    /// An OpenSSL configuration file for the native modules' newreq and newcert. Its default
    /// section names the files: PRIV_FILE (the key newreq writes), REQ_FILE (the request newreq
    /// writes and newcert signs) and CERT_FILE (the certificate newcert writes, unless it is
    /// self-signed: the root goes to the ca section's certificate). The req section gives the
    /// key size, digest and subject (O, then CN, so that CN comes first in the printed subject)
    /// and the root's extensions; the ca section the CA's files under caDirectory, the days and
    /// the issued certificates' extensions. The root request (SELFCSR) keeps its key and
    /// certificate in caDirectory; the other files are in the work folder, named the same for
    /// every format, so the files of the request and certificate configurations of one work
    /// folder match.
    /// </summary>
    public class OpenSSLConfig
    {
        public string caDirectory;
        public string privateKeyFile;
        public string requestFile;
        public string certificateFile;

        private readonly Param _param;
        private readonly string _commonName;

        public OpenSSLConfig(Param param, string commonName, string caDirectory, string workDir, ConfigFormat format)
        {
            _param = param;
            _commonName = commonName;
            this.caDirectory = caDirectory;
            requestFile = Path.Combine(workDir, "req.pem");
            if (format == ConfigFormat.SELFCSR)
            {
                privateKeyFile = Path.Combine(caDirectory, "private", "cakey.pem");
                certificateFile = CACertificateFile;
            }
            else
            {
                privateKeyFile = Path.Combine(workDir, "key.pem");
                certificateFile = Path.Combine(workDir, "cert.pem");
            }
        }

        private string CACertificateFile
        {
            get { return Path.Combine(caDirectory, "cacert.pem"); }
        }

        public void WriteToConfigurationFile(string fileName)
        {
            string digest = _param.SignatureAlgorithm.Replace("RSA", string.Empty);

            StringBuilder text = new StringBuilder();
            text.AppendLine("PRIV_FILE = " + Escape(privateKeyFile));
            text.AppendLine("REQ_FILE = " + Escape(requestFile));
            text.AppendLine("CERT_FILE = " + Escape(certificateFile));
            text.AppendLine();
            text.AppendLine("[ req ]");
            text.AppendLine("default_bits = " + _param.KeySize);
            text.AppendLine("default_md = " + digest);
            text.AppendLine("prompt = no");
            text.AppendLine("distinguished_name = req_distinguished_name");
            text.AppendLine("x509_extensions = v3_ca");
            text.AppendLine();
            text.AppendLine("[ req_distinguished_name ]");
            if (!string.IsNullOrEmpty(_param.organization))
            {
                text.AppendLine("O = " + _param.organization);
            }
            text.AppendLine("CN = " + _commonName);
            text.AppendLine();
            text.AppendLine("[ ca ]");
            text.AppendLine("default_ca = CA_default");
            text.AppendLine();
            text.AppendLine("[ CA_default ]");
            text.AppendLine("dir = " + Escape(caDirectory));
            text.AppendLine("certificate = " + Escape(CACertificateFile));
            text.AppendLine("private_key = " + Escape(Path.Combine(caDirectory, "private", "cakey.pem")));
            text.AppendLine("database = " + Escape(Path.Combine(caDirectory, "index.txt")));
            text.AppendLine("serial = " + Escape(Path.Combine(caDirectory, "serial")));
            text.AppendLine("new_certs_dir = " + Escape(Path.Combine(caDirectory, "newcerts")));
            text.AppendLine("crl = " + Escape(Path.Combine(caDirectory, "crl.pem")));
            text.AppendLine("default_days = " + _param.expirationDays);
            text.AppendLine("default_md = " + digest);
            text.AppendLine("policy = policy_anything");
            text.AppendLine("unique_subject = no");
            text.AppendLine("x509_extensions = usr_cert");
            text.AppendLine();
            text.AppendLine("[ policy_anything ]");
            text.AppendLine("organizationName = optional");
            text.AppendLine("commonName = supplied");
            text.AppendLine();
            text.AppendLine("[ v3_ca ]");
            text.AppendLine("basicConstraints = critical, CA:true");
            text.AppendLine("keyUsage = critical, keyCertSign, cRLSign");
            text.AppendLine("subjectKeyIdentifier = hash");
            text.AppendLine();
            text.AppendLine("[ usr_cert ]");
            text.AppendLine("basicConstraints = CA:false");
            text.AppendLine("keyUsage = digitalSignature, keyEncipherment");
            text.AppendLine("extendedKeyUsage = serverAuth, clientAuth");
            text.AppendLine("authorityKeyIdentifier = keyid");
            File.WriteAllText(fileName, text.ToString());
        }

        /// <summary>
        /// OpenSSL reads a backslash in a value as an escape, so each is doubled.
        /// </summary>
        private static string Escape(string path)
        {
            return path.Replace("\\", "\\\\");
        }
    }
}
