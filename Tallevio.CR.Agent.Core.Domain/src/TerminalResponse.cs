/*
 * Plain holder that pairs a numeric response code with a text message.
 */
namespace Tallevio.CR.Agent.Core.Domain
{
    public class TerminalResponse
    {
        public int ResponseCode { get; set; }

        public string Message { get; set; }
    }
}
