/*
 * Raised when recipient files cannot be found or read; it carries no inner exception.
 */
using System;

namespace Intel.Security.Erm.Common.Client.NK2
{
    public class NK2FileLoadingException : Exception
    {
        public NK2FileLoadingException()
            : base()
        {
        }
    }
}
