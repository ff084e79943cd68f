/*
 * Maps a GeoIP country response message to a domain GeoIpCountry, field for field.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.CId.Geo;

namespace Mobile.Infrastructure.Server.Connection.CId.Geo
{
    [Export(InstanceKind.PerApplicationSinglton, typeof(IGeoIpCountryTranslator))]
    public class GeoIpCountryTranslator : IGeoIpCountryTranslator
    {
        #region IGeoIpCountryTranslator Members

        public GeoIpCountry ToDomain(ProtoCHGeoIpCountryRes protoObject)
        {
            // Expects a non-null message; GeoIpCountryRepository checks for null before calling.
            return new GeoIpCountry(protoObject.IpAddress, protoObject.ContinentCode, protoObject.ContinentName, protoObject.CountryIsoCode, protoObject.CountryName);
        }

        #endregion
    }
}
