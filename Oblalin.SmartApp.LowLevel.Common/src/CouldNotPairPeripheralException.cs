/*
 * Exception for a failed attempt to pair a peripheral. Its constructors forward an optional
 * message and inner exception to Exception.
 */
using System;

namespace Oblalin.SmartApp.LowLevel.Common
{
    public class CouldNotPairPeripheralException : Exception
    {

        public CouldNotPairPeripheralException()
        {
        }

        public CouldNotPairPeripheralException(string message)
            : base(message)
        {

        }

        public CouldNotPairPeripheralException(string message, Exception innerException)
            : base(message, innerException)
        {

        }
    }
}
