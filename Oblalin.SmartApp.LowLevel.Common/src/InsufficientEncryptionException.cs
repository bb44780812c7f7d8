/*
 * Exception for an operation refused because the link lacks sufficient encryption. Its
 * constructors forward an optional message and inner exception to Exception.
 */
using System;
namespace Oblalin.SmartApp.LowLevel.Common
{
    public class InsufficientEncryptionException : Exception
    {
        public InsufficientEncryptionException()
        {
        }
        public InsufficientEncryptionException(string message)
            : base(message)
        {

        }
        public InsufficientEncryptionException(string message, Exception innerException)
            : base(message, innerException)
        {

        }
    }
}
