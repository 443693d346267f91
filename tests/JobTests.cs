/*
 * Exercises the device jobs that MainForm starts from its buttons. Each job is checked through the
 * form's lists and labels and through the request codes and written buffers the asserts expect.
 * Record, InclinometerRecord and Slices build the device's record bytes and cut them into 60-byte
 * reply packets. The shared cp1251 encoding keeps the Cyrillic names byte-exact. Some tests reach
 * private members by reflection (watchDogTime, StringToByteArray, dialog fields), so renaming
 * those fails at run time rather than at compile time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using SmartView.Interfaces;
using Xunit;

namespace SmartView.Tests
{
    /// <summary>The device jobs, each started from its button in the main window.</summary>
    public class JobTests
    {
        /// <summary>
        /// Cyrillic object names are compared byte for byte, so records, programm buffers and
        /// catalog slots all encode through this one code page.
        /// </summary>
        static readonly Encoding cp1251 = Encoding.GetEncoding(1251);
        // Logger firmware 3.6 (protocol 3, 8-byte readings) with two records.
        static readonly byte[] logger36 = DeviceTests.Description(2, 0, 3, 6, 2, 1, 87, 0);
        // Inclinometer layout: 32-bit count of one record, firmware 1.2.
        static readonly byte[] inclinometer = DeviceTests.Description(1, 0, 0, 0, 1, 2, 3, 0, 40, 0);

        /// <summary>A profile record as the device stores it, taken on 10.12.2026 at the hour given.</summary>
        static byte[] Record(string name, byte hour, int countByte, params float[] deepTemp)
        {
            // The header is a name NUL-padded to 32 bytes, uint 1, the pair count as ushort, then
            // hour, minute 0, day 10, month 12 and the year as ushort. That makes 44 bytes, the
            // size ProfileTests asserts for ThermoChainRecord.
            IEnumerable<byte> bytes = cp1251.GetBytes(name.PadRight(32, '\0')).Concat(BitConverter.GetBytes(1u))
                .Concat(BitConverter.GetBytes((ushort)(deepTemp.Length / 2))).Concat(new byte[] { hour, 0, 10, 12 }).Concat(BitConverter.GetBytes((ushort)2026));
            // Each pair is stored temperature first, then depth, both times 100: as floats when
            // countByte is 8, otherwise as shorts. For example, (2, -1.5) becomes float -150 then
            // float 200. An odd count of values throws on deepTemp[i + 1].
            for (int i = 0; i < deepTemp.Length; i += 2)
                bytes = bytes.Concat(countByte == 8
                    ? BitConverter.GetBytes(deepTemp[i + 1] * 100).Concat(BitConverter.GetBytes(deepTemp[i] * 100))
                    : BitConverter.GetBytes((short)(deepTemp[i + 1] * 100)).Concat(BitConverter.GetBytes((short)(deepTemp[i] * 100))));
            // Three pairs at 8 bytes give 44 + 24 = 68 bytes; two pairs at 4 bytes give 52.
            return bytes.ToArray();
        }

        static byte[] InclinometerRecord()
        {
            // No readings, so the 44-byte header is followed by four floats that the asserts read
            // as X, Y, Z and Temp. The total of 60 bytes fits exactly one slice.
            return Record("INC-1", 8, 8).Concat(new[] { 0.5f, -0.25f, 9.75f, 4.5f }.SelectMany(BitConverter.GetBytes)).ToArray();
        }

        /// <summary>A record cut into 60-byte slices: length at 2, slice number at 4, data from 5.</summary>
        static byte[][] Slices(byte code, byte[] record)
        {
            // Ceiling division: a 68-byte record gives (68 + 59) / 60 = 2 slices of 60 and 8
            // bytes. Every slice carries the whole record's length, and its slice number cast to a
            // byte.
            return Enumerable.Range(0, (record.Length + 59) / 60)
                .Select(k => Ui.Report(code, 2, BitConverter.GetBytes((ushort)record.Length).Concat(new[] { (byte)k }).Concat(record.Skip(k * 60).Take(60)).ToArray()))
                .ToArray();
        }

        /// <summary>Makes a request that gets no reply time out after about a second instead of a minute.</summary>
        static void TimeOutSoon(MainForm form)
        {
            // GetField returns null if the private field is renamed, and SetValue then throws.
            // Call this on the form whose request should fail, before that request is made.
            typeof(Interface).GetField("watchDogTime", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form.inter, 1);
        }

        static string Readings(SampleTemp sample)
        {
            // Turns a profile into one comparable string, such as "Скв. 1 10.12.2026 12:00: 1
            // 2.5;2 -1.5", with the readings as depth then temperature.
            return sample.NameObject + " " + sample.Time.ToString("dd.MM.yyyy HH:mm") + ": " + string.Join(";", sample.DataList.Select(z => z.Deep + " " + z.Temp));
        }

        [Fact]
        public void SettingTheClockWritesThePcTimeAndShowsTheTimeReadBack()
        {
            Ui.Run(() =>
            {
                // The read-back bytes 9, 15, 30, 1, 2, 27 give hour, minute, second, day, month
                // and year from 2000, which is the label text awaited below.
                MainForm form = Ui.Plugged(22352, logger36, Ui.Reply(0x81, Ui.Report(0x01, 5, 9, 15, 30, 1, 2, 27)), Ui.Reply(0x01, Ui.Report(0x81)));
                DateTime now = DateTime.Now;
                form.buttonTime.PerformClick();
                Ui.WaitFor(() => form.labelTime.Text == "01.02.2027 09:15:30");
                Assert.Equal(new byte[] { 0x80, 0x81, 0x01, 0x81 }, Ui.Commands());
                // The PC date is taken just before the click. Bytes 5 to 8 of the third written
                // buffer must be day, month, year minus 2000 and the DayOfWeek number, with Sunday
                // as 0.
                Assert.Equal(new[] { now.Day, now.Month, now.Year - 2000, (int)now.DayOfWeek }, Ui.Written()[2].Skip(5).Take(4).Select(b => (int)b));
            });
        }

        [Fact]
        public void TheProgrammIsEditedInItsDialogAndWrittenBack()
        {
            // A monthly programm at 14:30 on day 31.
            byte[] reply = Ui.Report(0x02, 5, 14, 30, 0, 31, 10, 26, 0, 8, 15, 0, 20, 6, 30, 0, 0x23, 0);
            // The object name goes in at 21, and the flag byte at 53.
            cp1251.GetBytes("Скв. 5").CopyTo(reply, 21);
            reply[53] = 1;
            Ui.Run(() =>
            {
                MainForm form = Ui.Plugged(22352, logger36, Ui.Reply(0x82, reply), Ui.Reply(0x02, Ui.Report(0x82)));
                LoggerProgramm shown = null;
                DateTime daily = new DateTime();
                Ui.Answer<EditeTimeProgrammForm>(dialog =>
                {
                    Func<string, Control> field = name => (Control)typeof(EditeTimeProgrammForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                    // Captured as read, before any edit in this handler changes the dialog's
                    // programm.
                    shown = dialog.Programm;
                    // Switched to a daily programm, which takes today's date.
                    ((ComboBox)field("comboBoxEdit")).SelectedIndex = 2;
                    // Read right after the switch, so it shows the date the daily type assigns,
                    // not the monthly one.
                    daily = dialog.Programm.dateTime;
                    // An interval typed over the 1 the box already showed; under Mono its Value misses this edit.
                    field("spinEdit").Controls.OfType<TextBox>().Single().Text = "4";
                    dialog.AcceptButton.PerformClick();
                });
                form.buttonProgramm.PerformClick();
                // Four codes means the two requests seen at plug-in in every test, plus the
                // programm read and its write.
                Ui.WaitFor(() => Ui.Commands().Length == 4);
                DateTime today = DateTime.Today;
                // The monthly date read as day 31 is expected back as day 28 of the current month
                // and year. The start bytes 8, 15, 0, 20, 6, 30 read as 20.06.2030 08:15.
                Assert.Equal(new object[] { true, LoggerProgramm.MaskType.month, new DateTime(today.Year, today.Month, 28, 14, 30, 0), (byte)1, new DateTime(2030, 6, 20, 8, 15, 0), false, "Скв. 5" },
                    new object[] { shown.EnableProgramm, shown.maskType, shown.dateTime, shown.counter, shown.Start, shown.EnableRadioProgramm, shown.NameObject.TrimEnd('\0') });
                // Daily keeps the read time 14:30 on today's date: today.AddHours(14.5).
                Assert.Equal(today.AddHours(14.5), daily);
                byte[] written = Ui.Written()[3];
                // The start bytes are followed by the typed interval 4, and this group appears
                // twice, before the mode byte and 3.
                Assert.Equal(new byte[] { 0x02, 8, 15, 0, 20, 6, 30, 4, 8, 15, 0, 20, 6, 30, 4, 0x22, 3 }, written.Skip(1).Take(17));
                // In the written buffer the name starts at 18, not at the 21 it had in the reply.
                Assert.Equal(cp1251.GetBytes("Скв. 5"), written.Skip(18).Take(6));
                Assert.Equal(1, written[50]);
            });
        }

        [Fact]
        public void DownloadingTheMemoryJoinsItsProfilesOrInclinometerSamplesToTheLists()
        {
            Ui.Run(() =>
            {
                // Protocol 3: MEMORY_DATA_2 with 8-byte readings, the next packet after each ACK.
                byte[][] packets = Slices(0x0A, Record("Скв. 1", 12, 8, 1, 2.5f, 2, -1.5f, 3, -3))
                    .Concat(Slices(0x0A, Record("Скв. 2", 9, 8, 1, 3, 2, 1, 3, 0.25f))).ToArray();
                // The first packet answers 0x8A and each later one answers a 0x8B. Two 68-byte
                // records give 4 packets, so after 0x80 and 0x81 come 0x8A, three 0x8B for packets
                // 2 to 4, and one more 0x8B left unanswered: seven codes.
                MainForm form = Ui.Plugged(22352, logger36, new[] { Ui.Reply(0x8A, packets[0]) }
                    .Concat(packets.Skip(1).Select(p => Ui.Reply(0x8B, p))).Concat(new[] { "8B:" }).ToArray());
                // Set before reading, so both downloaded profiles take DeepIntegral 2.
                form.spinDeep.EditValue = 2m;
                form.buttonRead.PerformClick();
                Ui.WaitFor(() => form.samplesTemp.Count == 2);
                Assert.Equal(new[] { 2f, 2f }, form.samplesTemp.Select(s => s.DeepIntegral));
                Assert.Equal(new[] { "Скв. 1 10.12.2026 12:00: 1 2.5;2 -1.5;3 -3", "Скв. 2 10.12.2026 09:00: 1 3;2 1;3 0.25" }, form.samplesTemp.Select(Readings));
                Assert.Equal(new byte[] { 0x80, 0x81, 0x8A, 0x8B, 0x8B, 0x8B, 0x8B }, Ui.Commands());
                // Every write after the first three is a follow-up whose byte 2 must be 1.
                Assert.All(Ui.Written().Skip(3), ack => Assert.Equal(1, ack[2]));
                // The splash shown during the download must be closed by the time the profiles are
                // listed.
                Assert.Null(SplashScreenManager.Default);
                Assert.Equal(2, form.gridProfiles.Rows.Count);
                // Each downloaded profile must get its own nonzero colour.
                Assert.Equal(2, form.samplesTemp.Select(s => s.color.ToArgb()).Distinct().Count(argb => argb != 0));
                form.Close();

                // Protocol 1 (firmware 3.4): MEMORY_DATA with 4-byte readings, no ACKs.
                form = Ui.Plugged(22352, DeviceTests.Description(1, 0, 3, 4, 2, 1, 87, 0), Ui.Reply(0x83, Slices(0x03, Record("Скв. 3", 7, 4, 0.5f, -0.75f, 1.5f, -2))));
                form.buttonRead.PerformClick();
                Ui.WaitFor(() => form.samplesTemp.Count == 1);
                Assert.Equal("Скв. 3 10.12.2026 07:00: 0.5 -0.75;1.5 -2", Readings(form.samplesTemp[0]));
                // Protocol 1 sends no 0x8B follow-ups after the single 0x83.
                Assert.Equal(new byte[] { 0x80, 0x81, 0x83 }, Ui.Commands());
                form.Close();

                // An NB-IoT inclinometer: its records are inclinometer samples.
                form = Ui.Plugged(22365, inclinometer, Ui.Reply(0x8A, Slices(0x0A, InclinometerRecord())), "8B:");
                form.buttonRead.PerformClick();
                Ui.WaitFor(() => form.samplesInc.Count == 1);
                SampleInc sample = form.samplesInc[0];
                Assert.Equal(new object[] { "INC-1", new DateTime(2026, 12, 10, 8, 0, 0), 0.5f, -0.25f, 9.75f, 4.5f },
                    new object[] { sample.NameObject, sample.Time, sample.X, sample.Y, sample.Z, sample.Temp });
                // Inclinometer records must not leak into the temperature list.
                Assert.Empty(form.samplesTemp);
            });
        }

        [Fact]
        public void ErasingAsksFirstThenErasesAndReadsTheDescriptionAgain()
        {
            Ui.Run(() =>
            {
                // The description read again after erasing reports 0 records where logger36
                // reported 2, which is what turns the label to "0 из".
                MainForm form = Ui.Plugged(22352, logger36, Ui.Reply(0x80, DeviceTests.Description(0, 0, 3, 6, 2, 1, 87, 0)),
                    Ui.Reply(0x84, Ui.Report(0x04, 5, 1), Ui.Report(0x04, 5, 2)));
                // Answering No must send nothing beyond the two plug-in requests.
                Ui.AnswerMessageBox(DialogResult.No, text => { });
                form.buttonErase.PerformClick();
                Assert.Equal(new byte[] { 0x80, 0x81 }, Ui.Commands());

                Ui.AnswerMessageBox(DialogResult.Yes, text => { });
                form.buttonErase.PerformClick();
                Ui.WaitFor(() => form.labelRecords.Text.StartsWith("0 из"));
                // After Yes, 0x84 is followed by a fresh 0x80 description read.
                Assert.Equal(new byte[] { 0x80, 0x81, 0x84, 0x80 }, Ui.Commands());
            });
        }

        [Fact]
        public void TheCurrentMeasurementJoinsTheLists()
        {
            Ui.Run(() =>
            {
                // A single record answers 0x85, with no follow-up requests.
                MainForm form = Ui.Plugged(22352, logger36, Ui.Reply(0x85, Slices(0x05, Record("Скв. 1", 15, 8, 1, 2, 2, 0.5f, 3, -1))));
                form.buttonCurrent.PerformClick();
                Ui.WaitFor(() => form.samplesTemp.Count == 1);
                Assert.Equal("Скв. 1 10.12.2026 15:00: 1 2;2 0.5;3 -1", Readings(form.samplesTemp[0]));
                Assert.Equal(new byte[] { 0x80, 0x81, 0x85 }, Ui.Commands());
                form.Close();

                // Id 22368 is the plain inclinometr. The same 60-byte record lands in samplesInc
                // with Z 9.75.
                form = Ui.Plugged(22368, inclinometer, Ui.Reply(0x85, Slices(0x05, InclinometerRecord())));
                form.buttonCurrent.PerformClick();
                Ui.WaitFor(() => form.samplesInc.Count == 1);
                Assert.Equal(9.75f, form.samplesInc[0].Z);
            });
        }

        [Fact]
        public void LoraSettingsAreReadEditedAndWrittenFieldByField()
        {
            // A settings report holds the field code followed by that field's raw value bytes.
            Func<byte, byte[], byte[]> field = (code, value) => Ui.Report(0x07, 5, new[] { code }.Concat(value).ToArray());
            Ui.Run(() =>
            {
                // logger_lora at firmware 3.3 is protocol 3 in the version table. The second reply
                // acknowledges each write.
                MainForm form = Ui.Plugged(22351, DeviceTests.Description(0, 0, 3, 3, 1, 0, 70, 0),
                    Ui.Reply(0x87, field(0, new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }), field(1, new byte[] { 0xA1, 0xB2, 0, 0, 0, 0, 0, 0xFF }),
                        field(2, new byte[16]), field(0x0A, new byte[] { 0xE8, 0x03 }), field(0x0B, new byte[] { 0x88, 0x13 })),
                    Ui.Reply(0x07, Ui.Report(0x87)));
                // For this device type only the LoRa button is enabled.
                Assert.Equal(new[] { true, false, false }, new[] { form.buttonLora.Enabled, form.buttonNB.Enabled, form.buttonCatalog.Enabled });
                LoraConfig shown = null;
                Ui.Answer<ListEditForm>(dialog =>
                {
                    DataGridViewRow row = dialog.grid.Rows[0];
                    shown = (LoraConfig)row.DataBoundItem;
                    // A 32-digit hex key becomes 16 bytes when written.
                    row.Cells["AppKey"].Value = "00112233445566778899aabbccddeeff";
                    row.Cells["Rx_Delay"].Value = (ushort)2000;
                    dialog.AcceptButton.PerformClick();
                });
                form.buttonLora.PerformClick();
                Ui.WaitFor(() => Ui.Commands().Count(c => c == 0x07) == 3);
                // EUIs are shown as upper-case hex in byte order. 0x88, 0x13 read little-endian is
                // 0x1388 = 5000.
                Assert.Equal(new object[] { "0102030405060708", "A1B20000000000FF", (ushort)5000 },
                    new object[] { shown.AppEUI, shown.DevEUI, shown.Join_Delay });
                List<byte[]> written = Ui.Written().Where(r => r[1] == 0x07).ToList();
                // Code 2 followed by the 16 key bytes parsed from the typed hex.
                Assert.Equal(new byte[] { 0x02, 0x00, 0x11, 0x22, 0x33, 0x44, 0x55, 0x66, 0x77, 0x88, 0x99, 0xAA, 0xBB, 0xCC, 0xDD, 0xEE, 0xFF }, written[0].Skip(2).Take(17));
                // 2000 = 0x07D0, written little-endian as D0 07 after code 0x0A; the read value E8
                // 03 was 1000.
                Assert.Equal(new byte[] { 0x0A, 0xD0, 0x07 }, written[1].Skip(2).Take(3));
                // Join_Delay is still written although it was not edited; the two EUIs are not
                // written.
                Assert.Equal(new byte[] { 0x0B, 0x88, 0x13 }, written[2].Skip(2).Take(3));

                // A key of an odd length is refused with an error, and nothing is written.
                string error = null;
                Ui.AnswerMessageBox(DialogResult.OK, text => error = text);
                // Three hex digits cannot form whole bytes, so StringToByteArray returns null and
                // the call fails before any write.
                Task<bool> odd = form.inter.SetLoraConfig(new LoraConfig { AppKey = "ABC" });
                Ui.WaitFor(() => odd.IsCompleted);
                Assert.False(odd.Result);
                Assert.NotNull(error);
                // Still the three writes from the dialog edit.
                Assert.Equal(3, Ui.Commands().Count(c => c == 0x07));
            });
        }

        [Fact]
        public void NbIotSettingsAreReadInFourChunksEditedAndWrittenBack()
        {
            // A chunk holds its number, the ASCII text and a NUL, with the length byte at 2 set to
            // text length + 1: "internet" gives 9.
            Func<byte, string, byte[]> chunk = (number, text) =>
            {
                byte[] report = Ui.Report(0x07, 5, new[] { number }.Concat(Encoding.ASCII.GetBytes(text + "\0")).ToArray());
                report[2] = (byte)(text.Length + 1);
                return report;
            };
            string read = Ui.Reply(0x87, chunk(1, "internet"), chunk(2, "user"), chunk(3, "secret"), chunk(4, "iot.example:5683"));
            Ui.Run(() =>
            {
                // logger_nb at firmware 4.4 is protocol 3 in the version table.
                MainForm form = Ui.Plugged(22350, DeviceTests.Description(0, 0, 4, 4, 1, 0, 70, 0), read, Ui.Reply(0x07, Ui.Report(0x87)));
                NBConfig shown = null;
                Ui.Answer<ListEditForm>(dialog =>
                {
                    shown = (NBConfig)dialog.grid.Rows[0].DataBoundItem;
                    dialog.grid.Rows[0].Cells["Server"].Value = "iot.other:5684";
                    dialog.AcceptButton.PerformClick();
                });
                form.buttonNB.PerformClick();
                // One write per chunk, four in all, including the three that were not edited.
                Ui.WaitFor(() => Ui.Commands().Count(c => c == 0x07) == 4);
                Assert.Equal(new[] { "internet", "user", "secret" }, new[] { shown.APN, shown.User, shown.Password });
                Assert.Equal(new[] { "\u0001internet\0", "\u0002user\0", "\u0003secret\0", "\u0004iot.other:5684\0" },
                    Ui.Written().Where(r => r[1] == 0x07).Select(r => Encoding.ASCII.GetString(r, 2, 2 + Array.IndexOf(r, (byte)0, 3) - 3)));
                form.Close();

                // A device that acknowledges only the first field: the second times out with an error.
                form = Ui.Plugged(22350, DeviceTests.Description(0, 0, 4, 4, 1, 0, 70, 0), read, Ui.Reply(0x07, Ui.Report(0x87)), "07:");
                TimeOutSoon(form);
                string error = null;
                Ui.AnswerMessageBox(DialogResult.OK, text => error = text);
                Ui.Answer<ListEditForm>(dialog => dialog.AcceptButton.PerformClick());
                form.buttonNB.PerformClick();
                Ui.WaitFor(() => error != null);
                // The job stops at the write that timed out: the acknowledged one plus the failed
                // one.
                Assert.Equal(2, Ui.Commands().Count(c => c == 0x07));
            });
        }

        [Fact]
        public void TheReaderCatalogIsReadEditedAndOnlyTheChangedNamesWritten()
        {
            // An erased slot is 32 bytes of 0xFF.
            byte[] named = Ui.Report(0x11, 5, cp1251.GetBytes("Скв. 1\0")), erased = Ui.Report(0x11, 5, Enumerable.Repeat((byte)0xFF, 32).ToArray());
            Ui.Run(() =>
            {
                MainForm form = Ui.Plugged(22353, DeviceTests.Description(0, 0, 3, 3, 1, 0, 60, 0), Ui.Reply(0x91, named), Ui.Reply(0x91, erased), Ui.Reply(0x12, Ui.Report(0x92)));
                // This reader type gets the catalog button but no programm button.
                Assert.Equal(new[] { false, true }, new[] { form.buttonProgramm.Enabled, form.buttonCatalog.Enabled });
                List<string> shown = null;
                Ui.Answer<ListEditForm>(dialog =>
                {
                    shown = dialog.grid.Rows.Cast<DataGridViewRow>().Select(r => ((CatalogItem)r.DataBoundItem).ObjectName).ToList();
                    dialog.grid.Rows[1].Cells["ObjectName"].Value = "Скв. 2";
                    dialog.AcceptButton.PerformClick();
                });
                form.buttonCatalog.PerformClick();
                Ui.WaitFor(() => Ui.Commands().Count(c => c == 0x12) == 2);
                // Slot 0 shows its name, and the 0xFF-filled slots show as empty strings.
                Assert.Equal(new[] { "Скв. 1" }.Concat(Enumerable.Repeat("", 31)), shown);
                // Skips the two plug-in requests.
                List<byte[]> written = Ui.Written().Skip(2).ToList();
                // Thirty-two reads, one per slot, with the slot number 0 to 31 at byte 2.
                Assert.Equal(Enumerable.Range(0, 32), written.Take(32).Select(r => r[1] == 0x91 ? r[2] : -1));
                // Only slot 1 changed, so one 0x12 write carries slot 1 and the NUL-terminated
                // name.
                Assert.Equal(new byte[] { 0x12, 1 }.Concat(cp1251.GetBytes("Скв. 2\0")), written[32].Skip(1).Take(9));
                // A closing 0x12 write carries 32 after the changed slots.
                Assert.Equal(new byte[] { 0x12, 32 }, written[33].Skip(1).Take(2));
                form.Close();

                // A slot that gets no reply ends the read with an error and no catalog.
                form = Ui.Plugged(22353, DeviceTests.Description(0, 0, 3, 3, 1, 0, 60, 0), Ui.Reply(0x91, named), "91:", Ui.Reply(0x91, named));
                TimeOutSoon(form);
                string error = null;
                Ui.AnswerMessageBox(DialogResult.OK, text => error = text);
                Task<List<CatalogItem>> catalog = form.inter.GetCatalog();
                Ui.WaitFor(() => catalog.IsCompleted);
                // A timed-out slot returns null rather than a partial list.
                Assert.Null(catalog.Result);
                Assert.NotNull(error);
                // Reading stops at the failed slot, so the third reply is never requested.
                Assert.Equal(2, Ui.Commands().Count(c => c == 0x91));
            });
        }

        [Fact]
        public void EachProductIdGivesItsDeviceType()
        {
            // Each product id with the device type it must give; 1234 stands for an id with no
            // type.
            Dictionary<int, Device.DeviceTypeEnum> types = new Dictionary<int, Device.DeviceTypeEnum>
            {
                { 22353, Device.DeviceTypeEnum.reader }, { 22361, Device.DeviceTypeEnum.reader_pro }, { 22352, Device.DeviceTypeEnum.logger },
                { 22351, Device.DeviceTypeEnum.logger_lora }, { 22350, Device.DeviceTypeEnum.logger_nb }, { 22349, Device.DeviceTypeEnum.logger_ble },
                { 22360, Device.DeviceTypeEnum.logger_nbfi }, { 22362, Device.DeviceTypeEnum.logger_wire }, { 22369, Device.DeviceTypeEnum.logger_irridium },
                { 22368, Device.DeviceTypeEnum.inclinometr }, { 22366, Device.DeviceTypeEnum.inclinometr_lora }, { 22365, Device.DeviceTypeEnum.inclinometr_nb },
                { 22364, Device.DeviceTypeEnum.inclinometr_ble }, { 22367, Device.DeviceTypeEnum.inclinometr_nbfi }, { 22363, Device.DeviceTypeEnum.inclinometr_wire },
                { 1234, Device.DeviceTypeEnum.error }
            };
            Ui.Run(() =>
            {
                foreach (KeyValuePair<int, Device.DeviceTypeEnum> type in types)
                {
                    Ui.Device(type.Key);
                    // The unknown id is opened without a device, and a null inter then counts as
                    // error.
                    MainForm form = type.Value == Device.DeviceTypeEnum.error ? Ui.Open(new MainForm()) : Ui.Plugged(type.Key, logger36);
                    Assert.Equal(type.Value, form.inter?.DeviceType ?? Device.DeviceTypeEnum.error);
                    form.Close();
                }
            });
        }

        [Fact]
        public void VersionProtocolFollowsEachTypesFirmwareThresholds()
        {
            // Each tuple is type, major, minor and expected protocol. For example, logger gives
            // protocol 3 at 3.6, 2 at 3.5 and 1 at 3.4. logger_lora jumps from 1 at 3.2 to 3 at
            // 3.3, and inclinometr gives 1 even at 9.99.
            var cases = new[]
            {
                (Device.DeviceTypeEnum.reader, 4, 4, 3), (Device.DeviceTypeEnum.reader, 4, 3, 2), (Device.DeviceTypeEnum.reader, 4, 2, 1),
                (Device.DeviceTypeEnum.reader_pro, 5, 3, 3), (Device.DeviceTypeEnum.reader_pro, 5, 1, 2), (Device.DeviceTypeEnum.reader_pro, 5, 0, 1),
                (Device.DeviceTypeEnum.logger, 3, 6, 3), (Device.DeviceTypeEnum.logger, 3, 5, 2), (Device.DeviceTypeEnum.logger, 3, 4, 1),
                (Device.DeviceTypeEnum.logger_lora, 3, 3, 3), (Device.DeviceTypeEnum.logger_lora, 3, 2, 1),
                (Device.DeviceTypeEnum.logger_nbfi, 4, 2, 3), (Device.DeviceTypeEnum.logger_nbfi, 4, 1, 2), (Device.DeviceTypeEnum.logger_nbfi, 4, 0, 1),
                (Device.DeviceTypeEnum.logger_nb, 4, 4, 3), (Device.DeviceTypeEnum.logger_nb, 4, 3, 2), (Device.DeviceTypeEnum.logger_nb, 4, 2, 1),
                (Device.DeviceTypeEnum.logger_ble, 3, 2, 3), (Device.DeviceTypeEnum.logger_ble, 3, 1, 2), (Device.DeviceTypeEnum.logger_ble, 3, 0, 1),
                (Device.DeviceTypeEnum.logger_wire, 1, 0, 3), (Device.DeviceTypeEnum.logger_wire, 0, 99, 1),
                (Device.DeviceTypeEnum.logger_irridium, 0, 0, 3), (Device.DeviceTypeEnum.inclinometr, 9, 99, 1)
            };
            foreach (var c in cases)
            {
                // The version bytes sit at 43 in the 16-bit layouts and at 45 in the 32-bit ones.
                Device device = new Device(c.Item1, DeviceTests.Description(0, 0, (byte)c.Item2, (byte)c.Item3, (byte)c.Item2, (byte)c.Item3, 0, 0, 0, 0));
                // Readings are 8 bytes from protocol 3 up and 4 bytes below it.
                Assert.Equal((c.Item1, c.Item4, c.Item4 >= 3 ? 8 : 4), (c.Item1, (int)device.VersionProtocol, device.ZamerCountByte));
            }
        }

        [Fact]
        public void StringToByteArrayTakesTwoHexDigitsAByte()
        {
            // The private static method is reached by reflection and invoked with a null target.
            MethodInfo convert = typeof(Interface).GetMethod("StringToByteArray", BindingFlags.NonPublic | BindingFlags.Static);
            Func<string, byte[]> bytes = text => (byte[])convert.Invoke(null, new object[] { text });
            Assert.Equal(new byte[] { 0x1F, 0xA0 }, bytes("1FA0"));
            // Lower-case digits are read, and the pair "0G" comes out as 0.
            Assert.Equal(new byte[] { 0x1B, 0x00 }, bytes("1b0G"));
            // An odd length gives null, as does an empty string.
            Assert.Null(bytes("ABC"));
            Assert.Null(bytes(""));
        }

        [Fact]
        public void LoggerProgrammVersionOneLayoutReadsAndWrites()
        {
            byte[] buffer = new byte[65];
            // Version 1 layout: programm bytes from 5, with the name at 14 and a flag at 46.
            new byte[] { 9, 45, 0, 0, 4, 27, 0, 1, 14 }.CopyTo(buffer, 5);
            cp1251.GetBytes("Скв. 7").CopyTo(buffer, 14);
            buffer[46] = 1;
            LoggerProgramm programm = new LoggerProgramm(buffer, 1);
            // The day byte 0 is read as day 1, giving 1 April 2027.
            Assert.Equal(new object[] { new DateTime(2027, 4, 1, 9, 45, 0), LoggerProgramm.MaskType.hour, (byte)15, false },
                new object[] { programm.dateTime, programm.maskType, programm.counter, programm.EnableRadioProgramm });
            byte[] written = new byte[61];
            programm.GetOutBuffer(ref written);
            // Written back with day 1 and the weekday of 1 April 2027, a Thursday.
            Assert.Equal(new byte[] { 9, 45, 0, 1, 4, 27, (byte)DayOfWeek.Thursday, 1, 14 }, written.Take(9));
            // In the written buffer the name starts at 9.
            Assert.Equal(cp1251.GetBytes("Скв. 7"), written.Skip(9).Take(6));
        }
    }
}
