/*
 * Creates request creators bound to the watchlist cloud object type, all sharing the injected
 * translator; each Create call returns a new creator.
 */
using Core.Protobuf.CId.Messages;
using Mobile.Domain.CId.Watchlist;
using Mobile.Infrastructure.Server.Connection.CId.Translators;

namespace Mobile.Infrastructure.Server.Connection.CId.HubCloudRequestCreator
{
    public sealed class CIdCloudWatchlistRequestCreatorFactory : ICIdCloudRequestCreatorFactory<CIdCloudWatchlist>
    {
        private readonly ICIdCloudDomainToProtoTranslator<CIdCloudWatchlist> _translator;

        public CIdCloudWatchlistRequestCreatorFactory(ICIdCloudDomainToProtoTranslator<CIdCloudWatchlist> translator)
        {
            _translator = translator;
        }

        public ICIdCloudRequestCreator<CIdCloudWatchlist> Create()
        {
            // Every request built by this creator carries the Watchlist type.
            return new CIdCloudRequestCreator<CIdCloudWatchlist>(ProtoHubCloudObjectType.Watchlist, _translator);
        }
    }
}
