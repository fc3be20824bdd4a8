/*
 * Hosts a Win32 static window as a WPF child. WPF calls BuildWindowCore with the parent handle
 * when the host is placed, and DestroyWindowCore when it is torn down. The size is fixed at
 * construction.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace LorreVia.GUI
{
    /// <summary>
    /// A native child window inside the WPF layout; its Handle is given to the SIP engine, which
    /// draws video into it.
    /// </summary>
    public class ControlHost : HwndHost
    {
        private const int WS_CHILD = 0x40000000;
        private const int WS_VISIBLE = 0x10000000;

        private readonly int hostHeight;
        private readonly int hostWidth;

        public ControlHost(double height, double width)
        {
            // Fractional sizes are truncated, so 120.7 becomes 120 pixels.
            hostHeight = (int)height;
            hostWidth = (int)width;
        }

        protected override HandleRef BuildWindowCore(HandleRef hwndParent)
        {
            // WS_CHILD ties the window to the WPF parent and WS_VISIBLE shows it at once. It sits
            // at 0,0 of the parent with the stored size.
            IntPtr hwnd = CreateWindowEx(0, "static", "", WS_CHILD | WS_VISIBLE, 0, 0, hostWidth, hostHeight,
                hwndParent.Handle, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            return new HandleRef(this, hwnd);
        }

        protected override void DestroyWindowCore(HandleRef hwnd)
        {
            DestroyWindow(hwnd.Handle);
        }

        [DllImport("user32.dll", EntryPoint = "CreateWindowEx", CharSet = CharSet.Unicode)]
        private static extern IntPtr CreateWindowEx(int dwExStyle, string lpszClassName, string lpszWindowName, int style,
            int x, int y, int width, int height, IntPtr hwndParent, IntPtr hMenu, IntPtr hInst, IntPtr pvParam);

        [DllImport("user32.dll", EntryPoint = "DestroyWindow", CharSet = CharSet.Unicode)]
        private static extern bool DestroyWindow(IntPtr hwnd);
    }
}
