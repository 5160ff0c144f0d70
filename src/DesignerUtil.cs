/*
 * Reports whether the running process is named devenv or vcsexpress, reading the process name once
 * and caching the answer.
 */
using System;
using System.Diagnostics;

namespace Sellario {
	public static class DesignerUtil {

		private static bool? _designMode;

		public static bool DesignMode {
			get {
				if (!_designMode.HasValue) {
					// The name is lowercased first, so the comparison ignores case.
					switch (Process.GetCurrentProcess().ProcessName.ToLower()) {
						case "devenv":
						case "vcsexpress":
							_designMode = true;
							break;
						default:
							_designMode = false;
							break;
					}
				}

				return _designMode.Value;
			}
		}
	}
}
