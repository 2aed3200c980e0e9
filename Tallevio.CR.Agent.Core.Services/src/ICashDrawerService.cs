using Tallevio.CR.Agent.Core.Domain;

namespace Tallevio.CR.Agent.Core.Services
{
    /// <summary>
    /// Service contract that carries out a requested cash drawer action.
    /// </summary>
    public interface ICashDrawerService
    {        
        void ExecuteCashDrawerAction(CashDrawerAction cashDrawerAction);
    }
}
