using System.Text.RegularExpressions;

namespace Sellario.Templates
{
	/// <summary>
	/// Builds the tag for the text of one &lt;% ... %&gt; tag:
	/// "&lt;%= name Option='value' Other=true %&gt;" gives a PropertyTag and
	/// "&lt;%-- text --%&gt;" a CommentTag.
	/// </summary>
	public static class TagParser
	{
		static readonly Regex optionRegex = new Regex(@"(\w+)\s*=\s*(?:'([^']*)'|""([^""]*)""|(\S+))");

		public static Tag Parse(string tagText, int startIndex)
		{
			string body = tagText.Substring(2, tagText.Length - 4);
			Tag tag;
			if (body.StartsWith("--")) {
				tag = new CommentTag();
			}
			else if (body.StartsWith("=")) {
				tag = ParsePropertyTag(body.Substring(1).Trim());
			}
			else {
				throw new TemplateException(GenResources.UnsupportedTag);
			}
			tag.OuterText = tagText;
			tag.StartIndexInTemplate = startIndex;
			return tag;
		}

		static PropertyTag ParsePropertyTag(string body)
		{
			PropertyTag tag = new PropertyTag();
			Match name = Regex.Match(body, @"^[^\s=]+");
			tag.Name = name.Value;
			foreach (Match option in optionRegex.Matches(body.Substring(name.Length))) {
				string value = option.Groups[2].Success ? option.Groups[2].Value
					: option.Groups[3].Success ? option.Groups[3].Value : option.Groups[4].Value;
				tag.Options[option.Groups[1].Value] = value;
			}
			return tag;
		}
	}
}
