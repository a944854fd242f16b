/*
 * Wraps the IIS administration API in static helpers that inspect and change IIS. They check for
 * the ASP.NET 4.0 ISAPI entry, Windows authentication providers and static MIME maps; create, tune
 * and delete application pools; add or remove applications and virtual directories; and set
 * authentication, directory browsing and handler access policy. Each method opens its own
 * ServerManager in a using block, and editing methods call CommitChanges before it is disposed, so
 * calls share no state except the IIS configuration itself. Setup order matters: AddApplication
 * needs its pool to exist already, and AddVirtualDirectory needs its application.
 */
using ZENLELIX.Core;
using Microsoft.Web.Administration;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;


namespace Alvovio.VELMERIX.Web.MWA
{
    /// <summary>
    /// Holds no fields, so each method works directly against the live IIS configuration and can be
    /// called in any order, provided the pools, sites and applications it looks up already exist.
    /// </summary>
    public static class IISManagement
    {
        /// <summary>
        /// Determines whether ASP.NET 4.0 is installed and allowed.
        /// </summary>
        /// <param name="isAspNetInstalled">if set to <c>true</c> [is asp net installed].</param>
        /// <param name="isAspNetAllowed">if set to <c>true</c> [is asp net allowed].</param>
        /// <returns></returns>
        public static bool IsAspNetInstalled(out bool isAspNetInstalled, out bool isAspNetAllowed)
        {
            Log.Verbose("Entering IISManagement.IsAspNetInstalled.");

            // Both outputs start false, so a server with no matching restriction entry reports
            // neither installed nor allowed. The return value repeats isAspNetInstalled.
            isAspNetInstalled = false;
            isAspNetAllowed = false;

            using (ServerManager serverManager = new ServerManager())
            {
                Configuration config = serverManager.GetApplicationHostConfiguration();
                // Reads the server-wide isapiCgiRestriction list from applicationHost.config. Each
                // entry holds the full path of an ISAPI or CGI binary and an allowed flag.
                ConfigurationSection cgiRestriction = config.GetSection("system.webServer/security/isapiCgiRestriction");
                ConfigurationElementCollection isapiCgiRestrictionCollection = cgiRestriction.GetCollection();

                foreach (ConfigurationElement isapiCgiRestriction in isapiCgiRestrictionCollection)
                {
                    // Both attribute values are lowered. The path match below then ignores case,
                    // and a boolean allowed value, whose ToString gives "True" or "False", can be
                    // compared against "true".
                    string path = isapiCgiRestriction["path"].ToString().ToLower();
                    string allowed = isapiCgiRestriction["allowed"].ToString().ToLower();
                    // Either the 32-bit Framework copy or the 64-bit Framework64 copy of the
                    // v4.0.30319 ISAPI module counts as installed. Once the flag is set, it stays
                    // true for the rest of the loop.
                    if (path.Contains(@"microsoft.net\framework\v4.0.30319\aspnet_isapi.dll"))
                    {
                        Log.Verbose(@"Found entry for 'microsoft.net\framework\v4.0.30319\aspnet_isapi.dll' in IsapiCgiRestriction list.");
                        isAspNetInstalled = true;
                    }
                    if (path.Contains(@"microsoft.net\framework64\v4.0.30319\aspnet_isapi.dll"))
                    {
                        Log.Verbose(@"Found entry for 'microsoft.net\framework64\v4.0.30319\aspnet_isapi.dll' in IsapiCgiRestriction list.");
                        isAspNetInstalled = true;
                    }

                    // The loop stops at the first aspnet_isapi.dll entry that is allowed, so a
                    // disallowed 32-bit or 64-bit entry does not hide an allowed one listed later.
                    if (isAspNetInstalled && path.Contains(@"\v4.0.30319\aspnet_isapi.dll"))
                    {
                        // Entries for other binaries never reach this test. An entry whose allowed
                        // value is anything other than "true" leaves isAspNetAllowed false and
                        // lets the loop continue to later entries.
                        if (allowed.Equals("true"))
                        {
                            Log.Verbose(@"'aspnet_isapi.dll' is set to 'allowed' in IsapiCgiRestriction list.");
                            isAspNetAllowed = true;                            
                            break;
                        }
                    }

                }
            }

            Log.Message("IsAspNetInstalled : {0}, IsAspNetAllowed : {1}", isAspNetInstalled.ToString(), isAspNetAllowed.ToString());
            Log.Verbose("Exiting IISManagement.IsAspNetInstalled.");
            return isAspNetInstalled;
        }
        /// <summary>
        /// Get bindings list for a given web site name
        /// </summary>
        /// <param name="websitename"></param>
        /// <returns></returns>
        public static List<string> GetBindings(string websitename, string protocol)
        {
            Log.Verbose("Entering Get Bindings, websitename: {0}, protocol: {1}", websitename, protocol);
            using (ServerManager serverManager = new ServerManager())
            {
                // websitename must match the site's configured name. An unknown site yields an
                // empty list rather than an exception.
                var site = serverManager.Sites[websitename];
                var siteBindings = new List<string>();
                if (site != null)
                    foreach (var binding in site.Bindings)
                    {
                        // The protocol match uses string.Equals, which is ordinal and
                        // case-sensitive, so "http" does not match "HTTP". Each BindingInformation
                        // value is in the IIS ip:port:host form, for example "*:80:" for all
                        // addresses on port 80 with no host header.
                        if(binding.Protocol.Equals(protocol))
                        {
                            siteBindings.Add(binding.BindingInformation);
                            Log.Verbose("Binding Found: {0}", binding);
                        }
                    }
                Log.Verbose("Leaving Method, Count of bindings: {0}", siteBindings.Count);
                // The list is filled inside the using block but holds only strings, so it stays
                // usable after the ServerManager is disposed.
                return siteBindings;
            }
        }
    
