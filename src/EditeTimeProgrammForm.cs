/*
 * A modal dialog that edits a LoggerProgramm. The Programm setter loads a program into the
 * editors, and the Programm getter builds a new program from them. The interval unit combo sets
 * which mask the time editor uses and whether that editor is enabled. The program switch enables
 * or disables the other rows, and Version hides either the start-time row or the time row. The
 * dialog result stays Cancel unless the OK handler runs.
 */
namespace SmartView
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;

    public class EditeTimeProgrammForm : XtraForm
    {
        /// <summary>
        /// Backing field for Version; the property setter also hides one layout row.
        /// </summary>
        private int version;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private ComboBoxEdit comboBoxEdit;
        private SpinEdit spinEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private TimeEdit timeEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutTime;
        private PictureEdit pictureEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private TableLayoutPanel tableLayoutPanel1;
        private SimpleButton cancelButton;
        private SimpleButton okButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private TextEdit textEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private TimeEdit timeEdit_start;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private ToggleSwitch toggleSwitch;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private ToggleSwitch toggleSwitchProgramm;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;

        public int Version
        {
            get
            {
                return this.version;
            }
            set
            {
                this.version = value;
                // A version below 2 hides the start-time row (timeEdit_start), and any other
                // version hides the time row (timeEdit). For example, Version 1 shows Time and
                // hides Start.
                if (this.Version < 2) this.layoutControlItem4.HideToCustomization();
                else this.layoutTime.HideToCustomization();
            }
        }

        public LoggerProgramm Programm
        {
            get
            {
                // Each read builds a fresh object. Counter comes from spinEdit, whose range is
                // limited to 1..59, so Convert.ToByte cannot overflow. MaskType is the combo index
                // cast to the enum, 0..3.
                return new LoggerProgramm
                {
                    dateTime = this.EditValue,
                    counter = Convert.ToByte(this.spinEdit.EditValue),
                    maskType = (LoggerProgramm.MaskType) this.comboBoxEdit.SelectedIndex,
                    NameObject = this.textEdit1.Text,
                    Version = this.Version,
                    Start = Convert.ToDateTime(this.timeEdit_start.EditValue),
                    EnableRadioProgramm = this.toggleSwitch.IsOn,
                    EnableProgramm = this.toggleSwitchProgramm.IsOn
                };
            }
            // Setting SelectedIndex raises comboBoxEdit_SelectedIndexChanged, which resets the
            // time mask and the time row's enabled state. Assigning Version hides a row.
            set
            {
                this.toggleSwitchProgramm.IsOn = value.EnableProgramm;
                this.EditValue = value.dateTime;
                this.spinEdit.EditValue = value.counter;
                this.comboBoxEdit.SelectedIndex = (int)value.maskType;
                this.textEdit1.Text = value.NameObject;
                this.toggleSwitch.IsOn=value.EnableRadioProgramm;
                this.Version = value.Version;
                // A start time already in the past is moved to one minute from now before it is
                // shown. For example, if it is 10:00 and Start is 09:30, the editor shows 10:01.
                if (value.Start < DateTime.Now)
                {
                    value.Start = DateTime.Now + TimeSpan.FromMinutes(1);
                }
                this.timeEdit_start.EditValue = value.Start;
            }
        }   

        public SmartView.Device.DeviceTypeEnum TypeDevice
        {
            set
            {
                // Only the device types listed here can change the data-transfer switch; for every
                // other type it is read-only.
                if (value == SmartView.Device.DeviceTypeEnum.logger_lora ||
                    value == SmartView.Device.DeviceTypeEnum.logger_nbfi ||
                    value == SmartView.Device.DeviceTypeEnum.logger_nb ||
                    value == SmartView.Device.DeviceTypeEnum.logger_wire ||
                    value == SmartView.Device.DeviceTypeEnum.inclinometr_lora ||
                    value == SmartView.Device.DeviceTypeEnum.inclinometr_nbfi ||
                    value == SmartView.Device.DeviceTypeEnum.inclinometr_nb ||
                    value == SmartView.Device.DeviceTypeEnum.inclinometr_wire ||
                    value == SmartView.Device.DeviceTypeEnum.logger_irridium)
                {
                    this.toggleSwitch.ReadOnly = false;
                }
                else
                {
                    this.toggleSwitch.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// InitializeComponent never assigns this container, so Dispose skips it while it stays
        /// null.
        /// </summary>
        private IContainer components = null;

        private void OkButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        public EditeTimeProgrammForm()
        {
            this.InitializeComponent();
            // Starting at Cancel means that closing the dialog any way other than the OK button
            // reports Cancel.
            this.DialogResult = DialogResult.Cancel;
            // Selecting index 0 raises the index-changed handler, which disables the time row at
            // startup.
            this.comboBoxEdit.SelectedIndex = 0;
        }

        /// <summary>
        /// Maps the interval unit to the time mask. Index 0 needs no time and disables the row, 1
        /// edits minutes only, 2 edits hours and minutes, and 3 also edits the day. An index
        /// outside 0..3 leaves the row unchanged.
        /// </summary>
        private void comboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (this.comboBoxEdit.SelectedIndex)
            {
                case 0:
                    this.layoutTime.Enabled = false;
                    break;
                case 1:
                    this.layoutTime.Enabled = true;
                    this.timeEdit.Properties.Mask.EditMask = "mm";
                    break;
                case 2:
                    this.layoutTime.Enabled = true;
                    this.timeEdit.Properties.Mask.EditMask = "HH:mm";
                    break;
                case 3:
                    this.layoutTime.Enabled = true;
                    this.timeEdit.Properties.Mask.EditMask = "dd HH:mm";
                    break;
            }
        }

        private DateTime EditValue
        {
            get
            {
                // In month mode the day is capped at 28, so the built date exists in every month.
                // For example, day 31 becomes day 28. Other modes take the current day.
                int day = this.comboBoxEdit.SelectedIndex != 3 ? DateTime.Now.Day : (this.timeEdit.Time.Day > 28 ? 28 : this.timeEdit.Time.Day);
                // Seconds are always zero, and the year and month come from the clock. For
                // example, in month mode a time of 15 08:30 gives day 15 of the current month at
                // 08:30:00.
                return new DateTime(DateTime.Now.Year, DateTime.Now.Month, day, this.timeEdit.Time.Hour, this.timeEdit.Time.Minute, 0);
            }
            set
            {
                // The whole date is loaded, so the day of a month-mode schedule is kept.
                this.timeEdit.EditValue = value;
            }
        }

        private void toggleSwitchProgramm_Toggled(object sender, EventArgs e)
        {
            // The time row needs both the program switch and an index other than 0, so turning the
            // program on does not enable time input in minute mode.
            this.layoutControlItem4.Enabled = this.toggleSwitchProgramm.IsOn;
            this.layoutControlItem1.Enabled = this.toggleSwitchProgramm.IsOn;
            this.layoutControlItem2.Enabled = this.toggleSwitchProgramm.IsOn;
            this.layoutTime.Enabled = this.toggleSwitchProgramm.IsOn && this.comboBoxEdit.SelectedIndex != 0;
            this.layoutControlItem7.Enabled = this.toggleSwitchProgramm.IsOn;
        }

        private void toggleSwitch_VisibleChanged(object sender, EventArgs e)
        {
            // Repeats the Toggled rule when the transfer switch's visibility changes. This lets
            // the rows follow a program value that was set before the form became visible.
            this.layoutControlItem4.Enabled = this.toggleSwitchProgramm.IsOn;
            this.layoutControlItem1.Enabled = this.toggleSwitchProgramm.IsOn;
            this.layoutControlItem2.Enabled = this.toggleSwitchProgramm.IsOn;
            this.layoutTime.Enabled = this.toggleSwitchProgramm.IsOn && this.comboBoxEdit.SelectedIndex != 0;
            this.layoutControlItem7.Enabled = this.toggleSwitchProgramm.IsOn;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. It sets the spin range to 1..59, gives timeEdit a default mask of "dd
        /// HH:mm" that the combo handler replaces, and wires the Toggled, VisibleChanged,
        /// SelectedIndexChanged and button Click handlers. The fixed start date here is replaced
        /// whenever Programm is assigned.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EditeTimeProgrammForm));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.toggleSwitchProgramm = new ToggleSwitch();
            this.toggleSwitch = new ToggleSwitch();
            this.timeEdit_start = new TimeEdit();
            this.textEdit1 = new TextEdit();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.cancelButton = new SimpleButton();
            this.okButton = new SimpleButton();
            this.pictureEdit1 = new PictureEdit();
            this.comboBoxEdit = new ComboBoxEdit();
            this.spinEdit = new SpinEdit();
            this.timeEdit = new TimeEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutTime = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            ((ISupportInitialize)this.layoutControl1).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((ISupportInitialize)this.toggleSwitchProgramm.Properties).BeginInit();
            ((ISupportInitialize)this.toggleSwitch.Properties).BeginInit();
            ((ISupportInitialize)this.timeEdit_start.Properties).BeginInit();
            ((ISupportInitialize)this.textEdit1.Properties).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)this.pictureEdit1.Properties).BeginInit();
            ((ISupportInitialize)this.comboBoxEdit.Properties).BeginInit();
            ((ISupportInitialize)this.spinEdit.Properties).BeginInit();
            ((ISupportInitialize)this.timeEdit.Properties).BeginInit();
            ((ISupportInitialize)this.layoutControlGroup1).BeginInit();
            ((ISupportInitialize)this.layoutControlItem1).BeginInit();
            ((ISupportInitialize)this.layoutControlItem2).BeginInit();
            ((ISupportInitialize)this.layoutTime).BeginInit();
            ((ISupportInitialize)this.layoutControlItem5).BeginInit();
            ((ISupportInitialize)this.layoutControlItem6).BeginInit();
            ((ISupportInitialize)this.layoutControlItem3).BeginInit();
            ((ISupportInitialize)this.layoutControlItem4).BeginInit();
            ((ISupportInitialize)this.layoutControlItem7).BeginInit();
            ((ISupportInitialize)this.layoutControlItem8).BeginInit();
            this.SuspendLayout();

            this.layoutControl1.Controls.Add(this.toggleSwitchProgramm);
            this.layoutControl1.Controls.Add(this.toggleSwitch);
            this.layoutControl1.Controls.Add(this.timeEdit_start);
            this.layoutControl1.Controls.Add(this.textEdit1);
            this.layoutControl1.Controls.Add(this.tableLayoutPanel1);
            this.layoutControl1.Controls.Add(this.pictureEdit1);
            this.layoutControl1.Controls.Add(this.comboBoxEdit);
            this.layoutControl1.Controls.Add(this.spinEdit);
            this.layoutControl1.Controls.Add(this.timeEdit);
            this.layoutControl1.Dock = DockStyle.Fill;
            this.layoutControl1.Location = new Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(782, 174, 450, 400);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new Size(382, 193);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";

            this.toggleSwitchProgramm.Location = new Point(185, 29);
            this.toggleSwitchProgramm.Name = "toggleSwitchProgramm";
            this.toggleSwitchProgramm.Properties.OffText = "Off";
            this.toggleSwitchProgramm.Properties.OnText = "On";
            this.toggleSwitchProgramm.Size = new Size(192, 23);
            this.toggleSwitchProgramm.StyleController = this.layoutControl1;
            this.toggleSwitchProgramm.TabIndex = 11;
            this.toggleSwitchProgramm.Toggled += new EventHandler(this.toggleSwitchProgramm_Toggled);

            this.toggleSwitch.Location = new Point(185, 128);
            this.toggleSwitch.Name = "toggleSwitch";
            this.toggleSwitch.Properties.OffText = "Off";
            this.toggleSwitch.Properties.OnText = "On";
            this.toggleSwitch.Size = new Size(192, 23);
            this.toggleSwitch.StyleController = this.layoutControl1;
            this.toggleSwitch.TabIndex = 10;
            this.toggleSwitch.VisibleChanged += new EventHandler(this.toggleSwitch_VisibleChanged);

            this.timeEdit_start.EditValue = new DateTime(2019, 7, 24, 0, 0, 0, 0);
            this.timeEdit_start.Location = new Point(185, 56);
            this.timeEdit_start.Name = "timeEdit_start";
            this.timeEdit_start.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.timeEdit_start.Properties.MaskSettings.Set("mask", "f");
            this.timeEdit_start.Properties.TimeEditStyle = TimeEditStyle.TouchUI;
            this.timeEdit_start.Size = new Size(192, 20);
            this.timeEdit_start.StyleController = this.layoutControl1;
            this.timeEdit_start.TabIndex = 9;

            this.textEdit1.Location = new Point(185, 5);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Size = new Size(192, 20);
            this.textEdit1.StyleController = this.layoutControl1;
            this.textEdit1.TabIndex = 8;

            this.tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.cancelButton, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.okButton, 1, 0);
            this.tableLayoutPanel1.Location = new Point(201, 155);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new Size(176, 31);
            this.tableLayoutPanel1.TabIndex = 7;

            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Dock = DockStyle.Fill;
            this.cancelButton.Location = new Point(3, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(82, 25);
            this.cancelButton.TabIndex = 0;
            this.cancelButton.Text = "Отмена";
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);

            this.okButton.Dock = DockStyle.Fill;
            this.okButton.Location = new Point(91, 3);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(82, 25);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.Click += new EventHandler(this.OkButton_Click);

            this.pictureEdit1.Cursor = Cursors.Default;
            this.pictureEdit1.EditValue = resources.GetObject("pictureEdit1.EditValue");
            this.pictureEdit1.Location = new Point(5, 5);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEdit1.Size = new Size(50, 68);
            this.pictureEdit1.StyleController = this.layoutControl1;
            this.pictureEdit1.TabIndex = 6;

            this.comboBoxEdit.Location = new Point(239, 80);
            this.comboBoxEdit.Name = "comboBoxEdit";
            this.comboBoxEdit.Properties.AllowNullInput = DefaultBoolean.False;
            this.comboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit.Properties.Items.AddRange(new object[] {
                "минута",
                "час",
                "день",
                "месяц"});
            this.comboBoxEdit.Properties.PopupSizeable = true;
            this.comboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit.Size = new Size(138, 20);
            this.comboBoxEdit.StyleController = this.layoutControl1;
            this.comboBoxEdit.TabIndex = 5;
            this.comboBoxEdit.SelectedIndexChanged += new EventHandler(this.comboBoxEdit_SelectedIndexChanged);

            this.spinEdit.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinEdit.Location = new Point(185, 80);
            this.spinEdit.Name = "spinEdit";
            this.spinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEdit.Properties.IsFloatValue = false;
            this.spinEdit.Properties.MaskSettings.Set("mask", "N00");
            this.spinEdit.Properties.MaxValue = new decimal(new int[] { 59, 0, 0, 0 });
            this.spinEdit.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinEdit.Size = new Size(50, 20);
            this.spinEdit.StyleController = this.layoutControl1;
            this.spinEdit.TabIndex = 4;

            this.timeEdit.EditValue = "0:00";
            this.timeEdit.Location = new Point(185, 104);
            this.timeEdit.Name = "timeEdit";
            this.timeEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.timeEdit.Properties.EditFormat.FormatString = "HH:mm";
            this.timeEdit.Properties.EditFormat.FormatType = FormatType.Custom;
            this.timeEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.timeEdit.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.DateTimeMaskManager));
            this.timeEdit.Properties.MaskSettings.Set("useAdvancingCaret", true);
            this.timeEdit.Properties.MaskSettings.Set("mask", "dd HH:mm");
            this.timeEdit.Properties.TimeEditStyle = TimeEditStyle.TouchUI;
            this.timeEdit.Properties.ValidateOnEnterKey = true;
            this.timeEdit.Size = new Size(192, 20);
            this.timeEdit.StyleController = this.layoutControl1;
            this.timeEdit.TabIndex = 5;

            this.layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                this.layoutControlItem1,
                this.layoutControlItem2,
                this.layoutTime,
                this.layoutControlItem5,
                this.layoutControlItem6,
                this.layoutControlItem3,
                this.layoutControlItem4,
                this.layoutControlItem7,
                this.layoutControlItem8});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlGroup1.Size = new Size(382, 193);
            this.layoutControlGroup1.TextVisible = false;

            this.layoutControlItem1.Control = this.spinEdit;
            this.layoutControlItem1.Location = new Point(54, 75);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new Size(180, 24);
            this.layoutControlItem1.Text = "Интервал:";
            this.layoutControlItem1.TextSize = new Size(122, 13);

            this.layoutControlItem2.Control = this.comboBoxEdit;
            this.layoutControlItem2.Location = new Point(234, 75);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new Size(142, 24);
            this.layoutControlItem2.TextSize = new Size(0, 0);
            this.layoutControlItem2.TextVisible = false;

            this.layoutTime.Control = this.timeEdit;
            this.layoutTime.CustomizationFormText = "Время";
            this.layoutTime.Location = new Point(54, 99);
            this.layoutTime.Name = "layoutTime";
            this.layoutTime.Size = new Size(322, 24);
            this.layoutTime.Text = "Время";
            this.layoutTime.TextSize = new Size(122, 13);

            this.layoutControlItem5.Control = this.pictureEdit1;
            this.layoutControlItem5.Location = new Point(0, 0);
            this.layoutControlItem5.MaxSize = new Size(54, 72);
            this.layoutControlItem5.MinSize = new Size(54, 72);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new Size(54, 150);
            this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem5.TextSize = new Size(0, 0);
            this.layoutControlItem5.TextVisible = false;

            this.layoutControlItem6.Control = this.tableLayoutPanel1;
            this.layoutControlItem6.ControlAlignment = ContentAlignment.BottomRight;
            this.layoutControlItem6.Location = new Point(0, 150);
            this.layoutControlItem6.MaxSize = new Size(180, 35);
            this.layoutControlItem6.MinSize = new Size(180, 35);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new Size(376, 37);
            this.layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem6.TextSize = new Size(0, 0);
            this.layoutControlItem6.TextVisible = false;

            this.layoutControlItem3.Control = this.textEdit1;
            this.layoutControlItem3.Location = new Point(54, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new Size(322, 24);
            this.layoutControlItem3.Text = "Объект";
            this.layoutControlItem3.TextSize = new Size(122, 13);

            this.layoutControlItem4.Control = this.timeEdit_start;
            this.layoutControlItem4.Location = new Point(54, 51);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new Size(322, 24);
            this.layoutControlItem4.Text = "Старт программы";
            this.layoutControlItem4.TextSize = new Size(122, 13);

            this.layoutControlItem7.Control = this.toggleSwitch;
            this.layoutControlItem7.Location = new Point(54, 123);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new Size(322, 27);
            this.layoutControlItem7.Text = "Передача данных";
            this.layoutControlItem7.TextSize = new Size(122, 13);

            this.layoutControlItem8.Control = this.toggleSwitchProgramm;
            this.layoutControlItem8.Location = new Point(54, 24);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new Size(322, 27);
            this.layoutControlItem8.Text = "Программа считывания";
            this.layoutControlItem8.TextSize = new Size(122, 13);

            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(382, 193);
            this.ControlBox = false;
            this.Controls.Add(this.layoutControl1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "EditeTimeProgrammForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Программа работы логгера";
            this.TopMost = true;

            ((ISupportInitialize)this.layoutControl1).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)this.toggleSwitchProgramm.Properties).EndInit();
            ((ISupportInitialize)this.toggleSwitch.Properties).EndInit();
            ((ISupportInitialize)this.timeEdit_start.Properties).EndInit();
            ((ISupportInitialize)this.textEdit1.Properties).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize)this.pictureEdit1.Properties).EndInit();
            ((ISupportInitialize)this.comboBoxEdit.Properties).EndInit();
            ((ISupportInitialize)this.spinEdit.Properties).EndInit();
            ((ISupportInitialize)this.timeEdit.Properties).EndInit();
            ((ISupportInitialize)this.layoutControlGroup1).EndInit();
            ((ISupportInitialize)this.layoutControlItem1).EndInit();
            ((ISupportInitialize)this.layoutControlItem2).EndInit();
            ((ISupportInitialize)this.layoutTime).EndInit();
            ((ISupportInitialize)this.layoutControlItem5).EndInit();
            ((ISupportInitialize)this.layoutControlItem6).EndInit();
            ((ISupportInitialize)this.layoutControlItem3).EndInit();
            ((ISupportInitialize)this.layoutControlItem4).EndInit();
            ((ISupportInitialize)this.layoutControlItem7).EndInit();
            ((ISupportInitialize)this.layoutControlItem8).EndInit();
            this.ResumeLayout(false);
        }
    }
}
