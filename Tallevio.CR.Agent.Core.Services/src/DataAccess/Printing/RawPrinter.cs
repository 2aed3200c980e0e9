using Tallevio.CR.Agent.Core.Services.DataAccess.Printing.Utils;
using System.Runtime.InteropServices;

namespace Tallevio.CR.Agent.Core.Services.DataAccess.Printing
{
    internal class RawPrinter : IPrinter
    {
        private readonly string printingDeviceName;

        public RawPrinter(string printingDeviceName)
        {
            this.printingDeviceName = printingDeviceName;
        }

        public void Print(string textToPrint)
        {
            IntPtr intPtr = Marshal.StringToCoTaskMemAnsi(textToPrint);
            bool printed = RawPrinterHelper.SendBytesToPrinter(printingDeviceName, intPtr, textToPrint.Length);
            Marshal.FreeCoTaskMem(intPtr);
            if (!printed)
            {
                throw new IOException("Cannot complete the operation, the printer did not take the job");
            }
        }
    }
}
