namespace Sellario.Templates
{
	/// <summary>
	/// &lt;%-- ... --%&gt; tag: removed when the template is built.
	/// </summary>
	public sealed class CommentTag : Tag
	{
		public CommentTag()
			:
			base("--")
		{
		}
	}
}
