/*
 * Body returned for failed requests, with the status code and message.
 */
using System.Net;

namespace Tallevio.CR.Agent.Api.Rest.Domain
{
    public class HttpError
    {
        public HttpStatusCode StatusCode { get; set; }

        public string Message { get; set; }
    }
}
