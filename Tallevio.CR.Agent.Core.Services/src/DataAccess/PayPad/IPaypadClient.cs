using Tallevio.CR.Agent.Core.Domain;

namespace Tallevio.CR.Agent.Core.Services.DataAccess.PayPad
{
    /// <summary>
    /// Sends a message to a payment pad at a URI and returns its response.
    /// </summary>
    public interface IPaypadClient
    {
        Task<TerminalResponse> ForwardToPaypad(string uri, string message);
    }
}
