using System;
using System.Security.Principal;
using Microsoft.Win32;
using System.Runtime.InteropServices;

using ZENLELIX.Core;

namespace Alvovio.VELMERIX.Web.Common
{
    /// <summary>
    /// This class is a helper interface for MSI related operations
    /// </summary>
    public class MSIHelper
    {
        public const string LocalSystemSid = "S-1-5-18";

        /// <summary>
        /// This method return the path of a MSI file based on the GUID stored in Registry
        /// </summary>
        /// <param name="strProductGUID">The GUID with which the MSI was Installed</param>
        /// <returns>The string value of the cached MSI File Path</returns>
        public static string GetCachedMsiLocalPackagePath(string strProductGUID)
        {
            //To find the registry location for finding the msi, first get the individual product key 
            //The Format to find is as below
            //let say the strProductGUID is {1702359E-CFB0-4EBF-9210-34CC54D62215}
            //Do the following to arrive at Individual product Key
            //a. The first 8 digits [1702359E] are reversed      [E9532071]
            //b. The next 4 digits [CFB0] are reversed           [0BFC]
            //c. The next 4 digits [4EBF] are reversed           [FBE4]
            //d. In the next 4 digits [9210] each pair is swapped          [2901]
            //e. In the last 12 digits [34CC54D62215] each pair is swapped [43CC456D2251]
            //So the final offset path to enter the registry to find the local package is    
            //SOFTWARE\Microsoft\Windows\CurrentVersion\Installer\UserData\S-1-5-18\Products\E95320710BFCFBE4290143CC456D2251\InstallProperties
            //Here
            //S-1-5-18  is the SID for system
            //SOFTWARE\Microsoft\Windows\CurrentVersion\Installer\UserData\S-1-5-18\Products\  constant as part of system base path
            //[GUID] is the key we generate as per step above
            //InstallProperties is a constant

            //make local system as default
            string LcSystem = LocalSystemSid;
            string strscrambleconvertedGUID = GetScrambledGUID(strProductGUID);

            string RegKeyforLocalPackagePath =
             @"SOFTWARE\Microsoft\Windows\CurrentVersion\Installer\UserData\" + LcSystem +
            @"\Products\" + strscrambleconvertedGUID + @"\InstallProperties";
            ZENLELIX.Core.Log.Verbose(@"Local Cache Path registry key: {0}", RegKeyforLocalPackagePath);
            //Now retrieve from the H K LM of the registry the Local Package Path for the LocalPackage key
            return Get64bitValue(RegKeyforLocalPackagePath, "LocalPackage");

        }

        private static string Get32bitValue(string RegKeyforLocalPackagePath, string RegLocalPackageKey)
        {
            string strValueFound = "";

            ZENLELIX.Core.Log.Message("Attempting to read [x86] registry.");
            Microsoft.Win32.RegistryKey PackagePathKey = Microsoft.Win32.Registry.LocalMachine;

            PackagePathKey = PackagePathKey.OpenSubKey(RegKeyforLocalPackagePath, false);
            if (PackagePathKey != null)
            {
                ZENLELIX.Core.Log.Verbose("Registry key found.");
                strValueFound = (string)PackagePathKey.GetValue(RegLocalPackageKey, "");
            }

            ZENLELIX.Core.Log.Verbose("Local Cache Path: {0}", strValueFound);
            return strValueFound;
        }

