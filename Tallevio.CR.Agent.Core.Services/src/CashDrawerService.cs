/*
 * Validates a cash drawer request, then has the factory build the matching drawer and open it. A
 * Port request must name a target that passes one of CashDrawerHelper's COM or LPT checks and must
 * carry a control code. That code is converted in place before the factory reads it. Every other
 * mode must name a target that IFileDataAccess reports as existing. Each failed check throws
 * InvalidArgumentServiceException with its own message.
 */
using Tallevio.CR.Agent.Core.Domain;
using Tallevio.CR.Agent.Core.Services.Constants;
using Tallevio.CR.Agent.Core.Services.DataAccess.CashDrawer;
using Tallevio.CR.Agent.Core.Services.DataAccess.CashDrawer.Utils;
using Tallevio.CR.Agent.Core.Services.Exceptions;

namespace Tallevio.CR.Agent.Core.Services
{
    public class CashDrawerService : ICashDrawerService
    {
        private readonly ICashDrawerFactory _cashDrawerFactory;
        private readonly IFileDataAccess _fileService;

        public CashDrawerService(ICashDrawerFactory cashDrawerFactory,  IFileDataAccess fileService)
        {
            _cashDrawerFactory = cashDrawerFactory ?? throw new ArgumentNullException(nameof(cashDrawerFactory));
            _fileService = fileService ?? throw new ArgumentNullException(nameof(fileService));
        }

        public void ExecuteCashDrawerAction(CashDrawerAction cashDrawerAction)
        {
            if (cashDrawerAction == null)
            {
                throw new InvalidArgumentServiceException(ErrorMessages.InvalidCashDrawerRequestPayload);
            }

            if (cashDrawerAction.TargetMode == TargetMode.Port)
            {
                if (!CashDrawerHelper.ValueIsCOMPort(cashDrawerAction.TargetName) &&
                    !CashDrawerHelper.ValueIsLPTPort(cashDrawerAction.TargetName))
                {
                    throw new InvalidArgumentServiceException(ErrorMessages.InvalidCashDrawerPortMessage);
                }

                if (!string.IsNullOrEmpty(cashDrawerAction.ControlCode))
                {
                    // The request's code is overwritten with the converted form, so this must
                    // happen before GetCashDrawer, which passes ControlCode on to the port drawer.
                    cashDrawerAction.ControlCode = ParseControlCodeToAscii(cashDrawerAction.ControlCode);
                }
                else
                {
                    throw new InvalidArgumentServiceException(ErrorMessages.InvalidCashDrawerControlCodeMessage);
                }
            }
            else if (!_fileService.FileExist(cashDrawerAction.TargetName))
            {
                // File mode and any other non-Port mode are checked here. An unknown mode that
                // names an existing file passes this check, and the factory then rejects it with
                // NotImplementedException.
                throw new InvalidArgumentServiceException(ErrorMessages.InvalidCashDrawerInvalidTargetMessage);
            }

            _cashDrawerFactory.GetCashDrawer(cashDrawerAction).OpenCashDrawer();
        }

        private string ParseControlCodeToAscii(string controlCode)
        {
            string result = CashDrawerHelper.ControlCodeToAscii(controlCode);
            // A null or empty conversion result marks a code that does not fit the expected
            // schema.
            if (string.IsNullOrEmpty(result))
            {
                throw new InvalidArgumentServiceException(ErrorMessages.InvalidCashDrawerControlCodeSchemaMessage);
            }
            return result;
        }
    }
}
