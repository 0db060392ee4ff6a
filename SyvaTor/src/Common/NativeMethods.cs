/*
 * Declares P/Invoke bindings to three kernel32 functions for named mutexes: creating one, waiting
 * on a handle with a millisecond timeout, and releasing ownership. Only WaitForSingleObject asks
 * for the Win32 last error to be kept, so callers can read it with Marshal.GetLastWin32Error.
 */
using System;
using System.Runtime.InteropServices;

namespace Common
{
    public static class NativeMethods
    {
        [DllImport("kernel32.dll", EntryPoint = "CreateMutex")]
        public static extern IntPtr CreateMutex(IntPtr lpMutexAttributes, bool bInitialOwner, string lpName);

        [DllImport("kernel32.dll", EntryPoint = "WaitForSingleObject", SetLastError = true)]
        public static extern uint WaitForSingleObject(IntPtr hHandle, uint dwMilliseconds);

        [DllImport("kernel32.dll", EntryPoint = "ReleaseMutex")]
        public static extern bool ReleaseMutex(IntPtr hMutex);
    }
}