        private static string Get64bitValue(string RegKeyforLocalPackagePath, string RegLocalPackageKey)
        {
            string strValueFound = "";

            ZENLELIX.Core.Log.Message("Attempting to read [x64] registry.");

            UIntPtr hKey = Win32RegApiWrapper.OpenRemoteBaseKey(RegistryHive.LocalMachine,
                                                                Environment.MachineName);
            UIntPtr hRegKeyforLocalPackagePath = UIntPtr.Zero;
            try
            {
                hRegKeyforLocalPackagePath = Win32RegApiWrapper.OpenSubKeyFrom64bitView(hKey, RegKeyforLocalPackagePath);
                if (UIntPtr.Zero != hRegKeyforLocalPackagePath)
                {
                    ZENLELIX.Core.Log.Message("Attempting to read {0}...", RegLocalPackageKey);
                    strValueFound = Win32RegApiWrapper.GetStringValue(hRegKeyforLocalPackagePath, RegLocalPackageKey);
                    ZENLELIX.Core.Log.Message("Attempting to read [x64] registry. {0}, Path: {1}", RegLocalPackageKey, strValueFound);
                }
            }
            catch (Exception ex)
            {
                Win32RegApiWrapper.CloseKey(hRegKeyforLocalPackagePath);
                Win32RegApiWrapper.CloseKey(hKey);

                ZENLELIX.Core.Log.Message("Alvovio.VELMERIX.Web.Common.MSIHelper::Get64bitValue: Error reading registry key [x64] {0}, value: {1}. Error: {2}",
                    RegKeyforLocalPackagePath, RegLocalPackageKey, ex.Message);

                throw;
            }
            Win32RegApiWrapper.CloseKey(hRegKeyforLocalPackagePath);
            Win32RegApiWrapper.CloseKey(hKey);

            ZENLELIX.Core.Log.Verbose("Local Cache Path: {0}", strValueFound);
            return strValueFound;
        }

        /// <summary>
        /// Scrambles the GUID value
        /// </summary>
        /// <param name="strGUID">GUID Value</param>
        private static string GetScrambledGUID(string strGUID)
        {
            string strscrambledGUID = "";
            //Get the GUID value based on the GUID format  {1702359E-CFB0-4EBF-9210-34CC54D62215}
            //Get individual GUID parts
            //Separate each parts identified and scramble

            string[] GUIDparts = strGUID.Split(new char[] { '{', '-', '}' });
            int counter = 0;
            foreach (string strpart in GUIDparts)
            {
                ZENLELIX.Core.Log.Verbose("Count{0} : {1}", counter++, strpart);
            }

            //for the GUID parts in the array1 and 2 and 3 , reverse the GUID 
                //a. The first 8 digits [1702359E] are reversed      [E9532071]
                strscrambledGUID = stringReverse(GUIDparts[1]);
                //b. The next 4 digits [CFB0] are reversed           [0BFC]
                strscrambledGUID += stringReverse(GUIDparts[2]);
                //c. The next 4 digits [4EBF] are reversed           [FBE4]
                strscrambledGUID += stringReverse(GUIDparts[3]);
            //for the GUID parts in array 4 and 5 each pair of digits is swapped
                counter = 0;
                //d. In the next 4 digits [9210] each pair is swapped          [2901]
                for (; counter < GUIDparts[4].Length; counter = counter + 2)
                {
                    string str = GUIDparts[4].Substring(counter, 2);
                    strscrambledGUID += stringReverse(str);
                }
                
                counter = 0;
                //e. In the last 12 digits [34CC54D62215] each pair is swapped [43CC456D2251]
                for (; counter < GUIDparts[5].Length; counter = counter + 2)
                {
                    string str = GUIDparts[5].Substring(counter, 2);
                    strscrambledGUID += stringReverse(str);
                }

                foreach (string strpart in GUIDparts)
                {
                    ZENLELIX.Core.Log.Verbose("Count{0} : {1}", counter++, strpart);
                }
                 ZENLELIX.Core.Log.Verbose("Crypted Guid : {0}", strscrambledGUID);
                return strscrambledGUID;
        }        
       
        /// <summary>
        /// Reverses a string
        /// </summary>
        /// <param name="ipstring">input string</param>
        /// <returns>the reversed string</returns>
        private static string stringReverse(string ipstring)
        {
            char[] ipchararray = ipstring.ToCharArray();
            Array.Reverse(ipchararray);
            return new string(ipchararray);
        }
    }
}
