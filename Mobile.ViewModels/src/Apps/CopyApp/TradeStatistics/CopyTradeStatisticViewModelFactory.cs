/*
 * Creates statistic view models on request. The container registers it as a dynamic singleton, and
 * it passes the same money formatter and culture service to every view model it builds.
 */
using Core.Container.Attributes;
using Mobile.Domain.Localization;
using Mobile.ViewModels.Instrumentation.Formatting;

namespace Mobile.ViewModels.Apps.CopyApp.TradeStatistics
{
    [Export(typeof(ICopyTradeStatisticViewModelFactory), InstanceKind.DynamicSingleton)]
    public class CopyTradeStatisticViewModelFactory : ICopyTradeStatisticViewModelFactory
    {
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly ICurrentCultureService _currentCultureService;

        public CopyTradeStatisticViewModelFactory(IMoneyFormatter moneyFormatter, ICurrentCultureService currentCultureService)
        {
            _moneyFormatter = moneyFormatter;
            _currentCultureService = currentCultureService;
        }

        /// <summary>
        /// Each call returns a new instance that registers itself with the culture service, so the
        /// caller owns it and has to dispose it to remove that registration.
        /// </summary>
        public ICopyTradeStatisticViewModel Create()
        {
            return new CopyTradeStatisticViewModel(_moneyFormatter, _currentCultureService);
        }
    }
}
