/*
 * Reports whether a file with the given name sits directly in the fixed c:\ssi folder, by listing
 * that folder's files.
 */
using Tallevio.CR.Agent.Core.Services.DataAccess.CashDrawer.Utils;
using Tallevio.CR.Agent.Core.Services.DataAccess.Utils;
using System.IO.Ports;

namespace Tallevio.CR.Agent.Core.Services.DataAccess.CashDrawer
{
    public class FileDataAccess : IFileDataAccess
    {
        public bool FileExist(string fileName)
        {
            var drInfoFile = new DirectoryInfo("c:\\ssi");
            var fileInfo = drInfoFile.GetFiles().ToList();
            // The == test is exact and case-sensitive, and subfolders are never searched.
            return fileInfo.Any(x => x.Name == fileName);
        }
    }
}
