/*
 * Wraps an inner exception with a message and keeps a caller-supplied class name in a read-only
 * property.
 */
using System;

namespace Evdevio.Exception {

    public class PharmException : System.Exception {
        public string ExceptionClassName { get; }
        
        public PharmException(string className, string exceptionMessage, System.Exception exception)
            : base(exceptionMessage, exception) {
            this.ExceptionClassName = className;
         }

        

    }
}
