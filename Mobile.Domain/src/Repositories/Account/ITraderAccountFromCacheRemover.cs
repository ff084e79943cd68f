/*
 * Removes a cached trader account given by its pellaroTraderAccountId.
 */
using Core.Container.Attributes;
using Mobile.Domain.CId.Account;
using System;
using System.Linq;

namespace Mobile.Domain.Repositories.Account
{
    public interface ITraderAccountFromCacheRemover
    {
        void RemoveAccountIfExist(long pellaroTraderAccountId);
    }
}
