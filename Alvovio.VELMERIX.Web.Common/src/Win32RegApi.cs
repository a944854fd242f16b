using System;
using System.Reflection;
using System.Security.Principal;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Text;

using ZENLELIX.Core;

namespace Alvovio.VELMERIX.Web.Common
{ 
    /// <summary>
    /// Provides access to controlled access registry values 
    /// </summary>
    public class Win32RegApi
    {
        /// <summary>
        /// The RegConnectRegistry function establishes a connection to a predefined registry handle on another computer.
        /// </summary>
        /// <param name="lpMachineName">[in] Pointer to a null-terminated string that specifies the name of the remote computer.
        /// If this parameter is NULL, the local computer name is used.
        /// </param>
        /// <param name="hKey">[in] Predefined registry handle on the remote computer. The registry's handles are:
        /// HKEY_CLASSES_ROOT
        /// HKEY_CURRENT_USER
        /// HKEY_LOCAL_MACHINE
        /// HKEY_USERS
        /// HKEY_PERFORMANCE_DATA
        /// HKEY_CURRENT_CONFIG
        /// </param>
        /// <param name="phkResult">[out] Pointer to a variable that receives a key handle identifying the predefined handle 
        /// on the remote computer.</param>
        /// <returns>If the function succeeds, the return value is ERROR_SUCCESS.
        /// If the function fails, the return value is a nonzero error code defined in Winerror.h
        /// </returns>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        public static extern  int RegConnectRegistry
        (
            string lpMachineName,
            IntPtr hKey,
            out UIntPtr phkResult
        );

 

        /// <summary>
        /// The RegOpenKeyEx function opens the specified key.
        /// </summary>
        /// <param name="hKey">[in] Handle to an open key</param>
        /// <param name="subKey">[in] Pointer to a null-terminated string containing the name of the subkey to open</param>
        /// <param name="options">[in] Specifies the option to apply when opening the key</param>
        /// <param name="sam">[in] Mask that specifies the desired access rights to the key to be opened</param>
        /// <param name="phkResult">[out] Pointer to a variable that receives a handle to the opened key</param>
        /// <returns>If the function succeeds, the return value is ERROR_SUCCESS.
        /// If the function fails, the return value is a nonzero error code defined in Winerror.h</returns>
        [DllImport("advapi32.dll", EntryPoint = "RegOpenKeyExW", CharSet = CharSet.Unicode)]
        public static extern int RegOpenKeyEx
        (
            UIntPtr hKey,
            string subKey,
            uint options,
            int sam,
            out UIntPtr phkResult
        );

 

