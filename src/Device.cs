/*
 * Models one measuring device from a binary status buffer. The constructor picks a byte layout by
 * device type and firmware version, then reads the serial number, a 32-character name, the record
 * count, the version, the build and a battery byte. It also fixes memory size, battery capacity
 * and body material. Every other member is a read-only view derived from those fields: the display
 * image, labels, record totals, packed and numeric version forms, and the protocol level that sets
 * how many bytes one measurement takes. All public properties except IsConnect have private
 * setters and are assigned only in the constructor.
 */
using System;
using System.Text;
using System.Drawing;
using System.Collections;

namespace SmartView
{
    public class Device
    {
        /// <summary>
        /// Picks the picture shown for the device: every logger-family and inclinometer type shares
        /// the newer image, both reader types share the reader image, and the plain logger chooses
        /// by major version. Types without a case, such as error, fall out of the switch and get
        /// null, so callers that draw it must handle a missing image.
        /// </summary>
        public Image ImageDevice
        {
            get
            {
                switch (DeviceType)
                {
                    // Plain loggers with major version 3 or higher use the newer image; version
                    // 2.x gets the older one.
                    case DeviceTypeEnum.logger:
                        if (Version_High >= 3)
                            return Properties.Resources.logger2;
                        else
                            return Properties.Resources.logger;
                    case DeviceTypeEnum.logger_ble:
                        return Properties.Resources.logger2;
                    case DeviceTypeEnum.logger_lora:
                        return Properties.Resources.logger2;
                    case DeviceTypeEnum.logger_nb:
                        return Properties.Resources.logger2;
                    case DeviceTypeEnum.logger_nbfi:
                        return Properties.Resources.logger2;
                    case DeviceTypeEnum.logger_wire:
                        return Properties.Resources.logger2;
                    case DeviceTypeEnum.logger_irridium:
                        return Properties.Resources.logger2;
                    case DeviceTypeEnum.reader:
                        return Properties.Resources.reader;
                    case DeviceTypeEnum.reader_pro:
                        return Properties.Resources.reader;
                    case DeviceTypeEnum.inclinometr:
                        return Properties.Resources.logger2;
                    case DeviceTypeEnum.inclinometr_ble:
                        return Properties.Resources.logger2;
                    case DeviceTypeEnum.inclinometr_lora:
                        return Properties.Resources.logger2;
                    case DeviceTypeEnum.inclinometr_nb:
                        return Properties.Resources.logger2;
                    case DeviceTypeEnum.inclinometr_nbfi:
                        return Properties.Resources.logger2;
                    case DeviceTypeEnum.inclinometr_wire:
                        return Properties.Resources.logger2;

                }
                return null;
            }
        }
        /// <summary>
        /// For most types Memory, Capacity and Body are not read from the buffer but fixed per
        /// branch in the constructor; only the last branch derives them from flag bits.
        /// </summary>
        public MemoryTypeEnum Memory { get; private set; }
        public CapacityTypeEnum Capacity { get; private set; }
        public BodyTypeEnum Body { get; private set; }

        /// <summary>
        /// MemoryStr and FullRecords map Memory to a record capacity, one as text and one as a
        /// number; values outside the four enum members give an empty string here and 0 in
        /// FullRecords.
        /// </summary>
        public string MemoryStr
        {
            get
            {
                if (Memory == MemoryTypeEnum._1000)
                    return "1000";
                else if (Memory == MemoryTypeEnum._2000)
                    return "2000";
                else if (Memory == MemoryTypeEnum._45838)
                    return "45838";
                else if (Memory == MemoryTypeEnum._137518)
                    return "137518";
                else
                    return string.Empty;
            }
        }

