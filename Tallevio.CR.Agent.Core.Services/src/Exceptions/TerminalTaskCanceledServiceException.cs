namespace Tallevio.CR.Agent.Core.Services.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Defines an exception thrown when a request to the card terminal is canceled.
    /// </summary>
    public class TerminalTaskCanceledServiceException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TerminalTaskCanceledServiceException"/> class.
        /// </summary>
        public TerminalTaskCanceledServiceException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TerminalTaskCanceledServiceException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public TerminalTaskCanceledServiceException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TerminalTaskCanceledServiceException"/> class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception, or a null reference if no inner exception is specified.</param>
        public TerminalTaskCanceledServiceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TerminalTaskCanceledServiceException"/> class.
        /// </summary>
        /// <param name="info">The object that holds the serialized object data.</param>
        /// <param name="context">An object that describes the source or destination of the serialized stream.</param>
        protected TerminalTaskCanceledServiceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
