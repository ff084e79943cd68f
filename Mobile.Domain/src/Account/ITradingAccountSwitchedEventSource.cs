/*
 * Signals that the active trading account has changed to another one.
 */
using System;

namespace Mobile.Domain.Account
{
    public interface ITradingAccountSwitchedEventSource
    {
        event Action? AccountSwitched;
    }
}
