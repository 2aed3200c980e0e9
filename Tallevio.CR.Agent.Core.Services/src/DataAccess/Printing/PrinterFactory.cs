/*
 * Maps a job's printing mode to a new printer object and passes PrintingTarget unchanged. The
 * target is a printer name for Windows and RawText and a port name for Direct and Dos.
 */
using Tallevio.CR.Agent.Core.Domain;

namespace Tallevio.CR.Agent.Core.Services.DataAccess.Printing
{
    public class PrinterFactory : IPrinterFactory
    {
        public IPrinter GetPrinter(PrintingJob printingJob)
        {
            // A fresh instance per job matters for WindowsPrinter, which keeps the remaining text
            // in a field between page events.
            IPrinter result;

            switch (printingJob.PrintingMode)
            {
                case PrintingMode.Windows:
                    result = new WindowsPrinter(printingJob.PrintingTarget);
                    break;
                case PrintingMode.RawText:
                    result = new RawPrinter(printingJob.PrintingTarget);
                    break;
                case PrintingMode.Direct:
                    result = new DirectPrinter(printingJob.PrintingTarget);
                    break;
                case PrintingMode.Dos:
                    result = new DosPrinter(printingJob.PrintingTarget);
                    break;
                default:
                    // Modes without a case here fail before any device is touched.
                    throw new NotImplementedException("Printing mode not supported");
            }

            return result;
        }
    }
}
