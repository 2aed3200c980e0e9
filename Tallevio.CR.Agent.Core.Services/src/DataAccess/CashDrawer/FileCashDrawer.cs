using Tallevio.CR.Agent.Core.Services.DataAccess.CashDrawer.Utils;
using System.Diagnostics;

namespace Tallevio.CR.Agent.Core.Services.DataAccess.CashDrawer
{
    internal class FileCashDrawer : ICashDrawer
    {
        private string _targetName { get; set; }

        public FileCashDrawer(string targetName)
        {
            _targetName = targetName;
        }

        public void OpenCashDrawer()
        {
            var tempFile = CashDrawerHelper.GetFullFileNameFileCashDrawer(_targetName);
            using var printJob = new Process()
            {
                EnableRaisingEvents = true,
                StartInfo =
                {
                    FileName = tempFile,
                    UseShellExecute = false,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    CreateNoWindow = true,
                }
            };
            printJob.Start();
            printJob.WaitForExit(3000);
        }
    }
}