        /// <summary>
        /// Set the target framework version of the IIS Application Pool when it is created.
        /// </summary>
        /// <param name="applicationPoolName"></param>
        /// <param name="managedRuntimeVersion"></param>
        public static void SetTargetFrameworkVersionForApplicationPool(string applicationPoolName, string managedRuntimeVersion)
        {
            Log.Verbose("Entering IISManagement.SetTargetFrameworkVersionForApplicationPool");
            using (ServerManager serverManager = new ServerManager())
            {
                // A missing pool is only logged, not treated as an error. CommitChanges still runs
                // below, but then has nothing to write.
                if (serverManager.ApplicationPools[applicationPoolName] == null)
                {
                    Log.Verbose("The Application Pool '{0}' not found.", applicationPoolName);
                }
                else
                {
                    Log.Verbose("Setting the ManagedRuntimeVersion for Application Pool '{0}' as '{1}'.", applicationPoolName, managedRuntimeVersion);
                    ApplicationPool applicationpool = serverManager.ApplicationPools[applicationPoolName];
                    // A null or empty version leaves the pool's current runtime version unchanged.
                    if (!string.IsNullOrEmpty(managedRuntimeVersion))
                    {
                        applicationpool.ManagedRuntimeVersion = managedRuntimeVersion;
                    }
                }
                serverManager.CommitChanges();
            }
        }

        /// <summary>
        /// Set the Enable32BitAppOnWin64 of the IIS Application Pool when it is created.
        /// </summary>
        /// <param name="applicationPoolName"></param>
        /// <param name="enable64Bit"></param>
        public static void ConfigureBitnessForApplicationPool(string applicationPoolName, bool enable64Bit)
        {
            Log.Verbose("Entering IISManagement.ConfigureBitnessForApplicationPool");
            using (ServerManager serverManager = new ServerManager())
            {
                // As in SetTargetFrameworkVersionForApplicationPool, a missing pool is logged and
                // the commit runs with no pending changes.
                if (serverManager.ApplicationPools[applicationPoolName] == null)
                {
                    Log.Verbose("The Application Pool '{0}' not found.", applicationPoolName);
                }
                else
                {
                    Log.Verbose("Setting the Enable32BitAppOnWin64 for Application Pool '{0}' as '{1}'.", applicationPoolName, !enable64Bit);
                    ApplicationPool applicationpool = serverManager.ApplicationPools[applicationPoolName];
                    // The flag is inverted. enable64Bit true writes Enable32BitAppOnWin64 false,
                    // so the pool runs 64-bit worker processes on a 64-bit system; enable64Bit
                    // false writes true and forces 32-bit workers.
                    applicationpool.Enable32BitAppOnWin64 = !enable64Bit;
                }
                serverManager.CommitChanges();
            }
        }

