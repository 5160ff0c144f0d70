// Stand-in for the TWAIN source manager (twain_32.dll / TWAINDSM.dll), a Windows device host that
// is not available here. It finds no scanner: selecting one fails, acquiring transfers nothing and
// no window message belongs to a source. Only the members that Twain.cs calls are present.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Sellario.WinForms.TwainManagement
{
	public class TwainAPI
	{
		private IntPtr windowHandle;

		public void Init(IntPtr hwnd)
		{
			windowHandle = hwnd;
		}

		public TwainResult Select()
		{
			return TwainResult.Failure;
		}

		public void Acquire(bool showDialog, bool modal)
		{
		}

		public TwainCommand PassMessage(ref Message message)
		{
			return TwainCommand.Not;
		}

		public ArrayList TransferPictures()
		{
			return new ArrayList();
		}

		public void CloseSrc()
		{
		}

		public void Finish()
		{
		}
	}

	public static class TwainImageConverter
	{
		/// <summary>
		/// With no source manager there are no device bitmaps to convert.
		/// </summary>
		public static Image ConvertToBitmap(IntPtr dib, string path)
		{
			throw new NotSupportedException("No hay ningún escáner TWAIN disponible en este equipo.");
		}
	}
}
