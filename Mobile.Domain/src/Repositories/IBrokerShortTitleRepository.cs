/*
 * A ready-status provider that maps a broker name to a short title.
 */
using Mobile.Domain.Application.Ready;
using System;

namespace Mobile.Domain.Repositories
{
    public interface IBrokerShortTitleRepository : IReadyStatusProvider
    {
        string GetTitle(string brokerName);

    }
}
