/*
 * Manages certificate components in the configuration store. storeCertificateInAdam turns a PEM
 * file into a certificate component and a linked host component. The read methods resolve a short
 * or full certificate name through findCertNameSpace and return the stored PEM as bytes, as an
 * X509Certificate2 or as a file beside the assembly. Binding state lives in two places: the
 * certificate's Registered property and a Certificate property on a service instance component.
 * Bind, unbind, status and removal read and change both, and they work out the owning service
 * again each time from CertSubject and the host's NetBIOSName. The methods that write end by
 * saving the shared Configuration.Instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Net;
using Alvovio.VELMERIX.Certificates;
using Alvovio.VELMERIX.Certificates.Resources;
using System.Reflection;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using Alvovio.CCS.Configuration;
using Alvovio.CCS.Configuration.Exceptions;
using System.Xml;
using System.Xml.XPath;
using Alvovio.Logging.Utility;
using Alvovio.Logging;

namespace Alvovio.VELMERIX.ManagementServices.CAClient
{
    /// <summary>
    /// Holds no instance state; every member is static and works on the process-wide configuration
    /// singleton, so callers share whatever that singleton has loaded.
    /// </summary>
    public class CertStore
    {
        /// <summary>
        /// Directory of the executing assembly, computed once when the type initializes;
        /// getMyCertFromAdam writes its fixed-name PEM file here.
        /// </summary>
        private static string certDir = System.IO.Path.GetDirectoryName(
                                        System.Reflection.Assembly.GetExecutingAssembly().Location);

        /// <summary>
        /// Namespace under which storeCertificateInAdam creates certificate components and which
        /// findCertNameSpace searches and prepends to short names.
        /// </summary>
        private static string CertificatesNameSpace = Namespace.ComponentRoot +
                                                     "/Certificates/Components/ManagementServices";

        /// <summary>
        /// Prefix for the host component URIs created alongside each certificate and stored in the
        /// certificate's CertHost property.
        /// </summary>
        private static string HostsNameSpace = Namespace.ComponentRoot + "/Host";
        private static string CertificateConfigUI = Namespace.ConfigurationUI + "/Certificate";
        /// <summary>
        /// CertificateIsBound compares this case-insensitively with a certificate's CertComponent
        /// property to recognise the root certificate, which needs no host or subject checks.
        /// </summary>
        private static string RootCertComponentValue = Namespace.Infrastructure + "/ManagementServices/CA";
        /// <summary>
        /// Built on Namespace.Certificates rather than Namespace.ComponentRoot; used only when
        /// AppServerSSLAlreadyRegisteredForHost enumerates certificate components.
        /// </summary>
        private static string CertsNameSpace = Namespace.Certificates + "/Components/ManagementServices";
        /// <summary>
        /// Separates a component name from its GUID suffix, as in name_GUID; findCertNameSpace cuts
        /// at the last one to match names given without the GUID.
        /// </summary>
        const char uuid_sep = '_';
        /// <summary>
        /// Marks the start of a revision suffix; findCertNameSpace drops everything from its last
        /// occurrence before comparing names.
        /// </summary>
        const char ver_sep = '?';
        /// <summary>
        /// Version string passed to every Component this class creates, for both certificate and
        /// host components.
        /// </summary>
        const string ConfigVersion = "9.0.4567.10000"; 

        /// <summary>
        /// Backing field for the Log property, created on first use.
        /// </summary>
        private static ClassLogger _log = null;

        #region CDATA

        /// <summary>
        /// Opening tag that CDataTagRemove looks for; XmlTextWriter.WriteCData emits the same text
        /// in CDataTagAdd.
        /// </summary>
        public const string CDATA_B_TAG = "<![CDATA[";

        /// <summary>
        /// Closing tag paired with CDATA_B_TAG.
        /// </summary>
        public const string CDATA_E_TAG = "]]>";

        /// <summary>
        /// wrap the given string with Xml CDATA node, i.e. "<![CDATA[" and "]]>"
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string CDataTagAdd(string str)
        {
            // Lets XmlTextWriter build the section, so "ABC" becomes "<![CDATA[ABC]]>". The writer
            // rejects text that itself contains the closing "]]>" sequence, and
            // storeCertificateInAdam catches that failure.
            using (StringWriter stringWriter = new StringWriter())
            {
                using (XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter))
                {
                    xmlWriter.WriteCData(str);
                    // Flush pushes the CDATA text into the StringWriter before the StringWriter is
                    // read below.
                    xmlWriter.Flush();
                }

                return stringWriter.ToString();
            }
        }

        /// <summary>
        /// Inverse of CDataTagAdd, applied to the CertData property before the PEM text is
        /// extracted; the actual cutting is done by Certificate.GetTextBetweenTags.
        /// </summary>
        public static string CDataTagRemove(string str)
        {
            return Certificate.GetTextBetweenTags(str, CDATA_B_TAG, CDATA_E_TAG);
        }

        #endregion

        /// <summary>
        /// Writes the given bytes unchanged. FileMode.Create makes a new file or truncates an
        /// existing one, so the previous contents are always replaced.
        /// </summary>
        public static void StoreAsPEMFile(byte[] certData, string fname)
        {
            using (FileStream file = File.Open(fname, FileMode.Create))
            {
                using (BinaryWriter writer = new BinaryWriter(file))
                {
                    writer.Write(certData, 0, certData.Length);
                }
            }
        }

        /// <summary>
        /// Extracts the PEM certificate text, encodes it as ASCII, then writes it with the byte
        /// overload.
        /// </summary>
        public static void StoreAsPEMFile(string pemData, string fname)
        {
            byte[] certData = GetBytesFromPEMCertString(pemData);
            StoreAsPEMFile(certData, fname);
        }

        /// <summary>
        /// Encoding.ASCII replaces any non-ASCII character with '?', which is harmless for PEM
        /// since the base64 armour is pure ASCII.
        /// </summary>
        public static byte[] GetBytesFromPEMCertString(string pemData)
        {
            pemData = Certificate.ExtractPEMCertString(pemData);

            return System.Text.Encoding.ASCII.GetBytes(pemData);
        }

		
		/// <summary>
		/// Nothing to initialise; the class is used only through its static members.
		/// </summary>
		public CertStore()
		{
		}

        /// <summary>
        /// Treats both a null reference and a component whose ComponentName equals the fixed name
        /// compared here as missing, so lookups can be tested with one call.
        /// </summary>
        public static bool IsNullConfigComponent(IComponent component)
        {
            return (component == null) || (component.ComponentName == "http://null/");
        }

        /// <summary>
        /// Maps the display name a certificate was registered under to the CertComponent namespace
        /// by case-insensitive prefix. For example, "CCSManager-HOST1" gives Namespace.Blades. The
        /// root certificate must match the resource name exactly and with the same case. Any other
        /// name throws ComponentNotFoundException, which storeCertificateInAdam catches and logs.
        /// </summary>
        private static string GetCertComponentFromSubjectName(string componentName)
        {
            string ns = null;

            if (componentName.StartsWith(ServiceType.CCSManager.ToString(), StringComparison.InvariantCultureIgnoreCase))
            {
                ns = Namespace.Blades;
            }
            else if (componentName.StartsWith(ServiceType.AppServerSSL.ToString(), StringComparison.InvariantCultureIgnoreCase))
            {
                ns = Namespace.AppServer;
            }
            else if (componentName.StartsWith(ServiceType.AppServer.ToString(), StringComparison.InvariantCultureIgnoreCase))
            {
                ns = Namespace.AppServer;
            }
            else if (componentName.StartsWith(ServiceType.WebServices.ToString(), StringComparison.InvariantCultureIgnoreCase))
            {
                ns = Namespace.Infrastructure + "/" + Alvovio.Resources.MgtServicesResources.WEBSERVICES;
            }
			else if (componentName.StartsWith(ServiceType.ManagementServices.ToString(), StringComparison.InvariantCultureIgnoreCase))
			{
				ns = Namespace.EncryptionManagementService;
			}
			else if (componentName.Equals(Alvovio.Resources.MgtServicesResources.ROOTCERTIFICATE))
            {
                ns = Namespace.ManagementServices + "/" + Alvovio.Resources.MgtServicesResources.ROOTCERTIFICATE;
            }
            else
            {
                throw new ComponentNotFoundException(string.Format("Cannot identify the component for the specified certificate component subject name: {0}", componentName));
            }

            return ns;
        }

		/// <summary>
		/// Uses the local configuration store and resolves IP addresses through DNS.
		/// </summary>
		public static string storeCertificateInAdam(string certFile, string rootCert, string HostName, string netBiosName, string componentName)
		{
			return storeCertificateInAdam(certFile, rootCert, HostName, netBiosName, componentName, null);
		}

		/// <summary>
		/// Uses the given directory server, or the local store when it is null or empty, and
		/// resolves IP addresses through DNS.
		/// </summary>
		public static string storeCertificateInAdam(string certFile, string rootCert, string HostName, string netBiosName, string componentName, string adamServer)
		{
			return storeCertificateInAdam(certFile, rootCert, HostName, netBiosName, componentName, adamServer, null);
		}
		/// <summary>
		/// Reads the certificate file, builds a certificate component and a separate host
		/// component, adds both to the configuration, then saves. All exceptions are logged, not
		/// thrown. The return value is the new certificate component's Name when its Add call ran,
		/// and otherwise the Name of Component.NullComponent, which callers can compare against.
		/// </summary>
		public static string storeCertificateInAdam(string certFile, string rootCert, string HostName, string netBiosName, string componentName, string adamServer, List<string> ipAddresses)
		{
			// Starts as the null component, so any failure before the certificate is added returns
			// the null component's name.
			IComponent storedComponent = Component.NullComponent;

			try
			{
				// The configuration must be loaded from the same source the finally block later
				// saves to; an empty adamServer means the local store on both sides.
				InitializeConfiguration(adamServer);

				// Gives each stored certificate a unique name of the form componentName_GUID in
				// upper case. findCertNameSpace later strips the suffix after the last '_' to find
				// it by its plain name.
				string uri = CertificatesNameSpace + "/" + componentName + uuid_sep +
                                System.Guid.NewGuid().ToString().Trim("{}".ToCharArray()).ToUpper();

				IComponent certComponent = new Component(uri, ConfigVersion);

				byte[] ba = Certificate.ReadFileAsBytes(certFile);
                // The whole file is stored as ASCII text inside a CDATA section, so the PEM header
                // and footer lines survive the XML store unchanged.
                string certData = CDataTagAdd(System.Text.Encoding.ASCII.GetString(ba));
                if (!string.IsNullOrEmpty(certData))
                {
                    // The finally block saves even when a property step throws. Components added
                    // before the throw are therefore persisted, while the exception still reaches
                    // the outer catch.
                    try
                    {
                        certComponent.Properties["CertData"] = certData;

                        // Expiration and subject are optional and are only set when the
                        // Certificate helpers return a value; CertificateIsBound and Bind later
                        // require CertSubject.
                        string expirationDate = Certificate.GetExpirationFromCertFile(certFile);
                        if (expirationDate != null)
                        {
                            certComponent.Properties["CertExpiration"] = expirationDate;
                        }

                        // get certificate subject attribute
                        string certSubject = Certificate.GetSubjectFromCertFile(certFile);
                        if (certSubject != null)
                        {
                            certComponent.Properties["CertSubject"] = certSubject;
                        }

                        //principal name is the netbios name of the remote or local machine
                        certComponent.Properties["PrincipleName"] = Certificate.getPrincipalName(rootCert, certFile);
                        certComponent.Properties["ComponentDisplayName"] = componentName;

                        // Serial number and thumbprint are set unconditionally from the file.
                        certComponent.Properties["CertSerialNumber"] = Certificate.GetSerialNumberFromCertFile(certFile);
                        certComponent.Properties["CertThumbprint"] = Certificate.GetThumbprintFromCertFile(certFile);

                        // create host component for this certificate.  Links to host component created/updated by ManagementsServices 
                        string hostUri = HostsNameSpace + "/" + netBiosName + uuid_sep +
                                 System.Guid.NewGuid().ToString().Trim("{}".ToCharArray()).ToUpper();
                        // CertHost is the only link from a certificate to its host component.
                        // Bind, Unbind, CertificateIsBound and removeCertFromAdam follow it to
                        // read the NetBIOSName.
                        certComponent.Properties.Add("CertHost", hostUri, PropertyValueType.String);

                        // Throws for an unrecognised componentName; at that point nothing has been
                        // added, so the finally block saves an unchanged configuration.
                        string componentValue = GetCertComponentFromSubjectName(componentName); 
                        certComponent.Properties.Add("CertComponent", componentValue, PropertyValueType.String);
                        certComponent.Properties.Add("ConfigurationUI", CertificateConfigUI, PropertyValueType.String);

                        // New certificates start registered; BindCertificateInConfigStore,
                        // UnbindCertificateInConfigStore and SetCertificateRegistered change this
                        // flag later.
                        certComponent.Properties.Add("Registered", true.ToString(), PropertyValueType.Boolean);

                        // add the certificate component to the configuration store.
                        Alvovio.CCS.Configuration.Configuration.Components.Add(certComponent);
                        // Set right after the Add call, so the method reports the certificate's
                        // name even if the host component step below then fails.
                        storedComponent = certComponent;

                        // create host component for this certificate.  Links to host component created/updated by ManagementsServices 
                        IComponent hostComponent = Lookup.Component(hostUri);
                        // Creates the host component when the lookup finds nothing.
                        if (IsNullConfigComponent(hostComponent))
                        {
                            hostComponent = new Component(hostUri, ConfigVersion);
                        }

                        hostComponent.Properties["NetBIOSName"] = netBiosName;
                        hostComponent.Properties["FQHostName"] = HostName;

                        // Errors here are logged inside AddIPAddresses, so a host without
                        // resolvable addresses is still saved with its names.
                        AddIPAddresses(HostName, componentName, hostComponent, ipAddresses);

                        hostComponent.Properties.AppendValue("Instances", hostUri, PropertyValueType.String);

                        Alvovio.CCS.Configuration.Configuration.Components.Add(hostComponent);

                        Log.Verbose("storeCertificateInAdam: NetBIOS [{0}], host [{1}], added new host entry [{2}], version [{3}]", netBiosName, HostName, hostUri, ConfigVersion);
                    }
                    finally
                    {
                        // Saves to the same source the configuration was loaded from in
                        // InitializeConfiguration.
                        if (string.IsNullOrEmpty(adamServer))
                        {
                            Alvovio.CCS.Configuration.Configuration.Instance.Save();
                        }
                        else
                        {
                            Alvovio.CCS.Configuration.Configuration.Instance.SaveToAdam(adamServer, null, null);
                        }
                    }
                }
			}
			catch (Exception ex)
			{
				// Swallows every failure, including file read, DNS and save errors, so callers
				// only learn of failure from the null component's name.
				Log.Error(ex, "storeCertificateInAdam failed; componentName = {0}", componentName);
			}

			return storedComponent.Name;
		}

		/// <summary>
		/// Replaces the host's IPAddress values with the given list. When no list is given, the
		/// addresses come from a DNS lookup of hostName. PrimaryIPAddress is then set to a fixed
		/// string that is the same for every host, not to one of the addresses.
		/// </summary>
		private static void AddIPAddresses(string hostName, string componentName, IComponent hostsComponent, List<string> ipAddresses)
		{
			try
			{
				if (ipAddresses == null || ipAddresses.Count == 0)
				{
					// DNS is queried before the existing values are removed, so a lookup failure
					// leaves the host's current IPAddress values untouched.
					ipAddresses = getIPAddrString(hostName);
				}
				//Set the IP Address property to empty to remove all the values set in it
				hostsComponent.Properties.Remove("IPAddress");

				// Values are appended in list order; with DNS input that is the order of
				// Dns.GetHostEntry's AddressList.
				foreach (string myAddress in ipAddresses)
				{
					hostsComponent.Properties.AppendValue("IPAddress", myAddress, PropertyValueType.Default);
				}

				hostsComponent.Properties["PrimaryIPAddress"] = "${IPAddress::[0]}";
			}
			catch (Exception ex)
			{
				// Logged under the caller's component name; the exception does not propagate, so
				// certificate storage continues.
				Log.Error(ex, "storeCertificateInAdam failed to resolve IP addresses; componentName = {0}", componentName);
				//Couldn't get the IP Address. Still go further as Host name is enough for adminserver to get ip address later.
			}
		}

		/// <summary>
		/// An empty or null server name loads the local store; any other value loads from that
		/// directory server.
		/// </summary>
		private static void InitializeConfiguration(string adamServer)
		{
            if (string.IsNullOrEmpty(adamServer))
            {
                Alvovio.CCS.Configuration.Configuration.Instance.Load();
            }
            else
            {
                Alvovio.CCS.Configuration.Configuration.Instance.LoadFromAdam(adamServer, null, null);
            }
		}

		/// <summary>
		/// Turns a short or full certificate name into the stored ComponentName, or null. Short
		/// names get CertificatesNameSpace prepended and any revision suffix is cut off. Each
		/// stored component under that namespace is compared case-insensitively after dropping its
		/// own revision suffix. The first match wins and its full stored name, revision included,
		/// is returned. A null componentName throws inside the try and also yields null.
		/// </summary>
		public static string findCertNameSpace(string componentName)
		{
			string certNameSpaceSearchPath = null;

			try
			{
				certNameSpaceSearchPath = componentName; //full namespace support

				if (!componentName.StartsWith(CertificatesNameSpace))
				{
					certNameSpaceSearchPath = CertificatesNameSpace + "/" + componentName;
				}

				//Remove any revision requested
				int n = certNameSpaceSearchPath.LastIndexOf(ver_sep);
				// n > 0 means a '?' at position 0 is never treated as a revision marker.
				if (n > 0)
				{
					certNameSpaceSearchPath = certNameSpaceSearchPath.Substring(0, n);
				}

				Log.Verbose("findCertNameSpace() - searching for [{0}] as [{1}]", componentName, certNameSpaceSearchPath);

                // A search path with no '_' anywhere is taken as a plain name without GUID, so
                // stored names lose their GUID suffix before comparing. For example, stored
                // ".../AppServer-HOST1_9AB?2" is cut to ".../AppServer-HOST1_9AB" and then to
                // ".../AppServer-HOST1", which matches a search for "AppServer-HOST1". A path with
                // a '_' must match the stored name minus its revision exactly.
                bool bFindOldCert = certNameSpaceSearchPath.LastIndexOf(uuid_sep) < 0;

				// Enumeration order decides which certificate is returned when several share one
				// plain name.
				foreach (IComponent item in Enumerate.ComponentsWhere(Filters.ComponentNamespaceIs(CertificatesNameSpace)))
                {
				if (item != null && !Component.IsNull(item))
					{
                        string compName = item.ComponentName;
                        n = compName.LastIndexOf(ver_sep);

                        //Remove any revision 
                        if (n > 0)
                        {
                            compName = compName.Substring(0, n);
                        }

                        if (bFindOldCert)
                        {
                            //Remove UUID
                            int p = compName.LastIndexOf(uuid_sep);
                            if (p > 0)
                            {
                                compName = compName.Substring(0, p);
                            }
                        }

                        Log.Verbose("findCertNameSpace() - compare to [{0}] - [{1}]", compName, item.ComponentName);

                        if (string.Compare(compName, certNameSpaceSearchPath, true) == 0)
						{
							Log.Verbose("findCertNameSpace() - returning component [{0}]", item.ComponentName);
							return item.ComponentName;
						}
					}
				}

				Log.Verbose("findCertNameSpace() - No certificate found, component [{0}]", componentName);
			}
			catch (Exception ex)
			{
				Log.Error(ex, "findCertNameSpace() failed, componentName = [{0}]", componentName);
            }

			// Reached both when nothing matched and after a logged exception, so callers cannot
			// tell the two apart.
			return null;
        }

        /// <summary>
        /// Builds the certificate from the ASCII PEM bytes. When no bytes are found the constructor
        /// gets null and throws, and the exception reaches the caller.
        /// </summary>
        public static X509Certificate2 GetCertificateFromAdam(string componentName)
        {
            return new X509Certificate2(GetCertBytesFromAdam(componentName));
        }

        /// <summary>
        /// Same as the name-based overload but skips the name search; CertificateIsBound uses it
        /// for its expiry check.
        /// </summary>
        public static X509Certificate2 GetCertificateFromAdam(IComponent certificateComponent)
        {
            return new X509Certificate2(GetCertBytesFromAdam(certificateComponent));
        }

        /// <summary>
        /// Reads CertData, strips the CDATA tags, extracts the PEM certificate and returns it as
        /// ASCII bytes. Any failure is logged and returns null.
        /// </summary>
        public static byte[] GetCertBytesFromAdam(IComponent certificateComponent)
        {
            byte[] certData = null;

            try
            {
                string certStr = certificateComponent.Properties["CertData"];
                certStr = CDataTagRemove(certStr);
                certData = GetBytesFromPEMCertString(certStr);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "GetCertBytesFromAdam() failed, componentName [{0}]", certificateComponent.Name);
            }

            return certData;
        }

        /// <summary>
        /// Resolves the name through findCertNameSpace first, so a plain name without GUID or
        /// revision still finds the stored certificate. Returns null when nothing matches, when
        /// resolution gives a null component, or on error.
        /// </summary>
        public static byte[] GetCertBytesFromAdam(string componentName)
        {
            byte[] certData = null;

            try
            {
                string componentNameSpace = findCertNameSpace(componentName); // to handle UUID suffix

                if (string.IsNullOrEmpty(componentNameSpace))
                {
                    return null;
                }

                // Resolves the full name found above to the component object.
                IComponent certComponent = Alvovio.CCS.Configuration.Configuration.Instance.ResolveComponentReference(componentNameSpace);

                if (IsNullConfigComponent(certComponent))
                {
                    Log.Error("GetCertBytesFromAdam() failed; ResolveComponentReference() returned <null> : componentName=[{0}], namespace=[{1}]", componentName, componentNameSpace);
                }
                else
                {
                    certData = GetCertBytesFromAdam(certComponent);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "GetCertBytesFromAdam() failed, componentName [{0}]", componentName);
            }

            return certData;
        }

        /// <summary>
        /// From the given component's configuration store entry, retrieves the certificate
        /// and stores it as a PEM file beside the assembly.
        /// </summary>
        /// <param name="componentName">Registered configuration store component</param>
        /// <returns>name of the client certificate PEM file, or null when it could not be written</returns>
        public static string getMyCertFromAdam(string componentName)
        {
            // The file name is fixed and sits beside the assembly, so each call overwrites the
            // previous file.
            string fname = System.IO.Path.Combine(certDir, "clientcert.pem");

            try
            {
                // When no certificate is found the bytes are null and the write throws; the catch
                // then turns that into a null result.
                byte[] certData = GetCertBytesFromAdam(componentName);
                StoreAsPEMFile(certData, fname);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "getMyCertFromAdam() failed, componentName [{0}]", componentName);
                return null;
            }

            return fname;
        }

        /// <summary>
        /// Retrieves the value of the given property of the component
        /// </summary>
        /// <returns></returns>
        public static string RetrieveSingleValuedProperty(IComponent iComponent, string strPropertyName, bool bThrowIfNotSet)
        {
            string strPropertyValue = null;
            MyLogging.Log.Verbose("Retrieving [{0}] property for component [{1}]", strPropertyName, iComponent.ComponentName);

            foreach (IPropertyValue value in iComponent.Properties.Values(strPropertyName))
            {
                strPropertyValue = value.Value;
                MyLogging.Log.Verbose("Property Name [{0}] Property Value [{1}] Component [{2}]", strPropertyName, strPropertyValue, iComponent.ComponentName);
            }

            if (bThrowIfNotSet && string.IsNullOrEmpty(strPropertyValue))
            {
                string str = string.Format(LocalizableResources.ERROR_UNABLE_TO_RETRIEVE_PROPERTY, strPropertyName, iComponent.ComponentName);
                throw new ApplicationException(str);
            }

            return strPropertyValue;
        }

        /// <summary>
        /// Tries each ServiceType in enum declaration order against the prefix "CN={type}-{host}"
        /// case-insensitively, stopping at the first match. A subject starting "CN=DPS-{host}" is
        /// reported as CCSManager once the loop reaches that value. For host "HOST1",
        /// "CN=AppServer-HOST1,O=X" gives AppServer, while "CN=AppServerSSL-HOST1" does not match
        /// AppServer because 'S' differs from '-'. serviceType is left unchanged when nothing
        /// matches.
        /// </summary>
        private static bool GetServiceTypeFromCertSubject(string strCertSubject, string strHostNetBIOSName, ref ServiceType serviceType)
        {
            bool bDetermined = false;
            string strToFind;

            foreach (ServiceType st in Enum.GetValues(typeof(ServiceType)))
            {
                strToFind = string.Format("CN={0}-{1}", st, strHostNetBIOSName);

                if (strCertSubject.StartsWith(string.Format("CN=DPS-{0}", strHostNetBIOSName), StringComparison.InvariantCultureIgnoreCase) && (st == ServiceType.CCSManager))
                {
                    serviceType = st;
                    bDetermined = true;
                    break;
                }

                if (strCertSubject.StartsWith(strToFind, StringComparison.InvariantCultureIgnoreCase))
                {
                    serviceType = st;
                    bDetermined = true;
                    break;
                }
            }

            return bDetermined;
        }

        /// <summary>
        /// Decides, in order: a fixed root prefix gives Ignore as a valid answer; "CN={host}" gives
        /// AppServerSSL; then the "{type}-{host}" prefixes; then, with an empty host, the bare
        /// "CN={type}-" prefixes. For host "WEB01", "CN=WEB01,OU=X" gives AppServerSSL, and
        /// "CN=AppServer-OTHER" gives AppServer through the host-less pass. Any other result of
        /// Ignore throws ApplicationException.
        /// </summary>
        public static ServiceType GetServiceTypeFromCertSubject(string strCertSubject, string strHostNetBIOSName)
        {
            ServiceType serviceType = ServiceType.Ignore;

            bool bDetermined = false;

            string strStartsWith = string.Format("CN={0}", strHostNetBIOSName);
            if (strCertSubject.StartsWith("CN=SYVENOR-C1-ROOT", StringComparison.InvariantCultureIgnoreCase))
            {
                serviceType = ServiceType.Ignore;
                bDetermined = true;
            }
            else if (strCertSubject.StartsWith(strStartsWith, StringComparison.InvariantCultureIgnoreCase))
            {
                serviceType = ServiceType.AppServerSSL;
            }
            else if (!GetServiceTypeFromCertSubject(strCertSubject, strHostNetBIOSName, ref serviceType))
            {
                // Second pass with an empty host, so "CN={type}-" matches certificates issued for
                // a different host name.
                GetServiceTypeFromCertSubject(strCertSubject, string.Empty, ref serviceType);
            }

            if (serviceType == ServiceType.Ignore && !bDetermined)
            {
                string str = string.Format(LocalizableResources.ERROR_UNABLE_TO_DETERMINE_SERVICE_TYPE, strHostNetBIOSName, strCertSubject);
                throw new ApplicationException(str);
            }

            MyLogging.Log.Verbose("GetServiceTypeFromCertSubject() returned {0} for {1}", serviceType, strCertSubject);

            return serviceType;
        }

        /// <summary>
        /// Builds the instance URI for the service type on the given host and looks it up. Despite
        /// the name it never throws for a missing instance. It returns null when the type has no
        /// base URI, and otherwise whatever the lookup gives, which callers test with
        /// Component.IsNull.
        /// </summary>
        public static IComponent RequireCertificateBinding(ServiceType serviceType, string strHostNetBIOSName)
        {
            IComponent targetServiceInstanceComponent = null;

            string strBaseUri = CertificateOperations.GetComponentURI(serviceType);
            if (!string.IsNullOrEmpty(strBaseUri))
            {
                MyLogging.Log.Verbose("RequireCertificateBinding() - ServiceType [{0}], Host [{1}] - Base Uri [{2}]", serviceType, strHostNetBIOSName, strBaseUri);

                var instanceUri = ConfigurationHelper.InstanceURI(strBaseUri, strHostNetBIOSName);

                MyLogging.Log.Verbose("RequireCertificateBinding() - instanceUri [{0}]", instanceUri);


                targetServiceInstanceComponent = Lookup.Component(instanceUri);
            }

            if (!Component.IsNull(targetServiceInstanceComponent))
            {
                MyLogging.Log.Verbose("RequireCertificateBinding() - ServiceType [{0}], host [{1}] - returning [{2}]", serviceType, strHostNetBIOSName, targetServiceInstanceComponent.ComponentName);
            }
            else
            {
                MyLogging.Log.Verbose("RequireCertificateBinding() - ServiceType [{0}], host [{1}] - did not return component instance", serviceType, strHostNetBIOSName);
            }

            return targetServiceInstanceComponent;
        }

        /// <summary>
        /// Returns whether the certificate is bound and sets strStatus to a localized label:
        /// unknown, disabled, unbound, bound, root certificate or expired. A Registered value of
        /// "False" in any case means disabled; a missing value counts as registered. Any exception
        /// is logged, returns false and leaves the status reached so far.
        /// </summary>
        public static bool CertificateIsBound(IComponent iComponentCert, out string strStatus)
        {
            MyLogging.Log.Verbose("Entering CertificateIsBound()");

            bool bIsBound = false;
            strStatus = Alvovio.Resources.MgtServicesResources.UNKNOWN;

            bool bIsNullCertComponent = Component.IsNull(iComponentCert);
            // Name, not ComponentName, is the id compared with the Certificate property of
            // instances below.
            string strCertId = bIsNullCertComponent ? "null" : iComponentCert.Name;

            if (!bIsNullCertComponent)
            {
                try
                {
                    string strNetBIOSName = string.Empty;
                    string strCertComponent = RetrieveSingleValuedProperty(iComponentCert, "CertComponent", true);
                    bool bIsRootCertificate = (string.Compare(strCertComponent, RootCertComponentValue, true) == 0);
                    ServiceType serviceType = ServiceType.Ignore;

                    // The root certificate needs no subject, host or service type; every other
                    // certificate must have CertSubject, CertHost and a host with NetBIOSName, or
                    // an exception ends the check.
                    if (!bIsRootCertificate)
                    {
                        string strCertSubject = RetrieveSingleValuedProperty(iComponentCert, "CertSubject", true);
                        string strCertHost = RetrieveSingleValuedProperty(iComponentCert, "CertHost", true);

                        IComponent hostComponent = Enumerate.GetFirst(Enumerate.ComponentsWhere(Alvovio.CCS.Configuration.Filters.ComponentNameExactlyMatch(strCertHost)));
                        if (hostComponent == null)
                        {
                            string exceptionStr = string.Format(LocalizableResources.ERROR_UNABLE_TO_LOCATE_HOST_COMPONENT, strCertHost);
                            throw new ApplicationException(exceptionStr);
                        }

                        strNetBIOSName = RetrieveSingleValuedProperty(hostComponent, "NetBIOSName", true);

                        serviceType = GetServiceTypeFromCertSubject(strCertSubject, strNetBIOSName);
                    }

                    string strRegistered = RetrieveSingleValuedProperty(iComponentCert, "Registered", false);
                    if ((strRegistered != null) && (string.Compare(strRegistered, false.ToString(), true) == 0))
                    {
                        MyLogging.Log.Verbose("Certificate component is not registered [{0}]", strCertId);

                        strStatus = Alvovio.Resources.MgtServicesResources.DISABLED_UNBOUND;
                    }
                    else
                    {
                        MyLogging.Log.Verbose("Certificate component is registered [{0}]", strCertId);

                        strStatus = Alvovio.Resources.MgtServicesResources.UNBOUND;

                        if (bIsRootCertificate)
                        {
                            bIsBound = true;
                            strStatus = Alvovio.Resources.MgtServicesResources.ROOT_CERTIFICATE;
                        }
                        else if (serviceType == ServiceType.AppServerSSL)
                        {
                            IComponent targetServiceInstanceComponent = RequireCertificateBinding(ServiceType.AppServer, strNetBIOSName);

                            if (!Component.IsNull(targetServiceInstanceComponent))
                            {
                                bIsBound = true;
                                strStatus = Alvovio.Resources.MgtServicesResources.BOUND;
                            }
                        }
                        else if (((serviceType == ServiceType.AppServer) || (serviceType == ServiceType.CCSManager) || (serviceType == ServiceType.ManagementServices)))
                        {
                            MyLogging.Log.Verbose("Enumerating component instances to check for certificate binding");

                            foreach (IComponent item in Alvovio.CCS.Configuration.Enumerate.ComponentInstances())
                            {
                                if (item != null && !Component.IsNull(item))
                                {

                                    MyLogging.Log.Verbose("Component instance {0}", item.Name);

                                    string strBoundCertId = RetrieveSingleValuedProperty(item, "Certificate", false);
                                    if (!string.IsNullOrEmpty(strBoundCertId) && (string.Compare(strBoundCertId, strCertId, true) == 0))
                                    {
                                        MyLogging.Log.Verbose("Certificate is bound to component instance {0}", item.Name);
                                        bIsBound = true;
                                        strStatus = Alvovio.Resources.MgtServicesResources.BOUND;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // Expiry is checked only for bound certificates, and the method still returns
                    // true. NotAfter is compared with today's local date, so a certificate
                    // expiring later today is not yet marked expired.
                    if (bIsBound)
                    {
                        try
                        {
                            DateTime dt = GetCertificateFromAdam(iComponentCert).NotAfter;
                            if (dt < DateTime.Today)
                            {
                                strStatus = Alvovio.Resources.MgtServicesResources.EXPIRED;
                            }
                        }
                        catch (Exception ex)
                        {
                            MyLogging.Log.Error(ex, "CertificateIsBound() certificate [{0}]", iComponentCert.Name);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "CertificateIsBound()");
                }
            }

            MyLogging.Log.Verbose("CertificateIsBound() returned {0} for {1}", bIsBound, strCertId);

            return bIsBound;
        }

        /// <summary>
        /// Says whether a certificate may be removed without Force. It is removable when
        /// CertificateIsBound returns false, which includes a false caused by an error it logged. A
        /// bound certificate is removable only when its stored CertExpiration parses in the
        /// round-trip "o" format and lies before today. An unparseable value keeps it. A null
        /// component throws ArgumentException.
        /// </summary>
        private static bool CheckCertificateRemovable(IComponent certificateComponent)
        {
            if (Component.IsNull(certificateComponent))
            {
                throw new ArgumentException("The given certificate component is a null component.");
            }

            string status;
            if (!CertificateIsBound(certificateComponent, out status))
            {
                Log.Verbose("The given certificate is unbound, ready to be removed");
                return true;
            }

            DateTime dt;
            // Uses the stored CertExpiration text, not the certificate's own NotAfter, so values
            // written by UpdateCertificateExpirationDate must be in round-trip format to ever
            // allow removal here.
            if (!DateTime.TryParseExact(
                certificateComponent.Properties["CertExpiration"],
                "o",
                DateTimeFormatInfo.InvariantInfo,
                DateTimeStyles.AllowTrailingWhite,
                out dt))
            {
                Log.Verbose("Failed to determine the expiration date fo the certificate. quit");
                return false;
            }

            if (dt < DateTime.Today)
            {
                Log.Verbose("The certificate expiration date is {0} and is expired today {1}",
                    dt.ToLongTimeString(), DateTime.Today.ToLongTimeString());
                return true;
            }

            return false;
        }

        /// <summary>
        /// Removes the certificate component and its host component from the configuration store
        /// </summary>
        /// <param name="componentName">Registered configuration store component</param>
        /// <returns>successful or not</returns>
        public static bool removeCertFromAdam(string componentName, bool Force)
        {
            // Removal follows these steps: resolve the name through findCertNameSpace, resolve the
            // component, check removability unless Force, remove the certificate and its host,
            // save. The early false returns happen before anything is changed or saved.
            Log.Verbose("Entering removeCertFromAdam(): Force [{0}], Component [{1}]", Force, componentName);

            string componentNameSpace = findCertNameSpace(componentName); // to handle UUID suffix
            if (string.IsNullOrEmpty(componentNameSpace))
            {
                return false;
            }

            IComponent certComponent = Alvovio.CCS.Configuration.Configuration.Instance.ResolveComponentReference(componentNameSpace);

            if (Component.IsNull(certComponent))
            {
                Log.Error("removeCertFromAdam() failed; ResolveComponentReference() returned <null> : componentName=[{0}], namespace=[{1}]", componentName, componentNameSpace);
                return false;
            }

            if (!Force && !CheckCertificateRemovable(certComponent))
            {
                Log.Error("The certificate component should be expired or unbound to be able to be removed.");
                return false;
            }

            Log.Verbose("Removing certificate component [{0}], fqn [{1}]",
                certComponent.ComponentName, certComponent.Name);

            try
            {
                // also remove host name.
                string hostUri = certComponent.Properties["CertHost"];

                IComponent instanceComponent = Enumerate.GetFirst(Enumerate.ComponentsWithNamespace(hostUri));

                // remove the certificate
                if (!Alvovio.CCS.Configuration.Configuration.Components.Remove(certComponent))
                {
                    Log.Error("Failed to remove certificate component {0}", certComponent.Name);
                }

                if (!Component.IsNull(instanceComponent))
                {
                    Log.Verbose("Removing certificate host component [{0}], URI [{1}]", instanceComponent.Name, hostUri);

                    if (!Alvovio.CCS.Configuration.Configuration.Components.Remove(instanceComponent))
                    {
                        Log.Error("Failed to remove certificate host component {0}", instanceComponent.Name);
                    }
                }
                else
                {
                    Log.Warning("Certificate host component [{0}] was not found for [{1}]", hostUri, certComponent.Name);
                }
            }
            finally
            {
                Log.Verbose("Saving back to config store.");
                Alvovio.CCS.Configuration.Configuration.Instance.Save();
                Log.Verbose("Leaving removeCertFromAdam()");
            }

            return true;
        }

        /// <summary>
        /// Treats a null component, or one whose Registered value is "False" in any case, as
        /// invalid; a missing Registered value counts as valid. BindCertificateInConfigStore uses
        /// this to decide whether an existing binding may be replaced.
        /// </summary>
        private static bool CertificateIsInvalid(IComponent iComponentCert)
        {
            MyLogging.Log.Verbose("Entering CertificateIsInvalid()");

            bool bIsInvalid = false;
            bool bIsNullCertComponent = Component.IsNull(iComponentCert);
            string strCertId = bIsNullCertComponent ? "null" : iComponentCert.ComponentName;

            if (bIsNullCertComponent)
            {
                bIsInvalid = true;
                MyLogging.Log.Verbose("Certificate component is null");
            }
            else
            {
                string strRegistered = RetrieveSingleValuedProperty(iComponentCert, "Registered", false);
                if ((strRegistered != null) && (string.Compare(strRegistered, false.ToString(), true) == 0))
                {
                    bIsInvalid = true;
                    MyLogging.Log.Verbose("Certificate component is not registered [{0}]", strCertId);
                }
            }

            MyLogging.Log.Verbose("CertificateIsInvalid() returned [{0}] for [{1}]", bIsInvalid, strCertId);

            return bIsInvalid;
        }

        /// <summary>
        /// Binds the certificate named exactly by componentName, a full name without GUID
        /// resolution, to the matching service instance on its host and marks it registered. It
        /// first checks the namespace, host and service type. An instance already bound to a valid
        /// certificate, or a missing instance for CCSManager, AppServer or ManagementServices,
        /// throws. Every exception is logged and rethrown, and nothing is saved in that case.
        /// </summary>
        public static void BindCertificateInConfigStore(string componentName)
        {
            Log.Verbose("Entering BindCertificateInConfigStore()");

            try
            {
                Log.Verbose("Locating certificate component in configuration store [{0}]", componentName);

                IComponent iComponentCert = Lookup.Component(componentName);

                if (Component.IsNull(iComponentCert))
                {
                    string str = string.Format(LocalizableResources.ERROR_COMPONENT_CANNOT_BE_RESOLVED, componentName);
                    throw new ApplicationException(str);
                }

                if (!iComponentCert.ComponentName.StartsWith(Namespace.Certificates, StringComparison.InvariantCultureIgnoreCase))
                {
                    string str = string.Format(LocalizableResources.ERROR_NOT_A_CERTIFICATE_COMPONENT, iComponentCert.ComponentName, iComponentCert.Properties["ComponentDisplayName"]);
                    throw new ApplicationException(str);
                }

                string strCertSubject = RetrieveSingleValuedProperty(iComponentCert, "CertSubject", true);
                string strCertHost = RetrieveSingleValuedProperty(iComponentCert, "CertHost", true);

                IComponent hostComponent = Enumerate.GetFirst(Enumerate.ComponentsWhere(Alvovio.CCS.Configuration.Filters.ComponentNameExactlyMatch(strCertHost)));
                if (hostComponent == null)
                {
                    string exceptionStr = string.Format(LocalizableResources.ERROR_UNABLE_TO_LOCATE_HOST_COMPONENT, strCertHost);
                    throw new ApplicationException(exceptionStr);
                }

                string strNetBIOSName = RetrieveSingleValuedProperty(hostComponent, "NetBIOSName", true);

                ServiceType serviceType = GetServiceTypeFromCertSubject(strCertSubject, strNetBIOSName);

                // Used only in error messages. A subject containing "DPS" anywhere,
                // case-sensitive, switches it to the "DPS-{host}" form.
                string targetComponentInstanceName = string.Format("{0}-{1}", serviceType, strNetBIOSName);

                if (strCertSubject.Contains("DPS"))
                {
                    targetComponentInstanceName = string.Format("DPS-{0}", strNetBIOSName);
                }

                bool bGoodToRegister = true;
                bool bRegisterNoAppSrv = false;

                // Looks up the instance for the subject's own service type; AppServerSSL is
                // handled separately below when no such instance exists.
                IComponent targetServiceInstanceComponent = RequireCertificateBinding(serviceType, strNetBIOSName);

                if (!Component.IsNull(targetServiceInstanceComponent))
                {
                    string strBoundCertId = RetrieveSingleValuedProperty(targetServiceInstanceComponent, "Certificate", false);

                    if (!string.IsNullOrEmpty(strBoundCertId))
                    {
                        IComponent otherCertComponent = Lookup.Component(strBoundCertId);

                        // An existing binding to a missing or unregistered certificate is dropped
                        // so this one can take its place; a binding to a valid certificate blocks
                        // the bind.
                        if (CertificateIsInvalid(otherCertComponent))
                        {
                            MyLogging.Log.Verbose("Removing invalid Certificate property [{0}] from component instance [{1}]",
                                strBoundCertId, targetServiceInstanceComponent.ComponentName);
                            targetServiceInstanceComponent.Properties.Remove("Certificate");
                        }
                        else
                        {
                            string str = string.Format(LocalizableResources.ERROR_CERT_ALREADY_BOUND_TO_INSTANCE, targetComponentInstanceName, otherCertComponent.ComponentName, targetServiceInstanceComponent.ComponentName);
                            throw new ApplicationException(str);
                        }
                    }

                    // Writes the certificate reference into the instance's Certificate property,
                    // the value CertificateIsBound and UnbindCertificateInConfigStore compare
                    // against.
                    ConfigurationHelper.BindCertificateToComponentInstance(targetServiceInstanceComponent.Name, "Certificate", iComponentCert);
                }
                else
                {
                    // even if we save it, we should alert the user that it was not bound to something we can resolve. 
                    if (serviceType == ServiceType.CCSManager)
                    {
                        string str = string.Format(LocalizableResources.MSG_CERT_UNBOUND_DPS, targetComponentInstanceName);
                        throw new ApplicationException(str);
                    }

                    if (serviceType == ServiceType.AppServer)
                    {
                        string str = string.Format(LocalizableResources.MSG_CERT_UNBOUND_APPSERVER, targetComponentInstanceName);
                        throw new ApplicationException(str);
                    }

                    if (serviceType == ServiceType.ManagementServices)
                    {
                        string str = string.Format(LocalizableResources.ERROR_ENCRYPTION_MANAGEMENT_INSTANCE_NOT_FOUND, targetComponentInstanceName);
                        throw new ApplicationException(str);
                    }

                    // With no AppServerSSL instance, the certificate is registered only if an
                    // AppServer instance exists on the host and no other AppServerSSL certificate
                    // for that host is already registered. Service types not named in this block
                    // fall through and are registered.
                    if (serviceType == ServiceType.AppServerSSL)
                    {
                        IComponent appServerServiceInstanceComponent = RequireCertificateBinding(ServiceType.AppServer, strNetBIOSName);

                        if (Component.IsNull(appServerServiceInstanceComponent))
                        {
                            bGoodToRegister = false;
                            bRegisterNoAppSrv = true;
                        }
                        else if (AppServerSSLAlreadyRegisteredForHost(strNetBIOSName))
                        {
                            bGoodToRegister = false;
                        }
                    }
                }

                // Only reached when nothing above threw; the AppServerSSL refusals are turned into
                // distinct error messages below.
                if (bGoodToRegister)
                {
                    Log.Verbose("Setting the [{0}] property to True on the certificate component", "Registered");

                    iComponentCert.Properties.Add("Registered", true.ToString(), PropertyValueType.Boolean);
                }
                else
                {
                    if (serviceType == ServiceType.AppServerSSL)
                    {
                        if (bRegisterNoAppSrv)
                        {
                            string str = string.Format(LocalizableResources.ERROR_NO_APPSERVER_REGISTERED_FOR_HOST, targetComponentInstanceName, strNetBIOSName);
                            throw new ApplicationException(str);
                        }
                        else
                        {
                            string str = string.Format(LocalizableResources.ERROR_APPSERVERSSL_ALREADY_BOUND_FOR_HOST, targetComponentInstanceName, strNetBIOSName);
                            throw new ApplicationException(str);
                        }
                    }
                }

                Log.Verbose("Saving change back to ADAM");
                // Saved only after every check has passed, so a thrown error leaves the in-memory
                // changes unsaved.
                Alvovio.CCS.Configuration.Configuration.Instance.Save();
            }
            catch (Exception ex)
            {
                MyLogging.Log.Error(ex, "BindCertificateInConfigStore()");
                throw;
            }

            Log.Verbose("Leaving BindCertificateInConfigStore()");
        }

        /// <summary>
        /// Scans certificates under CertsNameSpace for one whose host NetBIOSName equals the given
        /// host, case-insensitively, whose subject resolves to AppServerSSL, and whose Registered
        /// value is missing or anything but "False". Certificates without a host component are
        /// skipped. A subject that cannot be classified throws out of this method.
        /// </summary>
        private static bool AppServerSSLAlreadyRegisteredForHost(string strHostNetBIOSName)
        {
            bool bFoundRegistered = false;

            //
            // Enumerate all certificate components and see if AppServerSSL is already registered for the given host
            //

            foreach (IComponent iComponentCert in Enumerate.ComponentsWhere(Alvovio.CCS.Configuration.Filters.ComponentNamespaceIs(CertsNameSpace)))
            {
                if (Component.IsNull(iComponentCert)) continue;

                string strCertSubject = RetrieveSingleValuedProperty(iComponentCert, "CertSubject", false);
                string strCertHost = RetrieveSingleValuedProperty(iComponentCert, "CertHost", false);

                IComponent hostComponent = Enumerate.GetFirst(Enumerate.ComponentsWhere(Alvovio.CCS.Configuration.Filters.ComponentNameExactlyMatch(strCertHost)));
                if (hostComponent == null) continue;

                string strNetBIOSName = RetrieveSingleValuedProperty(hostComponent, "NetBIOSName", false);

                if (string.Compare(strNetBIOSName, strHostNetBIOSName, true) == 0)
                {
                    ServiceType serviceType = GetServiceTypeFromCertSubject(strCertSubject, strNetBIOSName);

                    if (serviceType == ServiceType.AppServerSSL)
                    {
                        string strRegistered = RetrieveSingleValuedProperty(iComponentCert, "Registered", false);

                        if ((strRegistered == null) || (string.Compare(strRegistered, false.ToString(), true) != 0))
                        {
                            bFoundRegistered = true;
                            break;
                        }
                    }
                }
            }

            return bFoundRegistered;
        }

        /// <summary>
        /// Sets the Registered flag directly, without the namespace, host or binding checks that
        /// Bind and Unbind perform; componentName must be the exact stored name. Errors are logged
        /// and rethrown.
        /// </summary>
        public static void SetCertificateRegistered(string componentName, bool flag)
        {
            Log.Verbose("Entering SetCertificateRegistered(), component [{0}], flag [{1}]"
                , componentName, flag);

            try
            {
                Log.Verbose("Locating certificate component in configuration store [{0}]", componentName);

                IComponent iComponentCert = Lookup.Component(componentName);

                if (Component.IsNull(iComponentCert))
                {
                    string str = string.Format(LocalizableResources.ERROR_COMPONENT_CANNOT_BE_RESOLVED, componentName);
                    throw new ApplicationException(str);
                }

                Log.Verbose("Setting the [{0}] property to [{1}] on the certificate component",
                    "Registered", flag);
                iComponentCert.Properties.Add("Registered",
                    flag.ToString(), PropertyValueType.Boolean);

                Log.Verbose("Saving change back to ADAM");
                Alvovio.CCS.Configuration.Configuration.Instance.Save();
            }
            catch (Exception ex)
            {
                Log.Error(ex, "SetCertificateRegistered()");
                throw;
            }

            Log.Verbose("Leaving SetCertificateRegistered()");
        }

        /// <summary>
        /// Marks the certificate unregistered and removes the Certificate property from its service
        /// instance when that property equals componentName, compared case-insensitively.
        /// componentName must be the exact stored name, in the same form as the bound value.
        /// Exceptions are logged and rethrown before the save, so the in-memory Registered change
        /// is then left unsaved.
        /// </summary>
        public static void UnbindCertificateInConfigStore(string componentName)
        {
            Log.Verbose("Entering UnbindCertificateInConfigStore()");

            try
            {
                Log.Verbose("Locating certificate component in configuration store [{0}]", componentName);

                IComponent iComponentCert = Lookup.Component(componentName);

                if (Component.IsNull(iComponentCert))
                {
                    string str = string.Format(LocalizableResources.ERROR_COMPONENT_CANNOT_BE_RESOLVED, componentName);
                    throw new ApplicationException(str);
                }

                if (!iComponentCert.ComponentName.StartsWith(Namespace.Certificates, StringComparison.InvariantCultureIgnoreCase))
                {
                    string str = string.Format(LocalizableResources.ERROR_NOT_A_CERTIFICATE_COMPONENT, iComponentCert.ComponentName, iComponentCert.Properties["ComponentDisplayName"]);
                    throw new ApplicationException(str);
                }

                Log.Verbose("Setting the [{0}] property to False on the certificate component", "Registered");
                // Set before the host and subject checks; if those throw, the change stays only in
                // memory.
                iComponentCert.Properties.Add("Registered", false.ToString(), PropertyValueType.Boolean);

                string strCertSubject = RetrieveSingleValuedProperty(iComponentCert, "CertSubject", true);
                string strCertHost = RetrieveSingleValuedProperty(iComponentCert, "CertHost", true);

                IComponent hostComponent = Enumerate.GetFirst(Enumerate.ComponentsWhere(Alvovio.CCS.Configuration.Filters.ComponentNameExactlyMatch(strCertHost)));
                if (hostComponent == null)
                {
                    string exceptionStr = string.Format(LocalizableResources.ERROR_UNABLE_TO_LOCATE_HOST_COMPONENT, strCertHost);
                    throw new ApplicationException(exceptionStr);
                }

                string strNetBIOSName = RetrieveSingleValuedProperty(hostComponent, "NetBIOSName", true);

                ServiceType serviceType = GetServiceTypeFromCertSubject(strCertSubject, strNetBIOSName);

                IComponent targetServiceInstanceComponent = RequireCertificateBinding(serviceType, strNetBIOSName);

                if (!Component.IsNull(targetServiceInstanceComponent))
                {
                    string strBoundCertId = RetrieveSingleValuedProperty(targetServiceInstanceComponent, "Certificate", false);

                    // Only a binding to this same certificate is removed; an instance bound to a
                    // different certificate is left alone.
                    if (!string.IsNullOrEmpty(strBoundCertId) && (string.Compare(strBoundCertId, componentName, true) == 0))
                    {
                        MyLogging.Log.Verbose("Certificate is bound to component instance [{0}]", targetServiceInstanceComponent.ComponentName);

                        MyLogging.Log.Verbose("Removing Certificate property from component instance [{0}]", targetServiceInstanceComponent.ComponentName);
                        targetServiceInstanceComponent.Properties.Remove("Certificate");
                    }
                }

                Log.Verbose("Saving change back to ADAM");
                Alvovio.CCS.Configuration.Configuration.Instance.Save();
            }
            catch (Exception ex)
            {
                Log.Error(ex, "UnbindCertificateInConfigStore()");
                throw;
            }

            Log.Verbose("Leaving UnbindCertificateInConfigStore()");
        }

        //@param HostName should be the local machine name, not the remote ManagementServer used in retrieving CertData
        // This is used for  GetHostEntry(HostName), this will return the proper info wth the local or remote host name.
        public static List<string> getIPAddrString(string HostName)
        {
            // Returns every address in the DNS entry, IPv4 and IPv6 alike, in DNS order as their
            // string forms. Resolution errors propagate; AddIPAddresses catches them.
            IPHostEntry ipHosts = Dns.GetHostEntry(HostName);
            IPAddress[] addrList = ipHosts.AddressList;

            List<string> ipAddresses = new List<string>();
            for (int i = 0; i < addrList.Length; i++)
            {
                ipAddresses.Add(addrList[i].ToString());
            }

            return ipAddresses;
        }

        public static string getHost(string ipAddress)
        {
            // Performs a DNS lookup on the address and returns the resolved host name; errors
            // propagate to the caller.
            IPHostEntry hostIP = Dns.GetHostEntry(ipAddress);

            return hostIP.HostName;
        }

        /// <summary>
        /// returns true if addr is an address or false if it is a string
        /// </summary>
        /// <param name="addr"></param>
        /// <returns></returns>
        public static bool IsValidIP(string addr)
        {
            string pattern = @"^(25[0-5]|2[0-4]\d|[0-1]?\d?\d)(\.(25[0-5]|2[0-4]\d|[0-1]?\d?\d)){3}$";
            Regex regex = new Regex(pattern);
            bool bValidIP = false;

            if (string.IsNullOrEmpty(addr))
            {
                bValidIP = false;
            }
            else
            {
                bValidIP = regex.IsMatch(addr);
            }

            return bValidIP;
        }

        /// <summary>
        /// Update the certificate and expiration date of an existing certificate component
        /// </summary>
        /// <param name="componentURI">Component URI of the existing certificate</param>
        /// <param name="certPEMfile">the PEM file name for renewing the certificate. it will be ignored if it is an empty string</param>
        /// <param name="newExpirationDate">New expiration date to be set to</param>
        /// <returns></returns>
        public static bool UpdateCertificateExpirationDate(string componentURI, string certPEMfile, string newExpirationDate)
        {
            try
            {
                string certData = null;
                if (!string.IsNullOrEmpty(certPEMfile))
                {
                    byte[] ba = Certificate.ReadFileAsBytes(certPEMfile);
                    certData = CDataTagAdd(System.Text.Encoding.ASCII.GetString(ba));
                }

                IComponent certComponent =
                    Alvovio.CCS.Configuration.Configuration.Instance.ResolveComponentReference(componentURI);

                if (!IsNullConfigComponent(certComponent))
                {
                    string displayName = certComponent.Properties["ComponentDisplayName"];
                    string oldExpirationDate = certComponent.Properties["CertExpiration"];
                    Log.Verbose("UpdateCertificateExpirationDate - updating component [{0}] with expiration date [{1}] to [{2}], URI [{3}]",
                        displayName, oldExpirationDate, newExpirationDate, componentURI);
                    // Stored exactly as given with no format check; CheckCertificateRemovable
                    // later parses it with the round-trip "o" format.
                    certComponent.Properties["CertExpiration"] = newExpirationDate;
                    if (!string.IsNullOrEmpty(certData))
                    {
                        certComponent.Properties["CertData"] = certData;
                    }
                    Alvovio.CCS.Configuration.Configuration.Instance.Save();

                    return true;
                }
                else
                {
                    Log.Error("UpdateCertificateExpirationDate - resolved to null component from name [{0}]",
                        componentURI);
                }

                return false;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "UpdateCertificateExpirationDate failed for component [{0}]", componentURI);
                return false;
            }
        }

        /// <summary>
        /// Creates the wrapper around MyLogging.Log on first use with double-checked locking, so
        /// concurrent first calls end up sharing one instance. Several methods here log through
        /// MyLogging.Log directly instead.
        /// </summary>
        private static ClassLogger Log
        {
            get
            {
                if (_log == null)
                {
                    lock (typeof(CertStore))
                    {
                        if (_log == null)
                        {
                            Interlocked.Exchange(ref _log, new ClassLogger(MyLogging.Log, "CertStore"));
                        }
                    }
                }

                return _log;
            }
        }
    }
}
