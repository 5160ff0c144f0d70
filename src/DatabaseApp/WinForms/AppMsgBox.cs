using System.Windows.Forms;

using Sellario.WinForms;

namespace Sellario.DatabaseApp.WinForms
{
    /// <summary>
    /// Message boxes of the application, with its title as caption.
    /// </summary>
    public static class AppMsgBox
    {
        private const string caption = "Control de Presencia";

        public static DialogResult ShowError(string message)
        {
            return MsgBox.ShowError(message, caption);
        }

        public static DialogResult ShowInfo(string message)
        {
            return MsgBox.ShowInfo(message, caption);
        }

        public static DialogResult ShowQuestion(string message)
        {
            return MsgBox.ShowQuestion(message, caption);
        }

        public static DialogResult ShowYesNoCancelQuestion(string message)
        {
            return MessageBox.Show(message, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// A Yes/No question about something that can't be undone; No is the default button.
        /// </summary>
        public static DialogResult ShowAlertQuestion(string message)
        {
            return MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
        }

        public static bool AskRemoveSelectedItems()
        {
            return ShowQuestion("¿Desea eliminar los elementos seleccionados?") == DialogResult.Yes;
        }
    }
}
