/*
 * Modal dialog that asks, for a day in a periodic series, whether to act on that date only or on
 * the whole series. The forDelete flag chooses delete or modify wording for the title and both
 * options. After OK, the caller reads Individual to learn which option was picked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Pregunta, para un día de una serie periódica, si el cambio (o el borrado) afecta solo a
    /// esa fecha o a toda la serie. Individual es true para "solo esta fecha".
    /// </summary>
    public class CalendarPeriodicDialog : Form
    {
        private RadioButton radioIndividual;
        private RadioButton radioSeries;

        /// <summary>
        /// Both dates arrive as already formatted text and are put into the captions as given.
        /// </summary>
        public CalendarPeriodicDialog(string dayDate, string seriesStartDate, bool forDelete)
        {
            // This verb starts both radio captions, giving for example "Eliminar solo el día …"
            // and "Eliminar toda la serie".
            string action = forDelete ? "Eliminar" : "Modificar";
            Text = forDelete ? "Eliminar día periódico" : "Modificar día periódico";

            Label label = new Label();
            label.Text = string.Format("El día {0} pertenece a una serie periódica que empieza el {1}.", dayDate, seriesStartDate);
            label.Location = new Point(12, 12);
            label.Size = new Size(380, 32);

            radioIndividual = new RadioButton();
            radioIndividual.Text = string.Format("{0} solo el día {1}", action, dayDate);
            radioIndividual.Location = new Point(24, 50);
            radioIndividual.AutoSize = true;
            // The single-date option is the default. Both radio buttons sit directly on the form,
            // so checking one unchecks the other.
            radioIndividual.Checked = true;

            radioSeries = new RadioButton();
            radioSeries.Text = string.Format("{0} toda la serie", action);
            radioSeries.Location = new Point(24, 76);
            radioSeries.AutoSize = true;

            Button buttonOk = new Button();
            buttonOk.Text = "Aceptar";
            // Both buttons carry a DialogResult, so either one closes the dialog without a
            // handler. Enter and Escape are mapped to them further down.
            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.Location = new Point(232, 110);

            Button buttonCancel = new Button();
            buttonCancel.Text = "Cancelar";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(316, 110);

            Controls.AddRange(new Control[] { label, radioIndividual, radioSeries, buttonOk, buttonCancel });
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            ClientSize = new Size(404, 145);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// True: solo la fecha elegida; false: toda la serie periódica.
        /// </summary>
        public bool Individual
        {
            get { return radioIndividual.Checked; }
            // Sets both buttons explicitly, so a false value always leaves the series option
            // checked.
            set { radioIndividual.Checked = value; radioSeries.Checked = !value; }
        }
    }
}
