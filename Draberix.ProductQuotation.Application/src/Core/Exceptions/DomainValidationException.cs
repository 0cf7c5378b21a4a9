using System;

namespace Draberix.ProductQuotation.Core.Exceptions
{
    /// <summary>
    /// Input rejected before any service call; the message is shown to the user.
    /// </summary>
    public class DomainValidationException : Exception
    {
        public DomainValidationException(string message) : base(message)
        {
        }
    }
}
