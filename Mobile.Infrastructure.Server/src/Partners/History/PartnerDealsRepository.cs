/*
 * Holds partner deals for a time range chosen by the caller. RequestItems passes the from and to
 * bounds unchanged to the base class's DoRequestItems, and the base was built with the injected
 * chunked deal source and items collection factory. As a single instance, one repository serves
 * every consumer.
 */
using System;
using Mobile.Domain.Partner;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Infrastructure.Server.Partners.History
{
    [Core.Container.Attributes.Export(Core.Container.Attributes.InstanceKind.SingleInstance, typeof(IPartnerDealsRepository))]
    public class PartnerDealsRepository : CustomRangeRepositoryBase<PartnerDeal>, IPartnerDealsRepository
    {
        public PartnerDealsRepository(ISystemReadyMonitor systemReadyMonitor,
            IChunkyItemsSourceSource<PartnerDeal> chunkyItemsSourceSource, IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
        : base(systemReadyMonitor, chunkyItemsSourceSource, repositoryItemsCollectionFactory)
        {
        }

        public void RequestItems(DateTime fromTime, DateTime toTime)
        {
            DoRequestItems(fromTime, toTime);
        }
    }
}
