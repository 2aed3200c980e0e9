/*
 * Opens a cash drawer by writing a stored control code string to a serial (COM) or parallel (LPT)
 * port named by the target. Each call opens, writes to and closes the port, so no port stays held
 * between calls.
 */
using Tallevio.CR.Agent.Core.Services.DataAccess.CashDrawer.Utils;
using Tallevio.CR.Agent.Core.Services.DataAccess.Utils;
using System.IO.Ports;

namespace Tallevio.CR.Agent.Core.Services.DataAccess.CashDrawer
{
    internal class PortCashDrawer : ICashDrawer
    {
        private readonly string _targetName;
        private readonly string _controlCode;
        /// <summary>
        /// Neither value is checked here, and the checks in the opening call decide what happens.
        /// </summary>
        public PortCashDrawer(string targetName, string controlCode)
        {
            _targetName = targetName;
            _controlCode = controlCode;            
        }
        public void OpenCashDrawer()
        {
            // The two port checks are separate ifs, so a target matching neither prefix writes
            // nothing and raises no error.
            if (CashDrawerHelper.ValueIsCOMPort(_targetName))
            {
                using var port = new SerialPort(_targetName);
                // Latin1 turns each character from 0 to 255 into one byte of the same value, so
                // character 27 goes out as byte 27.
                port.Encoding = System.Text.Encoding.Latin1;
                port.Open();
                port.Write(_controlCode);
                port.Close();
            }

            if (CashDrawerHelper.ValueIsLPTPort(_targetName))
            {
                using var port = new ParallelPort(_targetName);
                port.Open();
                port.Write(_controlCode);
                port.Close();
            }
        }
    }
}
