/*
 * Contract for a cash drawer whose single call opens the drawer.
 */
namespace Tallevio.CR.Agent.Core.Services.DataAccess.CashDrawer
{
    public interface ICashDrawer
    {
        void OpenCashDrawer();
    }
}
