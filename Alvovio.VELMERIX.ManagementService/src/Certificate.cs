using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.DirectoryServices;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Cryptography.X509Certificates;
using System.Security.Permissions;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using Alvovio.CCS.Common.Certificate;
using Alvovio.CCS.Configuration;
using Alvovio.VELMERIX.Certificates;
using Alvovio.VELMERIX.Certificates.Exceptions;
using Alvovio.VELMERIX.ManagementServices.CAClient;
using Alvovio.VELMERIX.ManagementServices.LocalInstall.Resources;
using Alvovio.Logging;
using Alvovio.Logging.Utility;
using Alvovio.Resources;

using RSA = System.Security.Cryptography.RSA;
using Win32Exception = System.ComponentModel.Win32Exception;
using MX = Mono.Security.X509;

namespace Alvovio.VELMERIX.ManagementServices.LocalInstall
{
    /// <summary>
    /// Class that helps to operate certificate actions, the certificate functions are mostly implemented
    /// in this class. 
    /// </summary>
    public class Certificate
    {
        /// <summary>
        /// CRYPT_DATA_BLOB structure used by the crypto32.dll functions.
        /// </summary>
        public struct CRYPT_DATA_BLOB
        {
            public int cbData;
            public IntPtr pbData;
        };

        const uint CERT_SYSTEM_STORE_LOCATION_SHIFT = 16;
        const uint CERT_SYSTEM_STORE_CURRENT_USER_ID = 1;
        const uint CERT_SYSTEM_STORE_LOCAL_MACHINE_ID = 2;
        const uint CERT_SYSTEM_STORE_CURRENT_USER = 0x00010000;
        const uint CERT_SYSTEM_STORE_LOCAL_MACHINE = 0x00020000;
        const uint CRYPT_EXPORTABLE = 0x00000001;
        const uint CRYPT_USER_PROTECTED = 0x00000002;
        const uint CRYPT_MACHINE_KEYSET = 0x00000020;
        const uint CRYPT_USER_KEYSET = 0x00001000;

        /// <summary>
        /// Default logger for the class.
        /// </summary>
        private static ClassLogger _log = null;

