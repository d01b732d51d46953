// Stand-in for the vendor's service utility library (Galtarix.ServiceUtil): user32 window calls.
using System;
using System.Runtime.InteropServices;

namespace Galtarix.ServiceUtil
{
    public static class User32Wrapper
    {
        public enum SW
        {
            SW_HIDE = 0,
            SW_MINIMIZE = 6
        }

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern bool NativeShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>Shows the window as asked; a process without a window (zero handle) gets false.</summary>
        public static bool ShowWindow(IntPtr hWnd, SW cmdShow)
        {
            if (hWnd == IntPtr.Zero)
            {
                return false;
            }
            return NativeShowWindow(hWnd, (int)cmdShow);
        }
    }
}
