using System.Windows.Forms;

namespace Sellario.WinForms
{
	/// <summary>
	/// Rich text editor control; its content is the RTF of the box it holds.
	/// </summary>
	public class RichTextBoxExtended : UserControl
	{
		private RichTextBox richTextBox = new RichTextBox();

		public RichTextBoxExtended()
		{
			richTextBox.Dock = DockStyle.Fill;
			Controls.Add(richTextBox);
		}

		public string Rtf
		{
			get { return richTextBox.Rtf; }
			set { richTextBox.Rtf = value; }
		}
	}
}
