/*
 * Exposes the currently linked CId trader account through a value source rather than a plain
 * property.
 */
using Mobile.Domain.CId.Account;
using Mobile.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.User;
using System;
using System.Linq;

namespace Mobile.Domain.CId.EmailAlerts
{
    public interface ICurrentLinkedAccountProvider
    {
        IValueSource<ICIdTraderAccount> CurrentLinkedAccount { get; }
    }
}
