/*
 * Creates a uniquely named directory under a chosen parent when constructed and removes it, with
 * all its contents, on Dispose. The parameterless and bool constructors pick the parent, either
 * the system temp path or the current directory, and forward to the path constructor. The
 * finalizer only marks the object disposed, so deletion happens only through an explicit Dispose
 * call.
 */
using System;
using System.IO;

namespace Alvovio.VELMERIX.ManagementServices.LocalInstall
{
    public class TempDirectory : IDisposable
    {
        private bool _disposed;
        private readonly string _tempDirectoryPath;

        public TempDirectory(string tempDirectoryPath)
        {
            // A new GUID per instance keeps two instances created under the same parent from
            // sharing one directory.
            _tempDirectoryPath = System.IO.Path.Combine(tempDirectoryPath, Guid.NewGuid().ToString());
            if (!Directory.Exists(_tempDirectoryPath))
            {
                Directory.CreateDirectory(_tempDirectoryPath);
            }
        }

        public TempDirectory(bool createTempDirectoryInCurrentDirectory)
            : this(createTempDirectoryInCurrentDirectory
                       ? Environment.CurrentDirectory
                       : System.IO.Path.GetTempPath())
        {
        }

        public TempDirectory()
            : this(false)
        {
        }

        public string Path
        {
            get { return _tempDirectoryPath; }
        }

        public string Name
        {
            // Returns only the last path segment, which is the GUID string.
            get { return System.IO.Path.GetFileName(_tempDirectoryPath); }
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    if (Directory.Exists(_tempDirectoryPath))
                    {
                        try
                        {
                            Directory.Delete(_tempDirectoryPath, true);
                        }
                        catch (Exception exception)
                        {
                            MyLogging.Log.Error(exception, "Exception occurred while deleting temp files under '{0}'", _tempDirectoryPath);
                            // Rethrowing means Dispose can throw, and since _disposed is not set
                            // on that path, a later Dispose call retries the deletion.
                            throw;
                        }
                    }
                }
            }
            _disposed = true;
        }

        ~TempDirectory()
        {
            Dispose(false);
        }

        #endregion
    }
}
