namespace SmartView.Interfaces.LowLevel
{
    static class HIDDLLInterface
    {
        public const int WM_APP = 0x8000;
        public const short GWL_WNDPROC = -4;
        private const int WM_HID_EVENT = 0x8108;

        private const short NOTIFY_PLUGGED = 1;
        private const short NOTIFY_UNPLUGGED = 2;
        private const short NOTIFY_CHANGED = 3;
        private const short NOTIFY_READ = 4;

        private static int FPrevWinProc;
        private static int FWinHandle;

        private static NativeMethods.SubClassProcDelegate Ref_WinProc = new NativeMethods.SubClassProcDelegate(WinProc);

        private static HID_Interface inter;

        public static bool ConnectToHID(HID_Interface _interface)
        {
            int h_win = _interface.HandleWin;
            inter = _interface;
            FWinHandle = h_win;
            FPrevWinProc = NativeMethods.DelegateSetWindowLong(FWinHandle, GWL_WNDPROC, Ref_WinProc);
            bool result = NativeMethods.hidConnect(FWinHandle);
#if DEBUG
            if (!result)
                System.Windows.Forms.MessageBox.Show("Не удалось подлючиться к windows HID");
#endif
            return result;
        }

        public static bool DisconnectFromHID()
        {
            bool result = NativeMethods.hidDisconnect();

            NativeMethods.SetWindowLong(FWinHandle, GWL_WNDPROC, FPrevWinProc);
            return result;
        }

        private static int WinProc(int pHWnd, int pMsg, int wParam, int lParam)
        {
            if (pMsg == WM_HID_EVENT)
            {
                switch (wParam)
                {
                    case NOTIFY_PLUGGED:
                        inter.OnPlugged(lParam);
                        break;
                    case NOTIFY_UNPLUGGED:
                        inter.OnUnplugged(lParam);
                        break;
                    case NOTIFY_CHANGED:
                        inter.OnChanged();
                        break;
                    case NOTIFY_READ:
                        inter.OnRead(lParam);
                        break;
                }
            }
            return NativeMethods.CallWindowProc(FPrevWinProc, pHWnd, pMsg, wParam, lParam);
        }

        public static bool USBWrite(int lParam, byte[] pData, bool isConnect)
        {//Формат пакета имеет следующий вид:
            // [HID индикатор(1байт)] + [Полезная нагрузка(64 байта)].
            //Если размер пакета равен 64 байта, то HID индикатор не требуется.
            //СЛЕДОВАТЕЛЬНО во ВСЕХ случаях, независимо от размера пакета - 65 байт и буфер обязательно вводить
            //Необходимо заполнить последний байт буфера - это поле не будет использоваться, для устройтва с фиксированным размером озывов.
            if (!isConnect)
                return false;

            return NativeMethods.hidWrite(lParam, ref pData[0]);
        }

        public static bool hidIsAvailable(int VID, int PID)
        {
            return NativeMethods.hidIsAvailable(VID, PID);
        }

        public static int hidGetHandle(int VID, int PID)
        {
            return NativeMethods.hidGetHandle(VID, PID);
        }

        public static void hidSetReadNotify(int lParam, bool available)
        {
            NativeMethods.hidSetReadNotify(lParam, available);
        }

        public static int hidGetVendorID(int lParam)
        {
            return NativeMethods.hidGetVendorID(lParam);
        }

        public static int hidGetProductID(int lParam)
        {
            return NativeMethods.hidGetProductID(lParam);
        }

        public static int hidGetVersion(int lParam)
        {
            return NativeMethods.hidGetVersion(lParam);
        }

        public static bool hidRead(int lParam, ref byte bufferIn)
        {
            return NativeMethods.hidRead(lParam, ref bufferIn);
        }
    }
}
