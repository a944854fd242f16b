using System;
using System.Runtime.InteropServices;
using System.Text;
using Alvovio.VELMERIX.ManagementServices.CAClient;
using static Alvovio.VELMERIX.ManagementServices.CAClient.MyLogging;
using Alvovio.Logging;
using System.Diagnostics;
using System.IO;

namespace Alvovio.VELMERIX.Certificates
{
    /// <summary>
    /// Entry point for certificate operations. When FIPS is off, each call goes straight to the
    /// native modules. When FIPS is on, it goes through the helper executable.
    /// </summary>
    public static class CertificateLibrary
    {
        /// <summary>
        /// Runs before any member of this class is used, so the native modules have their log
        /// callbacks before they are first called.
        /// </summary>
        static CertificateLibrary()
        {
            UnManagedLogger.RegisterLogger();
        }

        /// <summary>
        /// This method will initialize open SSL
        /// </summary>
        /// <returns>item useful to idenifity errors whiule working with OpenSSL methods</returns>
        public static int Initialize(int flags)
        {
            return OpenSSLInit.Initialize(flags);
        }

        #region Certificate Management
        /// <summary>
        /// Creates a new certificate using the OpenSSL Libary
        /// </summary>
        /// <param name="configurationFile">name of the configuration file</param>
        /// <param name="keyFile">name of the private key</param>
        /// <param name="requestFile">name of the request file</param>
        /// <param name="password">password for the private key</param>
        /// <param name="sig_alg">Signing algo to be used for creating a certificate</param>
        /// <returns>1 on success, 0 on failure</returns>
        public static int NewRequest(string configurationFile, string keyFile, string requestFile, string password, string sig_alg)
        {
            using (ScopeLogger scopeLogger = new ScopeLogger(Log.Category))
            {
                // FIPS mode is read from the registry on every call. A policy change therefore
                // takes effect without restarting.
                if (OpenSSLInit.FipsModeEnabled()==false)
                {
                    return RequestModule.NewRequest(configurationFile, keyFile, requestFile, password, sig_alg);
                }

                /*
                 * We need to run this in a separate process because create certificate request is written under 
                 * C12813: Execute CA System Libraries under a 6 hour time frame.
                 */
                CertificateCreationRequest certificateCreationRequest = new CertificateCreationRequest { CertificateConfigurationFile = configurationFile, CertificateKeyFile = keyFile, RequestFile = requestFile, Algorithm = sig_alg };
                // The request file holds everything except the password. The helper reads the
                // file, so it may be deleted only after the child process has exited.
                string filePath = certificateCreationRequest.WriteToFile();
                // The helper takes the verb first, then the quoted request-file path, then the
                // quoted password. The password is escaped so that quotes and backslashes inside
                // it reach the helper unchanged.
                string processStartUpArguments = @"NewRequest """ + filePath + @""" """ + EscapeArgument(password) + @"""";
                int iRetVal = LaunchRequestInSeparateProcess(processStartUpArguments);
                // Deleted after the helper exits. The helper's exit code is returned as the
                // operation result.
                File.Delete(filePath);
                return iRetVal;
            }
        }

        public static int ExportToPKCS12File(string certificateFile, string keyFile, string outputPKCS12File, string password)
        {
            using (ScopeLogger scopeLogger = new ScopeLogger(Log.Category))
            {
                if (OpenSSLInit.FipsModeEnabled() == false)
                {
                    return RequestModule.ExportToPKCS12File(certificateFile, keyFile, outputPKCS12File, password);
                }

                /*
                 * We need to run this in a separate process because create certificate request is written under 
                 * C12813: Execute CA System Libraries under a 6 hour time frame.
                 */
                CertificateExportRequest certificateExportRequest = new CertificateExportRequest { CertificateFile = certificateFile, KeyFile = keyFile, OutputPKCS12File = outputPKCS12File };
                string filePath = certificateExportRequest.WriteToFile();
                string processStartUpArguments = @"ExportToPKCS12File """ + filePath + @""" """ + EscapeArgument(password) + @"""";
                int iRetVal = LaunchRequestInSeparateProcess(processStartUpArguments);
                File.Delete(filePath);
                return iRetVal;
            }
        }

        public static int ExportToPKCS12File(string certificateFile, string privateKeyFilename, string outputPKCS12FileName, string privateKeyFilePassword, string certificateExportPassword)
        {
            using (ScopeLogger scopeLogger = new ScopeLogger(Log.Category))
            {
                return RequestModule.ExportToPKCS12File(certificateFile, privateKeyFilename, outputPKCS12FileName, privateKeyFilePassword, certificateExportPassword);
            }
        }

        public static int ExportToPKCS12FileWithRootCertificate(string certificateFile, string keyFile, string rootCertificateFile, string outputPKCS12File, string password, string passwordFile)
        {
            using (ScopeLogger scopeLogger = new ScopeLogger(Log.Category))
            {
                if (OpenSSLInit.FipsModeEnabled() == false)
                {
                    return RequestModule.ExportToPKCS12FileWithRootCertificate(certificateFile, keyFile, rootCertificateFile, outputPKCS12File, password, passwordFile);
                }

                /*
                 * We need to run this in a separate process because create certificate request is written under 
                 * C12813: Execute CA System Libraries under a 6 hour time frame.
                 */
                CertificateExportRequest certificateExportRequest = new CertificateExportRequest { CertificateFile = certificateFile, KeyFile = keyFile, OutputPKCS12File = outputPKCS12File, PasswordFile = passwordFile, RootCertificateFile = rootCertificateFile };
                string filePath = certificateExportRequest.WriteToFile();
                string processStartUpArguments = @"ExportToPKCS12FileWithRootCertificate """ + filePath + @""" """ + EscapeArgument(password) + @"""";
                int iRetVal = LaunchRequestInSeparateProcess(processStartUpArguments);
                File.Delete(filePath);
                return iRetVal;
            }
        }

        /// <summary>
        /// Secures the certificate and key present at given locations. 
        /// This puts the certificate and key under a directory with ACL whose permissions have been changed of to the CAServerUserOnWindows
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static int SecureCertificate(string type)
        {
            using (ScopeLogger scopeLogger = new ScopeLogger(Log.Category))
            {
                return RequestModule.SecureCertificate(type);
            }
        }

        /// <summary>
        /// Creates a signed certificate using CA Certificate,related files along with CSR
        /// </summary>
        /// <param name="configurationFile">Configuration file related to the certificate</param>
        /// <param name="requestFile">CSR file name</param>
        /// <param name="keyFile">Private key file name</param>
        /// <param name="caCertificateFile">CA Certificate file name.This has to be signed by a trusted authority.The CSR has to be signed by this certificate</param>
        /// <param name="caKeyFile">CA private key file name</param>
        /// <param name="selfSigned">Whether the certificate is self signed(true)</param>
        /// <param name="password">Password </param>
        /// <param name="sig_alg">Signing algo to be used for signing a certificate request</param>
        /// <returns></returns>
        public static int CreateCertificate(string configurationFile, string requestFile, string keyFile, string caCertificateFile, string caKeyFile, bool selfSigned, string password, string sig_alg)
        {
            using (ScopeLogger scopeLogger = new ScopeLogger(Log.Category))
            {
                if (OpenSSLInit.FipsModeEnabled() == false)
                {
                    return CAModule.CreateCertificate(configurationFile, requestFile, keyFile, caCertificateFile, caKeyFile, selfSigned, password, sig_alg);
                }

                /*
                 * We need to run this in a separate process because create certificate request is written under 
                 * C12813: Execute CA System Libraries under a 6 hour time frame.
                 */
                CertificateCreationRequest certificateCreateRequest = new CertificateCreationRequest { CertificateConfigurationFile = configurationFile, CertificateKeyFile = keyFile, RequestFile = requestFile, Algorithm = sig_alg, CACertificateFile = caCertificateFile, CAKeyFile = caKeyFile, SelfSigned = selfSigned };
                string filePath = certificateCreateRequest.WriteToFile();
                string processStartUpArguments = @"CreateCertificate """ + filePath + @""" """ + EscapeArgument(password) + @"""";
                int iRetVal = LaunchRequestInSeparateProcess(processStartUpArguments);
                File.Delete(filePath);
                return iRetVal;
            }
        }

        /// <summary>
        /// Gets the value of the given property within given configuration
        /// </summary>
        /// <param name="configurationFile">the path of the configuration file</param>
        /// <param name="propertyName">name of the property for which value is demanded</param>
        /// <returns>null or value of the property in the configuration file</returns>
        public static string GetConfigurationValue(string configurationFile, string propertyName)
        {
            using (ScopeLogger scopeLogger = new ScopeLogger(Log.Category))
            {
                return CAModule.GetConfigurationValue(configurationFile, propertyName);
            }
        }

        /// <summary>
        /// Revokes a CA certificate
        /// </summary>
        /// <param name="configurationFile">Configuration file related to the certificate</param>
        /// <param name="certificateFile">CA Certificate file to revoke</param>
        /// <param name="password">Password</param>
        /// <param name="sig_alg">Signing algo to be used while revoking a certificate requst</param>
        /// <returns></returns>
        public static int RevokeCertificate(string configurationFile, string certificateFile, string password, string sig_alg)
        {
            using (ScopeLogger scopeLogger = new ScopeLogger(Log.Category))
            {
                if (OpenSSLInit.FipsModeEnabled() == false)
                {
                    return CAModule.RevokeCertificate(configurationFile, certificateFile, password, sig_alg);
                }

                /*
                 * We need to run this in a separate process because create certificate request is written under 
                 * C12813: Execute CA System Libraries under a 6 hour time frame.
                 */
                CertificateCreationRequest certificateCreateRequest = new CertificateCreationRequest { CertificateConfigurationFile = configurationFile, Algorithm = sig_alg, CACertificateFile = certificateFile };
                string filePath = certificateCreateRequest.WriteToFile();
                string processStartUpArguments = @"RevokeCertificate """ + filePath + @""" """ + EscapeArgument(password) + @"""";
                int iRetVal = LaunchRequestInSeparateProcess(processStartUpArguments);
                File.Delete(filePath);
                return iRetVal;
            }
        }

        /// <summary>
        /// Renews the signed certificates
        /// </summary>
        /// <param name="certificateFile">certificate file </param>
        /// <param name="configurationFile">configuration file for references</param>
        /// <param name="password">password</param>
        /// <param name="sig_alg">Signing algo to be used while renewing certificate</param>
        /// <returns></returns>
        public static int RenewCertificate(string certificateFile,  string configurationFile, string password, string sig_alg)
        {
            using (ScopeLogger scopeLogger = new ScopeLogger(Log.Category))
            {
                if (OpenSSLInit.FipsModeEnabled() == false)
                {
                    return CAModule.RenewCertificate(certificateFile, configurationFile, password, sig_alg);
                }

                /*
                 * We need to run this in a separate process because create certificate request is written under 
                 * C12813: Execute CA System Libraries under a 6 hour time frame.
                 */
                CertificateCreationRequest certificateCreateRequest = new CertificateCreationRequest { CertificateConfigurationFile = configurationFile, Algorithm = sig_alg, CACertificateFile = certificateFile };
                string filePath = certificateCreateRequest.WriteToFile();

                /*
                 * We need to run this in a separate process because create certificate request is written under 
                 * C12813: Execute CA System Libraries under a 6 hour time frame.
                 */
                string processStartUpArguments = @"RenewCertificate """ + filePath + @""" """ + EscapeArgument(password) + @"""";
                int iRetVal = LaunchRequestInSeparateProcess(processStartUpArguments);
                File.Delete(filePath);
                return iRetVal;
            }
        }
        #endregion

        /// <summary>
        /// This function verifies the signature of the CSR request
        /// </summary>
        /// <param name="certificateFile"></param>
        /// <param name="configurationFile"></param>
        /// <returns></returns>
        public static int VerifyRequestSignature(string certificateFile, string configurationFile)
        {
            using (ScopeLogger scopeLogger = new ScopeLogger(Log.Category))
            {
                return CAModule.VerifyRequestSignature(certificateFile, configurationFile, null);
            }
        }


        /// <summary>
        /// This function verifies the signature of the CSR request
        /// </summary>
        /// <param name="certificateFile"></param>
        /// <param name="configurationFile"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static int VerifyRequestSignature(string certificateFile, string configurationFile, string password)
        {
            using (ScopeLogger scopeLogger = new ScopeLogger(Log.Category))
            {
                return CAModule.VerifyRequestSignature(certificateFile, configurationFile, password);
            }
        }

        /// <summary>
        /// Thin wrapper over CAModule this function decrypts the private key using given password and dumps the same at
        /// given location
        /// </summary>
        /// <param name="caPrivateKeyLocation">location of the private key</param>
        /// <param name="password">password to be used for decryption</param>
        /// <returns>returns OperationStatus.OperationFailedWithEncryptedPrivateKey if problem has occured while 
        /// decrypting the file else return OperationSuccessful</returns>
        public static int VerifyCAPrivateKeyPassword(string caPrivateKeyLocation, string password)
        {
            using (ScopeLogger scopeLogger = new ScopeLogger(Log.Category))
            {
                if (OpenSSLInit.FipsModeEnabled() == false)
                {
                    return CAModule.VerifyCAPrivateKeyPassword(caPrivateKeyLocation, password);
                }

                string processStartUpArguments = @"VerifyCAPrivateKeyPassword NA """ + EscapeArgument(password) + @""" """ + caPrivateKeyLocation + @"""";
                return LaunchRequestInSeparateProcess(processStartUpArguments);
            }
        }

        /// <summary>
        /// Thin wrapper over CAModule this function decrypts the private key using given password and dumps the same at
        /// given location
        /// </summary>
        /// <param name="caPrivateKeyLocation">location of the private key</param>
        /// <param name="password">password to be used for decryption</param>
        /// <returns>returns OperationStatus.OperationFailedWithEncryptedPrivateKey if problem has occured while 
        /// decrypting the file else return OperationSuccessful</returns>
        public static int VerifyAndConvertCAPrivateKey(string caPrivateKeyLocation, string password)
        {
            using (ScopeLogger scopeLogger = new ScopeLogger(Log.Category))
            {
                if (OpenSSLInit.FipsModeEnabled() == false)
                {
                    return CAModule.VerifyAndConvertCAPrivateKey(caPrivateKeyLocation, password);
                }

                // Same argument layout as VerifyCAPrivateKeyPassword. The helper receives the key
                // location directly, not through a request file.
                string processStartUpArguments = @"VerifyAndConvertCAPrivateKey NA """ + EscapeArgument(password) + @""" """ + caPrivateKeyLocation + @"""";
                return LaunchRequestInSeparateProcess(processStartUpArguments);
            }
        }

        /// <summary>
        /// This function is a wrapper to the CAModule ExportPKCS12FileToPEMFiles function.
        /// It will convert a PKCS#12 file to a PEM certificate file and a key file.
        /// </summary>
        /// <param name="pkcs12FilePath">Path iwth the file name to the pkcs12 file to be converted.</param>
        /// <param name="bExportPrivateKey">Boolean flag to indicate if the private key will be exported or skipped.</param>
        /// <param name="pkcs12FilePassword">The password for the pkcs12FilePath.</param>
        /// <param name="pemCertificateFilePath">An output path with filename in which the generated PEM certificate will be stored.</param>
        /// <param name="pemCertificatePrivateKeyFilePath">An output path with filename in which the generated private key will be stored.</param>
        /// <param name="pemCertificatePrivateKeyFilePassword">The password for pemCertificatePrivateKeyFilePath.</param>
        /// <returns></returns>
        public static int ExportPKCS12FileToPEMFiles(string pkcs12FilePath, bool bExportPrivateKey, string pkcs12FilePassword, string pemCertificateFilePath, string pemCertificatePrivateKeyFilePath, string pemCertificatePrivateKeyFilePassword)
        {
            using (ScopeLogger scopeLogger = new ScopeLogger(Log.Category))
            {
                if (OpenSSLInit.FipsModeEnabled() == false)
                {
                    return CAModule.ExportPKCS12FileToPEMFiles(pkcs12FilePath, bExportPrivateKey, pkcs12FilePassword, pemCertificateFilePath, pemCertificatePrivateKeyFilePath, pemCertificatePrivateKeyFilePassword);
                }

                CertificateExportToPEMRequest certificateExportRequest = new CertificateExportToPEMRequest { PKCS12FilePath = pkcs12FilePath, ExportPrivateKey = bExportPrivateKey, PEMCertificateFilePath = pemCertificateFilePath, PEMCertificatePrivateKeyFilePath = pemCertificatePrivateKeyFilePath };
                string filePath = certificateExportRequest.WriteToFile();
                // Both passwords are kept out of the request file and passed as separate escaped
                // arguments. The PKCS#12 password comes before the PEM key password.
                string processStartUpArguments = @"ExportPKCS12FileToPEMFiles """ + filePath + @""" """ + EscapeArgument(pkcs12FilePassword) + @""" """ + EscapeArgument(pemCertificatePrivateKeyFilePassword) + @"""";
                int iRetVal = LaunchRequestInSeparateProcess(processStartUpArguments);
                File.Delete(filePath);
                return iRetVal;
            }
        }

        /// <summary>
        /// Blocks until the helper exits and returns its exit code unchanged, so callers see the
        /// same integer status as from the native modules.
        /// </summary>
        private static int LaunchRequestInSeparateProcess(string processStartUpArguments)
        {
            string processFileName = GetCertificateExePath();
            using (var process = new Process())
            {
                process.StartInfo.FileName = processFileName;
                process.StartInfo.Arguments = processStartUpArguments;
                // UseShellExecute must be false so the executable is started directly with the exact
                // argument string. CreateNoWindow keeps the helper from showing a console.
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.CreateNoWindow = true;
                process.Start();
                process.WaitForExit();

                return process.ExitCode;
            }
        }

        /// <summary>
        /// Escapes a value so that it is read back unchanged as a single quoted command line argument.
        /// </summary>
        private static string EscapeArgument(string value)
        {
            // Null and empty are returned as they are. Inside the surrounding quotes, both become
            // an empty argument.
            if (string.IsNullOrEmpty(value))
                return value;

            StringBuilder builder = new StringBuilder();
            int backslashCount = 0;
            foreach (char c in value)
            {
                // Backslashes are held back and counted, because how many to emit depends on
                // whether a quote follows them.
                if (c == '\\')
                {
                    backslashCount++;
                    continue;
                }

                if (c == '"')
                {
                    // Backslashes before a quote are doubled, and one more is added to escape the
                    // quote itself. For example, a\"b becomes a\\\"b.
                    builder.Append('\\', backslashCount * 2 + 1);
                }
                else
                {
                    // Mono splits the arguments by shell rules, where two backslashes inside
                    // quotes give one, so these are doubled too.
                    builder.Append('\\', backslashCount * 2);
                }
                builder.Append(c);
                backslashCount = 0;
            }
            // Trailing backslashes are doubled because the caller appends a closing quote. For
            // example, C:\dir\ becomes C:\dir\\, so the last quote still ends the argument.
            builder.Append('\\', backslashCount * 2);
            return builder.ToString();
        }

        /// <summary>
        /// Searches the application base directory and every subdirectory, and takes the first
        /// match. Returns an empty string when the helper executable is not found.
        /// </summary>
        private static string GetCertificateExePath()
        {
            string folderPath = AppDomain.CurrentDomain.BaseDirectory;
            var d = new DirectoryInfo(folderPath);
            FileInfo[] Files = d.GetFiles("CreateAndInstallCertificate.exe", SearchOption.AllDirectories);
            if (Files.Length > 0)
                return Files[0].FullName;

            return String.Empty;
        }

        #region UnManaged Logger Registration

        /// <summary>
        /// Routes log output from the native CAModule and RequestModule into the managed log, at
        /// the managed log level.
        /// </summary>
        class UnManagedLogger
        {
            #region Fields

            /// <summary>
            /// To hold the dll hook back from un-managed to managed code.
            /// This needs to be static so that GC does not free the memory.
            /// </summary>
            static UnManagedLogger.LoggingCallBack _LoggingCallBackDelegateForCAModule;
            /// <summary>
            /// To hold the dll hook back from un-managed to managed code.
            /// This needs to be static so that GC does not free the memory.
            /// </summary>
            static UnManagedLogger.LoggingCallBack _LoggingCallBackDelegateForRequestModule;
            #endregion

            #region Extern Methods

            [DllImport("CAModule.dll", EntryPoint = "RegisterLogCallback"
                                                  , CharSet = CharSet.Unicode)]
            public static extern void RegisterLogCallbackForCAModule(int nLogLevel, IntPtr callBack);

            [DllImport("RequestModule.dll", EntryPoint = "RegisterLogCallback"
                                                         , CharSet = CharSet.Unicode)]
            public static extern void RegisterLogCallbackForRequestModule(int nLogLevel, IntPtr callBack);
            #endregion

            #region Methods

            /// <summary>
            /// This function sets the un-managed logging at same loglevel as the managed code.
            /// </summary>
            public static void RegisterLogger()
            {
                using (ScopeLogger scopeLogger = new ScopeLogger(Log.Category))
                {
                    // The native modules receive the current severity as an integer. Later changes
                    // to the managed level are not passed on.
                    int nLogLevel = (int)LogSingleton.Instance.Severity;
                    Log.Message("Enabling un-managed logging with LogLevel = {0} ({1})", LogSingleton.Instance.Severity, nLogLevel);
                    // The delegates must be assigned before the properties below read them,
                    // because those properties marshal whatever the fields hold.
                    _LoggingCallBackDelegateForCAModule = new UnManagedLogger.LoggingCallBack(LoggingCallBackFunction);
                    _LoggingCallBackDelegateForRequestModule = new UnManagedLogger.LoggingCallBack(LoggingCallBackFunction);
                    RegisterLogCallbackForCAModule(nLogLevel, LoggingCallBackDelegateForCAModule);
                    RegisterLogCallbackForRequestModule(nLogLevel, LoggingCallBackDelegateForRequestModule);
                }
            }

            /// <summary>
            /// This function logs the requst from un-managed code to managed code logger.
            /// </summary>
            /// <param name="nLogLevel"></param>
            /// <param name="message"></param>
            /// <param name="fileName"></param>
            /// <param name="nLineNumber"></param>
            public static void LoggingCallBackFunction(int nLogLevel, string message, string fileName, int nLineNumber)
            {
                // Every exception is caught here because this method is called from native code,
                // and an exception must not propagate back into it.
                try
                {
                    // The native level is compared against the managed LogMessageLevels values.
                    // Any value that matches none of them is logged as an error along with the raw
                    // number.
                    LogMessageLevels level = (LogMessageLevels)nLogLevel;
                    // Appends the native source file and line to the message, for example "msg -
                    // [x.c(42)]".
                    string logMessage = string.Format("{0} - [{1}({2})]", message, fileName, nLineNumber);
                    if (LogMessageLevels.ERROR == level)
                    {
                        Log.Error(logMessage);
                    }
                    else if (LogMessageLevels.WARN == level)
                    {
                        Log.Warning(logMessage);
                    }
                    else if (LogMessageLevels.MESG == level)
                    {
                        Log.Message(logMessage);
                    }
                    else if (LogMessageLevels.VERBOSE == level)
                    {
                        Log.Verbose(logMessage);
                    }
                    else
                    {
                        Log.Error("{0} - (Incorrect log level {1})", logMessage, nLogLevel);
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "Exception in delegate for logging un-managed code messages.");
                }
            }
            #endregion

            #region Properties

            /// <summary>
            /// This function passes the managed method delegate to the un-managed code. So that the un-managed project can call into the managed code.
            /// </summary>
            public static IntPtr LoggingCallBackDelegateForCAModule
            {
                get
                {
                    // Marshals a struct holding the delegate into a pinned one-element array. This
                    // yields the native function pointer as an IntPtr.
                    IntPtr[] arr = new IntPtr[1];
                    GCHandle handle = GCHandle.Alloc(arr, GCHandleType.Pinned);
                    try
                    {
                        LOGGING_CALLBACK_POINTER ptr;
                        ptr.handler = _LoggingCallBackDelegateForCAModule;
                        Marshal.StructureToPtr(ptr, handle.AddrOfPinnedObject(), false);
                    }
                    finally
                    {
                        // Only the array is unpinned. The pointer value has already been copied
                        // into it, and it stays valid only as long as the static delegate is
                        // alive.
                        handle.Free();
                    }
                    return arr[0];
                }
            }


            /// <summary>
            /// This function passes the managed method delegate to the un-managed code. So that the un-managed project can call into the managed code.
            /// </summary>
            public static IntPtr LoggingCallBackDelegateForRequestModule
            {
                get
                {
                    // Same marshalling as the CAModule property, but for the RequestModule
                    // delegate.
                    IntPtr[] arr = new IntPtr[1];
                    GCHandle handle = GCHandle.Alloc(arr, GCHandleType.Pinned);
                    try
                    {
                        LOGGING_CALLBACK_POINTER ptr;
                        ptr.handler = _LoggingCallBackDelegateForRequestModule;
                        Marshal.StructureToPtr(ptr, handle.AddrOfPinnedObject(), false);
                    }
                    finally
                    {
                        handle.Free();
                    }
                    return arr[0];
                }
            } 
            #endregion

            #region Struct & Delegates

            /// <summary>
            /// This is a method delegate used to pass to the un-managed code.
            /// </summary>
            [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
            public delegate void LoggingCallBack(int level, string message, string file, int line);

            /// <summary>
            /// This is a structure to help marshall the function delegate.
            /// </summary>
            struct LOGGING_CALLBACK_POINTER
            {
                /// <summary>
                /// FunctionPtr makes StructureToPtr write the delegate as a native callable pointer
                /// rather than as a managed reference.
                /// </summary>
                [MarshalAs(UnmanagedType.FunctionPtr)]
                public UnManagedLogger.LoggingCallBack handler;
            }

            #endregion
        }
    #endregion
    }
}
