using System;
using System.Windows.Forms;
using System.Drawing;
using Sellario.WinForms;


namespace Sellario.WinForms
{
	/// <summary>
	/// This object represents the information for saving the
	/// state of a form as it leaves the application.
	/// </summary>
	[Serializable]
	public sealed class FormPreferences
	{
		private Rectangle _bounds;
		private FormWindowState _windowState;
		private int _screenNumber;

		/// <summary>
		/// ScreenNumber specifies the zero-based index of the screen
		/// for the form.
		/// </summary>
		public int ScreenNumber
		{
			get { return _screenNumber; }
			set { _screenNumber = value; }
		}

		/// <summary>
		/// Gets or sets the value of WindowState
		/// </summary>
		public FormWindowState WindowState
		{
			get { return _windowState; }
			set { _windowState = value; }
		}

		/// <summary>
		/// Gets or sets the value of Bounds
		/// </summary>
		public Rectangle Bounds
		{
			get { return _bounds; }
			set { _bounds = value; }
		}

		/// <summary>
		/// Constructor for serialization.
		/// </summary>
		public FormPreferences()
		{
		}

		/// <summary>
		/// Constructor accepting a form.
		/// </summary>
		/// <param name="form"></param>
		public FormPreferences(Form form)
		{
			// Saving the state separately lets a maximized form be restored as maximized while
			// Bounds still holds its normal size.
			_windowState = form.WindowState; // remember the form state.

			// if the form is currently normal then we just save
			// the current bounds, else we use the restore-bounds.

			_bounds = (form.WindowState == FormWindowState.Normal)
				? form.Bounds : form.RestoreBounds;
			// Saved as a zero-based index, so it only points to the same screen while the monitor
			// arrangement stays unchanged.
			_screenNumber = FormUtil.GetScreenIndex(form);
		}
	}
}