        /// <summary>
        /// Create new Application pool in IIS manager.
        /// </summary>
        /// <param name="applicationPoolName"></param>
        /// <param name="identityType"></param>
        /// <param name="applicationPoolIdentity"></param>
        /// <param name="password"></param>
        /// <param name="managedRuntimeVersion"></param>
        /// <param name="autoStart"></param>
        /// <param name="enable32BitAppOnWin64"></param>
        /// <param name="managedPipelineMode"></param>
        /// <param name="queueLength"></param>
        /// <param name="idleTimeout"></param>
        /// <param name="periodicRestartMemory"></param>
        /// <param name="periodicRestartPrivateMemory"></param>
        /// <param name="periodicRestartTime"></param>
        public static void CreateApplicationPool(string applicationPoolName, ProcessModelIdentityType identityType,
                                                    string applicationPoolIdentity, string password,
                                                    string managedRuntimeVersion, bool autoStart, bool enable32BitAppOnWin64,
                                                    ManagedPipelineMode managedPipelineMode, long queueLength, TimeSpan idleTimeout,
                                                    long periodicRestartMemory, long periodicRestartPrivateMemory,
                                                    TimeSpan periodicRestartTime)
        {
            Log.Verbose("Entering IISManagement.CreateApplicationPool");
            Log.Verbose(
                "applicationPoolName : {0}, identityType : {1}, applicationPoolIdentity : {2}, managedRuntimeVersion : {3}, autoStart : {4}, enable32BitAppOnWin64 : {5}, managedPipelineMode : {6}, queueLength : {7}, idleTimeout : {8}, periodicRestartMemory : {9}, periodicRestartPrivateMemory : {10}, periodicRestartTime : {11}",
                applicationPoolName, identityType, applicationPoolIdentity, managedRuntimeVersion, autoStart,
                enable32BitAppOnWin64, managedPipelineMode, queueLength, idleTimeout, periodicRestartMemory,
                periodicRestartPrivateMemory, periodicRestartTime);

            // Arguments are checked only for the SpecificUser identity, which needs an account
            // name and a password. For other identity types none of these three values is checked
            // here.
            if (identityType == ProcessModelIdentityType.SpecificUser)
            {
                if (string.IsNullOrEmpty(applicationPoolName))
                {
                    throw new ArgumentNullException("applicationPoolName",
                                                    "CreateApplicationPool: applicationPoolName is null or empty.");
                }
                if (string.IsNullOrEmpty(applicationPoolIdentity))
                {
                    throw new ArgumentNullException("applicationPoolIdentity",
                                                    "CreateApplicationPool: applicationPoolIdentity is null or empty.");
                }
                if (string.IsNullOrEmpty(password))
                {
                    throw new ArgumentNullException("password", "CreateApplicationPool: password is null or empty.");
                }
            }

            // One ServerManager session covers both the creation or lookup of the pool and every
            // setting applied below.
            using (ServerManager serverManager = new ServerManager())
            {
                ApplicationPool applicationPool = null;

                //Creating Application pool.
                if (serverManager.ApplicationPools[applicationPoolName] == null)
                {
                    // An existing pool with this name is updated in place instead of causing a
                    // failure. Every setting below therefore applies to both a new pool and an
                    // existing one.
                    applicationPool = serverManager.ApplicationPools.Add(applicationPoolName);
                }
                else
                {
                    applicationPool = serverManager.ApplicationPools[applicationPoolName];
                }

                //Setting Application pool identity.
                if (identityType == ProcessModelIdentityType.SpecificUser)
                {
                    applicationPool.ProcessModel.IdentityType = ProcessModelIdentityType.SpecificUser;
                    applicationPool.ProcessModel.UserName = applicationPoolIdentity;
                    // The user name and password are stored together in the pool's processModel,
                    // and IIS starts the worker process under that account.
                    applicationPool.ProcessModel.Password = password;
                }
                else
                {
                    // Built-in identities need no credentials. Any user name and password already
                    // stored on an existing pool are left as they are.
                    applicationPool.ProcessModel.IdentityType = identityType;
                }
                //Setting application pool load user profile option to true.
                applicationPool.ProcessModel.LoadUserProfile = true;
                

                // An empty runtime version keeps whatever the pool already has. For a newly added
                // pool, that is the IIS default.
                if (!string.IsNullOrEmpty(managedRuntimeVersion))
                {
                    applicationPool.ManagedRuntimeVersion = managedRuntimeVersion;
                }

                // AutoStart, bitness and pipeline mode are always written, unlike the optional
                // settings that follow.
                applicationPool.AutoStart = autoStart;
                applicationPool.Enable32BitAppOnWin64 = enable32BitAppOnWin64;
                applicationPool.ManagedPipelineMode = managedPipelineMode;
                // Zero or negative numbers, and TimeSpan.MinValue for the time spans, mean the
                // value was not given, so the setting keeps its existing or default value. For
                // example, queueLength 0 leaves the queue length alone, while 5000 writes 5000. An
                // idleTimeout of TimeSpan.Zero is still written, because only MinValue is skipped.
                if (queueLength > 0)
                {
                    applicationPool.QueueLength = queueLength;
                }
                if (idleTimeout != TimeSpan.MinValue)
                {
                    applicationPool.ProcessModel.IdleTimeout = idleTimeout;
                }
                // The recycling limits are in kilobytes, as IIS stores them. For example, 1048576
                // recycles the worker once its memory use reaches 1 GB.
                if (periodicRestartMemory > 0)
                {
                    applicationPool.Recycling.PeriodicRestart.Memory = periodicRestartMemory;
                }
                if (periodicRestartPrivateMemory > 0)
                {
                    applicationPool.Recycling.PeriodicRestart.PrivateMemory = periodicRestartPrivateMemory;
                }
                // Only MinValue counts as not given, so a caller must pass TimeSpan.MinValue, not
                // TimeSpan.Zero, to keep the current recycle interval.
                if (periodicRestartTime != TimeSpan.MinValue)
                {
                    applicationPool.Recycling.PeriodicRestart.Time = periodicRestartTime;
                }
                // The single commit writes the pool and all of its settings at once. An exception
                // thrown earlier leaves the configuration unchanged, because nothing is saved
                // before this call.
                serverManager.CommitChanges();
            }
        }

