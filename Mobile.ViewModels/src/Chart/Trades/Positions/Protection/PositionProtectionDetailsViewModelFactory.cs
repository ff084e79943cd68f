/*
 * Creates a PositionProtectionDetailsViewModel for each position protection and price source
 * passed in. It holds the dialog, formatting, pips, quick trade and command services received
 * through the container. Every Create call hands those same services to a new instance.
 * ChartPositionProtectionViewModel uses it to build its ProtectionDetails.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Protection;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Trades.Positions.Protection.Details;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.QuickTrade;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    /// <summary>
    /// Exported for IPositionProtectionDetailsViewModelFactory under the "Chart" key, so the
    /// container supplies it to the chart protection view model.
    /// </summary>
    [Export(InstanceKind.Default, "Chart", new[] { typeof(IPositionProtectionDetailsViewModelFactory) })]
    public class PositionProtectionDetailsViewModelFactory : IPositionProtectionDetailsViewModelFactory
    {
        private readonly IAsyncMobileRelayCommandFactory _asyncMobileRelayCommandFactory;
        private readonly IDialogService _dialogService;
        private readonly IProtectionProfitFormattedWithPrefixValueSourceFactory _formattedProtectionProfitValueSourceFactory;
        private readonly Mobile.Domain.Trade.Calculations.IPipsCalculationService _pipsCalculationService;
        private readonly IPipsFormatService _pipsFormatService;
        private readonly IQuickTradeService _quickTradeService;

        // Stores only the services that the details view model's constructor takes;
        // brokerSpecificStringsProvider is accepted but not kept.
        public PositionProtectionDetailsViewModelFactory(IProtectionProfitFormattedWithPrefixValueSourceFactory formattedProtectionProfitValueSourceFactory,
                                                         IDialogService dialogService, IBrokerSpecificStringsProvider brokerSpecificStringsProvider, Mobile.Domain.Trade.Calculations.IPipsCalculationService pipsCalculationService,
                                                         IPipsFormatService pipsFormatService, IQuickTradeService quickTradeService, IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory)
        {
            _formattedProtectionProfitValueSourceFactory = formattedProtectionProfitValueSourceFactory;
            _dialogService = dialogService;
            _pipsCalculationService = pipsCalculationService;
            _pipsFormatService = pipsFormatService;
            _quickTradeService = quickTradeService;
            _asyncMobileRelayCommandFactory = asyncMobileRelayCommandFactory;
        }

        // The price source passed in is the one owned by the calling chart view model, so the
        // details and the chart line read the same, possibly dirty, price.
        public IProtectionDetailsViewModel Create(IPositionProtection protection, IProtectionPriceValueSource protectionPriceValueSource)
        {
            return new PositionProtectionDetailsViewModel(protection, _formattedProtectionProfitValueSourceFactory,
                                                          _dialogService, protectionPriceValueSource, _pipsCalculationService, _pipsFormatService, _quickTradeService, _asyncMobileRelayCommandFactory);
        }
    }
}
