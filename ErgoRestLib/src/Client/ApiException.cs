using System;

namespace ErgoRestLib.Client
{
    /// <summary>
    /// Thrown by the API classes for a missing required parameter (400), an HTTP error status
    /// from the server, or a request that got no response (0).
    /// </summary>
    public class ApiException : Exception
    {
        /// <summary>
        /// The HTTP status code, 400 for a missing parameter, or 0 when no response arrived.
        /// </summary>
        public int ErrorCode { get; set; }

        /// <summary>
        /// What the caller handed in with the error, usually the response body.
        /// </summary>
        public object ErrorContent { get; private set; }

        public ApiException(int errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public ApiException(int errorCode, string message, object errorContent) : base(message)
        {
            ErrorCode = errorCode;
            ErrorContent = errorContent;
        }
    }
}
