using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using SmartView.Interfaces;
using SmartView.Interfaces.LowLevel;

namespace SmartView
{
    /// <summary>
    /// The main window: the plugged device's description on the left, with the buttons of its jobs;
    /// the temperature profiles (list, readings of the current one, chart) and the inclinometer
    /// samples on the right.
    /// </summary>
    public partial class MainForm : XtraForm
    {
        /// <summary>Colours given in turn to profiles that have none of their own.</summary>
        private static readonly Color[] palette = { Color.Red, Color.Blue, Color.Green, Color.Orange, Color.Purple, Color.Brown, Color.Teal, Color.Magenta };
        internal readonly List<SampleTemp> samplesTemp = new List<SampleTemp>();
        internal readonly List<SampleInc> samplesInc = new List<SampleInc>();
        private const string FileFilter = "Замеры SmartView (*.smv)|*.smv|Все файлы|*.*";
        private readonly string fileName;
        /// <summary>The interface of the plugged device, or null while none is plugged.</summary>
        internal Interface inter;

        public MainForm()
        {
            this.InitializeComponent();
            this.ShowDevice(null);
        }

        /// <summary>Opens the window with the measurement file loaded.</summary>
        public MainForm(string fileName) : this()
        {
            this.fileName = fileName;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            new HID_Interface(this);
            if (this.fileName != null)
                this.OpenFile(this.fileName);
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            HIDDLLInterface.DisconnectFromHID();
        }

        /// <summary>
        /// Called by the interface when a device is plugged or unplugged: reads and shows the
        /// description and clock of a plugged device, and clears them on unplug.
        /// </summary>
        public async void ChangeDeviceStatus(Interface inter, bool plugged, Device.DeviceTypeEnum type)
        {
            this.inter = plugged ? inter : null;
            this.ShowDevice(null);
            this.ShowTime(new DateTime());
            if (!plugged || !await inter.GetDeviceInfo())
                return;
            this.ShowDevice(inter.device);
            this.ShowTime(await inter.GetDeviceTime());
        }

        private void ShowDevice(Device device)
        {
            bool on = device != null;
            this.pictureState.EditValue = on ? Properties.Resources.ok : Properties.Resources.bad;
            this.pictureDevice.EditValue = device?.ImageDevice;
            this.labelType.Text = device?.ToString();
            this.labelNomenklatura.Text = device?.Nomenklatura;
            this.labelSerial.Text = device?.Serial.ToString();
            this.labelVersion.Text = device?.Version;
            this.labelBattery.Text = on ? device.Battare + " %" : "";
            this.labelRecords.Text = on ? device.CountRecords + " из " + device.FullRecords + ", свободно " + device.EmptyRecordsPercent.ToString("0.#") + " %" : "";
            this.labelMemory.Text = device?.MemoryStr;
            this.labelCapacity.Text = device?.CapacityStr;
            this.buttonTime.Enabled = this.buttonRead.Enabled = this.buttonErase.Enabled = this.buttonCurrent.Enabled = on;
            this.buttonProgramm.Enabled = on && (this.inter.IsLogger || this.inter.IsInclinometr);
            this.buttonLora.Enabled = on && this.inter.DeviceType == Device.DeviceTypeEnum.logger_lora;
            this.buttonNB.Enabled = on && this.inter.DeviceType == Device.DeviceTypeEnum.logger_nb;
            this.buttonCatalog.Enabled = on && this.inter.IsReader;
        }

        private void ShowTime(DateTime time)
        {
            this.labelTime.Text = time == new DateTime() ? "" : time.ToString("dd.MM.yyyy HH:mm:ss");
        }

        /// <summary>Sets the device clock to the PC's time and shows the time read back.</summary>
        private async void buttonTime_Click(object sender, EventArgs e)
        {
            if (await this.inter.SetDeviceTime(DateTime.Now))
                this.ShowTime(await this.inter.GetDeviceTime());
        }

        private async void buttonProgramm_Click(object sender, EventArgs e)
        {
            LoggerProgramm programm = await this.inter.GetDeviceProgramm();
            if (programm == null)
                return;
            using (EditeTimeProgrammForm form = new EditeTimeProgrammForm { TypeDevice = this.inter.DeviceType, Programm = programm })
                if (form.ShowDialog(this) == DialogResult.OK)
                    await this.inter.SetDeviceProgram(form.Programm);
        }

