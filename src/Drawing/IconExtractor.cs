/*
 * Returns shell icon images for file paths, cached by extension. GetSystemIcon takes the extension
 * and, on a cache miss, calls SHGetFileInfo to get an icon handle, which is converted to a bitmap.
 * The cache key ignores size, so the first size requested for an extension is returned to every
 * later call. A failed lookup stores null under that extension.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Sellario.Drawing
{
    static class IconExtractor
    {
        private static Dictionary<string, Image> _iconsCache;

        private static Dictionary<string, Image> IconsCache
        {
            get
            {
                if (_iconsCache == null)
                    _iconsCache = new Dictionary<string, Image>();
                return _iconsCache;
            }
        }

        public static Image GetSystemIcon(string fullpath)
        {
            return GetSystemIcon(fullpath, FileIconSize.Large);
        }

        public static Image GetSystemIcon(string fullpath, FileIconSize size)
        {
            // Keys include the leading dot, so "a.txt" and "b.txt" share one entry. The default
            // dictionary comparer is case-sensitive, so ".TXT" gets a separate entry.
            string extension = Path.GetExtension(fullpath);
            if (!IconsCache.ContainsKey(extension))
                IconsCache.Add(extension, ExtractSystemIcon(extension, size));
            return IconsCache[extension];
        }

        private static Image ExtractSystemIcon(string fullpath, FileIconSize size)
        {
            SHFILEINFO shinfo = new SHFILEINFO();

            uint SHGFI_ICON = 0x000000100;     // get icon
            uint SHGFI_USEFILEATTRIBUTES = 0x000000010;     // use passed dwFileAttribute
            uint SHGFI_SMALLICON = 0x000000001;     // get small icon
            uint FILE_ATTRIBUTE_NORMAL = 0x000000080;

            uint flags;
            if (size == FileIconSize.Small)
                flags = SHGFI_SMALLICON | SHGFI_USEFILEATTRIBUTES | SHGFI_ICON;
            else
                flags = SHGFI_USEFILEATTRIBUTES | SHGFI_ICON;

            // With USEFILEATTRIBUTES and FILE_ATTRIBUTE_NORMAL, the shell answers from the
            // extension passed in rather than from a file on disk. A zero result means failure,
            // and null is returned.
            int hSuccess = SHGetFileInfo (fullpath, FILE_ATTRIBUTE_NORMAL, ref shinfo, Marshal.SizeOf(shinfo), flags);

            if (hSuccess == 0)
                return null;

            // The bitmap copy is made before the Icon wrapper is disposed.
            using (Icon icon = System.Drawing.Icon.FromHandle(shinfo.hIcon))
                return icon.ToBitmap();
        }

        [DllImport("Shell32.dll")]
        private static extern int SHGetFileInfo(
            string pszPath,
            uint dwFileAttributes,
            ref SHFILEINFO psfi,
            int cbfileInfo,
            uint uFlags);


        /// <summary>
        /// The layout follows the shell's SHFILEINFO structure, with fixed string buffers of 260
        /// and 80 characters. Marshal.SizeOf of this struct is what gets passed as cbfileInfo.
        /// </summary>
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public int dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }
    }
}
