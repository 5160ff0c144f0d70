/*
 * A plain item pairing display text, an image-list index and an arbitrary value. Every constructor
 * ends in the three-argument one, with -1 as the default image index and null as the default
 * value. ToString returns the text, so list controls display it.
 */
using System;

namespace Sellario.WinForms
{
	public sealed class ImageComboItem
	{
		#region Campos

		private string text;
		private int imageIndex;
		private object value;

		#endregion Campos

		#region Propiedades

		public object Value
		{
			get { return value; }
			set { this.value = value; }
		}

		public string Text
		{
			get{ return text;}
			set{ text = value;}
		}

		public int ImageIndex
		{
			get{ return imageIndex;}
			set{ imageIndex = value;}
		}

		#endregion Propiedades

		#region Constructores
		public ImageComboItem() : this(String.Empty, -1, null) { }
		
		public ImageComboItem(string text) : this(text, -1, null) { }

		public ImageComboItem(string text, int imageIndex)
			: this(text, imageIndex, null)
		{
			// The chained constructor has already stored these same values.
			this.text = text;
			this.imageIndex = imageIndex;
		}

		public ImageComboItem(string text, int imageIndex, object value)
		{
			this.text = text;
			this.imageIndex = imageIndex;
			this.value = value;
		} 
		#endregion Constructores

		public override string ToString()
		{
			// A null text makes this return null.
			return text;
		}
	}
}
