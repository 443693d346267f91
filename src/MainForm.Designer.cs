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
            this.buttonTime = new DevExpress.XtraEditors.SimpleButton();
            this.buttonProgramm = new DevExpress.XtraEditors.SimpleButton();
            this.buttonRead = new DevExpress.XtraEditors.SimpleButton();
            this.buttonErase = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCurrent = new DevExpress.XtraEditors.SimpleButton();
            this.buttonLora = new DevExpress.XtraEditors.SimpleButton();
            this.buttonNB = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCatalog = new DevExpress.XtraEditors.SimpleButton();
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.barOpen = new DevExpress.XtraBars.BarButtonItem();
            this.barSave = new DevExpress.XtraBars.BarButtonItem();
            this.barCorrect = new DevExpress.XtraBars.BarButtonItem();
            this.barReport = new DevExpress.XtraBars.BarButtonItem();
            this.tabs = new System.Windows.Forms.TabControl();
            this.tabProfiles = new System.Windows.Forms.TabPage();
            this.tabInc = new System.Windows.Forms.TabPage();
            this.panelDeep = new System.Windows.Forms.FlowLayoutPanel();
            this.labelDeep = new System.Windows.Forms.Label();
            this.spinDeep = new DevExpress.XtraEditors.SpinEdit();
            this.gridProfiles = new System.Windows.Forms.DataGridView();
            this.gridReadings = new System.Windows.Forms.DataGridView();
            this.gridInc = new System.Windows.Forms.DataGridView();
            this.chartControl = new DevExpress.XtraCharts.ChartControl();
            this.devicePanel.SuspendLayout();
            this.tableInfo.SuspendLayout();
            this.tabs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridProfiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridReadings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridInc)).BeginInit();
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
            this.buttonsPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.buttonTime,
                this.buttonProgramm,
                this.buttonRead,
                this.buttonErase,
                this.buttonCurrent,
                this.buttonLora,
                this.buttonNB,
                this.buttonCatalog});
            this.buttonsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonsPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Padding = new System.Windows.Forms.Padding(4);
            this.buttonTime.Name = "buttonTime";
            this.buttonTime.Size = new System.Drawing.Size(240, 27);
            this.buttonTime.Text = "Установить время ПК";
            this.buttonTime.Click += new System.EventHandler(this.buttonTime_Click);
            this.buttonProgramm.Name = "buttonProgramm";
            this.buttonProgramm.Size = new System.Drawing.Size(240, 27);
            this.buttonProgramm.Text = "Программа записи";
            this.buttonProgramm.Click += new System.EventHandler(this.buttonProgramm_Click);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new System.Drawing.Size(240, 27);
            this.buttonRead.Text = "Считать память";
            this.buttonRead.Click += new System.EventHandler(this.buttonRead_Click);
            this.buttonErase.Name = "buttonErase";
            this.buttonErase.Size = new System.Drawing.Size(240, 27);
            this.buttonErase.Text = "Очистить память";
            this.buttonErase.Click += new System.EventHandler(this.buttonErase_Click);
            this.buttonCurrent.Name = "buttonCurrent";
            this.buttonCurrent.Size = new System.Drawing.Size(240, 27);
            this.buttonCurrent.Text = "Текущий замер";
            this.buttonCurrent.Click += new System.EventHandler(this.buttonCurrent_Click);
            this.buttonLora.Name = "buttonLora";
            this.buttonLora.Size = new System.Drawing.Size(240, 27);
            this.buttonLora.Text = "Настройки LoRa";
            this.buttonLora.Click += new System.EventHandler(this.buttonLora_Click);
            this.buttonNB.Name = "buttonNB";
            this.buttonNB.Size = new System.Drawing.Size(240, 27);
            this.buttonNB.Text = "Настройки NB-IoT";
            this.buttonNB.Click += new System.EventHandler(this.buttonNB_Click);
            this.buttonCatalog.Name = "buttonCatalog";
            this.buttonCatalog.Size = new System.Drawing.Size(240, 27);
            this.buttonCatalog.Text = "Каталог объектов";
            this.buttonCatalog.Click += new System.EventHandler(this.buttonCatalog_Click);
            // 
            // toolBar
            // 
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.barOpen, this.barSave, this.barCorrect, this.barReport });
            this.toolBar.Name = "toolBar";
            this.barOpen.Text = "Открыть";
            this.barOpen.Click += new System.EventHandler(this.barOpen_Click);
            this.barSave.Text = "Сохранить";
            this.barSave.Click += new System.EventHandler(this.barSave_Click);
            this.barCorrect.Text = "Коррекция глубин";
            this.barCorrect.Click += new System.EventHandler(this.barCorrect_Click);
            this.barReport.Text = "Отчёт";
            this.barReport.Click += new System.EventHandler(this.barReport_Click);
            // 
            // tabs
            // 
            this.tabs.Controls.Add(this.tabProfiles);
            this.tabs.Controls.Add(this.tabInc);
            this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabs.Name = "tabs";
            this.tabProfiles.Controls.Add(this.chartControl);
            this.tabProfiles.Controls.Add(this.gridReadings);
            this.tabProfiles.Controls.Add(this.gridProfiles);
            this.tabProfiles.Controls.Add(this.panelDeep);
            this.tabProfiles.Name = "tabProfiles";
            this.tabProfiles.Text = "Профили температуры";
            this.tabInc.Controls.Add(this.gridInc);
            this.tabInc.Name = "tabInc";
            this.tabInc.Text = "Инклинометры";
            // 
            // panelDeep
            // 
            this.panelDeep.AutoSize = true;
            this.panelDeep.Controls.Add(this.labelDeep);
            this.panelDeep.Controls.Add(this.spinDeep);
            this.panelDeep.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDeep.Name = "panelDeep";
            this.labelDeep.AutoSize = true;
            this.labelDeep.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.labelDeep.Text = "Средняя температура ниже глубины, м:";
            this.spinDeep.Name = "spinDeep";
            this.spinDeep.Properties.IsFloatValue = true;
            this.spinDeep.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this.spinDeep.EditValueChanged += new System.EventHandler(this.spinDeep_EditValueChanged);
            // 
            // gridProfiles
            // 
            this.gridProfiles.AllowUserToAddRows = false;
            this.gridProfiles.AllowUserToDeleteRows = false;
            this.gridProfiles.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.gridProfiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                new System.Windows.Forms.DataGridViewCheckBoxColumn { HeaderText = "График" },
                new System.Windows.Forms.DataGridViewTextBoxColumn { HeaderText = "Цвет", ReadOnly = true },
                new System.Windows.Forms.DataGridViewTextBoxColumn { HeaderText = "Объект", ReadOnly = true },
                new System.Windows.Forms.DataGridViewTextBoxColumn { HeaderText = "№ косы", ReadOnly = true },
                new System.Windows.Forms.DataGridViewTextBoxColumn { HeaderText = "Время", ReadOnly = true },
                new System.Windows.Forms.DataGridViewTextBoxColumn { HeaderText = "Датчиков", ReadOnly = true },
                new System.Windows.Forms.DataGridViewTextBoxColumn { HeaderText = "Средняя T, °C", ReadOnly = true },
                new System.Windows.Forms.DataGridViewTextBoxColumn { HeaderText = "Глубина 0 °C, м", ReadOnly = true }});
            this.gridProfiles.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridProfiles.Name = "gridProfiles";
            this.gridProfiles.Size = new System.Drawing.Size(690, 200);
            this.gridProfiles.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridProfiles_CellValueChanged);
            this.gridProfiles.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridProfiles_CellContentClick);
            this.gridProfiles.SelectionChanged += new System.EventHandler(this.gridProfiles_SelectionChanged);
            // 
            // gridReadings
            // 
            this.gridReadings.AllowUserToAddRows = false;
            this.gridReadings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                new System.Windows.Forms.DataGridViewTextBoxColumn { HeaderText = "Глубина, м" },
                new System.Windows.Forms.DataGridViewTextBoxColumn { HeaderText = "T, °C" }});
            this.gridReadings.Dock = System.Windows.Forms.DockStyle.Left;
            this.gridReadings.Name = "gridReadings";
            this.gridReadings.ReadOnly = true;
            this.gridReadings.Size = new System.Drawing.Size(220, 350);
            // 
            // gridInc
            // 
            this.gridInc.AllowUserToAddRows = false;
            this.gridInc.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.gridInc.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                new System.Windows.Forms.DataGridViewTextBoxColumn { HeaderText = "Объект" },
                new System.Windows.Forms.DataGridViewTextBoxColumn { HeaderText = "№" },
                new System.Windows.Forms.DataGridViewTextBoxColumn { HeaderText = "Время" },
                new System.Windows.Forms.DataGridViewTextBoxColumn { HeaderText = "X" },
                new System.Windows.Forms.DataGridViewTextBoxColumn { HeaderText = "Y" },
                new System.Windows.Forms.DataGridViewTextBoxColumn { HeaderText = "Z" },
                new System.Windows.Forms.DataGridViewTextBoxColumn { HeaderText = "T, °C" }});
            this.gridInc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridInc.Name = "gridInc";
            this.gridInc.ReadOnly = true;
            // 
            // chartControl
            // 
            this.chartControl.Diagram.AxisX.Reverse = true;
            this.chartControl.Diagram.AxisX.Title.Text = "Глубина, м";
            this.chartControl.Diagram.AxisY.Title.Text = "Температура, °C";
            this.chartControl.Diagram.Rotated = true;
            this.chartControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControl.Name = "chartControl";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 650);
            this.Controls.Add(this.tabs);
            this.Controls.Add(this.devicePanel);
            this.Controls.Add(this.toolBar);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SmartView";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridProfiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridReadings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridInc)).EndInit();
            this.tabs.ResumeLayout(false);
            this.tableInfo.ResumeLayout(false);
            this.tableInfo.PerformLayout();
            this.devicePanel.ResumeLayout(false);
            this.devicePanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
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
        internal DevExpress.XtraEditors.SimpleButton buttonTime;
        internal DevExpress.XtraEditors.SimpleButton buttonProgramm;
        internal DevExpress.XtraEditors.SimpleButton buttonRead;
        internal DevExpress.XtraEditors.SimpleButton buttonErase;
        internal DevExpress.XtraEditors.SimpleButton buttonCurrent;
        internal DevExpress.XtraEditors.SimpleButton buttonLora;
        internal DevExpress.XtraEditors.SimpleButton buttonNB;
        internal DevExpress.XtraEditors.SimpleButton buttonCatalog;
        private System.Windows.Forms.ToolStrip toolBar;
        private DevExpress.XtraBars.BarButtonItem barOpen;
        private DevExpress.XtraBars.BarButtonItem barSave;
        internal DevExpress.XtraBars.BarButtonItem barCorrect;
        private DevExpress.XtraBars.BarButtonItem barReport;
        private System.Windows.Forms.TabControl tabs;
        private System.Windows.Forms.TabPage tabProfiles;
        private System.Windows.Forms.TabPage tabInc;
        private System.Windows.Forms.FlowLayoutPanel panelDeep;
        private System.Windows.Forms.Label labelDeep;
        internal DevExpress.XtraEditors.SpinEdit spinDeep;
        internal System.Windows.Forms.DataGridView gridProfiles;
        internal System.Windows.Forms.DataGridView gridReadings;
        internal System.Windows.Forms.DataGridView gridInc;
        internal DevExpress.XtraCharts.ChartControl chartControl;
    }
}
