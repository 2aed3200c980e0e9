/*
 * Builds a new drawer object per request from its target mode. Port gets the target name and the
 * already converted control code, File gets only the target name, and any other mode throws
 * NotImplementedException.
 */
using Tallevio.CR.Agent.Core.Domain;

namespace Tallevio.CR.Agent.Core.Services.DataAccess.CashDrawer
{
    public class CashDrawerFactory : ICashDrawerFactory
    {
        public ICashDrawer GetCashDrawer(CashDrawerAction cashDrawerAction)
        {
            ICashDrawer result;

            switch (cashDrawerAction.TargetMode)
            {
                case TargetMode.Port:
                    result = new PortCashDrawer(cashDrawerAction.TargetName, cashDrawerAction.ControlCode);
                    break;
                case TargetMode.File:
                    result = new FileCashDrawer(cashDrawerAction.TargetName);
                    break;
                default:
                    throw new NotImplementedException("Cash Drawer Action not supported");
            }

            return result;
        }
    }
}
