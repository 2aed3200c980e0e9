/*
 * Plain holder that carries a single name value and has no behavior.
 */
namespace Tallevio.CR.Agent.Core.Domain
{
    public class HostInformation
    {
        public string Name { get; set; }
    }
}
