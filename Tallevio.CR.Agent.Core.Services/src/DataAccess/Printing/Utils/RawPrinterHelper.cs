using System.Runtime.InteropServices;

namespace Tallevio.CR.Agent.Core.Services.DataAccess.Printing.Utils
{
    internal class RawPrinterHelper
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public class DOCINFOA
        {
            [MarshalAs(UnmanagedType.LPStr)] public string pDocName;
            [MarshalAs(UnmanagedType.LPStr)] public string pOutputFile;
            [MarshalAs(UnmanagedType.LPStr)] public string pDataType;
        }

        #region Printing API Methods

        #region OpenPrinter

        // OpenPrinter Win32 API Method
        [DllImport("winspool.Drv", EntryPoint = "OpenPrinterA", SetLastError = true, CharSet = CharSet.Ansi,
        ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool OpenPrinter([MarshalAs(UnmanagedType.LPStr)] string szPrinter, out IntPtr hPrinter,
        IntPtr pd);

        // ClosePrinter Win32 API Method
        [DllImport("winspool.Drv", EntryPoint = "ClosePrinter", SetLastError = true, ExactSpelling = true,
        CallingConvention = CallingConvention.StdCall)]
        public static extern bool ClosePrinter(IntPtr hPrinter);

        #endregion OpenPrinter

        #region StartDocPrinterA

        // StartDocPrinter Win32 API
        // BOOL StartDocPrinter(_In_ HANDLE hPrinter,
        // _In_ DWORD Level,
        // _In_ __typefix(LPBYTE) LPDOC_INFO_1 pDocInfo);
        [DllImport("winspool.Drv", EntryPoint = "StartDocPrinterA", SetLastError = true, CharSet = CharSet.Ansi,
        ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartDocPrinter(IntPtr hPrinter, Int32 level,
        [In, MarshalAs(UnmanagedType.LPStruct)] DOCINFOA di);

        // EndDocPrinter Win32 API
        // BOOL EndDocPrinter(_In_ HANDLE hPrinter);
        [DllImport("winspool.Drv", EntryPoint = "EndDocPrinter", SetLastError = true, ExactSpelling = true,
        CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndDocPrinter(IntPtr hPrinter);

        #endregion StartDocPrinterA

        #region StartPagePrinter

        // StartPagePrinter Win32 API
        // BOOL StartPagePrinter(_In_ HANDLE hPrinter);
        [DllImport("winspool.Drv", EntryPoint = "StartPagePrinter", SetLastError = true, ExactSpelling = true,
        CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartPagePrinter(IntPtr hPrinter);

        // EndPagePrinter Win32 API
        // BOOL EndPagePrinter(_In_ HANDLE hPrinter);
        [DllImport("winspool.Drv", EntryPoint = "EndPagePrinter", SetLastError = true, ExactSpelling = true,
        CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndPagePrinter(IntPtr hPrinter);

        #endregion StartPagePrinter

        #region WritePrinter

        // WritePrinter Win32 API
        [DllImport("winspool.Drv", EntryPoint = "WritePrinter", SetLastError = true, ExactSpelling = true,
        CallingConvention = CallingConvention.StdCall)]
        public static extern bool WritePrinter(IntPtr hPrinter, IntPtr pBytes, Int32 dwCount, out Int32 dwWritten);

        #endregion WritePrinter

        #endregion Printing API Methods

        #region Methods

        /// <summary>
        /// @brief	Sends the byte to printer.
        /// </summary>
        /// <param name="szPrinterName">	Name of the sz printer. </param>
        /// <param name="pBytes">		  	The bytes. </param>
        /// <param name="dwCount">		  	Number of. </param>
        /// <returns>		true if it succeeds, false if it fails. </returns>
        public static bool SendBytesToPrinter(string szPrinterName, IntPtr pBytes, Int32 dwCount)
        {
            Int32 dwError = 0, dwWritten = 0;
            IntPtr hPrinter = IntPtr.Zero;
            DOCINFOA di = new DOCINFOA();
            bool bSuccess = false; // Assume failure unless you specifically succeed.

            di.pDocName = "document";
            di.pDataType = "RAW";

            // Open the printer.
            if (OpenPrinter(szPrinterName.Normalize(), out hPrinter, IntPtr.Zero))
            {
                // Start a document.
                if (StartDocPrinter(hPrinter, 1, di))
                {
                    // Start a page.
                    if (StartPagePrinter(hPrinter))
                    {
                        // Write your bytes.
                        bSuccess = WritePrinter(hPrinter, pBytes, dwCount, out dwWritten);
                        EndPagePrinter(hPrinter);
                    }
                    EndDocPrinter(hPrinter);
                }
                ClosePrinter(hPrinter);
            }
            // If you did not succeed, GetLastError may give you a clue as to why.
            if (bSuccess == false)
            {
                dwError = Marshal.GetLastWin32Error();
            }

            return bSuccess;
        }

        /// <summary>
        /// @brief	Send file to printer.
        /// </summary>
        /// <param name="szPrinterName">	Name of the sz printer. </param>
        /// <param name="szFileName">	 	Filename of the sz file. </param>
        /// <returns>	true if it succeeds, false if it fails. </returns>
        public static bool SendFileToPrinter(string szPrinterName, string szFileName)
        {
            // Open the file.
            using FileStream fs = new FileStream(szFileName, FileMode.Open);

            // Create a BinaryReader on the file.
            using BinaryReader br = new BinaryReader(fs);

            bool bSuccess;
            IntPtr pUnmanagedBytes = IntPtr.Zero;
            int nLength = Convert.ToInt32(fs.Length);

            // Read the contents of the file into the array.
            byte[] bytes = br.ReadBytes(nLength);

            // Allocate some unmanaged memory for those bytes.
            pUnmanagedBytes = Marshal.AllocCoTaskMem(nLength);
            // Copy the managed byte array into the unmanaged array.
            Marshal.Copy(bytes, 0, pUnmanagedBytes, nLength);
            // Send the unmanaged bytes to the printer.
            bSuccess = SendBytesToPrinter(szPrinterName, pUnmanagedBytes, nLength);
            // Free the unmanaged memory that you allocated earlier.
            Marshal.FreeCoTaskMem(pUnmanagedBytes);
            return bSuccess;
        }

        /// <summary>
        /// @brief	Send string to printer.
        /// </summary>
        /// <param name="szPrinterName">	Name of the sz printer. </param>
        /// <param name="szString">		 	The sz string. </param>
        /// <returns>	true if it succeeds, false if it fails. </returns>
        public static bool SendStringToPrinter(string szPrinterName, string szString)
        {
            IntPtr pBytes;
            Int32 dwCount;
            // How many characters are in the string?
            dwCount = szString.Length;
            // Assume that the printer is expecting ANSI text, and then convert
            // the string to ANSI text.
            pBytes = Marshal.StringToCoTaskMemAnsi(szString);
            // Send the converted ANSI string to the printer.
            bool bSuccess = SendBytesToPrinter(szPrinterName, pBytes, dwCount);
            Marshal.FreeCoTaskMem(pBytes);
            return bSuccess;
        }

        #endregion Methods
    }
}
