using System;

namespace VALRETEC {
    /// <summary>
    /// Kind of failure an <c>ApiException</c> reports.
    /// </summary>
    public enum ErrorType {
        None = 0,
        /// <summary>
        /// A customer or carrier account was refused.
        /// </summary>
        Unlicensed = 1
    }

    /// <summary>
    /// Failure reported back to the caller of an API, carrying its message and kind.
    /// </summary>
    public class ApiException : Exception {
        public ApiException(string message) : this(message, ErrorType.None) {
        }

        public ApiException(string message, ErrorType errorType) : base(message) {
            ErrorType = errorType;
        }

        public ErrorType ErrorType { get; }
    }
}
