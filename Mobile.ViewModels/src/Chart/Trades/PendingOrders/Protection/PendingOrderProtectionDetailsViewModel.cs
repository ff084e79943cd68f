/*
 * Specializes the shared protection details view model for pending orders. Every dependency is
 * passed to the base unchanged. Only the text returned by GetRemoveProtectionConfirmationMessage
 * is overridden.
 */
namespace Mobile.ViewModels.Chart.Trades.PendingOrders.Protection;

using Trades.Positions.Protection.Details;
using Mobile.ViewModels.Services.Dialogs;
using Positions.Protection;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Services.QuickTrade;
using Domain.Protection;
using Domain.Trade.Calculations;
using Protection;
using LocalizedStrings;
using Services;

public class PendingOrderProtectionDetailsViewModel : ProtectionDetailsViewModel
{
	public PendingOrderProtectionDetailsViewModel(IProtection protection, IProtectionProfitFormattedWithPrefixValueSourceFactory formattedProtectionProfitValueSourceFactory,
		IDialogService dialogService, IProtectionPriceValueSource protectionPriceValueSource, IPipsCalculationService pipsCalculationService, IPipsFormatService pipsFormatService,
		IQuickTradeService quickTradeService, IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory) : base(protection, formattedProtectionProfitValueSourceFactory,
		dialogService, protectionPriceValueSource, pipsCalculationService, pipsFormatService, quickTradeService, asyncMobileRelayCommandFactory)
	{
	}

	/// <summary>
	/// Returns the pending-order wording from the localized string table in place of the base text.
	/// </summary>
	protected override string GetRemoveProtectionConfirmationMessage()
	{
		return MobileStrings.PendingOrderProtection_RemoveProtectionConfirmationMessage;
	}
}
