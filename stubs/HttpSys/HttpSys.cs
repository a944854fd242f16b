// Stand-in for http.sys, the HTTP stack of Windows, whose SSL configuration binds a certificate
// of a machine store to an address and port; these machines have none. Its bindings are kept in
// Mono's registry (the one MONO_REGISTRY_PATH names), one key a binding:
// HKLM\SYSTEM\CurrentControlSet\Services\HTTP\SslBindings\<address>:<port>, with the values Store
// (the store's name) and Hash (the certificate's hash). Nothing serves HTTPS with them.
using System.Net;
using Microsoft.Win32;

namespace Alvovio.VELMERIX.ManagementServices.LocalInstall
{
    internal static class HttpSys
    {
        private const string SslBindings = @"SYSTEM\CurrentControlSet\Services\HTTP\SslBindings\";

        /// <summary>
        /// The hash of the certificate bound to the end point, with its store; null when none is.
        /// </summary>
        public static byte[] QuerySslBinding(IPEndPoint endPoint, out string store)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SslBindings + endPoint))
            {
                store = (key == null) ? null : (string)key.GetValue("Store");
                return (key == null) ? null : (byte[])key.GetValue("Hash");
            }
        }

        /// <summary>
        /// Binds the certificate to the end point; false when one is bound to it already.
        /// </summary>
        public static bool SetSslBinding(IPEndPoint endPoint, string store, byte[] hash)
        {
            string bound;
            if (QuerySslBinding(endPoint, out bound) != null)
            {
                return false;
            }

            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(SslBindings + endPoint))
            {
                key.SetValue("Store", store);
                key.SetValue("Hash", hash, RegistryValueKind.Binary);
            }
            return true;
        }

        /// <summary>
        /// Removes the binding of the end point; false when it has none.
        /// </summary>
        public static bool DeleteSslBinding(IPEndPoint endPoint)
        {
            string store;
            if (QuerySslBinding(endPoint, out store) == null)
            {
                return false;
            }

            Registry.LocalMachine.DeleteSubKey(SslBindings + endPoint);
            return true;
        }
    }
}
