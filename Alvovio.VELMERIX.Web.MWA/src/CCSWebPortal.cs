using System;

namespace Alvovio.VELMERIX.Web.MWA
{
    #region CCSWebPortal

    /// <summary>
    /// Class containing the Portal deployment methods
    /// </summary>
    public class CCSWebPortal
    {

        #region CCSWebPortal

        public CCSWebPortal()
        {
        }
  
        #endregion

        #region CreateApplication

        /// <summary>
        /// Creates a new application and starts the application pool
        /// </summary>
        /// <param name="websiteName">Name of a web site</param>
        /// <param name="appPoolIdentityType">Identity type of the application pool (LocalSystem/LocalService/NetworkService/SpecificUser)</param>
        /// <param name="appPoolIdentity">Identity of the application pool (only if => appPoolIdentityType is "SpecificUser"</param>
        /// <param name="appPoolIdentityPassword">Identity password of the application pool (only if => appPoolIdentityType is "SpecificUser"</param>
        /// <param name="appPoolName">Name of an application pool</param>
        /// <param name="virtualDirectoryName">Name of a virtual directory</param>
        /// <param name="physicalPath">Virtual directory full path</param>
        /// <param name="periodicRestartMemory">Periodic Restart Memory in KB.</param>
        /// <param name="periodicRestartPrivateMemory">Private Memory of application pool in KB</param>
        /// <remarks>Application path will be <b>[websiteName]/[virtualDirectoryName]</b></remarks>
        public void CreateApplication(string websiteName, string appPoolIdentityType, string appPoolIdentity, string appPoolIdentityPassword, string appPoolName, string virtualDirectoryName, string physicalPath, long periodicRestartMemory , long periodicRestartPrivateMemory)
        {
            WebPortalConfiguration config = new WebPortalConfiguration();

            config.WebSiteName = websiteName;
            config.ApplicationPoolName = appPoolName;

            config.VirtualDirectoryPath = "/";
            // The application path is "/" plus the directory name, e.g. "Portal" gives "/Portal";
            // IsApplicationExists and DeleteApplication build the same form, so they find what
            // this creates.
            config.ApplicationPath = config.VirtualDirectoryPath + virtualDirectoryName;
            config.PhysicalPath = physicalPath;
            config.AutoStart = true;
			config.Enable32BitAppOnWin64 = true;
            config.PeriodicRestartMemory = periodicRestartMemory;
            config.PeriodicRestartPrivateMemory = periodicRestartPrivateMemory;

            // The pipeline mode is always integrated, whatever the caller asks for.
            config.SetIntegratedManagedPipelineMode();


            // Matching is exact and case-sensitive; any other value falls through with no identity
            // set on the configuration.
            switch (appPoolIdentityType)
            {
                case "LocalSystem":
                    config.SetIdentityTypeLocalSystem();
                    break;
                case "LocalService":
                    config.SetIdentityTypeLocalService();
                    break;
                case "NetworkService":
                    config.SetIdentityTypeNetworkService();
                    break;
                case "SpecificUser":
                    // Only this case passes the account name and password on; for the built-in
                    // identities they are ignored.
                    config.SetIdentityTypeSpecificUser(appPoolIdentity, appPoolIdentityPassword);
                    break;
            }

            // All settings above must be assigned before this call, which uses them to create the
            // application and its pool.
            config.CreateApplication();
        }
        #endregion

        #region SetFileAccess

        public void SetFileAccess(string webSiteName, string virtualDirectoryName)
        {
            // The address is site name, directory and service file joined by "/", e.g. "Default
            // Web Site/Portal/RemediationService.asmx"; the same two flags are applied to both
            // services.
            string remediationPath = string.Format("{0}/{1}/{2}", webSiteName, virtualDirectoryName, "RemediationService.asmx");
            IISManagement.ConfigureAuthentication(remediationPath, false, true);

            string callbackPath = string.Format("{0}/{1}/{2}", webSiteName, virtualDirectoryName, "RiskRemediationCallbackService.asmx");
            IISManagement.ConfigureAuthentication(callbackPath, false, true);
        }

        #endregion

        #region IsApplicationExists

	    /// <summary>
	    /// Checks if an application exists
	    /// </summary>
	    /// <param name="websiteName">Name of a web site</param>
	    /// <param name="virtualDirectoryName">Name of a virtual directory</param>
	    /// <returns>true if the application exists, otherwise false</returns>
	    /// <remarks>Application path will be <b>[websiteName]/[virtualDirectoryName]</b></remarks>
	    public bool IsApplicationExists(string websiteName, string virtualDirectoryName)
        {
            string applicationPath = "/" + virtualDirectoryName;
            return IISManagement.IsApplicationExists(websiteName, applicationPath);
        }
        #endregion

        #region IsApplicationPoolExists

        /// <summary>
        /// Checks if an application pool exists
        /// </summary>
        /// <param name="applicationPoolName">Name of a application pool</param>
        /// <returns>true if the application pool exists</returns>
        public bool IsApplicationPoolExists(string applicationPoolName)
        {
            return IISManagement.IsApplicationPoolExists(applicationPoolName);
        }
        #endregion

        #region DeleteApplication

        /// <summary>
        /// Deletes an existing application (virtual directory)
        /// </summary>
        /// <param name="webSiteName">Name of the web site</param>
        /// <param name="virtualDirectoryName">Name of a virtual directory</param>
        /// <remarks>Application path will be <b>[webSiteName]/[virtualDirectoryName]</b></remarks>
        public void DeleteApplication(string webSiteName, string virtualDirectoryName)
        {
            string applicationPath = "/" + virtualDirectoryName;
            IISManagement.DeleteApplication(webSiteName, applicationPath);
        }
        #endregion

