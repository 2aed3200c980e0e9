namespace Tallevio.CR.Agent.Api.Rest.Exceptions
{
    using System;
    using System.Net;

    /// <summary>
    /// Defines an exception that carries the HTTP status a failed request answers with.
    /// </summary>
    public class HttpException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HttpException"/> class.
        /// </summary>
        /// <param name="statusCode">The HTTP status of the response.</param>
        /// <param name="message">The message that describes the error.</param>
        public HttpException(HttpStatusCode statusCode, string message)
            : base(message)
        {
            StatusCode = statusCode;
        }

        /// <summary>
        /// Gets the HTTP status of the response.
        /// </summary>
        public HttpStatusCode StatusCode { get; }
    }
}
