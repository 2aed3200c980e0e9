/*
 * Serves GET /api/Version, returning the version of the assembly that contains this controller,
 * wrapped in a Domain.Version object. Without a "using System" directive, the name Version here
 * resolves to that domain type.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Tallevio.CR.Agent.Api.Rest.Domain;
using System.Reflection;

namespace Tallevio.CR.Agent.Api.Rest.Controllers
{
    [ApiController]
    [Route("/api/[controller]")]
    public class VersionController : AbstractController
    {
        #region CTOR

        public VersionController(ILoggerFactory loggerFactory)
            : base(loggerFactory.CreateLogger<VersionController>())
        {
        }

        #endregion

        #region PUBLIC METHODS

        [HttpGet]
        public ActionResult<Version> GetApiVersion()
        {
            return ExecuteRequestAndHandle(() =>
            {
                var versionNumber = GetPackageVersion();
                var version = new Version { Number = versionNumber };
                return Ok(version);
            });
        }

        #endregion

        #region PRIVATE METHODS

        private static string GetPackageVersion()
        {
            var assembly = Assembly.GetExecutingAssembly();
            return assembly.GetName().Version.ToString();
        }

        #endregion
    }
}
