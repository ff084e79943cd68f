/*
 * default(OrderErrorType) is Revert, value 0, not None, which is listed last.
 */
using System;

namespace Mobile.Domain.Application.Events.Simple
{
    public enum OrderErrorType
    {
        Revert,
        NoMoney,
        None,
    }
}
