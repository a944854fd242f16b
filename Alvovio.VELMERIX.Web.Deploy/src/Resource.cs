namespace Alvovio.VELMERIX.Web.Deploy
{
    /// <summary>
    /// Messages of the web portal's deployment; {0} is the name of the portal's application pool.
    /// </summary>
    public static class Resource
    {
        /// <summary>
        /// No application of any web site uses the pool.
        /// </summary>
        public static string ErrorCCS90WebPortalNoApplicationsConfigured
        {
            get { return "No application is configured under the application pool '{0}'."; }
        }

        /// <summary>
        /// More than one application uses the pool.
        /// </summary>
        public static string ErrorCCS90WebPortalMultipleApplicationsConfigured
        {
            get { return "More than one application is configured under the application pool '{0}'."; }
        }

        /// <summary>
        /// The application that uses the pool is not directly under the root of its web site.
        /// </summary>
        public static string ErrorCCS90WebPortalNotUnderRootWebsite
        {
            get { return "The application configured under the application pool '{0}' is not directly under the root of its web site."; }
        }
    }
}
