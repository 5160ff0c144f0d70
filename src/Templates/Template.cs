/*
 * Fills a text template whose tags are written between "<%" and "%>". The constructor scans the
 * text once, lets TagParser turn each tag into a Tag, and keeps the tags in the order they appear.
 * Callers then put values into Replacements under each property tag's name. Build copies the text
 * and substitutes each value, re-indenting multi-line values to the tag's tabs. It cuts out
 * comment tags and valueless property tags, and drops their whole line when nothing else is on it.
 * The static factories read the text from an embedded resource or a file.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Reflection;

namespace Sellario.Templates {
	public sealed class Template {
		private string				templateText;
		/// <summary>
		/// Built lazily by the Replacements getter and reset to null after parsing. While it is
		/// null, GetReplacement finds no values, so Build treats every property tag as empty.
		/// </summary>
		private ReadOnlyPropertyTagDictionary	replacements;
		/// <summary>
		/// Caches the first PropertyTag for each name. It is a separate dictionary from the one
		/// behind Replacements, though both are built by GetPropertyTags.
		/// </summary>
		private Dictionary<string, PropertyTag>	propertyTags;

		#region Properties
		public Dictionary<string, PropertyTag> PropertyTags {
			get {
				if(propertyTags == null) {
					propertyTags = GetPropertyTags();
				}
				return propertyTags;
			}
		}

		public ReadOnlyPropertyTagDictionary Replacements {
			get {
				if(replacements == null) {
					replacements = new ReadOnlyPropertyTagDictionary(GetPropertyTags());
				}
				return replacements;
			}
		}
		#endregion


		/// <summary>
		/// Holds the tags in ascending text position, because ParseTemplate scans forward; Build
		/// depends on this order.
		/// </summary>
		private List<Tag>			tags = new List<Tag>();

		public Template(string text) {
			templateText = text;
			ParseTemplate(text);
		}


		#region Properties
		public string Text {
			get { return templateText; }
			set { templateText = value; }
		}
		#endregion

		public string Build() {
			StringBuilder build = new StringBuilder(templateText);
			// Working from the last tag back to the first means each edit only shifts text after
			// the tags still waiting, so their parsed start positions stay correct.
			for(int i = tags.Count - 1; i >= 0; i--) {
				ProcessTag(build, tags[i]);
			}
			return build.ToString();
		}

		Dictionary<string, PropertyTag> GetPropertyTags() {
			Dictionary<string, PropertyTag> dictionary = new Dictionary<string, PropertyTag>();
			PropertyTag tag;
			foreach(Tag item in tags) {
				tag = item as PropertyTag;
				// When a name occurs more than once, only its first tag is kept.
				if(tag != null && !dictionary.ContainsKey(tag.Name)) {
					dictionary.Add(tag.Name, tag);
				}
			}
			return dictionary;
		}

		public List<PropertyTag> GetTags(string optionName) {
			List<PropertyTag> items = new List<PropertyTag>();
			foreach(PropertyTag tag in this.Replacements.Values) {
				if(tag.Options.ContainsKey(optionName)) {
					items.Add(tag);
				}
			}
			return items;
		}

		/// <summary>
		/// Sets every value to null, so the next Build handles each property tag as having no
		/// value.
		/// </summary>
		public void ClearReplacements() {
			foreach(string tagName in Replacements.Keys)
				replacements[tagName] = null;
		}

		private void ProcessTag(StringBuilder sb, Tag tag) {
			if(tag is PropertyTag) {
				ProcessPropertyTag(sb, tag as PropertyTag);
			}
			else if(tag is CommentTag) {
				ProcessEmptyTag(sb, tag);
			}
			else {
				throw new TemplateException(GenResources.UnsupportedTag);
			}
		}

		private void ProcessPropertyTag(StringBuilder sb, PropertyTag tag) {
			string replacement = GetReplacement(tag.Name);

			if(String.IsNullOrEmpty(replacement)) {
				ProcessEmptyTag(sb, tag);
				return;
			}
			else {
				if(tag.Indent)
					replacement = Indent(replacement, tag);

				sb.Replace(tag.OuterText, replacement, tag.StartIndexInTemplate, tag.Length);
			}
		}

		/// <summary>
		/// A value with no line break is returned as is. Otherwise every break is followed by as
		/// many tabs as stand before the tag on its line. For example, with two tabs, "a", a break
		/// and "b" becomes "a", a break, two tabs and "b".
		/// </summary>
		private string Indent(string text, Tag tag) {
			int firstIndex = text.IndexOf(Environment.NewLine);
			if(firstIndex != -1) {
				int indent = GetIndent(tag.StartIndexInTemplate);
				int replacementLength = Environment.NewLine.Length + indent;
				string replacement = Environment.NewLine.PadRight(replacementLength, '\t');

				text = text.Substring(0, firstIndex) + text.Substring(firstIndex).Replace(Environment.NewLine, replacement);
			}
			return text;
		}

		/// <summary>
		/// Counts every tab from the start of the line up to and including the given position, not
		/// only the leading ones.
		/// </summary>
		private int GetIndent(int index) {
			int lineStart = GetLineStart(index);
			int indent = 0;
			for(int i = lineStart; i <= index; i++) {
				i = templateText.IndexOf('\t', i);
				if(i == -1 || i > index)
					break;
				indent++;
			}
			return indent;
		}

		/// <summary>
		/// When only whitespace is on either side of the tag, the whole line goes together with one
		/// line break. Otherwise only the tag's own text is cut out.
		/// </summary>
		private void ProcessEmptyTag(StringBuilder sb, Tag tag) {
			int lineStart = GetLineStart(tag.StartIndexInTemplate);
			int lineEnd = GetLineEnd(tag.EndIndex);
			string leftString = GetLineLeft(lineStart, tag).Trim();
			string rightString = GetLineRight(lineEnd, tag).Trim();				
			if(String.IsNullOrEmpty(leftString) && String.IsNullOrEmpty(rightString))
				RemoveLine(sb, lineStart, lineEnd);
			else
				sb.Remove(tag.StartIndexInTemplate, tag.Length);
		}

		private void RemoveLine(StringBuilder sb, int lineStart, int lineEnd) {
			int newLineLength = Environment.NewLine.Length;

			// Removes the line's trailing break when more text follows it, and otherwise the break
			// before the line. For "a", break, tag, break, with two-character breaks, the tag line
			// ends at 8 and the text is 10 long, so the break at 1 is removed and "a" plus a break
			// remains.
			if(sb.Length > lineEnd + newLineLength)
				lineEnd += newLineLength;
			else if(lineStart - newLineLength >= 0)
				lineStart -= newLineLength;

			sb.Remove(lineStart, lineEnd - lineStart);
		}

		private string GetLineLeft(int lineStart, Tag tag) {
			if(lineStart < tag.StartIndexInTemplate) {
				return templateText.Substring(lineStart, tag.StartIndexInTemplate - lineStart);
			}
			return String.Empty;
		}

		private string GetLineRight(int lineEnd, Tag tag) {
			if(lineEnd > tag.EndIndex) {
				return templateText.Substring(tag.EndIndex, lineEnd - tag.EndIndex);
			}
			return String.Empty;
		}

		private int GetLineStart(int startIndex) {
			string previousString = templateText.Substring(0, startIndex);
			int startLength = previousString.LastIndexOf(Environment.NewLine);
			if(startLength == -1) {
				startLength = 0;
			}
			else {
				startLength += Environment.NewLine.Length;
			}
			return startLength;
		}

		private int GetLineEnd(int startIndex) {
			int endLength = templateText.IndexOf(Environment.NewLine, startIndex);
			if(endLength == -1) {
				endLength = templateText.Length;
			}
			return endLength;
		}

		private string GetReplacement(string propertyName) {
			if(replacements == null || !replacements.ContainsKey(propertyName))
				return null;
			object o = replacements[propertyName];
			if(o == null)
				return null;
			return o.ToString();
		}

		#region Static
		/// <summary>
		/// The resource name is the calling assembly's simple name (FullName up to the first
		/// comma), then a dot, then name. The text is read with the platform's default encoding;
		/// the overload below takes an explicit encoding instead.
		/// </summary>
		public static Template FromResources(string name) {

			Assembly asm = Assembly.GetCallingAssembly();
			string bd = asm.FullName;
			string ns = bd.Substring(0, bd.IndexOf(','));

			string resName = ns + "." + name;
			using(Stream stream = asm.GetManifestResourceStream(resName)) {
				using(StreamReader reader = new StreamReader(stream, Encoding.Default)) {
					return new Template(reader.ReadToEnd());
				}
			}
		}

		public static Template FromResources(string name, Encoding encoding) {

			Assembly asm = Assembly.GetCallingAssembly();
			string bd = asm.FullName;
			string ns = bd.Substring(0, bd.IndexOf(','));

			string resName = ns + "." + name;
			using(Stream stream = asm.GetManifestResourceStream(resName)) {
				using(StreamReader reader = new StreamReader(stream, encoding)) {
					return new Template(reader.ReadToEnd());
				}
			}
		}

		/// <summary>
		/// Reading line by line with AppendLine turns every line ending into Environment.NewLine,
		/// the break that the line helpers search for. It also makes the text end with a break.
		/// </summary>
		public static Template Load(string file) {
			StringBuilder build = new StringBuilder();
			using(StreamReader reader = new StreamReader(file, Encoding.Default)) {
				string line;
				while((line = reader.ReadLine()) != null) {
					build.AppendLine(line);
				}
			}
			return new Template(build.ToString());
		}
		#endregion

		#region Tag Parsing
		private void ParseTemplate(string text) {
			for(int i = 0; i < text.Length; i++) {
				i = text.IndexOf("<%", i);
				if(i == -1) {
					break;
				}
				else if(i < text.Length) {
					ParseTag(i);
				}
			}
			// Clears any earlier Replacements so that the next access rebuilds it from the freshly
			// parsed tags.
			replacements = null;
		}

		private int ParseTag(int tagStart) {
			// The tag runs from "<%" to the first "%>" after it, and both markers are included in
			// the text handed to TagParser.
			int tagEnd = templateText.IndexOf("%>", tagStart);

			tagEnd += "%>".Length;
			int tagLength = tagEnd - tagStart;
			string tagText = templateText.Substring(tagStart, tagLength);


			Tag tag = TagParser.Parse(tagText, tagStart);
			this.tags.Add(tag);
			tagStart += tagLength;

			return tagStart;
		}
		#endregion
	}
}
