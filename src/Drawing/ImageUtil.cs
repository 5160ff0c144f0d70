using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace Sellario.Drawing
{
    public static class ImageUtil
    {
        /// <summary>
        /// Checks the extension only, case-insensitively; the file contents are not opened.
        /// </summary>
        public static bool IsImage(string file)
        {
            string extension = Path.GetExtension(file);
            switch (extension.ToLower())
            {
                case ".gif":
                case ".jpg":
                case ".jpeg":
                case ".png":
                case ".bmp":
                case ".tif":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Always encodes as JPEG, so transparency is lost.
        /// </summary>
        public static byte[] ToByteArray(Image image)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, ImageFormat.Jpeg);

                return ms.ToArray();
            }
        }

        public static Bitmap FromByteArray(byte[] array)
        {
            MemoryStream stream = new MemoryStream(array, true);
            // Writes the array onto itself, which leaves the content unchanged and moves the
            // position to the end.
            stream.Write(array, 0, array.Length);
            stream.Position = 0;

            // The stream stays open; GDI+ needs it for as long as the Bitmap is in use.
            return new Bitmap(stream);
        }

        /// <summary>
        /// Draws newImage over a copy of originalImage at the top-left, at its own size; opacity is
        /// a percentage, so 50 sets alpha scaling to 0.5.
        /// </summary>
        public static Image Merge(Image originalImage, Image newImage, float opacity)
        {
            Bitmap image = new Bitmap(originalImage, originalImage.Size);
            Graphics grafics = Graphics.FromImage(image);
            
            // create a color matrix object  
            ColorMatrix matrix = new ColorMatrix();

            matrix.Matrix00 = matrix.Matrix11 = matrix.Matrix22 = matrix.Matrix44 = 1.0f;  
            // Matrix33 scales alpha only; the RGB diagonal is left at 1.
            matrix.Matrix33 = opacity / 100;

            // create image attributes  
            ImageAttributes attributes = new ImageAttributes();
  
            // set the color(opacity) of the image  
            attributes.SetColorMatrix(matrix);

            grafics.DrawImage(newImage, new Rectangle(0, 0, newImage.Width, newImage.Height),
                0, 0, newImage.Width, newImage.Height, GraphicsUnit.Pixel, attributes);

            return image;
        }

        /// <summary>
        /// Returns a copy of image with alpha scaled by opacity / 100; 25 gives a quarter of the
        /// original alpha.
        /// </summary>
        public static Image SetOpacity(Image image, float opacity)
        {
            Bitmap newImage = new Bitmap(image, image.Size);
            Graphics grafics = Graphics.FromImage(newImage);
			
			// Clear image fotmatting
			grafics.Clear(Color.Transparent);

            // create a color matrix object  
            ColorMatrix matrix = new ColorMatrix();

            matrix.Matrix00 = matrix.Matrix11 = matrix.Matrix22 = matrix.Matrix44 = 1.0f;
            matrix.Matrix33 = opacity / 100;

            // create image attributes  
            ImageAttributes attributes = new ImageAttributes();

            // set the color(opacity) of the image  
            attributes.SetColorMatrix(matrix);

            grafics.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height),
                0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);

            return newImage;
        }

        /// <summary>
        /// Clona a imagem e retorná uma nova instancia. A imagem original é fechada para que
        /// não fique bloqueado pelo windows.
        /// </summary>
        public static Image CloneImage(string file)
        {
            return CloneImage(file, null, null);
        }

        /// <summary>
        /// Clona a imagem e retorná uma nova instancia. A imagem original é fechada para que
        /// não fique bloqueado pelo windows.
        /// </summary>
        public static Image CloneImage(string file, int? width, int? height)
        {
            Bitmap bitmap = null;

            if (!File.Exists(file))
                return null;

            using (Image image = new Bitmap(file))
            {
                width = width ?? image.Width;
                height = height ?? image.Height;

                bitmap = new Bitmap(width.Value, height.Value); 
                using (Graphics grfx = Graphics.FromImage(bitmap))
                {
                    // The image is drawn scaled to the target size, so the aspect ratio is not
                    // kept.
                    grfx.DrawImage(image, 0, 0, width.Value, height.Value);
                }
            }
            return bitmap;
        }
    }
}
