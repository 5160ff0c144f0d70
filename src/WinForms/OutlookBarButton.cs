using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace Sellario.WinForms
{
	/// <summary>
	/// A button painted by its OutlookBar rather than a control of its own. It caches one gradient
	/// brush per visual state and releases them in Dispose.
	/// </summary>
	public class OutlookBarButton : IDisposable
	{
		#region Private variables
		bool disposed = false;
		LinearGradientBrush selectedHoveringBrush = null;
		LinearGradientBrush unSelectedHoveringBrush = null;
		LinearGradientBrush selectedBrush = null;
		LinearGradientBrush unSelectedBrush = null;
		LinearGradientBrush disabledBrush = null;

		private Type typeTag;
		#endregion

		#region Protected variables
		protected Image image;
		protected object tag;
		protected OutlookBar parent;
		protected string text;
		protected int height;
		#endregion

		#region Properties
		/// <summary>
		/// Indicates that the button is enabled or not
		/// </summary>
		[Description("Indicates wether the button is enabled")]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[ Category("Behavior")]
		public bool Enabled
		{
			get{return enabled;}
			set{enabled=value;}
		}
		bool enabled = true;

		/// <summary>
		/// The image that will be showed on this button
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Data")]
		[Description("The image that will be displayed on the button")]
		public Image Image
		{
			get{return image;}
			set
			{
				image=value;
				// The whole bar is repainted, because the button is not a control and cannot
				// invalidate itself.
				parent.Invalidate();
			}
		}

		/// <summary>
		/// Indicates the user defined data of the button
		/// </summary>
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("User-defined data to be associated with the button")]
		public object Tag
		{
			// OutlookPanel stores the matching OutlookPanelItem here.
			get{return tag;}
			set{tag=value;}
		}
		#endregion

		#region Constructors
		public OutlookBarButton()
		{
			// The button gets a parent of its own, so Text, Image and PaintButton, which use
			// parent without a null check, work before it is attached to a bar.
			parent=new OutlookBar();
			text="";
		}

		/// <summary>
		/// Initializes a new instance of the OutlookBarButton class. 
		/// </summary>
		/// <param name="parent">The OutlookBar parent object</param>
		public OutlookBarButton(OutlookBar parent)
		{
			this.parent=parent;
			text="";
		}
		#endregion

		#region Methods
		internal OutlookBar Parent
		{
			get{return parent;}
			set{parent=value;}
		}

		public Type TypeTag
		{
			get
			{
				return typeTag;
			}
			set
			{
				typeTag = value;
			}
		}
		#endregion

		#region Public Properties
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Appearance")]
		[Description("The text that will be displayed on the button")]
		public string Text
		{
			get{return text;}
			set
			{	
				text=value;
				parent.Invalidate();
			}
		}
	
		/// <summary>
		/// Gets the height of the button
		/// </summary>
		public int Height
		{
			get
			{
				// The height follows the bar's ButtonHeight and falls back to 30 only when there
				// is no parent.
				if(parent!=null) return parent.ButtonHeight;
				return 30;
			}
		}

		/// <summary>
		/// Gets the width of the button
		/// </summary>
		public int Width
		{
			get
			{
				// The button is two pixels narrower than the bar, so a 199-pixel bar gives 197.
				if(parent!=null) return parent.Width-2;
				return 60;
			}
		}
		#endregion

		#region Public Methods

		public void PaintButton(Graphics graphics, int x, int y, bool IsSelected, bool IsHovering)
		{		
			System.Drawing.Brush brush;
			Rectangle rect=new Rectangle(0,y,this.Width,this.Height);

			// The disabled state ignores both selection and hover.
			if(enabled)
			{
				if(IsSelected)
				{
					if(IsHovering)
					{
						brush=GetSelectedHoveringBrush(rect);
					}
					else
					{
						brush=GetSelectedBrush(rect);
					}
				}
				else
				{
					if(IsHovering)
					{
						brush=GetUnSelectedHoveringBrush(rect);
					}
					else
					{
						brush=GetUnSelectedBrush(rect);
					}
				}
			}
			else
			{
				brush=GetDisabledBrush(rect);
			}		
			
			graphics.FillRectangle(brush  	,x,y,this.Width,this.Height);

			// Text starts at x 36, right of the icon column, and is centered vertically with
			// integer division: height 30 and font height 13 give y + 15 - 6 = y + 9.
			if(text.Length>0)graphics.DrawString(this.Text,parent.Font,System.Drawing.Brushes.Black,36,y+this.Height/2 - parent.Font.Height/2);		
			// The image is centered on x 18, so a 16-pixel image is drawn from x 10, and centered
			// vertically the same way as the text.
			if(image!=null)graphics.DrawImage(image,18-image.Width/2,y + this.Height/2 - image.Height/2 , image.Width, image.Height);	
		}
		#endregion

		#region Private Methods
		
		/// <summary>
		/// Gets the brush object for selected & hovering effect
		/// </summary>
		/// <param name="rect"></param>
		/// <returns></returns>
		private LinearGradientBrush GetSelectedHoveringBrush(Rectangle rect)
		{
			// The brush is rebuilt only when the rectangle changes, because the gradient is bound
			// to the rectangle it was created with; otherwise the cached one is reused.
			if(selectedHoveringBrush == null || selectedHoveringBrush.Rectangle != rect)
			{
				// Hovering over the selected button runs the selected colors from dark to light,
				// the reverse of GetSelectedBrush.
				selectedHoveringBrush = CreateBrush(selectedHoveringBrush, rect, 
					parent.GradientButtonSelectedDark, 
					parent.GradientButtonSelectedLight);
			}
			return selectedHoveringBrush;
		}

		/// <summary>
		/// Gets the brush object for selected effect
		/// </summary>
		/// <param name="rect"></param>
		/// <returns></returns>
		private LinearGradientBrush GetSelectedBrush(Rectangle rect)
		{
			if(selectedBrush == null || selectedBrush.Rectangle != rect)
			{
				selectedBrush = CreateBrush(selectedBrush, rect,
					parent.GradientButtonSelectedLight, 
					parent.GradientButtonSelectedDark);
			}
			return selectedBrush;
		}

		/// <summary>
		/// Gets the brush object for hovering effect
		/// </summary>
		/// <param name="rect"></param>
		/// <returns></returns>
		private LinearGradientBrush GetUnSelectedHoveringBrush(Rectangle rect)
		{
			if(unSelectedHoveringBrush == null || unSelectedHoveringBrush.Rectangle != rect)
			{
				unSelectedHoveringBrush = CreateBrush(unSelectedHoveringBrush, rect, 
					parent.GradientButtonHoverLight, 
					parent.GradientButtonHoverDark);
			}
			return unSelectedHoveringBrush;
		}

		/// <summary>
		/// Gets the brush object for un-selected effect
		/// </summary>
		/// <param name="rect"></param>
		/// <returns></returns>
		private LinearGradientBrush GetUnSelectedBrush(Rectangle rect)
		{
			if(unSelectedBrush == null || unSelectedBrush.Rectangle != rect)
			{
				unSelectedBrush = CreateBrush(unSelectedBrush, rect, 
					parent.GradientButtonLight, 
					parent.GradientButtonDark);			
			}
			return unSelectedBrush;
		}

		/// <summary>
		/// Gets the brush object for disabled effect
		/// </summary>
		/// <param name="rect"></param>
		/// <returns></returns>
		private LinearGradientBrush GetDisabledBrush(Rectangle rect)
		{
			if(disabledBrush == null || disabledBrush.Rectangle != rect)
			{
				// This uses the same colors as the unselected brush, so a disabled button looks
				// like an unselected one that is not hovered.
				disabledBrush = CreateBrush(disabledBrush, rect, 
					parent.GradientButtonLight, parent.GradientButtonDark);			
			}
			return disabledBrush;
		}

		/// <summary>
		/// Create a new brush by given parameters
		/// </summary>
		/// <param name="brush"></param>
		/// <param name="rect"></param>
		/// <param name="color1"></param>
		/// <param name="color2"></param>
		/// <returns></returns>
		private LinearGradientBrush CreateBrush(Brush brush, Rectangle rect, 
			Color color1, Color color2)
		{
			// The brush being replaced is disposed before the caller overwrites its field, so each
			// state holds at most one brush.
			if(Width > 0 && Height > 0 && brush != null)
				brush.Dispose();

			return new LinearGradientBrush(rect, color1, color2,
				LinearGradientMode.Vertical);
		}
		#endregion

		#region Idisposable implementation
		public void Dispose()
		{
			// This object will be cleaned up by the Dispose method.
			// Therefore, you should call GC.SupressFinalize to
			// take this object off the finalization queue 
			// and prevent finalization code for this object
			// from executing a second time.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			// Check to see if Dispose has already been called.
			if(!this.disposed)
			{
				// If disposing equals true, dispose all managed 
				// and unmanaged resources.
				if(disposing)
				{
					// Brushes are released only on an explicit Dispose, since from the finalizer
					// they may already be finalized. The disposed flag keeps a second call from
					// releasing them twice.
					Dispose(selectedHoveringBrush);
					Dispose(unSelectedHoveringBrush);
					Dispose(selectedBrush);
					Dispose(unSelectedBrush);
					Dispose(disabledBrush);
				}
			}
			disposed = true;
		}

		~OutlookBarButton()
		{
			Dispose(false);
		}

		private void Dispose(System.IDisposable disposable)
		{
			if(disposable != null)
				disposable.Dispose();
		}
		#endregion
	}


}