        public UInt32 FullRecords
        {
            get
            {
                if (Memory == MemoryTypeEnum._1000)
                    return 1000;
                else if (Memory == MemoryTypeEnum._2000)
                    return 2000;
                else if (Memory == MemoryTypeEnum._45838)
                    return 45838;
                else if (Memory == MemoryTypeEnum._137518)
                    return 137518;
                else
                    return 0;
            }
        }
        /// <summary>
        /// Free record slots, computed in unsigned arithmetic as capacity minus stored records;
        /// Memory _2000 with 500 stored records gives 1500.
        /// </summary>
        public UInt32 EmptyRecords
        {
            get
            {
                return FullRecords - CountRecords;
            }
        }
        public float EmptyRecordsPercent
        {
            get
            {
                // Both operands are cast to float so the division is fractional rather than
                // integer: 1500 free of 2000 gives 0.75, then 75. With FullRecords of 0 the float
                // division does not throw but yields NaN or infinity.
                float emptyRecPercent = (float)EmptyRecords / (float)FullRecords;
                return emptyRecPercent * 100;
            }
        }
        /// <summary>
        /// Label of the battery capacity, the number from the enum name followed by a unit suffix;
        /// unknown values give an empty string.
        /// </summary>
        public string CapacityStr
        {
            get
            {
                if (Capacity == CapacityTypeEnum._2)
                    return "2Ач";
                else if (Capacity == CapacityTypeEnum._4)
                    return "4Ач";
                else if (Capacity == CapacityTypeEnum._17)
                    return "17Ач";
                else if (Capacity == CapacityTypeEnum._34)
                    return "34Ач";
                else
                    return string.Empty;
            }
        }
        /// <summary>
        /// Set once from the constructor argument; it decides which buffer layout is read and
        /// drives every switch in this class.
        /// </summary>
        public DeviceTypeEnum DeviceType { get; private set; }
        /// <summary>
        /// The only publicly settable state; nothing in this class reads it.
        /// </summary>
        public bool IsConnect { get; set;}
        
        public UInt32 Serial { get; private set; }
        public UInt32 CountRecords { get; private set; }
        /// <summary>
        /// High and low version bytes are first taken from buffer bytes 43 and 44, and the
        /// constructor branch may re-read them from other offsets.
        /// </summary>
        public Byte Version_High { get; private set; }
        public int Version_Full
        {
            get
            {
                // Combines major and minor into one comparable number, major times 100 plus minor;
                // version 3.6 gives 306, which is what VersionProtocol compares against.
                return (Version_High * 100 + Version_Low);
            }

        }
        public Byte Version_Low { get; private set; }
        public UInt16 Build { get; private set; }
        public Byte Battare { get; private set; }
        
        /// <summary>
        /// Получение текстового представления версии ПО
        /// </summary>
        public string Version
        {
            // Dotted form of major, minor and build; 4, 4 and 17 give "4.4.17".
            get
            {
                return Version_High.ToString() + "." + Version_Low.ToString() + "." + Build.ToString();
            }
        }
        public int VersionInt
        {
            get
            {
                // Packs major, minor and the two build bytes into four bytes and reads them back
                // as one Int32 in the machine's byte order, so on little-endian machines major is
                // the lowest byte. Version 3.6 build 258 (build bytes 2 and 1) gives 3 + 6·256 +
                // 2·65536 + 1·16777216 = 16909827.
                Byte[] b = BitConverter.GetBytes(Build);
                return BitConverter.ToInt32(new Byte[] { Version_High, Version_Low, b[0], b[1] }, 0);
            }
        }

