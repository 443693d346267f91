using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SmartView.Interfaces;
using SmartView.Interfaces.LowLevel;

namespace SmartView
{
    /// <summary>
    /// The main window: the plugged device's description on the left, with the buttons of its jobs.
    /// </summary>
    public partial class MainForm : XtraForm
    {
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
        }

        private void ShowTime(DateTime time)
        {
            this.labelTime.Text = time == new DateTime() ? "" : time.ToString("dd.MM.yyyy HH:mm:ss");
        }

        private void AddInfoRow(string caption, Control value)
        {
            value.AutoSize = true;
            this.tableInfo.Controls.Add(new Label { Text = caption, AutoSize = true });
            this.tableInfo.Controls.Add(value);
        }
    }
}
