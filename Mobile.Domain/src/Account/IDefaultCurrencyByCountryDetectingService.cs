/*
 * Picks a default deposit currency for a country, with separate answers for demo and live
 * accounts.
 */
using Mobile.Domain.Repositories.Countries;
using Mobile.Domain.Application.Ready;

namespace Mobile.Domain.Account
{
    public interface IDefaultCurrencyByCountryDetectingService : IReadyStatusProvider
    {
        string GetCurrencyForDemo(ICountry country);
        string GetCurrencyForLive(ICountry country);
    }
}