        /// <summary>Downloads the device memory, showing its progress, and joins the samples to the lists.</summary>
        private async void buttonRead_Click(object sender, EventArgs e)
        {
            Interface inter = this.inter;
            SplashScreenManager.ShowForm(new SplashScreen1(inter, (int)inter.device.CountRecords));
            try
            {
                if (inter.IsInclinometr)
                    this.AddSamples(null, await inter.GetMemoryIncData());
                else
                    this.AddSamples(await inter.GetMemoryTempData(inter.device.VersionProtocol), null, true);
            }
            finally
            {
                SplashScreenManager.CloseForm();
            }
        }

        private async void buttonErase_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show("Очистить память устройства?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            if (await this.inter.EraseDeviceMemory() && await this.inter.GetDeviceInfo())
                this.ShowDevice(this.inter.device);
        }

        private async void buttonCurrent_Click(object sender, EventArgs e)
        {
            if (this.inter.IsInclinometr)
            {
                SampleInc sample = await this.inter.GetCurrentInc();
                if (sample != null)
                    this.AddSamples(null, new[] { sample });
            }
            else
            {
                SampleTemp sample = await this.inter.GetCurrentTemp();
                if (sample != null)
                    this.AddSamples(new[] { sample }, null, true);
            }
        }

        private async void buttonLora_Click(object sender, EventArgs e)
        {
            LoraConfig config = await this.inter.GetLoraConfig();
            if (config != null && this.EditList("Настройки LoRa", new BindingList<LoraConfig> { config }, false))
                await this.inter.SetLoraConfig(config);
        }

        private async void buttonNB_Click(object sender, EventArgs e)
        {
            NBConfig config = await this.inter.GetNBConfig();
            if (config != null && this.EditList("Настройки NB-IoT", new BindingList<NBConfig> { config }, false))
                await this.inter.SetNBConfig(config);
        }

        /// <summary>Reads the reader's catalog of object names; the names edited are written back.</summary>
        private async void buttonCatalog_Click(object sender, EventArgs e)
        {
            List<CatalogItem> catalog = await this.inter.GetCatalog();
            if (catalog != null && this.EditList("Каталог объектов", new BindingList<CatalogItem>(catalog), false))
                await this.inter.SetCatalog(catalog);
        }

        private void AddInfoRow(string caption, Control value)
        {
            value.AutoSize = true;
            this.tableInfo.Controls.Add(new Label { Text = caption, AutoSize = true });
            this.tableInfo.Controls.Add(value);
        }

        /// <summary>
        /// Joins samples to the window's lists; a profile with no colour of its own (empty, as from
        /// the device, or white, as made here) gets the next one of the palette, and its series goes
        /// on the chart. A profile from the device takes the depth set in the window.
        /// </summary>
        internal void AddSamples(IEnumerable<SampleTemp> temps, IEnumerable<SampleInc> incs, bool fromDevice = false)
        {
            foreach (SampleTemp sample in temps ?? Enumerable.Empty<SampleTemp>())
            {
                if (fromDevice)
                    sample.DeepIntegral = (float)this.spinDeep.Value;
                if (sample.color.A == 0 || sample.color.ToArgb() == Color.White.ToArgb())
                    sample.color = palette[this.samplesTemp.Count % palette.Length];
                this.samplesTemp.Add(sample);
                this.chartControl.Series.Add(sample.Series);
            }
            this.samplesInc.AddRange(incs ?? Enumerable.Empty<SampleInc>());
            this.RefreshProfiles();
            this.gridInc.Rows.Clear();
            foreach (SampleInc sample in this.samplesInc)
                this.gridInc.Rows.Add(sample.NameObject, sample.NumInck, sample.Time.ToString("dd.MM.yyyy HH:mm"), sample.X, sample.Y, sample.Z, sample.Temp);
        }

        private void RefreshProfiles()
        {
            this.gridProfiles.Rows.Clear();
            foreach (SampleTemp sample in this.samplesTemp)
            {
                DataGridViewRow row = new DataGridViewRow { Tag = sample };
                row.CreateCells(this.gridProfiles, sample.enableGraph, "", sample.NameObject, sample.NumString,
                    sample.Time.ToString("dd.MM.yyyy HH:mm"), sample.CountSens, sample.IntegralTemp, sample.T0Deep);
                row.Cells[1].Style.BackColor = sample.color;
                this.gridProfiles.Rows.Add(row);
            }
            this.chartControl.Refresh();
        }