        /// <summary>
        /// Получение версии протокола (контроллера) устройства
        /// </summary>
        public Byte VersionProtocol
        {
            // The checks run top to bottom and the first match wins, so each type is tested
            // against its protocol 3 threshold before its protocol 2 one. A plain logger at
            // Version_Full 305 fails the 306 test for 3, then matches the 305 test for 2. The
            // irridium logger is 3 at any version, and types with no test, such as every
            // inclinometer type and error, get 1.
            get
            {
                if (DeviceType == DeviceTypeEnum.reader && Version_Full >= 404)
                    return 3;
                else if (DeviceType == DeviceTypeEnum.reader_pro && Version_Full >= 503)
                    return 3;
                else if (DeviceType == DeviceTypeEnum.logger_lora && Version_Full >= 303)
                    return 3;
                else if (DeviceType == DeviceTypeEnum.logger_nbfi && Version_Full >= 402)
                    return 3;
                else if (DeviceType == DeviceTypeEnum.logger_nb && Version_Full >= 404)
                    return 3;
                else if (DeviceType == DeviceTypeEnum.logger && Version_Full >= 306)
                    return 3;
                else if (DeviceType == DeviceTypeEnum.logger_ble && Version_Full >= 302)
                    return 3;
                else if (DeviceType == DeviceTypeEnum.logger_wire && Version_Full >= 100)
                    return 3;
                else if (DeviceType == DeviceTypeEnum.logger_irridium)
                    return 3;
                else if ((DeviceType == DeviceTypeEnum.reader_pro) && Version_Full >= 501)
                    return 2;
                else if ((DeviceType == DeviceTypeEnum.logger && Version_Full >= 305))
                    return 2;
                else if ((DeviceType == DeviceTypeEnum.logger_nb && Version_Full >= 403))
                    return 2;
                else if ((DeviceType == DeviceTypeEnum.logger_nbfi && Version_Full >= 401))
                    return 2;
                else if ((DeviceType == DeviceTypeEnum.logger_ble && Version_Full >= 301))
                    return 2;
                else if ((DeviceType == DeviceTypeEnum.logger_lora && Version_Full >= 303))
                    return 2;
                else if ((DeviceType == DeviceTypeEnum.logger_wire && Version_Full >= 100))
                    return 2;
                else if ((DeviceType == DeviceTypeEnum.reader && Version_Full >= 403))
                    return 2;
                else return 1;
            }
        }

        /// <summary>
        /// Bytes per stored measurement, chosen by protocol level: 8 at level 3 and above, 4
        /// otherwise. A logger at 306 uses 8 and one at 305 uses 4.
        /// </summary>
        public int ZamerCountByte
        {
            get
            {
                if (VersionProtocol >= 3)
                    return 8;
                else return 4;
            }
        }


        /// <summary>
        /// Fixed 32-character name storage filled byte by byte in the constructor; its length sets
        /// how many bytes each layout reads for the name.
        /// </summary>
        private char[] LoggerNameArray = new char[32];
        private string LoggerName
        {
            get
            {
                // Concatenates all 32 slots, including any trailing '\0' padding, so the result is
                // always 32 characters long.
                string str = string.Empty;
                for (int i = 0; i < LoggerNameArray.Length; i++)
                {
                    str += LoggerNameArray[i];
                }
                return str;
            }
            set
            {

                // Copies at most 32 characters and drops any beyond the array length.
                for (int i = 0; i < value.Length; i++)
                {
                    if (i < LoggerNameArray.Length)
                    {
                        LoggerNameArray[i] = value[i];
                    }
                }
                // Fills the slots after a shorter value with '\0' so that characters of an
                // earlier, longer name do not remain; when value has 32 or more characters this
                // loop does not run.
                for (int n = value.Length; n < LoggerNameArray.Length; n++) LoggerNameArray[n] = '\0';
            }
        }