        /// <summary>
        /// Create new Application in IIS.
        /// </summary>
        /// <param name="siteName"></param>
        /// <param name="applicationPath"></param>
        /// <param name="applicationPool"></param>
        /// <param name="physicalPath"></param>
        /// <param name="virtualDirectoryPath"></param>
        /// <returns></returns>
        public static bool AddApplication(string siteName, string applicationPath, string applicationPool,
                                            string physicalPath, string virtualDirectoryPath)
        {
            Log.Verbose("In IISManagement.AddApplication");
            Log.Verbose(
                "siteName : {0}, applicationPath : {1}, applicationPool : {2}, physicalPath : {3}, virtualDirectoryPath : {4}",
                siteName, applicationPath, applicationPool, physicalPath, virtualDirectoryPath);

            // Checks run in the order site name, application path, physical path, pool name, so
            // with several bad arguments the first of these is reported. virtualDirectoryPath is
            // not checked here.
            if (string.IsNullOrEmpty(siteName))
            {
                throw new ArgumentNullException("siteName", "AddApplication: siteName is null or empty.");
            }
            if (string.IsNullOrEmpty(applicationPath))
            {
                throw new ArgumentNullException("applicationPath", "AddApplication: application path is null or empty.");
            }
            if (string.IsNullOrEmpty(physicalPath))
            {
                throw new ArgumentNullException("PhysicalPath", "AddApplication: Invalid physical path.");
            }
            if (string.IsNullOrEmpty(applicationPool))
            {
                throw new ArgumentNullException("ApplicationPool", "AddApplication: application pool namespace is Nullable or empty.");
            }

            using (ServerManager serverManager = new ServerManager())
            {
                // The pool is looked up before the site, so a missing pool is reported even when
                // the site is also missing.
                ApplicationPool pool = serverManager.ApplicationPools[applicationPool];
                if (pool == null)
                {
                    throw new Exception("Application Pool: " + applicationPool + " does not exist.");
                }

                Site site = serverManager.Sites[siteName];
                if (site != null)
                {
                    // The lookup is by the application's virtual path, such as "/app". An existing
                    // application is neither changed nor re-pointed to the given pool or physical
                    // path.
                    Application application = site.Applications[applicationPath];
                    if (application == null)
                    {
                        // CreateElement builds a detached element that joins the site only on Add.
                        // The virtual directory is attached to the application first, so both are
                        // saved together by one commit.
                        application = site.Applications.CreateElement();
                        application.Path = applicationPath;
                        application.ApplicationPoolName = applicationPool;

                        VirtualDirectory virtualDirectory = application.VirtualDirectories.CreateElement();
                        // The virtual directory path is relative to the application, so "/" maps
                        // the application's own root to physicalPath.
                        virtualDirectory.Path = virtualDirectoryPath;
                        virtualDirectory.PhysicalPath = physicalPath;

                        application.VirtualDirectories.Add(virtualDirectory);
                        site.Applications.Add(application);
                    }
                    // The commit runs even when the application already existed, and the method
                    // then returns true. It never returns false, because every other outcome
                    // throws an exception.
                    serverManager.CommitChanges();
                    return true;
                }
                throw new Exception("Site: " + siteName + " does not exist.");
            }
        }

