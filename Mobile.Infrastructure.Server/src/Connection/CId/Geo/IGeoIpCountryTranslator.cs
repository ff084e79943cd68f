/*
 * Converts a geo-IP country response message into the domain GeoIpCountry.
 */
using Mobile.Domain.CId.Geo;
using Core.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Server.Connection.CId.Geo
{
    public interface IGeoIpCountryTranslator
    {
        GeoIpCountry ToDomain(ProtoCHGeoIpCountryRes protoObject);
    }
}
