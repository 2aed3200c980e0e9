/*
 * Holds the fixed error texts for rejected printing, cash drawer and terminal requests. Every text
 * opens with the same "Cannot complete the operation" phrase, so only the trailing reason differs.
 * Being internal constants, they can be read only from inside this assembly.
 */
namespace Tallevio.CR.Agent.Core.Services.Constants
{
    internal static class ErrorMessages
    {
        internal const string InvalidPrintingRequestPayload = "Cannot complete the operation, invalid printing job payload";
        internal const string InvalidPrintingTargetMessage = "Cannot complete the operation, invalid printing target";
        internal const string InvalidPrintingModeMessage = "Cannot complete the operation, invalid printing mode";
        internal const string InvalidCashDrawerRequestPayload = "Cannot complete the operation, invalid cash drawer action payload";
        internal const string InvalidCashDrawerPortMessage = "Cannot complete the operation, invalid port";
        internal const string InvalidCashDrawerControlCodeMessage = "Cannot complete the operation, invalid control code";
        /// <summary>
        /// The previous message covers a bad control code value, while this one covers a control
        /// code whose format cannot be read.
        /// </summary>
        internal const string InvalidCashDrawerControlCodeSchemaMessage = "Cannot complete the operation, invalid control code format";
        internal const string InvalidCashDrawerInvalidTargetMessage = "Cannot complete the operation, invalid target";
        internal const string InvalidTerminalUriErrorMessage = "Cannot complete the operation, invalid terminal URI";
        internal const string InvalidTerminalMessageErrorMessage = "Cannot complete the operation, Invalid message format";
    }
}
