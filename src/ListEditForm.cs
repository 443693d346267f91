/*
 * Binds a caller's IBindingList to a grid with OK, Cancel and an optional add button, and the
 * caller decides from the DialogResult whether to use the objects. Cancel closes with Cancel
 * through the form's CancelButton.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SmartView
{
    /// <summary>
    /// Edits a list of objects in a grid, one row an object and one column a public property; when
    /// canAdd is set, the add button appends a new object. The objects are edited in place.
    /// </summary>
    public class ListEditForm : XtraForm
    {
        internal DataGridView grid;
        private FlowLayoutPanel buttonsPanel;
        private SimpleButton okButton;
        private SimpleButton cancelButton;
        internal SimpleButton addButton;

        public ListEditForm(string title, IBindingList items, bool canAdd)
        {
            this.InitializeComponent();
            this.Text = title;
            this.grid.DataSource = items;
            this.addButton.Visible = canAdd;
            this.addButton.Click += (sender, e) => items.AddNew();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Commits the cell still being edited, so its last typed value reaches the object
            // before the form closes.
            this.grid.EndEdit();
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.grid = new DataGridView();
            this.buttonsPanel = new FlowLayoutPanel();
            this.okButton = new SimpleButton();
            this.cancelButton = new SimpleButton();
            this.addButton = new SimpleButton();
            ((ISupportInitialize)this.grid).BeginInit();
            this.buttonsPanel.SuspendLayout();
            this.SuspendLayout();

            this.grid.AllowUserToAddRows = false;
            this.grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.grid.Dock = DockStyle.Fill;
            this.grid.Name = "grid";

            this.buttonsPanel.Controls.Add(this.cancelButton);
            this.buttonsPanel.Controls.Add(this.okButton);
            this.buttonsPanel.Controls.Add(this.addButton);
            this.buttonsPanel.Dock = DockStyle.Bottom;
            this.buttonsPanel.FlowDirection = FlowDirection.RightToLeft;
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new Size(500, 35);

            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(90, 25);
            this.okButton.Text = "OK";
            this.okButton.Click += new EventHandler(this.okButton_Click);

            this.addButton.Name = "addButton";
            this.addButton.Size = new Size(90, 25);
            this.addButton.Text = "Добавить";

            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(90, 25);
            this.cancelButton.Text = "Отмена";

            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(500, 400);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.buttonsPanel);
            this.Name = "ListEditForm";
            this.StartPosition = FormStartPosition.CenterParent;
            ((ISupportInitialize)this.grid).EndInit();
            this.buttonsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
