/*
 * Checks the temperature profiles and inclinometer samples: their maths, their byte layouts, and
 * how MainForm lists, charts, saves, opens, corrects and reports them. Profile builds SampleTemp
 * values from depth, temperature pairs, and Inclinometer builds a SampleInc from a 60-byte record.
 * The form tests load samples through AddSamples and then read the grids, chart and sample fields
 * back. The remaining tests call SampleTemp, ZamerTemp, the marshalled structs and EmptyReport
 * directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace SmartView.Tests
{
    public class ProfileTests
    {
        /// <summary>A profile with readings given as depth, temperature pairs.</summary>
        static SampleTemp Profile(string name, params float[] deepTemp)
        {
            SampleTemp sample = new SampleTemp { NameObject = name, NumString = 7, Time = new DateTime(2026, 12, 10, 12, 0, 0) };
            for (int i = 0; i < deepTemp.Length; i += 2)
                sample.DataList.Add(new ZamerTemp(deepTemp[i], deepTemp[i + 1]));
            // Brings CountSens up to the number of readings added, which the grid shows as 3 for
            // three pairs.
            sample.UpdateCountSens();
            return sample;
        }

        static SampleInc Inclinometer()
        {
            // Layout: ASCII name at 0, uint 3 at 32, DateTime ticks at 36 to 43, then floats 1.5,
            // 3, 4.5 and 6 at 44, 48, 52 and 56.
            byte[] bytes = new byte[60];
            Encoding.ASCII.GetBytes("INC-1").CopyTo(bytes, 0);
            BitConverter.GetBytes(3u).CopyTo(bytes, 32);
            BitConverter.GetBytes(new DateTime(2026, 12, 1, 8, 30, 0).Ticks).CopyTo(bytes, 36);
            for (int i = 0; i < 4; i++)
                BitConverter.GetBytes(1.5f * (i + 1)).CopyTo(bytes, 44 + 4 * i);
            return new SampleInc(bytes, true);
        }

        [Fact]
        public void OpensTheFileItSaved()
        {
            string path = Ui.TempFile("saved.smv");
            Ui.Device(null);
            Ui.Run(() =>
            {
                MainForm first = Ui.Open(new MainForm());
                SampleTemp checkedOne = Profile("Скв. 1", 1, 2, 2, 1, 3, -1);
                checkedOne.enableGraph = true;
                checkedOne.DeepIntegral = 2;
                // One checked profile with a depth and one unchecked, plus one inclinometer
                // sample, so the saved file carries both lists and both check states.
                first.AddSamples(new[] { checkedOne, Profile("Скв. 2", 0.5f, 4, 1.5f, 3) }, new[] { Inclinometer() });
                first.SaveFile(path);

                MainForm second = Ui.Open(new MainForm(path));
                Assert.Equal(2, second.gridProfiles.Rows.Count);
                // Colours are compared as ARGB values, because Color equality also compares how
                // the colour was made. The readings are compared through their string form.
                Func<SampleTemp, object> profile = s => new { s.NameObject, s.NumString, s.Time, s.CountSens, s.enableGraph, Color = s.color.ToArgb(), s.DeepIntegral, Readings = string.Join(";", s.DataList) };
                Assert.Equal(first.samplesTemp.Select(profile), second.samplesTemp.Select(profile));
                Func<SampleInc, object> inclinometer = s => new { s.NameObject, s.NumInck, s.Time, s.X, s.Y, s.Z, s.Temp };
                Assert.Equal(first.samplesInc.Select(inclinometer), second.samplesInc.Select(inclinometer));
                Assert.Equal("INC-1", second.gridInc.Rows[0].Cells[0].Value);
            });
        }

        [Fact]
        public void AFileThatCantBeReadShowsAnErrorAndLoadsNothing()
        {
            string path = Ui.TempFile("broken.smv");
            // A short file of arbitrary bytes that the loader must reject.
            File.WriteAllBytes(path, new byte[] { (byte)'T', 200, 0, 0, 0, 1, 2, 3 });
            Ui.Device(null);
            Ui.Run(() =>
            {
                string shown = null;
                Ui.AnswerMessageBox(DialogResult.OK, text => shown = text);
                MainForm form = Ui.Open(new MainForm(path));
                // The error is reported by message box, and the lists stay empty.
                Ui.WaitFor(() => shown != null);
                Assert.Empty(form.samplesTemp);
                Assert.Equal(0, form.gridProfiles.Rows.Count);
            });
        }

        [Fact]
        public void TheListShowsEachProfilesAverageAndZeroDepthAndItsCheckDrivesTheChart()
        {
            Ui.Device(null);
            Ui.Run(() =>
            {
                MainForm form = Ui.Open(new MainForm());
                SampleTemp sample = Profile("Скв. 1", 1, 2, 2, 1, 3, -1);
                form.AddSamples(new[] { sample }, null);
                DataGridViewRow row = form.gridProfiles.Rows[0];
                // Cells hold the check, name, NumString, time, reading count, average and zero
                // depth. 2.5 is where the last pair (2, 1), (3, -1) crosses zero.
                Assert.Equal(new object[] { false, "Скв. 1", 7u, "10.12.2026 12:00", (ushort)3, 1.2f, 2.5f },
                    new[] { 0, 2, 3, 4, 5, 6, 7 }.Select(i => row.Cells[i].Value));
                // AddSamples gives the profile a colour other than white and adds its series bound
                // to its readings.
                Assert.NotEqual(System.Drawing.Color.White.ToArgb(), sample.color.ToArgb());
                Assert.Contains(sample.Series, form.chartControl.Series);
                Assert.Same(sample.DataList, sample.Series.DataSource);

                form.spinDeep.EditValue = 2m;
                // At depth 2, the readings at and below it, 1 and -1, average to 0.
                Assert.Equal(0f, form.gridProfiles.Rows[0].Cells[6].Value);

                // Ticking the grid's check cell sets enableGraph and shows the series.
                form.gridProfiles.Rows[0].Cells[0].Value = true;
                Assert.True(sample.enableGraph);
                Assert.True(sample.Series.Visible);
            });
        }

        [Fact]
        public void DepthCorrectionResamplesTheCheckedProfilesOntoTheEnteredDepths()
        {
            Ui.Device(null);
            Ui.Run(() =>
            {
                MainForm form = Ui.Open(new MainForm());
                SampleTemp corrected = Profile("Скв. 1", 1, 2, 2, 1, 3, -1), left = Profile("Скв. 2", 1, 2, 2, 1, 3, -1);
                corrected.enableGraph = true;
                form.AddSamples(new[] { corrected, left }, null);
                Ui.Answer<ListEditForm>(dialog =>
                {
                    foreach (float deep in new[] { 1.5f, 2.5f, 4f })
                    {
                        dialog.addButton.PerformClick();
                        dialog.grid.Rows[dialog.grid.Rows.Count - 1].Cells[0].Value = deep;
                    }
                    ((Button)dialog.AcceptButton).PerformClick();
                });
                form.barCorrect.PerformClick();
                // Only the checked profile is resampled. Depths 1.5 and 2.5 interpolate to 1.5 and
                // 0, and the entered depth 4, beyond the deepest reading, comes out as that
                // reading, 3 and -1.
                Assert.Equal("1.5 1.5;2.5 0;3 -1", string.Join(";", corrected.DataList.Select(z => z.Deep + " " + z.Temp)));
                // The unchecked profile keeps its three readings at their original depths.
                Assert.Equal(3, left.DataList.Count);
                Assert.Equal(2f, left.DataList[1].Deep);
            });
        }

        [Fact]
        public void TheReportCarriesTheCheckedProfiles()
        {
            Ui.Device(null);
            Ui.Run(() =>
            {
                MainForm form = Ui.Open(new MainForm());
                SampleTemp shown = Profile("Скв. 1", 1, 2, 2, 1), hidden = Profile("Скв. 2", 1, 2, 2, 1);
                shown.enableGraph = true;
                form.AddSamples(new[] { shown, hidden }, null);
                // Only the checked profile's series reaches the report chart.
                Assert.Equal(new[] { shown.Series }, form.BuildReport().XrChart1.Series);
            });
        }

        [Fact]
        public void GetTempInterpolatesInsideAndExtrapolatesOutside()
        {
            SampleTemp sample = Profile("", 1, 2, 2, 1, 4, -3);
            // Readings (1, 2), (2, 1), (4, -3): depth 3 interpolates to 1 - 2 = -1. Depth 0
            // extrapolates the first slope to 3, and depth 5 extrapolates the last slope to -5.
            Assert.Equal(new[] { 3f, 2f, 1.5f, 1f, -1f, -3f, -5f },
                new[] { 0f, 1f, 1.5f, 2f, 3f, 4f, 5f }.Select(sample.GetTemp));
            // A negative depth or an empty profile gives NaN, and a single reading gives its own
            // temperature at any depth.
            Assert.True(float.IsNaN(sample.GetTemp(-1)));
            Assert.True(float.IsNaN(Profile("").GetTemp(1)));
            Assert.Equal(7f, Profile("", 2, 7).GetTemp(5));
        }

        [Fact]
        public void IntegralTempIsNaNWithNoReadingBelowTheDepth()
        {
            SampleTemp sample = Profile("", 1, 2, 2, 1);
            sample.DeepIntegral = 3;
            // Readings reach only depth 2, so nothing lies at or below depth 3 to average.
            Assert.True(float.IsNaN(sample.IntegralTemp));
        }

        [Fact]
        public void T0DeepFindsTheCrossingInTheLastPair()
        {
            // Linear crossing between (2, 1) and (3, -1): 2 + 1 / (1 + 1) = 2.5. With 0.5 at 3 the
            // sign never changes, so the result is NaN.
            Assert.Equal(2.5f, Profile("", 2, 1, 3, -1).T0Deep);
            Assert.True(float.IsNaN(Profile("", 2, 1, 3, 0.5f).T0Deep));
        }

        [Fact]
        public void ZamerTempReadsTheFourAndEightByteLayouts()
        {
            // Four-byte layout: temperature then depth as shorts in hundredths, so -1234 gives
            // -12.34 and 250 gives 2.5.
            byte[] four = BitConverter.GetBytes((short)-1234).Concat(BitConverter.GetBytes((short)250)).ToArray();
            ZamerTemp fromFour = new ZamerTemp(four, 0, 4);
            Assert.Equal(new[] { -12.34f, 2.5f }, new[] { fromFour.Temp, fromFour.Deep });
            // The 8-byte buffer written by GetByteBuffer reads back to the same depth and
            // temperature.
            ZamerTemp fromEight = new ZamerTemp(new ZamerTemp(3.25f, -0.5f).GetByteBuffer(), 0, 8);
            Assert.Equal(new[] { -0.5f, 3.25f }, new[] { fromEight.Temp, fromEight.Deep });
        }

        [Fact]
        public void TheDeviceByteLayoutsHaveTheirSizesAndAChainRecordMakesAProfile()
        {
            Assert.Equal(new[] { 6, 45, 44, 4, 2, 7 }, new[] { typeof(DateTimeRec), typeof(Dev_id), typeof(ThermoChainRecord),
                typeof(dTRec), typeof(pkt_data_payload_t), typeof(usb_datetime_t) }.Select(Marshal.SizeOf));

            // The 44 bytes are name, uint 9, ushort 12, then hour 14, minute 45, day 3, month 11
            // and year 2026.
            byte[] bytes = Encoding.ASCII.GetBytes("CHAIN".PadRight(32, '\0')).Concat(BitConverter.GetBytes(9u))
                .Concat(BitConverter.GetBytes((ushort)12)).Concat(new byte[] { 14, 45, 3, 11 }).Concat(BitConverter.GetBytes((ushort)2026)).ToArray();
            // The buffer is pinned so its address stays fixed while the struct is copied out of
            // it, and freed right after.
            GCHandle pinned = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            ThermoChainRecord record = (ThermoChainRecord)Marshal.PtrToStructure(pinned.AddrOfPinnedObject(), typeof(ThermoChainRecord));
            pinned.Free();

            SampleTemp sample = new SampleTemp(record);
            // A profile built from a chain record takes its name, number, count and time, and
            // starts checked.
            Assert.Equal(new object[] { "CHAIN", 9u, (ushort)12, new DateTime(2026, 11, 3, 14, 45, 0), true },
                new object[] { sample.NameObject, sample.NumString, sample.CountSens, sample.Time, sample.enableGraph });
        }

        [Fact]
        public void EmptyReportIsOneEmptyDetailBand()
        {
            using (EmptyReport report = new EmptyReport())
                Assert.Equal(new[] { report.Detail }, report.Bands);
            Assert.Empty(new EmptyReport().Detail.Controls);
        }
    }
}
