using System;

namespace Win32.Msi
{
    /// <summary>
    /// Owns one MSI handle and closes it with MsiCloseHandle when disposed. An empty handle (0)
    /// closes nothing, and a disposed one is empty.
    /// </summary>
    public class MsiHandle : IDisposable
    {
        private IntPtr handle;

        /// <summary>
        /// An empty handle.
        /// </summary>
        public MsiHandle()
        {
        }

        /// <summary>
        /// Takes ownership of a handle that an msi.dll call returned.
        /// </summary>
        public MsiHandle(IntPtr handle)
        {
            this.handle = handle;
        }

        public void Dispose()
        {
            if (handle != IntPtr.Zero)
            {
                Query.MsiCloseHandle(handle);
                handle = IntPtr.Zero;
            }
        }

        public static explicit operator IntPtr(MsiHandle msiHandle)
        {
            return msiHandle.handle;
        }
    }
}
