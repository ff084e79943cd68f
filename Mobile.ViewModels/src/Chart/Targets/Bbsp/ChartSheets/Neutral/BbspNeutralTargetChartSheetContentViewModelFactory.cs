/*
 * Builds the neutral BBSP sheet content and is registered once per lifetime scope under the
 * generic content factory interface for the neutral content type. It stores the prices, header and
 * settings factories and gives them to each new content instance. The shared interface requires a
 * trade listener, but this content does not use one.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Signals.Bbsp;
using Mobile.ViewModels.Chart.Targets.Bbsp.Shared.Neutral;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.Neutral
{
    [Export(InstanceKind.SingleInstancePerLifetimeScope,
        new[] { typeof(IBbspTargetChartSheetContentViewModelFactory<IBbspNeutralTargetChartSheetContentViewModel>) })]
    public sealed class BbspNeutralTargetChartSheetContentViewModelFactory :
        IBbspTargetChartSheetContentViewModelFactory<IBbspNeutralTargetChartSheetContentViewModel>
    {
        private readonly IFactory<ISymbolContext, ITargetContext<IBbspTarget>, IBbspNeutralTargetSheetHeaderViewModel>
            _headerViewModelFactory;

        private readonly
            IFactory<ISymbolContext, ITargetContext<IBbspTarget>, IBbspNeutralTargetPricesViewModel>
            _pricesViewModelFactory;

        private readonly IFactory<IBbspTargetChartSheetSettingsViewModel> _settingsViewModelFactory;

        public BbspNeutralTargetChartSheetContentViewModelFactory(
            IFactory<ISymbolContext, ITargetContext<IBbspTarget>, IBbspNeutralTargetPricesViewModel>
                pricesViewModelFactory,
            IFactory<ISymbolContext, ITargetContext<IBbspTarget>, IBbspNeutralTargetSheetHeaderViewModel>
                headerViewModelFactory,
            IFactory<IBbspTargetChartSheetSettingsViewModel> settingsViewModelFactory)
        {
            _pricesViewModelFactory = pricesViewModelFactory;
            _headerViewModelFactory = headerViewModelFactory;
            _settingsViewModelFactory = settingsViewModelFactory;
        }

        // The trade listener is not passed on. The neutral content has no trade view model, so
        // nothing built here can reach the owning sheet's OnTrade.
        public IBbspNeutralTargetChartSheetContentViewModel Create(ISymbolContext symbolContext,
            ITargetContext<IBbspTarget> targetContext, ITargetTradeListener targetTradeListener)
        {
            // The arguments follow the content constructor, with the prices factory before the
            // header factory.
            return new BbspNeutralTargetChartSheetContentViewModel(symbolContext, targetContext,
                _pricesViewModelFactory, _headerViewModelFactory, _settingsViewModelFactory);
        }
    }
}
