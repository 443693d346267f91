using System;
using System.Runtime.InteropServices;

namespace SmartView
{
    /// <summary>
    /// Pack = 1 so the layout matches the device bytes exactly with no padding, giving a total of 6
    /// bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DateTimeRec
    {
        public byte tm_hour;
        public byte tm_min;
        public byte day;
        public byte mon;
        public ushort year;
    };

    /// <summary>
    /// Byte-packed to match the device layout. LoggerName must be exactly 32 bytes for marshalling
    /// to succeed.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Dev_id
    {
        public uint device_serial; //!< Device serial number
        public byte device_type;  //!< Device Typedef
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] LoggerName;
        public ushort SavedRecords; //!< Saved records count for current timer setup
        public byte ver_hi;        //!< firmware version high byte
        public byte ver_lo;        //!< firmware version low byte
        public ushort build;       //!< build number
        public byte battPercent;   //!< Battery charge
        public byte bitConfig;
    };


    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ThermoChainRecord
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] obj_name;
        public uint chainID;
        public ushort sensorCount;
        public DateTimeRec dateTime;        
    };


    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct dTRec
    {
        public Int16 temp;
        public ushort depth;
    };

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct pkt_data_payload_t
    {
        public byte block_len;   //!< len of one block in bytes
        public byte block_cnt;   //!< count of sending blocks
    };

    /// <summary>
    /// Same field order as the SetDeviceTime command bytes, which makes 7 bytes in total.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct usb_datetime_t
    {
        public byte hour;
        public byte min;
        public byte sec;
        public byte day;
        public byte mon;
        public byte year;    //!< start from 2000
        public byte wday;    //!< day of week
    };
}
