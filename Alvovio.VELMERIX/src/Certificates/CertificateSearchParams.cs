using System;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

using CAClient = Alvovio.VELMERIX.ManagementServices.CAClient;

namespace Alvovio.VELMERIX.Certificates
{
    /// <summary>
    /// These are search criteria for a Windows certificate store. Empty optional fields add no
    /// filter.
    /// </summary>
    public class CertificateSearchParams
    {
        /// <summary>
        /// certificate store location (required)
        /// </summary>
        public StoreLocation StoreLocation { get; set; }

        /// <summary>
        /// certificate store name (required)
        /// </summary>
        public string StoreName { get; set; }

        /// <summary>
        /// certificate subject name (optional)
        /// </summary>
        public string SubjectName { get; set; }

        /// <summary>
        /// certificate serial number (optional)
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// certificate thumbprint (optional)
        /// </summary>
        public string Thumbprint { get; set; }


        /// <summary>
        /// certificate public key (optional)
        /// </summary>
        public string PublicKey { get; set; }

        /// <summary>
        /// Searches in given certificate store for the certificates matching the given certificate searching parameter values 
        /// </summary>
        /// <param name="store">certificate store in which to search</param>
        /// <param name="searchParams">certificate search paramters</param>
        /// <returns>collection of certificates</returns>
        public static X509Certificate2Collection SearchCertificates(X509Store store, CertificateSearchParams searchParams)
        {
            try
            {
                // This is a snapshot of the store's certificates. Later filtering never changes
                // the store.
                X509Certificate2Collection certCollection = new X509Certificate2Collection(store.Certificates);

                CAClient.MyLogging.Log.Message(
                        "Certificate collection from the store [{0}-{1}] : {2}", 
                        store.Name, 
                        store.Location, 
                        certCollection.Count);

                // The filters narrow the result one after another, so a certificate must match
                // every non-empty criterion. The Count check skips Find once nothing is left. A
                // null searchParams throws here and is logged and rethrown.
                if (certCollection.Count > 0 && !String.IsNullOrEmpty(searchParams.SubjectName))
                {
                    // validOnly is false, so expired or untrusted certificates still match. The
                    // subject match is a substring match, not an exact one.
                    certCollection = certCollection.Find(X509FindType.FindBySubjectName, searchParams.SubjectName, false);

                    CAClient.MyLogging.Log.Message(
                        "Certificate collection filtered by certificate subject name [{0}] : {1}",
                        searchParams.SubjectName,
                        certCollection.Count);
                }

                if (certCollection.Count > 0 && !String.IsNullOrEmpty(searchParams.SerialNumber))
                {
                    // The serial number is compared as hex text.
                    certCollection = certCollection.Find(X509FindType.FindBySerialNumber, searchParams.SerialNumber, false);

                    CAClient.MyLogging.Log.Message(
                        "Certificate collection filtered by certificate serial number [{0}] : {1}",
                        searchParams.SerialNumber,
                        certCollection.Count);
                }

                if (certCollection.Count > 0 && !String.IsNullOrEmpty(searchParams.Thumbprint))
                {
                    // The thumbprint is compared as hex text.
                    certCollection = certCollection.Find(X509FindType.FindByThumbprint, searchParams.Thumbprint, false);

                    CAClient.MyLogging.Log.Message(
                        "Certificate collection filtered by certificate thumbprint [{0}] : {1}",
                        searchParams.Thumbprint,
                        certCollection.Count);
                }

                if (certCollection.Count > 0 && !String.IsNullOrEmpty(searchParams.PublicKey))
                {
                    // The public key is compared as hex text, without regard to case.
                    X509Certificate2Collection found = new X509Certificate2Collection();
                    foreach (X509Certificate2 cert in certCollection)
                    {
                        if (String.Equals(cert.GetPublicKeyString(), searchParams.PublicKey, StringComparison.OrdinalIgnoreCase))
                        {
                            found.Add(cert);
                        }
                    }
                    certCollection = found;

                    CAClient.MyLogging.Log.Message(
                        "Certificate collection filtered by certificate public key [{0}] : {1}",
                        searchParams.PublicKey,
                        certCollection.Count);
                }

                return certCollection;
            }
            catch (Exception exc)
            {
                // ERROR 
                CAClient.MyLogging.Log.Error(exc, "SearchCertificates(X509Store)");

                throw;
            }
        }

        /// <summary>
        /// Searches in certificate store given by the input parameter for the certificates matching the given certificate searching parameter values 
        /// </summary>
        /// <param name="searchParams">certificate search parameters</param>
        /// <returns>collection of certificates</returns>
        public static X509Certificate2Collection SearchCertificates(CertificateSearchParams searchParams)
        {
            try
            {
                // StoreName is taken as a string, so custom store names work as well as the
                // standard ones.
                X509Store store = new X509Store(searchParams.StoreName, searchParams.StoreLocation);

                // open read only store
                store.Open(OpenFlags.OpenExistingOnly);

                try
                {
                    // The returned collection stays usable after the store is closed in the
                    // finally block.
                    return SearchCertificates(store, searchParams);
                }
                finally
                {
                    // close the store
                    store.Close();
                }
            }
            catch (Exception exc)
            {
                // ERROR 
                CAClient.MyLogging.Log.Error(exc, "SearchCertificates");

                throw;
            }
        }
    }
}
