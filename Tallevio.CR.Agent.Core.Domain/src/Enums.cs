/*
 * Declares two enumerations: how a target is addressed, and the available printing modes.
 */
namespace Tallevio.CR.Agent.Core.Domain
{
    public enum TargetMode 
    { 
        Port, 
        File 
    }

    public enum PrintingMode 
    { 
        Direct, 
        Dos, 
        RawText, 
        Windows 
    }
}
