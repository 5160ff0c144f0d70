/*
 * Prints one image on a single page, drawn at the page origin. The image is drawn as is, or, when
 * ReSizeToFit is set, after ImageManager resizes it to the page bounds. The constructor wires the
 * PrintPage handler, so calling Print on the document runs it. HasMorePages is set to false after
 * drawing, which ends the job after the first page.
 */
using System.Drawing.Printing;
using System.Drawing;

namespace Sellario.Drawing
{
    public class ImageDocument : PrintDocument
    {
        private Image image;
        public Image Image
        {
            get { return image; }
            set { image = value; }
        }

        private bool reSizeToFit;
        public bool ReSizeToFit
        {
            get { return reSizeToFit; }
            set { reSizeToFit = value; }
        }
 
        public ImageDocument(Image image)
        {
            this.image = image;
            PrintPage += new PrintPageEventHandler(PrintableImageDocument_PrintPage);
        }

        private void PrintableImageDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            if (image != null)
            {
                if (reSizeToFit)
                {
                    Image newImage = new ImageManager().Resize(image, e.PageBounds.Width, e.PageBounds.Height);
                    e.Graphics.DrawImageUnscaled(newImage, 0, 0);
                }
                else
                    e.Graphics.DrawImageUnscaled(image, 0,0);

                e.HasMorePages = false;
            }
        }
    }
}
