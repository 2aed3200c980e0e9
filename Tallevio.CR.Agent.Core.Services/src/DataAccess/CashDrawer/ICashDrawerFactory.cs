using Tallevio.CR.Agent.Core.Domain;

namespace Tallevio.CR.Agent.Core.Services.DataAccess.CashDrawer
{
    /// <summary>
    /// Builds the cash drawer object that matches a requested cash drawer action.
    /// </summary>
    public interface ICashDrawerFactory
    {
        ICashDrawer GetCashDrawer(CashDrawerAction cashDrawerAction);
    }
}
