/*
 * Beeps the console a set number of times; AsyncBeep runs Beep on a new thread so the caller does
 * not wait, skipping counts below one, and Beep throws for any non-int argument.
 */
using System;
using System.Security.Permissions;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Threading;

namespace Sellario
{
	public static class AppSound
	{
		public static void AsyncBeep(int times)
		{
			if (times > 0)
			{
				ParameterizedThreadStart method = new ParameterizedThreadStart(Beep);
				Thread th = new Thread(method);
				th.Start(times);
			}
		}

		public static void Beep(object times)
		{
			if (!(times is int))
			{
				throw new ArgumentException("Invalid parameter type: " + times.GetType());
			}
			for (int i = 0; i < (int)times; i++)
			{
				Console.Beep();
			}
		}
	}

}
