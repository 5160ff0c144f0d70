using System.IO;
using System.Drawing;
using Sellario.Drawing;

namespace Sellario.WinForms
{
    /// <summary>
    /// EN:Represent an item that can be showned in a <see cref="DocumentExplorer" /> control
    /// </summary>
    public sealed class DocumentExplorerItem
    {
        string fullPath;
        object tag;
        int imageListIndex;
        Image icon;
        Image image;

        /// <summary>
        /// EN:Get the image representing the file
        /// </summary>
        public Image Image
        {
            get { return image; }
            set
            { image = value; }
        }

        /// <summary>
        /// EN:Get the Icon representing the file
        /// </summary>
        public Image Icon
        {
            get { return icon; }
            set
            { icon = value; }
        }

        /// <summary>
        /// EN:get or set the index int the <seealso cref="DocumentExplorer.LargeImageList" />  
        /// </summary>
        internal int ImageListIndex
        {
            get { return imageListIndex; }
            set
            { imageListIndex = value; }
        }

        /// <summary>
        /// EN:Get or set additional data
        /// </summary>
        public object Tag
        {
            get { return tag; }
            set
            { tag = value; }
        }

        /// <summary>
        /// EN:Get or set thefile path
        /// </summary>
        public string FullPath
        {
            get { return fullPath; }
            set
            { fullPath = value; }
        }

        /// <summary>
        /// EN:Get the directory name
        /// </summary>
        public string DirectoryName
        {
            get { return Path.GetDirectoryName(fullPath); }
        }

        /// <summary>
        /// EN:Get if the item is an image
        /// </summary>
        public bool IsImage
        {
            // Decided from the path alone by ImageUtil, so it can be read before the file is
            // loaded.
            get { return ImageUtil.IsImage(fullPath); }
        }

        /// <summary>
        /// EN:Get the file name
        /// </summary>
        public string FileName
        {
            get { return Path.GetFileName(fullPath); }
        }

        public string FileNameWithoutExtension
        {
            get { return Path.GetFileNameWithoutExtension(fullPath); }
        }

        public string Extension
        {
            get { return Path.GetExtension(fullPath); }
        }

        /// <summary>
        /// The path is stored as given; DirectoryName, FileName and Extension are derived from it
        /// on each read.
        /// </summary>
        public DocumentExplorerItem(string fullPath, object tag)
        {
            this.fullPath = fullPath;
            this.tag = tag;
        }

        /// <summary>
        /// Trailing separators of directory are trimmed, so "C:\docs\" and "C:\docs" both give
        /// "C:\docs"; only the file part of fileName is kept.
        /// </summary>
        public DocumentExplorerItem(string fileName, string directory, object tag)
        {
            // A null or empty directory gives a path that starts with a backslash.
            this.fullPath = (directory ?? string.Empty).TrimEnd('\\', '/') + "\\" + Path.GetFileName(fileName);
            this.tag = tag;
        }
    }
}