        /// <summary>
        /// Add Virtual Directory in IIS.
        /// </summary>
        /// <param name="siteName"></param>
        /// <param name="application"></param>
        /// <param name="virtualDirectoryPath"></param>
        /// <param name="physicalPath"></param>
        public static void AddVirtualDirectory(string siteName, string application, string virtualDirectoryPath,
                                                string physicalPath, string userName, string password)
        {
            Log.Verbose("In IISManagement.AddVirtualDirectory");
            Log.Verbose(
                "siteName : {0}, application : {1}, physicalPath : {2}, physicalPath : {3}, virtualDirectoryPath : {4} , userName : {5}",
                siteName, application, physicalPath, physicalPath, virtualDirectoryPath, userName);

            // Unlike AddApplication, this method requires all four name and path arguments.
            // userName and password are optional, but they must be given as a pair.
            if (string.IsNullOrEmpty(siteName))
            {
                throw new ArgumentNullException("siteName", "AddVirtualDirectory: siteName is null or empty.");
            }
            if (string.IsNullOrEmpty(application))
            {
                throw new ArgumentNullException("application", "AddVirtualDirectory: application is null or empty.");
            }
            if (string.IsNullOrEmpty(virtualDirectoryPath))
            {
                throw new ArgumentNullException("virtualDirectoryPath",
                                                "AddVirtualDirectory: virtualDirectoryPath is null or empty.");
            }
            if (string.IsNullOrEmpty(physicalPath))
            {
                throw new ArgumentNullException("physicalPath", "AddVirtualDirectory: physicalPath is null or empty.");
            }

            using (ServerManager serverManager = new ServerManager())
            {
                Site site = serverManager.Sites[siteName];
                if (site != null)
                {
                    // The application is found by its path within the site, such as "/app". If the
                    // site or the application is missing, the method throws before anything is
                    // committed.
                    Application app = site.Applications[application];
                    if (app != null)
                    {
                        // virtualDirectoryPath is relative to the application. For example,
                        // "/images" under application "/app" serves the URL /app/images.
                        VirtualDirectory virtualDirectory = app.VirtualDirectories[virtualDirectoryPath];

                        if (virtualDirectory == null)
                        {
                            virtualDirectory = app.VirtualDirectories.CreateElement();
                        }

                        // Path and physical path are written for both a found directory and a new
                        // one, so an existing directory is re-pointed to physicalPath.
                        virtualDirectory.Path = virtualDirectoryPath;
                        virtualDirectory.PhysicalPath = physicalPath;

                        // Credentials are applied only when a user name is given, so an existing
                        // directory keeps any stored account when userName is empty. A user name
                        // with an empty password throws before the commit, so none of the edits
                        // above are saved.
                        if (!string.IsNullOrEmpty(userName))
                        {
                            if (string.IsNullOrEmpty(password))
                            {
                                throw new Exception("Invalid Virtual Directory User Account Password.");
                            }
                            virtualDirectory.UserName = userName;
                            virtualDirectory.Password = password;
                        }
                        // Only a directory created new is added; one found by its path is updated
                        // where it is.
                        if (app.VirtualDirectories[virtualDirectoryPath] == null)
                        {
                            app.VirtualDirectories.Add(virtualDirectory);
                        }
                        serverManager.CommitChanges();

                    }
                    else
                    {
                        throw new Exception("Application: " + application + " does not exist.");
                    }
                }
                else
                {
                    throw new Exception("Site: " + siteName + " does not exist.");
                }
            }
        }

        /// <summary>
        /// Configure authentication mode for IIS.
        /// </summary>
        /// <param name="locationPath"></param>
        /// <param name="isWindowsAuthentication"></param>
        /// <param name="isAnonymousAuthentication"></param>
        public static void ConfigureAuthentication(string locationPath, bool isWindowsAuthentication,
                                                   bool isAnonymousAuthentication)
        {
            Log.Verbose("In IISManagement.ConfigureAuthentication");
            Log.Verbose("locationPath {0}, isWindowsAuthentication : {1}, isAnonymousAuthentication : {2}",
                        locationPath, isWindowsAuthentication, isAnonymousAuthentication);

            using (ServerManager serverManager = new ServerManager())
            {
                // Both sections come from applicationHost.config with locationPath as the
                // location, such as "Default Web Site/app". The settings are written to that
                // location rather than changing the server-wide default.
                Configuration config = serverManager.GetApplicationHostConfiguration();

                ConfigurationSection windowsAuthenticationSection =
                    config.GetSection("system.webServer/security/authentication/windowsAuthentication", locationPath);
                // Both flags are written on every call, each one overwriting any earlier value at
                // that location. The single commit below saves the two edits together.
                windowsAuthenticationSection.SetAttributeValue("enabled", isWindowsAuthentication);

                ConfigurationSection anonymousAuthenticationSection =
                    config.GetSection("system.webServer/security/authentication/anonymousAuthentication", locationPath);
                anonymousAuthenticationSection.SetAttributeValue("enabled", isAnonymousAuthentication);

                serverManager.CommitChanges();
            }
        }

