/*
 * Writes text straight to a local port and picks the port class from the name's prefix. LPT names
 * go through ParallelPort, and COM names go through SerialPort with its default settings and text
 * encoding.
 */
using Tallevio.CR.Agent.Core.Services.DataAccess.Utils;
using System.IO.Ports;

namespace Tallevio.CR.Agent.Core.Services.DataAccess.Printing
{
    internal class DirectPrinter : IPrinter
    {
        private readonly string _printingPort;

        public DirectPrinter(string printingPortName)
        {
            _printingPort = printingPortName;
        }

        public void Print(string textToPrint)
        {
            // The prefix test is case-sensitive, so "lpt1", or any name without either prefix,
            // reaches the NotImplementedException branch.
            if (_printingPort.StartsWith("LPT"))
            {
                using var port = new ParallelPort(_printingPort);
                port.Open();
                port.Write(textToPrint);
                port.Close();
            }
            else if (_printingPort.StartsWith("COM"))
            {
                using var port = new SerialPort(_printingPort);
                port.Open();
                port.Write(textToPrint);
                port.Close();
            }
            else
            {
                throw new NotImplementedException("Cannot complete the operation, the printing port is not supported");
            }
        }
    }
}
