/*
 * Serves GET /api/Terminal and passes the "target" and "message" query values to the terminal
 * service asynchronously. The HTTP status and body come straight from the service's response, so
 * this endpoint can answer with any status the service chooses. A terminal task cancelled by the
 * service becomes 408 through the base class wrapper.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Tallevio.CR.Agent.Core.Services;
using System;
using System.Threading.Tasks;

namespace Tallevio.CR.Agent.Api.Rest.Controllers
{
    [ApiController]
    [Route("/api/[controller]")]
    public class TerminalController : AbstractController
    {
        #region ATTRIBUTES

        private readonly ITerminalService _terminalService;

        #endregion

        #region CTOR

        public TerminalController(ITerminalService terminalService, ILoggerFactory loggerFactory)
            : base(loggerFactory.CreateLogger<TerminalController>())
        {
            _terminalService = terminalService ?? throw new ArgumentNullException(nameof(terminalService));
        }

        #endregion

        #region PUBLIC METHODS

        [HttpGet]
        public async Task<ActionResult> ForwardToTerminal([FromQuery(Name = "target")] string target, [FromQuery(Name = "message")] string message)
        {
            return await ExecuteRequestAndHandleAsync(async () =>
            {
                var response = await _terminalService.ForwardToTerminal(target, message);
                // StatusCode(int, object) uses the service's numeric code as the real HTTP status,
                // not only as part of the body.
                return StatusCode(response.ResponseCode, response.Message);
            });
        }

        #endregion
    }
}
