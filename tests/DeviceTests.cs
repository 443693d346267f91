/*
 * Checks how MainForm shows a plugged device and how Device decodes a description packet. The
 * first test expects a form with no interface and empty labels. The second answers commands 0x80
 * and 0x81, expects every label to be filled from those replies, and then expects the labels and
 * picture to be cleared after OnUnplugged. The third builds Device straight from Description for
 * each device type and tail, and compares the decoded fields.
 */
using System;
using System.Linq;
using System.Text;
using SmartView.Interfaces;
using Xunit;

namespace SmartView.Tests
{
    public class DeviceTests
    {
        /// <summary>A description packet: serial 123456 at 5, the name at 9, then the given tail at 41.</summary>
        internal static byte[] Description(params byte[] tail)
        {
            // The name is padded with zeros to 32 bytes, so the tail always starts at 5 + 4 + 32 =
            // 41, whatever its length.
            return Ui.Report(0x00, 5, BitConverter.GetBytes(123456u).Concat(Encoding.ASCII.GetBytes("BELTENIX LOGGER".PadRight(32, '\0'))).Concat(tail).ToArray());
        }

        [Fact]
        public void StartsWithNoDevice()
        {
            Ui.Device(null);
            Ui.Run(() =>
            {
                MainForm form = Ui.Open(new MainForm());
                Assert.True(form.Visible);
                Assert.Equal("", form.labelType.Text);
                Assert.Null(form.inter);
                Assert.Empty(Ui.Written());
            });
        }

        [Fact]
        public void PluggingALoggerShowsItsDescriptionAndUnpluggingClearsIt()
        {
            // 2 records, firmware 3.6, build 258, battery 87 %.
            Ui.Device(22352,
                Ui.Reply(0x80, Description(2, 0, 3, 6, 2, 1, 87, 0)),
                Ui.Reply(0x81, Ui.Report(0x01, 5, 14, 30, 5, 14, 12, 26)));
            Ui.Run(() =>
            {
                MainForm form = Ui.Open(new MainForm());
                Ui.WaitFor(() => form.labelTime.Text != "");
                Assert.Equal("Логгер стационарный", form.labelType.Text);
                Assert.Equal("BELTENIX-ЛС-x0", form.labelNomenklatura.Text);
                Assert.Equal("123456", form.labelSerial.Text);
                // The version comes from tail bytes 3 and 6 at 43–44. The build comes from 2 and 1
                // at 45–46, read little-endian: 2 + 1·256 = 258.
                Assert.Equal("3.6.258", form.labelVersion.Text);
                Assert.Equal("87 %", form.labelBattery.Text);
                // The count is the first two tail bytes, 2 + 0·256 = 2. The figure 45838 is the
                // fixed memory of a 3.x logger, which the third test also expects.
                Assert.StartsWith("2 из 45838", form.labelRecords.Text);
                Assert.Equal("17Ач", form.labelCapacity.Text);
                Assert.Equal("14.12.2026 14:30:05", form.labelTime.Text);
                Assert.NotNull(form.pictureDevice.EditValue);
                // Only byte 1 of each Ui.Written() entry is compared. It must be 0x80 then 0x81,
                // the same codes passed to the two Ui.Reply calls above.
                Assert.Equal(new byte[] { 0x80, 0x81 }, Ui.Written().Select(r => r[1]));

                ((HID_Interface)form.inter).OnUnplugged(1);
                Assert.Equal("", form.labelSerial.Text);
                Assert.Equal("", form.labelTime.Text);
                Assert.Null(form.pictureDevice.EditValue);
            });
        }

