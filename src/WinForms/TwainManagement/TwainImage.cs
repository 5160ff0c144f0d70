using System.Drawing;

namespace Sellario.WinForms.TwainManagement
{
	/// <summary>
	/// One scanned image and the file it was saved to.
	/// </summary>
	public sealed class TwainImage
	{
		private Image image;
		private string path;

		public TwainImage(Image image, string path)
		{
			this.image = image;
			this.path = path;
		}

		public Image Image
		{
			get { return image; }
		}

		public string Path
		{
			get { return path; }
		}
	}
}
