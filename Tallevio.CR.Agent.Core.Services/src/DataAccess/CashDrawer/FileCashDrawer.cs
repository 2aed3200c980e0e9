/*
 * Opens a drawer by running a program. CashDrawerHelper resolves the target name to a full file
 * name, which is started as a hidden process without the shell.
 */
using Tallevio.CR.Agent.Core.Services.DataAccess.CashDrawer.Utils;
using System.Diagnostics;

namespace Tallevio.CR.Agent.Core.Services.DataAccess.CashDrawer
{
    internal class FileCashDrawer : ICashDrawer
    {
        private readonly string _targetName;

        public FileCashDrawer(string targetName)
        {
            _targetName = targetName;
        }

        public void OpenCashDrawer()
        {
            using var cashDrawerProcess = new Process()
            {
                EnableRaisingEvents = true,
                StartInfo =
                {
                    FileName = CashDrawerHelper.GetFullFileNameFileCashDrawer(_targetName),
                    UseShellExecute = false,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    CreateNoWindow = true,
                }
            };
            cashDrawerProcess.Start();
            // Waits at most three seconds and returns either way. Disposing the Process object
            // afterwards does not end a child that is still running.
            cashDrawerProcess.WaitForExit(3000);
        }
    }
}
