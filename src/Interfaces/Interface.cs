/*
 * Runs a request and reply protocol with a device over fixed 65-byte frames, with byte 1 holding
 * the command code in both directions. Each public request writes its command into bufferOut, sets
 * blockedInteface, sends through the subclass's WriteBuffer and awaits WaiteUnblock. WaiteUnblock
 * polls until Parse, reading a reply from bufferIn, stores the result in a shared field and clears
 * the flag, or until a watchdog expires. All requests share both buffers, the one flag and the
 * result fields, so only one request may be outstanding at a time. Plugged and UnPlugged report
 * connection changes to the main form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Threading;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace SmartView.Interfaces
{
    public abstract class Interface
    {
        /// <summary>
        /// Drives IsReader, IsLogger and IsInclinometr, which decide how Parse decodes measurement
        /// bytes, and which radio configuration format it accepts.
        /// </summary>
        public abstract Device.DeviceTypeEnum DeviceType { get; }
        public abstract Task<bool> Connect();
        public abstract void Disconnect();
        /// <summary>
        /// Sends the current contents of bufferOut as one frame; every request method fills
        /// bufferOut first and then calls this.
        /// </summary>
        protected abstract void WriteBuffer();
        public abstract bool IsConnect { get; }
        /// <summary>
        /// Checked by Parse after each MEMORY_DATA_2 frame; setting it makes the next frame answer
        /// with a NACK and end the wait. Both memory reads reset it to false, even when not
        /// connected.
        /// </summary>
        public bool CancelRead { get; set; }

        /// <summary>
        /// Counts one-millisecond sleep steps in WaiteUnblock. Parse resets it on every memory
        /// chunk, so a long download only times out when the gap between chunks exceeds the limit.
        /// </summary>
        private int watchDogCounter = 0;
        /// <summary>
        /// Timeout in seconds; WaiteUnblock compares it times 1000 against the step count, so 60
        /// gives 60000 sleeps of at least one millisecond each.
        /// </summary>
        private int watchDogTime = 60;

        private SampleTemp currentSampleTemp;
        private SampleInc currentSampleInc;
        private DateTime deviceTime;

        /// <summary>
        /// Filled by Parse as each measurement completes and cleared at the start of a memory read.
        /// The read methods return these same list objects, so a caller's list is emptied by the
        /// next read.
        /// </summary>
        List<SampleTemp> samplesTemp = new List<SampleTemp>();
        List<SampleInc> samplesInc = new List<SampleInc>();

        LoggerProgramm deviceProgramm;

        LoraConfig loraConfig;
        NBConfig nbConfig;

        /// <summary>
        /// Set true before each request and polled by WaiteUnblock; cleared by Parse on the reply
        /// that ends a request, and by UnPlugged. It is not tied to one request, so any reply that
        /// clears it ends whatever wait is running.
        /// </summary>
        private bool blockedInteface = false;

        /// <summary>
        /// Frame size shared by both buffers: index 1 is the command, and payload follows from
        /// index 2 on requests and mostly from index 5 on replies.
        /// </summary>
        protected static int bufferSizeInt = 65;

        /// <summary>
        /// Parse reads measurement frames as: byte 4 the chunk index, bytes 2–3 the total length on
        /// chunk 0, and bytes 5 to 64 sixty bytes of data.
        /// </summary>
        public byte[] bufferIn = new byte[bufferSizeInt];
        public byte[] bufferOut = new byte[bufferSizeInt];

        /// <summary>
        /// Counts completed measurements, including empty ones that are not stored, and is compared
        /// with device.CountRecords to end a download.
        /// </summary>
        int countReciveSamples;

        internal static int pauseTime = 100;

        protected MainForm parrentForm;
        protected int handle;

        /// <summary>
        /// Reassembly buffer for one measurement split over 60-byte chunks; a new one of the
        /// announced length is allocated whenever chunk 0 arrives.
        /// </summary>
        private byte[] bufZamer;
        /// <summary>
        /// 160 bytes filled at offsets 32, 64, 96 and 128 by NB radio fields 1 to 4; offsets 0 to
        /// 31 stay zero.
        /// </summary>
        private byte[] nbBuffer;

        public Interface(MainForm parrent)
        {
            parrentForm = parrent;
        }

        /// <summary>
        /// Copies a prepared frame to bufferOut from index 0 and sends it; the frame must be at
        /// most 65 bytes or CopyTo throws.
        /// </summary>
        protected void WriteBuffer(byte[] buffer)
        {
            buffer.CopyTo(bufferOut, 0);
            WriteBuffer();
        }

        public bool IsReader => DeviceType == Device.DeviceTypeEnum.reader_pro || DeviceType == Device.DeviceTypeEnum.reader;
        /// <summary>
        /// A type in none of these groups still has its memory measurements counted, but none is
        /// decoded or stored.
        /// </summary>
        public bool IsLogger => DeviceType == Device.DeviceTypeEnum.logger || DeviceType == Device.DeviceTypeEnum.logger_nb || DeviceType == Device.DeviceTypeEnum.logger_lora
            || DeviceType == Device.DeviceTypeEnum.logger_ble || DeviceType == Device.DeviceTypeEnum.logger_wire || DeviceType == Device.DeviceTypeEnum.logger_nbfi || DeviceType == Device.DeviceTypeEnum.logger_irridium;
        public bool IsInclinometr => DeviceType == Device.DeviceTypeEnum.inclinometr || DeviceType == Device.DeviceTypeEnum.inclinometr_nb || DeviceType == Device.DeviceTypeEnum.inclinometr_lora
            || DeviceType == Device.DeviceTypeEnum.inclinometr_ble || DeviceType == Device.DeviceTypeEnum.inclinometr_wire || DeviceType == Device.DeviceTypeEnum.inclinometr_nbfi;

        /// <summary>
        /// Reply codes found in bufferIn[1]. Answers to read requests drop the high bit of the
        /// request code (GET_TIME 0x81 gives TIME 0x01), and answers to write requests add it
        /// (SET_TIME 0x01 gives TIME_SETED 0x81).
        /// </summary>
        enum RECIEVE_COMMAND : byte
        {
            INFO_DEVICE = 0x0,
            TIME = 0x01,
            PROGRAMM = 0x02,
            MEMORY_DATA = 0x03,
            MEMORY_DATA_2 = 0x0A,
            ERASED_MEMORY = 0x04,
            CURRENT_TEMP = 0x05,
            RADIO_CONFIG = 0x07,
            CATALOG_ITEM = 0x11,
            TIME_SETED = 0x81,
            PROGRAMM_SETED = 0x82,
            RADIO_CONFIG_SETED = 0x87,
            CATALOG_ITEM_SETED = 0x92,
            END_TRANSCTION = 0x52
        }

        /// <summary>
        /// Request codes written to bufferOut[1]; read requests have the high bit set and write
        /// requests do not, except ACK_NACK, which answers a memory chunk.
        /// </summary>
        enum SEND_COMMAND : byte
        {
            GET_INFO_DEVICE = 0x80,
            GET_TIME = 0x81,
            GET_PROGRAMM = 0x82,
            GET_MEMORY_DATA = 0x83,
            GET_MEMORY_DATA_2 = 0x8A,
            ERASE_MEMORY = 0x84,
            GET_CURRENT_TEMP = 0x85,
            GET_RADIO_CONFIG = 0x87,
            GET_CATALOG_ITEM = 0x91,
            ACK_NACK = 0x8B,
            SET_TIME = 0x01,
            SET_PROGRAMM = 0x02,
            SET_RADIO_CONFIG = 0x07,
            RESEST = 0x09,
            WRITE_CATALOG_ITEM = 0x12
        }

        /// <summary>
        /// Field selector carried in bufferIn[5] of radio configuration replies and in bufferOut[2]
        /// of LoRa write requests. Parse handles only APPEUI, DEVEUI, APPKEY, RX1DELAY and
        /// JOIN_ACCEPT_DELAY1; other values are ignored.
        /// </summary>
        enum Lora_Field : byte
        {
            APPEUI = 0x00,
            DEVEUI = 0x01,
            APPKEY = 0x02,
            NWKS_KEY = 0x03,
            APPS_KEY = 0x04,
            DEV_ADDR = 0x05,
            CHLIST = 0x06,
            CHMASK = 0x07,
            FLAGS = 0x08,
            DR = 0x09,
            RX1DELAY = 0x0A,
            JOIN_ACCEPT_DELAY1 = 0x0B,
            RX2DR = 0x0C,
            RX2FREQ = 0x0D,
            TYPE_END = 0x0E,
        }

        /// <summary>
        /// Built from the INFO_DEVICE reply. Temperature decoding reads ZamerCountByte from it
        /// without a null check, so GetDeviceInfo must have succeeded before temperature data is
        /// read.
        /// </summary>
        public Device device;

        /// <summary>
        /// Dispatches one reply on its command byte and stores the decoded result in the matching
        /// field. A reply releases the pending wait only when it ends a request; intermediate
        /// chunks and fields leave the flag set.
        /// </summary>
        protected void Parse()
        {
            RECIEVE_COMMAND command = (RECIEVE_COMMAND)bufferIn[1];

            switch (command)
            {
                case RECIEVE_COMMAND.INFO_DEVICE:
                    device = new Device(DeviceType, bufferIn);
                    blockedInteface = false;
                    break;
                case RECIEVE_COMMAND.TIME:
                    // Time reply layout from byte 5: hour, minute, second, day, month, then a
                    // two-digit year, so a year byte of 7 gives 2007.
                    int hour = bufferIn[5];
                    int min = bufferIn[6];
                    int sec = bufferIn[7];
                    int date = bufferIn[8];
                    int month = bufferIn[9];
                    int year = 2000 + bufferIn[10];
                    try
                    {
                        // Out-of-range fields, for example month 0, make the DateTime constructor
                        // throw; the catch then uses local time and shows an error instead.
                        deviceTime = new DateTime(year, month, date, hour, min, sec);
                    }
                    catch
                    {
                        deviceTime = DateTime.Now;
                        blockedInteface = false;
                        XtraMessageBox.Show("Ошибка чтения времени!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    blockedInteface = false;
                    break;
                case RECIEVE_COMMAND.PROGRAMM:
                    deviceProgramm = new LoggerProgramm(bufferIn, 2);
                    blockedInteface = false;
                    break;
                case RECIEVE_COMMAND.MEMORY_DATA:
                    // Each arriving chunk restarts the watchdog, so the timeout applies between
                    // chunks rather than to the whole download.
                    watchDogCounter = 0;
                    byte sam_pack = bufferIn[4];
                    if (sam_pack == 0)
                    {
                        // BitConverter uses machine byte order, little-endian on Windows, so the
                        // length is bufferIn[2] plus 256 times bufferIn[3].
                        ushort len = BitConverter.ToUInt16(bufferIn, 2);
                        bufZamer = new byte[len];
                    }
                    // Chunk n covers measurement bytes n*60 to n*60+59. A 130-byte measurement
                    // arrives as chunks 0, 1 and 2; chunk 2 fills bytes 120–129 from its first ten
                    // data bytes and ignores the rest.
                    int zamer_no = sam_pack * 60;
                    for (int i = 0; i < 60; i++)
                    {
                        if (zamer_no + i <= bufZamer.GetUpperBound(0)) bufZamer[zamer_no + i] = bufferIn[5 + i];
                        // The measurement is decoded when its last index is written. A length of 0
                        // gives an upper bound of -1, which no index matches, so such a
                        // measurement is never decoded or counted.
                        if (zamer_no + i == bufZamer.GetUpperBound(0))
                        {
                            //Пришел последний байт в замере
                            int samplesCount = 0;
                            if (IsLogger || IsReader)
                            {
                                SampleTemp sample = new SampleTemp(bufZamer, false, device.ZamerCountByte);
                                // Empty samples are not stored, but countReciveSamples still
                                // counts them below, so the download can finish with fewer stored
                                // samples than CountRecords.
                                if (!sample.IsEmpty) samplesTemp.Add(sample);
                                samplesCount = samplesTemp.Count;
                            }
                            else if (IsInclinometr)
                            {
                                SampleInc sample = new SampleInc(bufZamer, false);
                                if (!sample.IsEmpty) samplesInc.Add(sample);
                                samplesCount = samplesInc.Count;
                            }

                            countReciveSamples++;
                            try
                            {
                                // Reports the number of stored samples to the splash screen when
                                // one is shown; any exception is swallowed so display trouble
                                // cannot stop the download.
                                DevExpress.XtraSplashScreen.SplashScreenManager.Default?.SendCommand(SplashScreen1.SplashScreenCommand.setProgress, samplesCount);
                            }
                            catch { }

                            // The wait ends once every record the device announced has arrived.
                            // When device is null the comparison is false, and the wait then ends
                            // only by another reply or by the watchdog.
                            if (device?.CountRecords == countReciveSamples)
                            {
                                blockedInteface = false;
                            }
                        }
                    }
                    break;
                // Same reassembly as MEMORY_DATA, but every chunk is answered with an ACK or NACK
                // before the device sends more.
                case RECIEVE_COMMAND.MEMORY_DATA_2:
                    watchDogCounter = 0;
                    byte sam_pack2 = bufferIn[4];
                    if (sam_pack2 == 0)
                    {
                        ushort len = BitConverter.ToUInt16(bufferIn, 2);
                        bufZamer = new byte[len];
                    }

                    int zamer_no2 = sam_pack2 * 60;
                    for (int i = 0; i < 60; i++)
                    {
                        if (zamer_no2 + i <= bufZamer.GetUpperBound(0)) bufZamer[zamer_no2 + i] = bufferIn[5 + i];
                        if (zamer_no2 + i == bufZamer.GetUpperBound(0))
                        {
                            //Пришел последний байт в замере
                            int samplesCount = 0;
                            if (IsLogger || IsReader)
                            {
                                SampleTemp sample = new SampleTemp(bufZamer, false, device.ZamerCountByte);
                                if (!sample.IsEmpty) samplesTemp.Add(sample);
                                samplesCount = samplesTemp.Count;
                            }
                            else if (IsInclinometr)
                            {
                                SampleInc sample = new SampleInc(bufZamer, false);
                                if (!sample.IsEmpty) samplesInc.Add(sample);
                                samplesCount = samplesInc.Count;
                            }

                            countReciveSamples++;
                            try
                            {
                                DevExpress.XtraSplashScreen.SplashScreenManager.Default?.SendCommand(SplashScreen1.SplashScreenCommand.setProgress, samplesCount);
                            }
                            catch { }

                            if (device?.CountRecords == countReciveSamples)
                            {
                                blockedInteface = false;
                            }
                        }
                    }
                    // SetAck sends at once from inside Parse and overwrites bufferOut[1] and [2].
                    // A NACK is sent when CancelRead is set, and the wait is then released so the
                    // read returns with the samples gathered so far.
                    SetAck(!CancelRead);
                    if (CancelRead)
                        blockedInteface = false;

                    break;
                case RECIEVE_COMMAND.END_TRANSCTION:
                    blockedInteface = false;
                    break;
                case RECIEVE_COMMAND.ERASED_MEMORY:
                    // Status word at bytes 5–8: 0 and 2 release the wait, and any other value,
                    // such as 1, keeps it blocked until a later erase reply or the watchdog.
                    uint result = BitConverter.ToUInt32(bufferIn, 5);
                    if (result == 0x2)
                        blockedInteface = false;
                    else
                        blockedInteface = Convert.ToBoolean(result);
                    break;
                case RECIEVE_COMMAND.CURRENT_TEMP:
                    // Values 1, 2, 3, 5 and 6 are error codes that release the wait with an error
                    // message. Any other value is taken as the first data byte of a measurement
                    // chunk, since the default branch copies from bufferIn[5].
                    byte curTempCommand = bufferIn[5];
                    switch (curTempCommand)
                    {
                        case 1:
                            blockedInteface = false;
                            XtraMessageBox.Show("Термокоса не найдена.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case 2:
                            blockedInteface = false;
                            XtraMessageBox.Show("Модуль занят. Попробуйте позже.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case 3:
                            blockedInteface = false;
                            XtraMessageBox.Show("Ошибка преобразования данных.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case 5:
                            blockedInteface = false;
                            XtraMessageBox.Show("Ошибка преобразования данных (Ошибка CRC).", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case 6:
                            blockedInteface = false;
                            XtraMessageBox.Show("Короткое замыкание или отсутствует батарея.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        default:
                            byte cur_pack = bufferIn[4];
                            if (cur_pack == 0)
                            {
                                ushort len = BitConverter.ToUInt16(bufferIn, 2);
                                bufZamer = new byte[len];
                            }
                            int cur_no = cur_pack * 60;
                            for (int i = 0; i < 60; i++)
                            {
                                if (cur_no + i <= bufZamer.GetUpperBound(0)) bufZamer[cur_no + i] = bufferIn[5 + i];
                                if (cur_no + i == bufZamer.GetUpperBound(0))
                                {
                                    // Inclinometers decode into currentSampleInc and every other
                                    // type into currentSampleTemp, so only the matching getter
                                    // sees a result.
                                    if (IsInclinometr)
                                        currentSampleInc = new SampleInc(bufZamer, false);
                                    else
                                        currentSampleTemp = new SampleTemp(bufZamer, false, device.ZamerCountByte);
                                    blockedInteface = false;
                                    // Leaves only the for loop; the outer break still ends the
                                    // switch case.
                                    break;
                                }
                            }
                            break;
                    }
                    break;
                case RECIEVE_COMMAND.RADIO_CONFIG:
                    // Only logger_lora and logger_nb replies are decoded; for any other type the
                    // flag stays set and the request ends by the watchdog.
                    if (DeviceType == Device.DeviceTypeEnum.logger_lora)
                    {
                        byte lora_Field = bufferIn[5];
                        string str;

                        switch (lora_Field)
                        {
                            case (byte)Lora_Field.APPEUI:
                                // APPEUI must arrive first, because it creates the object that the
                                // later fields are written into.
                                loraConfig = new LoraConfig();
                                str = String.Empty;
                                // Eight bytes become sixteen upper-case hex characters, two per
                                // byte, in the order received.
                                for (int i = 0; i < 8; i++) str += bufferIn[i + 6].ToString("X2");
                                loraConfig.AppEUI = str;
                                break;
                            case (byte)Lora_Field.DEVEUI:
                                str = String.Empty;
                                for (int i = 0; i < 8; i++) str += bufferIn[i + 6].ToString("X2");
                                loraConfig.DevEUI = str;
                                break;
                            case (byte)Lora_Field.APPKEY:
                                str = String.Empty;
                                for (int i = 0; i < 16; i++) str += bufferIn[i + 6].ToString("X2");
                                loraConfig.AppKey = str;
                                break;
                            case (byte)Lora_Field.RX1DELAY:
                                loraConfig.Rx_Delay = BitConverter.ToUInt16(bufferIn, 6);
                                break;
                            // JOIN_ACCEPT_DELAY1 is the last field handled and the only one that
                            // ends a LoRa read.
                            case (byte)Lora_Field.JOIN_ACCEPT_DELAY1:
                                loraConfig.Join_Delay = BitConverter.ToUInt16(bufferIn, 6);
                                blockedInteface = false;
                                break;
                        }
                    }
                    else if (DeviceType == Device.DeviceTypeEnum.logger_nb)
                    {
                        byte nb_Field = bufferIn[5];
                        switch (nb_Field)
                        {
                            case 0x01:
                                // Field 1 allocates the buffer. Each field n copies bufferIn[2]
                                // bytes from byte 6 to offset 32*n, so a payload up to 32 bytes
                                // fills one slot.
                                nbBuffer = new byte[160];
                                for (int i = 0; i < bufferIn[2]; i++)
                                    nbBuffer[i + 32] = bufferIn[i + 6];
                                break;
                            case 0x02:
                                for (int i = 0; i < bufferIn[2]; i++)
                                    nbBuffer[i + 64] = bufferIn[i + 6];
                                break;
                            case 0x03:
                                for (int i = 0; i < bufferIn[2]; i++)
                                    nbBuffer[i + 96] = bufferIn[i + 6];
                                break;
                            case 0x04:
                                for (int i = 0; i < bufferIn[2]; i++)
                                    nbBuffer[i + 128] = bufferIn[i + 6];
                                // Field 4 completes the set, builds NBConfig from all 160 bytes
                                // and ends the wait.
                                nbConfig = new NBConfig(nbBuffer);
                                blockedInteface = false;
                                break;
                        }
                    }
                    break;
                case RECIEVE_COMMAND.TIME_SETED:
                    blockedInteface = false;
                    break;
                case RECIEVE_COMMAND.PROGRAMM_SETED:
                    blockedInteface = false;
                    break;
                case RECIEVE_COMMAND.RADIO_CONFIG_SETED:
                    blockedInteface = false;
                    break;
                // Only releases the wait; GetCatalog reads the name straight from bufferIn
                // afterwards, so the frame must not be overwritten before it does.
                case RECIEVE_COMMAND.CATALOG_ITEM:
                    blockedInteface = false;
                    break;
                case RECIEVE_COMMAND.CATALOG_ITEM_SETED:
                    blockedInteface = false;
                    break;
                default:
                    break;
            }

            
        }

        /// <summary>
        /// Hex string to bytes, two characters per byte, in either case. It returns null for odd
        /// or empty strings, and maps any non-hex character to 0. For example, "1f" becomes 0x1F.
        /// </summary>
        protected static byte[] StringToByteArray(string str)
        {
            // Every byte needs two characters, so "ABC" is refused, and the length check below
            // refuses an empty string.
            if (str.Length % 2 != 0)
                return null;
            else if (str.Length < 2)
                return null;
            else
            {
                // Output is half the input length: "0A1f" gives { 0x0A, 0x1F }.
                byte[] tmp = new byte[str.Length / 2];
                string str_byte = string.Empty;
                for (int i = 0; i < str.Length; i += 2)
                {
                    str_byte = str[i].ToString() + str[i + 1].ToString();
                    tmp[i / 2] = StringToByte(str_byte);
                    str_byte = string.Empty;
                }
                return tmp;
            }
        }

        /// <summary>
        /// First character gives the high nibble and second the low one: "A5" gives 10*16+5 = 165.
        /// Strings shorter than two characters give 0, and characters after the second are ignored.
        /// </summary>
        protected static byte StringToByte(string str)
        {
            if (str.Length < 2)
                return 0;
            else
            {
                byte tmpB = CharToByte(str[0]);
                tmpB = (byte)(tmpB * 16);
                tmpB += CharToByte(str[1]);
                return tmpB;
            }
        }

        /// <summary>
        /// Upper-cases first so 'a' to 'f' match the same cases as 'A' to 'F'.
        /// </summary>
        protected static byte CharToByte(char ch)
        {
            switch (char.ToUpperInvariant(ch))
            {
                case '0':
                    return 0x0;
                case '1':
                    return 0x1;
                case '2':
                    return 0x2;
                case '3':
                    return 0x3;
                case '4':
                    return 0x4;
                case '5':
                    return 0x5;
                case '6':
                    return 0x6;
                case '7':
                    return 0x7;
                case '8':
                    return 0x8;
                case '9':
                    return 0x9;
                case 'A':
                    return 0xA;
                case 'B':
                    return 0xB;
                case 'C':
                    return 0xC;
                case 'D':
                    return 0xD;
                case 'E':
                    return 0xE;
                case 'F':
                    return 0xF;
                default:
                    break;
            }
            return 0x00;
        }

        protected void Plugged(Device.DeviceTypeEnum type)
        {
            // An error type is not reported, so the form is not told of a device that could not be
            // identified.
            if (type != Device.DeviceTypeEnum.error)
                parrentForm.ChangeDeviceStatus(this, true, type);
        }

        protected void UnPlugged()
        {
            // Releases any pending wait at once; WaiteUnblock then returns true, and the request
            // yields whatever its result field holds.
            blockedInteface = false;
            parrentForm.ChangeDeviceStatus(this, false, Device.DeviceTypeEnum.logger);
        }

        #region Methods

        /// <summary>
        /// Polls the flag on a thread pool task in one-millisecond sleeps. On timeout it shows an
        /// error, calls Disconnect and returns false; otherwise it returns true whichever reply
        /// released the flag.
        /// </summary>
        async Task<bool> WaiteUnblock()
        {
            // Gives each wait the full budget; Parse may reset the counter again while the wait
            // runs.
            watchDogCounter = 0;

            await Task.Run(() =>
            {
                while (blockedInteface && (watchDogCounter < watchDogTime * 1000))
                {
                    Thread.Sleep(1);
                    watchDogCounter++;
                }
            });

            // Checked after the loop, so a reply clearing the flag just as the limit is reached
            // still counts as a timeout.
            if (watchDogCounter >= watchDogTime * 1000)
            {
                XtraMessageBox.Show("Ошибка протокола связи!", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Disconnect();
                return false;
            }
            return true;
        }

        /// <summary>
        /// True means only that some reply ended the wait; device is replaced by Parse when
        /// INFO_DEVICE arrives.
        /// </summary>
        public async Task<bool> GetDeviceInfo()
        {
            if (IsConnect)
            {
                // Only byte 1 is set, so the rest of bufferOut keeps bytes from the previous
                // request.
                bufferOut[1] = (byte)SEND_COMMAND.GET_INFO_DEVICE;
                blockedInteface = true;
                WriteBuffer();
                return (await WaiteUnblock());
            }
            else
                return false;
        }

        /// <summary>
        /// A timeout returns the default DateTime; when not connected the last stored time is
        /// returned.
        /// </summary>
        public async Task<DateTime> GetDeviceTime()
        {
            if (IsConnect)
            {
                bufferOut[1] = (byte)SEND_COMMAND.GET_TIME;
                blockedInteface = true;
                WriteBuffer();
                if (!(await WaiteUnblock()))
                    deviceTime = new DateTime();
            }
            return deviceTime;
        }

        public async Task<bool> SetDeviceTime(DateTime time)
        {
            if (IsConnect)
            {
                bufferOut[1] = (byte)SEND_COMMAND.SET_TIME;
                // Time is sent from index 2 as hour, minute, second, day, month, two-digit year
                // and weekday. Year 2031 becomes 31; the weekday follows DayOfWeek, with Sunday as
                // 0.
                bufferOut[2] = (byte)time.Hour;
                bufferOut[3] = (byte)time.Minute;
                bufferOut[4] = (byte)time.Second;
                bufferOut[5] = (byte)time.Day;
                bufferOut[6] = (byte)time.Month;
                bufferOut[7] = (byte)(time.Year - 2000);
                bufferOut[8] = (byte)(time.DayOfWeek);
                blockedInteface = true;
                WriteBuffer();
                // Stored before the reply, so deviceTime holds the requested time even if the
                // device never confirms it.
                deviceTime = time;
                return (await WaiteUnblock());
            }
            else
                return false;
        }

        public async Task<LoggerProgramm> GetDeviceProgramm()
        {
            if (IsConnect)
            {
                // Cleared first, so a timeout or a reply of another kind returns null rather than
                // a stale program.
                deviceProgramm = null;
                bufferOut[1] = (byte)SEND_COMMAND.GET_PROGRAMM;
                blockedInteface = true;
                WriteBuffer();
                if (!(await WaiteUnblock()))
                    deviceProgramm = null;
            }
            return deviceProgramm;
        }

        public async Task<bool> SetDeviceProgram(LoggerProgramm program)
        {
            if (IsConnect)
            {
                // The program's 61 bytes are copied to bufferOut indexes 2 to 62.
                byte[] tmpBuff = new byte[61];
                program.GetOutBuffer(ref tmpBuff);
                bufferOut[1] = (byte)SEND_COMMAND.SET_PROGRAMM;
                for (int i = 0; i < tmpBuff.Length; i++)
                {
                    bufferOut[i + 2] = tmpBuff[i];
                }
                blockedInteface = true;
                WriteBuffer();
                return (await WaiteUnblock());
            }
            else
                return false;
        }

        /// <summary>
        /// Always requests MEMORY_DATA_2, so chunks are acknowledged. After a timeout it returns
        /// the partial list; when not connected it returns the list unchanged.
        /// </summary>
        public async Task<List<SampleInc>> GetMemoryIncData()
        {
            CancelRead = false;
            if (IsConnect)
            {
                countReciveSamples = 0;
                samplesTemp.Clear();
                samplesInc.Clear();
                bufferOut[1] = (byte)SEND_COMMAND.GET_MEMORY_DATA_2;
                blockedInteface = true;
                WriteBuffer();
                await WaiteUnblock();
            }
            return samplesInc;
        }

        /// <summary>
        /// Version 1 selects the unacknowledged MEMORY_DATA read, and any other value the
        /// acknowledged one.
        /// </summary>
        public async Task<List<SampleTemp>> GetMemoryTempData(byte version)
        {
            CancelRead = false;
            if (IsConnect)
            {
                countReciveSamples = 0;
                samplesTemp.Clear();
                samplesInc.Clear();
                bufferOut[1] = (byte)(version == 1 ? SEND_COMMAND.GET_MEMORY_DATA : SEND_COMMAND.GET_MEMORY_DATA_2);
                blockedInteface = true;
                WriteBuffer();
                await WaiteUnblock();
            }
            return samplesTemp;
        }

        /// <summary>
        /// Sends without waiting; Parse calls it while a download is in progress, since only the
        /// device's next chunk is expected in reply.
        /// </summary>
        void SetAck(bool success)
        {
            if (IsConnect)
            {
                bufferOut[1] = (byte)SEND_COMMAND.ACK_NACK;
                // true becomes 1 (ACK) and false becomes 0 (NACK).
                bufferOut[2] = Convert.ToByte(success);
                WriteBuffer();
            }
        }

        public async Task<bool> EraseDeviceMemory()
        {
            if (IsConnect)
            {
                bufferOut[1] = (byte)SEND_COMMAND.ERASE_MEMORY;
                blockedInteface = true;
                WriteBuffer();
                return (await WaiteUnblock());
            }
            else
                return false;
        }

        /// <summary>
        /// Uses the same request as GetCurrentTemp; Parse fills currentSampleInc only for
        /// inclinometers, so on other device types this returns null.
        /// </summary>
        public async Task<SampleInc> GetCurrentInc()
        {
            if (IsConnect)
            {
                currentSampleInc = null;
                bufferOut[1] = (byte)SEND_COMMAND.GET_CURRENT_TEMP;
                blockedInteface = true;
                WriteBuffer();
                if (!(await WaiteUnblock()))
                    currentSampleInc = null;
            }
            return currentSampleInc;
        }

        public async Task<SampleTemp> GetCurrentTemp()
        {
            if (IsConnect)
            {
                currentSampleTemp = null;
                bufferOut[1] = (byte)SEND_COMMAND.GET_CURRENT_TEMP;
                blockedInteface = true;
                WriteBuffer();
                if (!(await WaiteUnblock()))
                    currentSampleTemp = null;
            }
            return currentSampleTemp;
        }

        #endregion

        #region LoRa

        /// <summary>
        /// The device answers with one reply per field, and only JOIN_ACCEPT_DELAY1 ends the wait.
        /// </summary>
        public async Task<LoraConfig> GetLoraConfig()
        {
            if (IsConnect)
            {
                loraConfig = null;
                bufferOut[1] = (byte)SEND_COMMAND.GET_RADIO_CONFIG;
                blockedInteface = true;

                WriteBuffer();

                if (!(await WaiteUnblock()))
                    loraConfig = null;
            }
            return loraConfig;
        }

        public async Task<bool> SetLoraConfig(LoraConfig l_config)
        {
            if (IsConnect)
            {
                bool tmpbool = true;
                // The argument replaces the stored config, so it becomes what Parse writes LoRa
                // fields into.
                loraConfig = l_config;
                bufferOut[1] = (byte)SEND_COMMAND.SET_RADIO_CONFIG;
                bufferOut[2] = (byte)Lora_Field.APPKEY;
                // Fields are written one per request, and each must be acknowledged before the
                // next. An empty AppKey, or one of an odd length, is refused before any write.
                byte[] appKey = StringToByteArray(loraConfig.AppKey);
                if (appKey == null)
                {
                    XtraMessageBox.Show("Неверный ключ AppKey!", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Key bytes go from index 3; a 16-byte key fills indexes 3 to 18. Only AppKey and
                // the two delays are written; AppEUI and DevEUI are not sent.
                appKey.CopyTo(bufferOut, 3);
                blockedInteface = true;

                WriteBuffer();
                // Results are combined with AND, so all three writes are attempted and any failure
                // makes the result false.
                tmpbool &= (await WaiteUnblock());

                bufferOut[1] = (byte)SEND_COMMAND.SET_RADIO_CONFIG;
                bufferOut[2] = (byte)Lora_Field.RX1DELAY;
                BitConverter.GetBytes(loraConfig.Rx_Delay).CopyTo(bufferOut, 3);
                blockedInteface = true;
                WriteBuffer();
                tmpbool &= (await WaiteUnblock());

                bufferOut[1] = (byte)SEND_COMMAND.SET_RADIO_CONFIG;
                bufferOut[2] = (byte)Lora_Field.JOIN_ACCEPT_DELAY1;
                BitConverter.GetBytes(loraConfig.Join_Delay).CopyTo(bufferOut, 3);
                blockedInteface = true;
                WriteBuffer();
                tmpbool &= (await WaiteUnblock());

                return tmpbool;
            }
            else
                return false;
        }

        #endregion

        #region NB-Iot

        /// <summary>
        /// nbConfig is rebuilt when field 4 arrives and set to null only on timeout; when not
        /// connected the last stored config is returned.
        /// </summary>
        public async Task<NBConfig> GetNBConfig()
        {
            if (IsConnect)
            {
                loraConfig = null;
                bufferOut[1] = (byte)SEND_COMMAND.GET_RADIO_CONFIG;
                blockedInteface = true;

                WriteBuffer();

                if (!(await WaiteUnblock()))
                    nbConfig = null;
            }
            return nbConfig;
        }

        public async Task<bool> SetNBConfig(NBConfig nb_config)
        {
            if (IsConnect)
            {
                bool tmpbool = true;
                blockedInteface = true;

                nbConfig = nb_config;

                // Clearing the whole frame ends each string with zeros and leaves no bytes from
                // the previous field.
                for (int i = 0; i < bufferOut.Length; i++)
                    bufferOut[i] = 0x00;
                bufferOut[1] = (byte)SEND_COMMAND.SET_RADIO_CONFIG;
                bufferOut[2] = 0x01;
                // Non-ASCII characters become '?'. At most 62 bytes fit from index 3, and a longer
                // string makes CopyTo throw.
                Encoding.ASCII.GetBytes(nbConfig.APN).CopyTo(bufferOut, 3);
                WriteBuffer();
                tmpbool &= (await WaiteUnblock());

                // Stops at the first failed field, so later fields are not sent after a failure.
                if (!tmpbool) return tmpbool;

                for (int i = 0; i < bufferOut.Length; i++)
                    bufferOut[i] = 0x00;
                bufferOut[1] = (byte)SEND_COMMAND.SET_RADIO_CONFIG;
                bufferOut[2] = 0x02;
                Encoding.ASCII.GetBytes(nbConfig.User).CopyTo(bufferOut, 3);
                blockedInteface = true;
                WriteBuffer();
                tmpbool &= (await WaiteUnblock());

                if (!tmpbool) return tmpbool;

                for (int i = 0; i < bufferOut.Length; i++)
                    bufferOut[i] = 0x00;
                bufferOut[1] = (byte)SEND_COMMAND.SET_RADIO_CONFIG;
                bufferOut[2] = 0x03;
                Encoding.ASCII.GetBytes(nbConfig.Password).CopyTo(bufferOut, 3);
                blockedInteface = true;
                WriteBuffer();
                tmpbool &= (await WaiteUnblock());

                if (!tmpbool) return tmpbool;

                for (int i = 0; i < bufferOut.Length; i++)
                    bufferOut[i] = 0x00;
                bufferOut[1] = (byte)SEND_COMMAND.SET_RADIO_CONFIG;
                bufferOut[2] = 0x04;
                Encoding.ASCII.GetBytes(nbConfig.Server).CopyTo(bufferOut, 3);
                blockedInteface = true;
                WriteBuffer();
                tmpbool &= (await WaiteUnblock());

                return tmpbool;
            }
            else
                return false;
        }

        #endregion

        #region Catalog

        /// <summary>
        /// Reads 32 slots with one request each and returns null on timeout or when not connected.
        /// Each name is the 32 bytes from bufferIn[5], decoded as code page 1251.
        /// </summary>
        public async Task<List<CatalogItem>> GetCatalog()
        {
            if (IsConnect)
            {
                Encoding cp1251 = Encoding.GetEncoding(1251);

                List<CatalogItem> catalog = new List<CatalogItem>();
                for (byte i = 0; i < 32; i++)
                {
                    bufferOut[1] = (byte)SEND_COMMAND.GET_CATALOG_ITEM;
                    bufferOut[2] = i;
                    blockedInteface = true;
                    WriteBuffer();
                    // A slot that times out ends the read, so no name is taken from an old reply.
                    if (!(await WaiteUnblock()))
                        return null;
                    byte[] tmp_array = new byte[32];
                    bool stringEmpty = true;
                    for (int j = 0; j < 32; j++)
                    {
                        tmp_array[j] = bufferIn[j + 5];
                        // A slot of all 0xFF bytes becomes an empty name. Otherwise all 32 bytes
                        // are decoded, so zero bytes after a shorter name stay in the string.
                        stringEmpty &= tmp_array[j] == 0xFF;
                    }
                    string catalogItemName = stringEmpty ? "" : cp1251.GetString(tmp_array);
                    catalog.Add(new CatalogItem(i, catalogItemName));
                }
                return catalog;
            }
            return null;
        }

        public async Task<bool> SetCatalog(List<CatalogItem> cat)
        {
            if (IsConnect)
            {
                bool tmpRes = true;
                Encoding cp1251 = Encoding.GetEncoding(1251);

                foreach (CatalogItem item in cat)
                {
                    // Only changed items are sent, each as a separate request waited on in turn.
                    if(item.IsChanged)
                    {
                        // Code page 1251 gives one byte per character, and a zero terminator is
                        // added. From index 3 the frame holds 62 bytes, so names up to 61
                        // characters fit.
                        byte[] tmp_array = cp1251.GetBytes(item.ObjectName + "\0");
                        bufferOut[1] = (byte)SEND_COMMAND.WRITE_CATALOG_ITEM;
                        bufferOut[2] = item.Num;
                        // Bytes after the terminator keep whatever earlier frames left there.
                        for (int i = 0; i < tmp_array.Length; i++)
                        {
                            bufferOut[i + 3] = tmp_array[i];
                        }
                        blockedInteface = true;
                        WriteBuffer();
                        tmpRes &= (await WaiteUnblock());
                    }
                }

                // A final write with slot number 32, one past the last slot, is sent even when
                // nothing changed, and its result is included in the return value.
                bufferOut[1] = (byte)SEND_COMMAND.WRITE_CATALOG_ITEM;
                bufferOut[2] = 32;
                blockedInteface = true;
                WriteBuffer();
                tmpRes &= (await WaiteUnblock());
                return tmpRes;
            }
            return false;
        }

        #endregion
    }
}
