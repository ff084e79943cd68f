/*
 * Contract that exposes broker account selector items together with the ready status inherited
 * from IReadyStatusProvider.
 */
using System;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector
{
    public interface IBrokersRepository : IReadyStatusProvider
    {
        IRepositoryItems<BrokerAccountSelectorItem> Items { get; }
    }
}
