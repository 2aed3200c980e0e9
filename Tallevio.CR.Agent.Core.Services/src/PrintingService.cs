/*
 * Checks print jobs against the list of known devices and hands accepted ones to a printer built
 * by the factory. The device list joins the installed printers, which allow RawText and Windows,
 * with six fixed port names, which allow Direct and Dos. A job must name a listed target and one
 * of that target's modes. Content arrives as Base64 and is decoded to UTF-8 text before printing.
 */
using Tallevio.CR.Agent.Core.Domain;
using Tallevio.CR.Agent.Core.Services.Constants;
using Tallevio.CR.Agent.Core.Services.DataAccess.Printing;
using Tallevio.CR.Agent.Core.Services.DataAccess.Station;
using Tallevio.CR.Agent.Core.Services.Exceptions;
using System.Text;

namespace Tallevio.CR.Agent.Core.Services
{
    public class PrintingService : IPrintingService
    {
        private readonly IWorkStationStore _workStationStore;
        private readonly IPrinterFactory _printerFactory;

        public PrintingService(IWorkStationStore workStationStore, IPrinterFactory printerFactory)
        {
            _workStationStore = workStationStore ?? throw new ArgumentNullException(nameof(workStationStore));
            _printerFactory = printerFactory ?? throw new ArgumentNullException(nameof(printerFactory));
        }

        public void CreatePrintingJob(PrintingJob printingJob)
        {
            if (printingJob == null)
            {
                throw new InvalidArgumentServiceException(ErrorMessages.InvalidPrintingRequestPayload);
            }

            // ToDictionary throws ArgumentException if two devices share a target, for instance an
            // installed printer named like one of the fixed ports. A null job target makes the
            // lookup below throw ArgumentNullException.
            var devicesByTarget = GetPrintingDevices().ToDictionary(k => k.PrintingTarget, v => v);

            if (!devicesByTarget.ContainsKey(printingJob.PrintingTarget))
            {
                throw new InexistentItemServiceException(ErrorMessages.InvalidPrintingTargetMessage);
            }

            if (!devicesByTarget[printingJob.PrintingTarget].SupportedModes.Contains(printingJob.PrintingMode))
            {
                throw new InvalidArgumentServiceException(ErrorMessages.InvalidPrintingModeMessage);
            }

            // Invalid Base64 throws FormatException here, and this method does not translate it
            // into a service exception.
            var bytes = Convert.FromBase64String(printingJob.Base64PrintingContent);
            var textToPrint = Encoding.UTF8.GetString(bytes);

            _printerFactory.GetPrinter(printingJob).Print(textToPrint);
        }

        public IEnumerable<PrintingDevice> GetPrintingDevices()
        {
            var result = _workStationStore.GetPrintingDevices().ToList();

            result.AddRange(GetPrintingPorts().Select(p =>
            new PrintingDevice
            {
                Name = p.Name,
                PrintingTarget = p.Name,
                SupportedModes = new List<PrintingMode>
                {
                    PrintingMode.Direct,
                    PrintingMode.Dos
                }
            }));

            return result;
        }

        /// <summary>
        /// Lists every PrintingMode name, whether or not any device offers that mode.
        /// </summary>
        public string[] GetPrintingModes() => Enum.GetNames(typeof(PrintingMode));

        /// <summary>
        /// The port list is fixed and not probed, so these names appear even where the machine has
        /// no such port. The missing port only shows up as an error when printing is tried.
        /// </summary>
        public IEnumerable<PrintingPort> GetPrintingPorts() => new List<PrintingPort>
        {
            new PrintingPort
            {
                Name = "LPT1"
            },
            new PrintingPort
            {
                Name = "LPT2"
            },
            new PrintingPort
            {
                Name = "COM1"
            },
            new PrintingPort
            {
                Name = "COM2"
            },
            new PrintingPort
            {
                Name = "COM3"
            },
            new PrintingPort
            {
                Name = "COM4"
            }
        };
    }
}
