/*
 * Exposes the current CId trader account together with ready status and a parameterless change
 * event.
 */
using System;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;

namespace Mobile.Domain.User
{
    public interface ICurrentTraderAccountProvider : IReadyStatusProvider
    {
        event Action CurrentTraderAccountChanged;
        ICIdTraderAccount CurrentTraderAccount { get; }
    }
}
