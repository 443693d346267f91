/*
 * Holds one programmed event: a time, a repeat mask, a counter, a 32-byte name and enable flags.
 * It is built from defaults or decoded from a device byte buffer, and written back with
 * GetOutBuffer. Version picks one of two fixed byte layouts for both reading and writing. The
 * offsets read in and written out differ for the same field, so each direction has its own layout.
 */
using System;
using System.Text;

namespace SmartView
{
    public class LoggerProgramm
    {
        /// <summary>
        /// Set to now by default; version 2 buffers decode it, but GetOutBuffer writes Start in its
        /// place.
        /// </summary>
        public System.DateTime dateTime;

        public MaskType maskType { get; set; }
        /// <summary>
        /// One-based here but zero-based in buffers, so a stored byte of 0 reads back as 1.
        /// </summary>
        public byte counter { get; set; }
        public bool EnableProgramm { get; set; }
        public DateTime Start { get; set; }
        public int Version { get; set; }
        public bool EnableRadioProgramm { get; set; }

        /// <summary>
        /// Defaults to the version 1 layout, a daily mask, counter 1 and both enables on, while
        /// Start stays at DateTime.MinValue.
        /// </summary>
        public LoggerProgramm() {
            maskType = MaskType.day;
            counter = 1;
            dateTime = DateTime.Now;
            EnableRadioProgramm = true;
            EnableProgramm = true;
            Version = 1;
        }

        /// <summary>
        /// Version 1 needs at least 47 bytes and other versions at least 54. Day or month bytes of
        /// 0 become 1, and the year byte is an offset from 2000, so 24 gives 2024.
        /// </summary>
        public LoggerProgramm(Byte[] buffer, int version) {
            Version = version;
            if (Version == 1) {
                var ms = buffer[5];
                var m = buffer[6];
                var d = buffer[8] > 0 ? buffer[8] : 1;
                var mon = buffer[9] > 0 ? buffer[9] : 1;
                int year = 2000 + buffer[10];
                maskType = (MaskType)buffer[12];
                counter = (byte)(buffer[13] + 1);
                // An out-of-range hour, minute or day throws out of the constructor, because only
                // the start time below is guarded.
                dateTime = new DateTime(year, mon, d, ms, m, 0);
                EnableProgramm = true;
                for (int i = 0; i < nameObjectByte.Length; i++)
                {
                    nameObjectByte[i] = buffer[14 + i];
                }
                // Bit 0 set means the radio program is off.
                EnableRadioProgramm = !Convert.ToBoolean(buffer[46] & 0b1);
            }
            else {
                var ms = buffer[5];
                var m = buffer[6];
                var d = buffer[8] > 0 ? buffer[8] : 1;
                var mon = buffer[9] > 0 ? buffer[9] : 1;
                int year = 2000 + buffer[10];

                var sms = buffer[12];
                var sm = buffer[13];
                var sd = buffer[15] > 0 ? buffer[15] : 1;
                var smon = buffer[16] > 0 ? buffer[16] : 1;
                int syear = 2000 + buffer[17];

                // Any nonzero high nibble means enabled and the low nibble is the mask, so 0x12
                // gives enabled with a daily mask.
                EnableProgramm = (buffer[19] & 0b11110000) > 0;
                maskType = (MaskType)(buffer[19] & 0b00001111);
                counter = (byte)(buffer[20] + 1);
                dateTime = new DateTime(year, mon, d, ms, m, 0);
                try
                {
                    Start = new DateTime(syear, smon, sd, sms, sm, 0);
                }
                catch
                {
                    // Invalid start fields fall back to ten minutes from now instead of failing.
                    Start = DateTime.Now + TimeSpan.FromMinutes(10);
                }

                for (int i = 0; i < nameObjectByte.Length; i++)
                {
                    nameObjectByte[i] = buffer[21 + i];
                }
                EnableRadioProgramm = !Convert.ToBoolean(buffer[53] & 0b1);

            }
        }

        /// <summary>
        /// The name bytes are decoded and encoded with code page 1251.
        /// </summary>
        System.Text.Encoding cp1251 = System.Text.Encoding.GetEncoding(1251);
        /// <summary>
        /// Fixed 32-byte name field, copied to and from the buffers as is.
        /// </summary>
        byte[] nameObjectByte = new byte[32];
        public string NameObject
        {
            get
            {
                // All 32 bytes are decoded, then the zero padding is trimmed.
                return cp1251.GetString(nameObjectByte).TrimEnd('\0');
            }
            set
            {
                Byte[] name = cp1251.GetBytes(value);
                nameObjectByte = new byte[32];
                // Only 31 bytes are copied, so longer names are cut and the last byte stays zero.
                for (int i = 0; i < 31; i++)
                {
                    if (i < name.Length) nameObjectByte[i] = name[i];
                    else nameObjectByte[i] = 0;
                }
            }
        }
        /// <summary>
        /// Inverse of EnableRadioProgramm, matching bit 0 on input.
        /// </summary>
        byte MaskRadio
        {
            get
            {
                if (EnableRadioProgramm) return 0;
                else return 1;
            }
        }
        /// <summary>
        /// The caller's buffer needs 41 bytes for version 1 and 49 otherwise. Seconds are written
        /// as zero, and DayOfWeek puts Sunday as 0.
        /// </summary>
        public void GetOutBuffer(ref Byte[] buffer) {
            if (Version == 1)
            {
                //Время настройки
                buffer[0] = (byte)dateTime.Hour;
                buffer[1] = (byte)dateTime.Minute;
                buffer[2] = 00;
                buffer[3] = (byte)dateTime.Day;
                buffer[4] = (byte)dateTime.Month;
                buffer[5] = (byte)(dateTime.Year - 2000);
                buffer[6] = (byte)dateTime.DayOfWeek;
                buffer[7] = (byte)maskType;
                buffer[8] = (byte)(counter - 1);
                for (int i = 0; i < nameObjectByte.Length; i++)
                {
                    buffer[9 + i] = nameObjectByte[i];
                }
            }
            else
            {
                //Время настройки
                buffer[0] = (byte)Start.Hour;
                buffer[1] = (byte)Start.Minute;
                buffer[2] = 00;
                buffer[3] = (byte)Start.Day;
                buffer[4] = (byte)Start.Month;
                buffer[5] = (byte)(Start.Year - 2000);
                buffer[6] = (byte)Start.DayOfWeek;
                //Время 1 старта
                buffer[7] = (byte)Start.Hour;
                buffer[8] = (byte)Start.Minute;
                buffer[9] = 00;
                buffer[10] = (byte)Start.Day;
                buffer[11] = (byte)Start.Month;
                buffer[12] = (byte)(Start.Year - 2000);
                buffer[13] = (byte)Start.DayOfWeek;
                //Флаги включения и маска
                if (EnableProgramm) buffer[14] = (byte)((byte)maskType + 32);
                else buffer[14] = 0;
                //Номер события
                buffer[15] = (byte)(counter - 1);
                for (int i = 0; i < nameObjectByte.Length; i++)
                {
                    buffer[16 + i] = nameObjectByte[i];
                }
                buffer[48] = MaskRadio;

            }
        }
        /// <summary>
        /// Casts from buffer bytes are not checked, so values outside 0–3 pass through unnamed.
        /// </summary>
        public enum MaskType : byte
        {
            minuyte = 0,
            hour = 1,
            day = 2,
            month = 3,
        }
    }

}
