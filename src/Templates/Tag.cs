using System.Collections.Generic;

namespace Sellario.Templates
{
	/// <summary>
	/// A &lt;% ... %&gt; tag of a template; the marker is the text right after "&lt;%".
	/// </summary>
	public abstract class Tag
	{
		private string marker;
		private Dictionary<string, string> options = new Dictionary<string, string>();
		private string outerText;
		private int startIndexInTemplate;

		protected Tag(string marker)
		{
			this.marker = marker;
		}

		public string Marker
		{
			get { return marker; }
		}

		/// <summary>
		/// Name='value' options of the tag, e.g. Condition or Indent.
		/// </summary>
		public Dictionary<string, string> Options
		{
			get { return options; }
		}

		/// <summary>
		/// The whole tag text, from "&lt;%" to "%&gt;".
		/// </summary>
		public string OuterText
		{
			get { return outerText; }
			set { outerText = value; }
		}

		public int StartIndexInTemplate
		{
			get { return startIndexInTemplate; }
			set { startIndexInTemplate = value; }
		}

		public int Length
		{
			get { return outerText.Length; }
		}

		/// <summary>
		/// Index just past the tag's end.
		/// </summary>
		public int EndIndex
		{
			get { return startIndexInTemplate + Length; }
		}
	}
}
