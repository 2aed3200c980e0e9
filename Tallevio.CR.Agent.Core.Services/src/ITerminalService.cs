using Tallevio.CR.Agent.Core.Domain;

namespace Tallevio.CR.Agent.Core.Services
{
    /// <summary>
    /// Forwards a base64 message to a named terminal target and returns its response.
    /// </summary>
    public interface ITerminalService
    {
        Task<TerminalResponse> ForwardToTerminal(string target, string base64Message);
    }
}
