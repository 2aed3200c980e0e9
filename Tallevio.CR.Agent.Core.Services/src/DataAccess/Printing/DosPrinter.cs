/*
 * Prints through the command shell's print command. Each call makes a fresh, randomly named folder
 * under the temp path and writes a two-line batch file and the receipt text into it. It then runs
 * the batch hidden and finally removes both files and the folder.
 */
using System.Diagnostics;
using System.IO;

namespace Tallevio.CR.Agent.Core.Services.DataAccess.Printing
{
    internal class DosPrinter : IPrinter
    {
        private readonly string _printingPortName;

        public DosPrinter(string printingPortName)
        {
            _printingPortName = printingPortName;
        }

        public void Print(string textToPrint)
        {
            string temporalFolderPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()),
                tempPrintExecutableFileName = Path.Combine(temporalFolderPath, "printreceipt.bat"),
                tempPrintInputFileName = Path.Combine(temporalFolderPath, "receipt.dat");

            Directory.CreateDirectory(temporalFolderPath);

            StreamWriter writerExecutableFile = File.CreateText(tempPrintExecutableFileName);
            // CD /D also switches the drive, which the next command needs because it names
            // receipt.dat relative to this folder.
            writerExecutableFile.WriteLine("CD /D " + temporalFolderPath);
            writerExecutableFile.WriteLine("print /D:" + _printingPortName + " receipt.dat");
            writerExecutableFile.Close();
            StreamWriter writerPrint = File.CreateText(tempPrintInputFileName);

            writerPrint.Write(textToPrint);
            writerPrint.Close();

            using Process printJob = new Process()
            {
                EnableRaisingEvents = true,
                StartInfo =
                {
                    FileName = tempPrintExecutableFileName,
                    UseShellExecute = false,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    CreateNoWindow = true,
                }
            };
            printJob.Start();
            // Waits at most three seconds before cleanup starts, whether or not the batch has
            // finished.
            printJob.WaitForExit(3000);

            // Both files are deleted before the folder because Directory.Delete without the
            // recursive flag only removes an empty directory.
            File.Delete(tempPrintExecutableFileName);
            File.Delete(tempPrintInputFileName);
            Directory.Delete(temporalFolderPath);

        }
    }
}
