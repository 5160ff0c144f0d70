/*
 * Modal dialog that asks for a calendar name and closes with OK only when the trimmed text is not
 * empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Pide el nombre de un calendario.
    /// </summary>
    public class CalendarNameForm : Form
    {
        private TextBox txtName;

        public CalendarNameForm()
        {
            Text = "Nombre del calendario";

            Label label = new Label();
            label.Text = "Nombre";
            label.AutoSize = true;
            label.Location = new Point(12, 15);

            txtName = new TextBox();
            txtName.Location = new Point(70, 12);
            txtName.Width = 250;

            Button buttonOk = new Button();
            buttonOk.Text = "Aceptar";
            buttonOk.Location = new Point(164, 46);
            // The OK button has no DialogResult of its own. A blank or spaces-only name shows a
            // message and leaves the dialog open, while setting DialogResult here is what closes
            // the modal dialog.
            buttonOk.Click += delegate
            {
                if (txtName.Text.Trim().Length == 0)
                {
                    Sellario.DatabaseApp.WinForms.AppMsgBox.ShowInfo("Escriba el nombre del calendario");
                    return;
                }
                DialogResult = DialogResult.OK;
            };

            Button buttonCancel = new Button();
            buttonCancel.Text = "Cancelar";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(245, 46);

            Controls.AddRange(new Control[] { label, txtName, buttonOk, buttonCancel });
            // Enter runs the same validating click, and Escape acts as Cancel.
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            ClientSize = new Size(334, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        public string CalendarName
        {
            // Returns the text trimmed, so "  Verano " reads back as "Verano". The setter stores
            // the value untrimmed.
            get { return txtName.Text.Trim(); }
            set { txtName.Text = value; }
        }
    }
}
