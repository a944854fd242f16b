namespace Alvovio.VELMERIX.Certificates
{
    public static class CertificateLibraryPathHelper
    {
        /// <summary>
        /// What the certificate library is initialised for: the flags of CertificateLibrary.Initialize.
        /// </summary>
        public static class Purpose
        {
            /// <summary>
            /// A service at run time; skipped in FIPS mode, where the helper process does the work.
            /// </summary>
            public const int Runtime = 0;
        }
    }
}
