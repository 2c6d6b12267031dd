/*
 * An exception type that adds nothing to Exception but a message constructor.
 */
using System;

namespace Cal6320WinApp
{
    public class UnitConfigReaderExeption : Exception
    {
        public UnitConfigReaderExeption(string message) : base(message) { }
    }
}
