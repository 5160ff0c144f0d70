/*
 * Copies a directory tree file by file, recursing through source subfolders and rebuilding the
 * same relative paths under the destination. Copy only adds and overwrites, while Clone first
 * deletes destination files and folders whose names are missing from the matching source folder,
 * so the destination mirrors the source. A failure copying one file is reported through the
 * Exception event and rethrown only when ThrowExceptions is set; failures while creating folders,
 * listing or deleting are not caught.
 */
using System;
using System.IO;

namespace Sellario.IO
{
	public sealed class DirectoryCopier
	{
		/// <summary>
		/// Raised once for each file that fails to copy, before any rethrow, so handlers see the
		/// failure even when copying then stops.
		/// </summary>
		public event EventHandler<EventArgs<Exception>> Exception;

		private bool throwExceptions;

		public bool ThrowExceptions
		{
			get
			{
				return throwExceptions;
			}
			set
			{
				throwExceptions = value;
			}
		}

		public void Clone(string source, string destination)
		{
			Copy(source, destination, string.Empty, true);
		}

		public void Copy(string source, string destination)
		{
			Copy(source, destination, string.Empty, false);
		}

		private void Copy(string baseSrc, string baseDest, string directory, bool deleteIfNotInSource)
		{

			// directory is empty at the top level and otherwise a subfolder path relative to
			// baseSrc, so the same suffix addresses both trees.
			string srcPath = baseSrc + @"\" + directory;

			string dstPath = baseDest + @"\" + directory;
			DirectoryUtil.CreateIfNotExists(dstPath);

			string[] srcFiles = Directory.GetFiles(srcPath);
			// Extra destination folders have to be removed here because the recursion below only
			// visits folders that exist in the source.
			if (deleteIfNotInSource) {
				DeleteIfNotInSource(srcFiles, dstPath);
				DeleteFolderIfNotInSource(srcPath, dstPath);
			}
			
			Copy(srcFiles, dstPath);

			foreach (string subDir in Directory.GetDirectories(srcPath))
			{
				// Strips the base prefix, e.g. base C:\src and subDir C:\src\a\b give \a\b, which
				// is then appended under both bases.
				directory = subDir.Substring(baseSrc.Length);
				Copy(baseSrc, baseDest, directory, deleteIfNotInSource);
			}

		}

		private void DeleteFolderIfNotInSource(string sourceDirectory, string destinationDirectory)
		{
			bool found;
			string[] destinationDirectories = Directory.GetDirectories(destinationDirectory);
			string[] sourceDirectories = Directory.GetDirectories(sourceDirectory);
			foreach (string destinationDir in destinationDirectories) {
				found = false;
				string destinationName = Path.GetFileName(destinationDir);
				foreach (string sourceDir in sourceDirectories) {
					if (StringUtil.Equals(Path.GetFileName(sourceDir), destinationName)) {
						found = true;
						break;
					}
				}
				if (!found) {
					Directory.Delete(destinationDir, true);
				}
			}
		}

		private void Copy(string[] sourceFiles, string destinationDirectory)
		{
			string dstFile;
			foreach (string srcFile in sourceFiles)
			{
				try
				{
					dstFile = destinationDirectory + @"\" + Path.GetFileName(srcFile);
					File.Copy(srcFile, dstFile, true);
				}
				catch (Exception ex)
				{
					if (Exception != null)
					{
						Exception(this, new EventArgs<Exception>(ex));
					}
					if (throwExceptions)
					{
						throw;
					}
				}
			}
		}

		private void DeleteIfNotInSource(string[] sourceFiles, string destinationDirectory)
		{
			bool found;
			foreach (string destinationFile in Directory.GetFiles(destinationDirectory))
			{

				found = false;
				foreach (string srcFile in sourceFiles)
				{
					if (StringUtil.Equals(Path.GetFileName(srcFile), Path.GetFileName(destinationFile)))
					{
						found = true;
						break;
					}
				}
				if (!found)
				{
					File.Delete(destinationFile);
				}
			}
		}

	}
}
