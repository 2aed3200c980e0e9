namespace Tallevio.CR.Agent.Core.Services.DataAccess.CashDrawer
{
    /// <summary>
    /// Contract for a yes-or-no check on whether a named file exists.
    /// </summary>
    public interface IFileDataAccess
    {
        bool FileExist(string fileName);
    }
}