        /// <summary>
        /// Set Directory Browse to true or false in IIS.
        /// </summary>
        /// <param name="locationPath"></param>
        /// <param name="isEnable"></param>
        public static void SetDirectoryBrowse(string locationPath, bool isEnable)
        {
            Log.Verbose("In IISManagement.SetDirectoryBrowse");
            Log.Verbose("locationPath : {0}, isEnable : {1}", locationPath, isEnable);

            using (ServerManager serverManager = new ServerManager())
            {
                // Here the path is passed to GetWebConfiguration, so the setting goes into that
                // site's web configuration rather than into a location element of
                // applicationHost.config, as ConfigureAuthentication does.
                Configuration configuration = serverManager.GetWebConfiguration(locationPath);
                ConfigurationSection directoryBrowse =
                    configuration.GetSection("system.webServer/directoryBrowse");

                directoryBrowse.SetAttributeValue("enabled", isEnable);
                // showFlags is fixed to show date, time, size and extension columns in the
                // generated listing. It is written even when browsing is being turned off.
                directoryBrowse.SetAttributeValue("showFlags", "Date, Time, Size, Extension");

                serverManager.CommitChanges();
            }
        }

        /// <summary>
        /// Set access policy in IIS.
        /// </summary>
        /// <param name="locationPath"></param>
        /// <param name="accessPolicy"></param>
        public static void SetAccessPolicy(string locationPath, string accessPolicy)
        {
            Log.Verbose("In IISManagement.SetAccessPolicy");
            Log.Verbose("locationPath : {0}, accessPolicy = : {1}", locationPath, accessPolicy);

            using (ServerManager serverManager = new ServerManager())
            {
                // As in SetDirectoryBrowse, the handlers section is taken from the web
                // configuration returned for locationPath.
                Configuration configuration = serverManager.GetWebConfiguration(locationPath);
                ConfigurationSection handlers =
                    configuration.GetSection("system.webServer/handlers");

                // accessPolicy is written exactly as given. IIS reads it as a comma-separated flag
                // list, such as "Read, Script".
                handlers.SetAttributeValue("accessPolicy", accessPolicy);

                serverManager.CommitChanges();
            }
        }

        /// <summary>
        /// Delete Application pool from IIS.
        /// </summary>
        /// <param name="applicationPoolName"></param>
        public static void DeleteApplicationPool(string applicationPoolName)
        {
            Log.Verbose("In IISManagement.DeleteApplicationPool");
            Log.Verbose("applicationPoolName : {0}", applicationPoolName);

            using (ServerManager serverManager = new ServerManager())
            {
                ApplicationPool applicationPool = serverManager.ApplicationPools[applicationPoolName];

                // Deleting an unknown pool does nothing, so repeated uninstall runs still succeed.
                // Applications still assigned to the removed pool are not changed here.
                if (applicationPool != null)
                {
                    serverManager.ApplicationPools.Remove(applicationPool);
                }
                serverManager.CommitChanges();
            }
        }

        /// <summary>
        /// Delete Application from IIS.
        /// </summary>
        /// <param name="siteName"></param>
        /// <param name="applicationPath"></param>
        public static void DeleteApplication(string siteName, string applicationPath)
        {
            Log.Verbose("In IISManagement.DeleteApplication");
            Log.Verbose("siteName : {0}, applicationPath = : {1}", siteName, applicationPath);

            using (ServerManager serverManager = new ServerManager())
            {
                Site site = serverManager.Sites[siteName];

                // A missing site or application is skipped without error. Only the application
                // entry and its virtual directories are removed from configuration; files under
                // the physical path are not touched.
                if (site != null)
                {
                    Application application = site.Applications[applicationPath];
                    if (application != null)
                    {
                        site.Applications.Remove(application);
                    }
                }
                serverManager.CommitChanges();
            }
        }

        /// <summary>
        /// Get sites present in IIS.
        /// </summary>
        /// <returns></returns>
        public static string[] EnumerateSites()
        {
            Log.Verbose("In IISManagement.EnumerateSites");
            List<string> sites = new List<string>();
            using (ServerManager serverManager = new ServerManager())
            {
                // Names are collected in the order IIS lists the sites and copied to an array
                // before the ServerManager is disposed. A server with no sites yields an empty
                // array.
                foreach (Site site in serverManager.Sites)
                {
                    Log.Verbose("Found site '{0}'", site.Name);
                    sites.Add(site.Name);
                }
            }

            return sites.ToArray();
        }

