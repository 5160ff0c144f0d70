/*
 * Small text file helpers that read a whole file, replace a file's content, append one line, and
 * build a sibling path that keeps the original directory and extension.
 */
using System.IO;

namespace Sellario
{
	public static class FileUtil
	{
		public static string ReadFile(string file)
		{
			using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read))
			using (StreamReader reader = new StreamReader(file))
			{
				return reader.ReadToEnd();
			}
		}

		/// <summary>
		/// Create truncates an existing file, so the new data replaces the old content in
		/// full.
		/// </summary>
		public static void Write(string file, string data)
		{
			using (FileStream stream = new FileStream(file, FileMode.Create, FileAccess.Write))
			using (StreamWriter writer = new StreamWriter(stream))
			{
				writer.Write(data);
			}
		}

		public static void WriteLine(string file, string data)
		{
			// Append mode creates the file when it does not exist and otherwise adds the text plus
			// a line terminator at its end.
			using (FileStream stream = new FileStream(file, FileMode.Append, FileAccess.Write))
			using (StreamWriter writer = new StreamWriter(stream))
			{
				writer.WriteLine(data);
			}
		}

		public static string GetNewFileName(string path, string newFileName)
		{
			string dir = System.IO.Path.GetDirectoryName(path);
			string extension = System.IO.Path.GetExtension(path);

			// Example: path C:\data\report.txt with newFileName backup gives C:\data\backup.txt;
			// the separator is always a backslash.
			return string.Format("{0}\\{1}{2}", dir, newFileName, extension);
		}
	}
}
