/*
 * Immutable record pairing an IP address with continent and country codes and names.
 */
namespace Mobile.Domain.CId.Geo
{
	public record GeoIpCountry(
		string IPAddress,
		string ContinentCode,
		string ContinentName,
		string CountryIsoCode,
		string CountryName)
	{}
}
