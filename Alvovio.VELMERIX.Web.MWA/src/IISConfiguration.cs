using Microsoft.Win32;
using System;

namespace Alvovio.VELMERIX.Web.MWA
{
    /// <summary>
    /// Holds the installed web server version read from the registry; a single shared instance is
    /// exposed through Instance.
    /// </summary>
    public class IISConfiguration
    {

        #region Constants

        /// <summary>
        /// The major version of IIS 6
        /// </summary>
        public const int IISMajorVersion6 = 6;

        /// <summary>
        /// The major version of IIS 7
        /// </summary>
        public const int IISMajorVersion7 = 7;


        /// <summary>
        /// The version registry key
        /// </summary>
        private static readonly string IISVersionRegistryKey = @"SOFTWARE\Microsoft\InetStp";

        /// <summary>
        /// IIS Major version regisitry key
        /// </summary>
        private static readonly string IISMajorVersionKey = "MajorVersion";

        /// <summary>
        /// IIS Minor version regisitry key
        /// </summary>
        private static readonly string IISMinorVersionKey = "MinorVersion";

        #endregion

        #region Public Properties

        /// <summary>
        /// Replaced by a new object on each refresh, so a reference held by a caller keeps the
        /// values of the read it came from.
        /// </summary>
        public static IISConfiguration Instance { get; private set; }

        /// <summary>
        /// Gets a value indicating whether IIS is installed.
        /// </summary>
        /// <value>
        /// <c>true</c> if IIS is installed; otherwise, <c>false</c>.
        /// </value>
        public bool IsIISInstalled { get; private set; }


        /// <summary>
        /// Gets the IIS major version.
        /// </summary>
        public int IISMajorVersion { get; private set; }

        /// <summary>
        /// Gets the IIS minor version.
        /// </summary>
        public int IISMinorVersion { get; private set; }
        #endregion

        #region Constructor

        static IISConfiguration()
        {
            // Runs once on first use of the type, so Instance is filled before any caller reads
            // it.
            RefreshIISConfiguration();
        }

        #endregion

        /// <summary>
        /// Retrieves the configurations and fills the itself in the instance.
        /// </summary>
        public static void RefreshIISConfiguration()
        {
            using (new ZENLELIX.Core.ScopeLogger())
            {
                // A fresh object starts with version 0.0 and not installed, which is what callers
                // see if the key is missing.
                Instance = new IISConfiguration();
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(IISVersionRegistryKey))
                {
                    ZENLELIX.Core.Log.Message("Successfully read registry key '{0}'.",  IISVersionRegistryKey);
                    // A missing key leaves the fresh defaults in place rather than failing.
                    if (key != null)
                    {
                        // The cast assumes the value is stored as a 32-bit number; any other type
                        // throws.
                        if (key.GetValue(IISMajorVersionKey) != null)
                            Instance.IISMajorVersion = (int)key.GetValue(IISMajorVersionKey);

                        if (key.GetValue(IISMinorVersionKey) != null)
                            Instance.IISMinorVersion = (int)key.GetValue(IISMinorVersionKey);

                        // Installed means both major and minor values are present; one alone
                        // leaves it false even though that version number was filled.
                        if ((key.GetValue(IISMajorVersionKey) != null) && key.GetValue(IISMinorVersionKey) != null)
                            Instance.IsIISInstalled = true;
                        else
                            Instance.IsIISInstalled = false;

                        ZENLELIX.Core.Log.Message("IIS Major Version : {0}, IIS Minor Version : {1}", Instance.IISMajorVersion,
                                             Instance.IISMinorVersion);
                    }

                }
            }
        }
    }
}
