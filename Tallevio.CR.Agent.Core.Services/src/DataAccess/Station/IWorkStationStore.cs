using Tallevio.CR.Agent.Core.Domain;

namespace Tallevio.CR.Agent.Core.Services.DataAccess.Station
{
    /// <summary>
    /// Supplies details about the host machine and the printing devices it knows about.
    /// </summary>
    public interface IWorkStationStore
    {
        HostInformation GetHostInformation();
        IEnumerable<PrintingDevice> GetPrintingDevices();
    }
}
