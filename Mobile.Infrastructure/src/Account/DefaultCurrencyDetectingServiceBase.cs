/*
 * Finds the user's country through the country provider and lets a subclass choose the demo or
 * live lookup on the by-country service. The two exported subclasses differ only in which lookup
 * method they call. Readiness is taken from the base wrapper over both dependencies, and detection
 * is refused until it is ready.
 */
using Core.Container.Attributes;
using Mobile.Domain.CId.Geo;
using System;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Repositories.Countries;

namespace Mobile.Infrastructure.Account
{
    public abstract class DefaultCurrencyDetectingServiceBase : ReadyStatusWrapper, IDefaultCurrencyDetectingService
    {
        readonly IUserCountryProvider _userCountryProvider;
        /// <summary>
        /// Protected so that subclasses can call the demo or live lookup.
        /// </summary>
        protected readonly IDefaultCurrencyByCountryDetectingService DefaultCurrencyByCountryDetectingService;

        protected DefaultCurrencyDetectingServiceBase(IUserCountryProvider userCountryProvider, IDefaultCurrencyByCountryDetectingService defaultCurrencyByCountryDetectingService)
            : base(userCountryProvider, defaultCurrencyByCountryDetectingService)
        {
            _userCountryProvider = userCountryProvider;
            DefaultCurrencyByCountryDetectingService = defaultCurrencyByCountryDetectingService;
        }

        /// <summary>
        /// Throws InvalidOperationException when not ready, so callers must wait for IsReady. The
        /// provider's Country is passed on as is, even if null, and the by-country service then
        /// returns the section default.
        /// </summary>
        public string DetectDefaultCurrency()
        {
            if (!IsReady)
            {
                throw new InvalidOperationException($"{nameof(DefaultCurrencyDetectingServiceBase)} is not Ready");
            }

            return GetDefaultCurrency(_userCountryProvider.Country);
        }

        /// <summary>
        /// Receives the provider's country, which may be null. Implementations choose which
        /// settings section decides the currency.
        /// </summary>
        protected abstract string GetDefaultCurrency(ICountry country);
    }

    [Export(typeof(IDefaultCurrencyDetectingServiceForDemoAccount))]

    public class DefaultCurrencyDetectingServiceForDemoAccount : DefaultCurrencyDetectingServiceBase, IDefaultCurrencyDetectingServiceForDemoAccount
    {
        public DefaultCurrencyDetectingServiceForDemoAccount(IUserCountryProvider userCountryProvider, IDefaultCurrencyByCountryDetectingService defaultCurrencyByCountryDetectingService)
            : base(userCountryProvider, defaultCurrencyByCountryDetectingService)
        {
        }

        /// <summary>
        /// Demo variant: delegates to the demo settings lookup.
        /// </summary>
        protected override string GetDefaultCurrency(ICountry country) => DefaultCurrencyByCountryDetectingService.GetCurrencyForDemo(country);
    }

    [Export(typeof(IDefaultCurrencyDetectingServiceForLiveAccount))]
    public class DefaultCurrencyDetectingServiceForLiveAccount : DefaultCurrencyDetectingServiceBase, IDefaultCurrencyDetectingServiceForLiveAccount
    {
        public DefaultCurrencyDetectingServiceForLiveAccount(IUserCountryProvider userCountryProvider, IDefaultCurrencyByCountryDetectingService defaultCurrencyByCountryDetectingService)
            : base(userCountryProvider, defaultCurrencyByCountryDetectingService)
        {
        }

        /// <summary>
        /// Live variant: delegates to the live settings lookup.
        /// </summary>
        protected override string GetDefaultCurrency(ICountry country) => DefaultCurrencyByCountryDetectingService.GetCurrencyForLive(country);
    }
}
