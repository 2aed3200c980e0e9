/*
 * Exception filter that replaces the failed action's result with an HttpError body. An
 * HttpException keeps its own status and message. Any other exception becomes a 500 with a fixed
 * message, so the exception's text is not sent to the client. Setting ExceptionHandled stops the
 * framework from handling the exception any further.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Tallevio.CR.Agent.Api.Rest.Domain;
using Tallevio.CR.Agent.Api.Rest.Exceptions;

namespace Tallevio.CR.Agent.Api.Rest.Filters
{
    public class ActionExceptionFilter : IExceptionFilter
    {
        #region IExceptionFilter

        public void OnException(ExceptionContext context)
        {
            if (context.Exception is HttpException httpException)
            {
                context.Result = new ObjectResult(new HttpError
                {
                    StatusCode = httpException.StatusCode,
                    Message = httpException.Message
                })
                {
                    // The ObjectResult's status sets the actual HTTP response code; the StatusCode
                    // inside HttpError only shows up in the body.
                    StatusCode = (int)httpException.StatusCode
                };
            }
            else
            {
                // Reached for exceptions that did not pass through the controllers' HandleError,
                // which wraps everything it catches in HttpException.
                context.Result = new ObjectResult(new HttpError
                {
                    StatusCode = System.Net.HttpStatusCode.InternalServerError,
                    Message = "The operation cannot be completed, Internal error"
                })
                {
                    StatusCode = StatusCodes.Status500InternalServerError
                };
            }

            // flagging exception as handled so that
            // consumers of context.Result do not cause
            // the exception to be rethrown
            context.ExceptionHandled = true;
        }

        #endregion
    }
}
