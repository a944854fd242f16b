/*
 * Decides whether OpenSSL is set up in this process, based on whether Windows FIPS mode is
 * switched on in the registry. Initialize calls RequestModule.InitializeOpenSSL directly for flags
 * 1, and for any other flags only when FipsModeEnabled returns false. CertificateLibrary also
 * calls FipsModeEnabled to choose between an in-process call and launching a separate process.
 */
using Microsoft.Win32;
using Alvovio.VELMERIX.ManagementServices.CAClient;
using static Alvovio.VELMERIX.ManagementServices.CAClient.MyLogging;
using Alvovio.Logging;

namespace Alvovio.VELMERIX.Certificates
{
    class OpenSSLInit
    {
        /// <summary>
        /// This method will initialize open SSL
        /// </summary>
        /// <returns>item useful to idenifity errors whiule working with OpenSSL methods</returns>
        public static int Initialize(int flags)
        {
            using (ScopeLogger scopeLogger = new ScopeLogger(Log.Category))
            {
                Log.Verbose("OpenSSLInit.Initialize calls RequestModule.InitializeOpenSSL({0})", flags);

                // A flags value of 1 skips the FIPS check entirely: Initialize(1) sets up OpenSSL
                // even on a FIPS-enabled machine, while Initialize(2) does so only when FIPS is
                // off.
                switch (flags)
                {
                    case 1:
                        return RequestModule.InitializeOpenSSL(flags);
                    default:
                        if (FipsModeEnabled() == false)
                        {
                            Log.Message("Initializing OpenSSL with [{0}] flags. FIPS is not enabled.", flags);
                            return RequestModule.InitializeOpenSSL(flags);
                        }
                        else
                        {
                            Log.Message("Skipping OpenSSL initialization as FIPS mode is enables.", flags);
                            // Reports 1 without calling into RequestModule at all.
                            return 1;
                        }
                }
            }
        }

        /// <summary>
        /// Checks two registry locations in order and returns true as soon as either holds the
        /// value 1. A missing key or value falls through to the next check, and false results when
        /// neither matches.
        /// </summary>
        internal static bool FipsModeEnabled()
        {
            RegistryKey fipsAlgorithmPolicyKey = Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Control\Lsa\FIPSAlgorithmPolicy");
            if (fipsAlgorithmPolicyKey != null)
            {
                using (fipsAlgorithmPolicyKey)
                {
                    // The null test keeps the int cast from running when the value is absent.
                    if (fipsAlgorithmPolicyKey.GetValue("Enabled") != null && (int)fipsAlgorithmPolicyKey.GetValue("Enabled") == 1)
                    {
                        Log.Verbose("FIPS is enabled.");
                        return true;
                    }
                }
            }

            fipsAlgorithmPolicyKey = Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Control\Lsa");
            if (fipsAlgorithmPolicyKey != null)
            {
                using (fipsAlgorithmPolicyKey)
                {
                    if (fipsAlgorithmPolicyKey.GetValue("FIPSAlgorithmPolicy") != null && (int)fipsAlgorithmPolicyKey.GetValue("FIPSAlgorithmPolicy") == 1)
                    {
                        Log.Verbose("FIPS enabled.");
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
