using System.Drawing;
using System.Drawing.Drawing2D;

namespace Sellario.Drawing
{
	/// <summary>
	/// Image operations.
	/// </summary>
	public class ImageManager
	{
		/// <summary>
		/// Returns a new image of the given size with the image drawn scaled into it.
		/// </summary>
		public Image Resize(Image image, int width, int height)
		{
			Bitmap bitmap = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
				g.DrawImage(image, 0, 0, width, height);
			}
			return bitmap;
		}
	}
}
