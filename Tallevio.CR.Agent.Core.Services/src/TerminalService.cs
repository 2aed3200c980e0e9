/*
 * Validates a terminal request, decodes its Base64 payload to UTF-8 text and forwards it through
 * the Paypad client. Library exceptions that can arise along the way become the service's own
 * exception types.
 */
using Tallevio.CR.Agent.Core.Domain;
using Tallevio.CR.Agent.Core.Services.Constants;
using Tallevio.CR.Agent.Core.Services.DataAccess.PayPad;
using Tallevio.CR.Agent.Core.Services.Exceptions;
using System.Net.Http;
using System.Text;

namespace Tallevio.CR.Agent.Core.Services
{
    public class TerminalService : ITerminalService
    {
        private readonly IPaypadClient _paypadClient;

        public TerminalService(IPaypadClient paypadClient)
        {
            _paypadClient = paypadClient ?? throw new ArgumentNullException(nameof(paypadClient));
        }

        public async Task<TerminalResponse> ForwardToTerminal(string target, string base64Message)
        {
            try
            {
                // Only absolute, well-formed URIs pass, so a relative path is rejected before
                // anything is sent.
                if (!Uri.IsWellFormedUriString(target, UriKind.Absolute))
                {
                    throw new InvalidArgumentServiceException(ErrorMessages.InvalidTerminalUriErrorMessage);
                }

                if (string.IsNullOrEmpty(base64Message))
                {
                    throw new InvalidArgumentServiceException(ErrorMessages.InvalidTerminalMessageErrorMessage);
                }

                // For example, "YT0x" decodes to "a=1", which PaypadClient then appends as the
                // query string.
                var bytes = Convert.FromBase64String(base64Message);
                var message = Encoding.UTF8.GetString(bytes);

                return await _paypadClient.ForwardToPaypad(target, message);
            }
            catch (FormatException e)
            {
                // Bad Base64 from the decode step lands here and keeps the original as the inner
                // exception.
                throw new InvalidArgumentServiceException(ErrorMessages.InvalidTerminalMessageErrorMessage, e);
            }
            catch (HttpRequestException e)
            {
                // HttpClient connection failures keep the target in the message and the original
                // exception as the inner one.
                throw new TerminalConnectionServiceException("Card terminal request to address " + target + " failed.", e);
            }
            catch (TaskCanceledException e)
            {
                // HttpClient reports a timeout as TaskCanceledException, so timeouts land here as
                // well as explicit cancellation.
                throw new TerminalTaskCanceledServiceException("Card terminal request to address " + target + " failed due to the task being canceled.", e);
            }
           
        }
    }
}
