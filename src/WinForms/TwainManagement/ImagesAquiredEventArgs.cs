/*
 * Event data carrying the TwainImage list from an acquisition; the list is kept by reference, not
 * copied, and can be replaced.
 */
using System;
using System.Collections.Generic;

namespace Sellario.WinForms.TwainManagement
{
	public sealed class ImagesAquiredEventArgs : EventArgs
	{
		private List<TwainImage> images;

		public List<TwainImage> Images
		{
			get
			{
				return images;
			}
			set
			{
				images = value;
			}
		}

		public ImagesAquiredEventArgs(List<TwainImage> images)
		{
			this.images = images;
		}
	}
}
