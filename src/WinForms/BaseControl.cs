/*
 * Abstract base for elements that draw themselves inside a host. It holds its own bounds and
 * padding, and optionally a parent container. Subclasses implement rendering and return a bool
 * from the mouse and key handlers. OnResized runs when Bounds is assigned as a whole.
 */
using System.Windows.Forms;

namespace Sellario.WinForms
{
	public abstract class BaseControl
	{
		#region Fields
		private System.Drawing.Rectangle bounds;
		private Padding padding;

		private ISupportSuspendLayout parentContainer;
		#endregion

		#region Layout

		public ISupportSuspendLayout ParentContainer
		{
			get { return this.parentContainer; }
			set { this.parentContainer = value; }
		}
		public bool IsLayoutSuspended
		{
			// Without a parent container, layout is never reported as suspended.
			get { return this.parentContainer != null && this.parentContainer.IsLayoutSuspended; }
		}

		#endregion

		#region Bounds and Padding

		public Padding Padding
		{
			get { return this.padding; }
			set { this.padding = value; }
		}

		/// <summary>
		/// Height and Width write straight into the stored rectangle and do not call OnResized;
		/// only the Bounds setter does.
		/// </summary>
		public int Height
		{
			get { return this.bounds.Height; }
			set { this.bounds.Height = value; }
		}
		public int Width
		{
			get { return this.bounds.Width; }
			set { this.bounds.Width = value; }
		}
		/// <summary>
		/// Top, Bottom, Left and Right are read-only; moving the element requires assigning Bounds.
		/// </summary>
		public int Top
		{
			get { return this.bounds.Top; }
		}
		public int Bottom
		{
			get { return this.bounds.Bottom; }
		}
		public int Left
		{
			get { return this.bounds.Left; }
		}
		public int Right
		{
			get { return this.bounds.Right; }
		}
		public System.Drawing.Rectangle Bounds
		{
			get { return this.bounds; }
			set
			{
				this.bounds = value;
				OnResized();
			}
		}

		#endregion

		public abstract void Render(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipRectangle);

		public abstract bool OnMouseMove(MouseEventArgs e);
		public abstract bool OnMouseDown(MouseEventArgs e);
		public abstract bool OnKeyDown(Keys keyData);

		protected bool HasToBePainted(System.Drawing.Rectangle clipRectangle)
		{
			// Skips elements outside the clip area or with zero size. For example, a 0-wide
			// element that intersects the clip still returns false.
			if (!Bounds.IntersectsWith(clipRectangle) || Height == 0 || Width == 0)
				return false;
			return true;
		}
		protected virtual void UpdateLayout() { }

		protected virtual void OnResized() { }
	}
}