        /// <summary>Commits a click on a check at once, so that its profile shows or hides.</summary>
        private void gridProfiles_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0)
                this.gridProfiles.EndEdit();
        }

        private void gridProfiles_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            SampleTemp sample = e.RowIndex < 0 ? null : this.gridProfiles.Rows[e.RowIndex].Tag as SampleTemp;
            if (e.ColumnIndex != 0 || sample == null)
                return;
            sample.enableGraph = Equals(this.gridProfiles.Rows[e.RowIndex].Cells[0].Value, true);
            this.chartControl.Refresh();
        }

        /// <summary>Shows the readings of the profile selected in the list.</summary>
        private void gridProfiles_SelectionChanged(object sender, EventArgs e)
        {
            this.gridReadings.Rows.Clear();
            if (this.gridProfiles.CurrentRow?.Tag is SampleTemp sample)
                foreach (ZamerTemp zamer in sample.DataList)
                    this.gridReadings.Rows.Add(zamer.Deep, zamer.Temp);
        }

        private void spinDeep_EditValueChanged(object sender, EventArgs e)
        {
            foreach (SampleTemp sample in this.samplesTemp)
                sample.DeepIntegral = (float)this.spinDeep.Value;
            this.RefreshProfiles();
        }

        /// <summary>Resamples the checked profiles onto the depths the user enters (ascending).</summary>
        private void barCorrect_Click(object sender, EventArgs e)
        {
            BindingList<correctDeep> deeps = new BindingList<correctDeep>();
            if (!this.EditList("Коррекция глубин, м", deeps, true) || deeps.Count == 0)
                return;
            foreach (SampleTemp sample in this.samplesTemp.Where(s => s.enableGraph))
                sample.CorrectDeeps(deeps.ToList());
            this.RefreshProfiles();
        }

        /// <summary>The report with the checked profiles on its chart.</summary>
        internal Report BuildReport()
        {
            Report report = new Report();
            report.XrChart1.Series.Clear();
            report.XrChart1.Series.AddRange(this.samplesTemp.Where(s => s.enableGraph).Select(s => s.Series));
            return report;
        }

        private void barReport_Click(object sender, EventArgs e)
        {
            this.BuildReport().ShowPreview();
        }

        /// <summary>
        /// Measurement file: one entry a sample, 'T' (a profile) or 'I' (an inclinometer sample), the
        /// length of its bytes (Int32, little-endian), then the bytes of its GetByteBuffer().
        /// </summary>
        internal void SaveFile(string path)
        {
            var entries = this.samplesTemp.Select(s => (kind: 'T', bytes: s.GetByteBuffer()))
                .Concat(this.samplesInc.Select(s => (kind: 'I', bytes: s.GetByteBuffer())));
            using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
                foreach (var entry in entries)
                {
                    writer.Write((byte)entry.kind);
                    writer.Write(entry.bytes.Length);
                    writer.Write(entry.bytes);
                }
        }

        /// <summary>Joins the samples of a measurement file to the window's; shows an error if it can't be read.</summary>
        internal void OpenFile(string path)
        {
            List<SampleTemp> temps = new List<SampleTemp>();
            List<SampleInc> incs = new List<SampleInc>();
            try
            {
                using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
                    while (reader.BaseStream.Position < reader.BaseStream.Length)
                    {
                        char kind = (char)reader.ReadByte();
                        byte[] bytes = reader.ReadBytes(reader.ReadInt32());
                        if (kind == 'T')
                            temps.Add(new SampleTemp(bytes, true, 8));
                        else if (kind == 'I')
                            incs.Add(new SampleInc(bytes, true));
                        else
                            throw new InvalidDataException("неизвестный тип записи");
                    }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("Не удалось открыть файл " + path + ": " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            this.AddSamples(temps, incs);
        }

        private void barOpen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = FileFilter })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    this.OpenFile(dialog.FileName);
        }

        private void barSave_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = FileFilter })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    this.SaveFile(dialog.FileName);
        }

        private bool EditList(string title, IBindingList items, bool canAdd)
        {
            using (ListEditForm form = new ListEditForm(title, items, canAdd))
                return form.ShowDialog(this) == DialogResult.OK;
        }
    }
}
