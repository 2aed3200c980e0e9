using Tallevio.CR.Agent.Core.Domain;

namespace Tallevio.CR.Agent.Core.Services.DataAccess.Printing
{
    /// <summary>
    /// Picks the printer to use for a given printing job.
    /// </summary>
    public interface IPrinterFactory
    {
        IPrinter GetPrinter(PrintingJob printingJob);
    }
}
