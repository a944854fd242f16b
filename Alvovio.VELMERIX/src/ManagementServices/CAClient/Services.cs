using System;
using Alvovio.CCS.Configuration;
using Alvovio.Logging;
using Alvovio.Logging.Utility;
using Alvovio.VELMERIX.Certificates;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using Alvovio.Resources;

namespace Alvovio.VELMERIX.ManagementServices.CAClient
{
    public class Services
    {
        #region Services Methods

        /// <summary>
        /// Check if the CA Certificate is installed in the certificate store.
        /// </summary>
        public static bool IsCACertificateInstalled()
        {
            // Opens the machine-wide Root store read-only; the finally below closes it on every
            // path, including the early return from inside the loop.
            X509Store x509store = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
            x509store.Open(OpenFlags.ReadOnly);
            try
            {
                X509Certificate2Collection certForCA = x509store.Certificates;
                if (certForCA.Count > 0)
                {
                    foreach (X509Certificate2 x509 in certForCA)
                    {
                        // This is a substring match on the distinguished name, so any subject that
                        // contains this CN text also counts, and the first match wins.
                        if (x509.SubjectName.Name.Contains("CN=SYVENOR-C1-ROOT"))
                        {
                            MyLogging.Log.Message("Issuer Name: {0}", x509.IssuerName);
                            MyLogging.Log.Message("Serial Number: {0}", x509.GetSerialNumberString());
                            MyLogging.Log.Message("Expiration Date: {0}", x509.GetExpirationDateString());
                            MyLogging.Log.Message("Subject Name: {0}", x509.SubjectName);
                            // Logs the RSA public key as XML. PublicKey.Key is read as a property
                            // here, so a key type without an XML form can throw before the method
                            // returns true.
                            MyLogging.Log.Message("Public Key: {0}", x509.PublicKey.Key.ToXmlString(false));
                            return true;
                        }
                    }
                }
            }
            finally
            {
                x509store.Close();
            }
            // Returns false both when the Root store is empty and when no subject matches.
            return false;
        }

