/*
 * Adds an "account" property carrying the trading account login as text, or "unknown" when no
 * trading account info is available. For example, a login of 12345 is sent as the string "12345",
 * not as a number.
 */
using Core.Container.Attributes;
using Mobile.Domain.Account;

namespace Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers
{
    [Export(InstanceKind.SingleInstancePerProcess, typeof(ITradingAccountPropertyProvider))]
    public class TradingAccountPropertyProvider : ITradingAccountPropertyProvider
    {
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public TradingAccountPropertyProvider(ITradingAccountInfoRepository tradingAccountInfoRepository)
        {
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
        }

        public void AddPropertiesTo(IInternalAnalyticEvent internalAnalyticEvent)
        {
            internalAnalyticEvent.AddProperty("account", _tradingAccountInfoRepository.TradingAccountInfo?.Login.ToString() ?? "unknown");
        }
    }
}
