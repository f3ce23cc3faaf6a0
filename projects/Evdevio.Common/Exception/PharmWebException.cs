/*
 * Wraps an inner exception and message together with an HTTP status code and a WebExceptionStatus,
 * both supplied by the caller and read-only after construction.
 */
using System;
using System.Net;

namespace Evdevio.Exception {

    public class PharmWebException : System.Exception {

        public HttpStatusCode StatusCode { get; }
        public WebExceptionStatus ExceptionStatus { get; }
        public PharmWebException(HttpStatusCode statusCode, WebExceptionStatus exceptionStatus, string exceptionMessage, System.Exception exception)
            : base(exceptionMessage,exception) {
            this.StatusCode = statusCode;
            this.ExceptionStatus = exceptionStatus;
        }
    }
}
