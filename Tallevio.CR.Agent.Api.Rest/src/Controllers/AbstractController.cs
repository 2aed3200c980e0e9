/*
 * Base class for the REST controllers that runs each action's body inside a wrapper which logs
 * entry and exit at debug level and turns any thrown exception into an HttpException carrying an
 * HTTP status. The generic overloads store the delegate's return value in a captured local and
 * pass a wrapping lambda to the non-generic overloads, so every call ends up in the single
 * try/catch that calls HandleError. HandleError throws on every path. A failed request therefore
 * never returns a value from these methods.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Tallevio.CR.Agent.Api.Rest.Exceptions;
using Tallevio.CR.Agent.Core.Services;
using Tallevio.CR.Agent.Core.Services.Exceptions;
using System;
using System.Net;
using System.Threading.Tasks;

namespace Tallevio.CR.Agent.Api.Rest.Controllers
{
    public abstract class AbstractController : ControllerBase
    {
        #region CTOR

        public AbstractController(ILogger logger)
        {
            Logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        #endregion

        #region PROPERTIES

        protected ILogger Logger { get; private set; }

        #endregion

        #region PROTECTED METHODS

        protected TOut ExecuteRequestAndHandle<TOut>(Func<TOut> requestExecutor)
        {
            // Only read after the inner call returns normally; if the delegate fails, HandleError
            // throws first, so this default is never handed back to the caller.
            TOut result = default;

            // Logged outside the try, so a failure skips the matching "Leaving" line; the inner
            // overload logs again under the wrapping lambda's name.
            Logger.LogDebug($"Entering: {requestExecutor.Method.Name}");

            ExecuteRequestAndHandle(() =>
            {
                result = requestExecutor();
            });

            Logger.LogDebug($"Leaving: {requestExecutor.Method.Name}");
            return result;
        }

        protected async Task<TOut> ExecuteRequestAndHandleAsync<TOut>(Func<Task<TOut>> requestExecutor)
        {
            TOut result = default;

            Logger.LogDebug($"Entering: {requestExecutor.Method.Name}");

            await ExecuteRequestAndHandleAsync(async () =>
            {
                result = await requestExecutor();
            });

            Logger.LogDebug($"Leaving: {requestExecutor.Method.Name}");
            return result;
        }

        protected async Task ExecuteRequestAndHandleAsync(Func<Task> requestExecutor)
        {
            try
            {
                Logger.LogDebug($"Entering: {requestExecutor.Method.Name}");
                await requestExecutor();
                Logger.LogDebug($"Leaving: {requestExecutor.Method.Name}");
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        protected void ExecuteRequestAndHandle(Action requestExecutor)
        {
            try
            {
                Logger.LogDebug($"Entering: {requestExecutor.Method.Name}");
                requestExecutor();
                Logger.LogDebug($"Leaving: {requestExecutor.Method.Name}");
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// Maps service exception types to statuses: missing item 404, invalid argument 400,
        /// terminal connection 404, terminal task cancelled 408, anything else 500.
        /// </summary>
        private void HandleError(Exception ex)
        {
            if (ex is InexistentItemServiceException)
            {
                Logger.LogInformation(ex.Message);
                throw new HttpException(HttpStatusCode.NotFound, ex.Message);
            }

            if (ex is InvalidArgumentServiceException)
            {
                Logger.LogInformation(ex.Message);
                throw new HttpException(HttpStatusCode.BadRequest, ex.Message);
            }

            if (ex is TerminalConnectionServiceException)
            {
                Logger.LogInformation(ex.Message);
                throw new HttpException(HttpStatusCode.NotFound, ex.Message);
            }

            // Logged as an error rather than information, unlike the three client-side cases
            // above.
            if (ex is TerminalTaskCanceledServiceException)
            {
                Logger.LogError(ex.Message);
                throw new HttpException(HttpStatusCode.RequestTimeout, ex.Message);
            }

            // Only this branch logs the full exception with its stack trace, and the client gets a
            // fixed message instead of the original one.
            Logger.LogError(ex, ex.Message);
            throw new HttpException(HttpStatusCode.InternalServerError, "Could not complete the operation, unhandled error");
        }

        #endregion
    }
}
