/*
 * Exception for a failed attempt to connect to a peripheral. Its three constructors pass an
 * optional message and inner exception straight to Exception.
 */
using System;

namespace Oblalin.SmartApp.LowLevel.Common
{
    public class CouldNotConnectToPeripheralException : Exception
    {
        public CouldNotConnectToPeripheralException()
        {
        }

        public CouldNotConnectToPeripheralException(string message)
            : base(message)
        {
        }

        public CouldNotConnectToPeripheralException(string message, Exception innerException)
            : base(message, innerException)
        {

        }
    }
}
