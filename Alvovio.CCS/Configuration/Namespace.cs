namespace Alvovio.CCS.Configuration
{
    /// <summary>
    /// The namespaces (component name prefixes) of the configuration.
    /// </summary>
    public static class Namespace
    {
        /// <summary>
        /// Every name below extends this root with slash-separated segments, so AppServer is the
        /// root followed by /Infrastructure/AppServer.
        /// </summary>
        public const string ComponentRoot = "http://alvovio.com/CCS";
        public const string ConfigurationUI = ComponentRoot + "/ConfigurationUI";
        public const string Certificates = ComponentRoot + "/Certificates";
        public const string Blades = ComponentRoot + "/Blades";
        public const string Infrastructure = ComponentRoot + "/Infrastructure";
        public const string AppServer = Infrastructure + "/AppServer";
        public const string EncryptionManagementService = Infrastructure + "/EncryptionManagementService";
        public const string ManagementServices = Infrastructure + "/ManagementServices";
    }
}
