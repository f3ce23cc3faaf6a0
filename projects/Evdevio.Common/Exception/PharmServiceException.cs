/*
 * Exception that carries a ready PharmServiceResult along with its message and cause, so a catch
 * block can report that result as it stands instead of building a new one.
 */
using Evdevio.Args;
using System;


namespace Evdevio.Exception
{
    public class PharmServiceException : System.Exception
    {
        public PharmServiceResult PharmServiceResult { get; }

        public PharmServiceException ( PharmServiceResult pharmServiceResult, string exceptionMessage, System.Exception exception)
         : base (exceptionMessage, exception)
        {
            this.PharmServiceResult = pharmServiceResult;
        }

    }
}
