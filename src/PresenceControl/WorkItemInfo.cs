/*
 * Holds a programmed and a real amount for one work item, both readable and writable.
 */
namespace Sellario.PresenceControl
{
	public sealed class WorkItemInfo
	{

		private double programmed;
		private double real;

		public double Real
		{
			get { return real; }
			set { real = value; }
		}
		public double Programmed
		{
			get { return programmed; }
			set { programmed = value; }
		}
	}

}
