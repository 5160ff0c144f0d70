/*
 * Message-only exception thrown for template errors, such as unsupported tags.
 */
using System;

namespace Sellario.Templates
{
	[Serializable()]
	public class TemplateException : Exception
	{
		public TemplateException(string message) : base(message) { }
	}
}
