// Stand-in for the DevExpress editors (DevExpress.XtraEditors and the namespaces of their
// settings): each editor is the Windows Forms control that does its work, and its Properties
// object passes the settings SmartView makes on to that control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }

    public enum FormatType { None, Custom }

    public class FormatInfo
    {
        public string FormatString { get; set; }
        public FormatType FormatType { get; set; }
    }

    public struct PointFloat
    {
        public PointFloat(float x, float y) { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
    }
}

namespace DevExpress.Data.Mask
{
    /// <summary>Names the date-time mask kind in MaskSettings; the TimeEdit applies the mask itself.</summary>
    public class DateTimeMaskManager { }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Combo }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; }
    }

    public enum CameraMenuItemVisibility { Auto }

    public enum PictureSizeMode { Clip, Zoom }

    public enum TextEditStyles { Standard, DisableTextEditor }
}

namespace DevExpress.XtraEditors.Repository
{
    public enum TimeEditStyle { Default, TouchUI }

    /// <summary>An editor's settings; the editors below give it the members they use.</summary>
    public class RepositoryItem : ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemButtonEdit : RepositoryItem
    {
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
        public MaskSettings MaskSettings { get; } = new MaskSettings();
    }

    /// <summary>Mask options by name; an editor that shows a mask listens to Changed.</summary>
    public class MaskSettings
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        internal event Action<string, object> Changed;

