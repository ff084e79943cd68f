/*
 * Lets a caller hand over trader accounts to cache and drop one by its pellaroTraderAccountId. The
 * ExistingAccountsAreUpdated event carries no data.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Instrumentation;
using Core.Tools.Threading;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.CId.Linking;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Services;
using Mobile.Domain.Time;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Mobile.Domain.Repositories.Account
{
    public interface ICachedTraderAccountsFromAllBrokersRepository
    {
        event Action ExistingAccountsAreUpdated;
        void SetCachedTraderAccounts(IReadOnlyCollection<ICIdTraderAccount> accounts);

        /// <summary>
        /// The account is named by its pellaroTraderAccountId, a long, rather than by an account
        /// object.
        /// </summary>
        void RemoveAccount(long pellaroTraderAccountId);
    }
}
