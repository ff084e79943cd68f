/*
 * An interface with no declared members, left for implementers to satisfy.
 */
using System;

namespace Mobile.Domain.Repositories.Collections.LimitedCapacity
{
    public interface ILimitedCapacityRepositoryItemsFactory
    {
    }
}