        /// <summary>
        /// Номенклатура изделия
        /// </summary>
        public string Nomenklatura
        {
            get
            {
                // The type-specific model code is appended to a common prefix; a type with no
                // case, such as error, returns only the prefix.
                string nomenklatura = "BELTENIX-";
                switch (DeviceType)
                {
                    case DeviceTypeEnum.reader:
                        nomenklatura += "СТ-10";
                        break;
                    case DeviceTypeEnum.reader_pro:
                        nomenklatura += "СТ-11";
                        break;
                    case DeviceTypeEnum.logger:
                        nomenklatura += "ЛС-x0";
                        break;
                    case DeviceTypeEnum.logger_ble:
                        nomenklatura += "ЛС-01";
                        break;
                    case DeviceTypeEnum.logger_wire:
                        nomenklatura += "ЛС-02";
                        break;
                    case DeviceTypeEnum.logger_lora:
                        nomenklatura += "ЛС-03";
                        break;
                    case DeviceTypeEnum.logger_nb:
                        nomenklatura += "ЛС-04";
                        break;
                    case DeviceTypeEnum.logger_irridium:
                        nomenklatura += "ЛС-04";
                        break;
                    case DeviceTypeEnum.logger_nbfi:
                        nomenklatura += "ЛС-03";
                        break;
                    case DeviceTypeEnum.inclinometr:
                        nomenklatura += "ИНК-x0";
                        break;
                    case DeviceTypeEnum.inclinometr_ble:
                        nomenklatura += "ИНК-01";
                        break;
                    case DeviceTypeEnum.inclinometr_wire:
                        nomenklatura += "ИНК-02";
                        break;
                    case DeviceTypeEnum.inclinometr_lora:
                        nomenklatura += "ИНК-03";
                        break;
                    case DeviceTypeEnum.inclinometr_nb:
                        nomenklatura += "ИНК-04";
                        break;
                    case DeviceTypeEnum.inclinometr_nbfi:
                        nomenklatura += "ИНК-03";
                        break;
                }
                return nomenklatura;
            }
        }

        /// <summary>
        /// Human-readable type name; both reader types give the same text, while inclinometer types
        /// and error have no case and produce an empty string.
        /// </summary>
        public override string ToString()
        {
            string str = string.Empty;
            switch (DeviceType)
            {
                case DeviceTypeEnum.logger:
                    str += "Логгер стационарный";
                    break;
                case DeviceTypeEnum.logger_wire:
                    str += "Логгер стационарный (RS485)";
                    break;
                case DeviceTypeEnum.logger_lora:
                    str += "Логгер стационарный (LoraWAN)";
                    break;
                case DeviceTypeEnum.logger_nb:
                    str += "Логгер стационарный (NBIoT)";
                    break;
                case DeviceTypeEnum.logger_ble:
                    str += "Логгер стационарный (BluetoothLE)";
                    break;
                case DeviceTypeEnum.logger_nbfi:
                    str += "Логгер стационарный (NBFi)";
                    break;
                case DeviceTypeEnum.logger_irridium:
                    str += "Логгер стационарный (Irridium)";
                    break;
                case DeviceTypeEnum.reader:
                    str += "Считыватель температуры";
                    break;
                case DeviceTypeEnum.reader_pro:
                    str += "Считыватель температуры";
                    break;
            }

            return str;
        }

