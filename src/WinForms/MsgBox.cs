/*
 * Static wrappers around MessageBox.Show that fix the buttons and icon for each kind of message.
 * Error is OK with an error icon, Question is Yes/No with a question icon, Exclamation is OK with
 * an exclamation icon, and Info is OK with the asterisk icon.
 */
using System.Windows.Forms;

namespace Sellario.WinForms
{
    public class MsgBox
    {
        #region ShowError
        /// <summary>
        /// The params overloads run string.Format first, so "{0}" in message takes args[0]. Literal
        /// braces must be doubled, and a placeholder beyond the arguments throws FormatException.
        /// </summary>
        public static DialogResult ShowError(string message, string caption, params string[] args)
        {
            return ShowError(string.Format(message, args), caption);
        }

        public static DialogResult ShowError(string message)
        {
            // Only ShowError has a message-only overload; it passes null as the caption.
            return ShowError(message, null);
        }

        /// <summary>
        /// A call with just a message and a caption binds to this overload rather than the params
        /// one, so braces in the message are shown as they are.
        /// </summary>
        public static DialogResult ShowError(string message, string caption)
        {
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        } 
        #endregion

        #region ShowQuestion
        public static DialogResult ShowQuestion(string message, string caption, params string[] args)
        {
            return ShowQuestion(string.Format(message, args), caption);
        }

        public static DialogResult ShowQuestion(string message, string caption)
        {
            // Returns DialogResult.Yes or DialogResult.No for the caller to test.
            return MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        } 
        #endregion

        #region ShowExclamation
        public static DialogResult ShowExclamation(string message, string caption, params string[] args)
        {
            return ShowExclamation(string.Format(message, args), caption);
        }

        public static DialogResult ShowExclamation(string message, string caption)
        {
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        } 
        #endregion

        #region ShowInfo
        public static DialogResult ShowInfo(string message, string caption, params string[] args)
        {
            return ShowInfo(string.Format(message, args), caption);
        }

        public static DialogResult ShowInfo(string message, string caption)
        {
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        #endregion
    }
}
