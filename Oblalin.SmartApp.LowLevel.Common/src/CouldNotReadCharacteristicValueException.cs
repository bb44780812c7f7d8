/*
 * Exception for a characteristic value that could not be read. Its three constructors forward an
 * optional message and inner exception to the base Exception.
 */
using System;

namespace Oblalin.SmartApp.LowLevel.Common
{
    public class CouldNotReadCharacteristicValueException : Exception
    {

        public CouldNotReadCharacteristicValueException()
        {
        }

        public CouldNotReadCharacteristicValueException(string message)
            : base(message)
        {

        }

        public CouldNotReadCharacteristicValueException(string message, Exception innerException)
            : base(message, innerException)
        {

        }
    }
}
