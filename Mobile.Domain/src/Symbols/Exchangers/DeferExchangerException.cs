/*
 * Exception type for defer-exchanger errors, built from a message marked NotNull.
 */
using System;
using JetBrains.Annotations;

namespace Mobile.Domain.Symbols.Exchangers
{
    public class DeferExchangerException: Exception
    {
        public DeferExchangerException([NotNull]string message)
            :base(message)
        {
        }
    }
}