        /// <summary>
        /// Native method PFXIsPFXBlob in the crypto32.dll library
        /// </summary>
        /// <param name="pPFX">input parameter of type CRYPT_DATA_BLOB</param>
        /// <returns>true if it is a pfx file, otherwise return false</returns>
        [DllImport("Crypt32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool PFXIsPFXBlob(ref CRYPT_DATA_BLOB pPFX);

        /// <summary>
        /// Native method PFXImportCertStore using crypto api to manipulate the certificate store
        /// </summary>
        /// <param name="pPFX">input parameter of type CRYPT_DATA_BLOB</param>
        /// <param name="passwd">password protects the pfx file</param>
        /// <param name="dwFlags">flag</param>
        /// <returns>an IntPtr identifying a certificate store.</returns>
        [DllImport("Crypt32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr PFXImportCertStore(
            ref CRYPT_DATA_BLOB pPFX,
            [MarshalAs(UnmanagedType.LPWStr)]
            String passwd,
            UInt32 dwFlags);
        
        /// <summary>
        /// Native method CertEnumCertificatesInStore 
        /// </summary>
        /// <param name="hCertStore">handle of the certificate store</param>
        /// <param name="hCertCntxt">previous certificate context, or NULL</param>
        /// <returns>Returns the first certificate in a store if hCertCntxt is NULL, otherwise returns the certificate following the secified certificate</returns>
        [DllImport("Crypt32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr CertEnumCertificatesInStore(
            IntPtr hCertStore,
            IntPtr hCertCntxt);

        [DllImport("Crypt32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int CertUnregisterSystemStore(
            [MarshalAs(UnmanagedType.LPWStr)]String SystemStoreName,
            UInt32 dwFlags);

        /// <summary>
        /// Reads a file into a byte array.
        /// </summary>
        /// <param name="name">Name of the file.</param>
        /// <returns>The content of the file.</returns>
        private static byte[] ReadFileAsBytes(string name)
        {
            try
            {
                return File.ReadAllBytes(name);
            }
            catch (Exception e)
            {
                Log.Error(e, "ReadFileAsBytes failed {0}", name);
                throw;
            }
        }

        /// <summary>
        /// create a pkcs12 file from cert, key and the root cert files.
        /// </summary>
        /// <param name="cert">cert file</param>
        /// <param name="key">key used to sign the cert</param>
        /// <param name="rootcert">root cert </param>
        /// <param name="outfile">the name of the output pfx file</param>
        /// <param name="passwd">password for cert</param>
        /// <param name="passFile">File with private key password</param>
        /// <returns>true if succeed, otherwise false</returns>
        public static bool CreatePKCS12FileWithRootCert(string cert, string key, string rootcert, string outfile, string passwd, string passFile)
        {
            // Empty arguments fall back to fixed defaults under C:\ca. Null arguments are passed
            // through unchanged.
            if (cert == "") cert = @"C:\ca\cacert.pem";
            if (key == "") key = @"C:\ca\private\cakey.pem";
            if (rootcert == "") rootcert = @"C:\ca\cacert.pem";
            if (outfile == "") outfile = @"C:\ca\cacert.p12";
            if (passwd == "") passwd = "password";

            try
            {
                int result = CertificateLibrary.ExportToPKCS12FileWithRootCertificate(cert, key, rootcert, outfile, passwd, passFile);
                // The library returns a positive value on success. Zero or a negative value, or
                // any exception, is reported as false.
                if (result > 0) return true;
                else return false;
            }
            catch (Exception e)
            {
                Log.Error(e, "CreatePKCS12FileWithRootCert failed");
                return false;
            }
        }

        private static bool UpdateAppSettings(ServiceType reqType, string subject,
                                                string storeCertSerial, string storeCertThumb)
        {
            string installPath = GetInstallDirectory();
            return UpdateAppSettings(reqType, subject, storeCertSerial, storeCertThumb, installPath);
        }

        private static bool UpdateAppSettings(ServiceType reqType, string subject,
                                                string storeCertSerial, string storeCertThumb,
                                                string installPath)
        {
            bool success = false;
            try
            {
                string component = ComponentFromCertSubject(subject);

                Log.Message(
                        "UpdateAppSettings - Certificate [{0}] - [{1}], serial [{2}], Thumb [{3}], Path [{4}]",
                        subject, component, storeCertSerial, storeCertThumb, installPath
                    );

                // For EncryptionManagementService, the console's own config also receives the
                // certificate details. The result of that write is ignored, and only the write to
                // the service's own config decides success.
                if (reqType == ServiceType.ManagementServices)
                {
                    string VRTGAgentConfigFile;
                    VRTGAgentConfigFile = Path.Combine(installPath, "Certificate Management Console", "Alvovio.VELMERIX.ManagementServices.exe.config");
                    UpdateAppConfigSettings(subject, storeCertSerial, storeCertThumb, VRTGAgentConfigFile, reqType);
                }

                string AppConfigfile = GetAppConfigFileName(reqType, installPath);
                success =  UpdateAppConfigSettings(subject, storeCertSerial, storeCertThumb, AppConfigfile, reqType);
            }
            catch (Exception e)
            {
                Log.Error(e, "UpdateAppSettings failed: subject [{0}], serial [{1}], Thumb [{2}], path [{3}]",
                            subject, storeCertSerial, storeCertThumb, installPath);
                success =  false;
            }

            return success;
        }

        private static string ComponentFromCertSubject(string subject)
        {
            const string componentsAsCN = "CN=";
            // The component is the text between the first "CN=" and the next comma, or the end.
            // For "CN=DPS.HOST-1,OU=x" this gives "DPS.HOST-1". A subject with no CN is returned
            // whole.
            int startIndex = subject.IndexOf(componentsAsCN);

           if (startIndex >= 0)
            {
                startIndex += componentsAsCN.Length;

                const char componentDelimiter = ',';
                int endIndex = (subject + componentDelimiter).IndexOf(componentDelimiter, startIndex);

                if (endIndex >= 0)
                {
                    string component = subject.Substring(startIndex, endIndex - startIndex);
                    return component;
                }
            }

            return subject;
        }

        private static bool UpdateAppConfigSettings(string subject, string storeCertSerial, string storeCertThumb,
                                                string appFile, ServiceType serviceType)
        {
            try
            {
                string component = ComponentFromCertSubject(subject);

                Log.Message(
                        "UpdateAppConfigSettings - Loading App.config [{0}] for certificate [{1}] - [{2}], serial [{3}], Thumb [{4}], ServiceType [{5}]",
                        appFile, subject, component, storeCertSerial, storeCertThumb, serviceType
                );

                XmlDocument xdoc = new XmlDocument();
                // Clearing XmlResolver stops DTDs and external entities in the config file from
                // being fetched while it loads.
                xdoc.XmlResolver = null;
                xdoc.Load(appFile);

                Log.Message("UpdateAppConfigSettings - App.config Loaded [{0}]", appFile);
        
                AppConfigKeyNames KeyNames = new AppConfigKeyNames(serviceType);

                // If appSettings is missing, it is created under configuration. A file without a
                // configuration element fails here with a null reference and ends up in the catch
                // below, returning false.
                XmlElement node = (XmlElement)xdoc.SelectSingleNode("/configuration/appSettings");
                if (node == null)
                {
                    node = xdoc.CreateElement("appSettings");
                    XmlElement configurationNode = (XmlElement)xdoc.SelectSingleNode("/configuration");
                    configurationNode.AppendChild(node);
                }
                else
                {
                    XmlNodeList list;                        

                    // SelectNodes returns a snapshot list, so removing matching nodes while
                    // iterating does not skip entries. Every existing copy of the four keys is
                    // dropped so that each key appears exactly once after the writes below.
                    list = node.SelectNodes("add");
                    foreach(XmlNode keyNode in list)
                    {
                        if(keyNode.Attributes.GetNamedItem("key") != null)
                        {
                            if((keyNode.Attributes.GetNamedItem("key").Value == KeyNames.CertificateStore) ||
                               (keyNode.Attributes.GetNamedItem("key").Value == KeyNames.CertificateSubject) ||
                               (keyNode.Attributes.GetNamedItem("key").Value == KeyNames.CertificateSerial) ||
                               (keyNode.Attributes.GetNamedItem("key").Value == KeyNames.CertificateFingerprint)
                              )
                            {
                                XmlNode parentNode = keyNode.ParentNode;
                                parentNode.RemoveChild(keyNode);
                            }
                        }
                    }
                }
                
                // The four entries are always rewritten together, so subject, serial and
                // fingerprint never come from different certificates. The store value is fixed to
                // the components store, which is the only store LoadInstallPKCS12FileInternal
                // installs into.
                node = xdoc.CreateElement("add");
                XmlElement appSettingsNode = (XmlElement)xdoc.SelectSingleNode("configuration/appSettings");
                appSettingsNode.AppendChild(node);
                node.SetAttribute("key", KeyNames.CertificateStore);
                node.SetAttribute("value", "Alvovio_Components");
                    
                node = xdoc.CreateElement("add");
                appSettingsNode = (XmlElement)xdoc.SelectSingleNode("configuration/appSettings");
                appSettingsNode.AppendChild(node);
                node.SetAttribute("key", KeyNames.CertificateSubject);
                node.SetAttribute("value", component);
                    
                node = xdoc.CreateElement("add");
                appSettingsNode = (XmlElement)xdoc.SelectSingleNode("configuration/appSettings");
                appSettingsNode.AppendChild(node);
                node.SetAttribute("key", KeyNames.CertificateSerial);
                node.SetAttribute("value", storeCertSerial);

                node = xdoc.CreateElement("add");
                appSettingsNode = (XmlElement)xdoc.SelectSingleNode("configuration/appSettings");
                appSettingsNode.AppendChild(node);
                node.SetAttribute("key", KeyNames.CertificateFingerprint);
                node.SetAttribute("value", storeCertThumb);

                xdoc.Save(appFile);

                return true;
            }
            catch (Exception e)
            {
                bool fileExists = true;

                // A missing config file is only expected for EncryptionManagementService, so in
                // that case the failure is logged as a warning. For every other type, or when the
                // file exists, it is logged as an error. The method still returns false either
                // way.
                if(serviceType == ServiceType.ManagementServices)
                {
                    fileExists = File.Exists(appFile);
                }

                if (fileExists)
                {
                    Log.Error(e, "UpdateAppConfigSettings failed: subject [{0}], serial [{1}], Thumb [{2}], file [{3}]", 
                                subject, storeCertSerial, storeCertThumb, appFile);
                }
                else
                {
                    Log.Warning("UpdateAppConfigSettings failed: subject [{0}], serial [{1}], Thumb [{2}], file [{3}], Message: [{4}]", 
                                subject, storeCertSerial, storeCertThumb, appFile, e.Message);
                }

                return false;
            }
        }

        enum CheckType { File, CertSubject };

        /// <summary>
        /// The rule is that a certificate or file must name both the requested component and this
        /// machine. For a file, the expected form is Component.Host.rest, as in
        /// "DPS.HOST.domain.p12": the prefix plus one period is skipped and the host runs to the
        /// next period. For a subject it is "CN=Component.Host-…,", and the host runs to the first
        /// comma, or to its end. Ignore (CertStore) requests skip every check.
        /// </summary>
        private static bool checkHostandComponent(string name, ServiceType reqType, out string errMsg)
        {
            bool success = false;
            int index = 0;
            int length = 0;
            CheckType ChkType = CheckType.File;

            if (reqType == ServiceType.Ignore)
            {
                success = true;
                errMsg = String.Empty;
                Log.Verbose("checkHostandComponent: name [{0}], service type [{1}], returns [{2}]", name, reqType, success);
                return success;
            }

            Log.Verbose("checkHostandComponent: name [{0}], service type [{1}]", name, reqType);

            /* For PKCS12 files, extract the netbios name; the file will have names like this: DPSService.hostname.fulldomainname.zzz */
            /* For certificates, extract the subject's CommonName; the certificate subject will have names with CN=AppServerService.NetbiosOrFQDNmachinename-123456789-ABCD, */
            if (name.StartsWith("CN=", StringComparison.InvariantCulture))
            {
                // Only the leading "CN=" is stripped. The host is later cut at the first comma, so
                // only the CN part is compared.
                name = name.Substring(3, name.Length - 3);
                ChkType = CheckType.CertSubject;
            }
            else
            {
                index = (name.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                length = name.Length - index;
                name = name.Substring(index, length);
            }

            bool componentMatch = false;
            if (reqType == ServiceType.CCSManager && name.StartsWith(ServiceType.CCSManager.ToString(), StringComparison.InvariantCultureIgnoreCase))
            {
                // "CCSManager" gives index 11, the first character after "CCSManager.".
                index = (ServiceType.CCSManager.ToString()).Length + 1;// +1 because of the period.
                componentMatch = true;
            }
            else if (reqType == ServiceType.CCSManager && name.StartsWith(MgtServicesResources.DPS, StringComparison.InvariantCultureIgnoreCase))
            {
                index = (MgtServicesResources.DPS).Length + 1;
                componentMatch = true;
            }
            else if (reqType == ServiceType.AppServer && name.StartsWith(ServiceType.AppServer.ToString(), StringComparison.InvariantCultureIgnoreCase))
            {
                index = (ServiceType.AppServer.ToString()).Length + 1;// +1 because of the period.
                componentMatch = true;
            }
            else if (reqType == ServiceType.WebServices && name.StartsWith(ServiceType.WebServices.ToString(), StringComparison.InvariantCultureIgnoreCase))
            {
                index = (ServiceType.WebServices.ToString()).Length + 1;// +1 because of the period.
                componentMatch = true;
            }
            else if (reqType == ServiceType.ManagementServices && name.StartsWith(ServiceType.ManagementServices.ToString(), StringComparison.InvariantCultureIgnoreCase))
            {
                index = (ServiceType.ManagementServices.ToString()).Length + 1;// +1 because of the period.
                componentMatch = true;
            }
            else if (reqType == ServiceType.AppServerSSL)
            {
                if (ChkType == CheckType.File)
                {
                    if (name.StartsWith(ServiceType.AppServerSSL.ToString(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        index = ServiceType.AppServerSSL.ToString().Length + 1; // +1 because of the period.
                        componentMatch = true;
                    }
                }
                else
                {
                    componentMatch = true;
                }
            }

            if (!componentMatch)
            {
                Log.Error("checkHostandComponent: name [{0}], service type [{1}], returns [{2}] (component names don't match)", name, reqType, success);
                
                success = false;
                errMsg = string.Format(MgtServicesResources.CERT_TYPE_DOESNT_MATCH_CERT, reqType, name);
                return success;
            }

            // Extract NetBios machine name
            if (ChkType == CheckType.File)
            {
                // In "DPS.HOST.domain.p12", the next period from index 4 is at 8, so the length
                // is 4 and the result is "HOST". A file name with no period after the prefix
                // names no host: the empty name matches no machine.
                length = Math.Max(name.IndexOf(".", index) - index, 0);
            }
            else
            {
                // With no comma in the subject, the host runs to its end.
                length = (name + ",").IndexOf(",") - index;
            }
            string netBiosName = name.Substring(index, length);

            // Compare with this machine's NetBios name
            string LocalMachineNetbiosName = System.Environment.MachineName;
            
            // If we're retrieve subject, we have name like this                        
            //  1. HOST-CA-11269-6507    -> HOST-CA
            //  2. HOST.domain-11276-2539 -> HOST_domain  
            // Now we need to replace illegal chars for subject to same representation.

            if (ChkType != CheckType.File)
            {
                // Subjects hold the machine name after CertUtils character replacement. The local
                // name gets the same replacement so that both sides compare in one form, while
                // file names are compared unchanged. The comparison ignores case through ToUpper.
                LocalMachineNetbiosName = CertUtils.ReplaceInvalidCharactersForCertificateSubject(LocalMachineNetbiosName);
            }
            if (netBiosName.ToUpper() == LocalMachineNetbiosName.ToUpper())
            {
                success = true;
                errMsg = string.Empty;
                Log.Verbose("checkHostandComponent: name [{0}], service type [{1}], returns [{2}]", name, reqType, success);
            }
            else
            {
                success = false;
                errMsg = string.Format(MgtServicesResources.CERT_TYPE_DOESNT_MATCH_REQUEST, 
                                reqType, netBiosName, LocalMachineNetbiosName, Environment.MachineName);
                Log.Error("CheckHostAndComponent failed: NetBiosName = [{0}] : Machine netbios name = [{1}] ({2}), service type [{3}], returns [{4}]",
                            netBiosName, Environment.MachineName, LocalMachineNetbiosName, reqType, success);
            }
            return success;
        }

        /// <summary>
        /// Install certificates to Local Machine.
        /// </summary>
        /// <param name="path">File path to the pfx file</param>
        /// <param name="passwd">The password that protects the pfx file</param>
        /// <param name="reqType">Service type (see ManagementServices.CertificateActionHelper.ServiceType enum: i.e. 1-DPS 2-AppServer, 0=CertStore)</param>
        /// <returns>Status messages for the installed certificates</returns>
        public static List<string> LoadInstallPKCS12File(string path, string passwd, ServiceType reqType)
        {
            return LoadInstallPKCS12File(path, passwd, reqType, null);
        }

        /// <summary>
        /// Install certificates to Local Machine.
        /// </summary>
        /// <param name="path">File path to the pfx file</param>
        /// <param name="passwd">The password that protects the pfx file</param>
        /// <param name="reqType">Service type (see ManagementServices.CertificateActionHelper.ServiceType enum: i.e. 1-DPS 2-AppServer, 0=CertStore)</param>
        /// <param name="installPath">String path to the component that the certificates are being installed on.
        ///                           This is typically passed in by IIM, which queries the registry to determine this value.</param>
        /// <returns>Status messages for the installed certificates</returns>
        public static List<string> LoadInstallPKCS12File(string path, string passwd, int reqType, string installPath)
        {
            return LoadInstallPKCS12File(path, passwd, (ServiceType)reqType, installPath);
        }
        
        /// <summary>
        /// Install certificates to Local Machine.
        /// </summary>
        /// <param name="path">File path to the pfx file</param>
        /// <param name="passwd">The password that protects the pfx file</param>
        /// <param name="reqType">Service type (see ManagementServices.CertificateActionHelper.ServiceType enum: i.e. 1-DPS 2-AppServer, 0=CertStore)</param>
        /// <param name="installPath">String path to the component that the certificates are being installed on.
        ///                           This is typically passed in by IIM, which queries the registry to determine this value.</param>
        /// <returns>Status messages for the installed certificates</returns>
        public static List<string> LoadInstallPKCS12File(string path, string passwd, ServiceType reqType, string installPath)
        {
            return LoadInstallPKCS12File(path, passwd, reqType, installPath, -1);
        }

        /// <summary>
        /// Install certificates to Local Machine.
        /// </summary>
        /// <param name="path">File path to the pfx file</param>
        /// <param name="passwd">The password that protects the pfx file</param>
        /// <param name="reqType">Service type (see ManagementServices.CertificateActionHelper.ServiceType enum: i.e. 1-DPS 2-AppServer, 0=CertStore)</param>
        /// <param name="installPath">String path to the component that the certificates are being installed on.
        ///                           This is typically passed in by IIM, which queries the registry to determine this value.</param>
        /// <param name="sslPort">Port to register the cert with if the service type is AppserverSSL.</param>
        /// <returns>Status messages for the installed certificates</returns>
        public static List<string> LoadInstallPKCS12File(string path, string passwd, int reqType, string installPath, int sslPort)
        {
            return LoadInstallPKCS12File(path, passwd, (ServiceType)reqType, installPath, sslPort);
        }

        /// <summary>
        /// Install certificates to Local Machine.
        /// </summary>
        /// <param name="path">File path to the pfx file</param>
        /// <param name="passwd">The password that protects the pfx file</param>
        /// <param name="reqType">Service type (see ManagementServices.CertificateActionHelper.ServiceType enum: i.e. 1-DPS 2-AppServer, 0=CertStore)</param>
        /// <param name="installPath">String path to the component that the certificates are being installed on.
        ///                           This is typically passed in by IIM, which queries the registry to determine this value.</param>
        /// <param name="sslPort">Port to register the cert with if the service type is AppserverSSL.</param>
        /// <returns>Status messages for the installed certificates</returns>
        public static List<string> LoadInstallPKCS12File(string path, string passwd, ServiceType reqType, string installPath, int sslPort)
        {
            List<string> textList = LoadInstallPKCS12FileInternal(path, passwd, reqType, installPath, sslPort);

            Log.Message("LoadInstallPKCS12File: installed certificate from file [{0}], type [{1}], service path [{2}], port [{3}]", 
                            path, reqType, installPath, sslPort);
            return textList;
        }
            
        /// <summary>
        /// Install certificates to Local Machine.
        /// </summary>
        /// <param name="path">File path to the pfx file</param>
        /// <param name="passwd">The password that protects the pfx file</param>
        /// <param name="reqType">Service type (see ManagementServices.CertificateActionHelper.ServiceType enum: i.e. 1-DPS 2-AppServer, 0=CertStore)</param>
        /// <returns>Status messages for the installed certificates</returns>
        private static List<string> LoadInstallPKCS12FileInternal(string path, string passwd, ServiceType reqType, string installPath, int sslPort)
        {
            Log.Message("LoadInstallPKCS12FileInternal: installing certificate from file [{0}], type [{1}], service path [{2}], port [{3}]",
                            path, reqType, installPath, sslPort);
            List<string> textList = new List<string>();

            List<X509Certificate2> certificates;

            if (!File.Exists(path))
            {
                Log.Error(MgtServicesResources.FILE_NOT_FOUND, path);
                throw new FileNotFoundException(string.Format(MgtServicesResources.FILE_NOT_FOUND, path));
            }

            // check to see if it is a match & is trusted
            string errMsg;

            if (!checkHostandComponent(path, reqType, out errMsg))
            {
                Log.Error("{0}", errMsg);
                throw new ApplicationException(errMsg);
            }

            /* read the file and make sure it is a valid pfx file */
            byte[] buf = ReadFileAsBytes(path);

            // An empty file is rejected before any native memory is allocated, because a
            // zero-length blob is never a valid PFX.
            if (null == buf || 0 == buf.Length)
            {
                string error = string.Format(MgtServicesResources.INVALID_PFX_BLOB, path);
                Log.Error("PFX file is empty: {0}", error);
                throw new ApplicationException(error);
            }

            // validate blob is a valid pfx file, if not return failed
            if (X509Certificate2.GetCertContentType(buf) != X509ContentType.Pfx)
            {
                string error = string.Format(MgtServicesResources.INVALID_PFX_BLOB, path);
                Log.Error("{0}", error);
                throw new ApplicationException(error);
            }

            try
            {
                // Every certificate of the file, read as the certificate library reads a PKCS#12
                // file: the keyed one with its private key (exportable), then its chain. A wrong
                // password throws.
                certificates = new List<X509Certificate2>(CertificateOperations.GetCertificatesFromPKCS12File(buf, passwd));
            }
            catch (Exception exception)
            {
                Log.Error(exception, "LoadInstallPKCS12FileInternal - reading the PKCS#12 file failed");
                throw;
            }

            try
            {
                foreach (X509Certificate2 cert in certificates)
                {
                    // The CA root found in the PKCS#12 file goes to the machine Root store and
                    // skips the private key, host and app.config checks below, because it has no
                    // key and carries no component name. The match is a case-sensitive prefix on
                    // the subject, while CheckPKCS12File and InstallCertificate use Contains for
                    // the same name.
                    if (cert.Subject.StartsWith("CN=SYVENOR-C1-ROOT"))
                    {
                        X509Store rootStore = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
                        rootStore.Open(OpenFlags.ReadWrite);
                        try
                        {
                            rootStore.Add(cert);
                        }
                        finally
                        {
                            rootStore.Close();
                        }

                        textList.Add(string.Format(LocalizableResources.TEXT_CERT_INSTALLED,
                                        cert.Subject, cert.SerialNumber, cert.Thumbprint));

                        continue;
                    }

                    // check to see if the pkcs12 file actually has a private key, and that the service type matches our cert      
                    if (!cert.HasPrivateKey)
                    {
                        string error = string.Format(MgtServicesResources.CERT_MUST_HAVE_PRIVATE_KEY, cert.Subject, path);
                        Log.Error("{0}", error);
                        throw new ApplicationException(error);
                    }

                    if (!checkHostandComponent(cert.Subject, reqType, out errMsg))
                    {
                        Log.Error("{0}", errMsg);
                        // Clean up the private key that we imported since it won't be cleaned up later at the end of this routine */
                        if (cert.HasPrivateKey)
                        {
                            CertificateOperations.DeletePrivateKeyContainer(cert, false);
                        }
                        throw new ApplicationException(errMsg);
                    }

                    X509Store componentsStore = new X509Store("Alvovio_Components", StoreLocation.LocalMachine);
                    componentsStore.Open(OpenFlags.ReadWrite);

                    try
                    {
                        // A copy, as Windows hands out; Mono's is the store's own list, which
                        // Remove below changes.
                        X509Certificate2Collection certs = new X509Certificate2Collection(componentsStore.Certificates);
                        foreach (X509Certificate2 existing in certs)
                        {
                            // An entry counts as a duplicate only when subject, serial and
                            // thumbprint all match. A renewed certificate with the same subject
                            // but a new serial is left in the store next to the new one. The
                            // app.config entries written later decide which one a service uses.
                            bool result = existing.SubjectName.Name.Equals(cert.SubjectName.Name)
                                && existing.SerialNumber.Equals(cert.SerialNumber)
                                && existing.Thumbprint.Equals(cert.Thumbprint);
                            if (result)
                            {
                                Log.Warning("LoadInstallPKCS12FileInternal: Certificate [{0}], serial [{1}], thumbprint [{2}] is already installed, deleting...", 
                                            cert.SubjectName.Name, cert.SerialNumber, cert.Thumbprint);
                                try
                                {
                                    // The existing copy is removed and its key container deleted
                                    // before the import. Adding the same thumbprint again would
                                    // otherwise leave the store entry bound to the old key
                                    // container. A failure is only logged so the new certificate
                                    // is still installed.
                                    componentsStore.Remove(existing);

                                    /* if this certificate has private key we will need to delete them too */
                                    if (existing.HasPrivateKey)
                                    {
                                        Log.Message("LoadInstallPKCS12FileInternal: Deleting the certificate [{0}] private key", 
                                                    new CertificateLogHelper(existing));
                                        CertificateOperations.DeletePrivateKeyContainer(existing, false);
                                    }
                                }
                                catch (Exception e)
                                {
                                    Log.Error(e, "LoadInstallPKCS12FileInternal: failed to delete existing certificate [{0}], serial [{1}], thumbprint [{2}]",
                                        existing.SubjectName.Name, existing.SerialNumber, existing.Thumbprint);
                                    // ignore this, since this may not affect the current installation.
                                }
                            }
                        }                    
                        
                        // Mono's X509Store.Add keeps no private key; its own store keeps the
                        // certificate's key in a machine key container that goes with it.
                        MX.X509Certificate monoCert = new MX.X509Certificate(cert.RawData);
                        monoCert.RSA = (RSA)cert.PrivateKey;
                        MX.X509StoreManager.LocalMachine.Open(componentsStore.Name, true).Import(monoCert);
                    }
                    finally
                    {
                        componentsStore.Close();
                    }

                    // With no installPath, the directory is taken from the running executable's
                    // parent. Callers such as CreateAndInstallCertificate pass the component
                    // directory explicitly.
                    if (null == installPath)
                    {
                        UpdateAppSettings(reqType, cert.Subject, cert.SerialNumber, cert.Thumbprint);
                    }
                    else
                    {
                        UpdateAppSettings(reqType, cert.Subject, cert.SerialNumber, cert.Thumbprint, installPath);
                    }

                    textList.Add(string.Format(LocalizableResources.TEXT_CERT_INSTALLED,
                                cert.Subject, cert.SerialNumber, cert.Thumbprint));

                    // SSL binding only happens after the certificate is in the store and
                    // app.config is updated. A bad port or failed binding only adds a status line;
                    // the install itself is not rolled back and nothing is thrown.
                    if (reqType == ServiceType.AppServerSSL)
                    {
                        // HTTP.sys ports are 16-bit, so 1..65535 is accepted. The -1 that the
                        // shorter overloads pass always lands here, adding TEXT_HTTPS_PORT_INVALID
                        // for AppServerSSL.
                        if( (sslPort <= 0) || 
                            (sslPort > UInt16.MaxValue) )
                        {
                            Log.Error("LoadInstallPKCS12FileInternal: ServiceType is AppServerSSL but supplied port ({0}) is not within the allowed range; SSL registration cannot occur.", sslPort);
                            textList.Add(string.Format(LocalizableResources.TEXT_HTTPS_PORT_INVALID, sslPort));
                        }
                        else
                        {
                            // We need to cleanup existing SSL registration, since if the thumbprint has changed our entry will now be
                            // out of sync (and not work!).
                            // We use the local host address, since this will be used for internal communication.

                            if (SSLRegistrationHelper.RemoveSSLRegistration(
                                        SSLRegistrationHelper.LocalHostAddress,
                                        (UInt16)sslPort))
                            {
                                if( !SSLRegistrationHelper.AddSSLRegistration(
                                    SSLRegistrationHelper.LocalHostAddress,
                                    (UInt16)sslPort,
                                    "Alvovio_Components",
                                    cert.GetCertHash()))
                                {
                                    Log.Error("LoadInstallPKCS12FileInternal: Failed to register SSL certificate with SSL port [{0}].", sslPort);
                                    textList.Add(string.Format(LocalizableResources.TEXT_HTTPS_FAILED_REG, sslPort));
                                }
                                else
                                {
                                    textList.Add(string.Format(LocalizableResources.TEXT_HTTPS_REGISTERED, sslPort));
                                }
                            }
                            else
                            {
                                Log.Error("LoadInstallPKCS12FileInternal: Failed to remove existing SSL certificate registration [{0}].", sslPort);
                                textList.Add(string.Format(LocalizableResources.TEXT_HTTPS_FAILED_UNREG, sslPort));
                            }
                        }
                    }
                } /* foreach - more certificates from the file */
            }
            catch (Exception e)
            {
                Log.Error(e, "LoadInstallPKCS12FileInternal failed, file: {0}", path);
                throw;
            }

            return textList;
        }

        /// <summary>
        /// Check certificate file against a service type.
        /// </summary>
        /// <param name="path">File path to the pfx file</param>
        /// <param name="passwd">The password that protects the pfx file</param>
        /// <param name="reqType">Service type (see ManagementServices.CertificateActionHelper.ServiceType enum: i.e. 1-DPS 2-AppServer, 0=CertStore)</param>
        /// <param name="status">Status</param>
        /// <returns>True if check successfully, otherwise false</returns>
        public static bool CheckPKCS12File(string path, string passwd, int reqType, out string status)
        {
            return CheckPKCS12File(path, passwd, (ServiceType)reqType, out status);
        }
        
        /// <summary>
        /// Check certificate file against a service type.
        /// </summary>
        /// <param name="path">File path to the pfx file</param>
        /// <param name="passwd">The password that protects the pfx file</param>
        /// <param name="reqType">Service type (see ManagementServices.CertificateActionHelper.ServiceType enum: i.e. 1-DPS 2-AppServer, 0=CertStore)</param>
        /// <param name="status">Status</param>
        /// <returns>True if check successfully, otherwise false</returns>
        public static bool CheckPKCS12File(string path, string passwd, ServiceType reqType, out string status)
        {
            List<X509Certificate2> certificates;

            if (!File.Exists(path))
            {
                Log.Error(MgtServicesResources.FILE_NOT_FOUND, path);
                status = string.Format(MgtServicesResources.FILE_NOT_FOUND, path);
                return false;
            }

            // check to see if it is a match & is trusted
            if (!checkHostandComponent(path, reqType, out status))
            {
                Log.Error("{0}", status);
                return false;
            }

            /* read the file and make sure it is a valid pfx file */
            byte[] buf = ReadFileAsBytes(path);

            if( null == buf || 0 == buf.Length )
            {
                Log.Error(MgtServicesResources.CANT_READ_FILE, path);
                status = string.Format(MgtServicesResources.CANT_READ_FILE, path);
                return false;
            }

            // validate blob is a valid pfx file, if not return failed
            if (X509Certificate2.GetCertContentType(buf) != X509ContentType.Pfx)
            {
                string error = string.Format(MgtServicesResources.INVALID_PFX_BLOB, path);
                Log.Error("{0}", error);
                status = error;
                return false;
            }

            try
            {
                // Every certificate of the file, as LoadInstallPKCS12FileInternal reads it. A wrong
                // password throws.
                certificates = new List<X509Certificate2>(CertificateOperations.GetCertificatesFromPKCS12File(buf, passwd));
            }
            catch (Exception exception)
            {
                Log.Error(exception, "CheckPKCS12File - reading the PKCS#12 file failed");
                status = string.Format(MgtServicesResources.CANT_READ_FILE, path);
                return false;
            }

            try
            {
                foreach (X509Certificate2 cert in certificates)
                {
                    try
                    {

                        if (!cert.Subject.Contains("SYVENOR-C1-ROOT"))
                        {
                            // check to see if the pkcs12 file actually has a private key, and that the service type matches our cert      
                            if (!cert.HasPrivateKey)
                            {
                                status = string.Format(MgtServicesResources.CERT_MUST_HAVE_PRIVATE_KEY, cert.Subject, path);
                                Log.Error("{0}", status);
                                return false;
                            }

                            if (!checkHostandComponent(cert.Subject, reqType, out status))
                            {
                                Log.Error("{0}", status);
                                return false;
                            }
                        }
                    }
                    finally
                    {
                        // This runs for every certificate, including one that passed all checks,
                        // because a check must not leave the keys that reading the file
                        // persisted. A failure here is only logged, so it never turns a successful
                        // check into a failed one.
                        if (cert.HasPrivateKey)
                        {
                            // Clean up the private key that we imported since it won't be cleaned up later at the end of this routine */
                            try
                            {
                                CertificateOperations.DeletePrivateKeyContainer(cert, false);
                            }
                            catch (Exception e)
                            {
                                Log.Error(e, "CheckPKCS12File - failed to delete key container for certificate '{0}', file: {1}", cert.Subject, path);
                            }
                        }
                    }
                }                    
                
                status = MgtServicesResources.SUCCESS;
                return true;
            }
            catch (Exception e)
            {
                Log.Error(e, "CheckPKCS12File failed, file: {0}", path);
                status = string.Format(MgtServicesResources.ERROR_PROCESSING_CERT, e);
                return false;
            }
        }

        /// <summary>
        /// An empty, null or unparsable value gives the default. Parsing ignores case, so
        /// "localmachine" is accepted. A parse failure is only logged.
        /// </summary>
        private static StoreLocation ReadConfigStoreLocation(string CertStoreLocation, StoreLocation defaultStoreLocation)
        {
            StoreLocation StoreCertLocation = defaultStoreLocation;

            if (!string.IsNullOrEmpty(CertStoreLocation))
            {
                try
                {
                    StoreCertLocation = (StoreLocation)Enum.Parse(typeof(StoreLocation), CertStoreLocation, true);
                }
                catch (Exception e)
                {
                    MyLogging.Log.Error(e, "ReadConfigStoreLocation - failed to parse store location ({0})", CertStoreLocation);
                }
            }

            MyLogging.Log.Verbose("ReadConfigStoreLocation - parsing store location string [{0}] returns [{1}]", CertStoreLocation, StoreCertLocation);

            return StoreCertLocation;
        }

        /// <summary>
        /// Returns the root certificate for a given certificate
        /// </summary>
        /// <param name="x509">Certificate to get root for</param>
        /// <returns>the root certificate</returns>
        private static X509Certificate2 GetRootCertificate(X509Certificate2 x509)
        {
            // This should be the top most certificate. However, this store get built with all certs, so we need
            // to omit that by comaparing Subject names
            X509Certificate2 rootCert = null;

            X509Chain chain = new X509Chain();
            try
            {
                SetChainValidationSettings(chain);
    
                if (!chain.Build(x509))
                {
                    MyLogging.Log.Error("GetRootCertificate - failed to build chain for the certificate {0}", new CertificateLogHelper(x509));
                }
                else
                {
                    // The chain starts with the root certificate at the end, so we want the last element
                    X509ChainElementCollection elements = chain.ChainElements;
                    int count = elements.Count;

                    // ChainElements runs from the leaf at index 0 to the root last. A count of 1
                    // means the certificate is its own root, so null is returned and the uninstall
                    // never deletes a self-signed leaf from the Root store.
                    if (count > 1)
                    {
                        rootCert = elements[--count].Certificate;
                        if(MyLogging.Log.Enabled)
                        {
                            MyLogging.Log.Verbose("For certificate {0} found root {1}", new CertificateLogHelper(x509), new CertificateLogHelper(rootCert));
                        }
                    }
                }
            }
            finally
            {
                // Release everything from the chain
                chain.Reset();
            }

            return rootCert;
        }

        /// <summary>
        /// Returns Global Components Certificate store search parameters.
        /// </summary>
        /// <returns>certificate store search parameters to fetch all Global Components certificates</returns>
        private static CertificateSearchParams GetCertificateSearchParamsCCS()
        {
            CertificateSearchParams sParams;
            sParams = new CertificateSearchParams();
            sParams.StoreLocation = StoreLocation.LocalMachine;
            sParams.StoreName = "Alvovio_Components";
            MyLogging.Log.Verbose("GetCertificateSearchParamsCCS() returns certificate store [{0}], location [{1}]", 
                            sParams.StoreName, sParams.StoreLocation);
            return sParams;
        }

        /// <summary>
        /// Counts all certificates in this root certificate's chain
        /// </summary>
        /// <param name="x509root">root certificate</param>
        /// <returns>count</returns>
        private static int CountRootCertificateReference(X509Certificate2 x509root)
        {
            int count = 0;
            CertificateSearchParams sParams = GetCertificateSearchParamsCCS();

            X509Certificate2Collection certColl = CertificateSearchParams.SearchCertificates(sParams);

            foreach(X509Certificate2 x509 in certColl)
            {
                X509Certificate2 rootCert = GetRootCertificate(x509);
                if (x509root.Equals(rootCert))
                {
                    count++;
                }
            }

            MyLogging.Log.Verbose("Counted {0} references for certificate {1}", count, new CertificateLogHelper(x509root));

            return count;
        }

        /// <summary>
        /// Counts certificates in a given store
        /// </summary>
        /// <param name="sParams">parameters of a given store</param>
        /// <returns>number of certificates in the store</returns>
        private static int CountStoreCertificates(CertificateSearchParams sParams)
        {
            int count = 0;
            X509Certificate2Collection certColl = CertificateSearchParams.SearchCertificates(sParams);

            count = certColl.Count;

            MyLogging.Log.Verbose("Counted {0} references for the certificate store [{1}]", count, sParams.StoreName);

            return count;
        }

        /// <summary>
        /// Delete Components certificate store if it is empty
        /// </summary>
        /// <returns>True: the store has been deleted</returns>
        private static bool DeleteEmptyCertificateStoreCCS()
        {
            bool result = false;

            try
            {
                CertificateSearchParams sParams = GetCertificateSearchParamsCCS();

                result = DeleteEmptyCertificateStore(sParams);
            }
            catch (Exception e)
            {
                result = false;
                MyLogging.Log.Error(e, "DeleteEmptyCertificateStoreCCS() failed");
            }

            return result;
        }

        /// <summary>
        /// delete certificate store if it exists and is empty
        /// </summary>
        /// <param name="sParams">parameters of the store to delete</param>
        /// <returns>True: the store has been deleted</returns>
        private static bool DeleteEmptyCertificateStore(CertificateSearchParams sParams)
        {
            bool result = false;

            int count = CountStoreCertificates(sParams);
            if (count == 0)
            {
                uint storeLocation = (sParams.StoreLocation == StoreLocation.LocalMachine)?
                    CERT_SYSTEM_STORE_LOCAL_MACHINE : CERT_SYSTEM_STORE_CURRENT_USER;

                int returnStatus = CertUnregisterSystemStore(sParams.StoreName, storeLocation);

                // CertUnregisterSystemStore returns nonzero on success. The Win32 error has to be
                // read right after the call, before other code can overwrite it.
                result = returnStatus != 0;
                if( result )
                {
                    MyLogging.Log.Verbose("DeleteEmptyCertificateStore deleted store [{0}], location [{1}].",
                        sParams.StoreName, sParams.StoreLocation);
                }
                else
                {
                    int err = Marshal.GetLastWin32Error();
                    MyLogging.Log.Error(
                        "DeleteEmptyCertificateStore failed to delete store [{0}], location [{1}]. Error: {2}",
                        sParams.StoreName, sParams.StoreLocation, err);
                }
            }
            else
            {
                MyLogging.Log.Verbose("DeleteEmptyCertificateStore did not delete store [{0}], location [{1}]. It is not empty: {2}",
                    sParams.StoreName, sParams.StoreLocation, count);
            }

            return result;
        }
        
        /// <summary>
        /// Removes a specified certificate from the local Root certificate store
        /// </summary>
        /// <param name="x509root">Certificate to remove</param>
        private static bool DeleteRootCertificate(X509Certificate2 x509root)
        {
            bool result = false;
            try
            {
                X509Store store = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
                store.Open(OpenFlags.ReadWrite);
                try
                {
                    // The root's key container, if any, is deleted only after the root has been
                    // removed from the store.
                    store.Remove(x509root);

                    /* if this certificate has private key we will need to delete them too */
                    if (x509root.HasPrivateKey)
                    {
                        Log.Verbose("Deleting certificate [{0}] private key", new CertificateLogHelper(x509root));
                        CertificateOperations.DeletePrivateKeyContainer(x509root, false);
                    }

                    result = true;
                }
                finally
                {
                    store.Close();
                }
            }
            catch (Exception e)
            {
                result = false;
                MyLogging.Log.Error(e, "DeleteRootCertificate [{0}] failed", new CertificateLogHelper(x509root));
            }

            return result;
        }

        /// <summary>
        /// Removes a certificate from MS and message bus
        /// </summary>
        /// <param name="type">Service type (DPS/AppServer/CertifcateStore...)</param>
        /// <param name="installPath">Install path is used to create a key for getting the certificate location.</param>
        /// <returns>A string that notes which cert was deleted. Can be empty.</returns>
        public static string UninstallCertificate(ServiceType type, string installPath)
        {
            string result = string.Empty;

            try
            {
                // get AppConfig settings
                if (string.IsNullOrEmpty(installPath))
                {
                    MyLogging.Log.Verbose("UninstallCertificate: type [{0}], no install path", type);

                    installPath = GetInstallDirectory();
                }

                MyLogging.Log.Verbose("UninstallCertificate: type [{0}], install path [{1}]", type, installPath);

                string AppConfigfile = GetAppConfigFileName(type, installPath);

                ApplicationSettingsReader appConfigSettings = new ApplicationSettingsReader(AppConfigfile);

                int appSettingsCount = appConfigSettings.Count;

                string error = string.Format("appSettings count [{0}] for type [{1}] in file [{2}]", 
                                    appSettingsCount, type, AppConfigfile);

                // An empty or unreadable config aborts the uninstall before any store is touched.
                // This matters because without the recorded subject, serial or thumbprint there is
                // nothing safe to match against.
                if (appSettingsCount > 0)
                {
                    MyLogging.Log.Verbose("{0}", error);
                }
                else
                {
                    if (!File.Exists(AppConfigfile))
                    {
                        error += ", file was not found.";
                    }
                    MyLogging.Log.Error("{0}", error);
                    throw new ApplicationException(error);
                }

                // delete certificate
                CertificateSearchParams sParams = new CertificateSearchParams();

                // read configuration key names for the service type
                Certificate.AppConfigKeyNames KeyNames = new AppConfigKeyNames(type);

                sParams.StoreLocation = ReadConfigStoreLocation(
                                            appConfigSettings[KeyNames.CertificateStoreLocation],
                                            StoreLocation.LocalMachine);
                sParams.StoreName = appConfigSettings[KeyNames.CertificateStore];
                // A config with no store key falls back to the components store, where installs
                // always put certificates. An unparsable location falls back to LocalMachine
                // through ReadConfigStoreLocation.
                if (string.IsNullOrEmpty(sParams.StoreName))
                {
                    sParams.StoreName = "Alvovio_Components";
                }

                MyLogging.Log.Verbose("UninstallCertificate: type [{0}], store [{1}], location [{2}], config file [{3}]",
                                        type, sParams.StoreName, sParams.StoreLocation, AppConfigfile);
                X509Store store = new X509Store(sParams.StoreName, sParams.StoreLocation);
                store.Open(OpenFlags.ReadWrite);
                
                try
                {
                    sParams.SubjectName = appConfigSettings[KeyNames.CertificateSubject];
                    sParams.SerialNumber = appConfigSettings[KeyNames.CertificateSerial];
                    sParams.Thumbprint = appConfigSettings[KeyNames.CertificateFingerprint];
                    // At least one of subject, serial or thumbprint must be set. Otherwise the
                    // search would have no filter and could match any certificate.
                    if( (string.IsNullOrEmpty(sParams.SubjectName)) && 
                        (string.IsNullOrEmpty(sParams.SerialNumber)) &&
                        (string.IsNullOrEmpty(sParams.Thumbprint)) )
                    {
                        error = string.Format(Resources.LocalizableResources.Error_MustHaveProperty,
                                            sParams.SubjectName, sParams.SerialNumber, sParams.Thumbprint);
                        MyLogging.Log.Error("{0}", error);
                        throw new ApplicationException(error);
                    }

                    MyLogging.Log.Verbose("UninstallCertificate: SubjectName [{0}], SerialNumber [{1}], Thumbprint [{2}]",
                                            sParams.SubjectName, sParams.SerialNumber, sParams.Thumbprint);
                    X509Certificate2Collection certColl = CertificateSearchParams.SearchCertificates(store, sParams);
                    // Removal needs exactly one match. Zero means the recorded certificate is
                    // gone, and more than one means the config is ambiguous, so nothing is deleted
                    // in either case.
                    if (1 != certColl.Count)
                    {
                        error = string.Format(Resources.LocalizableResources.Error_MustBeOneCertificate, certColl.Count);
                        MyLogging.Log.Error("{0}", error);
                        throw new ApplicationException(error);
                    }

                    // We got the certificate, we shall process it
                    X509Certificate2 x509 = certColl[0];

                    // Now find Root certificate for it
                    X509Certificate2 root = GetRootCertificate(x509); 
      
                    result = new CertificateLogHelper(x509).ToString();

                    // delete certificate
                    store.Remove(x509);

                    /* if this certificate has private key we will need to delete them too */
                    if (x509.HasPrivateKey)
                    {
                        Log.Verbose("Deleting certificate [{0}] private key", new CertificateLogHelper(x509));
                        CertificateOperations.DeletePrivateKeyContainer(x509, false);
                    }

                    if( null != root )
                    {
                        // We need to delete the Alvovio root certificate too, but only if it isn referenced by other certificates
                        int rootCount = CountRootCertificateReference(root);
                        if (0 == rootCount)
                        {
                            bool rootDeleted = DeleteRootCertificate(root);
                            MyLogging.Log.Verbose("DeleteRootCertificate [{0}] returned [{1}]",
                                          new CertificateLogHelper(root), rootDeleted);
                        }
                    }
               }
               finally
               {
                    store.Close();
               }

                // Just for clean-up, we will delete store if it is empty.
               // We use "Alvovio_Components" store only, as root certificates are stored in "root" store.
               bool deleted = DeleteEmptyCertificateStoreCCS();
               MyLogging.Log.Verbose("DeleteEmptyCertificateStoreCCS returned [{0}]", deleted);
            }
            catch (Exception e)
            {
                MyLogging.Log.Error(e, "UninstallCertificate - type [{0}], install path [{1}] failed", type, installPath);
                throw;
            }

            return result;
        }

        /// <summary>
        /// Uninstalls certificate.
        /// </summary>
        /// <param name="type">ServiceType</param>
        /// <param name="installPath">Install path is used to create a key for getting the certificate location.</param>
        /// <returns>A string that notes which cert was deleted. Can be empty.</returns>
        public static string UninstallCertificate(int type, string installPath)
        {
            return UninstallCertificate((ServiceType)type, installPath);
        }

        /// <summary>
        /// Sets the validation policy of the given chain
        /// </summary>
        protected static void SetChainValidationSettings(X509Chain chain)
        {
            // c1r1 oasis certificate doesn't contain CDP (@see http://en.wikipedia.org/wiki/Certificate_revocation_list), so query might fail by timeout
            // see http://support.microsoft.com/kb/923767 for details
            chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
            chain.ChainPolicy.RevocationFlag = X509RevocationFlag.EntireChain;
            chain.ChainPolicy.VerificationFlags = X509VerificationFlags.NoFlag;
            chain.ChainPolicy.VerificationTime = DateTime.Now;
            // A zero timeout stops any online fetch of missing intermediate certificates, so only
            // certificates in the local stores form the chain.
            chain.ChainPolicy.UrlRetrievalTimeout = new TimeSpan(0, 0, 0);
        }

        /// <summary>
        /// Backs up all (but itself) certificates in the chain to the current directory
        /// </summary>
        /// <param name="x509">a named object</param>
        /// <returns>true if succeeds</returns>
        public static bool BackupChainCertificates(X509Certificate2 x509)
        {
            return BackupChainCertificates(x509, true, X509ContentType.Cert, string.Empty);
        }

        public static bool BackupChainCertificates(X509Certificate2 x509, bool ExcludeItself, X509ContentType type, string password)
        {
            bool success = false;
            try
            {
                X509Chain chain = new X509Chain();
                try
                {
                    SetChainValidationSettings(chain);

                    if (!chain.Build(x509))
                    {
                        MyLogging.Log.Error("BackupChainCertificates - failed to build chain for the certificate {0}", x509.Subject);
                        return success;
                    }

                    X509ChainElementCollection elements = chain.ChainElements;

                    // Element 0 is the certificate itself. Starting at 1 writes only the issuers,
                    // up to and including the root.
                    int start = ExcludeItself ? 1 : 0;
                    for (int i = start; i < elements.Count; i++)
                    {
                        X509Certificate2 certificate = elements[i].Certificate;

                        // Each file is named from the certificate's CN and serial and is written
                        // to the current directory. Exporting the same chain twice overwrites the
                        // earlier files.
                        string file = Export(certificate, type, password);
                        MyLogging.Log.Verbose("Backed up certificate [{0}] in the chain into the file [{1}]", i, file);
                    }

                    success = true;
                }
                finally
                {
                    chain.Reset();
                }
            }
            catch (Exception e)
            {
                success = false;
                Log.Error(e, "BackupChainCertificates has failed");
            }

            return success;
        }

        internal static string Export(X509Certificate2 x509, X509ContentType type, string password)
        {
            MyLogging.Log.Verbose("Export:{0}{1}", Environment.NewLine, x509);

            // The file name is the CN up to the first comma, followed by "-" and the serial. For
            // "CN=HOST-CA,O=x" with serial 0A1B, this gives "HOST-CA-0A1B" plus ".p12" or ".cer".
            // Any other content type throws.
            string file = x509.Subject;
            if (file.StartsWith("CN="))
            {
                file = file.Substring(3);
            }

            int index = file.IndexOf(",");
            if (index > 0)
            {
                file = file.Substring(0, index);
            }

            StringBuilder builder = new StringBuilder(file);
            builder.Append('-');
            builder.Append(x509.SerialNumber);
            file = builder.ToString();

            MyLogging.Log.Verbose("Base filename: {0}, X509ContentType {1}", file, type);

            string filename;
            byte[] data;

            if (type == X509ContentType.Pfx)
            {
                filename = file + ".p12";
                data = x509.Export(type, password);
            }
            else if( type == X509ContentType.Cert )
            {
                filename = file + ".cer";
                data = x509.Export(type);
            }
            else
            {
                MyLogging.Log.Error("Invalid export type: {0}", type);
                throw new InvalidDataException(type.ToString());
            }

            MyLogging.Log.Verbose("Filename: {0}, X509ContentType {1}", filename, type);

            // FileMode.Create truncates an existing file of the same name.
            using (FileStream stream = File.Open(filename, FileMode.Create))
            {
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    writer.Write(data, 0, data.Length);
                }
            }

            return filename;
        }

        public static bool BackupCertificate(CertificateSearchParams sParams, bool guiPrompt)
        {
            bool success = false;
            try
            {
                X509Certificate2Collection certificates = CertificateSearchParams.SearchCertificates(sParams);
                foreach (X509Certificate2 certificate in certificates)
                {
                    Console.WriteLine("back up this certificate?");
                    Console.WriteLine("{0} (Y/N)?", certificate.ToString());
                    ConsoleKeyInfo key = Console.ReadKey();
                    Console.WriteLine();

                    // Each certificate needs a separate y or Y keypress. Any other key skips it.
                    // This method reads from the console even when guiPrompt is set, and guiPrompt
                    // only affects the password prompt.
                    if (key.KeyChar.Equals('y') || key.KeyChar.Equals('Y'))
                    {
                        string password = null;
                        // Root-store certificates are exported without a key, as .cer. All others
                        // are exported as password-protected .p12, which requires that the key was
                        // imported as exportable.
                        bool isROOT = string.Compare(sParams.StoreName, "root") == 0;


                        X509ContentType type = X509ContentType.Cert;
                        if (!isROOT)
                        {
                            type = X509ContentType.Pfx;

                            password = LocalInstallUtils.PromptForPassword(guiPrompt);
                        }

                        string filename = Export(certificate, type, password);

                        Console.WriteLine("Certificate {0} was backed up in {1} successfully.", 
                                          certificate.GetNameInfo(X509NameType.SimpleName, false),
                                          filename);

                        // After the chosen certificate, its issuers are also written as .cer
                        // files. The return value is not checked, so a failed chain backup does
                        // not change success.
                        BackupChainCertificates(certificate);
                    }
                    else
                    {
                        Console.WriteLine("The above certificate was not backed up.");
                    }
                }

                success = true;
            }
            catch (Exception e)
            {
                Log.Error(e, "BackupCertificate has failed");

                success = false;
            }

            return success;
        }

        public static bool InstallCertificate(string path)
        {
            if (!File.Exists(path))
            {
                return false;
            }

            X509Certificate2 certificate;
            try
            {
                // A .pem file is converted to DER bytes before import. Any other extension is
                // handed to the constructor as a path. Only the public certificate is installed
                // here, with no key.
                if (path.EndsWith(".pem"))
                {
                    byte[] certificateData = File.ReadAllBytes(path);
                    certificateData = Alvovio.VELMERIX.ManagementServices.CAClient.Certificate.GetCertFromPEMBytes(certificateData);
                    certificate = new X509Certificate2(certificateData);
                }
                else
                {
                    certificate = new X509Certificate2(path);
                }

                // The same root subject match as in the PKCS#12 paths decides between the Root
                // store and the components store.
                if (certificate.Subject.Contains("SYVENOR-C1-ROOT"))
                {
                    // In case this certificate is a root certificate we need to install
                    //   to ROOT certificate store
                    X509Store rootStore = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
                    rootStore.Open(OpenFlags.ReadWrite);
                    try
                    {
                        rootStore.Add(certificate);
                    }
                    finally
                    {
                        rootStore.Close();
                    }
                }
                else
                {
                    // We have either AppServer or DPS certificate, we need to install it tto the Alvovio_Components store
                    X509Store componentsStore = new X509Store("Alvovio_Components", StoreLocation.LocalMachine);
                    componentsStore.Open(OpenFlags.ReadWrite);
                    try
                    {
                        componentsStore.Add(certificate);
                    }
                    finally
                    {
                        componentsStore.Close();
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e, "InstallCertificate has failed");
                return false;
            }

            return true;
        }

        public static string CreateAndInstallCertificate(string adamServer, string serviceType, string pathInstall)
        {            
            return CreateAndInstallCertificate(adamServer, serviceType, pathInstall, -1);
        }

        public static string CreateAndInstallCertificate(string adamServer, string serviceType, string pathInstall, int sslPort)
        {
            using (ScopeLogger sLog = new ScopeLogger(MyLogging.Log.Category, "CreateAndInstallCertificate called without caDirectory path"))
            {
                string parentDirectory = Path.Combine(pathInstall, "Certificate Management Console");
                string caDirectory = Path.Combine(parentDirectory, "ca");

                return CreateAndInstallCertificate(adamServer, serviceType, caDirectory, pathInstall, sslPort);
            }
        }

        public static string CreateAndInstallCertificate(string adamServer, string serviceType, string caDirectory,
                                                            string componentParentDirectory)
        {
            return CreateAndInstallCertificate(adamServer, serviceType, caDirectory, componentParentDirectory, -1);
        }
        
        public static string CreateAndInstallCertificate(string adamServer, string serviceType, string caDirectory,
                                                            string componentParentDirectory, int sslPort)
        {
            Log.Message("CreateAndInstallCertificate: Adam [{0}], type [{1}], CA directory [{2}], component parent directory [{3}], port [{4}]",
                            adamServer, serviceType, caDirectory, componentParentDirectory, sslPort);

            IComponent nullComponent = Component.NullComponent;
            // The null component's name is the failure marker. It is returned unchanged if the
            // ADAM store step reports the same name, which is why that case throws.
            string result = nullComponent.Name;

            using (ScopeLogger sLog = new ScopeLogger(MyLogging.Log.Category, "CreateAndInstallCertificate called using caDirectory path"))
            {
                string peerName = Alvovio.VELMERIX.ManagementServices.CAClient.Certificate.localHostName();
                string machineName = Environment.MachineName;

                KeyValuePair<string, string> commonName = CertificateOperations.GetSubjectCommonName(serviceType, machineName);

                CertificateLibrary.Initialize(CertificateLibraryPathHelper.Purpose.Runtime);

                // The CA password is upgraded before it is read. A null password means the CA
                // cannot sign, so the method stops before any files are created.
                Alvovio.VELMERIX.ManagementServices.CAClient.Certificate.UpgradeLSSCAPassword();
                string CAPassword = Alvovio.VELMERIX.ManagementServices.CAClient.Certificate.getPassword();
                if (null == CAPassword)
                {
                    MyLogging.Log.Error("Cannot retrieve root certificate password.");
                    throw new RootCertificatePasswordNotFoundException();
                }
                Param param = new Param(adamServer);

                string parentDirectory = Path.Combine(componentParentDirectory, "Certificate Management Console");

                // The request, key and certificate files live in a temporary work area under the
                // console directory. The PKCS#12 file is written outside it, to DefaultCerts, so
                // it remains after the work area is removed.
                using (TempDirectory workArea = new TempDirectory(parentDirectory))
                {
                    string confFile = Path.Combine(workArea.Path, "clientCSR.cnf");
                    OpenSSLConfig config = new OpenSSLConfig(param, commonName.Value, caDirectory, workArea.Path, ConfigFormat.CLIENTCSR);
                    config.WriteToConfigurationFile(confFile);

                    string certconfFile = Path.Combine(workArea.Path, "cert.cnf");
                    OpenSSLConfig certconfig = new OpenSSLConfig(param, commonName.Value, caDirectory, workArea.Path, ConfigFormat.CERT);
                    certconfig.WriteToConfigurationFile(certconfFile);

                    // CertificateLibrary reports failure as 0, not through an exception, so each
                    // status has to be checked.
                    int status = CertificateLibrary.NewRequest(confFile, config.privateKeyFile, config.requestFile, CAPassword, param.SignatureAlgorithm);
                    if (status == 0)
                    {
                        Log.Error("Certificate.newreq returned error.");
                        throw new ApplicationException(LocalizableResources.Error_ErrorWhileCreatingCertificate);
                    }

                    status = CertificateLibrary.CreateCertificate(certconfFile, config.requestFile, "", "", "", false, CAPassword, param.SignatureAlgorithm);
                    if (status == 0)
                    {
                        Log.Error("newcert returned error.");
                        throw new ApplicationException(LocalizableResources.Error_ErrorWhileCreatingCertificate);
                    }

                    string rootCertificateFile = Path.Combine(caDirectory, "cacert.pem");
                    result = CertStore.storeCertificateInAdam(config.certificateFile, rootCertificateFile, peerName, machineName, commonName.Key, adamServer);
                    if (String.Compare(result, nullComponent.Name) == 0)
                    {
                        MyLogging.LogDebug.Error("storeCertificateInAdam returns [{0}]", result);
                        throw new ApplicationException("storeCertificateInAdam returns " + result);
                    }

                    MyLogging.LogDebug.Verbose("storeCertificateInAdam returns [{0}]", result);

                    string pkcsCertificateFile = string.Format("{0}.p12", commonName.Key);
                    string parentDirectoryForCerts = Path.Combine(componentParentDirectory, "Certificate Management Console");
                    string certsDir = Path.Combine(parentDirectoryForCerts, "DefaultCerts");
                    if (!Directory.Exists(certsDir))
                    {
                        Log.Verbose("Creating directory [{0}]", certsDir);

                        Directory.CreateDirectory(certsDir);
                    }

                    pkcsCertificateFile = Path.Combine(certsDir, pkcsCertificateFile);

                    // The CA password protects both the output file and the private key it reads.
                    // LoadInstallPKCS12File below opens the file with the same password.
                    if (!PKCS.CreatePKCS12FileWithRootCert(config.certificateFile, config.privateKeyFile, rootCertificateFile, pkcsCertificateFile, CAPassword, CAPassword))
                    {
                        Log.Error("CreatePKCS12FileWithRootCert returned error");
                        throw new ApplicationException(LocalizableResources.Error_ErrorWhileCreatingCertificate);
                    }

                    ServiceType service = CertificateOperations.ParseServiceType(serviceType);
                    // The service-type string is parsed here and passed on. Installing then
                    // applies the same host and component checks as a file supplied by hand, so
                    // commonName has to follow the Component.Host form that checkHostandComponent
                    // expects.
                    LoadInstallPKCS12File(pkcsCertificateFile, CAPassword, service, componentParentDirectory, sslPort);
                }
            }

            return result;
        }

        public static string GetAppConfigFileName(ServiceType reqType, string installPath)
        {
            Log.Message("GetAppConfigFileName - ServiceType [{0}], install path [{1}]", reqType, installPath);

            string AppConfigfile;
            
            if (reqType == ServiceType.CCSManager)
            {
                AppConfigfile = Path.Combine(installPath, "DPS", "Alvovio.VELMERIX.DPS.exe.config");
            }
            else if (reqType == ServiceType.AppServer || reqType == ServiceType.AppServerSSL)
            {
                // AppServer, AppServerSSL and WebServices all share one config file. AppConfigKeyNames
                // keeps AppServerSSL's entries separate through "SSL"-prefixed keys.
                AppConfigfile = Path.Combine(installPath, "Application Server", "AppserverService.exe.config");
            }
            else if (reqType == ServiceType.WebServices)
            {
                AppConfigfile = Path.Combine(installPath, "Application Server", "AppserverService.exe.config");
            }
            else if (reqType == ServiceType.ManagementServices)
            {
                AppConfigfile = Path.Combine(installPath, "EncryptionManagementService", "Alvovio.VELMERIX.EncryptionManagement.Service.exe.config");
            }
            else
            {
                string error = string.Format("GetAppConfigFileName: internal error - unknown service type [{0}]", reqType);
                Log.Error("{0}", error);
                throw new ApplicationException(error);
            }

            Log.Message("GetAppConfigFileName - ServiceType [{0}], AppConfig [{1}], install path [{2}]",
                            reqType, AppConfigfile, installPath);

            return AppConfigfile;
        }

        /// <summary>
        /// Gets the directory of the executing process and returns its parent directory.
        /// </summary>
        /// <returns>String path to the parent of the executing process's directory.</returns>
        public static string GetInstallDirectory()
        {
            string processModule = System.Reflection.Assembly.GetEntryAssembly().Location;
            string exePath = Path.GetDirectoryName(processModule);
            string currentDir = Directory.GetCurrentDirectory();

            Log.Message("GetInstallDirectory - ExeFileName [{0}]", processModule);
            Log.Message("GetInstallDirectory - ExePath [{0}]", exePath);
            Log.Message("GetInstallDirectory - Current directory [{0}]", currentDir);

            // ".." is left unresolved in the returned path. Callers combine it with the component
            // subfolders, and Windows resolves it when a file is opened.
            string installPath = Path.Combine(exePath, @"..");
            
            Log.Message("GetInstallDirectory - installPath is: {0}", installPath);

            return installPath;
        }

        /// <summary>
        /// Returns an instance of a class logger
        /// </summary>
        private static ClassLogger Log
        {
            get
            {
                // Double-checked creation means all callers share a single ClassLogger. The
                // Interlocked.Exchange publishes the fully built instance to threads that read
                // _log outside the lock.
                if (null == _log)
                {
                    lock (typeof(Certificate))
                    {
                        if (null == _log)
                        {
                            Interlocked.Exchange(ref _log, new ClassLogger(MyLogging.Log, "Certificate"));
                        }
                    }
                }

                return _log;
            }
        }

        /// <summary>
        /// Identifies appConfig keynames for a given service type
        /// </summary>
        public class AppConfigKeyNames
        {
            /// <summary>
            /// Only AppServerSSL maps to its own key names. Every other service type uses the plain
            /// names, so config files shared by several types share those entries.
            /// </summary>
            private ServiceType _serviceType;

            public AppConfigKeyNames(ServiceType serviceType)
            {
                _serviceType = serviceType;
            }
            /// <summary>
            /// Identifies certificate store to be read
            /// </summary>
            public string CertificateStore
            {
                get
                {
                    string value;
                    switch( _serviceType )
                    {
                        case ServiceType.AppServerSSL:
                            value = "SSLCertificateStore";
                            break;
                        default:
                            value = "CertificateStore";
                            break;
                    }
                    return value;
                }
            }

            /// <summary>
            /// Identifies certificate subject to be read
            /// </summary>
            public string CertificateSubject
            {
                get
                {
                    string value;
                    switch (_serviceType)
                    {
                        case ServiceType.AppServerSSL:
                            value = "SSLCertificateSubject";
                            break;
                        default:
                            value = "CertificateSubject";
                            break;
                    }
                    return value;
                }
            }

            /// <summary>
            /// Identifies certificate serial to be read
            /// </summary>
            public string CertificateSerial
            {
                get
                {
                    string value;
                    switch (_serviceType)
                    {
                        case ServiceType.AppServerSSL:
                            value = "SSLCertificateSerial";
                            break;
                        default:
                            value = "CertificateSerial";
                            break;
                    }
                    return value;
                }
                
            }

            /// <summary>
            /// Identifies certificate fingerprint to be read
            /// </summary>
            public string CertificateFingerprint
            {
                get
                {
                    string value;
                    switch (_serviceType)
                    {
                        case ServiceType.AppServerSSL:
                            value = "SSLCertificateFingerprint";
                            break;
                        default:
                            value = "CertificateFingerprint";
                            break;
                    }
                    return value;
                }
            }

            /// <summary>
            /// Identifies certificate location to be read
            /// </summary>
            public string CertificateStoreLocation
            {
                get
                {
                    string value;
                    switch (_serviceType)
                    {
                        case ServiceType.AppServerSSL:
                            value = "SSLCertificateStoreLocation";
                            break;
                        default:
                            value = "CertificateStoreLocation";
                            break;
                    }
                    return value;
                }
            }
        }
    }
}
