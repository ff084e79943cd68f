/*
 * Creates request creators bound to the watchlist order cloud object type, all sharing the one
 * translator injected here; every Create call returns a new creator.
 */
using Core.Protobuf.CId.Messages;
using Mobile.Domain.CId.Watchlist;
using Mobile.Infrastructure.Server.Connection.CId.Translators;

namespace Mobile.Infrastructure.Server.Connection.CId.HubCloudRequestCreator
{
    public sealed class CIdCloudWatchlistOrderRequestCreatorFactory : ICIdCloudRequestCreatorFactory<CIdCloudWatchlistOrder>
    {
        private readonly ICIdCloudDomainToProtoTranslator<CIdCloudWatchlistOrder> _translator;

        public CIdCloudWatchlistOrderRequestCreatorFactory(ICIdCloudDomainToProtoTranslator<CIdCloudWatchlistOrder> translator)
        {
            _translator = translator;
        }

        public ICIdCloudRequestCreator<CIdCloudWatchlistOrder> Create()
        {
            // The type fixed here is the one every request from this creator carries.
            return new CIdCloudRequestCreator<CIdCloudWatchlistOrder>(ProtoHubCloudObjectType.WatchlistOrder, _translator);
        }
    }
}
