/*
 * Reads facts about the local machine: its name comes from Environment.MachineName and the
 * printers from PrinterSettings.InstalledPrinters.
 */
using Tallevio.CR.Agent.Core.Domain;
using System.Drawing.Printing;

namespace Tallevio.CR.Agent.Core.Services.DataAccess.Station
{
    public class WorkStationStore : IWorkStationStore
    {
        public HostInformation GetHostInformation()
        {
            return new HostInformation()
            {
                Name = Environment.MachineName
            };
        }

        public IEnumerable<PrintingDevice> GetPrintingDevices()
        {
            var result = new List<PrintingDevice>();

            foreach (var printerName in PrinterSettings.InstalledPrinters)
            {
                // Each installed printer's name serves as both display name and target, and it
                // offers only RawText and Windows. PrintingService checks jobs against this list.
                result.Add(new PrintingDevice
                {
                    Name = printerName.ToString(),
                    PrintingTarget = printerName.ToString(),
                    SupportedModes = new List<PrintingMode>
                    {
                        PrintingMode.RawText,
                        PrintingMode.Windows
                    }
                });
            }

            return result;
        }
    }
}
