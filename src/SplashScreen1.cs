/*
 * Builds a fixed-size dialog with a status label, a progress bar whose maximum is the record
 * count, and a cancel button. Progress arrives through ProcessCommand. Cancelling only sets a flag
 * on the interface and does not close the dialog, so the reading code has to check that flag and
 * close the dialog itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using SmartView.Interfaces;

namespace SmartView
{
    /// <summary>
    /// Shown while the device memory is read: Interface.Parse moves the bar with setProgress as
    /// records arrive, and the cancel button asks the interface to stop (CancelRead).
    /// </summary>
    public class SplashScreen1 : SplashScreen
    {
        private readonly Interface inter;
        private Label labelStatus;
        private ProgressBar progressBar;
        private SimpleButton cancelButton;

        public enum SplashScreenCommand
        {
            setProgress
        }

        public SplashScreen1(Interface inter, int countRecords)
        {
            this.inter = inter;
            this.InitializeComponent();
            this.progressBar.Maximum = countRecords;
        }

        public override void ProcessCommand(Enum cmd, object arg)
        {
            if (cmd.Equals(SplashScreenCommand.setProgress))
            {
                // The value is clamped because a ProgressBar throws when Value goes above Maximum.
                // The label still shows the raw count, so an argument of 120 with a maximum of 100
                // gives a full bar and the text "120 из 100".
                this.progressBar.Value = Math.Min(Convert.ToInt32(arg), this.progressBar.Maximum);
                this.labelStatus.Text = "Считано записей: " + arg + " из " + this.progressBar.Maximum;
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.inter.CancelRead = true;
        }

        private void InitializeComponent()
        {
            this.labelStatus = new Label();
            this.progressBar = new ProgressBar();
            this.cancelButton = new SimpleButton();
            this.SuspendLayout();

            this.labelStatus.Location = new Point(12, 12);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new Size(296, 20);
            this.labelStatus.Text = "Чтение памяти устройства...";

            this.progressBar.Location = new Point(12, 38);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(296, 20);

            this.cancelButton.Location = new Point(218, 68);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(90, 25);
            this.cancelButton.Text = "Отмена";
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);

            this.ClientSize = new Size(320, 105);
            this.ControlBox = false;
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "SplashScreen1";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SmartView";
            this.ResumeLayout(false);
        }
    }
}
