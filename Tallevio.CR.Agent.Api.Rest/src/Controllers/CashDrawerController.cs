/*
 * Exposes POST /api/CashDrawer/actions, which hands the request body to the cash drawer service
 * and answers 204 No Content once the service call returns. Service exceptions become HTTP errors
 * through the base class wrapper.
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
    public class CashDrawerController : AbstractController
    {
        #region ATTRIBUTES

        private readonly ICashDrawerService _cashDrawerService;

        #endregion

        #region CTOR

        /// <summary>
        /// The logger takes this controller's type as its category; a null service fails at
        /// construction rather than on the first request.
        /// </summary>
        public CashDrawerController(ICashDrawerService cashDrawerService, ILoggerFactory loggerFactory)
            : base(loggerFactory.CreateLogger<CashDrawerController>())
        {
            _cashDrawerService = cashDrawerService ?? throw new ArgumentNullException(nameof(cashDrawerService));
        }

        #endregion

        #region PUBLIC METHODS

        [HttpPost]
        [Route("actions")]
        public ActionResult OpenCashDrawer([FromBody] CashDrawerAction cashDrawerAction)
        {
            return ExecuteRequestAndHandle(() =>
            {
                _cashDrawerService.ExecuteCashDrawerAction(cashDrawerAction);
                // Reached only if the service call did not throw.
                return NoContent();
            });
        }

        #endregion
    }
}
