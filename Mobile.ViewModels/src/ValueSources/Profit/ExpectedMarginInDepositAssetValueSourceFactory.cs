/*
 * Builds an expected-margin value source in the deposit asset on each call. It combines the
 * per-call symbol, stop-loss and size contexts with four services received once at construction.
 * Each Create returns a new instance and the factory keeps no reference to it, so the caller is
 * responsible for disposing it.
 */
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.Account;
using Mobile.Domain.Context;
using Mobile.Domain.Trade;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.ValueSources.Profit
{
    [Export(typeof(IExpectedMarginInDepositAssetValueSourceFactory))]
    public class ExpectedMarginInDepositAssetValueSourceFactory : IExpectedMarginInDepositAssetValueSourceFactory
    {
        private readonly IDeferredEventsFactory _deferredEventFactory;
        private readonly IExpectedMarginRepository _expectedMarginRepository;
        private readonly IProfitValuesFactory _profitValuesFactory;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public ExpectedMarginInDepositAssetValueSourceFactory(IExpectedMarginRepository expectedMarginRepository, IDeferredEventsFactory deferredEventFactory,
                                                              IProfitValuesFactory profitValuesFactory, ITradingAccountInfoRepository tradingAccountInfoRepository)
        {
            _expectedMarginRepository = expectedMarginRepository;
            _deferredEventFactory = deferredEventFactory;
            _profitValuesFactory = profitValuesFactory;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
        }

        public IValueSourcePerDependency<ExpectedMargin?> Create(ISymbolContext symbolContext, IStopLossContext stopLossContext, ISizeContext sizeContext)
        {
            // The argument order differs from Create's parameters: the account info repository
            // comes first and stopLossContext sits after the deferred events factory. Any
            // reordering must keep these positions matched to the constructor being called.
            return new ExpectedMarginInDepositAssetValueSource(_tradingAccountInfoRepository, symbolContext, sizeContext, _expectedMarginRepository,
                                                               _deferredEventFactory, stopLossContext, _profitValuesFactory);
        }
    }
}
