using System;
using System.Net;

namespace Alvovio.VELMERIX.ManagementServices.LocalInstall
{
    /// <summary>
    /// Binds a certificate of a LocalMachine store to an SSL port in http.sys, the HTTP stack that
    /// the services listen on. A failure is logged and answered with false.
    /// </summary>
    public static class SSLRegistrationHelper
    {
        /// <summary>
        /// The loopback address, on which the services talk to each other.
        /// </summary>
        public static readonly IPAddress LocalHostAddress = IPAddress.Loopback;

        /// <summary>
        /// Removes the certificate bound to the address and port, if any; true when none is left.
        /// </summary>
        public static bool RemoveSSLRegistration(IPAddress address, ushort port)
        {
            IPEndPoint endPoint = new IPEndPoint(address, port);
            try
            {
                string store;
                return (HttpSys.QuerySslBinding(endPoint, out store) == null) || HttpSys.DeleteSslBinding(endPoint);
            }
            catch (Exception e)
            {
                MyLogging.Log.Error(e, "RemoveSSLRegistration [{0}] failed", endPoint);
                return false;
            }
        }

        /// <summary>
        /// Binds the certificate of that hash in the store to the address and port; false when one
        /// is bound to them already.
        /// </summary>
        public static bool AddSSLRegistration(IPAddress address, ushort port, string store, byte[] hash)
        {
            IPEndPoint endPoint = new IPEndPoint(address, port);
            try
            {
                bool added = HttpSys.SetSslBinding(endPoint, store, hash);
                MyLogging.Log.Verbose("AddSSLRegistration [{0}], store [{1}], hash [{2}] returns [{3}]",
                                      endPoint, store, BitConverter.ToString(hash), added);
                return added;
            }
            catch (Exception e)
            {
                MyLogging.Log.Error(e, "AddSSLRegistration [{0}], store [{1}] failed", endPoint, store);
                return false;
            }
        }
    }
}
