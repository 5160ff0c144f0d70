/*
 * Holds one image of a layered picture box with its own position and size, set apart from the
 * image's size; a layer starts visible, and setting a value repaints nothing by itself.
 */
using System.Drawing;

namespace Sellario.WinForms
{
	/// <summary>
	/// One image of a LayeredPictureBox with its place inside the box.
	/// </summary>
	public class Layer
	{
		private bool visible = true;
		private Image image;
		private int left;
		private int top;
		private int width;
		private int height;

		public bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}

		public Image Image
		{
			get { return image; }
			set { image = value; }
		}

		public int Left
		{
			get { return left; }
			set { left = value; }
		}

		public int Top
		{
			get { return top; }
			set { top = value; }
		}

		public int Width
		{
			get { return width; }
			set { width = value; }
		}

		public int Height
		{
			get { return height; }
			set { height = value; }
		}
	}
}
