/*
 * Event hub registered in the container under IAccountCreatedEventSource. Raise passes a created
 * account's arguments through the Raise extension to every AccountCreated subscriber.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using System;

namespace Mobile.Domain.Account.Events
{
    [Export(typeof(IAccountCreatedEventSource))]
    public class AccountCreatedEventSource : IAccountCreatedEventSource
    {
        public event Action<AccountCreatedEventArgs>? AccountCreated;

        public void Raise(AccountCreatedEventArgs accountCreatedEventArgs)
        {
            AccountCreated.Raise(accountCreatedEventArgs);
        }
    }
}
