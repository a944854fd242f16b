/*
 * Holds the settings for one IIS application pool and one application on a site, and applies them
 * through IISManagement. The constructor fills in defaults, including integrated pipeline mode.
 * Callers then adjust the public properties and call the identity and pipeline setters, which only
 * change private fields that CreateApplication reads later. CreateApplication creates the pool,
 * adds the application under WebSiteName at ApplicationPath on that pool, and sets browsing,
 * access policy and authentication on the combined site path. The other two public methods push
 * the runtime version or bitness to an existing pool by name.
 */
using System;
using ZENLELIX.Core;
using Microsoft.Web.Administration;

namespace Alvovio.VELMERIX.Web.MWA {

    public class WebPortalConfiguration {

        /// <summary>
        /// Stays at the enum's default value until a SetIdentityType method runs. CreateApplication
        /// passes whatever it holds when called.
        /// </summary>
        private Microsoft.Web.Administration.ProcessModelIdentityType _identityType;
        private Microsoft.Web.Administration.ManagedPipelineMode _managedPipelineMode;

        #region Properties

        public string WebSiteName { get; set; }
        public string ApplicationPoolName { get; set; }
        public string ApplicationPath { get; set; }
        public string VirtualDirectoryPath { get; set; }
        public string PhysicalPath { get; set; }
        public string ManagedRuntimeVersion { get; set; }
        public bool AutoStart { get; set; }
        public bool Enable32BitAppOnWin64 { get; set; }
        public long QueueLength { get; set; }

        /// <summary>
        /// Static, so one value is shared by every instance, and a change applies to every later
        /// CreateApplication call.
        /// </summary>
        public static string AccessPolicy = "Read, Script";

        public long PeriodicRestartMemory { get; set; }
        public long PeriodicRestartPrivateMemory { get; set; }

        public TimeSpan IdleTimeout { get; set; }
        public TimeSpan PeriodicRestartTime { get; set; }

        /// <summary>
        /// Only SetIdentityTypeSpecificUser assigns these. Switching to another identity type
        /// afterwards keeps the old user name and password, and they are still passed to
        /// CreateApplicationPool.
        /// </summary>
        private string _identity { get; set; }
        private string _password { get; set; }
        #endregion

        public WebPortalConfiguration() {
            WebSiteName = "Default Web Site";
            ApplicationPoolName = "DefaultAppPool";
            VirtualDirectoryPath = "/";
            ManagedRuntimeVersion = "v4.0";

            AutoStart = true;
            Enable32BitAppOnWin64 = true;
            QueueLength = 0; 

            PeriodicRestartMemory = 0;
            PeriodicRestartPrivateMemory = 0;

            IdleTimeout = TimeSpan.MinValue;
            PeriodicRestartTime = TimeSpan.MinValue;

            // Makes Integrated the default. Calling SetClassicManagedPipelineMode after
            // construction replaces it.
            SetIntegratedManagedPipelineMode();
        }

        public void CreateApplication() {

            Log.Verbose("In WebPortalConfiguration.CreateApplication");

            IISManagement.CreateApplicationPool(
                ApplicationPoolName,
                _identityType,
                _identity,
                _password,
                ManagedRuntimeVersion,
                AutoStart,
                Enable32BitAppOnWin64,
                _managedPipelineMode,
                QueueLength,
                IdleTimeout,
                PeriodicRestartMemory,
                PeriodicRestartPrivateMemory,
                PeriodicRestartTime
                );

            IISManagement.AddApplication(
                WebSiteName,       //website
                ApplicationPath,   //applicationPath          
                ApplicationPoolName,
                PhysicalPath,      //physicalDirectoryPath
                "/"                //virtualDirectoryPath
                );

            // The site path is plain concatenation: "Default Web Site" + "/portal" gives "Default
            // Web Site/portal". ApplicationPath has no default, and if it is null the path is just
            // the site name.
            IISManagement.SetDirectoryBrowse(WebSiteName + ApplicationPath, false);
            IISManagement.SetAccessPolicy(WebSiteName + ApplicationPath, AccessPolicy);

            IISManagement.ConfigureAuthentication(WebSiteName + ApplicationPath, true, false);
        }

        public void SetTargetFrameworkVersionForApplicationPool() {
            IISManagement.SetTargetFrameworkVersionForApplicationPool(ApplicationPoolName, ManagedRuntimeVersion);
        }
       
        public void ConfigureBitnessForApplicationPool() {
            // Passes the inverse of Enable32BitAppOnWin64, so the default of true sends false.
            IISManagement.ConfigureBitnessForApplicationPool(ApplicationPoolName, !Enable32BitAppOnWin64);
        }

        public void SetIdentityTypeSpecificUser(string identity, string password) {
            _identityType = ProcessModelIdentityType.SpecificUser;
            _identity = identity;
            _password = password;
        }

        public void SetIdentityTypeLocalService() {
            _identityType = ProcessModelIdentityType.LocalService;            
        }

        public void SetIdentityTypeLocalSystem() {
            _identityType = ProcessModelIdentityType.LocalSystem;
        }

        public void SetIdentityTypeNetworkService() {
            _identityType = ProcessModelIdentityType.NetworkService;
        }

        public void SetClassicManagedPipelineMode() {
            _managedPipelineMode = ManagedPipelineMode.Classic;
        }

        public void SetIntegratedManagedPipelineMode() {
            _managedPipelineMode = ManagedPipelineMode.Integrated;
        }
       
    }
}