        [Fact]
        public void EachDescriptionLayoutDecodes()
        {
            // Device is built directly from the packet, so these cases cover decoding alone, with
            // no form or interface involved.
            Func<Device.DeviceTypeEnum, byte[], Device> decode = (type, tail) => new Device(type, Description(tail));

            // Logger 3.x: 16-bit count at 41, version at 43, build at 45, battery at 47; memory fixed.
            Device logger = decode(Device.DeviceTypeEnum.logger, new byte[] { 0x10, 0x27, 3, 6, 2, 1, 87, 0 });
            // The bytes 0x10 and 0x27, read little-endian, give 0x2710 = 10000. The build bytes 2
            // and 1 give 258, and the battery is 87 at 47.
            Assert.Equal(new object[] { 123456u, 10000u, "3.6.258", (byte)87, "45838", "17Ач" },
                new object[] { logger.Serial, logger.CountRecords, logger.Version, logger.Battare, logger.MemoryStr, logger.CapacityStr });

            // Reader pro: 32-bit count, so version at 45, build at 47, battery at 49.
            Device pro = decode(Device.DeviceTypeEnum.reader_pro, new byte[] { 0xA0, 0x86, 0x01, 0, 5, 3, 4, 0, 50 });
            // The four count bytes A0 86 01 00 give 0x0186A0 = 100000. That pushes the version to
            // 45 (5, 3), the build to 47 (4, 0 gives 4) and the battery to 49 (50).
            Assert.Equal(new object[] { 100000u, "5.3.4", (byte)50, "137518", "2Ач" },
                new object[] { pro.CountRecords, pro.Version, pro.Battare, pro.MemoryStr, pro.CapacityStr });

            // Reader 3.3 and later: 16-bit layout, 2 Ah.
            Device reader = decode(Device.DeviceTypeEnum.reader, new byte[] { 7, 0, 3, 3, 9, 0, 60, 0 });
            // Same positions as the logger: count 7, version 3.3, build 9 and battery 60 at 47.
            // Only the capacity differs, 2 Ah instead of 17 Ah.
            Assert.Equal(new object[] { 7u, "3.3.9", (byte)60, "45838", "2Ач" },
                new object[] { reader.CountRecords, reader.Version, reader.Battare, reader.MemoryStr, reader.CapacityStr });

            // Radio loggers: 16-bit layout, 34 Ah aluminium body.
            Device lora = decode(Device.DeviceTypeEnum.logger_lora, new byte[] { 5, 0, 3, 3, 1, 0, 70, 0 });
            Assert.Equal(new object[] { 5u, "3.3.1", "45838", "34Ач", Device.BodyTypeEnum.Aluminium },
                new object[] { lora.CountRecords, lora.Version, lora.MemoryStr, lora.CapacityStr, lora.Body });

            // Inclinometers: 32-bit count, battery at 49.
            Device inclinometr = decode(Device.DeviceTypeEnum.inclinometr_nb, new byte[] { 3, 0, 0, 0, 1, 2, 3, 0, 40, 0 });
            // The count 3 fills 41–44, then version 1.2 sits at 45–46, build 3 + 0·256 = 3 at
            // 47–48, and battery 40 at 49.
            Assert.Equal(new object[] { 3u, "1.2.3", (byte)40, "34Ач" },
                new object[] { inclinometr.CountRecords, inclinometr.Version, inclinometr.Battare, inclinometr.CapacityStr });

            // Older loggers take memory, battery and body from the flag byte at 48.
            Device flags5 = decode(Device.DeviceTypeEnum.logger, new byte[] { 1, 0, 2, 0, 0, 0, 90, 0x05 });
            // With version 2.0 in the tail and flag byte 0x05 at 48, the expected results are
            // memory "2000", 2 Ah and a plastic body, while the build is 0.
            Assert.Equal(new object[] { "2000", "2Ач", Device.BodyTypeEnum.Plastic, "2.0.0" },
                new object[] { flags5.MemoryStr, flags5.CapacityStr, flags5.Body, flags5.Version });
            // Only the flag byte differs from the case above, so the changes in memory, capacity
            // and body come from that byte alone.
            Device flags2 = decode(Device.DeviceTypeEnum.logger, new byte[] { 1, 0, 2, 0, 0, 0, 90, 0x02 });
            Assert.Equal(new object[] { "1000", "4Ач", Device.BodyTypeEnum.Aluminium },
                new object[] { flags2.MemoryStr, flags2.CapacityStr, flags2.Body });
        }
    }
}
