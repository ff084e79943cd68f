/*
 * Finds loginable linked accounts by trader login, optionally narrowed by plant, by environment
 * and plant, or by broker name. It also lists them as repository items, with readiness and
 * per-account update events.
 */
using Core.BrokerConfiguration;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Filtering;
using System;
using System.Linq;

namespace Mobile.Domain.Repositories.Account
{
    public interface ILoginableLinkedAccountRepository : IReadyStatusProvider
    {
        event Action<ICIdTraderAccount> AccountUpdated;
        /// <summary>
        /// Each lookup overload returns null when no account matches.
        /// </summary>
        ICIdTraderAccount? FindTraderAccount(long traderLogin);
        ICIdTraderAccount? FindTraderAccount(long traderLogin, string plantId);
        ICIdTraderAccount? FindTraderAccount(long traderLogin, string environment, string plantId);
        ICIdTraderAccount? FindTraderAccount(string brokerName, long traderLogin);
        IRepositoryItems<ICIdTraderAccount> Accounts { get; }
    }
}
