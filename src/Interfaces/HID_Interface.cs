/*
 * Connects the Interface base to a USB HID device through LowLevel.HIDDLLInterface, keyed by a
 * fixed vendor ID and a product ID learned when a device appears. The constructor and Connect
 * register this object with that layer, and the public On* methods take its plug, change and read
 * notifications. OnPlugged or OnChanged must set PID first, because IsConnect, DeviceType and the
 * device lookup all depend on it. Incoming reports go into a fresh bufferIn and then to Parse, and
 * outgoing data leaves through WriteBuffer.
 */
using System.Threading.Tasks;

namespace SmartView.Interfaces
{
    public class HID_Interface : Interface
    {
        public HID_Interface(MainForm parrent) : base(parrent)
        {
            LowLevel.HIDDLLInterface.ConnectToHID(this);
        }

        /// <summary>
        /// Vendor ID used both to filter plug events in OnPlugged and in every availability check.
        /// </summary>
        private static int VID = 1155;
        private static int PID_reader = 22353;
        private static int PID_reader_pro = 22361;
        private static int PID_logger = 22352;
        private static int PID_logger_lora = 22351;
        private static int PID_logger_nb = 22350;
        private static int PID_logger_ble = 22349;
        private static int PID_logger_nbfi = 22360;
        private static int PID_logger_wire = 22362;
        private static int PID_logger_Irridium = 22369;

        private static int PID_inclinometr = 22368;
        private static int PID_inclinometr_lora = 22366;
        private static int PID_inclinometr_nb = 22365;
        private static int PID_inclinometr_ble = 22364;
        private static int PID_inclinometr_nbfi = 22367;
        private static int PID_inclinometr_wire = 22363;
        /// <summary>
        /// Stays 0 until a plug or change event sets it; no product constant is 0, so DeviceType
        /// reports error until then.
        /// </summary>
        private int PID = 0;

        public override Device.DeviceTypeEnum DeviceType
        {
            get
            {
                // Maps the current product ID to a device type by plain equality, e.g. 22353 gives
                // reader; any unlisted ID gives error.
                if(PID == PID_reader)
                    return Device.DeviceTypeEnum.reader; 
                else if(PID == PID_reader_pro)
                    return Device.DeviceTypeEnum.reader_pro; 
                else if(PID == PID_logger)
                    return Device.DeviceTypeEnum.logger;
                else if(PID == PID_logger_nb)
                    return Device.DeviceTypeEnum.logger_nb;
                else if (PID == PID_logger_lora)
                    return Device.DeviceTypeEnum.logger_lora;
                else if (PID == PID_logger_ble)
                    return Device.DeviceTypeEnum.logger_ble;
                else if (PID == PID_logger_nbfi)
                    return Device.DeviceTypeEnum.logger_nbfi;
                else if (PID == PID_logger_wire)
                    return Device.DeviceTypeEnum.logger_wire;
                else if (PID == PID_logger_Irridium)
                    return Device.DeviceTypeEnum.logger_irridium;
                else if (PID == PID_inclinometr)
                    return Device.DeviceTypeEnum.inclinometr;
                else if (PID == PID_inclinometr_nb)
                    return Device.DeviceTypeEnum.inclinometr_nb;
                else if (PID == PID_inclinometr_lora)
                    return Device.DeviceTypeEnum.inclinometr_lora;
                else if (PID == PID_inclinometr_ble)
                    return Device.DeviceTypeEnum.inclinometr_ble;
                else if (PID == PID_inclinometr_nbfi)
                    return Device.DeviceTypeEnum.inclinometr_nbfi;
                else if (PID == PID_inclinometr_wire)
                    return Device.DeviceTypeEnum.inclinometr_wire;
                else
                    return Device.DeviceTypeEnum.error;
            }
        }

        protected override void WriteBuffer()
        {
            // Sends bufferOut on the handle captured at plug time, passing the current
            // availability state along.
            LowLevel.HIDDLLInterface.USBWrite(handle, bufferOut, IsConnect);
        }

        public int HandleWin
        {
            get { return parrentForm.Handle.ToInt32(); }
        }

        public override bool IsConnect
        {
            get
            {
                // Checks the exact VID/PID pair, so the answer follows whatever PID was last
                // stored.
                return LowLevel.HIDDLLInterface.hidIsAvailable(VID, PID);
            }
        }

        public void OnPlugged(int lParam)
        {
            if (LowLevel.HIDDLLInterface.hidGetVendorID(lParam) == VID)
            {
                // PID is stored before the IsConnect check because that check reads it; if the
                // pair is not available, the previous handle is kept.
                PID = LowLevel.HIDDLLInterface.hidGetProductID(lParam);
                if (IsConnect)
                {
                    handle = lParam;
                }
            }
        }

        public void OnUnplugged(int lParam)
        {
            UnPlugged();
        }

        public void OnChanged()
        {
            // Re-checks availability for the stored PID; nothing happens if the device is gone.
            bool retval = LowLevel.HIDDLLInterface.hidIsAvailable(VID, PID);
            if (retval)
            {
                // Handle is fetched and read notification turned on before Plugged, so the base
                // sees a usable handle when it is told the device type.
                handle = LowLevel.HIDDLLInterface.hidGetHandle(VID, PID);
                LowLevel.HIDDLLInterface.hidSetReadNotify(handle, retval);
                Plugged(PID);
            }
        }

        private void Plugged(int PID_)
        {
            // PID must be set before base.Plugged, since DeviceType is computed from it.
            PID = PID_;
            base.Plugged(DeviceType);
        }

        public void OnRead(int lParam)
        {
            if (IsConnect)
            {
                // A new buffer of bufferSizeInt is made on each read; hidRead receives a reference
                // to its first element, and Parse then works on the filled buffer.
                bufferIn = new byte[bufferSizeInt];
                LowLevel.HIDDLLInterface.hidRead(handle, ref bufferIn[0]);
                Parse();
            }
        }

        public override async Task<bool> Connect()
        {
            // Registers this object with the HID layer again and returns that call's result.
            return LowLevel.HIDDLLInterface.ConnectToHID(this);
        }

        public override void Disconnect()
        {

        }
    }
}
