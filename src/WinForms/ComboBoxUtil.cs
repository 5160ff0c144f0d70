/*
 * ComboBox helpers: one toggles the native window's enabled state through user32 EnableWindow, and
 * one clears the selection when Delete is pressed.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Sellario.WinForms
{
	public class ComboBoxUtil
	{
		[DllImport("USER32.DLL", EntryPoint = "EnableWindow")]
		private static extern int EnableWindow(int hwnd, int enable);


		public static void SetReadOnly(ComboBox combo, bool readOnly)
		{
			// Reading Handle creates the window if needed; true passes 0, which disables it.
			EnableWindow(combo.Handle.ToInt32(), (readOnly) ? 0 : 1);
		}

		public static void SetNullOnDelKeyDown(ComboBox combo)
		{
			// Each call adds another subscription to the shared static handler.
			combo.KeyDown += new KeyEventHandler(combo_KeyDown);
		}

		static void combo_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				((ComboBox)sender).SelectedIndex = -1;
			}
			
		}
	}
}
