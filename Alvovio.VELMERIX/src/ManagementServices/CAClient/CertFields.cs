/*
 * Read-only record for one Management Service certificate. The constructor sets the component,
 * expiration date, host name, serial number, status and certificate component name once, and the
 * get-prefixed properties read them back.
 */
namespace Alvovio.VELMERIX.ManagementServices.CAClient
{
    /// <summary>
    /// A meaningful data structure that holds Management Service certificate fields.
    /// </summary>
    public class CertFields
    {
        // Properties.
        private string _Component;
        private string _ExpirationDate;
        private string _HostName;
        private string _SerialNumber;
        private string _Status;
        private string _CertificateComponentName;
        public static readonly string UndefinedExpirationDate = "-";

        /// <summary>
        /// Construct the certificate fields.
        /// </summary>
        public CertFields(string component, string expirationDate, string hostName, string serialNumber, string status, string certificateComponentName)
        {
            // Values are stored exactly as given, with no null or format checks, so an expiration
            // date stays whatever string the caller passed.
            _Component = component;
            _ExpirationDate = expirationDate;
            _HostName = hostName;
            _SerialNumber = serialNumber;
            _Status = status;
            _CertificateComponentName = certificateComponentName;
        }

        /// <summary>
        /// These properties have getters only, and nothing in this class changes the fields after
        /// the constructor has run.
        /// </summary>
        public string getComponent { get { return _Component; } }
        public string getExpirationDate { get { return _ExpirationDate; } }
        public string getHostName { get { return _HostName; } }
        public string getSerialNumber { get { return _SerialNumber; } }
        public string getStatus { get { return _Status; } }
        public string getCertificateComponentName { get { return _CertificateComponentName; } }
    }
}