        /// <summary>
        /// Every branch starts at offset 5 with a 4-byte serial followed by the 32 name bytes, so
        /// offsets 9 to 40 hold the name. The branches then differ in whether the record count is
        /// 16 or 32 bits wide and where version, build, battery and flags lie. The buffer must
        /// cover the highest offset a branch reads, 50 for inclinometers, or BitConverter and array
        /// indexing throw.
        /// </summary>
        public Device(DeviceTypeEnum type, Byte[] buffer)
        {
            DeviceType = type;

            // Version bytes are read first because the plain logger and reader branch choices
            // depend on them. Branches that re-read at poz + 38 and poz + 39 get these same bytes,
            // while the pro reader and inclinometer branches overwrite them from 45 and 46.
            this.Version_High = buffer[43];
            this.Version_Low = buffer[44];
            // Plain logger with major version 3 or higher; lower loggers fall through to the last
            // branch.
            if (DeviceType == DeviceTypeEnum.logger && Version_High >= 3)//version 3.x.x
            {
                int poz = 5;
                this.Serial = BitConverter.ToUInt32(buffer, poz);
                for (int i = 0; i < LoggerNameArray.Length; i++)
                {
                    this.LoggerNameArray[i] = (char)buffer[i + poz + 4];
                }
                // The record count is read as 16 bits from offsets 41 and 42, then build from 45
                // and battery from 47, while the version stays as read from 43 and 44.
                this.CountRecords = BitConverter.ToUInt16(buffer, poz + 36);
                this.Build = BitConverter.ToUInt16(buffer, poz + 40);
                this.Battare = buffer[poz + 42];
                // Memory, capacity and body are fixed for this type rather than read from the
                // flags byte.
                this.Memory = MemoryTypeEnum._45838;
                this.Capacity = CapacityTypeEnum._17;
                this.Body = BodyTypeEnum.Plastic;
                byte _flags = buffer[poz + 43];
                BitArray bitArrayFlags = new BitArray(new byte[] { _flags });
            }
            else if (DeviceType == DeviceTypeEnum.reader_pro)
            {
                int poz = 5;
                this.Serial = BitConverter.ToUInt32(buffer, poz);
                for (int i = 0; i < LoggerNameArray.Length; i++)
                {
                    this.LoggerNameArray[i] = (char)buffer[i + poz + 4];
                }
                // The pro reader stores a 32-bit record count, which pushes version to 45 and 46,
                // build to 47 and 48, and battery to 49.
                this.CountRecords = BitConverter.ToUInt32(buffer, poz + 36);
                this.Version_High = buffer[poz + 40];
                this.Version_Low = buffer[poz + 41];
                this.Build = BitConverter.ToUInt16(buffer, poz + 42);
                this.Battare = buffer[poz + 44];
                this.Memory = MemoryTypeEnum._137518;
                this.Capacity = CapacityTypeEnum._2;
                this.Body = BodyTypeEnum.Plastic;
                byte _flags = buffer[poz + 43];
                BitArray bitArrayFlags = new BitArray(new byte[] { _flags });
            }
            else if ((DeviceType == DeviceTypeEnum.reader) && (Version_High > 3 || (Version_High == 3 && Version_Low >= 3)))//version 3.3.x
            {
                int poz = 5;
                this.Serial = BitConverter.ToUInt32(buffer, poz);
                for (int i = 0; i < LoggerNameArray.Length; i++)
                {
                    this.LoggerNameArray[i] = (char)buffer[i + poz + 4];
                }
                this.CountRecords = BitConverter.ToUInt16(buffer, poz + 36);
                this.Version_High = buffer[poz + 38];
                this.Version_Low = buffer[poz + 39];
                this.Build = BitConverter.ToUInt16(buffer, poz + 40);
                this.Battare = buffer[poz + 42];
                byte _flags = buffer[poz + 43];
                BitArray bitArrayFlags = new BitArray(new byte[] { _flags });
                this.Memory = MemoryTypeEnum._45838;
                this.Capacity = CapacityTypeEnum._2;
                this.Body = BodyTypeEnum.Plastic;
            }
            else if (DeviceType == DeviceTypeEnum.logger_ble || DeviceType == DeviceTypeEnum.logger_lora || DeviceType == DeviceTypeEnum.logger_nb ||
                DeviceType == DeviceTypeEnum.logger_wire || DeviceType == DeviceTypeEnum.logger_nbfi || DeviceType == DeviceTypeEnum.logger_irridium)
            {
                int poz = 5;
                this.Serial = BitConverter.ToUInt32(buffer, poz);
                for (int i = 0; i < LoggerNameArray.Length; i++)
                {
                    this.LoggerNameArray[i] = (char)buffer[i + poz + 4];
                }
                this.CountRecords = BitConverter.ToUInt16(buffer, poz + 36);
                this.Version_High = buffer[poz + 38];
                this.Version_Low = buffer[poz + 39];
                this.Build = BitConverter.ToUInt16(buffer, poz + 40);
                this.Battare = buffer[poz + 42];
                byte _flags = buffer[poz + 43];
                BitArray bitArrayFlags = new BitArray(new byte[] { _flags });
                this.Memory = MemoryTypeEnum._45838;
                this.Capacity = CapacityTypeEnum._34;
                this.Body = BodyTypeEnum.Aluminium;
            }
            else if (DeviceType == DeviceTypeEnum.inclinometr || DeviceType == DeviceTypeEnum.inclinometr_ble || DeviceType == DeviceTypeEnum.inclinometr_lora || 
                DeviceType == DeviceTypeEnum.inclinometr_nb || DeviceType == DeviceTypeEnum.inclinometr_nbfi || DeviceType == DeviceTypeEnum.inclinometr_wire)
            {
                int poz = 5;
                this.Serial = BitConverter.ToUInt32(buffer, poz);
                for (int i = 0; i < LoggerNameArray.Length; i++)
                {
                    this.LoggerNameArray[i] = (char)buffer[i + poz + 4];
                }
                // Inclinometers also use a 32-bit count, so their version, build, battery and
                // flags sit two bytes later than in the 16-bit layouts, at 45 through 50.
                this.CountRecords = BitConverter.ToUInt32(buffer, poz + 36);
                this.Version_High = buffer[poz + 40];
                this.Version_Low = buffer[poz + 41];
                this.Build = BitConverter.ToUInt16(buffer, poz + 42);
                this.Battare = buffer[poz + 44];
                byte _flags = buffer[poz + 45];
                BitArray bitArrayFlags = new BitArray(new byte[] { _flags });
                this.Memory = MemoryTypeEnum._45838;
                this.Capacity = CapacityTypeEnum._34;
                this.Body = BodyTypeEnum.Aluminium;
            }
            else
            {
                int poz = 5;
                this.Serial = BitConverter.ToUInt32(buffer, poz);
                for (int i = 0; i < LoggerNameArray.Length; i++)
                {
                    this.LoggerNameArray[i] = (char)buffer[i + poz + 4];
                }
                this.CountRecords = BitConverter.ToUInt16(buffer, poz + 36);
                this.Version_High = buffer[poz + 38];
                this.Version_Low = buffer[poz + 39];
                this.Build = BitConverter.ToUInt16(buffer, poz + 40);
                this.Battare = buffer[poz + 42];
                byte _flags = buffer[poz + 43];
                BitArray bitArrayFlags = new BitArray(new byte[] { _flags });
                // BitArray index 0 is the least significant bit of the byte. Flags 0x05 sets bits
                // 0 and 2, giving 2000 records, capacity _2 and a plastic body.
                this.Memory = (bitArrayFlags[0] ? MemoryTypeEnum._2000 : MemoryTypeEnum._1000);
                this.Capacity = (bitArrayFlags[1] ? CapacityTypeEnum._4 : CapacityTypeEnum._2);
                this.Body = (bitArrayFlags[2] ? BodyTypeEnum.Plastic : BodyTypeEnum.Aluminium);
            }

        }

