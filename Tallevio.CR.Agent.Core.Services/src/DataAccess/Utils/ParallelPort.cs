/*
 * Wraps a parallel port device as a writable stream. The constructor already opens the device with
 * CreateFile and throws the exception mapped from the last Win32 error if the handle is invalid.
 * Open then wraps that handle in a FileStream. Write and Close need Open to have run first.
 * Dispose releases both the stream and the handle.
 */
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;

namespace Tallevio.CR.Agent.Core.Services.DataAccess.Utils
{
    public class ParallelPort : IDisposable
    {
        [DllImport("kernel32.dll", EntryPoint = "CreateFile", SetLastError = true)]
        private static extern SafeFileHandle CreateFile(string lpFileName, FileAccess dwDesiredAccess,
        FileShare dwShareMode, int lpSecurityAttributes, FileMode dwCreationDisposition,
        int dwFlagsAndAttributes, IntPtr hTemplateFile);

        private SafeFileHandle _objSafeFileHandleLPTPort;
        private FileStream _objFileStreamLPTPort;

        public ParallelPort(string p_strPortName)
        {
            // Create a new SafeFileHandle instances
            _objSafeFileHandleLPTPort = CreateFile(p_strPortName, FileAccess.ReadWrite, FileShare.ReadWrite,
            0, FileMode.Open, 0, IntPtr.Zero);

            if (_objSafeFileHandleLPTPort.IsInvalid)
            {
                Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
            }
        }

        public void Open()
        {
            _objFileStreamLPTPort = new FileStream(_objSafeFileHandleLPTPort, FileAccess.ReadWrite);
        }

        public void Write(string p_strOutput)
        {
            // Latin-1 gives one byte per character, and characters above U+00FF become question
            // marks.
            byte[] output = System.Text.Encoding.Latin1.GetBytes(p_strOutput);
            _objFileStreamLPTPort.Write(output, 0, output.Length);
        }

        public void Close()
        {
            // Flushing before closing pushes any buffered bytes out to the device.
            _objFileStreamLPTPort.Flush();
            _objFileStreamLPTPort.Close();
        }

        public void Dispose()
        {
            _objFileStreamLPTPort?.Dispose();
            _objSafeFileHandleLPTPort.Close();
            _objSafeFileHandleLPTPort.Dispose();
        }
    }
}
