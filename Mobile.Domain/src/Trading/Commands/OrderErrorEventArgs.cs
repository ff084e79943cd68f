using System;
using Mobile.Domain.Connection;

namespace Mobile.Domain.Trading.Commands
{
    /// <summary>
    /// Why a trade command failed.
    /// </summary>
    public class OrderErrorEventArgs : EventArgs
    {
        public OrderErrorEventArgs(Error error)
        {
            Error = error;
        }

        public Error Error { get; }
    }
}
