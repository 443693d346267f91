/*
 * Declares the native calls for a HID library and for Win32 window subclassing. hidConnect takes
 * the handle of a host window. The delegate overload of SetWindowLong installs a managed window
 * procedure, CallWindowProc passes on the messages it does not handle, and the int overload can
 * put the previous procedure back. hidRead and hidWrite take their data as a reference to one
 * byte.
 */
using System.Runtime.InteropServices;

namespace SmartView.Interfaces.LowLevel
{
    /// <summary>
    /// The calls into mcHID.dll, the USB HID library, and into user32.dll, which hooks the window
    /// procedure that receives the HID events.
    /// </summary>
    static class NativeMethods
    {
        /// <summary>
        /// The delegate given to DelegateSetWindowLong must stay referenced while it is installed,
        /// or the garbage collector may free it while Windows still calls it.
        /// </summary>
        public delegate int SubClassProcDelegate(int hWnd, int msg, int wParam, int lParam);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        public static extern int DelegateSetWindowLong(int hWnd, int nIndex, SubClassProcDelegate dwNewLong);

        [DllImport("user32.dll")]
        public static extern int SetWindowLong(int hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll")]
        public static extern int CallWindowProc(int lpPrevWndFunc, int hWnd, int msg, int wParam, int lParam);

        [DllImport("mcHID.dll")]
        public static extern bool hidConnect(int pHostWin);

        [DllImport("mcHID.dll")]
        public static extern bool hidDisconnect();

        [DllImport("mcHID.dll")]
        public static extern bool hidWrite(int pHandle, ref byte pData);

        [DllImport("mcHID.dll")]
        public static extern bool hidRead(int pHandle, ref byte pData);

        [DllImport("mcHID.dll")]
        public static extern bool hidIsAvailable(int pVendorID, int pProductID);

        [DllImport("mcHID.dll")]
        public static extern int hidGetHandle(int pVendorID, int pProductID);

        [DllImport("mcHID.dll")]
        public static extern void hidSetReadNotify(int pHandle, bool pValue);

        [DllImport("mcHID.dll")]
        public static extern int hidGetVendorID(int pHandle);

        [DllImport("mcHID.dll")]
        public static extern int hidGetProductID(int pHandle);

        [DllImport("mcHID.dll")]
        public static extern int hidGetVersion(int pHandle);
    }
}
