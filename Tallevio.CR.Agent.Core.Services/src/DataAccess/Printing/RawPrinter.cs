/*
 * Sends text to a printer as raw bytes through the spooler. The string is copied into unmanaged
 * memory as ANSI, handed to RawPrinterHelper.SendBytesToPrinter and then freed. A false result
 * becomes an IOException.
 */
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
            IntPtr pBytes = Marshal.StringToCoTaskMemAnsi(textToPrint);
            bool printed = RawPrinterHelper.SendBytesToPrinter(printingDeviceName, pBytes, textToPrint.Length);
            // The memory is released before the result is checked, so the failure path frees it as
            // well.
            Marshal.FreeCoTaskMem(pBytes);
            if (!printed)
            {
                throw new IOException("Cannot complete the operation, the printer did not take the job");
            }
        }
    }
}
