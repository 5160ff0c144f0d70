/*
 * Creates the directory only when it is missing; CreateDirectory also creates any missing parent
 * directories.
 */
using System.IO;

namespace Sellario.IO
{
    public static class DirectoryUtil
    {
        public static void CreateIfNotExists(string directory)
        {
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
        }
    }
}
