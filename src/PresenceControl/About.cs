/*
 * Builds a small fixed-size about dialog entirely in code: a bold program name, a version line and
 * one OK button. Positions and sizes are absolute pixel values, so the layout does not adapt to
 * other fonts.
 */
using System.Drawing;
using System.Windows.Forms;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Acerca de: nombre y versión del programa.
    /// </summary>
    public class About : Form
    {
        public About()
        {
            Label labelName = new Label();
            labelName.AutoSize = true;
            labelName.Location = new Point(12, 15);
            // A new Font derived from the form's font, with the style set to bold.
            labelName.Font = new Font(this.Font, FontStyle.Bold);
            labelName.Text = AppUtil.AppName;

            Label labelVersion = new Label();
            labelVersion.AutoSize = true;
            labelVersion.Location = new Point(12, 40);
            labelVersion.Text = "Versión " + AppUtil.GetVersion();

            Button buttonOk = new Button();
            // With DialogResult set, clicking the button closes a modal ShowDialog without any
            // click handler.
            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.Location = new Point(207, 70);
            buttonOk.Size = new Size(75, 23);
            buttonOk.Text = "Aceptar";

            // The same button is both accept and cancel, so Enter and Esc both close the dialog
            // with DialogResult.OK.
            this.AcceptButton = buttonOk;
            this.CancelButton = buttonOk;
            this.ClientSize = new Size(294, 105);
            this.Controls.AddRange(new Control[] { labelName, labelVersion, buttonOk });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            // Centers on the owner window when one is given to ShowDialog.
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Acerca de";
            this.Icon = Global.Icon;
        }
    }
}
