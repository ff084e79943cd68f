/*
 * Lists distinct broker names as a read-only collection, with a ready status.
 */
using System;

namespace Mobile.Domain.Repositories.BrokerNames
{
    public interface IUniqueBrokerNamesRepository : Mobile.Domain.Application.Ready.IReadyStatusProvider
    {
        System.Collections.Generic.IReadOnlyCollection<string> BrokerNames { get; }
    }
}
