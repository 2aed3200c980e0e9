namespace Tallevio.CR.Agent.Core.Services.DataAccess.Printing
{
    /// <summary>
    /// Contract for a printer that outputs a given string of text.
    /// </summary>
    public interface IPrinter
    {
        void Print(string textToPrint); 
    }
}
