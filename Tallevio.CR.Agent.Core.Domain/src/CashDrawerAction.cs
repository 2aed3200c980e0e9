/*
 * Plain data holder that pairs a control code with a target name and its addressing mode.
 */
namespace Tallevio.CR.Agent.Core.Domain
{
    public class CashDrawerAction
    {
        public TargetMode TargetMode { get; set; }

        public string TargetName { get; set; }

        public string ControlCode { get; set; }
    }
}