        #region DeleteApplicationPool

        /// <summary>
        /// Deletes an existing application pool
        /// </summary>
        /// <param name="applicationPoolName">Name of a application pool </param>
        public void DeleteApplicationPool(string applicationPoolName)
        {
            IISManagement.DeleteApplicationPool(applicationPoolName);
        }
        #endregion

        #region GetCCSWebPortalURL

        /// <summary>
        /// Gets the CCS web portal URL. It tries to retrieve from HTTPS bindings first, then HTTP
        /// </summary>
        /// <param name="webSiteName">Name of the web site.</param>
        /// <param name="virtualDirectoryName">Name of the virtual directory.</param>
        /// <returns></returns>
        public static string GetCCSWebPortalURL(string webSiteName , string virtualDirectoryName)
        {
            ZENLELIX.Core.Log.Verbose("Entering Method, webSiteName: {0}, virtualDirectoryName {1}", webSiteName, virtualDirectoryName);
            string url = string.Empty;
            url = GetUrlPrefixFromBindings(webSiteName, "https");

            // HTTPS is preferred; HTTP is tried only when no HTTPS port could be found.
            if (string.IsNullOrEmpty(url))
            {
                url = GetUrlPrefixFromBindings(webSiteName, "http");
            }

            // An empty result means neither protocol gave a port; callers get an empty string, not
            // a partial address.
            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }
            url = string.Format("{0}{1}", url, virtualDirectoryName);
            ZENLELIX.Core.Log.Verbose("Leaving Method, url: {0}", url);
            return url;
        }


        #endregion

        #region GetUrlPrefixFromBindings

        /// <summary>
        /// Gets the URL prefix from bindings, in the form "protocol://hostname:port/",
        /// for eg. "http://localhost:80/"
        /// </summary>
        /// <param name="webSiteName">Name of the web site e.g. Default Web Site.</param>
        /// <param name="protocol">The protocol.</param>
        /// <returns></returns>
        public static string GetUrlPrefixFromBindings(string webSiteName, string protocol)
        {
            ZENLELIX.Core.Log.Verbose("Entering Method,  webSiteName: {0}, protocol: {1}",webSiteName,protocol);

            var bindings = IISManagement.GetBindings(webSiteName, protocol);

            string port = string.Empty;
            if (bindings != null && bindings.Count > 0)
            {

                foreach (var binding in bindings)
                {
                    // A binding is read as colon-separated parts with the address first and the
                    // port second, e.g. "*:443:" gives "*" and "443".
                    var bindingParts = binding.Split(':');

                    //find a port from STAR IP Address
                    if (bindingParts[0].Trim().Equals("*"))
                    {
                        // A binding on all addresses wins over any earlier binding bound to one
                        // address.
                        port = bindingParts[1];
                        ZENLELIX.Core.Log.Message("Port {0} of * Addresses found from binding: {1}" , port, binding);
                        break;
                    }
                }

                if (string.IsNullOrEmpty(port))
                {
                    // With no all-address binding, the first binding's port is used whatever its
                    // address.
                    port = bindings[0].Split(':')[1];
                    ZENLELIX.Core.Log.Message("Port for * addresses not found, hence using first binding: {0} , port: {1}", bindings[0], port);
                }
            }

            // Reached when the site has no bindings for this protocol, or the chosen port part is
            // empty.
            if (string.IsNullOrEmpty(port))
            {
                ZENLELIX.Core.Log.Error("unable to find port for the web site, returing blank url");
                return string.Empty;
            }

            string Hostname =null;
            try
            {
                // The local machine name is used rather than the binding's host header, so the
                // address points at this server.
                Hostname = System.Net.Dns.GetHostName(); // Retrieve the name of the local host.
            }
            catch (Exception e)
            {
                ZENLELIX.Core.Log.Error(e);
                ZENLELIX.Core.Log.Error("Error occured while retieving host name, using localhost");
                // Falling back keeps the address usable on this machine when the host name cannot
                // be read.
                Hostname = "localhost";
            }
            string urlPrefix = string.Format("{0}://{1}:{2}/", protocol, Hostname , port);
            ZENLELIX.Core.Log.Verbose("Leaving Method, urlPrefix {0}" , urlPrefix);
            return urlPrefix;
        }

        #endregion

        #region SetTargetFrameworkVersionForApplicationPool

        /// <summary>
        /// Set the target framework version for application pool.
        /// </summary>
        /// <param name="appPoolName">Name of the app pool.</param>
        public void SetTargetFrameworkVersionForApplicationPool(string appPoolName)
        {
            // Only the pool name is set; the configuration acts on that pool alone.
            WebPortalConfiguration config = new WebPortalConfiguration();
            config.ApplicationPoolName = appPoolName;
            config.SetTargetFrameworkVersionForApplicationPool();

        }
        #endregion
        #region ConfigureBitnessForApplicationPool

        /// <summary>
        /// Configures the application pool bitness.
        /// </summary>
        /// <param name="appPoolName">Name of the application pool name.</param>
        public void ConfigureBitnessForApplicationPool(string appPoolName)
        {
            // Only the pool name is set; the configuration acts on that pool alone.
            WebPortalConfiguration config = new WebPortalConfiguration();
            config.ApplicationPoolName = appPoolName;
            config.ConfigureBitnessForApplicationPool();
        }
        #endregion
    }
    #endregion
}