        /// <summary>
        ///  The RegQueryValueEx function retrieves the type and data for the specified value name associated with an open registry key.
        /// </summary>
        /// <param name="hKey">[in] Handle to an open registry key</param>
        /// <param name="lpValueName">[in] Pointer to a null-terminated string containing the name of the value to query.</param>
        /// <param name="lpReserved">Reserved; must be NULL</param>
        /// <param name="lpType">[out] Pointer to a variable that receives a code indicating the type of data stored in the 
        /// specified value
        /// </param>
        /// <param name="lpData">[out] Pointer to a buffer that receives the value's data.</param>
        /// <param name="lpcbData">[in]Pointer to a variable that specifies the size of the buffer pointed to by the lpData </param>
        /// <returns>If the function succeeds, the return value is ERROR_SUCCESS.
        /// If the function fails, the return value is a nonzero error code defined in Winerror.h
        /// If the lpData buffer is too small to receive the data, the function returns ERROR_MORE_DATA and stores the 
        /// required buffer size, in bytes, in the variable pointed to by lpcbData.
        /// </returns>
        [DllImport("advapi32.dll", EntryPoint = "RegQueryValueExW", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern int RegQueryValueEx
        (
            UIntPtr hKey,
            string lpValueName,
            int lpReserved,
            out uint lpType,
            System.Text.StringBuilder lpData,
            ref uint lpcbData
            );

        /// <summary>
        /// The RegCloseKey function closes a handle to the specified registry key.
        /// </summary>
        /// <param name="hKey">[in] Handle to the open key to be closed. 
        /// The handle must have been opened by the RegCreateKeyEx, RegCreateKeyTransacted, RegOpenKeyEx, 
        /// RegOpenKeyTransacted, or RegConnectRegistry function.
        /// </param>
        /// <returns>If the function succeeds, the return value is ERROR_SUCCESS.
        /// If the function fails, the return value is a nonzero error code defined in Winerror.h</returns>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern int RegCloseKey
        (
            UIntPtr hKey
        );
    }

    /// <summary>
    /// Defines the return codes from Win32 registry apis
    /// </summary>
    class Win32ReturnCode
    {
        public const int Success = 0;
        public const int KeyNotFound = 2;
        public const int AccessDenied = 5;
        public const int NetworkPathNotFound = 53;
    }

    /// <summary>
    /// Defines the various registry access rights as per Win32
    /// </summary>
    class AccessRights
    {
        /// <summary>
        /// The key to be queried
        /// </summary>
        public const int KEY_QUERY_VALUE = 0x0001;

        /// <summary>
        /// Access a 64-bit key from either a 32-bit or 64-bit application.
        /// </summary>
        public const int KEY_WOW64_64KEY = 0x0100;
    }

    /// <summary>
    /// Provides wrapper type access to control access registry operations
    /// </summary>
    class Win32RegApiWrapper
    {
        /// <summary>
        /// Provides access to predefined registry handles
        /// </summary>
        /// <param name="hKey">The handle to registry</param>
        /// <param name="machineName">The machine name</param>
        /// <returns>A handle to the registry</returns>
        public static UIntPtr OpenRemoteBaseKey(RegistryHive hKey, string machineName)
        {
            IntPtr intPtrKey = new IntPtr((int)hKey);
            UIntPtr hResult;
            int returnCode = Win32RegApi.RegConnectRegistry(machineName, intPtrKey, out hResult);
            if (returnCode != Win32ReturnCode.Success && Win32ReturnCode.KeyNotFound != returnCode)
            {
                GenerateException(returnCode);
            }
            return hResult;
        }

        /// <summary>
        /// Opens the subKey from the 64 bit view
        /// </summary>
        /// <param name="hParent">The handle to hParent</param>
        /// <param name="subKey">The subkey path</param>
        /// <returns>A handle to the subkey </returns>
        public static UIntPtr OpenSubKeyFrom64bitView(UIntPtr hParent, string subKey)
        {
            UIntPtr hResult = UIntPtr.Zero;

            int returnCode = Win32RegApi.RegOpenKeyEx(hParent, subKey, 0,
                AccessRights.KEY_QUERY_VALUE | AccessRights.KEY_WOW64_64KEY  , out hResult);
            
            if (returnCode != Win32ReturnCode.Success  && Win32ReturnCode.KeyNotFound != returnCode )
            {
                GenerateException(returnCode);
            }
            return hResult;
        }
        /// <summary>
        /// Closes the registry key
        /// </summary>
        /// <param name="hKey">The key to be closed</param>
        public static void CloseKey(UIntPtr hKey)
        {
            if (UIntPtr.Zero != hKey)
            {
                if (Win32ReturnCode.Success == Win32RegApi.RegCloseKey(hKey))
                {
                    hKey = UIntPtr.Zero;
                }
            }
        }
        
        public static string GetStringValue(UIntPtr hSubKey, string valueName)
        {
            //SET DEFAULT SIZE OF THE VALUE AND TYPE OF THE VALUE
            uint bufferSize = 1024;

            StringBuilder strData  = new StringBuilder(1024);

            UInt32 typeOfValue;

            //IN THE PARAMETER TO THE FUNCTION, YOU CAN DIRECTLY PASS STRING BUT I HAD TO CHANGE IT TO STRINGBUILDER TYPE BECAUSE IN DLLIMPORT TYPE CAST WAS TO STRING 
            int returnCode = Win32RegApi.RegQueryValueEx(hSubKey, valueName, 0, out typeOfValue,
            strData, ref bufferSize);

            if (returnCode != Win32ReturnCode.Success && Win32ReturnCode.KeyNotFound != returnCode) 
            {
                GenerateException(returnCode);
            }

            return (returnCode == Win32ReturnCode.Success) ? strData.ToString() : null;
        }

        /// <summary>
        /// Generates execption based on the return code
        /// </summary>
        /// <param name="returnCode">The API return code for which the exception will to be generated</param>
        private static void GenerateException(int returnCode)
        {
            switch (returnCode)
            {
                case Win32ReturnCode.AccessDenied:
                    throw new Exception("Access Denied");
                case Win32ReturnCode.KeyNotFound:
                    throw new Exception("Registry Key not found");
                case Win32ReturnCode.NetworkPathNotFound:
                    throw new Exception("Network path not found");
                default:
                    throw new Exception("Unspecified error");
            }
        }

    }
}
