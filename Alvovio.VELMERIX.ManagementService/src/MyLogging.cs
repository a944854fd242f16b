using Alvovio.Logging;

namespace Alvovio.VELMERIX.ManagementServices.LocalInstall
{
    /// <summary>
    /// The local install's log categories.
    /// </summary>
    public static class MyLogging
    {
        public static readonly CategoryLogger Log = LogSingleton.Instance["LocalInstall"];

        /// <summary>
        /// Entry and exit of the local install's operations, and their results.
        /// </summary>
        public static readonly CategoryLogger LogDebug = LogSingleton.Instance["LocalInstall.Debug"];
    }
}
