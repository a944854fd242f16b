using Alvovio.CCS.Configuration;
using Alvovio.VELMERIX.Certificates;

namespace Alvovio.VELMERIX.ManagementServices.CAClient
{
    /// <summary>
    /// The CA parameters, as Services.writeCAParams stores them on the first CA component
    /// instance. Those not stored keep their defaults.
    /// </summary>
    public class Param
    {
        /// <summary>
        /// Days an issued certificate is valid (CAExpiration).
        /// </summary>
        public string expirationDays = "365";

        /// <summary>
        /// Years before the CA is renewed (CARenewal).
        /// </summary>
        public string years = "5";

        /// <summary>
        /// The O of the certificates' subjects (CAOrg); empty leaves it out.
        /// </summary>
        public string organization = string.Empty;

        /// <summary>
        /// A SignatureAlgorithmType name (CASignatureAlgorithm).
        /// </summary>
        public string SignatureAlgorithm = SignatureAlgorithmType.sha256RSA.ToString();

        /// <summary>
        /// RSA key size in bits (CAKeySize).
        /// </summary>
        public string KeySize = "2048";

        /// <summary>
        /// The parameters of the local configuration.
        /// </summary>
        public Param()
        {
            Read();
        }

        /// <summary>
        /// The parameters of the given directory server's configuration, which becomes the
        /// configuration of this process.
        /// </summary>
        public Param(string adamServer)
        {
            if (!string.IsNullOrEmpty(adamServer))
            {
                Configuration.Instance.LoadFromAdam(adamServer, null, null);
            }
            Read();
        }

        private void Read()
        {
            IComponent ca = Enumerate.GetFirst(Enumerate.ComponentInstancesWhere(Filters.ComponentNamespaceIs(Services.CANameSpace)));
            if (ca != null)
            {
                expirationDays = ca.Properties["CAExpiration"] ?? expirationDays;
                years = ca.Properties["CARenewal"] ?? years;
                organization = ca.Properties["CAOrg"] ?? organization;
                SignatureAlgorithm = ca.Properties["CASignatureAlgorithm"] ?? SignatureAlgorithm;
                KeySize = ca.Properties["CAKeySize"] ?? KeySize;
            }
        }
    }
}
