/*
 * Plain data holders with no behavior: a device names its target and lists its supported modes, a
 * job pairs a target with string content and one mode, and a port carries only a name.
 */
using System.Collections.Generic;

namespace Tallevio.CR.Agent.Core.Domain
{
    public class PrintingDevice
    {
        public string Name { get; set; }

        public string PrintingTarget { get; set; }

        public IEnumerable<PrintingMode> SupportedModes { get; set; }
    }
    
    public class PrintingJob
    {
        public string PrintingTarget { get; set; }

        public string Base64PrintingContent { get; set; }

        public PrintingMode PrintingMode { get; set; }
    }

    public class PrintingPort
    {
        public string Name { get; set; }
    }
}
