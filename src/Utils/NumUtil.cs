/*
 * Has no members; the private constructor blocks creating instances.
 */
namespace Sellario.Utils
{
	public sealed class NumUtil
	{
		private NumUtil()
		{
		}
	}
}
