/*
 * Body returned by the version endpoint, holding the version text.
 */
namespace Tallevio.CR.Agent.Api.Rest.Domain
{
    public class Version
    {
        public string Number { get; set; }
    }
}
