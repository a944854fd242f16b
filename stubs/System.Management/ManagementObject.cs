// Stand-in for WMI (System.Management), which Mono does not implement: the members LandeDor calls
// on a Win32_Directory object, doing the real delete on the local file system.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
    /// <summary>
    /// A WMI error, such as an object that is not found.
    /// </summary>
    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// One property of a WMI object.
    /// </summary>
    public class PropertyData
    {
        public object Value { get; set; }
    }

    /// <summary>
    /// A WMI object with its properties by name.
    /// </summary>
    public class ManagementBaseObject : IDisposable
    {
        private readonly Dictionary<string, PropertyData> properties = new Dictionary<string, PropertyData>(StringComparer.OrdinalIgnoreCase);

        public IDictionary<string, PropertyData> Properties
        {
            get { return properties; }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// A Win32_Directory object named by a path of the form win32_Directory.Name='...'.
    /// </summary>
    public class ManagementObject : ManagementBaseObject
    {
        // Win32_Directory method return codes.
        private const int Success = 0;
        private const int AccessDenied = 2;
        private const int UnspecifiedFailure = 8;
        private const int InvalidObject = 9;

        private readonly string directoryName;

        public ManagementObject(string path)
        {
            Match match = Regex.Match(path, @"^win32_Directory\.Name='(.*)'$", RegexOptions.IgnoreCase);
            if (!match.Success)
            {
                throw new ManagementException("Invalid object path " + path);
            }
            // The path is quoted like a string literal: \\ stands for \ and \' for '.
            directoryName = Regex.Replace(match.Groups[1].Value, @"\\(.)", "$1");
        }

        /// <summary>
        /// Binds to the directory; one that does not exist is not found.
        /// </summary>
        public void Get()
        {
            if (!Directory.Exists(directoryName))
            {
                throw new ManagementException("Not found");
            }
        }

        /// <summary>
        /// Runs a method of the object; Delete removes the directory with all it holds.
        /// </summary>
        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, object options)
        {
            if (string.Compare(methodName, "Delete", true) != 0)
            {
                throw new ManagementException("Method not found " + methodName);
            }
            int returnValue = Success;
            try
            {
                Directory.Delete(directoryName, true);
            }
            catch (DirectoryNotFoundException)
            {
                returnValue = InvalidObject;
            }
            catch (UnauthorizedAccessException)
            {
                returnValue = AccessDenied;
            }
            catch (IOException)
            {
                returnValue = UnspecifiedFailure;
            }
            ManagementBaseObject outParameters = new ManagementBaseObject();
            outParameters.Properties["ReturnValue"] = new PropertyData { Value = returnValue };
            return outParameters;
        }
    }
}
