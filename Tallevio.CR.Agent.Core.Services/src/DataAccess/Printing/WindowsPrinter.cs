/*
 * Prints text through the Windows print system in 12-point Courier New. Print stores the text and
 * starts the PrintDocument, whose PrintPage handler draws as much as fits on each page. The
 * handler asks for another page while printable text remains.
 */
using System.Drawing;
using System.Drawing.Printing;

namespace Tallevio.CR.Agent.Core.Services.DataAccess.Printing
{
    internal class WindowsPrinter : IPrinter
    {
        private static readonly Font DefaultFont = new Font("Courier New", 12);
        private readonly PrintDocument printDocument;
        private string _textToPrint = string.Empty;

        public WindowsPrinter(string printerName)
        {
            printDocument = new PrintDocument();
            printDocument.PrinterSettings.PrinterName = printerName;
            printDocument.PrintPage += PrintPage;
        }

        public void Print(string textToPrint)
        {
            _textToPrint = textToPrint;
            printDocument.Print();
        }

        private void PrintPage(object senderObject, PrintPageEventArgs args)
        {
            args.Graphics.MeasureString(
            _textToPrint,
            DefaultFont,
            args.PageBounds.Size,
            StringFormat.GenericDefault,
            out int charactersOnPage,
            out int linesPerPage);

            args.Graphics.DrawString(
            _textToPrint,
            DefaultFont,
            Brushes.Black,
            args.PageBounds,
            StringFormat.GenericDefault);

            // MeasureString reports how many characters fit in the page bounds, and dropping that
            // many leaves the rest for the next page. For example, 5000 characters with 3000
            // fitting leaves 2000 for a second page.
            _textToPrint = _textToPrint.Substring(charactersOnPage);
            // Leftover text that is only whitespace, such as a final line break, does not start an
            // extra empty page.
            args.HasMorePages = (_textToPrint.Length > 0) && !string.IsNullOrWhiteSpace(_textToPrint);

        }
    }
}
