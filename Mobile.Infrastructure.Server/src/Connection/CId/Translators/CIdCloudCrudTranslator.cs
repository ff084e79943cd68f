/*
 * Turns the responses to cloud create and update requests into domain version objects, keeping
 * only the new version from each; both overloads do the same thing.
 */
using Mobile.Domain.CId.Watchlist;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Server.Connection.CId.Translators
{
    [Export(typeof(ICIdCloudCrudTranslator))]
    public class CIdCloudCrudTranslator : ICIdCloudCrudTranslator
    {
        public CIdCloudObjectVersion ToDomain(ProtoHubCloudCreateRes response)
        {
            return new CIdCloudObjectVersion(response.NewVersion);
        }

        public CIdCloudObjectVersion ToDomain(ProtoHubCloudUpdateRes response)
        {
            return new CIdCloudObjectVersion(response.NewVersion);
        }
    }
}
