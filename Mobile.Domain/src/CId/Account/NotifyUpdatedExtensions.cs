/*
 * Re-raises a trader account's parameterless Updated event as UpdatedWithSender, carrying the
 * account itself. The wrapper subscribes when it is constructed and unsubscribes in Dispose. Until
 * then, the account's event keeps the wrapper reachable.
 */
using Core.Tools.Extensions;

using System;

namespace Mobile.Domain.CId.Account
{
    public static class NotifyUpdatedExtensions
    {
        public static NotifyUpdatedWithSenderWrapper AsUpdatedWithSender(this ICIdTraderAccount cidTraderAccount)
        {
            return new NotifyUpdatedWithSenderWrapper(cidTraderAccount);
        }
    }

    public sealed class NotifyUpdatedWithSenderWrapper : IDisposable
    {
        private readonly ICIdTraderAccount _cidTraderAccount;

        public NotifyUpdatedWithSenderWrapper(ICIdTraderAccount cidTraderAccount)
        {
           _cidTraderAccount = cidTraderAccount;
           _cidTraderAccount.Updated += OnUpdated;
        }

        public event Action<ICIdTraderAccount> UpdatedWithSender;

        private void OnUpdated()
        {
            UpdatedWithSender.Raise(_cidTraderAccount);
        }

        /// <summary>
        /// Dispose only detaches from the account; handlers attached to UpdatedWithSender are not
        /// removed.
        /// </summary>
        public void Dispose()
        {
            _cidTraderAccount.Updated -= OnUpdated;
        }
    }
}
