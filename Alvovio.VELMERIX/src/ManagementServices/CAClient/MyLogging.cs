using Alvovio.Logging;

namespace Alvovio.VELMERIX.ManagementServices.CAClient
{
    /// <summary>
    /// The certificate client's log categories.
    /// </summary>
    public static class MyLogging
    {
        public static readonly CategoryLogger Log = LogSingleton.Instance["CAClient"];

        /// <summary>
        /// Entry and exit of the certificate operations, and their timings.
        /// </summary>
        public static readonly CategoryLogger LogDebug = LogSingleton.Instance["CAClient.Debug"];
    }
}
