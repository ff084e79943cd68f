/*
 * Creates the details view model for a pending order's stop loss or take profit. It combines a
 * price source supplied on each call with six services injected once. Since no state is kept
 * between calls, each Create returns an independent view model that shares only those services.
 */
using Mobile.Domain.Protection;
using Mobile.Domain.Trade.Calculations;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Trades.Positions.Protection;
using Mobile.ViewModels.Chart.Trades.Positions.Protection.Details;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.QuickTrade;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.Protection
{
    /// <summary>
    /// The price source is passed in, so the details show the same dragged price as the chart line
    /// that owns it; that line disposes the result.
    /// </summary>
    public class PendingOrderProtectionDetailsViewModelFactory : IPendingOrderProtectionDetailsViewModelFactory
    {
        /// <summary>
        /// All six fields are passed through unchanged; the factory itself uses none of them.
        /// </summary>
        private readonly IAsyncMobileRelayCommandFactory _asyncMobileRelayCommandFactory;
        private readonly IDialogService _dialogService;
        private readonly IProtectionProfitFormattedWithPrefixValueSourceFactory _formattedProtectionProfitValueSourceFactory;
        private readonly IPipsCalculationService _pipsCalculationService;
        private readonly IPipsFormatService _pipsFormatService;
        private readonly IQuickTradeService _quickTradeService;

        /// <summary>
        /// The constructor takes its parameters in a different order from the view model's
        /// constructor, and Create reorders them. When adding a dependency, keep both argument
        /// lists in step.
        /// </summary>
        public PendingOrderProtectionDetailsViewModelFactory(IProtectionProfitFormattedWithPrefixValueSourceFactory formattedProtectionProfitValueSourceFactory,
                                                             IDialogService dialogService, IPipsCalculationService pipsCalculationService,
                                                             IPipsFormatService pipsFormatService, IQuickTradeService quickTradeService,
                                                             IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory)
        {
            _formattedProtectionProfitValueSourceFactory = formattedProtectionProfitValueSourceFactory;
            _dialogService = dialogService;
            _pipsCalculationService = pipsCalculationService;
            _pipsFormatService = pipsFormatService;
            _quickTradeService = quickTradeService;
            _asyncMobileRelayCommandFactory = asyncMobileRelayCommandFactory;
        }

        /// <summary>
        /// Only the protection and the price source vary per call; every other argument is the same
        /// instance for every view model.
        /// </summary>
        public IProtectionDetailsViewModel Create(IProtection protection, IProtectionPriceValueSource protectionPriceValueSource)
        {
            return new PendingOrderProtectionDetailsViewModel(protection, _formattedProtectionProfitValueSourceFactory, _dialogService,
                                                              protectionPriceValueSource, _pipsCalculationService, _pipsFormatService,
                                                              _quickTradeService, _asyncMobileRelayCommandFactory);
        }
    }
}
