/*
 * Gives the user's country by looking up the GeoIP result's ISO code in the country repository
 * with GetCountryByAlpha2. Readiness means the GeoIP repository holds a non-null country. It is
 * recomputed at construction and on every GeoIpCountryChanged. Reading Country while not ready
 * throws InvalidOperationException.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Geo;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories.Countries;

namespace Mobile.Infrastructure.Server.Connection.CId.Geo
{
    [Export(InstanceKind.PerApplicationSinglton, typeof(IUserCountryProvider))]
    public sealed class UserCountryProvider : ReadyStatusProviderBase, IUserCountryProvider
    {
        private readonly ICountryRepository _countryRepository;
        private readonly IGeoIpCountryRepository _geoIpCountryRepository;

        public UserCountryProvider(IGeoIpCountryRepository geoIpCountryRepository, ICountryRepository countryRepository) : base(ThreadKind.Main)
        {
            _geoIpCountryRepository = geoIpCountryRepository;
            _countryRepository = countryRepository;
            // Computed before subscribing because the repository may already hold a country, and
            // no change event would follow for it.
            InvalidateIsReady();
            _geoIpCountryRepository.GeoIpCountryChanged += InvalidateIsReady;
        }

        private void InvalidateIsReady()
        {
            IsReady = (_geoIpCountryRepository.GeoIpCountry != null);
        }

        #region IUserCountryProvider Members

        public ICountry Country
        {
            get
            {
                if (this.IsNotReady())
                {
                    throw new InvalidOperationException("UserCountryProvider is not ready");
                }
                GeoIpCountry geoIpCountry = _geoIpCountryRepository.GeoIpCountry;
                // A GeoIP entry with a null or empty ISO code yields null instead of a repository
                // lookup.
                if (geoIpCountry == null || geoIpCountry.CountryIsoCode.IsNullOrEmpty())
                {
                    return null;
                }
                return _countryRepository.GetCountryByAlpha2(geoIpCountry.CountryIsoCode);
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Unsubscribes so the application-wide GeoIP repository no longer calls into this
            // provider after disposal.
            _geoIpCountryRepository.GeoIpCountryChanged -= InvalidateIsReady;
        }

        #endregion
    }
}
