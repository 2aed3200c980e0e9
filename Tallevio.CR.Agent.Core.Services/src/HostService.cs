/*
 * Exposes host information by delegating to the workstation store, which fills in only the machine
 * name.
 */
using Tallevio.CR.Agent.Core.Domain;
using Tallevio.CR.Agent.Core.Services.DataAccess.Station;

namespace Tallevio.CR.Agent.Core.Services
{
    public class HostService : IHostService
    {
        private readonly IWorkStationStore _workStationStore;

        public HostService(IWorkStationStore workStationStore)
        {
            _workStationStore = workStationStore ?? throw new ArgumentNullException(nameof(workStationStore));
        }

        public HostInformation GetHostInformation()
        {
            return _workStationStore.GetHostInformation();
        }
    }
}