        /// <summary>
        /// Installs the CA certificate into the VELMERIX Certificate store
        /// </summary>
        /// <param name="cert">path to the pkcs12 file</param>
        /// <param name="password">password for the p12 file</param>
        public static bool InstallCACertificate(string cert, string password)
        {
            // Logs entry and exit for the whole install, whether it returns true or false.
            using (new ScopeLogger(MyLogging.LogDebug.Category))
            {
                try
                {
                    // Exportable lets the imported private key be exported again later. A bad
                    // path, a wrong password or a bad PFX throws, and the catch below turns that
                    // into false.
                    X509Certificate2 tmpCertificate = new X509Certificate2(cert, password, X509KeyStorageFlags.Exportable);

                    // Opening this named store with ReadWrite in LocalMachine creates it if it is
                    // missing, and doing so needs administrative rights.
                    X509Store componentsStore = new X509Store("Alvovio_Components", StoreLocation.LocalMachine);
                    componentsStore.Open(OpenFlags.ReadWrite);
                    try
                    {
                        //NOTE: The Alvovio_Components store only stores the cert and nothing else.
                        componentsStore.Add(tmpCertificate);
                    }
                    finally
                    {
                        // Closed in the finally so the store handle is released even when Add
                        // throws; the outer catch then reports false.
                        componentsStore.Close();
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    MyLogging.Log.Error(ex, "InstallCACertificate failed");
                    return false;
                }
            }
        }

        /// <summary>
        /// Generates a CA Certificate as a pkcs12 into a file
        /// </summary>
        /// <param name="cert">file path to the certificate file</param>
        /// <param name="key">file path to the private key file</param>
        /// <param name="outfile">output file to store certificate</param>
        public static bool CreatePKCS12File(string cert, string key, string outfile)
        {
            // Only String.Empty triggers a default path. A null argument is passed on to the
            // native export unchanged.
            if (cert == String.Empty)
                cert = "C:\\ca\\cacert.pem";
            if (key == String.Empty)
                key = "C:\\ca\\private\\cakey.pem";
            if (outfile == String.Empty)
                outfile = "C:\\ca\\cacert.p12";

            try
            {
                // The native module reports success with a positive number. Zero or a negative
                // value counts as failure, and so does any exception.
                int exportResult = CertificateLibrary.ExportToPKCS12File(cert, key, outfile, Certificate.getPassword());
                return (exportResult <= 0) ? false : true;
            }
            catch (Exception ex)
            {
                MyLogging.Log.Error(ex, "CreatePKCS12File failed");
            }
            return false;
        }
        
        /// <summary>
        /// Certificate components are looked up under this namespace; the CA settings live under
        /// CANameSpace.
        /// </summary>
        static public string CertsNameSpace = Namespace.Certificates + "/Components/ManagementServices";
        static public string CANameSpace = Namespace.Infrastructure + "/ManagementServices";

        // Function pointer to appropriately filter certificates of interest
        internal delegate bool CertListFilter(IComponent certComp, out string strStatus);

        /// <summary>
        /// Builds one CertFields entry for each certificate component the filter accepts. A
        /// component whose CertHost namespace resolves to nothing is logged as a warning and left
        /// out. The result is an array and is empty, never null, when nothing matches.
        /// </summary>
        internal static CertFields[] getCertificateList(CertListFilter filter, string context)
        {
            using (new TimedScopeLogger(MyLogging.LogDebug, LogMessageLevels.Verbose, true, "getCertificateList"))
            {
                List<CertFields> certs = new List<CertFields>();
                
                // idx counts every non-null component, whether it is kept or skipped, so the log
                // lines can be matched to enumeration order.
                int idx = 0;
                foreach (IComponent c in Enumerate.ComponentsWhere(Filters.ComponentNamespaceIs(CertsNameSpace)))
                {
                    if (!Component.IsNull(c))
                    {
                        string certHostNamespace = c.Properties["CertHost"];
                        IComponent certHostComp = Enumerate.GetFirst(Enumerate.ComponentsWithNamespace(certHostNamespace));
                        if (certHostComp != null)
                        {
                            string certHostName = certHostComp.Properties["FQHostName"];
                            string strStatus;
                            // Filter this particular node based on cert status and the filter callback supplied by the caller
                            if (filter(c, out strStatus))
                            {
                                // Returns the UNKNOWN resource text in place of a serial when the
                                // store lookup fails, so a single bad certificate does not abort
                                // the list.
                                string serialNumber = GetCertificateSerialNumber(c);
                                certs.Add(new CertFields(c.Properties["ComponentDisplayName"],
                                                         c.Properties["CertExpiration"],
                                                         certHostName, // Display Namespace Name
                                                         serialNumber,
                                                         strStatus,
                                                         c.Name)); // Residence Namespace Name

                                MyLogging.Log.Verbose("{0} - Adding CertHost [{1}] Component {2}: [{3}] [{4}] [{5}]",
                                                         context,
                                                         certHostName, idx,
                                                         strStatus,
                                                         c.Properties["CertComponent"],
                                                         c.Name);
                            }
                            else
                            {
                                MyLogging.Log.Verbose("{0} - Skipping CertHost [{1}] Component {2}: [{3}] [{4}] [{5}]",
                                                         context,
                                                         certHostName, idx,
                                                         strStatus,
                                                         c.Properties["CertComponent"],
                                                         c.Name);
                            }
                        }
                        else
                        {
                            MyLogging.Log.Warning("{0} - No CertHost Component {1}: {2} [{3}]", 
                                                     context,
                                                     idx,
                                                     c.Properties["CertComponent"],
                                                     c.Name);
                        }

                        idx++;
                    }
                }

                int listSize = certs.Count;
                // An empty result is logged as a warning rather than an error, because it may be
                // expected, such as when nothing is bound.
                LogMessageLevels logLevel = (listSize > 0) ? LogMessageLevels.Message : LogMessageLevels.Warning;
                MyLogging.Log.Write(logLevel, "{0} - returning {1} certificate(s)", context, listSize);
                return certs.ToArray();
            }
        }

        public static CertFields[] getBoundCertificateList()
        {
            return getCertificateList(CertStore.CertificateIsBound, "getBoundCertificateList()");
        }

        /// <summary>
        /// The exact complement of CertStore.CertificateIsBound; the status text from that call is
        /// passed through unchanged.
        /// </summary>
        static private bool CertificateIsUnbound(IComponent certComp, out string strStatus)
        { 
            return !CertStore.CertificateIsBound(certComp, out strStatus);
        }
        
        public static CertFields[] getUnboundCertificateList()
        {
            return getCertificateList(CertificateIsUnbound, "getUnboundCertificateList()");
        }

        /// <summary>
        /// Retrives a SerialNumber from a list of Certificates where each one is 
        /// located in the AD/LDS Store as defined by the CertStore meta data
        /// </summary>
        /// <param name="certComp"> One component representing a certificate </param>
        /// <returns> a string containing certifcate serial number </returns>
        static private string GetCertificateSerialNumber(IComponent certComp)
        {
            // Preset so that callers always get a string, even when the lookup throws.
            string serialNumber = MgtServicesResources.UNKNOWN;
            try
            {
                serialNumber = CertStore.GetCertificateFromAdam(certComp).SerialNumber;
            }
            catch (Exception ex)
            {
                MyLogging.Log.Error(ex, "CertStore.GetCertificateFromAdam() failed, certificate [{0}]", certComp.Name);
            }
            return serialNumber;     
        }

        /// <summary>
        /// Sets the property value the componenet.
        /// This will do an Create or an Update as necessary
        /// if the value does not exist, then Create it.
        /// if the values exist, then Update each of them
        /// </summary>
        /// <param name="component">CCS component to set properties on</param>
        /// <param name="name">name of the property</param>
        /// <param name="dataValue">updated to this value</param>
        private static void SetPropertyValue(IComponent component, string name, string dataValue)
        {
            // When the property already has one or more values, each one is overwritten with the
            // same data; a single new value is added only when none exist.
            IList<IPropertyValue> propertyValues = component.Properties.Values(name);
            if (propertyValues.Count > 0)
            {
                foreach (IPropertyValue propVal in propertyValues)
                {
                    propVal.Value = dataValue;
                    // The type is forced to Data even if the existing value had another type.
                    propVal.Type = PropertyValueType.Data;
                    component.Properties.SetProperty(name, propVal); // Modify the existing value
                }
            }
            else
                component.Properties.Add(name, dataValue, PropertyValueType.Data);
        }

        /// <summary>
        /// CA expiration days, renewal years, organization, signature algorithm and key size are saved to the configuration
        /// </summary>
        /// <param name="p">CA parameters</param>
        public static bool writeCAParams(Param p)
        {
            // Uses the first CA component instance. If none exists, the SetPropertyValue calls
            // below will fail on it.
            IComponent CAComponent = Enumerate.GetFirst(Enumerate.ComponentInstancesWhere(Filters.ComponentNamespaceIs(CANameSpace)));

            SetPropertyValue(CAComponent, "CAExpiration", p.expirationDays);
            SetPropertyValue(CAComponent, "CARenewal", p.years);
            SetPropertyValue(CAComponent, "CAOrg", p.organization);
            SetPropertyValue(CAComponent, "CASignatureAlgorithm", p.SignatureAlgorithm);
            SetPropertyValue(CAComponent, "CAKeySize", p.KeySize);

            // All five properties are changed in memory first and then persisted together in a
            // single Save.
            Configuration.Instance.Save();

            // Always returns true; a failure shows up as an exception instead.
            return true;
        }
        #endregion
    }
}
