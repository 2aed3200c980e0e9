/*
 * Sends a terminal message as the query string of an HTTP GET and wraps the status code and body
 * in a TerminalResponse.
 */
using Tallevio.CR.Agent.Core.Domain;
using System.Net.Http;

namespace Tallevio.CR.Agent.Core.Services.DataAccess.PayPad
{
    public class PaypadClient : IPaypadClient
    {
        private readonly HttpClient _httpClient;

        public PaypadClient(HttpClient httpClient)
        {
            _httpClient = httpClient ?? throw new ArgumentNullException(nameof(httpClient));

        }

        public async Task<TerminalResponse> ForwardToPaypad(string uri, string message)
        {
            // Trailing slashes are trimmed before the message is appended as given, so a uri
            // ending in "/pay/" with message "a=1" requests ".../pay?a=1". Non-success statuses do
            // not throw; they come back in ResponseCode.
            var request = await _httpClient.GetAsync(uri.TrimEnd('/') + "?" + message);
            var response = new TerminalResponse
            {
                ResponseCode = (int)request.StatusCode,
                Message = await request.Content.ReadAsStringAsync()
            };

            return response;
        }
    }
}
