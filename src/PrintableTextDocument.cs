using System.Drawing.Printing;
using System.Drawing;

namespace Sellario
{
    /// <summary>
    /// Prints Text over as many pages as needed. Text stays unchanged while stringToPrint is
    /// consumed page by page.
    /// </summary>
    public class PrintableTextDocument : PrintDocument
    {
        #region Fields
        private string stringToPrint;
        private string text;
        private Font font = new Font("Tahoma", 12);
        #endregion

        #region Public Properties
        public string Text
        {
            get { return text; }
            set 
            {
                text = value;
                // Resets the remaining text so the next print starts from the first character.
                stringToPrint = value;
            }
        }

        public Font Font
        {
            get { return font; }
            set { font = value; }
        } 
        #endregion

        #region Constructors
        public PrintableTextDocument(string text)
            : this()
        {
            Text = text;
        }

        public PrintableTextDocument() : base()
        {
            PrintPage += new PrintPageEventHandler(PrintableTextDocument_PrintPage);
        } 
        #endregion

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            // Each print, the preview's included, starts again from the first character.
            stringToPrint = text;
            base.OnBeginPrint(e);
        }

        void PrintableTextDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // For example, with 5000 characters of which 3000 fit on the first page, the second
            // page draws the remaining 2000 and HasMorePages then turns false.
            int charactersOnPage = 0;
            int linesPerPage = 0;

            // Sets the value of charactersOnPage to the number of characters 
            // of stringToPrint that will fit within the bounds of the page.
            e.Graphics.MeasureString(stringToPrint, Font, e.MarginBounds.Size, StringFormat.GenericTypographic, out charactersOnPage, out linesPerPage);

            // Draws the string within the bounds of the page
            e.Graphics.DrawString(stringToPrint, Font, Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);

            // Remove the portion of the string that has been printed.
            stringToPrint = stringToPrint.Substring(charactersOnPage);

            // Check to see if more pages are to be printed.
            e.HasMorePages = (stringToPrint.Length > 0);        
        }
    }
}
