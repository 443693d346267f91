namespace SmartView
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.devicePanel = new DevExpress.XtraBars.Docking.DockPanel();
            this.pictureDevice = new DevExpress.XtraEditors.PictureEdit();
            this.tableInfo = new System.Windows.Forms.TableLayoutPanel();
            this.pictureState = new DevExpress.XtraEditors.PictureEdit();
            this.labelType = new System.Windows.Forms.Label();
            this.labelNomenklatura = new System.Windows.Forms.Label();
            this.labelSerial = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelBattery = new System.Windows.Forms.Label();
            this.labelRecords = new System.Windows.Forms.Label();
            this.labelMemory = new System.Windows.Forms.Label();
            this.labelCapacity = new System.Windows.Forms.Label();
            this.labelTime = new System.Windows.Forms.Label();
            this.buttonsPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.devicePanel.SuspendLayout();
            this.tableInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // devicePanel
            // 
            this.devicePanel.Controls.Add(this.buttonsPanel);
            this.devicePanel.Controls.Add(this.tableInfo);
            this.devicePanel.Controls.Add(this.pictureDevice);
            this.devicePanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.devicePanel.Name = "devicePanel";
            this.devicePanel.Size = new System.Drawing.Size(300, 600);
            this.devicePanel.Text = "Устройство";
            // 
            // pictureDevice
            // 
            this.pictureDevice.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureDevice.Name = "pictureDevice";
            this.pictureDevice.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureDevice.Size = new System.Drawing.Size(294, 80);
            // 
            // tableInfo
            // 
            this.tableInfo.AutoSize = true;
            this.tableInfo.ColumnCount = 2;
            this.tableInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableInfo.Name = "tableInfo";
            this.tableInfo.Padding = new System.Windows.Forms.Padding(4);
            this.pictureState.Name = "pictureState";
            this.pictureState.Size = new System.Drawing.Size(16, 16);
            this.AddInfoRow("Связь", this.pictureState);
            this.AddInfoRow("Устройство", this.labelType);
            this.AddInfoRow("Номенклатура", this.labelNomenklatura);
            this.AddInfoRow("Серийный номер", this.labelSerial);
            this.AddInfoRow("Версия ПО", this.labelVersion);
            this.AddInfoRow("Батарея", this.labelBattery);
            this.AddInfoRow("Записи", this.labelRecords);
            this.AddInfoRow("Память, записей", this.labelMemory);
            this.AddInfoRow("Ёмкость батареи", this.labelCapacity);
            this.AddInfoRow("Время устройства", this.labelTime);
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonsPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Padding = new System.Windows.Forms.Padding(4);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 650);
            this.Controls.Add(this.devicePanel);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SmartView";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.tableInfo.ResumeLayout(false);
            this.tableInfo.PerformLayout();
            this.devicePanel.ResumeLayout(false);
            this.devicePanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraBars.Docking.DockPanel devicePanel;
        internal DevExpress.XtraEditors.PictureEdit pictureDevice;
        private System.Windows.Forms.TableLayoutPanel tableInfo;
        internal DevExpress.XtraEditors.PictureEdit pictureState;
        internal System.Windows.Forms.Label labelType;
        internal System.Windows.Forms.Label labelNomenklatura;
        internal System.Windows.Forms.Label labelSerial;
        internal System.Windows.Forms.Label labelVersion;
        internal System.Windows.Forms.Label labelBattery;
        internal System.Windows.Forms.Label labelRecords;
        internal System.Windows.Forms.Label labelMemory;
        internal System.Windows.Forms.Label labelCapacity;
        internal System.Windows.Forms.Label labelTime;
        private System.Windows.Forms.FlowLayoutPanel buttonsPanel;
    }
}
