using Tallevio.CR.Agent.Core.Domain;

namespace Tallevio.CR.Agent.Core.Services
{
    /// <summary>
    /// Service contract for listing printing devices, ports and modes, and for submitting a
    /// printing job to be printed.
    /// </summary>
    public interface IPrintingService
    {
        IEnumerable<PrintingDevice> GetPrintingDevices();

        IEnumerable<PrintingPort> GetPrintingPorts();

        void CreatePrintingJob(PrintingJob printingJob);
        string[] GetPrintingModes();
    }
}