        /// <summary>
        /// Check specific application under IIS sites.
        /// </summary>
        /// <param name="webSiteName"></param>
        /// <param name="applicationPath"></param>
        /// <returns></returns>
        public static bool IsApplicationExists(string webSiteName, string applicationPath)
        {
            Log.Verbose("In IISManagement.IsApplicationExists");
            Log.Verbose("webSiteName : {0}, applicationPath = : {1}", webSiteName, applicationPath);

            var returnValue = false;

            using (ServerManager serverManager = new ServerManager())
            {
                var webSite = serverManager.Sites[webSiteName];
                // A missing site throws rather than returning false, so a false result always
                // means the site exists but holds no application at applicationPath.
                if (webSite == null)
                {
                    String msg = String.Format("Web Site '{0}' does not exists.", webSiteName);
                    throw new Exception(msg);
                }

                var app = webSite.Applications[applicationPath];
                if (app != null)
                {
                    returnValue = true;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Check specific application pool under IIS.
        /// </summary>
        /// <param name="applicationPoolName"></param>
        /// <returns></returns>
        public static bool IsApplicationPoolExists(string applicationPoolName)
        {
            Log.Verbose("In IISManagement.IsApplicationPoolExists");
            Log.Verbose("applicationPoolName : {0}", applicationPoolName);

            bool returnValue = false;

            using (ServerManager serverManager = new ServerManager())
            {
                // An unknown pool name gives a null lookup result and therefore false, with no
                // error logged.
                var appPool = serverManager.ApplicationPools[applicationPoolName];
                if (appPool != null)
                {
                    returnValue = true;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Treats Windows authentication as installed when the server-level windowsAuthentication
        /// section has a providers child with at least one entry. The section's enabled flag is not
        /// consulted.
        /// </summary>
        public static bool IsWindowsAuthenticationInstalled()
        {
            Log.Verbose("In IISManagement.IsWindowsAuthenticationInstalled");

            using (ServerManager serverManager = new ServerManager())
            {
                var config = serverManager.GetApplicationHostConfiguration();
                var windowsAuthentication = config.GetSection("system.webServer/security/authentication/windowsAuthentication");

                Log.Message("Successfully read 'windowsAuthentication' tag from configuration file.");
                // A section with no child elements goes straight to the error log and the false
                // result.
                if (windowsAuthentication.ChildElements.Count > 0)
                {
                    var providers = windowsAuthentication.ChildElements["providers"];
                    Log.Message("Successfully read windowsAuthentication providers from configuration file. Count : {0}", providers.GetCollection().Count);
                    if (providers.GetCollection().Count > 0)
                        return true;
                }

                Log.Error("No windows authentication providers are registered.");
                return false;
            }
        }

        /// <summary>
        /// Returns true when every requested file extension has a mimeMap entry in the server-level
        /// staticContent section, comparing extensions case-insensitively. For example, asking for
        /// ".svg" and ".WOFF" on a server that maps only ".woff" removes ".WOFF", leaves ".svg",
        /// and returns false. A null or empty array leaves the set empty and returns true.
        /// Duplicate requests collapse into one entry.
        /// </summary>
        public static bool IsStaticContentInstalled(string[] mimeTypes)
        {
            var mimeMapSet = new HashSet<string>(mimeTypes ?? new string[0], StringComparer.InvariantCultureIgnoreCase);
            using (ServerManager serverManager = new ServerManager())
            {
                var config = serverManager.GetApplicationHostConfiguration();
                var staticContent = config.GetSection("system.webServer/staticContent");
                
                var mimeMaps = staticContent.GetCollection();
                Log.Message("Successfully read 'staticContent' tag from configuration file. Count of mimeMaps : {0}", mimeMaps.Count);

                foreach (var mimeMap in mimeMaps)
                {
                    var extension = mimeMap.Attributes["fileExtension"].Value as string;
                    // Removing each match means the count left at the end is the number of
                    // extensions still missing. Mappings in configuration that were not asked for
                    // change nothing.
                    if(mimeMapSet.Remove(extension))
                    {
                        Log.Message("Mime type for file extention '{0}' is registered.", extension);
                    }
                }
            }

            return mimeMapSet.Count == 0;
        }

        /// <summary>
        /// Retrieve the IIS web site's name which located the root wwww directory.
        /// </summary>
        /// <param name="applicationPoolName">The application pool's name of registered CCS API.</param>
        /// <param name="virtualDirectoryName">The CCS virtual directory name.</param>
        /// <returns>CCS 9.0 web site name.</returns>
        public static string RetrieveCCS90WebSite(string applicationPoolName, string virtualDirectoryName)
        {
            String webSiteName = String.Empty;
            String webSitePath = String.Empty;
            using (ServerManager serverManager = new ServerManager())
            {
                // Scans every application of every site, comparing pool names case-insensitively
                // under the current culture. Only the last match's site name and path are kept,
                // which is enough because the checks below require exactly one match.
                int applicationsConfiguredUnderApplicationPool = 0;
                foreach (Site site in serverManager.Sites)
                {
                    foreach (Application application in site.Applications)
                    {
                        if (String.Equals(application.ApplicationPoolName, applicationPoolName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            webSiteName = site.Name;
                            webSitePath = application.Path;
                            applicationsConfiguredUnderApplicationPool++;
                        }
                    }
                }

                // Zero matching applications, or more than one, are rejected with messages from
                // the resource table, each formatted with the pool name.
                if (applicationsConfiguredUnderApplicationPool < 1)
                {
                    String errorMessage = String.Format(CultureInfo.CurrentCulture, Alvovio.VELMERIX.Web.Deploy.Resource.ErrorCCS90WebPortalNoApplicationsConfigured, applicationPoolName);
                    throw new Exception(errorMessage);
                }

                if (applicationsConfiguredUnderApplicationPool > 1)
                {
                    String errorMessage = String.Format(CultureInfo.CurrentCulture, Alvovio.VELMERIX.Web.Deploy.Resource.ErrorCCS90WebPortalMultipleApplicationsConfigured, applicationPoolName);
                    throw new Exception(errorMessage);
                }

                Log.Verbose("Application configured under application pool : {0}", webSitePath);

                // The single application must sit directly at "/" plus virtualDirectoryName. For
                // example, pool "X" with one application "/api" in site "Default Web Site", and
                // virtualDirectoryName "API", passes because case is ignored, so "Default Web
                // Site" is returned. An application at "/apps/api" throws instead.
                if (!String.Equals(webSitePath, ("/" + virtualDirectoryName), StringComparison.CurrentCultureIgnoreCase))
                {
                    String errorMessage = String.Format(CultureInfo.CurrentCulture, Alvovio.VELMERIX.Web.Deploy.Resource.ErrorCCS90WebPortalNotUnderRootWebsite, applicationPoolName);
                    throw new Exception(errorMessage);
                }
            }
            
            return webSiteName;
        }

        /// <summary>
        /// Check whether a partcular site is exist.
        /// </summary>
        /// <param name="site">Site name.</param>
        /// <returns></returns>
        public static bool IsSiteExist(string site)
        {
            Log.Verbose("In IISManagement.IsSiteExist");
            Log.Verbose("webSiteName : {0}", site);

            var returnValue = false;

            using (ServerManager serverManager = new ServerManager())
            {
                // Unlike IsApplicationExists, a missing site logs an error and returns false
                // rather than throwing.
                var webSite = serverManager.Sites[site];
                if (webSite != null)
                {
                    returnValue = true;
                }
                else
                {
                    String msg = String.Format("Web Site '{0}' does not exists.", site);
                    Log.Error(msg);
                    returnValue = false;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Check whether a particular site has been started.
        /// </summary>
        /// <param name="site">Website Name.</param>
        /// <returns>
        /// True - Successfully check and the site has been started.
        /// False - Successfully check and the site haven't been started.
        /// </returns>
        public static bool IsSiteStarted(string site)
        {
            bool returnVal = false;
            try
            {
                using (ServerManager serverManager = new ServerManager())
                {
                    // Reading State queries the running IIS service, not just configuration, and
                    // can throw if that service is unavailable. An unknown name leaves ccsSite
                    // null, so the State read throws as well. Both cases end in the catch below.
                    var ccsSite = serverManager.Sites[site];
                    Log.Verbose("State for website '{0}' is '{1}'.", site, ccsSite.State.ToString());
                    // Any state other than Started, such as Stopped, Starting or Stopping, returns
                    // false.
                    if (ccsSite.State == ObjectState.Started)
                    {
                        returnVal = true;
                    }
                }
            }
            catch (Exception e)
            {
                // A caller therefore gets true both for a started site and for a check that
                // failed.
                Log.Verbose("Failed to check IsSiteStarted for site {0}", site);
                Log.Error(e);
                returnVal = true; // Set to 'true' to reset IIS later
            }

            return returnVal;
        }
    }
}
