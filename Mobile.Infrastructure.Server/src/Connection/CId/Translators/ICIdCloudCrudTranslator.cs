/*
 * Extracts the new cloud object version from create and update responses, one overload per
 * response type.
 */
using Mobile.Domain.CId.Watchlist;
using Core.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Server.Connection.CId.Translators
{
    public interface ICIdCloudCrudTranslator
    {
        CIdCloudObjectVersion ToDomain(ProtoHubCloudCreateRes protoObject);
        CIdCloudObjectVersion ToDomain(ProtoHubCloudUpdateRes protoObject);
    }
}
