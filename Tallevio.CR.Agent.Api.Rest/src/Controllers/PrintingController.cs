/*
 * Routes printing requests under /api/Printing to the printing service. Three GET endpoints
 * (devices, ports, modes) return 200 with the service's data. POST jobs submits a print job from
 * the request body and answers 204. Each action runs through the base class wrapper, so a service
 * exception becomes an HTTP error: 404 for a missing item, 400 for an invalid argument, 500
 * otherwise.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Tallevio.CR.Agent.Core.Domain;
using Tallevio.CR.Agent.Core.Services;
using System;
using System.Collections.Generic;

namespace Tallevio.CR.Agent.Api.Rest.Controllers
{
    [ApiController]
    [Route("/api/[controller]")]
    public class PrintingController : AbstractController
    {
        #region ATTRIBUTES

        private readonly IPrintingService _printingService;

        #endregion

        #region CTOR

        public PrintingController(IPrintingService printingService, ILoggerFactory loggerFactory)
            : base(loggerFactory.CreateLogger<PrintingController>())
        {
            _printingService = printingService ?? throw new ArgumentNullException(nameof(printingService));
        }

        #endregion

        #region PUBLIC METHODS

        [HttpGet]
        [Route("devices")]
        public ActionResult<IEnumerable<PrintingDevice>> GetPrintingDevices()
        {
            return ExecuteRequestAndHandle(() =>
            {
                var printingDevices = _printingService.GetPrintingDevices();
                return Ok(printingDevices);
            });
        }

        [HttpGet]
        [Route("ports")]
        public ActionResult<IEnumerable<PrintingPort>> GetPrintingPorts()
        {
            return ExecuteRequestAndHandle(() =>
            {
                var printingPorts = _printingService.GetPrintingPorts();
                return Ok(printingPorts);
            });
        }

        /// <summary>
        /// Modes are plain strings, unlike devices and ports, which come back as domain objects.
        /// </summary>
        [HttpGet]
        [Route("modes")]
        public ActionResult<string[]> GetPrintingModes()
        {
            return ExecuteRequestAndHandle(() =>
            {
                var printingModes = _printingService.GetPrintingModes();
                return Ok(printingModes);
            });
        }

        /// <summary>
        /// The job is passed to the service exactly as bound from the body. The endpoint returns no
        /// job identifier, only 204 on success.
        /// </summary>
        [HttpPost]
        [Route("jobs")]
        public ActionResult CreatePrintingJob([FromBody] PrintingJob printingJob)
        {
            return ExecuteRequestAndHandle(() =>
            {
                _printingService.CreatePrintingJob(printingJob);
                return NoContent();
            });
        }

        #endregion
    }
}
