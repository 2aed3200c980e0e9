/*
 * Serves GET /api/Host/info, returning 200 with whatever the host service reports about the
 * machine. The base class wrapper logs the call and turns service exceptions into HTTP errors.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Tallevio.CR.Agent.Core.Domain;
using Tallevio.CR.Agent.Core.Services;
using System;

namespace Tallevio.CR.Agent.Api.Rest.Controllers
{
    [ApiController]
    [Route("/api/[controller]")]
    public class HostController : AbstractController
    {
        #region ATTRIBUTES

        private readonly IHostService _hostService;

        #endregion

        #region CTOR

        /// <summary>
        /// A null host service throws here, so a bad dependency setup shows up when the controller
        /// is built.
        /// </summary>
        public HostController(IHostService hostService, ILoggerFactory loggerFactory)
            : base(loggerFactory.CreateLogger<HostController>())
        {
            _hostService = hostService ?? throw new ArgumentNullException(nameof(hostService));
        }

        #endregion

        #region PUBLIC METHODS

        [HttpGet]
        [Route("info")]
        public ActionResult<HostInformation> GetHostInformation()
        {
            return ExecuteRequestAndHandle(() =>
            {
                var hostInfo = _hostService.GetHostInformation();
                return Ok(hostInfo);
            });
        }

        #endregion
    }
}
