/*
 * Requests items for a time range; results arrive only through the ItemsLoaded or
 * ItemsLoadingFailed events.
 */
namespace Mobile.Infrastructure.Server.Partners
{
    using System;

    public interface IChunkyItemsSourceSource<TDomainObject>: IDisposable
    {
        event Action<TDomainObject[]> ItemsLoaded;
        event Action ItemsLoadingFailed;

        void RequestItems(DateTime fromTime, DateTime toTime);
    }
}