        public void Set(string name, object value)
        {
            values[name] = value;
            Changed?.Invoke(name, value);
        }
    }

    public class MaskProperties
    {
        readonly TimeEdit owner;
        string editMask;

        internal MaskProperties(TimeEdit owner) { this.owner = owner; }
        /// <summary>
        /// UseMaskAsDisplayFormat is only stored: the edit mask always becomes the shown format
        /// here, while DevExpress shows its display format instead when this is false.
        /// </summary>
        public bool UseMaskAsDisplayFormat { get; set; }
        public string EditMask { get { return editMask; } set { editMask = value; owner.SetMask(value); } }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
    }

    public class AppearanceObject
    {
        readonly Control owner;

        internal AppearanceObject(Control owner) { this.owner = owner; }
        public Color BackColor { get { return owner.BackColor; } set { owner.BackColor = value; } }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    public class RepositoryItemToggleSwitch : RepositoryItem
    {
        readonly ToggleSwitch owner;
        string onText = "On", offText = "Off";

        internal RepositoryItemToggleSwitch(ToggleSwitch owner) { this.owner = owner; }
        public string OnText { get { return onText; } set { onText = value; owner.ShowState(); } }
        public string OffText { get { return offText; } set { offText = value; owner.ShowState(); } }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        readonly PictureEdit owner;

        internal RepositoryItemPictureEdit(PictureEdit owner) { this.owner = owner; Appearance = new AppearanceObject(owner); }
        public AppearanceObject Appearance { get; }
        public CameraMenuItemVisibility ShowCameraMenuItem { get; set; }
        public PictureSizeMode SizeMode
        {
            get { return owner.SizeMode == PictureBoxSizeMode.Zoom ? PictureSizeMode.Zoom : PictureSizeMode.Clip; }
            set { owner.SizeMode = value == PictureSizeMode.Zoom ? PictureBoxSizeMode.Zoom : PictureBoxSizeMode.Normal; }
        }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        readonly ComboBoxEdit owner;

        internal RepositoryItemComboBox(ComboBoxEdit owner) { this.owner = owner; }
        public DefaultBoolean AllowNullInput { get; set; }
        public ComboBox.ObjectCollection Items => owner.Items;
        /// <summary>
        /// PopupSizeable is only stored: the Windows Forms drop-down list can't be resized by the
        /// user, as the DevExpress popup can when this is true.
        /// </summary>
        public bool PopupSizeable { get; set; }
        public TextEditStyles TextEditStyle
        {
            get { return owner.DropDownStyle == ComboBoxStyle.DropDownList ? TextEditStyles.DisableTextEditor : TextEditStyles.Standard; }
            set { owner.DropDownStyle = value == TextEditStyles.DisableTextEditor ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        readonly SpinEdit owner;

        internal RepositoryItemSpinEdit(SpinEdit owner) { this.owner = owner; }
        public bool IsFloatValue { get { return owner.DecimalPlaces > 0; } set { owner.DecimalPlaces = value ? 2 : 0; } }
        /// <summary>
        /// In DevExpress, MinValue and MaxValue both 0 leave the value unlimited. Here they are the
        /// NumericUpDown limits, which are 0 and 100 until set, and EditValue is clamped to them.
        /// </summary>
        public decimal MaxValue { get { return owner.Maximum; } set { owner.Maximum = value; } }
        public decimal MinValue { get { return owner.Minimum; } set { owner.Minimum = value; } }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        internal RepositoryItemTimeEdit(TimeEdit owner)
        {
            Mask = new MaskProperties(owner);
            MaskSettings.Changed += (name, value) => { if (name == "mask") owner.SetMask((string)value); };
        }
        public TimeEditStyle TimeEditStyle { get; set; }
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public MaskProperties Mask { get; }
        public bool ValidateOnEnterKey { get; set; }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A form whose client size stays as set when a caption comes later (designer code sets Text
    /// after ClientSize): Windows keeps it, Mono would take the caption's height from it.
    /// </summary>
    public class XtraForm : Form
    {
        protected override void OnTextChanged(EventArgs e)
        {
            Size client = ClientSize;
            base.OnTextChanged(e);
            ClientSize = client;
        }
    }

    public class SimpleButton : Button { }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }

    public class TextEdit : TextBox
    {
        public RepositoryItem Properties { get; } = new RepositoryItem();
        public object StyleController { get; set; }
    }

    /// <summary>A check box that shows the on or off text of its state.</summary>
    public class ToggleSwitch : CheckBox
    {
        public ToggleSwitch()
        {
            Properties = new RepositoryItemToggleSwitch(this);
            ShowState();
        }

        public RepositoryItemToggleSwitch Properties { get; }
        public object StyleController { get; set; }
        public bool IsOn { get { return Checked; } set { Checked = value; } }
        public bool ReadOnly { get { return !AutoCheck; } set { AutoCheck = !value; } }
        public event EventHandler Toggled;

        internal void ShowState() { Text = IsOn ? Properties.OnText : Properties.OffText; }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            ShowState();
            Toggled?.Invoke(this, e);
        }
    }

    public class SpinEdit : NumericUpDown
    {
        public SpinEdit() { Properties = new RepositoryItemSpinEdit(this); }

        public RepositoryItemSpinEdit Properties { get; }
        public object StyleController { get; set; }
        /// <summary>
        /// The number the box shows, kept inside MinValue..MaxValue as the spin box allows no other.
        /// Its text is taken first: under Mono, Value misses an edit typed over the same number.
        /// </summary>
        public object EditValue
        {
            get { ValidateEditText(); return Value; }
            set { Value = Math.Max(Minimum, Math.Min(Maximum, Convert.ToDecimal(value))); }
        }
        public event EventHandler EditValueChanged { add { ValueChanged += value; } remove { ValueChanged -= value; } }
    }

    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit() { Properties = new RepositoryItemComboBox(this); }

        public RepositoryItemComboBox Properties { get; }
        public object StyleController { get; set; }
    }

    /// <summary>A date-time picker edited with up-down buttons in the format of its mask.</summary>
    public class TimeEdit : DateTimePicker
    {
        public TimeEdit()
        {
            Format = DateTimePickerFormat.Custom;
            ShowUpDown = true;
            Properties = new RepositoryItemTimeEdit(this);
        }

        public RepositoryItemTimeEdit Properties { get; }
        public object StyleController { get; set; }
        public DateTime Time => Value;
        /// <summary>Takes a DateTime, a time of day (TimeSpan) or its text, and gives a DateTime.</summary>
        public object EditValue
        {
            get { return Value; }
            set
            {
                // A null value reaches Convert.ToDateTime, which gives DateTime.MinValue, and
                // DateTimePicker throws for a date that early. The DevExpress editor takes null as
                // an empty value.
                if (value is TimeSpan)
                    Value = DateTime.Today + (TimeSpan)value;
                else if (value is string)
                    Value = DateTime.Today + TimeSpan.Parse((string)value);
                else
                    Value = Convert.ToDateTime(value);
            }
        }

        /// <summary>A one-letter mask is a standard date-time format; longer ones are custom formats.</summary>
        internal void SetMask(string mask)
        {
            CustomFormat = mask.Length == 1 ? CultureInfo.CurrentCulture.DateTimeFormat.GetAllDateTimePatterns(mask[0])[0] : mask;
        }
    }

    public class PictureEdit : PictureBox
    {
        public PictureEdit() { Properties = new RepositoryItemPictureEdit(this); }

        public RepositoryItemPictureEdit Properties { get; }
        public object StyleController { get; set; }
        /// <summary>
        /// Any value other than an Image, including a byte array, clears the picture here. The
        /// DevExpress PictureEdit also loads an image from a byte array.
        /// </summary>
        public object EditValue { get { return Image; } set { Image = value as Image; } }
    }
}
