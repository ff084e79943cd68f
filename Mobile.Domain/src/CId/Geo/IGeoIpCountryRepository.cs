/*
 * Exposes the current geo-IP country and raises an event when it changes.
 */
namespace Mobile.Domain.CId.Geo
{
    public interface IGeoIpCountryRepository
    {
        GeoIpCountry GeoIpCountry { get; }

        event System.Action GeoIpCountryChanged;
    }
}
