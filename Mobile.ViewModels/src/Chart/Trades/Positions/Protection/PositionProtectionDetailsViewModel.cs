/*
 * Adds nothing to the shared protection details view model except the confirmation message shown
 * before a position's protection is removed. That message is built from the position's Id. All
 * other arguments go straight to the base class.
 */
using Mobile.Domain.Protection;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Trades.Positions.Protection.Details;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.QuickTrade;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    public class PositionProtectionDetailsViewModel : ProtectionDetailsViewModel
    {
        private readonly IPositionProtection _protection;

        public PositionProtectionDetailsViewModel(
            IPositionProtection protection, IProtectionProfitFormattedWithPrefixValueSourceFactory formattedProtectionProfitValueSourceFactory,
            IDialogService dialogService, IProtectionPriceValueSource protectionPriceValueSource, Mobile.Domain.Trade.Calculations.IPipsCalculationService pipsCalculationService,
            IPipsFormatService pipsFormatService, IQuickTradeService quickTradeService, IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory)
            : base(protection, formattedProtectionProfitValueSourceFactory, dialogService, protectionPriceValueSource, pipsCalculationService, pipsFormatService, quickTradeService, asyncMobileRelayCommandFactory)
        {
            _protection = protection;
        }

        /// <summary>
        /// Inserts the protection's position Id into the localized
        /// RemoveProtectionForTheSelectedPositionPID format string.
        /// </summary>
        protected override string GetRemoveProtectionConfirmationMessage()
        {
            return string.Format(MobileStrings.RemoveProtectionForTheSelectedPositionPID, _protection.Position.Id);
        }
    }
}
