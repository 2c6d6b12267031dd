/*
 * An application exception whose only constructor sets a fixed message: an asynchronous operation
 * is already running.
 */
using System;

namespace Cal6320WinApp
{
    public class AlreadyRunningException : System.ApplicationException
    {
        public AlreadyRunningException() : base("Asynchronous operation already running") { }
    }
}
