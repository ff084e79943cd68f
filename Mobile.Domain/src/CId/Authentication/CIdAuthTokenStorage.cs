/*
 * Keeps one auth token string per trader account in memory and logs each set, read and clear with
 * the account's login. Accounts are matched by login, plant id and environment rather than by
 * object identity, so two separate account objects with the same values share one stored token.
 * Setting a token for an account that already has one replaces it.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.CId.Account;

namespace Mobile.Domain.CId.Authentication;

[Export(typeof(ICIdAuthTokenStorage))]
public sealed class CIdAuthTokenStorage : ICIdAuthTokenStorage
{
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CIdAuthTokenStorage));
    /// <summary>
    /// The custom comparer makes the dictionary key on account values, so a token set through one
    /// account instance can be read through another equal one.
    /// </summary>
    private readonly Dictionary<ICIdTraderAccount, string> _authTokens = new(new CIdTraderAccountEqualityComparer());

    public void SetAuthToken(ICIdTraderAccount cIdTraderAccount, string authToken)
    {
        _logger.Info($"QA: Connection Token was set {cIdTraderAccount.TraderLogin}.");
        // The indexer assignment overwrites any existing token for an equal account, where Add
        // would throw.
        _authTokens[cIdTraderAccount] = authToken;
    }

    public string? GetAuthToken(ICIdTraderAccount cIdTraderAccount)
    {
        _logger.Info($"QA: Connection Token was read for {cIdTraderAccount.TraderLogin}.");
        return _authTokens.GetItemOrDefault(cIdTraderAccount);
    }

    public void ClearAuthToken(ICIdTraderAccount cIdTraderAccount)
    {
        _logger.Info($"QA: Connection Token was cleared for {cIdTraderAccount.TraderLogin}.");
        // Removing an account that has no token does nothing and does not throw.
        _authTokens.Remove(cIdTraderAccount);
    }

    private sealed class CIdTraderAccountEqualityComparer : IEqualityComparer<ICIdTraderAccount>
    {
        public bool Equals(ICIdTraderAccount account1, ICIdTraderAccount account2)
        {
            if (ReferenceEquals(account1, account2))
            {
                return true;
            }

            if (account1 == null) return false;
            if (account2 == null) return false;
            // Accounts of different concrete types never match, even when their login, plant id
            // and environment are the same.
            if (account1.GetType() != account2.GetType()) return false;

            return 
                account1.TraderLogin == account2.TraderLogin &&
                account1.PlantId == account2.PlantId &&
                account1.Environment == account2.Environment;
        }

        public int GetHashCode(ICIdTraderAccount account)
        {
            // The hash uses the same three fields that Equals compares, so accounts that compare
            // equal always produce the same hash.
            return HashCode.Combine(account.TraderLogin, account.PlantId, account.Environment);
        }
    }
}