        /// <summary>
        /// Byte-backed enums whose numeric values are fixed by explicit assignments, so reordering
        /// members does not change them.
        /// </summary>
        public enum BodyTypeEnum : byte
        {
            Aluminium = 0,
            Plastic = 1
        }
        public enum CapacityTypeEnum : byte
        {
            _2=0,
            _4=1,
            _17=2,
            _34=3
        }
        /// <summary>
        /// Error has no case in the switches above and is parsed by the last constructor branch.
        /// </summary>
        public enum DeviceTypeEnum : byte
        {
            reader = 0,
            logger = 1,
            logger_lora = 2,
            logger_nb = 3,
            logger_ble = 4,
            logger_nbfi = 5,
            logger_wire = 6,
            logger_irridium = 7,
            reader_pro = 8,
            inclinometr = 9,
            inclinometr_lora = 10,
            inclinometr_nb = 11,
            inclinometr_ble = 12,
            inclinometr_nbfi = 13,
            inclinometr_wire = 14,
            error = 0x0F
        }
        /// <summary>
        /// The names encode record capacities that MemoryStr and FullRecords turn into text and
        /// numbers; the stored values are 0 to 3, not the capacities.
        /// </summary>
        public enum MemoryTypeEnum : byte
        {
            _1000 = 0,
            _2000 = 1,
            _45838 = 2,
            _137518=3
        }
    }
}
